namespace ZaldeZa.Senior
{
    partial class AddressSelectBoard
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.PictureBox MailIcon;
		private System.Windows.Forms.ListView AddressSelectList;
		private System.Windows.Forms.ColumnHeader NameColumn;
		private System.Windows.Forms.ColumnHeader AddressColumn;
		private ZaldeZa.Core.ImageButtonControl BackButton;
		private ZaldeZa.Core.ImageButtonControl SubmitButton;

        /// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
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
			this.MailIcon = new System.Windows.Forms.PictureBox();
			this.AddressSelectList = new System.Windows.Forms.ListView();
			this.NameColumn = new System.Windows.Forms.ColumnHeader();
			this.AddressColumn = new System.Windows.Forms.ColumnHeader();
			this.BackButton = new ZaldeZa.Core.ImageButtonControl();
			this.SubmitButton = new ZaldeZa.Core.ImageButtonControl();
			((System.ComponentModel.ISupportInitialize)(this.MailIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BackButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SubmitButton)).BeginInit();
			this.SuspendLayout();
			// 
			// MailIcon
			// 
			this.MailIcon.Location = new System.Drawing.Point(353, 148);
			this.MailIcon.Name = "MailIcon";
			this.MailIcon.Size = new System.Drawing.Size(36, 37);
			this.MailIcon.TabIndex = 2;
			this.MailIcon.TabStop = false;
			this.MailIcon.Visible = false;
			// 
			// AddressSelectList
			// 
			this.AddressSelectList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.AddressSelectList.CheckBoxes = true;
			this.AddressSelectList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameColumn,
            this.AddressColumn});
			this.AddressSelectList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.AddressSelectList.Font = new System.Drawing.Font("メイリオ", 16F);
			this.AddressSelectList.FullRowSelect = true;
			this.AddressSelectList.GridLines = true;
			this.AddressSelectList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.AddressSelectList.Location = new System.Drawing.Point(396, 152);
			this.AddressSelectList.MultiSelect = false;
			this.AddressSelectList.Name = "AddressSelectList";
			this.AddressSelectList.Size = new System.Drawing.Size(483, 516);
			this.AddressSelectList.TabIndex = 3;
			this.AddressSelectList.UseCompatibleStateImageBehavior = false;
			this.AddressSelectList.View = System.Windows.Forms.View.Details;
			this.AddressSelectList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.AddressSelectList_ItemChecked);
			this.AddressSelectList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.AddressSelectList_MouseClick);
			// 
			// BackButton
			// 
			this.BackButton.BackColor = System.Drawing.Color.Transparent;
			this.BackButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.BackButton.Location = new System.Drawing.Point(16, 601);
			this.BackButton.Name = "BackButton";
			this.BackButton.Size = new System.Drawing.Size(87, 67);
			this.BackButton.TabIndex = 12;
			this.BackButton.TabStop = false;
			this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
			// 
			// SubmitButton
			// 
			this.SubmitButton.BackColor = System.Drawing.Color.Transparent;
			this.SubmitButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.SubmitButton.Location = new System.Drawing.Point(511, 674);
			this.SubmitButton.Name = "SubmitButton";
			this.SubmitButton.Size = new System.Drawing.Size(242, 53);
			this.SubmitButton.TabIndex = 13;
			this.SubmitButton.TabStop = false;
			this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
			// 
			// AddressSelectBoard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SubmitButton);
			this.Controls.Add(this.BackButton);
			this.Controls.Add(this.AddressSelectList);
			this.Controls.Add(this.MailIcon);
			this.Name = "AddressSelectBoard";
			this.Size = new System.Drawing.Size(1280, 800);
			((System.ComponentModel.ISupportInitialize)(this.MailIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BackButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SubmitButton)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion
    }
}
