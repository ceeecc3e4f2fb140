/*
 * Shows the address book entries from the "family" user config in a list box and lets the user
 * remove the selected entry or move to the add and back boards. OnLoad fills the list box and a
 * parallel list of each entry's ListIndex, so one position refers to the same entry in both.
 * Removing an entry first sets either send-target setting to "0" if it names that entry, then
 * deletes the entry's stored key.
 */
namespace ZaldeZa.Family
{
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using ZaldeZa.Core;

	/// <summary>
	/// 受信メール送信設定
	/// </summary>
	public class AddressBookSetting : ZaldeZa.Core.Board
	{
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ZaldeZa.Core.ImageButtonControl ButtonClose;
		/// <summary>
		/// Row positions here match positions in addressIndexList and must stay in step with it.
		/// </summary>
		private ListBox AddressBoxList;
        private ImageButtonControl ButtonAddAddress;
        private ImageButtonControl ButtonRemoveAddress;
        private ImageButtonControl ButtonBack;

        /// <summary>
        /// AddressManagerComponent
        /// </summary>
        AddressManagerComponent addressManager;
        /// <summary>
        /// 送信先リストindex
        /// </summary>
        List<int> addressIndexList = new List<int>();
       
        /// <summary>
        /// 使われているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
            this.AddressBoxList = new System.Windows.Forms.ListBox();
            this.ButtonAddAddress = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonRemoveAddress = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonBack = new ZaldeZa.Core.ImageButtonControl();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonAddAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonRemoveAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonBack)).BeginInit();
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
            // AddressBoxList
            // 
            this.AddressBoxList.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AddressBoxList.FormattingEnabled = true;
            this.AddressBoxList.HorizontalScrollbar = true;
            this.AddressBoxList.ItemHeight = 24;
            this.AddressBoxList.Location = new System.Drawing.Point(59, 225);
            this.AddressBoxList.Name = "AddressBoxList";
            this.AddressBoxList.ScrollAlwaysVisible = true;
            this.AddressBoxList.Size = new System.Drawing.Size(337, 196);
            this.AddressBoxList.TabIndex = 1;
            // 
            // ButtonAddAddress
            // 
            this.ButtonAddAddress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonAddAddress.Location = new System.Drawing.Point(412, 222);
            this.ButtonAddAddress.Name = "ButtonAddAddress";
            this.ButtonAddAddress.Size = new System.Drawing.Size(232, 60);
            this.ButtonAddAddress.TabIndex = 2;
            this.ButtonAddAddress.TabStop = false;
            this.ButtonAddAddress.Click += new System.EventHandler(this.ButtonAddAddress_Click);
            // 
            // ButtonRemoveAddress
            // 
            this.ButtonRemoveAddress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonRemoveAddress.Location = new System.Drawing.Point(412, 287);
            this.ButtonRemoveAddress.Name = "ButtonRemoveAddress";
            this.ButtonRemoveAddress.Size = new System.Drawing.Size(232, 54);
            this.ButtonRemoveAddress.TabIndex = 3;
            this.ButtonRemoveAddress.TabStop = false;
            this.ButtonRemoveAddress.Click += new System.EventHandler(this.ButtonRemoveAddress_Click);
            // 
            // ButtonBack
            // 
            this.ButtonBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonBack.Location = new System.Drawing.Point(412, 347);
            this.ButtonBack.Name = "ButtonBack";
            this.ButtonBack.Size = new System.Drawing.Size(232, 60);
            this.ButtonBack.TabIndex = 4;
            this.ButtonBack.TabStop = false;
            this.ButtonBack.Click += new System.EventHandler(this.ButtonBack_Click);
            // 
            // AddressBookSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ButtonBack);
            this.Controls.Add(this.ButtonRemoveAddress);
            this.Controls.Add(this.ButtonAddAddress);
            this.Controls.Add(this.AddressBoxList);
            this.Controls.Add(this.ButtonClose);
            this.MinimumSize = new System.Drawing.Size(0, 0);
            this.Name = "AddressBookSetting";
            this.Size = new System.Drawing.Size(700, 454);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonAddAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonRemoveAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonBack)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// The address manager is built from the "family" config before the designer controls are
		/// created.
		/// </summary>
		public AddressBookSetting()
        {
            UserConfig config = new UserConfig("family");
            addressManager = new AddressManagerComponent(config);
            InitializeComponent();
        }
        /// <summary>
        /// 画面オープンイベント
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            List<AddressInfo> addressList = addressManager.GetAddressList();

            foreach (AddressInfo address in addressList)
            {
                // リストにアドレス情報を追加、送信リストにindex追加
                AddressBoxList.Items.Add(address.Name + "\t: " + address.Address);
                // Keeps the entry's ListIndex at the same position as its row, because the row
                // text alone does not carry the index.
                addressIndexList.Add(address.ListIndex);
            }
            // The list is filled before the base load runs.
            base.OnLoad(e);
        }
        /// <summary>
        /// ＋ボタンイベント（送信先編集画面へ遷移）
        /// </summary>
        private void ButtonAddAddress_Click(object sender, EventArgs e)
        {
            ChangeBoard("addressBookInsert.board", this.Session);
        }
        /// <summary>
        /// －ボタンイベント（送信先削除）
        /// </summary>
        private void ButtonRemoveAddress_Click(object sender, EventArgs e)
        {
            // リストが選択されていない
            int index = AddressBoxList.SelectedIndex;
            // SelectedIndex is -1 when no row is selected, so nothing is cleared or deleted.
            if (index < 0)
            {
                return;
            }
            // The ListIndex is turned into text because the settings compared in ClearIndex are
            // strings.
            string addressIndex = addressIndexList[index].ToString();
            // Both send-target settings are reset before the entry is deleted, so neither keeps
            // naming the removed entry.
            ClearIndex("SEND_TRAINING_USER_INDEX", addressIndex);
            ClearIndex("SEND_DRAW_USER_INDEX", addressIndex);

            // The stored key is the prefix plus the entry's ListIndex, e.g. ListIndex 3 gives
            // "ADDRESS_BOOK_3". The config is read again so the reset above is not overwritten.
            new AddressManagerComponent(new UserConfig("family")).DeleteAddress("ADDRESS_BOOK_" + addressIndex);

            // リストとindex削除
            AddressBoxList.Items.RemoveAt(index);
            // Removing the same position from both lists keeps later rows paired with their own
            // ListIndex.
            addressIndexList.RemoveAt(index);

        }

        /// <summary>
        /// 設定で選択されている送信先であれば選択を解除する
        /// </summary>
        private void ClearIndex(string configMode, string addressIndex)
        {
            UserConfig userConfig = new UserConfig("family");
            string userConfigValue = userConfig.GetConfig(configMode);

            // A missing setting (null) is left alone, as is any value other than this entry's
            // index. For example, stored "3" and addressIndex "3" gives "0", which is then saved.
            if (userConfigValue != null && userConfigValue.Equals(addressIndex))
            {
                userConfig.SetConfig(configMode, "0");
                userConfig.Save();
            }
        }
        /// <summary>
        /// 戻るボタンイベント（取得メール設定画面へ遷移）
        /// </summary>
        private void ButtonBack_Click(object sender, EventArgs e)
        {
            // Moves to the received-mail settings board with the same session.
            ChangeBoard("receiverSetting.board", this.Session);
        }

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
	}
}
