/*
 * A fixed-size error dialog that shows a short message above a scrollable, read-only detail box.
 * Message and DetailMessage read and write those two controls' text directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZaldeZa.Core
{
	/// <summary>
	/// エラーメッセージと詳細を表示するダイアログ
	/// </summary>
	public class ErrorDialogForm : Form
	{
		private Label messageLabel = new Label();
		private TextBox detailTextBox = new TextBox();
		private Button okButton = new Button();

		public ErrorDialogForm()
		{
			Text = "エラー";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(480, 300);

			messageLabel.Location = new Point(12, 12);
			messageLabel.Size = new Size(456, 60);
			detailTextBox.Location = new Point(12, 80);
			detailTextBox.Size = new Size(456, 170);
			detailTextBox.Multiline = true;
			detailTextBox.ReadOnly = true;
			detailTextBox.ScrollBars = ScrollBars.Both;
			okButton.Text = "OK";
			okButton.Location = new Point(393, 262);
			// When the form is shown with ShowDialog, the OK button closes it with
			// DialogResult.OK, and AcceptButton lets Enter do the same.
			okButton.DialogResult = DialogResult.OK;
			AcceptButton = okButton;
			Controls.AddRange(new Control[] { messageLabel, detailTextBox, okButton });
		}

		/// <summary>
		/// 表示するメッセージ
		/// </summary>
		public string Message
		{
			get { return messageLabel.Text; }
			set { messageLabel.Text = value; }
		}

		/// <summary>
		/// 詳細メッセージ (読み取り専用のテキストとして表示し、コピーできる)
		/// </summary>
		public string DetailMessage
		{
			get { return detailTextBox.Text; }
			set { detailTextBox.Text = value; }
		}
	}
}
