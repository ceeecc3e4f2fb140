namespace ZaldeZa.Family
{
    partial class DrawImageDeleteConfirm
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonDeleteOK = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonCancel = new ZaldeZa.Core.ImageButtonControl();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDeleteOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonDeleteOK
            // 
            this.ButtonDeleteOK.BackColor = System.Drawing.Color.Transparent;
            this.ButtonDeleteOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonDeleteOK.Location = new System.Drawing.Point(209, 201);
            this.ButtonDeleteOK.Name = "ButtonDeleteOK";
            this.ButtonDeleteOK.Size = new System.Drawing.Size(100, 50);
            this.ButtonDeleteOK.TabIndex = 0;
            this.ButtonDeleteOK.TabStop = false;
            this.ButtonDeleteOK.Click += new System.EventHandler(this.ButtonDeleteOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.ButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonCancel.Location = new System.Drawing.Point(369, 201);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(100, 50);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.TabStop = false;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // DrawImageDeleteConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonDeleteOK);
            this.Name = "DrawImageDeleteConfirm";
            this.Size = new System.Drawing.Size(580, 322);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDeleteOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZaldeZa.Core.ImageButtonControl ButtonDeleteOK;
        private ZaldeZa.Core.ImageButtonControl ButtonCancel;

    }
}
