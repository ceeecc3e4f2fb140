/*
 * Sends one mail message to a list of recipients on a background thread as soon as the full-screen
 * board loads, then shows either a completion image or an error panel. OnLoad reads the recipients
 * and the text from the session and starts SendWorker. DoWork builds the message from the user
 * config, sends it, and on a MailComponentException retries once with a different port.
 * RunWorkerCompleted then either shows the error panel or files the message in the sent box and
 * reveals the image, whose click closes the board with OK. sendMail and the two error texts are
 * written on the worker thread and read on the UI thread only after the worker finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZaldeZa.Core;

namespace ZaldeZa.Senior
{
    public class MailSendBoard : Board
    {
        //
        // ----- datas -----
        //
        private Logger log = Logger.GetLogger("ZaldeZa.Senior");
        /// <summary>
        /// Read from the session key "SendMailTo". It is null when that object is absent or not a
        /// List&lt;AddressInfo&gt;, and the recipient loop in DoWork then throws before any send,
        /// which ends in the error panel.
        /// </summary>
        private List<AddressInfo> sendMailToAddress;
        /// <summary>
        /// The first line becomes the subject, and the whole text, that line included, becomes the
        /// body.
        /// </summary>
        private string sendMailText;
        /// <summary>
        /// Stays false until a send succeeds, so clicks on the image before that do nothing.
        /// </summary>
        private bool isSendComplete;

        /// <summary>
        /// Built in DoWork and read again in RunWorkerCompleted to store it in the sent box.
        /// </summary>
        private MailMessage sendMail;

        /// <summary>
        /// Both error texts are set only when the retry attempt also fails, and DetailButton shows
        /// them.
        /// </summary>
        private string errorMessage;
        private string errorMessageDetail;

        //
        // ----- UIs -----
        //
        private System.ComponentModel.IContainer components;
        private PictureBox ImageSendComplete;

        //
        // 送信
        //
        private BackgroundWorker SendWorker;
        private Panel ErrorPanel;
        private ImageButtonControl CloseButton;
        private ImageButtonControl DetailButton;
        private ImageButtonControl FAQButton;

        public MailSendBoard()
        {
            // Runs first because the lines after it replace the designer size of 1280×727 with the
            // screen's working area.
            InitializeComponent();

            Location = new Point(0, 0);
            Size = Screen.PrimaryScreen.WorkingArea.Size;
            this.ImageSendComplete.Size = this.Size;
            ImageSendComplete.Visible = false;
            isSendComplete = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            sendMailToAddress = Session.GetDataObject("SendMailTo") as List<AddressInfo>;
            sendMailText = Session.GetData("SendMailText");

            // The wait cursor stays until RunWorkerCompleted or ShowError resets it.
            this.Cursor = Cursors.WaitCursor;

            // The completion handler is attached before RunWorkerAsync, so it is in place when the
            // worker finishes.
            SendWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(SendWorker_RunWorkerCompleted);
            SendWorker.RunWorkerAsync();
        }

        //
        // ----- ImageSendComplete -----
        //

        /// <summary>
        /// 送信終了画像をクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageSendComplete_Click(object sender, EventArgs e)
        {
            if (isSendComplete)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// メール送信実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // ユーザフォルダ
            UserConfig config = new UserConfig("senior");
            // 送信用メールコンポーネント生成
            MailSendComponent sendMailComponent = new MailSendComponent();

            // 送信サーバー情報取得
            ServerManagerComponent serverManager = new ServerManagerComponent();
            // Fills the host, port and security settings of the send component from the config, so
            // the port saved just below is the configured one.
            serverManager.SetSendServerInfo(config, sendMailComponent);

            // 検証メール表示用に保持
            int defaultServerPort = sendMailComponent.ServerPort;

            // 送信メール用の情報をを取得
            string displayname = config.GetConfig("MAIL_DISPLAY_NAME");

            // mail address
            string mailAddress = config.GetConfig("MAIL_ADDRESS");

            // Password をコンポーネントに格納
            string password = config.GetConfig("MAIL_PASSWORD");
            // An empty or missing user name makes the login name fall back to the mail address.
            string username = config.GetConfig("MAIL_USER_NAME");

            // ユーザ情報を SMTPコンポ ーネントに格納(送信元ユーザ, パスワード)
            sendMailComponent.UserName = string.IsNullOrEmpty(username) ? mailAddress : username;
            sendMailComponent.Password = password;

            // メール送付準備
            sendMail = new MailMessage();
            // The display name is followed directly by the address in angle brackets, with no
            // space between them.
            sendMail.From = displayname + "<" + mailAddress + ">";

            // Toアドレス生成
            foreach (AddressInfo addressInfo in sendMailToAddress)
            {
                sendMail.To.Add(new MailAddress(addressInfo.Address, addressInfo.Name));
            }

            // Example: for "Hi\r\nBody", IndexOf gives 2 and Substring gives "Hi\r". The \r is
            // then stripped, leaving "Hi". Text with no newline becomes the whole subject.
            int subjectEnd = sendMailText.IndexOf("\n");
            String subject = subjectEnd >= 0 ? sendMailText.Substring(0, subjectEnd) : sendMailText;
            subject = subject.Replace("\n", string.Empty);
            subject = subject.Replace("\r", string.Empty);

            // 送信メール情報に事項、本文格納
            sendMail.Subject = subject;
            sendMail.BodyText = sendMailText;

            // メール送信
            try
            {
                // A synchronous call, since the code is already on the worker thread.
                sendMailComponent.SendMessageSync(sendMail);
            }
            catch (MailComponentException ex)
            {
                // Only this exception type leads to a retry. Any other exception reaches
                // RunWorkerCompleted as e.Error with both error texts still unset.
                log.Error(ex);

                try
                {
                    // Picks the fallback. A configured port other than 25 (e.g. 465) is retried on
                    // 25 with the other settings unchanged. A configured 25 is retried on 587 with
                    // TLS, adding the 1.2 and 1.0 flags to whatever TLSVersion flags were already
                    // set.
                    if (sendMailComponent.ServerPort != 25)
                    {
                        sendMailComponent.ServerPort = 25;
                    }
                    else
                    {
                        sendMailComponent.ServerPort = 587;
                        sendMailComponent.Security = MailSendComponent.SmtpSecurity.SmtpTLS;
                        sendMailComponent.TLSVersion |= MailSendComponent.TlsVersion.TLS1_2;
                        sendMailComponent.TLSVersion |= MailSendComponent.TlsVersion.TLS1_0;
                    }
                    // The second and last attempt. Any failure here builds the error texts and
                    // rethrows.
                    sendMailComponent.SendMessageSync(sendMail);
                }
                catch (Exception err)
                {
                    // Records the host, the configured port, the port of the last attempt, the
                    // security mode, the TLS flags, the sender, the recipients (via each
                    // AddressInfo's ToString), the login name and the error message.
                    this.errorMessageDetail = "メールが送信できません。"
                        + Environment.NewLine
                        +" ホスト:["
                        + sendMailComponent.ServerHost
                        + "]"
                        + Environment.NewLine
                        +" ポート:["
                        + defaultServerPort
                        + "]"
                        + Environment.NewLine
                        + " ポート(デフォルト):["
                        + sendMailComponent.ServerPort
                        + "]"
                        + Environment.NewLine
                        + " セキュリティ:["
                        + sendMailComponent.Security
                        + "]"
                        + Environment.NewLine
                        + " TLSVersion:["
                        + sendMailComponent.TLSVersion
                        + "]"
                        + Environment.NewLine
                        + " 送信元:["
                        + mailAddress
                        + "]"
                        + Environment.NewLine
                        + " 送信先:["
                        + string.Join(",", sendMailToAddress)
                        + "]"
                        + Environment.NewLine
                        + " UserID:["
                        + sendMailComponent.UserName
                        + "]"
                        + Environment.NewLine
                        + err.Message
                        + Environment.NewLine
                        ;

                    // Appends the inner exception's message when there is one.
                    if (err.InnerException != null)
                    {
                        this.errorMessageDetail += err.InnerException.Message
                        + Environment.NewLine;
                    }

                    log.Error(this.errorMessageDetail + err.Message + System.Environment.NewLine + err.StackTrace);

                    // The short text for the user. DetailButton shows it together with the detail.
                    this.errorMessage = "メールが送信できませんでした。"
                        + Environment.NewLine
                        + "アドレスの設定、メールの設定が正しいか確認してください。"
                        + Environment.NewLine
                        + "またHotMailの画面認証が求められている場合があります。"
                        + Environment.NewLine
                        + "HotMailのサイトをブラウザで開き、画面認証を行ってください。"
                        + Environment.NewLine;

                    // RunWorkerCompleted tests only e.Error, so the rethrow below is what routes
                    // this case to ShowError.
                    e.Cancel = true;

                    // Exceptionをthrow
                    throw err;
                }
            }

            // Reached only when one of the two attempts succeeded.
            e.Result = true;
        }

        /// <summary>
        /// 送信完了後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any exception from DoWork, including those raised before sending, lands here, and
            // the sent box is then left unchanged.
            if (e.Error != null)
            {
                ShowError();
                return;
            }
            // 送信済みフォルダにメールを格納する
            MailBoxComponent mailBox = MailBoxComponent.Instance;
            // The message enters the sent folder only after a successful send.
            mailBox.AddSendMessage(sendMail);

            // The flag is set before the image appears, so the first click on the image already
            // closes the board.
            isSendComplete = true;
            ImageSendComplete.Cursor = Cursors.Hand;
            ImageSendComplete.Visible = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// エラー閉じるボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Reports the failure to whoever opened this board.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 詳細ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetailButton_Click(object sender, EventArgs e)
        {
            // Shows the texts built when the retry failed.
            MessageManager.ShowError(this.errorMessage, this.errorMessageDetail);
        }

        /// <summary>
        /// FAQボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FAQButton_Click(object sender, EventArgs e)
        {
            // リンク情報取得
            Control control = sender as Control;
            // The link comes from the clicked control's Tag. A Tag that is not a string makes the
            // cast below throw InvalidCastException.
            if (control == null)
            {
                return;
            }
            string linkUrl = (String)control.Tag;

            // ブラウザ呼び出し
            BrowserWindowForm browserWindow = new BrowserWindowForm();
            // A fixed width of 1050; the height is whatever BrowserWindowForm sets by default.
            browserWindow.Width = 1050;
            browserWindow.URL = linkUrl;
            browserWindow.Show(this);
        }

        #region エラー発生時の処理

        /// <summary>
        /// エラーを表示させます。
        /// </summary>
        private void ShowError()
        {
            // カーソル戻す
            this.Cursor = Cursors.Default;

            // エラー表示
            ErrorPanel.Location = new Point(this.Width / 2 - ErrorPanel.Width / 2, this.Height / 2 - ErrorPanel.Height / 2);
            // The panel is centred just above: a 1280×727 board and a 700×430 panel give (640−350,
            // 363−215) = (290, 148). The completion image stays hidden.
            ErrorPanel.Visible = true;
        }
        #endregion

        /// <summary>
        /// The designer container is disposed only when disposing is true, before the base class
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// Designer layout. DoWork is wired here while RunWorkerCompleted is wired in OnLoad, and
        /// the constructor later overrides the sizes set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.ImageSendComplete = new System.Windows.Forms.PictureBox();
            this.SendWorker = new System.ComponentModel.BackgroundWorker();
            this.ErrorPanel = new System.Windows.Forms.Panel();
            this.FAQButton = new ZaldeZa.Core.ImageButtonControl();
            this.DetailButton = new ZaldeZa.Core.ImageButtonControl();
            this.CloseButton = new ZaldeZa.Core.ImageButtonControl();
            ((System.ComponentModel.ISupportInitialize)(this.ImageSendComplete)).BeginInit();
            this.ErrorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FAQButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
            this.SuspendLayout();
            // 
            // ImageSendComplete
            // 
            this.ImageSendComplete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ImageSendComplete.Location = new System.Drawing.Point(41, 21);
            this.ImageSendComplete.Name = "ImageSendComplete";
            this.ImageSendComplete.Size = new System.Drawing.Size(320, 267);
            this.ImageSendComplete.TabIndex = 0;
            this.ImageSendComplete.TabStop = false;
            this.ImageSendComplete.Click += new System.EventHandler(this.ImageSendComplete_Click);
            // 
            // SendWorker
            // 
            this.SendWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SendWorker_DoWork);
            // 
            // ErrorPanel
            // 
            this.ErrorPanel.Controls.Add(this.FAQButton);
            this.ErrorPanel.Controls.Add(this.DetailButton);
            this.ErrorPanel.Controls.Add(this.CloseButton);
            this.ErrorPanel.Location = new System.Drawing.Point(290, 148);
            this.ErrorPanel.Name = "ErrorPanel";
            this.ErrorPanel.Size = new System.Drawing.Size(700, 430);
            this.ErrorPanel.TabIndex = 2;
            this.ErrorPanel.Visible = false;
            // 
            // FAQButton
            // 
            this.FAQButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FAQButton.Location = new System.Drawing.Point(405, 335);
            this.FAQButton.Name = "FAQButton";
            this.FAQButton.Size = new System.Drawing.Size(236, 62);
            this.FAQButton.TabIndex = 2;
            this.FAQButton.TabStop = false;
            this.FAQButton.Click += new System.EventHandler(this.FAQButton_Click);
            // 
            // DetailButton
            // 
            this.DetailButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DetailButton.Location = new System.Drawing.Point(56, 335);
            this.DetailButton.Name = "DetailButton";
            this.DetailButton.Size = new System.Drawing.Size(236, 62);
            this.DetailButton.TabIndex = 1;
            this.DetailButton.TabStop = false;
            this.DetailButton.Click += new System.EventHandler(this.DetailButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseButton.Location = new System.Drawing.Point(230, 210);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(236, 62);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.TabStop = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // MailSendBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ErrorPanel);
            this.Controls.Add(this.ImageSendComplete);
            this.Name = "MailSendBoard";
            this.Size = new System.Drawing.Size(1280, 727);
            ((System.ComponentModel.ISupportInitialize)(this.ImageSendComplete)).EndInit();
            this.ErrorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FAQButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
