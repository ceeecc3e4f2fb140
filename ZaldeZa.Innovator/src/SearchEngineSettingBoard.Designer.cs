namespace ZaldeZa.Innovator
{
    partial class SearchEngineSettingBoard
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.ComboSearchEngin = new System.Windows.Forms.ComboBox();
            this.CloseButton = new ZaldeZa.Core.ImageButtonControl();
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
            this.SuspendLayout();
            // 
            // ComboSearchEngin
            // 
            this.ComboSearchEngin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboSearchEngin.FormattingEnabled = true;
            this.ComboSearchEngin.Location = new System.Drawing.Point(212, 103);
            this.ComboSearchEngin.Name = "ComboSearchEngin";
            this.ComboSearchEngin.Size = new System.Drawing.Size(252, 20);
            this.ComboSearchEngin.TabIndex = 0;
            this.ComboSearchEngin.SelectedIndexChanged += new System.EventHandler(this.ComboSearchEngin_SelectedIndexChanged);
            // 
            // CloseButton
            // 
            this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseButton.Location = new System.Drawing.Point(19, 0);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(43, 29);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.TabStop = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SearchEngineSettingBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ComboSearchEngin);
            this.Name = "SearchEngineSettingBoard";
            this.Size = new System.Drawing.Size(550, 212);
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox ComboSearchEngin;
        private ZaldeZa.Core.ImageButtonControl CloseButton;
    }
}
