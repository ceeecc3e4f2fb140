namespace ZaldeZa.Senior {
        partial class MailSettingBoard {

            /// <summary>
            /// 必要なデザイナ変数です。
            /// </summary>
            private System.ComponentModel.IContainer components = null;

            /// <summary>
            /// 使用中のリソースをすべてクリーンアップします。
            /// </summary>
            /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
            protected override void Dispose(bool disposing) {
                if (disposing && (components != null)) {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #region Windows フォーム デザイナで生成されたコード

            /// <summary>
            /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
            /// コード エディタで変更しないでください。
            /// </summary>
            private void InitializeComponent() {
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
                this.MailAddress.Location = new System.Drawing.Point(229, 200);
                this.MailAddress.MatchRegex = "^([a-zA-Z0-9])+([a-zA-Z0-9\\._-]){1,63}@([a-zA-Z0-9_-])+([a-zA-Z0-9\\._-]){1,46}$";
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
                // MailSettingBoard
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
                this.Name = "MailSettingBoard";
                this.Size = new System.Drawing.Size(700, 455);
                ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.ButtonOK)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

            }

            #endregion
        private ZaldeZa.Core.ImageButtonControl CloseButton;
        private ZaldeZa.Core.ImageButtonControl ButtonOK;
        private ZaldeZa.Core.ValidateTextBox TextDisplayName;
        private ZaldeZa.Core.ValidateTextBox MailAddress;
        private ZaldeZa.Core.ValidateTextBox Password;
        private ZaldeZa.Core.ValidateTextBox ConfirmPassword;
        private System.Windows.Forms.TextBox UserName;
    }
}
