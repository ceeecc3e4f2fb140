/*
 * Mails the user's saved drawing as a JPEG attachment, then plays a send animation on this board.
 * OnLoad restores the stored board rectangle, reads the drawing path from the session and calls
 * SendMail. SendMail reads the sender and recipient settings from the "family" user config, scales
 * the image, writes it to a temp file and sends it, retrying once on port 25 after a
 * MailComponentException. SendMail reports failure through its return value and through the
 * isError, errorMessage and errorDetailMessage fields, which OnLoad, the animation Stop handler
 * and the detail button read afterwards. On success the animation's end closes the board; on
 * failure the animation is skipped and an error menu with close, detail and FAQ buttons is shown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using ZaldeZa.Core;

namespace ZaldeZa.Family
{
    public class TrainingSendMail : Board
    {
        /// <summary>
        /// Target width used when no width key is configured and the recipient matches
        /// DOMAIN_REGEX, or when the configured width does not parse.
        /// </summary>
        private const float MAIL_WIDTH_LIMIT = 320;
        /// <summary>
        /// Target height, chosen under the same rules as the width but with its own config key.
        /// </summary>
        private const float MAIL_HEIGHT_LIMIT = 240;
        /// <summary>
        /// Matches recipient addresses ending in any of the five listed mail domains; a match
        /// applies the fixed limits above only to a side whose config key is absent.
        /// </summary>
        private const string DOMAIN_REGEX = @".*docomo.ne.jp$|.*ezweb.ne.jp$|.*vodafone.ne.jp$|.*pdx.ne.jp$|.*softbank.ne.jp$";

        private System.ComponentModel.IContainer components;
        private DrawSendMailAnimation SendMailAnimation;
        private System.Windows.Forms.Label LabelSubject;
        private System.Windows.Forms.Label LabelTextBody;
        private System.Windows.Forms.PictureBox ErrorMenu;
        private ImageButtonControl ButtonClose;
        private ImageButtonControl ButtonDetail;
        private ImageButtonControl ButtonFAQ;
        private LabelControl FaqAddressLabel;
        private DrawImageManagerComponent drawImageManager;

        private Logger log = Logger.GetLogger("ZaldeZa.Family");

        /// <summary>
        /// Drawing file path taken from the session in OnLoad; SendMail reads it, and OnLoad
        /// deletes the file afterwards.
        /// </summary>
        private string imagePath;
        /// <summary>
        /// Set by SendMail only once the image has been scaled, so it stays null when SendMail
        /// returns before that point.
        /// </summary>
        private string tempImagePath;
        private string errorMessage;
        private string errorDetailMessage;
        /// <summary>
        /// Read by SendMailAnimation_Stop to decide whether the board closes itself; set true on
        /// the missing-address path and when the port 25 retry fails.
        /// </summary>
        private bool isError;

        /// <summary>
        /// Builds the controls, subscribes to the animation's Stop event, and hides the error menu
        /// and its controls, which OnLoad shows only after a failed send.
        /// </summary>
        public TrainingSendMail()
        {
            InitializeComponent();

            // OnLoad and SendMail use this to load, save and delete the image files.
            drawImageManager = new DrawImageManagerComponent();

            //アニメーション再生終了時処理
            SendMailAnimation.Stop += new EventHandler(SendMailAnimation_Stop);

            this.ErrorMenu.Visible = false;
            this.ButtonClose.Visible = false;
            this.ButtonDetail.Visible = false;
            this.ButtonFAQ.Visible = false;
            this.FaqAddressLabel.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the child controls and wires the three button Click handlers; the
        /// label texts are left empty here.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelSubject = new System.Windows.Forms.Label();
            this.LabelTextBody = new System.Windows.Forms.Label();
            this.ErrorMenu = new System.Windows.Forms.PictureBox();
            this.ButtonClose = new ImageButtonControl();
            this.ButtonDetail = new ImageButtonControl();
            this.ButtonFAQ = new ImageButtonControl();
            this.FaqAddressLabel = new LabelControl();
            this.SendMailAnimation = new DrawSendMailAnimation();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonFAQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendMailAnimation)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelSubject
            // 
            this.LabelSubject.AutoSize = true;
            this.LabelSubject.Location = new System.Drawing.Point(42, 255);
            this.LabelSubject.Name = "LabelSubject";
            this.LabelSubject.Size = new System.Drawing.Size(0, 12);
            this.LabelSubject.TabIndex = 1;
            // 
            // LabelTextBody
            // 
            this.LabelTextBody.AutoSize = true;
            this.LabelTextBody.Location = new System.Drawing.Point(74, 309);
            this.LabelTextBody.Name = "LabelTextBody";
            this.LabelTextBody.Size = new System.Drawing.Size(0, 12);
            this.LabelTextBody.TabIndex = 2;
            // 
            // ErrorMenu
            // 
            this.ErrorMenu.Location = new System.Drawing.Point(190, 186);
            this.ErrorMenu.Name = "ErrorMenu";
            this.ErrorMenu.Size = new System.Drawing.Size(431, 318);
            this.ErrorMenu.TabIndex = 3;
            this.ErrorMenu.TabStop = false;
            // 
            // ButtonClose
            // 
            this.ButtonClose.BackColor = System.Drawing.Color.Transparent;
            this.ButtonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonClose.Location = new System.Drawing.Point(363, 255);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(100, 50);
            this.ButtonClose.TabIndex = 4;
            this.ButtonClose.TabStop = false;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // ButtonDetail
            // 
            this.ButtonDetail.BackColor = System.Drawing.Color.Transparent;
            this.ButtonDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonDetail.Location = new System.Drawing.Point(238, 381);
            this.ButtonDetail.Name = "ButtonDetail";
            this.ButtonDetail.Size = new System.Drawing.Size(100, 50);
            this.ButtonDetail.TabIndex = 5;
            this.ButtonDetail.TabStop = false;
            this.ButtonDetail.Click += new System.EventHandler(this.ButtonDetail_Click);
            // 
            // ButtonFAQ
            // 
            this.ButtonFAQ.BackColor = System.Drawing.Color.Transparent;
            this.ButtonFAQ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonFAQ.Location = new System.Drawing.Point(464, 381);
            this.ButtonFAQ.Name = "ButtonFAQ";
            this.ButtonFAQ.Size = new System.Drawing.Size(100, 50);
            this.ButtonFAQ.TabIndex = 6;
            this.ButtonFAQ.TabStop = false;
            this.ButtonFAQ.Click += new System.EventHandler(this.ButtonFAQ_Click);
            // 
            // FaqAddressLabel
            // 
            this.FaqAddressLabel.AutoSize = true;
            this.FaqAddressLabel.Location = new System.Drawing.Point(1, 215);
            this.FaqAddressLabel.Name = "FaqAddressLabel";
            this.FaqAddressLabel.Size = new System.Drawing.Size(0, 12);
            this.FaqAddressLabel.TabIndex = 7;
            this.FaqAddressLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // SendMailAnimation
            // 
            this.SendMailAnimation.Location = new System.Drawing.Point(124, 109);
            this.SendMailAnimation.Name = "SendMailAnimation";
            this.SendMailAnimation.Size = new System.Drawing.Size(100, 50);
            this.SendMailAnimation.TabIndex = 0;
            this.SendMailAnimation.TabStop = false;
            // 
            // TrainingSendMail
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
            this.Controls.Add(this.LabelSubject);
            this.Controls.Add(this.SendMailAnimation);
            this.Name = "TrainingSendMail";
            ((System.ComponentModel.ISupportInitialize)(this.ErrorMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonFAQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendMailAnimation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        //アニメーション再生終了時処理
        void SendMailAnimation_Stop(object sender, EventArgs e)
        {
            // Only a successful send closes the board automatically; after a failure the close
            // button must be used.
            if (!isError)
            {
                //携帯アドレスに送信成功した時の処理
                base.Close();
            }
        }

        #region Form

        protected override void OnLoad(EventArgs e)
        {
            RectangleConverter converter = new RectangleConverter();
            // The saved rectangle is applied before base.OnLoad so the board appears in its stored
            // place and size.
            if (base.Session.GetData("SESSION_RECTANGLE") != null)
            {
                // The session value must be in the format RectangleConverter parses, "x, y, width,
                // height"; for example "10, 20, 800, 600" gives location (10, 20) and size
                // 800x600.
                Rectangle rectSize = (Rectangle)converter.ConvertFromString(base.Session.GetData("SESSION_RECTANGLE"));

                base.Location = rectSize.Location;
                base.Size = rectSize.Size;
            }

            base.OnLoad(e);

            // These labels stay hidden; they only supply the text that SendMail copies into the
            // message.
            this.LabelTextBody.Visible = false;
            this.LabelSubject.Visible = false;

            // Shows the first frame and paints it at once, so the board has content while SendMail
            // runs synchronously inside OnLoad.
            SendMailAnimation.Image = SendMailAnimation.NormalImage.GetImage(0);
            SendMailAnimation.Refresh();

            // With no stored drawing path nothing is sent and no animation starts.
            if (base.Session.GetData("SEND_MAIL_DRAW_PATH") != null)
            {
                imagePath = base.Session.GetData("SEND_MAIL_DRAW_PATH");

                // Both image files are deleted right after sending, whether it succeeded or not,
                // so the drawing does not survive a failed send.
                bool result = SendMail();

                //画像を削除
                this.drawImageManager.DeleteImage(imagePath);
                this.drawImageManager.DeleteImage(tempImagePath);

                // Both branches start the animation; on failure IsSkipAnimation is set first.
                if (result)
                {
                    //アニメーションの再生開始
                    SendMailAnimation.StartAnimation();
                }
                else
                {
                    //スキップ
                    SendMailAnimation.IsSkipAnimation = true;

                    //アニメーションの再生開始
                    SendMailAnimation.StartAnimation();

                    //エラーメニュー表示
                    this.ErrorMenu.Visible = true;
                    // The buttons are shown only on this path, together with the menu they sit on.
                    this.ButtonClose.Visible = true;
                    this.ButtonDetail.Visible = true;
                    this.ButtonFAQ.Visible = true;

                    //エラーメニューを親コントロールにする
                    this.ButtonClose.Parent = this.ErrorMenu;
                    // After reparenting, each button's Location is measured from ErrorMenu's
                    // top-left corner instead of the board's.
                    this.ButtonDetail.Parent = this.ErrorMenu;
                    this.ButtonFAQ.Parent = this.ErrorMenu;
                }
            }
        }

        #endregion

        //閉じる
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // Lets the user close the board after a failure, when the animation's Stop handler
            // leaves it open.
            base.Close();
        }

        //詳細
        private void ButtonDetail_Click(object sender, EventArgs e)
        {
            // Shows whatever texts SendMail left; either may be null, depending on which failure
            // path ran.
            MessageManager.ShowError(errorMessage,errorDetailMessage);
        }

        //FAQ
        private void ButtonFAQ_Click(object sender, EventArgs e)
        {
            // Shown with this board as owner, as a non-modal window.
            BrowserWindowForm faqWindow = new BrowserWindowForm();
            faqWindow.Width = 1050;
            // The FAQ address is read from the label's text, which nothing here sets.
            faqWindow.URL = FaqAddressLabel.Text;
            faqWindow.Show(this);
        }


        private bool SendMail()
        {
            // The recipient is the address-book entry whose index is stored under
            // SEND_TRAINING_USER_INDEX.
            UserConfig config = new UserConfig("family");

            MailSendComponent mailSendComponent = new MailSendComponent();
            ServerManagerComponent serverManager = new ServerManagerComponent();
            // Fills the component's server settings from the config; the port it sets is captured
            // on the next line, before the retry changes it.
            serverManager.SetServerInfo(config, mailSendComponent);
            int oldport = mailSendComponent.ServerPort;

            string from = config.GetConfig("MAIL_DISPLAY_NAME");
            string fromaddress = config.GetConfig("MAIL_ADDRESS");
            string password = config.GetConfig("MAIL_PASSWORD");
            string username = config.GetConfig("MAIL_USER_NAME");
            string userIndex = config.GetConfig("SEND_TRAINING_USER_INDEX");
            // For example, an index of "2" reads the key ADDRESS_BOOK_2.
            string addr = config.GetConfig("ADDRESS_BOOK_" + userIndex);
            // A missing address-book entry fails before any image is read or temp file is created,
            // so tempImagePath is still null when OnLoad deletes images.
            if (addr == null)
            {
                errorMessage = "メールが送信できませんでした。\r\n送信先が削除されたか、正しく設定されていません。";
                this.isError = true;
                return false;
            }

            char[] splitChar = { ' ' };
            string[] strColle;
            strColle = addr.Split(splitChar, 2);
            // Split with a limit of 2 keeps everything after the first space in the second
            // element; an entry without a space yields only one element, so strColle[1] would
            // throw.
            string mailaddr = strColle[0];
            string other = strColle[1];

            mailSendComponent.UserName = username;
            mailSendComponent.Password = password;

            //Mail本体の作成
            MailMessage msg = new MailMessage();
            msg.From = fromaddress;
            msg.To = mailaddr;
            // The subject is the display name followed directly by the subject label's text, with
            // no separator.
            msg.Subject = from + LabelSubject.Text;
            msg.BodyText = LabelTextBody.Text;

            //添付画像作成
            Image origImage = drawImageManager.GetImage(imagePath);
            if (origImage == null)
            {
                // This failure sets neither isError nor an error message, so the error menu
                // appears with empty details and the animation stop does not close the board.
                return false;
            }
            // These two locals start as the original size but are reused below as the target size.
            float orgImageHeight = origImage.Height;
            float orgImageWith = origImage.Width;

            // The scale always ends up as the chosen side's limit divided by that side's actual
            // pixel count, which can also enlarge the image.
            float scale = 1.0f;
            // Order for the target width: a configured value (or 320 if it does not parse), else
            // 320 for a DOMAIN_REGEX match, else the original width.
            if (config.GetConfig("MAX_ATTACHMENT_IMAGE_WIDTH") != null)
            {
                // TryParse writes 0 into orgImageWith when it fails, so the fallback assignment
                // below is what keeps the width from being zero.
                if (!float.TryParse(config.GetConfig("MAX_ATTACHMENT_IMAGE_WIDTH"), out orgImageWith))
                {
                    orgImageWith = MAIL_WIDTH_LIMIT;
                }
            }
            else if (Regex.Match(mailaddr, DOMAIN_REGEX).Success)
            {
                orgImageWith = MAIL_WIDTH_LIMIT;
            }

            // The height follows the same order, using its own key and 240.
            if (config.GetConfig("MAX_ATTACHMENT_IMAGE_HEIGTH") != null)
            {
                if (!float.TryParse(config.GetConfig("MAX_ATTACHMENT_IMAGE_HEIGTH"), out orgImageHeight))
                {
                    orgImageHeight = MAIL_HEIGHT_LIMIT;
                }
            }
            else if (Regex.Match(mailaddr, DOMAIN_REGEX).Success)
            {
                orgImageHeight = MAIL_HEIGHT_LIMIT;
            }

            //画像圧縮
            if (origImage.Width >= origImage.Height)
            {
                // For a 640x400 drawing sent to a matching address with no config keys: 640 >=
                // 400, scale = 320/640 = 0.5 and height = (int)(400*0.5) = 200, so the attachment
                // is 320x200.
                scale = orgImageWith / origImage.Width;
                // The opposite side is truncated to an int, so a very thin image can reach a
                // height or width of 0, which the Bitmap constructor rejects.
                orgImageHeight = (int)(origImage.Height * scale);
            }
            else
            {
                // For a 300x600 drawing with the same settings: scale = 240/600 = 0.4 and width =
                // (int)(300*0.4) = 120, giving 120x240.
                scale = orgImageHeight / origImage.Height;
                orgImageWith = (int)(origImage.Width * scale);
            }
            // With no config keys and a non-matching address, the target equals the original size
            // and scale is 1, so the image is only re-encoded as JPEG.
            Bitmap resizeImage = new Bitmap((int)orgImageWith, (int)orgImageHeight);
            Graphics g = Graphics.FromImage(resizeImage);
            g.DrawImage(origImage, 0, 0, (int)orgImageWith, (int)orgImageHeight);
            g.Dispose();


            // 一時保存場所取得
            tempImagePath = System.IO.Path.GetTempFileName();

            // Jpgとして指定されたサイズで保存
            drawImageManager.SaveFormat(resizeImage, tempImagePath, ImageFormat.Jpeg);

            //添付ファイルの作成
            MailMessage.Attachment imageAttach = new MailMessage.Attachment(
                tempImagePath,
                "image.jpg",
                "image/jpeg");

            //添付ファイルの追加
            msg.Attachments.Add(imageAttach);
            // Disposing here is possible because the JPEG was already written to tempImagePath,
            // and the attachment is built from that file path rather than from the bitmap.
            resizeImage.Dispose();


            // メール送信
            try
            {
                // Exceptions other than MailComponentException are not caught here and propagate
                // out of SendMail into OnLoad, before its image deletion runs.
                mailSendComponent.SendMessageSync(msg);

            }
            catch (MailComponentException mce)
            {
                // The first failure is only logged; its message does not reach the text shown to
                // the user.
                log.Error(mce);
                try
                {
                    // A MailComponentException triggers one more try on port 25; the earlier port
                    // is kept in oldport so the error text can show both.
                    mailSendComponent.ServerPort = 25;
                    mailSendComponent.SendMessageSync(msg);
                }
                catch (Exception ex)
                {
                    // errorDetailMessage is set only here, so after an earlier failure the detail
                    // dialog has no second message.
                    errorDetailMessage = "メールが送信できません。\r\n ホスト:["
                        + mailSendComponent.ServerHost + "]"
                        + "\r\n ポート:[" + oldport + "]"
                        + "\r\n ポート(デフォルト):[" + mailSendComponent.ServerPort + "]"
                        + "\r\n セキュリティ:[" + mailSendComponent.Security + "]"
                        + "\r\n TLSVersion:[" + mailSendComponent.TLSVersion + "]"
                        + "\r\n 送信元:[" + fromaddress + "]"
                        + "\r\n 送信先:[" + mailaddr + "]"
                        + "\r\n UserID:[" + username + "]" + "\r\n"
                        + ex.Message + System.Environment.NewLine;
                    // Only one level of inner exception is added.
                    if (ex.InnerException != null)
                    {
                        errorDetailMessage += ex.InnerException.Message + System.Environment.NewLine;
                    }

                    // The log entry repeats ex.Message after the detail text, which already ends
                    // with it, and then adds the stack trace.
                    log.Error(errorDetailMessage + ex.Message + System.Environment.NewLine + ex.StackTrace);
                    errorMessage = "メールが送信できませんでした。\r\nアドレスの設定、メールの設定が正しいか確認してください。\r\nまたHotMailの画面認証が求められている場合があります。HotMailのサイトをブラウザで開き、画面認証を行ってください。";
                    this.isError = true;
                    return false;
                }
            }

            // Reached when either the first send or the retry on port 25 returns normally.
            return true;
        }

    }


}
