/*
 * A fixed-size dialog with no control box that shows conversion progress as a bar and a percentage
 * label, with a cancel button that raises the Cancel event. The constructor takes the designer's
 * label text as the message format and blanks the label. SetPercent then fills both the bar and
 * the label.
 */
using System;
using System.Windows.Forms;

namespace ZaldeZa.Innovator
{
    /// <summary>
    /// 音声文字変換のプログレスバー
    /// </summary>
    public class ConvertProgressDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ProgressBar ConvertProgress;
        private Button WorkCancelButton;
        private ZaldeZa.Core.LabelControl ProgressLabel;
        private String messageFormat;

        /// <summary>
        /// 解放処理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.ConvertProgress = new System.Windows.Forms.ProgressBar();
            this.WorkCancelButton = new System.Windows.Forms.Button();
            this.ProgressLabel = new ZaldeZa.Core.LabelControl();
            this.SuspendLayout();
            // 
            // ConvertProgress
            // 
            this.ConvertProgress.Location = new System.Drawing.Point(14, 33);
            this.ConvertProgress.Name = "ConvertProgress";
            this.ConvertProgress.Size = new System.Drawing.Size(444, 32);
            this.ConvertProgress.TabIndex = 0;
            // 
            // WorkCancelButton
            // 
            this.WorkCancelButton.Location = new System.Drawing.Point(169, 99);
            this.WorkCancelButton.Name = "WorkCancelButton";
            this.WorkCancelButton.Size = new System.Drawing.Size(135, 32);
            this.WorkCancelButton.TabIndex = 1;
            this.WorkCancelButton.Text = "キャンセル";
            this.WorkCancelButton.UseVisualStyleBackColor = true;
            this.WorkCancelButton.Click += new System.EventHandler(this.WorkCancelButton_Click);
            // 
            // ProgressLabel
            // 
            this.ProgressLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ProgressLabel.Location = new System.Drawing.Point(12, 68);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Size = new System.Drawing.Size(446, 27);
            this.ProgressLabel.TabIndex = 2;
            this.ProgressLabel.Text = "{0} ％変換中...";
            this.ProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ProgressLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // ConvertProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 151);
            this.ControlBox = false;
            this.Controls.Add(this.ProgressLabel);
            this.Controls.Add(this.WorkCancelButton);
            this.Controls.Add(this.ConvertProgress);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConvertProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "文字変換中...";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConvertProgressDialog()
        {
            InitializeComponent();
            // The designer text becomes the SetPercent format, so it must keep {0} and no higher
            // placeholder, or string.Format throws.
            messageFormat = ProgressLabel.Text;
            ProgressLabel.Text = string.Empty;
        }

        /// <summary>
        /// 進捗を設定する
        /// </summary>
        /// <param name="percent"></param>
        public void SetPercent(Int32 percent)
        {
            // Minimum and Maximum are left at their defaults of 0 to 100, and a value outside that
            // range throws before the label changes. For example, 42 fills the bar to 42 and shows
            // "42 ％変換中...".
            ConvertProgress.Value = percent;
            ProgressLabel.Text = string.Format(messageFormat, percent);
        }

        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkCancelButton_Click(object sender, EventArgs e)
        {
            // The button is disabled before the handlers run, so repeated clicks cannot raise
            // Cancel again, and nothing here enables it again.
            WorkCancelButton.Enabled = false;
            if (CancelHandler != null)
                CancelHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// キャンセルイベント発生
        /// </summary>
        public event EventHandler Cancel
        {
            add { CancelHandler += value; }
            remove { CancelHandler -= value; }
        }
        /// <summary>
        /// The delegate behind Cancel stays null until someone subscribes, which is why the click
        /// handler checks it.
        /// </summary>
        private EventHandler CancelHandler = null;
    }
}
