namespace ZaldeZa.Family
{
    partial class ReceiverSetting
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
            this.ButtonClose = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonOK = new ZaldeZa.Core.ImageButtonControl();
            this.SelectTrainingReceiver = new System.Windows.Forms.ComboBox();
            this.SelectDrawReceiver = new System.Windows.Forms.ComboBox();
            this.ButtonAddress = new ZaldeZa.Core.ImageButtonControl();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonClose
            // 
            this.ButtonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonClose.Location = new System.Drawing.Point(15, 0);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(43, 30);
            this.ButtonClose.TabIndex = 0;
            this.ButtonClose.TabStop = false;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.BackColor = System.Drawing.Color.Transparent;
            this.ButtonOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonOK.Location = new System.Drawing.Point(238, 356);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(234, 62);
            this.ButtonOK.TabIndex = 1;
            this.ButtonOK.TabStop = false;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // SelectTrainingReceiver
            // 
            this.SelectTrainingReceiver.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.SelectTrainingReceiver.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.SelectTrainingReceiver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SelectTrainingReceiver.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SelectTrainingReceiver.FormattingEnabled = true;
            this.SelectTrainingReceiver.Location = new System.Drawing.Point(340, 229);
            this.SelectTrainingReceiver.Name = "SelectTrainingReceiver";
            this.SelectTrainingReceiver.Size = new System.Drawing.Size(300, 32);
            this.SelectTrainingReceiver.TabIndex = 2;
            this.SelectTrainingReceiver.SelectedIndexChanged += new System.EventHandler(this.SelectReceiver_SelectedIndexChanged);

            // 
            // SelectDrawReceiver
            // 
            this.SelectDrawReceiver.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.SelectDrawReceiver.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.SelectDrawReceiver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SelectDrawReceiver.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SelectDrawReceiver.FormattingEnabled = true;
            this.SelectDrawReceiver.Location = new System.Drawing.Point(340, 291);
            this.SelectDrawReceiver.Name = "SelectDrawReceiver";
            this.SelectDrawReceiver.Size = new System.Drawing.Size(300, 32);
            this.SelectDrawReceiver.TabIndex = 3;
            this.SelectDrawReceiver.SelectedIndexChanged += new System.EventHandler(this.SelectReceiver_SelectedIndexChanged);
            // 
            // ButtonAddress
            // 
            this.ButtonAddress.BackColor = System.Drawing.Color.Transparent;
            this.ButtonAddress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonAddress.Location = new System.Drawing.Point(64, 356);
            this.ButtonAddress.Name = "ButtonAddress";
            this.ButtonAddress.Size = new System.Drawing.Size(100, 50);
            this.ButtonAddress.TabIndex = 4;
            this.ButtonAddress.TabStop = false;
            this.ButtonAddress.Click += new System.EventHandler(ButtonAddress_Click);
            // 
            // ReceiverSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ButtonAddress);
            this.Controls.Add(this.SelectDrawReceiver);
            this.Controls.Add(this.SelectTrainingReceiver);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonClose);
            this.Name = "ReceiverSetting";
            this.Size = new System.Drawing.Size(700, 454);

            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonAddress)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZaldeZa.Core.ImageButtonControl ButtonClose;
        private ZaldeZa.Core.ImageButtonControl ButtonOK;
        private System.Windows.Forms.ComboBox SelectTrainingReceiver;
        private System.Windows.Forms.ComboBox SelectDrawReceiver;
        private ZaldeZa.Core.ImageButtonControl ButtonAddress;
    }
}
