/*
 * Shows the stored address list for the "senior" user configuration in a list box and lets the
 * user delete the selected entry or switch to another board to add one. OnLoad and the remove
 * handler each build their own AddressManagerComponent over a new UserConfig("senior"). Deleting
 * removes an entry from the store and from the list box at the same index. Closing replaces
 * Session with a new one flagged "AddressBookSetting" = "1" and closes with an OK result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZaldeZa.Core;

namespace ZaldeZa.Senior
{
    /// <summary>
    /// タッチパネル搭載アプリの電話帳設定画面です。
    /// </summary>
    public class AddressBookSettingBoard : Board
    {
        private IContainer components;
        private ImageButtonControl ButtonClose;
        private ListBox AddressBoxList;
        private ImageButtonControl ButtonAddAddress;
        private ImageButtonControl ButtonRemoveAddress;

        public AddressBookSettingBoard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The list is filled before base.OnLoad, so it is already populated when Load event
        /// handlers run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            UserConfig userConfig = new UserConfig("senior");
            AddressManagerComponent addressManager = new AddressManagerComponent(userConfig);

            List<AddressInfo> addressList = addressManager.GetAddressList();
            foreach (AddressInfo addressInfo in addressList)
            {
                // Each entry is wrapped so that the list box shows its ToString text.
                AddressBoxList.Items.Add(new AddressListItemInfo(addressInfo));
            }

            base.OnLoad(e);
        }

        private void ButtonAddAddress_Click(object sender, EventArgs e)
        {
            ChangeBoard("addressBookInsert.board", Session);
        }

        private void ButtonRemoveAddress_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected.
            int index = this.AddressBoxList.SelectedIndex;
            if (index < 0)
            {
                // 選択されていない場合は処理しない
                return;
            }

            UserConfig userConfig = new UserConfig("senior");
            AddressManagerComponent addressManager = new AddressManagerComponent(userConfig);

            // The as cast yields null for any other item type, and then nothing is deleted.
            AddressListItemInfo addressInfo = this.AddressBoxList.Items[index] as AddressListItemInfo;
            if (addressInfo != null)
            {
                addressManager.DeleteAddress(addressInfo);
                // The row is removed only after DeleteAddress, using the same index.
                this.AddressBoxList.Items.RemoveAt(index);
            }
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // A fresh session drops any earlier data, leaving only the closing flag for the
            // caller.
            Session = new BoardSession();
            Session.SetData("AddressBookSetting", "1");
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ButtonClose = new ImageButtonControl();
            this.AddressBoxList = new ListBox();
            this.ButtonAddAddress = new ImageButtonControl();
            this.ButtonRemoveAddress = new ImageButtonControl();
            ((ISupportInitialize)(this.ButtonClose)).BeginInit();
            ((ISupportInitialize)(this.ButtonAddAddress)).BeginInit();
            ((ISupportInitialize)(this.ButtonRemoveAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonClose
            // 
            this.ButtonClose.Cursor = Cursors.Hand;
            this.ButtonClose.Location = new Point(19, 0);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new Size(43, 30);
            this.ButtonClose.TabIndex = 0;
            this.ButtonClose.TabStop = false;
            this.ButtonClose.Click += new EventHandler(this.ButtonClose_Click);
            // 
            // AddressBoxList
            // 
            this.AddressBoxList.Font = new Font("MS UI Gothic", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.AddressBoxList.FormattingEnabled = true;
            this.AddressBoxList.HorizontalScrollbar = true;
            this.AddressBoxList.ItemHeight = 24;
            this.AddressBoxList.Location = new Point(59, 225);
            this.AddressBoxList.Name = "AddressBoxList";
            this.AddressBoxList.ScrollAlwaysVisible = true;
            this.AddressBoxList.Size = new Size(337, 196);
            this.AddressBoxList.TabIndex = 1;
            // 
            // ButtonAddAddress
            // 
            this.ButtonAddAddress.Cursor = Cursors.Hand;
            this.ButtonAddAddress.Location = new Point(412, 222);
            this.ButtonAddAddress.Name = "ButtonAddAddress";
            this.ButtonAddAddress.Size = new Size(232, 60);
            this.ButtonAddAddress.TabIndex = 2;
            this.ButtonAddAddress.TabStop = false;
            this.ButtonAddAddress.Click += new EventHandler(this.ButtonAddAddress_Click);
            // 
            // ButtonRemoveAddress
            // 
            this.ButtonRemoveAddress.Cursor = Cursors.Hand;
            this.ButtonRemoveAddress.Location = new Point(412, 287);
            this.ButtonRemoveAddress.Name = "ButtonRemoveAddress";
            this.ButtonRemoveAddress.Size = new Size(232, 54);
            this.ButtonRemoveAddress.TabIndex = 3;
            this.ButtonRemoveAddress.TabStop = false;
            this.ButtonRemoveAddress.Click += new EventHandler(this.ButtonRemoveAddress_Click);
            // 
            // AddressBookSettingBoard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.ButtonRemoveAddress);
            this.Controls.Add(this.ButtonAddAddress);
            this.Controls.Add(this.AddressBoxList);
            this.Controls.Add(this.ButtonClose);
            this.Name = "AddressBookSettingBoard";
            this.Size = new Size(700, 454);
            ((ISupportInitialize)(this.ButtonClose)).EndInit();
            ((ISupportInitialize)(this.ButtonAddAddress)).EndInit();
            ((ISupportInitialize)(this.ButtonRemoveAddress)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Copies Address, Name and ListIndex; for example, Name "A" and Address "x" display as
        /// "A\t: x".
        /// </summary>
        private class AddressListItemInfo : AddressInfo
        {
            public AddressListItemInfo(AddressInfo addressInfo)
            {
                this.Address = addressInfo.Address;
                this.Name = addressInfo.Name;
                this.ListIndex = addressInfo.ListIndex;
            }

            public override string ToString()
            {
                return this.Name + "\t: " + this.Address;
            }
        }
    }
}
