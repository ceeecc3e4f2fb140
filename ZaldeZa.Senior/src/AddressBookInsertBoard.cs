/*
 * Lets the user add one address-book entry. Add validates the name and address boxes, saves them
 * through an AddressManagerComponent built on the "senior" user config, then returns to the
 * address-book settings board with the current session. Cancel returns there without saving.
 */
using System;
using System.Windows.Forms;
using ZaldeZa.Core;

namespace ZaldeZa.Senior
{
    public partial class AddressBookInsertBoard : Board
	{
		public AddressBookInsertBoard()
		{
			InitializeComponent();
		}

		private void ButtonAdd_Click(object sender, EventArgs e)
        {
            // The single & runs both Validate calls, so each box is checked even when the first
            // one fails.
            bool valid = TextName.Validate() & TextAddress.Validate();

            if( valid ){

                UserConfig config = new UserConfig("senior");
                AddressManagerComponent addrManager = new AddressManagerComponent(config);

                AddressInfo addressInfo = new AddressInfo();
                addressInfo.Address = TextAddress.Text;
                addressInfo.Name = TextName.Text;
                addrManager.AddAddress(addressInfo);
            
                ChangeBoard("addressBookSetting.board", Session);
            }
        }

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
            ChangeBoard("addressBookSetting.board", Session);
		}

		private void ButtonClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
