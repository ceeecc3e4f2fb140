/*
 * Shows a screen for adding one address-book entry of a name and an e-mail address. Add first
 * validates both text boxes. Only when both pass does it store the entry through an
 * AddressManagerComponent built on the "family" user config, then switch to the address-book list
 * board with the current session. Cancel switches to that same board without storing anything.
 * Close shuts the board.
 */
namespace ZaldeZa.Family
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
    using System.Windows.Forms;

    using ZaldeZa.Core;

	/// <summary>
	/// 受信メール送信追加設定
	/// </summary>
	public class AddressBookInsert : ZaldeZa.Core.Board
	{
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

     
        /// <summary>
        /// Close is the only button that leaves without switching to the list board.
        /// </summary>
        private ZaldeZa.Core.ImageButtonControl ButtonClose;
        private ZaldeZa.Core.ImageButtonControl ButtonAdd;
        private ZaldeZa.Core.ImageButtonControl ButtonCancel;
        /// <summary>
        /// The name allows 1 to 128 characters by both MaxLength and MatchRegex.
        /// </summary>
        private ZaldeZa.Core.ValidateTextBox TextName;
        /// <summary>
        /// The address must start with a letter or digit, have 2 to 64 characters before "@", and
        /// is capped at 112 characters.
        /// </summary>
        private ZaldeZa.Core.ValidateTextBox TextAddress;
 
       
        /// <summary>
        /// 使われているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs whether or not this class had components to release.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナ生成コード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonClose = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonAdd = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonCancel = new ZaldeZa.Core.ImageButtonControl();
            this.TextName = new ZaldeZa.Core.ValidateTextBox();
            this.TextAddress = new ZaldeZa.Core.ValidateTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonClose
            // 
            this.ButtonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonClose.Location = new System.Drawing.Point(19, 0);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(43, 30);
            this.ButtonClose.TabIndex = 0;
            this.ButtonClose.TabStop = false;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.BackColor = System.Drawing.Color.Transparent;
            this.ButtonAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonAdd.Location = new System.Drawing.Point(109, 350);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(232, 60);
            this.ButtonAdd.TabIndex = 1;
            this.ButtonAdd.TabStop = false;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.ButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonCancel.Location = new System.Drawing.Point(362, 350);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(232, 60);
            this.ButtonCancel.TabIndex = 2;
            this.ButtonCancel.TabStop = false;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // TextName
            // 
            this.TextName.ErrorMessage = "1～128文字で入力してください。";
            this.TextName.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TextName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.TextName.Location = new System.Drawing.Point(230, 236);
            this.TextName.MatchRegex = "^.{1,128}$";
            this.TextName.MaxLength = 128;
            this.TextName.Name = "TextName";
            this.TextName.Size = new System.Drawing.Size(400, 31);
            this.TextName.TabIndex = 5;
            // 
            // TextAddress
            // 
            this.TextAddress.ErrorMessage = "メール形式で入力してください";
            this.TextAddress.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TextAddress.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TextAddress.Location = new System.Drawing.Point(230, 273);
            this.TextAddress.MatchRegex = "^([a-zA-Z0-9])+([a-zA-Z0-9\\._-]){1,63}@([a-zA-Z0-9_-])([a-zA-Z0-9\\._-]+)$";
            this.TextAddress.MaxLength = 112;
            this.TextAddress.Name = "TextAddress";
            this.TextAddress.Size = new System.Drawing.Size(400, 31);
            this.TextAddress.TabIndex = 6;
            // 
            // AddressBookInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.TextAddress);
            this.Controls.Add(this.TextName);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonAdd);
            this.Controls.Add(this.ButtonClose);
            this.Name = "AddressBookInsert";
            this.Size = new System.Drawing.Size(700, 454);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		public AddressBookInsert()
		{
			UserConfig config = new UserConfig("family");
            // Builds the controls and wires the three click handlers, so no button responds before
            // this runs.
            InitializeComponent();
        }
        
        /// <summary>
        /// ＋ボタンイベント
        /// </summary>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {   
            bool validate = true;
            // The non-short-circuit & runs both validations, so both boxes report their errors in
            // one tap.
            validate = TextName.Validate() & TextAddress.Validate();
            // Nothing is saved and the screen stays open unless both the name and the address
            // pass.
            if (validate)
            {
                // The config and manager are created on each successful add, not kept as fields of
                // the board.
                UserConfig config = new UserConfig("family");
                AddressManagerComponent addressManager = new AddressManagerComponent(config);
                
                // 送信先リストに追加
                AddressInfo address = new AddressInfo();
                // The new entry carries only the address and name; no ListIndex is set here.
                address.Address = TextAddress.Text;
                address.Name = TextName.Text;
                // Adding before ChangeBoard matters because the list board reads the address list
                // in its OnLoad, which runs after this switch.
                addressManager.AddAddress(address);
                // 画面遷移
                ChangeBoard("addressBookSetting.board", this.Session);
            }
        }
        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancelling returns to the list screen without saving anything.
            ChangeBoard("addressBookSetting.board", this.Session);
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // Closing ends this board directly, so any typed name or address is dropped unsaved.
            this.Close();
        }
	}
}
