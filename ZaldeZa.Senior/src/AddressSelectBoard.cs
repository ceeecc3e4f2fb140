/*
 * Shows the stored address book as a checkable list for picking mail recipients. OnLoad reads the
 * draft text, cursor point and earlier recipients from the incoming session. InitializeAddressList
 * then reloads every entry and re-checks those that match. Checking a row shows the mail icon on
 * it, and clicking anywhere on a row toggles its check. Submit puts the checked entries and the
 * untouched draft into a new session for the mail-writing board.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZaldeZa.Core;

namespace ZaldeZa.Senior
{
	public partial class AddressSelectBoard : Board
	{
		/// <summary>
		/// Draft text and cursor point from the incoming session, kept only so Submit can pass them
		/// back unchanged.
		/// </summary>
		private string mailText;
		private string mailCursorPoint;

		public AddressSelectBoard()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// アイテムの高さ変更用にイメージを追加
			AddressSelectList.SmallImageList = new ImageList();
			// A one-image list sized to the icon makes each row at least as tall as the icon. The
			// icon itself is shown only on checked rows.
			AddressSelectList.SmallImageList.ImageSize = MailIcon.Size;
			AddressSelectList.SmallImageList.Images.Add(this.MailIcon.Image);

			// 列幅調整
			AddressSelectList.Columns[0].Width = (int)(AddressSelectList.ClientSize.Width * 0.4f);
			// The casts truncate: a 483-pixel client width gives columns of 193 and 289.
			AddressSelectList.Columns[1].Width = (int)(AddressSelectList.ClientSize.Width * 0.6f);

			List<AddressInfo> checkedList = null;
			if (Session != null)
			{
				this.mailText = Session.GetData("SendMailText");
				this.mailCursorPoint = Session.GetData("SendMailTextCursorPoint");
				checkedList = Session.GetDataObject("SendMailTo") as List<AddressInfo>;
			}

			InitializeAddressList(checkedList);
		}

		private void BackButton_Click(object sender, EventArgs e)
		{
			ChangeBoard("menu.board");
		}

		private void AddressSelectList_MouseClick(object sender, MouseEventArgs e)
		{
			ListViewItem rowItem = AddressSelectList.GetItemAt(e.X, e.Y);
			if (rowItem == null)
				return;

			// Clicks in the leftmost 32 pixels go to the built-in checkbox handling, so the check
			// is not toggled twice.
			if ((AddressSelectList.CheckBoxes == true) && (e.X <= 32))
			{
				return; // チェックボックスは default 処理に任せます
			}

			// チェック状態を切り替え
			rowItem.Checked = !rowItem.Checked;
		}

		private void AddressSelectList_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (e.Item.Checked)
			{
				e.Item.ImageIndex = 0;
			}
			else
			{
				e.Item.ImageIndex = -1;
			}
		}

		private void SubmitButton_Click(object sender, EventArgs e)
		{
			if (AddressSelectList.CheckedItems.Count > 0)
			{
				Cursor = Cursors.WaitCursor;
				List<AddressInfo> selectedAddressList = new List<AddressInfo>();
				foreach (ListViewItem checkedItem in AddressSelectList.CheckedItems)
				{
					// Tag holds the AddressInfo stored by AddressAdd.
					AddressInfo addressInfo = checkedItem.Tag as AddressInfo;
					selectedAddressList.Add(addressInfo);
				}

				// A fresh session carries only the recipients and the draft, not the old session's
				// other data.
				BoardSession session = new BoardSession();
				session.SetDataObject("SendMailTo", selectedAddressList);
				session.SetData("SendMailText", this.mailText);
				session.SetData("SendMailTextCursorPoint", this.mailCursorPoint);

				ChangeBoard("mailWrite.board", session);
			}
			else
			{
				MessageBox.Show(this, "宛先を選択してください。", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		public override void OnDialogBoardClosing(DialogResult result, BoardSession session)
		{
			// After the address-book setting dialog closes, this rebuilds the list so changed
			// entries appear. Rows that were checked stay checked.
			if (session.GetData("AddressBookSetting") != null)
			{
				List<AddressInfo> selectedAddressList = new List<AddressInfo>();
				foreach (ListViewItem checkedItem in AddressSelectList.CheckedItems)
				{
					AddressInfo addressInfo = checkedItem.Tag as AddressInfo;
					if (addressInfo != null)
					{
						selectedAddressList.Add(new AddressInfo(addressInfo.Address, addressInfo.Name));
					}
				}

				InitializeAddressList(selectedAddressList);
			}
			base.OnDialogBoardClosing(result, session);
		}

		#region -- LoadAddressList --

		/// <summary>
		/// アドレス帳一覧を作成します
		/// </summary>
		private List<AddressInfo> LoadAddressList()
		{
			UserConfig config = new UserConfig("senior");
			AddressManagerComponent addrManager = new AddressManagerComponent(config);
			List<AddressInfo> list = addrManager.GetAddressList();

			return list;
		}

		private AddressInfo CreateAddressInfo(string name, string email)
		{
			return new AddressInfo(email, name);
		}

		private void AddressAdd(AddressInfo addressInfo, bool isChecked)
		{
			ListViewItem item = new ListViewItem();
			item.ImageIndex = -1;		// 後からチェックでイメージされるので、init -1
			item.Text = addressInfo.Name;
			item.SubItems.Add(addressInfo.Address);
			item.ToolTipText = addressInfo.Name + "<" + addressInfo.Address + ">";
			item.Tag = addressInfo;
			item.Checked = isChecked;

			AddressSelectList.Items.Add(item);
		}

		private void InitializeAddressList(List<AddressInfo> checkedAddressList)
		{
			AddressSelectList.Items.Clear();

			List<AddressInfo> list = LoadAddressList();
			foreach (AddressInfo address in list)
			{
				bool isChecked = false;
				if (checkedAddressList != null)
				{
					foreach (AddressInfo checkedAddress in checkedAddressList)
					{
						// Both fields must match, so an entry whose name or address changed comes
						// back unchecked.
						if (address.Address == checkedAddress.Address && address.Name == checkedAddress.Name)
						{
							isChecked = true;
							break;
						}
					}
				}

				AddressAdd(address, isChecked);
			}
		}

		#endregion
	}
}
