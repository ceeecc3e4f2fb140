namespace ZaldeZa.Family
{
    partial class TrainingSetting
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			this.ToggleJapan = new ZaldeZa.Core.ToggleImageControl();
			this.ToggleEnglish = new ZaldeZa.Core.ToggleImageControl();
			this.CloseButton = new ZaldeZa.Core.ImageButtonControl();
			this.ToggleFreeword = new ZaldeZa.Core.ToggleImageControl();
			this.ToggleHandmaid = new ZaldeZa.Core.ToggleImageControl();
			((System.ComponentModel.ISupportInitialize)(this.ToggleJapan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ToggleEnglish)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ToggleFreeword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ToggleHandmaid)).BeginInit();
			this.SuspendLayout();
			// 
			// ToggleJapan
			// 
			this.ToggleJapan.BackColor = System.Drawing.Color.Transparent;
			this.ToggleJapan.Checked = false;
			this.ToggleJapan.CheckedImage = null;
			this.ToggleJapan.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ToggleJapan.HoverImage = null;
			this.ToggleJapan.Location = new System.Drawing.Point(108, 259);
			this.ToggleJapan.Name = "ToggleJapan";
			this.ToggleJapan.NormalImage = null;
			this.ToggleJapan.Size = new System.Drawing.Size(236, 62);
			this.ToggleJapan.TabIndex = 4;
			this.ToggleJapan.TabStop = false;
			this.ToggleJapan.CheckedChanged += new System.EventHandler(this.ToggleJapan_CheckedChanged);
			// 
			// ToggleEnglish
			// 
			this.ToggleEnglish.BackColor = System.Drawing.Color.Transparent;
			this.ToggleEnglish.Checked = false;
			this.ToggleEnglish.CheckedImage = null;
			this.ToggleEnglish.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ToggleEnglish.HoverImage = null;
			this.ToggleEnglish.Location = new System.Drawing.Point(361, 259);
			this.ToggleEnglish.Name = "ToggleEnglish";
			this.ToggleEnglish.NormalImage = null;
			this.ToggleEnglish.Size = new System.Drawing.Size(236, 62);
			this.ToggleEnglish.TabIndex = 5;
			this.ToggleEnglish.TabStop = false;
			this.ToggleEnglish.CheckedChanged += new System.EventHandler(this.ToggleEnglish_CheckedChanged);
			// 
			// CloseButton
			// 
			this.CloseButton.BackColor = System.Drawing.Color.Transparent;
			this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.CloseButton.Location = new System.Drawing.Point(28, 3);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(56, 29);
			this.CloseButton.TabIndex = 7;
			this.CloseButton.TabStop = false;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ToggleFreeword
			// 
			this.ToggleFreeword.BackColor = System.Drawing.Color.Transparent;
			this.ToggleFreeword.Checked = false;
			this.ToggleFreeword.CheckedImage = null;
			this.ToggleFreeword.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ToggleFreeword.HoverImage = null;
			this.ToggleFreeword.Location = new System.Drawing.Point(361, 352);
			this.ToggleFreeword.Name = "ToggleFreeword";
			this.ToggleFreeword.NormalImage = null;
			this.ToggleFreeword.Size = new System.Drawing.Size(236, 62);
			this.ToggleFreeword.TabIndex = 8;
			this.ToggleFreeword.TabStop = false;
			this.ToggleFreeword.Click += new System.EventHandler(this.ToggleFreeword_Click);
			// 
			// ToggleHandmaid
			// 
			this.ToggleHandmaid.BackColor = System.Drawing.Color.Transparent;
			this.ToggleHandmaid.Checked = false;
			this.ToggleHandmaid.CheckedImage = null;
			this.ToggleHandmaid.HoverImage = null;
			this.ToggleHandmaid.Location = new System.Drawing.Point(108, 352);
			this.ToggleHandmaid.Name = "ToggleHandmaid";
			this.ToggleHandmaid.NormalImage = null;
			this.ToggleHandmaid.Size = new System.Drawing.Size(100, 50);
			this.ToggleHandmaid.TabIndex = 9;
			this.ToggleHandmaid.TabStop = false;
			this.ToggleHandmaid.CheckedChanged += new System.EventHandler(this.ToggleHandmaid_CheckedChanged);
			// 
			// TrainingSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.ToggleHandmaid);
			this.Controls.Add(this.ToggleFreeword);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.ToggleEnglish);
			this.Controls.Add(this.ToggleJapan);
			this.MinimumSize = new System.Drawing.Size(480, 320);
			this.Name = "TrainingSetting";
			this.Size = new System.Drawing.Size(700, 460);
			this.Load += new System.EventHandler(this.TrainingSetting_Load);
			((System.ComponentModel.ISupportInitialize)(this.ToggleJapan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ToggleEnglish)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ToggleFreeword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ToggleHandmaid)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        private ZaldeZa.Core.ImageButtonControl CloseButton;
		private ZaldeZa.Core.ToggleImageControl ToggleJapan;
		private ZaldeZa.Core.ToggleImageControl ToggleEnglish;
		private ZaldeZa.Core.ToggleImageControl ToggleFreeword;
		private ZaldeZa.Core.ToggleImageControl ToggleHandmaid;
	}
}
