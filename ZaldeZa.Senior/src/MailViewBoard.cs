/*
 * Shows received and sent mail in two list views, each paired with a detail panel of labels and a
 * WebBrowser that renders the selected mail as HTML. OnLoad sizes the columns, installs a
 * date-descending comparer on each list, subscribes to the mailbox singleton's MailReceived event
 * and fills both lists through UpdateMailList. UpdateMailList inserts items one at a time at their
 * sorted position and skips mails already listed with the same UniqueId. Selecting a row fetches
 * the full message by sequence number, turns its body into HTML and adds image attachments found
 * under the attachment root. Reply, delete and tab handlers act on the current selection, and the
 * list views themselves are the lock objects around loading, deleting and receive-list selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ZaldeZa.Core;
using System.IO;

namespace ZaldeZa.Senior
{
	/// <summary>
	/// Uses ChangeBoard, Session and ApplicationName from SeniorBaseBoard for navigation, passing
	/// data to the next board and titling message boxes.
	/// </summary>
	public class MailViewBoard : SeniorBaseBoard
	{
		/// <summary>
		/// Takes no arguments so LoadReceiveMailList can be handed straight to Control.Invoke.
		/// </summary>
		private delegate void ReceiveMailDelegate();

		/// <summary>
		/// Serves as each list's ListViewItemSorter and is also called directly by UpdateMailList
		/// to find insertion points, so both uses share one ordering.
		/// </summary>
		private class MailViewItemComparer : System.Collections.IComparer
		{
			/// <summary>
			/// Index into SubItems, where 0 is the item's own Text (the address), 1 the subject and
			/// 2 the date.
			/// </summary>
			public int SortingCol { get; private set; }

			/// <summary>
			/// Read-only from outside; a new sort order means installing a new comparer, and
			/// WinForms re-sorts the list whenever ListViewItemSorter is assigned.
			/// </summary>
			public SortOrder SortOrder { get; private set; }

			public MailViewItemComparer(int col, SortOrder order)
			{
				SortingCol = col;
				SortOrder = order;
			}

			public int Compare(object x, object y)
			{
				// Sorts by the shown text of the chosen column, so the date column orders
				// correctly only because its "yyyy年MM月dd日 HH時mm分" format puts the larger units
				// first with fixed widths.
				int ret = String.Compare(((ListViewItem)x).SubItems[SortingCol].Text,
					 ((ListViewItem)y).SubItems[SortingCol].Text);

				if (SortOrder == SortOrder.Descending)
				{
					// Flips the sign so that Descending is the exact mirror of Ascending;
					// UpdateMailList depends on this when it inserts new items.
					ret *= -1;
				}

				// Zero means the two rows show identical text in this column, which UpdateMailList
				// treats as a possible duplicate.
				return ret;
			}
		}

		/// <summary>
		/// Base for both row kinds; it holds the same address formatting rule as the board's own
		/// GetAddressText, so a change to one should be made to both.
		/// </summary>
		private class MailViewItem : ListViewItem
		{
			/// <summary>
			/// A non-empty display name gives "Name&lt;address&gt;"; a null or empty one gives the
			/// bare address.
			/// </summary>
			protected string GetAddressText(MailAddress mailAddress)
			{
				string addressText;
				if (mailAddress.DisplayName != null && mailAddress.DisplayName.Length > 0)
				{
					addressText = mailAddress.DisplayName + "<" + mailAddress.Address + ">";
				}
				else
				{
					addressText = mailAddress.Address;
				}

				return addressText;
			}
		}

		/// <summary>
		/// Builds a received-mail row: column 0 sender, 1 subject, 2 date, with the MailInfo kept
		/// in Tag for selection, deletion and the duplicate check.
		/// </summary>
		private class ReceiveMailViewItem : MailViewItem
		{
			public ReceiveMailViewItem(MailInfo mailInfo)
			{
				ImageIndex = 0;

				this.Text = GetAddressText(mailInfo.From);
				this.SubItems.Add(mailInfo.Subject);
				string date = mailInfo.Date.ToString("yyyy年MM月dd日 HH時mm分");
				this.SubItems.Add(date);

				Tag = mailInfo;

				// Unread mail is drawn blue; ReceiverList_SelectedIndexChanged recolours the row
				// once it has been opened.
				if (mailInfo.Unread)
				{
					this.ForeColor = System.Drawing.Color.Blue;
				}
				else
				{
					this.ForeColor = SystemColors.WindowText;
				}
			}
		}

		/// <summary>
		/// Builds a sent-mail row with the recipient in column 0 and the same subject and date
		/// columns as a received row.
		/// </summary>
		private class SendMailViewItem : MailViewItem
		{
			public SendMailViewItem(MailInfo mailInfo)
			{
				ImageIndex = 0;

				// With several recipients the column shows the first one followed by "他", and the
				// tooltip lists every recipient, one per line.
				if (mailInfo.To.Count > 1)
				{
					this.Text = GetAddressText(mailInfo.To[0]) + "他";
					StringBuilder sb = new StringBuilder();
					foreach (MailAddress to in mailInfo.To)
					{
						if (sb.Length > 0) { sb.Append(Environment.NewLine); }
						sb.Append(GetAddressText(to));
					}

					this.ToolTipText = sb.ToString();
				}
				else
				{
					// Assumes at least one recipient; an empty To collection fails on index 0.
					this.Text = GetAddressText(mailInfo.To[0]);
				}
				this.SubItems.Add(mailInfo.Subject);
				// Uses the same date format as received rows, so the comparer's text sort on
				// column 2 behaves identically on both lists.
				string date = mailInfo.Date.ToString("yyyy年MM月dd日 HH時mm分");
				this.SubItems.Add(date);

				Tag = mailInfo;
			}
		}

		/// <summary>
		/// Only builds the controls; the lists are filled later in OnLoad.
		/// </summary>
		public MailViewBoard()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Sizes the columns from each list's client width as set in the designer.
			InitializeMailList(ReceiveMailList);
			InitializeMailList(SendMailList);

			// Both browsers start hidden in the designer; which one is seen is decided by its
			// panel's visibility.
			ReceiveMailBrowser.Visible = true;
			SendMailBrowser.Visible = true;

			// LoadSendMailList installs its own comparer, so the sent list needs no sorter set
			// here.
			LoadSendMailList();

			// The sorter is set before the first load because UpdateMailList reads it to choose
			// insertion points.
			lock (ReceiveMailList)
			{
				ReceiveMailList.ListViewItemSorter = new MailViewItemComparer(2, SortOrder.Descending);
			}

			// 受信はこのボードの読み込み中にも終わりうるので、一覧を読む前に新着を受け取るようにする
			MailBoxComponent mailBox = MailBoxComponent.Instance;
			mailBox.MailReceived += new EventHandler(MailBox_MailReceived);

			LoadReceiveMailList();

			// Selecting the receive tab lets ReceiveListTab_CheckedChanged show the receive panel
			// and keep the sent one hidden.
			ReceiveListTab.Checked = true;
		}

		private void MailBox_MailReceived(object sender, EventArgs e)
		{
			// Control.Invoke needs a window handle, so notifications arriving before one exists
			// are dropped; OnLoad loads the list itself after subscribing.
			if (!IsHandleCreated)
			{
				// まだハンドルが作成されていないのでスキップ
				return;
			}

			// The mail-received event may be raised off the UI thread, so the reload is marshalled
			// onto the control's thread with Invoke.
			Invoke(new ReceiveMailDelegate(LoadReceiveMailList));
		}

		/// <summary>
		/// Shows the selected received mail in the detail panel and recolours its row as opened.
		/// </summary>
		private void ReceiverList_SelectedIndexChanged(object sender, EventArgs e)
		{
			lock (ReceiveMailList)
			{
				int selectedIndex = GetSelectedIndex(ReceiveMailList);
				if (selectedIndex >= 0)
				{
					// Tag holds the MailInfo set by ReceiveMailViewItem; a null from the cast is
					// absorbed by DisplayReceiveMailDetail's null check.
					MailInfo mailInfo = ReceiveMailList.Items[selectedIndex].Tag as MailInfo;
					DisplayReceiveMailDetail(mailInfo);
					// 開封済みアイテムの色
					ReceiveMailList.Items[selectedIndex].ForeColor = System.Drawing.Color.Black;
				}
			}
		}

		/// <summary>
		/// Shows the selected sent mail; unlike the receive handler it takes no lock and changes no
		/// row colour.
		/// </summary>
		private void SendMailList_SelectedIndexChanged(object sender, EventArgs e)
		{
			int selectedIndex = GetSelectedIndex(SendMailList);
			if (selectedIndex >= 0)
			{
				MailInfo mailInfo = SendMailList.Items[selectedIndex].Tag as MailInfo;
				DisplaySendMailDetail(mailInfo);
			}
		}

		/// <summary>
		/// Builds a reply by passing the selected mail's sender, as a one-entry recipient list, to
		/// the mail-writing board.
		/// </summary>
		private void ReplyButton_Click(object sender, EventArgs e)
		{
			if (ReceiveMailList.SelectedItems.Count > 0)
			{
				// The index is read after the selection check, but the Tag is read before the
				// index is tested for a negative value.
				int selectedIndex = GetSelectedIndex(ReceiveMailList);
				MailInfo replyMailInfo = ReceiveMailList.Items[selectedIndex].Tag as MailInfo;
				if (selectedIndex >= 0)
				{
					// Without a sender address there is nothing to reply to, so the user is warned
					// and the board stays put.
					if (replyMailInfo.From.Address == null || replyMailInfo.From.Address.Trim() == "")
					{
						MessageBox.Show(
							this,
							"差出人のメールアドレスが無いため、このメールには返信できません。",
							ApplicationName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
						return;
					}

					// A fresh session is created for each reply, so data from an earlier
					// transition is not carried over.
					Session = new BoardSession();

					// フォームパラメータ
					List<AddressInfo> sendMailTo = new List<AddressInfo>();
					AddressInfo addressInfo = new AddressInfo(replyMailInfo.From.Address, replyMailInfo.From.DisplayName);
					sendMailTo.Add(addressInfo);
					// The recipient list travels to the next board under the key "SendMailTo" in
					// the session handed to ChangeBoard below.
					Session.SetDataObject("SendMailTo", sendMailTo);
					// 宛先を自動で追加する設定だが、FromがisFixedの場合は自動追加を
					// 実施しないので、手動で自動追加を行う
					UserConfig setting = new UserConfig("senior");
					AddressManagerComponent addressManager =
						new AddressManagerComponent(setting);
					// The sender is added to the address book only when the address is not already
					// present, so replying twice does not create duplicates.
					if (!addressManager.ExistsAddress(addressInfo.Address))
					{
						addressManager.AddAddress(addressInfo);
					}

					// フォーム遷移
					ChangeBoard("mailWrite.board", Session);
				}
			}
		}

		private void ReceiveMailDeleteButton_Click(object sender, EventArgs e)
		{
			if (ReceiveMailList.SelectedItems.Count <= 0) { return; }

			DialogResult result = MessageBox.Show(this, "メールを削除してもよろしいですか。",
				ApplicationName, MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			// The dialog defaults to the second button, No, so an accidental confirm does not
			// delete.
			if (result != DialogResult.Yes) { return; }

			lock (ReceiveMailList)
			{
				// The selection is read again under the lock because a reload may have changed the
				// list while the dialog was open.
				int selectedIndex = GetSelectedIndex(ReceiveMailList);
				if (selectedIndex < 0) { return; }
				MailInfo mailInfo = ReceiveMailList.Items[selectedIndex].Tag as MailInfo;
				MailBoxComponent mailBox = MailBoxComponent.Instance;
				// The mailbox copy is removed before the list item, matching the order used for
				// sent mail.
				mailBox.RemoveReceiveMessage(mailInfo);

				ReceiveMailList.Items.RemoveAt(selectedIndex);
			}
			// The detail is cleared after the lock is released because the panel was showing the
			// mail that has just been deleted.
			ClearReceiveMailDetail();
		}

		/// <summary>
		/// Mirrors the received-mail delete, except that the mailbox removes sent mail by sequence
		/// number instead of by MailInfo.
		/// </summary>
		private void SendMailDeleteButton_Click(object sender, EventArgs e)
		{
			if (SendMailList.SelectedItems.Count <= 0) { return; }

			DialogResult result = MessageBox.Show(this, "メールを削除してもよろしいですか。",
				ApplicationName, MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (result != DialogResult.Yes) { return; }

			lock (SendMailList)
			{
				int selectedIndex = GetSelectedIndex(SendMailList);
				if (selectedIndex < 0) { return; }
				MailInfo mailInfo = SendMailList.Items[selectedIndex].Tag as MailInfo;
				MailBoxComponent mailBox = MailBoxComponent.Instance;
				mailBox.RemoveSendMessage(mailInfo.SequenceNumber);

				SendMailList.Items.RemoveAt(selectedIndex);
			}
			ClearSendMailDetail();
		}

		/// <summary>
		/// Returns to the menu board without passing a session.
		/// </summary>
		private void ButtonBack_Click(object sender, EventArgs e)
		{
			ChangeBoard("menu.board");
		}

		/// <summary>
		/// Reacts only when the tab becomes checked; hiding the receive side is left to
		/// SendListTab_CheckedChanged.
		/// </summary>
		private void ReceiveListTab_CheckedChanged(object sender, EventArgs e)
		{
			if (ReceiveListTab.Checked)
			{
				// Each visibility change is guarded so a property already holding the wanted value
				// is not set again.
				if (SendMailPanel.Visible){SendMailPanel.Visible = false;}
				if (SendMailList.Visible) { SendMailList.Visible = false; }
				// Lets the hide take effect on screen before the other panel is shown, so both
				// lists are never drawn at once.
				Application.DoEvents();

				if (!ReceiveMailPanel.Visible) { ReceiveMailPanel.Visible = true; }
				if (!ReceiveMailList.Visible) { ReceiveMailList.Visible = true; }
			}
		}

		/// <summary>
		/// Mirror of ReceiveListTab_CheckedChanged with the two sides swapped.
		/// </summary>
		private void SendListTab_CheckedChanged(object sender, EventArgs e)
		{
			if (SendListTab.Checked)
			{
				if (ReceiveMailPanel.Visible) { ReceiveMailPanel.Visible = false; }
				if (ReceiveMailList.Visible) { ReceiveMailList.Visible = false; }
				Application.DoEvents();

				if (!SendMailPanel.Visible) { SendMailPanel.Visible = true; }
				if (!SendMailList.Visible) { SendMailList.Visible = true; }
			}
		}

		protected override void OnClosing(EventArgs e)
		{
			MailBoxComponent mailBox = MailBoxComponent.Instance;
			// A fresh delegate over the same target and method compares equal, so this removes the
			// handler added in OnLoad.
			mailBox.MailReceived -= new EventHandler(MailBox_MailReceived);

			// Unsubscribing first means the mailbox singleton no longer holds a reference to this
			// board through the event.
			base.OnClosing(e);
		}

		#region メール同期

		/// <summary>
		/// Example: after loading, the list is sorted by date descending; clicking the date column
		/// sorts it ascending because the order is not Ascending, and a second click on it switches
		/// to descending.
		/// </summary>
		void MailList_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			ListView list = sender as ListView;
			if (list == null) { return; }

			MailViewItemComparer comparer = list.ListViewItemSorter as MailViewItemComparer;
			SortOrder order = SortOrder.Ascending;
			// A second click on the column already sorted ascending switches it to descending; any
			// other click sorts that column ascending.
			if (comparer != null &&
				comparer.SortingCol == e.Column && comparer.SortOrder == SortOrder.Ascending)
			{
				order = SortOrder.Descending;
			}

			// Assigning the sorter re-sorts the list, and later calls to UpdateMailList insert new
			// mail according to this comparer.
			list.ListViewItemSorter = new MailViewItemComparer(e.Column, order);
		}

		private void InitializeMailList(ListView mailListView)
		{
			// Column widths split the client width 20/40/40; for example, at 460 pixels that gives
			// 92, 184 and 184.
			mailListView.Columns[0].Width = (int)(mailListView.ClientSize.Width * 0.2f);
			mailListView.Columns[1].Width = (int)(mailListView.ClientSize.Width * 0.4f);
			mailListView.Columns[2].Width = (int)(mailListView.ClientSize.Width * 0.4f);
		}

		/// <summary>
		/// Fills the receive detail labels, builds the body HTML from the full message, adds image
		/// attachments and then marks the mail as read in the mailbox.
		/// </summary>
		private void DisplayReceiveMailDetail(MailInfo mailInfo)
		{
			if (mailInfo == null) { return; }

			MailBoxComponent mailBox = MailBoxComponent.Instance;

			ReceiveAddressLabel.Text = GetAddressText(mailInfo.From);
			ReceiveSubjectLabel.Text = mailInfo.Subject;
			ReceiveDateLabel.Text = mailInfo.Date.ToString("yyyy年MM月dd日 HH時mm分");

			int sequenceNumber = mailInfo.SequenceNumber;
			MailMessage msg = mailBox.GetReceiveMessage(sequenceNumber);

			StringBuilder sb = new StringBuilder();
			bool isText = false;
			// An HTML body is turned into escaped plain text; only a mail without HTML is wrapped
			// as preformatted text.
			if (msg.BodyHtml != null && msg.BodyHtml.Length > 0)
			{
				sb.Append(escapeHtml(msg.BodyHtml));
			}
			else
			{
				// テキストの場合
				isText = true;
				// The base element makes links in a plain-text mail open in a new window by
				// default.
				sb.Append("<html><head><base target=\"_blank\"></head>");
				sb.Append("<body><font size=\"5\"><pre>");
				sb.Append(escapeText(msg.BodyText));
				sb.Append("</pre></font></body></html>");
			}

			string body = sb.ToString();
			// 埋め込み画像を表示
			if (msg.Attachments.Count > 0)
			{
				foreach (MailMessage.Attachment attach in msg.Attachments)
				{
					// GetAttachPath returns null for names that leave the attachment root, and
					// IsImageFile rejects null, so such attachments are never shown.
					string path = GetAttachPath(mailBox.AttachFolderRootPath, attach.FileName);
					if (IsImageFile(path))
					{
						// The path is attribute-encoded so characters such as quotes or ampersands
						// cannot end the src value early.
						string src = System.Web.HttpUtility.HtmlAttributeEncode(path);
						bool isEmbeded = false;
						// 埋め込み画像の場合はImgタグの置換を行う
						if (attach.ContentId != null && !isText)
						{
							string target = "src=\"cid:" + attach.ContentId + "\"";
							if (body.IndexOf(target) >= 0)
							{
								body = body.Replace(target, "src=\"" + src + "\"");
								isEmbeded = true;
							}
						}
						if (!isEmbeded)
						{
							// Images not placed by a cid reference are added after the body, in
							// attachment order.
							body = body + "<img src=\"" + src + "\"/>";
						}
					}
				}
			}

			// The closing tags are added after the appended images, so the text branch ends with a
			// second set.
			ReceiveMailBrowser.DocumentText = body + "</body></html>";

			// 開封済みにする
			mailBox.ReadMail(sequenceNumber);
		}

		/// <summary>
		/// Empties every detail field, including the browser, so no trace of a deleted mail
		/// remains.
		/// </summary>
		private void ClearReceiveMailDetail()
		{
			ReceiveAddressLabel.Text = string.Empty;
			ReceiveSubjectLabel.Text = string.Empty;
			ReceiveDateLabel.Text = string.Empty;
			ReceiveMailBrowser.DocumentText = string.Empty;
		}

		/// <summary>
		/// Fills the sent detail: recipients joined by the collection overload, a text body
		/// preferred over HTML, both wrapped as preformatted text, and every image attachment
		/// appended.
		/// </summary>
		private void DisplaySendMailDetail(MailInfo mailInfo)
		{
			if (mailInfo == null) { return; }

			// Two recipients give "A;B", using the same per-address rule as the list rows.
			SendAddressLabel.Text = GetAddressText(mailInfo.To);
			SendSubjectLabel.Text = mailInfo.Subject;
			SendDateLabel.Text = mailInfo.Date.ToString("yyyy年MM月dd日 HH時mm分");

			int sequenceNumber = mailInfo.SequenceNumber;

			MailBoxComponent mailBoxComponent = MailBoxComponent.Instance;

			MailMessage msg = mailBoxComponent.GetSendMessage(sequenceNumber);

			StringBuilder sb = new StringBuilder();
			// A body that is only whitespace counts as empty, and the HTML body is used instead.
			if (msg.BodyText != null && msg.BodyText.Trim().Length > 0)
			{
				// テキストがある場合はテキストを優先
				sb.Append("<html><body><font size=\"5\"><pre>");
				sb.Append(escapeText(msg.BodyText));
				sb.Append("</pre></font></body></html>");
			}
			else
			{
				// HTMLを表示する場合は、HTMLエスケープして表示
				sb.Append("<html><body><font size=\"5\"><pre>");
				sb.Append(escapeHtml(msg.BodyHtml));
				sb.Append("</pre></font></body></html>");
			}
			if (msg.Attachments.Count > 0)
			{
				foreach (MailMessage.Attachment attach in msg.Attachments)
				{
					string path = GetAttachPath(mailBoxComponent.AttachFolderRootPath, attach.FileName);
					if (IsImageFile(path))
					{
						// Sent mail gets no cid substitution; each image attachment is simply
						// appended after the closing html tag.
						sb.Append("<img src=\"" + System.Web.HttpUtility.HtmlAttributeEncode(path) + "\"/>");
					}
				}
			}
			
			SendMailBrowser.DocumentText = sb.ToString();
		}

		private void ClearSendMailDetail()
		{
			SendAddressLabel.Text = string.Empty;
			SendSubjectLabel.Text = string.Empty;
			SendDateLabel.Text = string.Empty;
			SendMailBrowser.DocumentText = string.Empty;
		}

		/// <summary>
		/// Resets the sent list to date descending on every call before adding items, so a column
		/// sort chosen earlier is replaced.
		/// </summary>
		private void LoadSendMailList()
		{
			MailBoxComponent mailBox = MailBoxComponent.Instance;
			List<MailInfo> mailList = mailBox.GetSendHeaderList();

			lock (SendMailList)
			{
				SendMailList.ListViewItemSorter = new MailViewItemComparer(2, SortOrder.Descending);
				UpdateMailList(SendMailList, mailList, typeof(SendMailViewItem));
			}
		}

		/// <summary>
		/// Unlike the sent list, the receive list keeps whatever sorter is installed, so mail
		/// arriving later is inserted according to the user's current column sort.
		/// </summary>
		private void LoadReceiveMailList()
		{
			MailBoxComponent mailBox = MailBoxComponent.Instance;
			List<MailInfo> mailList = mailBox.GetReceiveHeaderList();

			lock (ReceiveMailList)
			{
				UpdateMailList(ReceiveMailList, mailList, typeof(ReceiveMailViewItem));
			}
		}

		/// <summary>
		/// Adds each mail as a row of the requested type at its sorted position, reading the
		/// installed comparer for both the order and the comparisons.
		/// </summary>
		private void UpdateMailList(ListView listView, List<MailInfo> mailList, Type itemType)
		{
			// The comparer must already be set on the list view; with no MailViewItemComparer
			// installed, the SortOrder read below fails.
			MailViewItemComparer comparer = listView.ListViewItemSorter as MailViewItemComparer;

			// Refreshing only adds; mails absent from mailList are not removed from the list view
			// here.
			foreach (MailInfo mail in mailList)
			{
				MailViewItem item;

				if (itemType == typeof(ReceiveMailViewItem))
				{
					item = new ReceiveMailViewItem(mail);
				}
				else if (itemType == typeof(SendMailViewItem))
				{
					item = new SendMailViewItem(mail);
				}
				else
				{
					// Only the two row types produce items; any other type adds nothing.
					continue;
				}

				bool isInsert = false;

				// Both branches scan the current items and insert the new one before the first
				// item the comparer ranks after it; since Compare already flips its result for
				// Descending, the same scan keeps either order.
				if (comparer.SortOrder == SortOrder.Ascending)
				{
					for (int i = 0; i < listView.Items.Count; i++)
					{
						int ret = comparer.Compare(listView.Items[i], item);
						// An equal sort key alone does not mean a duplicate; only a matching
						// UniqueId marks the mail as already listed, and it is then skipped rather
						// than added again.
						if (ret == 0)
						{
							MailInfo a = listView.Items[i].Tag as MailInfo;
							MailInfo b = item.Tag as MailInfo;
							// Equal text with a different UniqueId does not stop the scan, so the
							// new row lands after the equal rows or at the end.
							if (a.UniqueId == b.UniqueId)
							{
								isInsert = true;
								break;
							}
						}
						else if (ret > 0)
						{
							listView.Items.Insert(i, item);
							isInsert = true;
							break;
						}
					}
				}
				else if (comparer.SortOrder == SortOrder.Descending)
				{
					for (int i = 0; i < listView.Items.Count; i++)
					{
						// Example with date texts, where D3 is the latest: the list holds D3, D1
						// and the new row is D2; Compare(D3, D2) is negative so the scan
						// continues, Compare(D1, D2) is positive, and the row goes in at index 1,
						// giving D3, D2, D1.
						int ret = comparer.Compare(listView.Items[i], item);
						if (ret == 0)
						{
							MailInfo a = listView.Items[i].Tag as MailInfo;
							MailInfo b = item.Tag as MailInfo;
							if (a.UniqueId == b.UniqueId)
							{
								isInsert = true;
								break;
							}
						}
						else if (ret > 0)
						{
							listView.Items.Insert(i, item);
							isInsert = true;
							break;
						}
					}
				}

				// No larger item was found and no duplicate either, so the new item belongs at the
				// end.
				if (!isInsert)
				{
					listView.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Both lists have MultiSelect off, so the first selected item is the only one; -1 means
		/// nothing is selected.
		/// </summary>
		private int GetSelectedIndex(ListView listView)
		{
			if (listView.SelectedItems.Count > 0)
			{
				return listView.SelectedItems[0].Index;
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Joins the addresses with ";" and no spaces; an empty collection gives an empty string.
		/// </summary>
		private string GetAddressText(MailAddressCollection mailAddresses)
		{
			StringBuilder addressText = new StringBuilder();
			for (int i = 0; i < mailAddresses.Count; i++)
			{
				if (i > 0) { addressText.Append(";"); }

				addressText.Append(GetAddressText(mailAddresses[i]));
			}

			return addressText.ToString();
		}

		/// <summary>
		/// Same rule as MailViewItem.GetAddressText, used here for the detail labels.
		/// </summary>
		private string GetAddressText(MailAddress mailAddress)
		{
			string addressText;
			if (mailAddress.DisplayName != null && mailAddress.DisplayName.Length > 0)
			{
				addressText = mailAddress.DisplayName + "<" + mailAddress.Address + ">";
			}
			else
			{
				addressText = mailAddress.Address;
			}

			return addressText;
		}

		private string GetAttachPath(string rootPath, string fileName)
		{
			// A null file name gives null, which IsImageFile treats as not an image.
			if (fileName == null) { return null; }
			string path = Path.Combine(rootPath, fileName);
			// Resolves the root to an absolute base, defaulting to the working directory when
			// empty, so the containment check below compares full paths rather than raw text.
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(rootPath) ? "." : rootPath);
			// The prefix always ends in a separator, so a sibling folder whose name merely starts
			// with the root's name does not pass the check.
			string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString())
				? basePath : basePath + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
			// A file name that climbs out of the attachment root after normalising, for example
			// "..\x.png", yields null, and IsImageFile then treats the attachment as not an image.
			if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) { return null; }
			// Returns the unnormalised combination of root and name, so it stays relative when the
			// root is relative; the full path is used only for the containment check.
			return path;
		}

		/// <summary>
		/// A file counts as an image only if it exists and GDI+ can load it; the loaded image is
		/// disposed at once so the file is not left locked.
		/// </summary>
		private bool IsImageFile(string path)
		{
			if (path == null) { return false; }
			if (!File.Exists(path)) { return false; }

			bool isImage = false;
			try
			{
				using (Image.FromFile(path)) { }
				isImage = true;
			}
			catch { }
			return isImage;
		}

		/// <summary>
		/// Turns an HTML body into encoded plain text: decode entities, drop tags while turning
		/// line-ending tags into breaks, re-encode, then turn breaks into br tags.
		/// </summary>
		private string escapeHtml(string html)
		{
			string text;
			// A null body returns null, and StringBuilder.Append adds nothing for a null string,
			// so a missing HTML body shows as empty.
			if (html == null) { return null; }
			// Entities are decoded first so that encoded tags are stripped with the real ones; the
			// result is re-encoded at the end.
			text = System.Web.HttpUtility.HtmlDecode(html);
			// タグを削除
			text = System.Text.RegularExpressions.Regex.Replace(
				text, "<style.*?</style>", "",
				System.Text.RegularExpressions.RegexOptions.Singleline
				| System.Text.RegularExpressions.RegexOptions.IgnoreCase
				);

			text = System.Text.RegularExpressions.Regex.Replace(
				text, @"<script.*?<[\w\n]>", "",
				System.Text.RegularExpressions.RegexOptions.Singleline
				| System.Text.RegularExpressions.RegexOptions.IgnoreCase
				);

			text = System.Text.RegularExpressions.Regex.Replace(
				text, "<!--*?-->", "",
				System.Text.RegularExpressions.RegexOptions.Singleline
				| System.Text.RegularExpressions.RegexOptions.IgnoreCase
				);

			// Source line breaks become spaces, so that only br, closing p and closing div tags
			// produce line breaks in what is shown.
			text = System.Text.RegularExpressions.Regex.Replace(
				text, "\n", " "
				);

			// Matches br with any attributes or a closing slash, such as "<BR>" or "<br/>", and
			// replaces it with a line break.
			text = System.Text.RegularExpressions.Regex.Replace(
				text, @"<br.*?>", "\n",
				System.Text.RegularExpressions.RegexOptions.Singleline
				| System.Text.RegularExpressions.RegexOptions.IgnoreCase);

			text = System.Text.RegularExpressions.Regex.Replace(
				text, @"</p>", "\n",
				System.Text.RegularExpressions.RegexOptions.Singleline
				| System.Text.RegularExpressions.RegexOptions.IgnoreCase);

			text = System.Text.RegularExpressions.Regex.Replace(
				text, "</div.*?>", "\n",
				System.Text.RegularExpressions.RegexOptions.Singleline
				| System.Text.RegularExpressions.RegexOptions.IgnoreCase);

			// Removes every tag that remains after the line-ending tags have been turned into
			// breaks.
			text = System.Text.RegularExpressions.Regex.Replace(
				text, "(<[^>]+>)", "");

			// The ampersand is encoded first so the entities added in the following steps are not
			// encoded twice.
			text = System.Text.RegularExpressions.Regex.Replace(text, "&", "&amp;");
			// Example: the decoded text A & "B" becomes A &amp; &quot;B&quot;, with each ampersand
			// encoded only once.
			text = System.Text.RegularExpressions.Regex.Replace(text, "\"", "&quot;");
			text = System.Text.RegularExpressions.Regex.Replace(text, "<", "&lt;");
			text = System.Text.RegularExpressions.Regex.Replace(text, ">", "&gt;");
			// The line breaks produced by the tag rules become br tags, since the result is placed
			// into HTML.
			text = System.Text.RegularExpressions.Regex.Replace(text, "\n", "<br>",
				System.Text.RegularExpressions.RegexOptions.Singleline);

			return text;
		}

		/// <summary>
		/// Encodes a plain-text body for HTML so characters such as "&lt;" and "&amp;" in the mail
		/// show literally.
		/// </summary>
		private string escapeText(string text)
		{
			return System.Web.HttpUtility.HtmlEncode(text);
		}

		#endregion

		#region コンポーネント

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container before the base class releases the rest.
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
			this.ReceiveMailList = new System.Windows.Forms.ListView();
			this.ReceiveAddressHeader = new System.Windows.Forms.ColumnHeader();
			this.ReceiveSubjectHeader = new System.Windows.Forms.ColumnHeader();
			this.ReceiveDateHeader = new System.Windows.Forms.ColumnHeader();
			this.BackButton = new ZaldeZa.Core.ImageButtonControl();
			this.ListTabPanel = new System.Windows.Forms.Panel();
			this.SendListTab = new ZaldeZa.Core.ToggleImageControl();
			this.ReceiveListTab = new ZaldeZa.Core.ToggleImageControl();
			this.ReceiveMailPanel = new System.Windows.Forms.Panel();
			this.ReceiveMailDeleteButton = new ZaldeZa.Core.ImageButtonControl();
			this.ReceiveDateCaption = new ZaldeZa.Core.LabelControl();
			this.ReceiveSubjectCaption = new ZaldeZa.Core.LabelControl();
			this.ReceiveAddressCaption = new ZaldeZa.Core.LabelControl();
			this.ReceiveDateLabel = new ZaldeZa.Core.LabelControl();
			this.ReceiveMailBrowser = new System.Windows.Forms.WebBrowser();
			this.ReceiveSubjectLabel = new ZaldeZa.Core.LabelControl();
			this.ReceiveAddressLabel = new ZaldeZa.Core.LabelControl();
			this.ReplyButton = new ZaldeZa.Core.ImageButtonControl();
			this.SendMailList = new System.Windows.Forms.ListView();
			this.SendAddressHeader = new System.Windows.Forms.ColumnHeader();
			this.SendSubjectHeader = new System.Windows.Forms.ColumnHeader();
			this.SendDateHeader = new System.Windows.Forms.ColumnHeader();
			this.SendMailPanel = new System.Windows.Forms.Panel();
			this.SendMailBrowser = new System.Windows.Forms.WebBrowser();
			this.SendDateCaption = new ZaldeZa.Core.LabelControl();
			this.SendSubjectCaption = new ZaldeZa.Core.LabelControl();
			this.SendAddressCaption = new ZaldeZa.Core.LabelControl();
			this.SendDateLabel = new ZaldeZa.Core.LabelControl();
			this.SendSubjectLabel = new ZaldeZa.Core.LabelControl();
			this.SendAddressLabel = new ZaldeZa.Core.LabelControl();
			this.SendMailDeleteButton = new ZaldeZa.Core.ImageButtonControl();
			((System.ComponentModel.ISupportInitialize)(this.BackButton)).BeginInit();
			this.ListTabPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SendListTab)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ReceiveListTab)).BeginInit();
			this.ReceiveMailPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ReceiveMailDeleteButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ReplyButton)).BeginInit();
			this.SendMailPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SendMailDeleteButton)).BeginInit();
			this.SuspendLayout();
			// 
			// ReceiveMailList
			// 
			this.ReceiveMailList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ReceiveMailList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ReceiveAddressHeader,
            this.ReceiveSubjectHeader,
            this.ReceiveDateHeader});
			this.ReceiveMailList.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ReceiveMailList.FullRowSelect = true;
			this.ReceiveMailList.HideSelection = false;
			this.ReceiveMailList.Location = new System.Drawing.Point(170, 57);
			this.ReceiveMailList.MultiSelect = false;
			this.ReceiveMailList.Name = "ReceiveMailList";
			this.ReceiveMailList.Size = new System.Drawing.Size(460, 560);
			this.ReceiveMailList.TabIndex = 0;
			this.ReceiveMailList.UseCompatibleStateImageBehavior = false;
			this.ReceiveMailList.View = System.Windows.Forms.View.Details;
			this.ReceiveMailList.SelectedIndexChanged += new System.EventHandler(this.ReceiverList_SelectedIndexChanged);
			this.ReceiveMailList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.MailList_ColumnClick);
			// 
			// ReceiveAddressHeader
			// 
			this.ReceiveAddressHeader.Text = "差出人";
			// 
			// ReceiveSubjectHeader
			// 
			this.ReceiveSubjectHeader.Text = "件名";
			// 
			// ReceiveDateHeader
			// 
			this.ReceiveDateHeader.Text = "受信日時";
			// 
			// BackButton
			// 
			this.BackButton.BackColor = System.Drawing.Color.Transparent;
			this.BackButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.BackButton.Location = new System.Drawing.Point(43, 630);
			this.BackButton.Name = "BackButton";
			this.BackButton.Size = new System.Drawing.Size(86, 67);
			this.BackButton.TabIndex = 8;
			this.BackButton.TabStop = false;
			this.BackButton.Click += new System.EventHandler(this.ButtonBack_Click);
			// 
			// ListTabPanel
			// 
			this.ListTabPanel.BackColor = System.Drawing.Color.Transparent;
			this.ListTabPanel.Controls.Add(this.SendListTab);
			this.ListTabPanel.Controls.Add(this.ReceiveListTab);
			this.ListTabPanel.Location = new System.Drawing.Point(31, 48);
			this.ListTabPanel.Name = "ListTabPanel";
			this.ListTabPanel.Size = new System.Drawing.Size(137, 116);
			this.ListTabPanel.TabIndex = 11;
			// 
			// SendListTab
			// 
			this.SendListTab.BackColor = System.Drawing.Color.Transparent;
			this.SendListTab.Checked = false;
			this.SendListTab.CheckedImage = null;
			this.SendListTab.Cursor = System.Windows.Forms.Cursors.Hand;
			this.SendListTab.HoverImage = null;
			this.SendListTab.Location = new System.Drawing.Point(0, 57);
			this.SendListTab.Name = "SendListTab";
			this.SendListTab.NormalImage = null;
			this.SendListTab.Size = new System.Drawing.Size(137, 58);
			this.SendListTab.TabIndex = 12;
			this.SendListTab.TabStop = false;
			this.SendListTab.CheckedChanged += new System.EventHandler(this.SendListTab_CheckedChanged);
			// 
			// ReceiveListTab
			// 
			this.ReceiveListTab.BackColor = System.Drawing.Color.Transparent;
			this.ReceiveListTab.Checked = false;
			this.ReceiveListTab.CheckedImage = null;
			this.ReceiveListTab.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ReceiveListTab.HoverImage = null;
			this.ReceiveListTab.Location = new System.Drawing.Point(0, 0);
			this.ReceiveListTab.Name = "ReceiveListTab";
			this.ReceiveListTab.NormalImage = null;
			this.ReceiveListTab.Size = new System.Drawing.Size(137, 58);
			this.ReceiveListTab.TabIndex = 11;
			this.ReceiveListTab.TabStop = false;
			this.ReceiveListTab.CheckedChanged += new System.EventHandler(this.ReceiveListTab_CheckedChanged);
			// 
			// ReceiveMailPanel
			// 
			this.ReceiveMailPanel.BackColor = System.Drawing.Color.Transparent;
			this.ReceiveMailPanel.Controls.Add(this.ReceiveMailDeleteButton);
			this.ReceiveMailPanel.Controls.Add(this.ReceiveDateCaption);
			this.ReceiveMailPanel.Controls.Add(this.ReceiveSubjectCaption);
			this.ReceiveMailPanel.Controls.Add(this.ReceiveAddressCaption);
			this.ReceiveMailPanel.Controls.Add(this.ReceiveDateLabel);
			this.ReceiveMailPanel.Controls.Add(this.ReceiveMailBrowser);
			this.ReceiveMailPanel.Controls.Add(this.ReceiveSubjectLabel);
			this.ReceiveMailPanel.Controls.Add(this.ReceiveAddressLabel);
			this.ReceiveMailPanel.Controls.Add(this.ReplyButton);
			this.ReceiveMailPanel.Location = new System.Drawing.Point(648, 22);
			this.ReceiveMailPanel.Name = "ReceiveMailPanel";
			this.ReceiveMailPanel.Size = new System.Drawing.Size(601, 700);
			this.ReceiveMailPanel.TabIndex = 12;
			// 
			// ReceiveMailDeleteButton
			// 
			this.ReceiveMailDeleteButton.BackColor = System.Drawing.Color.Transparent;
			this.ReceiveMailDeleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ReceiveMailDeleteButton.Location = new System.Drawing.Point(14, 644);
			this.ReceiveMailDeleteButton.Name = "ReceiveMailDeleteButton";
			this.ReceiveMailDeleteButton.Size = new System.Drawing.Size(115, 53);
			this.ReceiveMailDeleteButton.TabIndex = 18;
			this.ReceiveMailDeleteButton.TabStop = false;
			this.ReceiveMailDeleteButton.Click += new System.EventHandler(this.ReceiveMailDeleteButton_Click);
			// 
			// ReceiveDateCaption
			// 
			this.ReceiveDateCaption.AutoSize = true;
			this.ReceiveDateCaption.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ReceiveDateCaption.Location = new System.Drawing.Point(29, 120);
			this.ReceiveDateCaption.Name = "ReceiveDateCaption";
			this.ReceiveDateCaption.Size = new System.Drawing.Size(111, 36);
			this.ReceiveDateCaption.TabIndex = 17;
			this.ReceiveDateCaption.Text = "受信日時";
			this.ReceiveDateCaption.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// ReceiveSubjectCaption
			// 
			this.ReceiveSubjectCaption.AutoSize = true;
			this.ReceiveSubjectCaption.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ReceiveSubjectCaption.Location = new System.Drawing.Point(29, 76);
			this.ReceiveSubjectCaption.Name = "ReceiveSubjectCaption";
			this.ReceiveSubjectCaption.Size = new System.Drawing.Size(63, 36);
			this.ReceiveSubjectCaption.TabIndex = 16;
			this.ReceiveSubjectCaption.Text = "件名";
			this.ReceiveSubjectCaption.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// ReceiveAddressCaption
			// 
			this.ReceiveAddressCaption.AutoSize = true;
			this.ReceiveAddressCaption.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ReceiveAddressCaption.Location = new System.Drawing.Point(29, 31);
			this.ReceiveAddressCaption.Name = "ReceiveAddressCaption";
			this.ReceiveAddressCaption.Size = new System.Drawing.Size(87, 36);
			this.ReceiveAddressCaption.TabIndex = 15;
			this.ReceiveAddressCaption.Text = "差出人";
			this.ReceiveAddressCaption.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// ReceiveDateLabel
			// 
			this.ReceiveDateLabel.BackColor = System.Drawing.Color.Transparent;
			this.ReceiveDateLabel.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ReceiveDateLabel.Location = new System.Drawing.Point(152, 121);
			this.ReceiveDateLabel.Name = "ReceiveDateLabel";
			this.ReceiveDateLabel.Size = new System.Drawing.Size(300, 40);
			this.ReceiveDateLabel.TabIndex = 14;
			this.ReceiveDateLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// ReceiveMailBrowser
			// 
			this.ReceiveMailBrowser.Location = new System.Drawing.Point(3, 185);
			this.ReceiveMailBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.ReceiveMailBrowser.Name = "ReceiveMailBrowser";
			this.ReceiveMailBrowser.Size = new System.Drawing.Size(580, 490);
			this.ReceiveMailBrowser.TabIndex = 13;
			this.ReceiveMailBrowser.Visible = false;
			// 
			// ReceiveSubjectLabel
			// 
			this.ReceiveSubjectLabel.AutoEllipsis = true;
			this.ReceiveSubjectLabel.BackColor = System.Drawing.Color.Transparent;
			this.ReceiveSubjectLabel.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ReceiveSubjectLabel.Location = new System.Drawing.Point(152, 72);
			this.ReceiveSubjectLabel.Name = "ReceiveSubjectLabel";
			this.ReceiveSubjectLabel.Size = new System.Drawing.Size(300, 40);
			this.ReceiveSubjectLabel.TabIndex = 10;
			this.ReceiveSubjectLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// ReceiveAddressLabel
			// 
			this.ReceiveAddressLabel.AutoEllipsis = true;
			this.ReceiveAddressLabel.BackColor = System.Drawing.Color.Transparent;
			this.ReceiveAddressLabel.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ReceiveAddressLabel.Location = new System.Drawing.Point(152, 28);
			this.ReceiveAddressLabel.Name = "ReceiveAddressLabel";
			this.ReceiveAddressLabel.Size = new System.Drawing.Size(300, 40);
			this.ReceiveAddressLabel.TabIndex = 9;
			this.ReceiveAddressLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// ReplyButton
			// 
			this.ReplyButton.BackColor = System.Drawing.Color.Transparent;
			this.ReplyButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ReplyButton.Location = new System.Drawing.Point(483, 3);
			this.ReplyButton.Name = "ReplyButton";
			this.ReplyButton.Size = new System.Drawing.Size(115, 53);
			this.ReplyButton.TabIndex = 8;
			this.ReplyButton.TabStop = false;
			this.ReplyButton.Click += new System.EventHandler(this.ReplyButton_Click);
			// 
			// SendMailList
			// 
			this.SendMailList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SendMailList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SendAddressHeader,
            this.SendSubjectHeader,
            this.SendDateHeader});
			this.SendMailList.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SendMailList.FullRowSelect = true;
			this.SendMailList.HideSelection = false;
			this.SendMailList.Location = new System.Drawing.Point(184, 57);
			this.SendMailList.MultiSelect = false;
			this.SendMailList.Name = "SendMailList";
			this.SendMailList.Size = new System.Drawing.Size(460, 560);
			this.SendMailList.TabIndex = 13;
			this.SendMailList.UseCompatibleStateImageBehavior = false;
			this.SendMailList.View = System.Windows.Forms.View.Details;
			this.SendMailList.Visible = false;
			this.SendMailList.SelectedIndexChanged += new System.EventHandler(this.SendMailList_SelectedIndexChanged);
			this.SendMailList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.MailList_ColumnClick);
			// 
			// SendAddressHeader
			// 
			this.SendAddressHeader.Text = "宛先";
			// 
			// SendSubjectHeader
			// 
			this.SendSubjectHeader.Text = "件名";
			// 
			// SendDateHeader
			// 
			this.SendDateHeader.Text = "送信日時";
			// 
			// SendMailPanel
			// 
			this.SendMailPanel.BackColor = System.Drawing.Color.Transparent;
			this.SendMailPanel.Controls.Add(this.SendMailDeleteButton);
			this.SendMailPanel.Controls.Add(this.SendMailBrowser);
			this.SendMailPanel.Controls.Add(this.SendDateCaption);
			this.SendMailPanel.Controls.Add(this.SendSubjectCaption);
			this.SendMailPanel.Controls.Add(this.SendAddressCaption);
			this.SendMailPanel.Controls.Add(this.SendDateLabel);
			this.SendMailPanel.Controls.Add(this.SendSubjectLabel);
			this.SendMailPanel.Controls.Add(this.SendAddressLabel);
			this.SendMailPanel.Location = new System.Drawing.Point(662, 22);
			this.SendMailPanel.Name = "SendMailPanel";
			this.SendMailPanel.Size = new System.Drawing.Size(601, 700);
			this.SendMailPanel.TabIndex = 14;
			this.SendMailPanel.Visible = false;
			// 
			// SendMailBrowser
			// 
			this.SendMailBrowser.Location = new System.Drawing.Point(3, 185);
			this.SendMailBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.SendMailBrowser.Name = "SendMailBrowser";
			this.SendMailBrowser.Size = new System.Drawing.Size(580, 490);
			this.SendMailBrowser.TabIndex = 18;
			this.SendMailBrowser.Visible = false;
			// 
			// SendDateCaption
			// 
			this.SendDateCaption.AutoSize = true;
			this.SendDateCaption.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SendDateCaption.Location = new System.Drawing.Point(29, 120);
			this.SendDateCaption.Name = "SendDateCaption";
			this.SendDateCaption.Size = new System.Drawing.Size(111, 36);
			this.SendDateCaption.TabIndex = 17;
			this.SendDateCaption.Text = "送信日時";
			this.SendDateCaption.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// SendSubjectCaption
			// 
			this.SendSubjectCaption.AutoSize = true;
			this.SendSubjectCaption.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SendSubjectCaption.Location = new System.Drawing.Point(29, 76);
			this.SendSubjectCaption.Name = "SendSubjectCaption";
			this.SendSubjectCaption.Size = new System.Drawing.Size(63, 36);
			this.SendSubjectCaption.TabIndex = 16;
			this.SendSubjectCaption.Text = "件名";
			this.SendSubjectCaption.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// SendAddressCaption
			// 
			this.SendAddressCaption.AutoSize = true;
			this.SendAddressCaption.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SendAddressCaption.Location = new System.Drawing.Point(29, 31);
			this.SendAddressCaption.Name = "SendAddressCaption";
			this.SendAddressCaption.Size = new System.Drawing.Size(63, 36);
			this.SendAddressCaption.TabIndex = 15;
			this.SendAddressCaption.Text = "宛先";
			this.SendAddressCaption.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// SendDateLabel
			// 
			this.SendDateLabel.BackColor = System.Drawing.Color.Transparent;
			this.SendDateLabel.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SendDateLabel.Location = new System.Drawing.Point(152, 121);
			this.SendDateLabel.Name = "SendDateLabel";
			this.SendDateLabel.Size = new System.Drawing.Size(300, 40);
			this.SendDateLabel.TabIndex = 14;
			this.SendDateLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// SendSubjectLabel
			// 
			this.SendSubjectLabel.AutoEllipsis = true;
			this.SendSubjectLabel.BackColor = System.Drawing.Color.Transparent;
			this.SendSubjectLabel.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SendSubjectLabel.Location = new System.Drawing.Point(152, 72);
			this.SendSubjectLabel.Name = "SendSubjectLabel";
			this.SendSubjectLabel.Size = new System.Drawing.Size(300, 40);
			this.SendSubjectLabel.TabIndex = 10;
			this.SendSubjectLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// SendAddressLabel
			// 
			this.SendAddressLabel.AutoEllipsis = true;
			this.SendAddressLabel.BackColor = System.Drawing.Color.Transparent;
			this.SendAddressLabel.Font = new System.Drawing.Font("メイリオ", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SendAddressLabel.Location = new System.Drawing.Point(152, 28);
			this.SendAddressLabel.Name = "SendAddressLabel";
			this.SendAddressLabel.Size = new System.Drawing.Size(300, 40);
			this.SendAddressLabel.TabIndex = 9;
			this.SendAddressLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// 
			// SendMailDeleteButton
			// 
			this.SendMailDeleteButton.BackColor = System.Drawing.Color.Transparent;
			this.SendMailDeleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.SendMailDeleteButton.Location = new System.Drawing.Point(11, 644);
			this.SendMailDeleteButton.Name = "SendMailDeleteButton";
			this.SendMailDeleteButton.Size = new System.Drawing.Size(115, 53);
			this.SendMailDeleteButton.TabIndex = 19;
			this.SendMailDeleteButton.TabStop = false;
			this.SendMailDeleteButton.Click += new System.EventHandler(this.SendMailDeleteButton_Click);
			// 
			// MailViewBoard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SendMailPanel);
			this.Controls.Add(this.ReceiveMailPanel);
			this.Controls.Add(this.SendMailList);
			this.Controls.Add(this.ReceiveMailList);
			this.Controls.Add(this.ListTabPanel);
			this.Controls.Add(this.BackButton);
			this.Name = "MailViewBoard";
			this.Size = new System.Drawing.Size(1280, 800);
			((System.ComponentModel.ISupportInitialize)(this.BackButton)).EndInit();
			this.ListTabPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SendListTab)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ReceiveListTab)).EndInit();
			this.ReceiveMailPanel.ResumeLayout(false);
			this.ReceiveMailPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ReceiveMailDeleteButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ReplyButton)).EndInit();
			this.SendMailPanel.ResumeLayout(false);
			this.SendMailPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SendMailDeleteButton)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Designer-created controls; ReceiveMailList and SendMailList are also the lock objects
		/// used when their items change.
		/// </summary>
		private ListView ReceiveMailList;
		private ColumnHeader ReceiveAddressHeader;
		private ColumnHeader ReceiveSubjectHeader;
		private ColumnHeader ReceiveDateHeader;
		private ImageButtonControl BackButton;
		private Panel ListTabPanel;
		private ToggleImageControl SendListTab;
		private ToggleImageControl ReceiveListTab;
		private Panel ReceiveMailPanel;
		private LabelControl ReceiveSubjectLabel;
		private LabelControl ReceiveAddressLabel;
		private ImageButtonControl ReplyButton;
		private WebBrowser ReceiveMailBrowser;
		private ListView SendMailList;
		private ColumnHeader SendAddressHeader;
		private ColumnHeader SendSubjectHeader;
		private ColumnHeader SendDateHeader;
		private LabelControl ReceiveDateLabel;
		private LabelControl ReceiveDateCaption;
		private LabelControl ReceiveSubjectCaption;
		private LabelControl ReceiveAddressCaption;
		private Panel SendMailPanel;
		private LabelControl SendDateCaption;
		private LabelControl SendSubjectCaption;
		private LabelControl SendAddressCaption;
		private LabelControl SendDateLabel;
		private LabelControl SendSubjectLabel;
		private LabelControl SendAddressLabel;
		private WebBrowser SendMailBrowser;
		private ImageButtonControl ReceiveMailDeleteButton;
		private ImageButtonControl SendMailDeleteButton;
		#endregion
		#endregion
	}
}
