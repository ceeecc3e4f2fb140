/*
 * Sends the user's drawing by e-mail while a send animation plays, and shows an error menu if
 * sending fails. OnLoad restores the window bounds from the session, picks the normal or mirrored
 * animation from the dominant-hand setting, and calls SendMail when the session holds an image
 * path. SendMail reads the account and recipient from the "family" user config, shrinks the image
 * to a width or height limit, writes it to a temporary JPEG and sends it synchronously. If that
 * send fails, it retries once on port 25. The isError flag set there decides whether the
 * animation's Stop event closes the form or leaves the Close, Detail and FAQ buttons showing.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ZaldeZa.Core;
using System.Text.RegularExpressions;

namespace ZaldeZa.Family
{
    /// <summary>
    /// e-mail送信画面
    /// </summary>
    public class DrawSendMail : Board
    {
        /// <summary>
        /// Used as the width limit when the recipient matches DOMAIN_REGEX, or when the configured
        /// maximum width can't be parsed as a float.
        /// </summary>
        private const float MAIL_WIDTH_LIMIT = 320.0F;   // 携帯のドメインの場合は横幅制限
        private const float MAIL_HEIGHT_LIMIT = 240.0F;  // 携帯のドメインの場合は縦幅制限
		/// <summary>
		/// Matches addresses whose end matches one of the listed domain suffixes; the match only
		/// runs when no maximum width or height is configured.
		/// </summary>
		private const string DOMAIN_REGEX = ".*docomo.ne.jp$|.*ezweb.ne.jp$|.*vodafone.ne.jp$|.*pdx.ne.jp$|.*softbank.ne.jp$";
		
        /// <summary>ロガー</summary>
        private Logger log = Logger.GetLogger("ZaldeZa.Family");
		
		/// <summary>画像管理コンポーネント</summary>
        private DrawImageManagerComponent drawImageManager = null;
        
        /// <summary>画像のパス</summary>
        private string imagePath = null;
        
        /// <summary>載せ替えた画像のパス</summary>
        private string tempImagePath = null;
        
        /// <summary>エラーメッセージ１</summary>
        private string errorMessage = null;
        
        /// <summary>エラーメッセージ２</summary>
        private string errorDetailMessage = null;

        /// <summary>エラー発生フラグ</summary>
        private bool isError = false;

        /// <summary>デザイナー変数</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>送信アニメーション（通常）</summary>
        private DrawSendMailAnimation SendMailAnimation = null;

        /// <summary>題名ラベル</summary>
        private System.Windows.Forms.Label LabelSubject = null;

        /// <summary>送信アニメーション（左から一筆）</summary>
        private DrawSendMailAnimation SendMailAnimationReverse = null;

        /// <summary>本文ラベル</summary>
        private System.Windows.Forms.Label LabelTextBody = null;

        /// <summary>エラー時のメニュー背景</summary>
        private System.Windows.Forms.PictureBox ErrorMenu = null;

        /// <summary>閉じるボタン</summary>
        private ZaldeZa.Core.ImageButtonControl ButtonClose = null;

        /// <summary>Detailボタン</summary>
        private ZaldeZa.Core.ImageButtonControl ButtonDetail = null;
        
        private ZaldeZa.Core.ImageButtonControl ButtonFAQ = null;

        private ZaldeZa.Core.LabelControl FaqAddressLabel = null;
		

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DrawSendMail()
        {
            // Must run first, because the animation controls and buttons used on the next lines
            // are created inside InitializeComponent.
            InitializeComponent();
            this.drawImageManager = new DrawImageManagerComponent();
			
			// Both animations get the handler here because OnLoad keeps only one of them, so
			// whichever is kept can close the form when it stops.
			this.SendMailAnimation.Stop += new EventHandler(SendMailAnimation_Stop);
            this.SendMailAnimationReverse.Stop += new EventHandler(SendMailAnimation_Stop);
			
            // The error UI stays hidden until OnLoad sees SendMail return false.
            this.ErrorMenu.Visible = false;
            this.ButtonClose.Visible = false;
            this.ButtonDetail.Visible = false;
            this.ButtonFAQ.Visible = false;
            this.FaqAddressLabel.Visible = false;
        }

        /// <summary>
        /// アニメーションのストップイベントを処理します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendMailAnimation_Stop(object sender, EventArgs e)
        {
            // SendMail sets isError when the recipient is missing or both send attempts fail; in
            // those cases the form stays open so the user can use the error buttons.
            if (!this.isError)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Load イベントを発生させます。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // セッション情報に、画面の座標＆大きさが記録されていたら、それを元に、画面を整形
            // →DrawSaveImage で、上の領域（3000px）をタッチして表示した場合に、
            //　　画面がちらつく不具合対応
            RectangleConverter rectCon = new RectangleConverter();
            // The stored value is a string that RectangleConverter parses into location and size.
            if (this.Session.GetData("SESSION_RECTANGLE") != null)
            {
                Rectangle rect = (Rectangle)rectCon.ConvertFromString(this.Session.GetData("SESSION_RECTANGLE"));
                this.Location = rect.Location;
                this.Size = rect.Size;
            }
            
            
            UserConfig uConfig = new UserConfig("family");
			string dominentHand = uConfig.GetConfig("DRAW_DOMINANT_HAND");

            // 利き手が左の場合は、アニメーションを左右反転させる
            if (dominentHand == "DOMINANT_HAND_LEFT")
            {
                // Replaces the field, so all later code, including the frame setup and
                // StartAnimation below, uses the mirrored control.
                this.SendMailAnimation = this.SendMailAnimationReverse;
            }
            else
            {
                // The mirrored control isn't needed for right-handed use, so it is disposed.
                this.SendMailAnimationReverse.Dispose();
            }
            
            base.OnLoad(e);
            	
            this.LabelSubject.Visible = false;
            this.LabelTextBody.Visible = false;

            // Shows frame 0 and repaints at once, so the frame is visible while the synchronous
            // SendMail call below blocks the UI thread.
            this.SendMailAnimation.Image = this.SendMailAnimation.NormalImage.GetImage(0);
            this.SendMailAnimation.Refresh();
			
			// Without this session entry nothing is sent and no animation is started.
			if (this.Session.GetData("SEND_MAIL_DRAW_PATH") != null)
            {
                // 画像のパスを取得
                this.imagePath = this.Session.GetData("SEND_MAIL_DRAW_PATH");
                // メールを送信
                bool result = this.SendMail();

                // 一時保存した画像を削除
                this.drawImageManager.DeleteImage(this.tempImagePath);

                // Either way the temporary JPEG has already been deleted at this point.
                if (result)
                {
                    this.SendMailAnimation.StartAnimation();
                }
                else
                {
                    // On failure the animation is still started, but with IsSkipAnimation set
                    // first.
                    this.SendMailAnimation.IsSkipAnimation = true;
                    this.SendMailAnimation.StartAnimation();
                    
                    this.ErrorMenu.Visible = true;
                    this.ButtonClose.Visible = true;
                    this.ButtonDetail.Visible = true;
                    this.ButtonFAQ.Visible = true;

                    // Reparenting places the buttons in the ErrorMenu's coordinates, and their
                    // transparent BackColor then shows the menu behind them.
                    this.ButtonClose.Parent = this.ErrorMenu;
                    this.ButtonDetail.Parent = this.ErrorMenu;
                    this.ButtonFAQ.Parent = this.ErrorMenu;
                }
            }
        }

        /// <summary>
        /// 閉じるボタン押下時の処理をします。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
		
        /// <summary>
        /// 詳細ボタン押下時の処理をします。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void ButtonDetail_Click(object sender, EventArgs e)
        {
            // Shows the summary and the technical details that SendMail collected on failure.
            MessageManager.ShowError(this.errorMessage, this.errorDetailMessage);
        }
		
        /// <summary>
        /// Opens the address held in FaqAddressLabel's text in a browser window owned by this form.
        /// </summary>
        private void ButtonFAQ_Click(object sender, EventArgs e)
        {
            BrowserWindowForm board = new BrowserWindowForm();
            board.Width = 1050;                                   // ブラウザ画面の横幅
            board.URL = this.FaqAddressLabel.Text;                  
            
            board.Show(this);
        }
		
		
        /// <summary>
        /// eメールを送信します。
        /// </summary>
        private bool SendMail()
        {
            UserConfig uConfig = new UserConfig("family");

            MailSendComponent mailSend = new MailSendComponent();

            ServerManagerComponent serverManager = new ServerManagerComponent();
            // Fills the host, port and security settings of mailSend from the user config. The
            // port is saved next because the retry below overwrites ServerPort.
            serverManager.SetServerInfo(uConfig, mailSend);
            int port = mailSend.ServerPort;

            string displayName = uConfig.GetConfig("MAIL_DISPLAY_NAME");
            string fromMailAddress = uConfig.GetConfig("MAIL_ADDRESS");
            string password = uConfig.GetConfig("MAIL_PASSWORD");
            string userName = uConfig.GetConfig("MAIL_USER_NAME");

            string userIndex = uConfig.GetConfig("SEND_DRAW_USER_INDEX");
            // The address-book entry is looked up through the stored recipient index, and a
            // missing entry comes back as null.
            string toMailAddress = uConfig.GetConfig("ADDRESS_BOOK_" + userIndex);

            if (toMailAddress == null)
            {
                // errorDetailMessage stays null on this path, so Detail shows only the first message.
                this.errorMessage = "メールが送信できませんでした。\r\n送信先が削除されたか、正しく設定されていません。";
                this.isError = true;
                return false;
            }

            // アドレス、名前に分解
            char[] sepaAddress = { ' ' };
            string[] stringSeparators = toMailAddress.Split(sepaAddress, 2);
            string toMailAddressOnly = stringSeparators[0];
            string toMailName = stringSeparators[1];

            mailSend.UserName = userName;
            mailSend.Password = password;

            MailMessage mailMessage = new MailMessage();
            mailMessage.From = fromMailAddress;
            mailMessage.To = toMailAddressOnly;
            // The display name and the subject label text are joined with no separator.
            mailMessage.Subject = displayName + this.LabelSubject.Text;
            mailMessage.BodyText = this.LabelTextBody.Text;

            Image image = this.drawImageManager.GetImage(this.imagePath);
            if (image == null)
            {
                // Returns without setting isError or an error message.
                return false;
            }
            // Both limits start at the image's own size, so with no config and no domain match the
            // scale works out to 1.
            float resizeHeight = image.Height;
			float resizeWidth = image.Width;
			float resizePercentage = 1.0F;

			// 携帯ドメイン判定
			if (uConfig.GetConfig("MAX_ATTACHMENT_IMAGE_WIDTH") != null)
			{
				//　手動設定がある場合、本設定でメール送信の最大ピクセル数を定義
				if (!float.TryParse(uConfig.GetConfig("MAX_ATTACHMENT_IMAGE_WIDTH"), out resizeWidth))
				{
					// TryParse leaves 0 in resizeWidth on failure, so the fixed limit is put back.
					resizeWidth = MAIL_WIDTH_LIMIT;
				}
			}
			else if (Regex.Match(toMailAddressOnly, DOMAIN_REGEX).Success)
			{
				resizeWidth = MAIL_WIDTH_LIMIT;
			}
			
			// The config key is spelled HEIGTH; it must match that spelling in the user config.
			if (uConfig.GetConfig("MAX_ATTACHMENT_IMAGE_HEIGTH") != null)
			{
				//　手動設定がある場合、本設定でメール送信の最大ピクセル数を定義
				if (!float.TryParse(uConfig.GetConfig("MAX_ATTACHMENT_IMAGE_HEIGTH"), out resizeHeight))
				{
					// Same fallback as for the width, using the height limit.
					resizeHeight = MAIL_HEIGHT_LIMIT;
				}
			}
			else if (Regex.Match(toMailAddressOnly, DOMAIN_REGEX).Success)
			{
				resizeHeight = MAIL_HEIGHT_LIMIT;
			}
			
			// Only one limit applies: the dimension it doesn't set is derived from the scale. For
			// a 640x480 image with a 320 width limit, the scale is 0.5 and the height is 240. For
			// 480x640 with a 240 height limit, the scale is 0.375 and the width is 180. A
			// configured limit larger than the image makes the scale above 1 and enlarges the
			// image.
			if(image.Width >= image.Height)
			{
				// 横長の場合は幅にあわせて縮小
				resizePercentage = resizeWidth / image.Width;
				// The int cast truncates, so 240.9 becomes 240.
				resizeHeight = (int)(image.Height * resizePercentage);
			}
			else
			{
				// 正方形・縦長の場合は高さにあわせて縮小
				resizePercentage = resizeHeight / image.Height;
				resizeWidth = (int)(image.Width * resizePercentage);
			}

			// 比率から、変換後の画像サイズを計算
            Bitmap resultImge = new Bitmap((int)resizeWidth, (int)resizeHeight);
            // The Graphics object is disposed right after the single DrawImage call.
            Graphics graphics = Graphics.FromImage(resultImge);
			graphics.DrawImage(image, 0, 0, (int)resizeWidth, resizeHeight);
            graphics.Dispose();
			
			// GetTempFileName creates an empty, uniquely named file and returns its path. The path
			// is stored in the field so that OnLoad can delete the file after sending.
			this.tempImagePath = System.IO.Path.GetTempFileName();
			
	        this.drawImageManager.SaveFormat(resultImge, tempImagePath, ImageFormat.Jpeg);

            // The attachment is sent under the name "image.jpg", whatever the temporary file is
            // called.
            mailMessage.Attachments.Add(new MailMessage.Attachment(this.tempImagePath, "image.jpg", "image/jpeg"));
            // The bitmap can be disposed here because the attachment refers to the saved file, not
            // to the bitmap.
            resultImge.Dispose();

            try
            {
                // 送信
                mailSend.SendMessageSync(mailMessage);
            }
            catch (MailComponentException e)
            {
                // The first failure is only logged, and the same message is then sent again.
                this.log.Error(e);

                try
                {
                    // SMTPでリトライ
                    mailSend.ServerPort = 25;
                    mailSend.SendMessageSync(mailMessage);
                }
                catch (Exception ex)
                {
                    // The port before the retry and the current ServerPort (25) are both listed,
                    // so the detail shows both attempts.
                    this.errorDetailMessage = "メールが送信できません。"
                        + "\r\n ホスト:["
                        + mailSend.ServerHost
                        + "]\r\n ポート:["
                        + port
                        + "]\r\n ポート(デフォルト):["
                        + mailSend.ServerPort
                        + "]\r\n セキュリティ:["
                        + mailSend.Security.ToString()
                        + "]\r\n TLSVersion:["
                        + mailSend.TLSVersion.ToString()
                        + "]\r\n 送信元:["
                        + fromMailAddress
                        + "]\r\n 送信先:["
                        + toMailAddressOnly
                        + "]\r\n UserID:["
                        + userName
                        + "]\r\n"
                        + ex.Message + Environment.NewLine;

                    // The inner exception's message is appended when there is one, since it may
                    // give the actual cause.
                    if (ex.InnerException != null)
                    {
                        this.errorDetailMessage += ex.InnerException.Message + Environment.NewLine;
                    }
					this.log.Error(errorDetailMessage + ex.Message + Environment.NewLine + ex.StackTrace);
                    
                    this.errorMessage = "メールが送信できませんでした。\r\n"
                        + "アドレスの設定、メールの設定が正しいか確認してください。\r\n"
                        + "またHotMailの画面認証が求められている場合があります。"
                        + "HotMailのサイトをブラウザで開き、画面認証を行ってください。";
                    
                    // Setting isError stops SendMailAnimation_Stop from closing the form, so the
                    // error menu stays available.
                    this.isError = true;
                    return false;
                }
            }

            // Reached when either the first send or the port-25 retry returned without an
            // exception.
            return true;
        }
        
        
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">
        /// In の場合に true以外の場合は false
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コードエディタを開発して修正していくことはできません。
        /// このメソッドの内容をコード エディタで変更していくことはできません。
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelSubject = new System.Windows.Forms.Label();
            this.LabelTextBody = new System.Windows.Forms.Label();
            this.ErrorMenu = new System.Windows.Forms.PictureBox();
            this.ButtonClose = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonDetail = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonFAQ = new ZaldeZa.Core.ImageButtonControl();
            this.SendMailAnimationReverse = new ZaldeZa.Family.DrawSendMailAnimation();
            this.SendMailAnimation = new ZaldeZa.Family.DrawSendMailAnimation();
            this.FaqAddressLabel = new ZaldeZa.Core.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonFAQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendMailAnimationReverse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendMailAnimation)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelSubject
            // 
            this.LabelSubject.AutoSize = true;
            this.LabelSubject.Location = new System.Drawing.Point(59, 153);
            this.LabelSubject.Name = "LabelSubject";
            this.LabelSubject.Size = new System.Drawing.Size(0, 12);
            this.LabelSubject.TabIndex = 4;
            this.LabelSubject.Visible = false;
            // 
            // LabelTextBody
            // 
            this.LabelTextBody.AutoSize = true;
            this.LabelTextBody.Location = new System.Drawing.Point(74, 253);
            this.LabelTextBody.Name = "LabelTextBody";
            this.LabelTextBody.Size = new System.Drawing.Size(0, 12);
            this.LabelTextBody.TabIndex = 6;
            // 
            // ErrorMenu
            // 
            this.ErrorMenu.Location = new System.Drawing.Point(193, 305);
            this.ErrorMenu.Name = "ErrorMenu";
            this.ErrorMenu.Size = new System.Drawing.Size(100, 50);
            this.ErrorMenu.TabIndex = 7;
            this.ErrorMenu.TabStop = false;
            // 
            // ButtonClose
            // 
            this.ButtonClose.BackColor = System.Drawing.Color.Transparent;
            this.ButtonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonClose.Location = new System.Drawing.Point(29, 193);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(100, 50);
            this.ButtonClose.TabIndex = 8;
            this.ButtonClose.TabStop = false;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // ButtonDetail
            // 
            this.ButtonDetail.BackColor = System.Drawing.Color.Transparent;
            this.ButtonDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonDetail.Location = new System.Drawing.Point(29, 270);
            this.ButtonDetail.Name = "ButtonDetail";
            this.ButtonDetail.Size = new System.Drawing.Size(100, 50);
            this.ButtonDetail.TabIndex = 9;
            this.ButtonDetail.TabStop = false;
            this.ButtonDetail.Click += new System.EventHandler(this.ButtonDetail_Click);
            // 
            // ButtonFAQ
            // 
            this.ButtonFAQ.BackColor = System.Drawing.Color.Transparent;
            this.ButtonFAQ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonFAQ.Location = new System.Drawing.Point(29, 354);
            this.ButtonFAQ.Name = "ButtonFAQ";
            this.ButtonFAQ.Size = new System.Drawing.Size(100, 50);
            this.ButtonFAQ.TabIndex = 10;
            this.ButtonFAQ.TabStop = false;
            this.ButtonFAQ.Click += new System.EventHandler(this.ButtonFAQ_Click);
            // 
            // SendMailAnimationReverse
            // 
            this.SendMailAnimationReverse.Location = new System.Drawing.Point(131, 115);
            this.SendMailAnimationReverse.Name = "SendMailAnimationReverse";
            this.SendMailAnimationReverse.Size = new System.Drawing.Size(100, 50);
            this.SendMailAnimationReverse.TabIndex = 5;
            this.SendMailAnimationReverse.TabStop = false;
            // 
            // SendMailAnimation
            // 
            this.SendMailAnimation.Location = new System.Drawing.Point(47, 54);
            this.SendMailAnimation.Name = "SendMailAnimation";
            this.SendMailAnimation.Size = new System.Drawing.Size(100, 50);
            this.SendMailAnimation.TabIndex = 3;
            this.SendMailAnimation.TabStop = false;
            // 
            // FaqAddressLabel
            // 
            this.FaqAddressLabel.AutoSize = true;
            this.FaqAddressLabel.Location = new System.Drawing.Point(1, 443);
            this.FaqAddressLabel.Name = "FaqAddressLabel";
            this.FaqAddressLabel.Size = new System.Drawing.Size(0, 12);
            this.FaqAddressLabel.TabIndex = 11;
            this.FaqAddressLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // DrawSendMail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.FaqAddressLabel);
            this.Controls.Add(this.ButtonFAQ);
            this.Controls.Add(this.ButtonDetail);
            this.Controls.Add(this.ButtonClose);
            this.Controls.Add(this.ErrorMenu);
            this.Controls.Add(this.LabelTextBody);
            this.Controls.Add(this.SendMailAnimationReverse);
            this.Controls.Add(this.LabelSubject);
            this.Controls.Add(this.SendMailAnimation);
            this.Name = "DrawSendMail";
            ((System.ComponentModel.ISupportInitialize)(this.ErrorMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonFAQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendMailAnimationReverse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendMailAnimation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
	}
}
