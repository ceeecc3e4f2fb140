/*
 * Loads the family mail account (display name, address, user name, password) from the "family"
 * UserConfig into the text boxes on load, and writes it back when OK is pressed. The read-only
 * user name box follows the mail address through a TextChanged handler. OK validates the editable
 * boxes and checks that both password boxes match. Only when every check passes are the four
 * values set, saved and the board closed; otherwise the errors show and the board stays open.
 */
namespace ZaldeZa.Family
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZaldeZa.Core;

    /// <summary>
    /// MailSetting の概要の説明です
    /// </summary>
    public class MailSetting : Board
    {
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.Container components = null;
        private ImageButtonControl CloseButton;
        private ImageButtonControl ButtonOK;
        private ValidateTextBox TextDisplayName;
        private ValidateTextBox MailAddress;
        private ValidateTextBox Password;
        private ValidateTextBox ConfirmPassword;
        private System.Windows.Forms.TextBox UserName;
        /// <summary>
        /// Shared by insert_Click for the password mismatch message; it is not in components, so
        /// MailSetting_Disposed releases it.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip(); // ToolTip

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ情報です
        /// </summary>
        public MailSetting()
        {
            UserConfig userConfig = new UserConfig("family");

            this.Disposed += new System.EventHandler(MailSetting_Disposed);

            // この呼び出しは、Windows.Forms フォーム デザイナで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// 破棄時の処理を行います
        /// </summary>
        private void MailSetting_Disposed(object sender, EventArgs e)
        {
            toolTip.Dispose();
        }
        #endregion

        #region UI操作イベント

        /// <summary>
        /// 初期化時
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            UserConfig userConfig = new UserConfig("family");

            TextDisplayName.Text = userConfig.GetConfig("MAIL_DISPLAY_NAME");
            MailAddress.Text = userConfig.GetConfig("MAIL_ADDRESS");
            // When the line above changes MailAddress, MailAddress_TextChanged copies the address
            // into UserName; this line then replaces it with the stored user name, so the saved
            // value wins.
            UserName.Text = userConfig.GetConfig("MAIL_USER_NAME");
            Password.Text = userConfig.GetConfig("MAIL_PASSWORD");
            // The confirmation box is filled with the same stored password, so pressing OK without
            // edits passes the match check.
            ConfirmPassword.Text = userConfig.GetConfig("MAIL_PASSWORD");
            base.OnLoad(e);
        }
               
        /// <summary>
        /// メールアドレス変更時
        /// </summary>
        private void MailAddress_TextChanged(object sender, EventArgs e)
        {
            // Keeps the read-only user name equal to the typed address; insert_Click saves this
            // mirrored value as MAIL_USER_NAME.
            UserName.Text = MailAddress.Text;
        }

        /// <summary>
        /// Mail設定中止
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Mail設定
        /// </summary>
        private void insert_Click(object sender, EventArgs e)
        {
            // Overwritten below by the combined Validate results. The non-short-circuit & calls
            // Validate on all four boxes, so each invalid box reports its error in the same click.
            bool firstValidate = true;

            string displayName = TextDisplayName.Text;
            string mailAddress = MailAddress.Text;
            string userName = UserName.Text;
            string password = Password.Text;
            string confirmPassword = ConfirmPassword.Text;


            // 入力値検証
            firstValidate = TextDisplayName.Validate() &
                            MailAddress.Validate() &
                            Password.Validate()&
                            ConfirmPassword.Validate();

            // パスワードの再入力の検証
            if (!password.Equals(confirmPassword))
            {
                // Runs even when validation already failed. The Y value adds the difference
                // between the outer Height and ClientSize.Height, shifting the tip down by that
                // amount; it stays up for 5000 ms.
                toolTip.Show("パスワードと同じ文字を入力してください。",
                             this,
                            ConfirmPassword.Location.X,
                            ConfirmPassword.Location.Y + Height - ClientSize.Height,
                            5000);
                firstValidate = false;
            }

            if (firstValidate)
            {
                // 設定値保存
                UserConfig userConfig = new UserConfig("family");
                // All four keys are set first and written by one Save call, then the board closes;
                // nothing is written when any check failed.
                userConfig.SetConfig("MAIL_DISPLAY_NAME", displayName);
                userConfig.SetConfig("MAIL_ADDRESS", mailAddress);
                userConfig.SetConfig("MAIL_USER_NAME", userName);
                userConfig.SetConfig("MAIL_PASSWORD", password);
                userConfig.Save();

                Close();
            }
        }
        #endregion

        #region 破棄
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.CloseButton = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonOK = new ZaldeZa.Core.ImageButtonControl();
            this.TextDisplayName = new ZaldeZa.Core.ValidateTextBox();
            this.MailAddress = new ZaldeZa.Core.ValidateTextBox();
            this.Password = new ZaldeZa.Core.ValidateTextBox();
            this.ConfirmPassword = new ZaldeZa.Core.ValidateTextBox();
            this.UserName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOK)).BeginInit();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.BackColor = System.Drawing.Color.Transparent;
            this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseButton.Location = new System.Drawing.Point(20, 3);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(39, 35);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.TabStop = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonOK.Location = new System.Drawing.Point(235, 391);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(231, 53);
            this.ButtonOK.TabIndex = 6;
            this.ButtonOK.TabStop = false;
            this.ButtonOK.Click += new System.EventHandler(this.insert_Click);
            // 
            // TextDisplayName
            // 
            this.TextDisplayName.ErrorMessage = "1～128文字で入力してください。";
            this.TextDisplayName.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TextDisplayName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextDisplayName.Location = new System.Drawing.Point(229, 150);
            this.TextDisplayName.MatchRegex = "^.{1,128}$";
            this.TextDisplayName.MaxLength = 128;
            this.TextDisplayName.Name = "TextDisplayName";
            this.TextDisplayName.Size = new System.Drawing.Size(399, 31);
            this.TextDisplayName.TabIndex = 7;
            // 
            // MailAddress
            // 
            this.MailAddress.ErrorMessage = "メール形式で入力してください";
            this.MailAddress.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MailAddress.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MailAddress.Location = new System.Drawing.Point(229, 200);
            this.MailAddress.MatchRegex = "^([a-zA-Z0-9])+([a-zA-Z0-9\\._-]){1,63}@([a-zA-Z0-9_-])([a-zA-Z0-9\\._-]+)$" +
                "";
            this.MailAddress.MaxLength = 112;
            this.MailAddress.Name = "MailAddress";
            this.MailAddress.Size = new System.Drawing.Size(399, 31);
            this.MailAddress.TabIndex = 8;
            this.MailAddress.TextChanged += new System.EventHandler(this.MailAddress_TextChanged);
            // 
            // Password
            // 
            this.Password.ErrorMessage = "6～16文字で入力してください。";
            this.Password.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Password.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Password.Location = new System.Drawing.Point(229, 292);
            this.Password.MatchRegex = "^.{6,16}$";
            this.Password.MaxLength = 16;
            this.Password.Name = "Password";
            this.Password.PasswordChar = '・';
            this.Password.Size = new System.Drawing.Size(399, 31);
            this.Password.TabIndex = 10;
            // 
            // ConfirmPassword
            // 
            this.ConfirmPassword.ErrorMessage = "6～16文字で入力してください。";
            this.ConfirmPassword.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ConfirmPassword.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ConfirmPassword.Location = new System.Drawing.Point(229, 341);
            this.ConfirmPassword.MatchRegex = "^.{6,16}$";
            this.ConfirmPassword.MaxLength = 16;
            this.ConfirmPassword.Name = "ConfirmPassword";
            this.ConfirmPassword.PasswordChar = '・';
            this.ConfirmPassword.Size = new System.Drawing.Size(399, 31);
            this.ConfirmPassword.TabIndex = 11;
            // 
            // UserName
            // 
            this.UserName.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.UserName.Location = new System.Drawing.Point(229, 247);
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            this.UserName.Size = new System.Drawing.Size(399, 31);
            this.UserName.TabIndex = 12;
            // 
            // MailSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.UserName);
            this.Controls.Add(this.ConfirmPassword);
            this.Controls.Add(this.Password);
            this.Controls.Add(this.MailAddress);
            this.Controls.Add(this.TextDisplayName);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.CloseButton);
            this.Name = "MailSetting";
            this.Size = new System.Drawing.Size(700, 455);
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
