using System.Drawing;
using ZaldeZa.Core;
namespace ZaldeZa.Innovator
{
    public partial class NoteCalendarBoard
    {
        private System.ComponentModel.IContainer components = null;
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
            this.CloseButton = new ZaldeZa.Core.ImageButtonControl();
            this.FlickLeft = new System.Windows.Forms.Button();
            this.LogText = new System.Windows.Forms.TextBox();
            this.CalendarList = new System.Windows.Forms.Panel();
            this.DailyList = new ZaldeZa.Innovator.CalendarList();
            this.DateLabel = new ZaldeZa.Core.LabelControl();
            this.FlickRight = new System.Windows.Forms.Button();
            this.MonthButtonMonth = new ZaldeZa.Core.ImageButtonControl();
            this.DayButtonMonth = new ZaldeZa.Core.ImageButtonControl();
            this.CalendarTypePanel = new System.Windows.Forms.Panel();
            this.ButtonDayList = new ZaldeZa.Core.ToggleImageControl();
            this.ButtonWeekList = new ZaldeZa.Core.ToggleImageControl();
            this.ButtonMonthList = new ZaldeZa.Core.ToggleImageControl();
            this.ButtonLeftArrow = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonRightArrow = new ZaldeZa.Core.ImageButtonControl();
            this.MovePanel = new System.Windows.Forms.Panel();
            this.ButtonNextList = new ZaldeZa.Core.ImageButtonControl();
            this.ButtonPreList = new ZaldeZa.Core.ImageButtonControl();
            this.MonthlyCalendar = new ZaldeZa.Innovator.MonthlyCalendar();
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
            this.CalendarList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MonthButtonMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DayButtonMonth)).BeginInit();
            this.CalendarTypePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDayList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonWeekList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMonthList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonLeftArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonRightArrow)).BeginInit();
            this.MovePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonNextList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPreList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonthlyCalendar)).BeginInit();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseButton.Location = new System.Drawing.Point(105, 123);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(100, 50);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.TabStop = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // FlickLeft
            // 
            this.FlickLeft.Location = new System.Drawing.Point(3, 448);
            this.FlickLeft.Name = "FlickLeft";
            this.FlickLeft.Size = new System.Drawing.Size(75, 23);
            this.FlickLeft.TabIndex = 4;
            this.FlickLeft.Text = "左フリック";
            this.FlickLeft.UseVisualStyleBackColor = true;
            this.FlickLeft.Visible = false;
            this.FlickLeft.Click += new System.EventHandler(this.Flick_Click);
            // 
            // LogText
            // 
            this.LogText.Location = new System.Drawing.Point(3, 3);
            this.LogText.Multiline = true;
            this.LogText.Name = "LogText";
            this.LogText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.LogText.Size = new System.Drawing.Size(171, 415);
            this.LogText.TabIndex = 6;
            this.LogText.Visible = false;
            // 
            // CalendarList
            // 
            this.CalendarList.Controls.Add(this.DailyList);
            this.CalendarList.Controls.Add(this.DateLabel);
            this.CalendarList.Location = new System.Drawing.Point(279, 183);
            this.CalendarList.Name = "CalendarList";
            this.CalendarList.Size = new System.Drawing.Size(371, 236);
            this.CalendarList.TabIndex = 8;
            // 
            // DailyList
            // 
            this.DailyList.AutoScroll = true;
            this.DailyList.AutoScrollMinSize = new System.Drawing.Size(400, 800);
            this.DailyList.AutoSize = true;
            this.DailyList.BackColor = System.Drawing.Color.White;
            this.DailyList.DayListTimeFormat = null;
            this.DailyList.DayWordColor = null;
            this.DailyList.DayWordFont = null;
            this.DailyList.DayWordLeftMargin = 0;
            this.DailyList.DayWordSize = 0;
            this.DailyList.DayWordsMargin = 0;
            this.DailyList.DayWordTopMargin = 0;
            this.DailyList.EditIcon = null;
            this.DailyList.EditIconLeftMargin = 0;
            this.DailyList.IconImage = null;
            this.DailyList.IconImageLeftMargin = 0;
            this.DailyList.IconImageTopMargin = 0;
            this.DailyList.InitHeight = 0;
            this.DailyList.ListRowHeight = 100;
            this.DailyList.Location = new System.Drawing.Point(86, 111);
            this.DailyList.MaximumSize = new System.Drawing.Size(400, 800);
            this.DailyList.MonthListTimeFormat = null;
            this.DailyList.Name = "DailyList";
            this.DailyList.ScrollBarMagin = 0;
            this.DailyList.SelectedAreaColorARGB = "0 ,0 ,0 ,0";
            this.DailyList.Size = new System.Drawing.Size(200, 100);
            this.DailyList.TabIndex = 7;
            // 
            // DateLabel
            // 
            this.DateLabel.AutoSize = true;
            this.DateLabel.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DateLabel.ForeColor = System.Drawing.Color.White;
            this.DateLabel.Location = new System.Drawing.Point(20, 4);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(129, 19);
            this.DateLabel.TabIndex = 8;
            this.DateLabel.Text = "labelControl1";
            this.DateLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // FlickRight
            // 
            this.FlickRight.Location = new System.Drawing.Point(3, 477);
            this.FlickRight.Name = "FlickRight";
            this.FlickRight.Size = new System.Drawing.Size(75, 23);
            this.FlickRight.TabIndex = 9;
            this.FlickRight.Text = "右フリック";
            this.FlickRight.UseVisualStyleBackColor = true;
            this.FlickRight.Visible = false;
            this.FlickRight.Click += new System.EventHandler(this.FlickRight_Click);
            // 
            // MonthButtonMonth
            // 
            this.MonthButtonMonth.BackColor = System.Drawing.Color.Transparent;
            this.MonthButtonMonth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MonthButtonMonth.Location = new System.Drawing.Point(51, 10);
            this.MonthButtonMonth.Name = "MonthButtonMonth";
            this.MonthButtonMonth.Size = new System.Drawing.Size(37, 33);
            this.MonthButtonMonth.TabIndex = 10;
            this.MonthButtonMonth.TabStop = false;
            // 
            // DayButtonMonth
            // 
            this.DayButtonMonth.BackColor = System.Drawing.Color.Transparent;
            this.DayButtonMonth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DayButtonMonth.Location = new System.Drawing.Point(5, 9);
            this.DayButtonMonth.Name = "DayButtonMonth";
            this.DayButtonMonth.Size = new System.Drawing.Size(40, 37);
            this.DayButtonMonth.TabIndex = 13;
            this.DayButtonMonth.TabStop = false;
            this.DayButtonMonth.Click += new System.EventHandler(this.ButtonMonth_Click);
            // 
            // CalendarTypePanel
            // 
            this.CalendarTypePanel.Controls.Add(this.ButtonDayList);
            this.CalendarTypePanel.Controls.Add(this.ButtonWeekList);
            this.CalendarTypePanel.Controls.Add(this.ButtonMonthList);
            this.CalendarTypePanel.Location = new System.Drawing.Point(458, 425);
            this.CalendarTypePanel.Name = "CalendarTypePanel";
            this.CalendarTypePanel.Size = new System.Drawing.Size(149, 58);
            this.CalendarTypePanel.TabIndex = 14;
            // 
            // ButtonDayList
            // 
            this.ButtonDayList.BackColor = System.Drawing.Color.Transparent;
            this.ButtonDayList.Checked = false;
            this.ButtonDayList.CheckedImage = null;
            this.ButtonDayList.HoverImage = null;
            this.ButtonDayList.Location = new System.Drawing.Point(3, 10);
            this.ButtonDayList.Name = "ButtonDayList";
            this.ButtonDayList.NormalImage = null;
            this.ButtonDayList.Size = new System.Drawing.Size(31, 36);
            this.ButtonDayList.TabIndex = 0;
            this.ButtonDayList.TabStop = false;
            this.ButtonDayList.Click += new System.EventHandler(this.ButtonDayList_Click);
            // 
            // ButtonWeekList
            // 
            this.ButtonWeekList.BackColor = System.Drawing.Color.Transparent;
            this.ButtonWeekList.Checked = false;
            this.ButtonWeekList.CheckedImage = null;
            this.ButtonWeekList.HoverImage = null;
            this.ButtonWeekList.Location = new System.Drawing.Point(50, 10);
            this.ButtonWeekList.Name = "ButtonWeekList";
            this.ButtonWeekList.NormalImage = null;
            this.ButtonWeekList.Size = new System.Drawing.Size(43, 36);
            this.ButtonWeekList.TabIndex = 1;
            this.ButtonWeekList.TabStop = false;
            this.ButtonWeekList.Click += new System.EventHandler(this.ButtonWeekList_Click);
            // 
            // ButtonMonthList
            // 
            this.ButtonMonthList.BackColor = System.Drawing.Color.Transparent;
            this.ButtonMonthList.Checked = false;
            this.ButtonMonthList.CheckedImage = null;
            this.ButtonMonthList.HoverImage = null;
            this.ButtonMonthList.Location = new System.Drawing.Point(99, 10);
            this.ButtonMonthList.Name = "ButtonMonthList";
            this.ButtonMonthList.NormalImage = null;
            this.ButtonMonthList.Size = new System.Drawing.Size(37, 36);
            this.ButtonMonthList.TabIndex = 2;
            this.ButtonMonthList.TabStop = false;
            this.ButtonMonthList.Click += new System.EventHandler(this.ButtonMonthList_Click);
            // 
            // ButtonLeftArrow
            // 
            this.ButtonLeftArrow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonLeftArrow.Location = new System.Drawing.Point(252, 70);
            this.ButtonLeftArrow.Name = "ButtonLeftArrow";
            this.ButtonLeftArrow.Size = new System.Drawing.Size(72, 73);
            this.ButtonLeftArrow.TabIndex = 15;
            this.ButtonLeftArrow.TabStop = false;
            this.ButtonLeftArrow.Click += new System.EventHandler(this.ButtonLeftArrow_Click);
            // 
            // ButtonRightArrow
            // 
            this.ButtonRightArrow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonRightArrow.Location = new System.Drawing.Point(365, 70);
            this.ButtonRightArrow.Name = "ButtonRightArrow";
            this.ButtonRightArrow.Size = new System.Drawing.Size(63, 73);
            this.ButtonRightArrow.TabIndex = 16;
            this.ButtonRightArrow.TabStop = false;
            this.ButtonRightArrow.Click += new System.EventHandler(this.ButtonRightArrow_Click);
            // 
            // MovePanel
            // 
            this.MovePanel.Controls.Add(this.ButtonNextList);
            this.MovePanel.Controls.Add(this.ButtonPreList);
            this.MovePanel.Controls.Add(this.DayButtonMonth);
            this.MovePanel.Controls.Add(this.MonthButtonMonth);
            this.MovePanel.Location = new System.Drawing.Point(242, 425);
            this.MovePanel.Name = "MovePanel";
            this.MovePanel.Size = new System.Drawing.Size(186, 58);
            this.MovePanel.TabIndex = 17;
            // 
            // ButtonNextList
            // 
            this.ButtonNextList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonNextList.Location = new System.Drawing.Point(135, 10);
            this.ButtonNextList.Name = "ButtonNextList";
            this.ButtonNextList.Size = new System.Drawing.Size(28, 33);
            this.ButtonNextList.TabIndex = 15;
            this.ButtonNextList.TabStop = false;
            this.ButtonNextList.Click += new System.EventHandler(this.ButtonRightArrow_Click);
            // 
            // ButtonPreList
            // 
            this.ButtonPreList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonPreList.Location = new System.Drawing.Point(95, 10);
            this.ButtonPreList.Name = "ButtonPreList";
            this.ButtonPreList.Size = new System.Drawing.Size(23, 33);
            this.ButtonPreList.TabIndex = 14;
            this.ButtonPreList.TabStop = false;
            this.ButtonPreList.Click += new System.EventHandler(this.ButtonLeftArrow_Click);
            // 
            // MonthlyCalendar
            // 
            this.MonthlyCalendar.AcceleRate = 0;
            this.MonthlyCalendar.BackColor = System.Drawing.Color.Transparent;
            this.MonthlyCalendar.BetweenCalendarMargin = 150;
            this.MonthlyCalendar.BorderColor = null;
            this.MonthlyCalendar.BorderLeftMargin = 0;
            this.MonthlyCalendar.BorderTopMargin = 0;
            this.MonthlyCalendar.CalendarTop = 0;
            this.MonthlyCalendar.DaysHeightMargin = 64;
            this.MonthlyCalendar.DaysLeft = 36;
            this.MonthlyCalendar.DaysTop = 83;
            this.MonthlyCalendar.DaysWidthMargin = 56;
            this.MonthlyCalendar.DayWordColor = null;
            this.MonthlyCalendar.DayWordFont = null;
            this.MonthlyCalendar.DayWordSize = 0;
            this.MonthlyCalendar.FlickMaxAmount = 0;
            this.MonthlyCalendar.IconImage = null;
            this.MonthlyCalendar.IconImageLeftMargin = 0;
            this.MonthlyCalendar.IconImageTopMargin = 0;
            this.MonthlyCalendar.InitDate = null;
            this.MonthlyCalendar.isInit = false;
            this.MonthlyCalendar.Location = new System.Drawing.Point(105, 216);
            this.MonthlyCalendar.MonthlyBackgroundImage = null;
            this.MonthlyCalendar.MonthWordColor = null;
            this.MonthlyCalendar.MonthWordFont = null;
            this.MonthlyCalendar.MonthWordLeft = 0;
            this.MonthlyCalendar.MonthWordSize = 0;
            this.MonthlyCalendar.MonthWordTop = 0;
            this.MonthlyCalendar.Name = "MonthlyCalendar";
            this.MonthlyCalendar.OtherMonthDayWordColor = null;
            this.MonthlyCalendar.SelectAreaHeight = 0;
            this.MonthlyCalendar.SelectAreaLeft = 0;
            this.MonthlyCalendar.SelectAreaTop = 0;
            this.MonthlyCalendar.SelectAreaWidth = 0;
            this.MonthlyCalendar.SelectedAreaColorARGB = "0 ,0 ,0 ,0";
            this.MonthlyCalendar.ShadowHeight = 0;
            this.MonthlyCalendar.ShadowLeft = 0;
            this.MonthlyCalendar.ShadowTop = 0;
            this.MonthlyCalendar.ShadowWidth = 0;
            this.MonthlyCalendar.Size = new System.Drawing.Size(114, 93);
            this.MonthlyCalendar.TabIndex = 3;
            this.MonthlyCalendar.TabStop = false;
            this.MonthlyCalendar.TodayAreaBorderColorARGB = "0 ,0 ,0 ,0";
            this.MonthlyCalendar.TodayAreaBorderSize = 0;
            // 
            // NoteCalendarBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ButtonRightArrow);
            this.Controls.Add(this.ButtonLeftArrow);
            this.Controls.Add(this.CalendarList);
            this.Controls.Add(this.FlickRight);
            this.Controls.Add(this.LogText);
            this.Controls.Add(this.FlickLeft);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.MonthlyCalendar);
            this.Controls.Add(this.MovePanel);
            this.Controls.Add(this.CalendarTypePanel);
            this.Name = "NoteCalendarBoard";
            this.Size = new System.Drawing.Size(1280, 600);
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
            this.CalendarList.ResumeLayout(false);
            this.CalendarList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MonthButtonMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DayButtonMonth)).EndInit();
            this.CalendarTypePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonDayList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonWeekList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMonthList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonLeftArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonRightArrow)).EndInit();
            this.MovePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonNextList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPreList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonthlyCalendar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private ImageButtonControl CloseButton;
        private MonthlyCalendar MonthlyCalendar;
        private System.Windows.Forms.Button FlickLeft;
        private System.Windows.Forms.TextBox LogText;
        private CalendarList DailyList;
        private System.Windows.Forms.Panel CalendarList;
        private LabelControl DateLabel;
        private System.Windows.Forms.Button FlickRight;
        private ImageButtonControl MonthButtonMonth;
        private ImageButtonControl DayButtonMonth;
        private System.Windows.Forms.Panel CalendarTypePanel;
        private ToggleImageControl ButtonMonthList;
        private ToggleImageControl ButtonWeekList;
        private ToggleImageControl ButtonDayList;
        private ImageButtonControl ButtonLeftArrow;
        private ImageButtonControl ButtonRightArrow;
        private System.Windows.Forms.Panel MovePanel;
        private ImageButtonControl ButtonNextList;
        private ImageButtonControl ButtonPreList;
    }
}
