/*
 * Panel for the mail account settings kept in the "senior" UserConfig: OnLoad fills the fields,
 * and the OK button validates them, writes the four MAIL_* keys and saves. The read-only user-name
 * box follows the mail address whenever it changes. After saving it sets "MailSetting" to "1" in
 * the session and passes the session to SeniorBaseBoard.DialogBoardClosing before closing with OK;
 * Cancel removes that entry and closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZaldeZa.Core;

namespace ZaldeZa.Senior {
    public partial class MailSettingBoard : Board {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MailSettingBoard()
            : base() {
            UserConfig userConfig = new UserConfig("senior");

            // The tooltip is created outside the designer's components container, so this handler
            // disposes it.
            this.Disposed += new EventHandler(this.MailSetting_Disposed);

            InitializeComponent();
        }

        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// MailSettingの破棄を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MailSetting_Disposed(object sender, EventArgs e) {

            toolTip.Dispose();
        }

        /// <summary>
        /// ロード時イベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e) {

            UserConfig userConfig = new UserConfig("senior");
            TextDisplayName.Text = userConfig.GetConfig("MAIL_DISPLAY_NAME");
            MailAddress.Text = userConfig.GetConfig("MAIL_ADDRESS");
            // Set after MailAddress, whose TextChanged handler has just copied the address here,
            // so the stored user name is what shows on load.
            UserName.Text = userConfig.GetConfig("MAIL_USER_NAME");
            Password.Text = userConfig.GetConfig("MAIL_PASSWORD");
            // Both password boxes start with the stored password, so an unchanged form passes the
            // match check below.
            ConfirmPassword.Text = userConfig.GetConfig("MAIL_PASSWORD");



            base.OnLoad(e);
        }

        private void MailAddress_TextChanged(object sender, EventArgs e) {
            UserName.Text = MailAddress.Text;
        }

        /// <summary>
        /// キャンセルボタンを押すと画面を閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, EventArgs e) {

            // Removes the saved flag that insert_Click sets, so the session does not report a save
            // after a cancel.
            if( Session != null && Session.GetData("MailSetting") != null ){
                Session.Remove("MailSetting");
            }

            DialogResult = DialogResult.Cancel;

            Close();
        }

        /// <summary>
        /// 登録するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void insert_Click(object sender, EventArgs e) {

            bool validate = true;
            string displayname = TextDisplayName.Text;
            string mailAddress = MailAddress.Text;
            string userName = UserName.Text;
            string password = Password.Text;
            string confirmPassword = ConfirmPassword.Text;

            // ValidateTextBoxオブジェクトによる入力内容の検証
            validate = TextDisplayName.Validate() & MailAddress.Validate() & Password.Validate() & ConfirmPassword.Validate();

            // パスワード文字列チェック
            if (!password.Equals(confirmPassword)) { 
                // The tip appears below ConfirmPassword, shifted down by Height minus
                // ClientSize.Height, and stays for 5000 ms.
                toolTip.Show("パスワードと同じ文字を入力してください。",this,
                    ConfirmPassword.Location.X,
                    ConfirmPassword.Location.Y + Height - ClientSize.Height,
                    5000);
                validate = false;
            }

            if (validate) {
                // 設定ファイルを保存する
                UserConfig userConfig = new UserConfig("senior");
                userConfig.SetConfig("MAIL_DISPLAY_NAME", displayname);
                userConfig.SetConfig("MAIL_ADDRESS", mailAddress);
                userConfig.SetConfig("MAIL_USER_NAME", userName);
                userConfig.SetConfig("MAIL_PASSWORD", password);
                userConfig.Save();

                // A new session is created when none was passed in, so the flag and the closing
                // call always have one to use.
                if (Session == null) {
                    Session = new BoardSession();
                }

                Session.SetData("MailSetting", "1");
                // メインボードが SeniorBaseBoard でなくても保存した設定で受信を開始する
                SeniorBaseBoard.DialogBoardClosing(DialogResult.OK, Session);
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
