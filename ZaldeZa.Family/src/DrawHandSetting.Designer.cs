namespace ZaldeZa.Family
{
    partial class DrawHandSetting
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonLeftHand = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonRightHand = new ZaldeZa.Core.ImageButtonControl();
            this.CloseButton = new ZaldeZa.Core.ImageButtonControl();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonLeftHand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonRightHand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonLeftHand
            // 
            this.ButtonLeftHand.BackColor = System.Drawing.Color.Transparent;
            this.ButtonLeftHand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonLeftHand.Location = new System.Drawing.Point(140, 153);
            this.ButtonLeftHand.Name = "ButtonLeftHand";
            this.ButtonLeftHand.Size = new System.Drawing.Size(100, 50);
            this.ButtonLeftHand.TabIndex = 0;
            this.ButtonLeftHand.TabStop = false;
            this.ButtonLeftHand.Click += new System.EventHandler(this.ButtonLeftHand_Click);
            // 
            // ButtonRightHand
            // 
            this.ButtonRightHand.BackColor = System.Drawing.Color.Transparent;
            this.ButtonRightHand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonRightHand.Location = new System.Drawing.Point(387, 153);
            this.ButtonRightHand.Name = "ButtonRightHand";
            this.ButtonRightHand.Size = new System.Drawing.Size(100, 50);
            this.ButtonRightHand.TabIndex = 1;
            this.ButtonRightHand.TabStop = false;
            this.ButtonRightHand.Click += new System.EventHandler(this.ButtonRightHand_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.BackColor = System.Drawing.Color.Transparent;
            this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseButton.Location = new System.Drawing.Point(28, 26);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(55, 40);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.TabStop = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // DrawHandSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ButtonRightHand);
            this.Controls.Add(this.ButtonLeftHand);
            this.Name = "DrawHandSetting";
            this.Size = new System.Drawing.Size(580, 347);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonLeftHand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonRightHand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZaldeZa.Core.ImageButtonControl ButtonLeftHand;
        private ZaldeZa.Core.ImageButtonControl ButtonRightHand;
        private ZaldeZa.Core.ImageButtonControl CloseButton;
    }
}
