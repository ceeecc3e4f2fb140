/*
 * A small modal dialog that asks for a note title. The constructor lays out a prompt, a text box
 * and OK and Cancel buttons. OnLoad re-centres the dialog over a parent window when needed.
 * FileName and DefaultFileName read and fill the text box, and the default stands in when the box
 * is left empty.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZaldeZa.Innovator
{
    /// <summary>
    /// ノートの保存時にタイトルを入力するダイアログ
    /// </summary>
    public class NoteSaveForm : Form
    {
        private Label LabelMessage;
        private TextBox TextFileName;
        private Button ButtonOk;
        private Button ButtonCancel;
        private string defaultFileName;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NoteSaveForm()
        {
            this.LabelMessage = new Label();
            this.TextFileName = new TextBox();
            this.ButtonOk = new Button();
            this.ButtonCancel = new Button();
            // Layout is suspended while the controls are configured and added, then resumed once
            // at the end.
            this.SuspendLayout();
            // 
            // LabelMessage
            // 
            this.LabelMessage.AutoSize = true;
            this.LabelMessage.Location = new Point(16, 16);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Text = "ノートのタイトルを入力してください。";
            // 
            // TextFileName
            // 
            this.TextFileName.Location = new Point(16, 48);
            this.TextFileName.Name = "TextFileName";
            this.TextFileName.Size = new Size(368, 24);
            // 
            // ButtonOk
            // 
            this.ButtonOk.DialogResult = DialogResult.OK;
            this.ButtonOk.Location = new Point(196, 92);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new Size(90, 32);
            this.ButtonOk.Text = "OK";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new Point(294, 92);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(90, 32);
            this.ButtonCancel.Text = "キャンセル";
            // 
            // NoteSaveForm
            // 
            this.AcceptButton = this.ButtonOk;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(400, 140);
            this.Controls.Add(this.LabelMessage);
            this.Controls.Add(this.TextFileName);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoteSaveForm";
            this.ShowInTaskbar = false;
            this.Text = "ノートの保存";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// CenterParent で持ち主なしに開かれたときも、操作中 (なければ表示中) のウィンドウの中央に出す (Mono は左上に置く)
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The parent is the owner if set, otherwise the active form, otherwise the first
            // visible open form other than this one. If none is found, the start position is left
            // as it is.
            Form parent = this.Owner ?? Form.ActiveForm ?? Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != this && f.Visible);
            if (this.StartPosition == FormStartPosition.CenterParent && parent != null)
            {
                this.StartPosition = FormStartPosition.Manual;
                // With a parent at Left 100 and Width 800 and this form 420 wide, the dialog is
                // placed at Left 290; Top is worked out the same way from the heights.
                this.Location = new Point(parent.Left + (parent.Width - this.Width) / 2, parent.Top + (parent.Height - this.Height) / 2);
            }
        }

        /// <summary>
        /// ノートのタイトル (空のときは標準の名前)
        /// </summary>
        public string FileName
        {
            get
            {
                string name = this.TextFileName.Text.Trim();
                // Whitespace is trimmed, and a blank entry returns DefaultFileName, or an empty
                // string when that is null.
                return name.Length > 0 ? name : (this.defaultFileName ?? "");
            }
            set { this.TextFileName.Text = value; }
        }

        /// <summary>
        /// 新しいノートの標準の名前 (入力欄に表示する)
        /// </summary>
        public string DefaultFileName
        {
            get { return this.defaultFileName; }
            set
            {
                this.defaultFileName = value;
                // Setting the default also overwrites whatever is in the text box, so set it
                // before FileName to keep a prefilled title.
                this.TextFileName.Text = value;
            }
        }
    }
}
