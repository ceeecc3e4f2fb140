/*
 * Shows a monthly calendar and, once a date in it is clicked, a list of entries for the day, week
 * or month around that date. displayType records which view is active, and the arrow buttons and
 * flick handlers branch on it. Clicking a calendar date sets selectedDate and switches to the day
 * list. The list-mode buttons and paging rebuild DailyList from selectedDate, and the month button
 * returns to the calendar at selectedDate's month. Clicking an entry in the list puts its path, id
 * and title into Session and closes the board.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Data.SQLite;

using ZaldeZa.Core;

namespace ZaldeZa.Innovator
{
	/// <summary>
	/// メモKCのカレンダー画面を表示するボード
	/// </summary>
    public partial class NoteCalendarBoard : Board
    {
        #region private field
        /// <summary>
        /// CALENDAR_TYPE means the monthly calendar is showing. The three LIST_TYPE values decide
        /// which CalendarList builder and paging method the arrow buttons call.
        /// </summary>
        private const int CALENDAR_TYPE = 3;
        private const int LIST_TYPE_DAY = 0;
        private const int LIST_TYPE_WEEK = 1;
        private const int LIST_TYPE_MONTH = 2;
        /// <summary>
        /// Set only by a calendar date click or by a paging step that moved. The list and
        /// month-return buttons become visible only after the date click has set it.
        /// </summary>
        private DateTime selectedDate;
        private int displayType = CALENDAR_TYPE; 

        #endregion


				/// <summary>
				/// コンストラクタ
				/// </summary>
		public NoteCalendarBoard()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Event handlers are attached here, after base.OnLoad, and the list-side controls are
		/// hidden so the board always starts in calendar mode.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

            // With no Session, an empty string is passed on as InitDate.
            String currentDate = "";
            if ((this.Session != null))
            {
                currentDate = this.Session.GetData("CURRENT_DATE");
            }

            MonthlyCalendar.InitDate = currentDate;
            MonthlyCalendar.SetLog(LogText);
            MonthlyCalendar.ClickMonthly += new ZaldeZa.Innovator.MonthlyCalendar.ClickMonthlyEventHandler(MonthlyCalendar_ClickMonthly);
            DailyList.ClickDay += new CalendarList.ClickDayEventHandler(DailyList_ClickDay);
            DailyList.SetLog(LogText);
            MonthlyCalendar.FlickStart += new EventHandler(MonthlyCalendar_FlickStart);
            MonthlyCalendar.FlickEnd += new EventHandler(MonthlyCalendar_FlickEnd);

            // The list panel, the return button, the list-type panel and the paging panel stay
            // hidden until MonthlyCalendar_ClickMonthly shows them.
            CalendarList.Visible = false;
            DayButtonMonth.Visible = false;
            DailyList.SetDateLabel(DateLabel);
            this.CalendarTypePanel.Visible = false;
            MovePanel.Visible = false;
            displayType = CALENDAR_TYPE;
		}

        /// <summary>
        /// MonthlyCalendarコンポーネントのFlickEndイベント
        /// カレンダー月間コントロールのフリックが終了したタイミングでボタン類を表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MonthlyCalendar_FlickEnd(object sender, EventArgs e)
        {
            // Only calendar-mode buttons are toggled around a flick. In list modes the guard stops
            // a late FlickEnd from bringing back MonthButtonMonth, which the list view keeps
            // hidden.
            if (displayType != CALENDAR_TYPE)
            {
                return;
            }
            this.CloseButton.Visible = true;
            this.MonthButtonMonth.Visible = true;
            this.ButtonRightArrow.Visible = true;
            this.ButtonLeftArrow.Visible = true;
        }


        /// <summary>
        /// MonthlyCalendarコンポーネントのFlickStartイベント
        /// カレンダー月間コントロールのフリックが開始したタイミングでボタン類を非表示にする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MonthlyCalendar_FlickStart(object sender, EventArgs e)
        {
            if (displayType != CALENDAR_TYPE)
            {
                return;
            }
            this.CloseButton.Visible = false;
            this.MonthButtonMonth.Visible = false;
            this.ButtonRightArrow.Visible = false;
            this.ButtonLeftArrow.Visible = false;
        }

        
        /// <summary>
        /// CalendarListコンポーネントのClickDayイベント
        /// 一覧から選択されたファイルを開く。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DailyList_ClickDay(object sender, CalendarList.ClickDayEventArgs args)
        {
            // The board may have been opened without a session. A new BoardSession is created so
            // the chosen entry can still be handed over when the board closes.
            if ((null == this.Session))
            {
                this.Session = new BoardSession();
            }
            // These three keys carry the chosen entry's path, id and title out of the board.
            this.Session.SetData("FROM_CALENDAR_FILE_PATH", args.FilePath);
            this.Session.SetData("FROM_CALENDAR_FILE_ID", args.Info.Id);
            this.Session.SetData("FROM_CALENDAR_FILE_TITLE", args.Info.Title);
            // The list-type toggles are reset to the day list before the board closes.
            this.ButtonDayList.Checked = true;
            this.ButtonMonthList.Checked = false;
            this.ButtonWeekList.Checked = false;
            this.Close();
        }
      

        /// <summary>
        /// MonthlyCalendarコンポーネントのClickMonthlyイベント
        /// カレンダー上からクリックされた日付のページ一覧を表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void MonthlyCalendar_ClickMonthly(object sender, ZaldeZa.Innovator.MonthlyCalendar.ClickMonthlyEventArgs args)
        {
            // DateTime.Parse uses the current culture and throws FormatException if the text is
            // not a date.
            this.selectedDate = DateTime.Parse(args.SelectedDate);
            MonthlyCalendar.Visible = false;
            this.CalendarList.Visible = true;
			this.DailyList.Visible = true;
            // The calls run in this order so the date label and close button end up above the list
            // inside the same stacking.
            this.DailyList.BringToFront();
			this.DateLabel.BringToFront();
			this.CloseButton.BringToFront();
            DateLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // "ddd" gives the abbreviated weekday name of the current culture, shown in
            // parentheses after the Japanese-style date.
            DateLabel.Text = this.selectedDate.ToString("yyyy年MM月dd日(ddd)");
            this.DailyList.CreateDailyList(this.selectedDate);
            this.MonthButtonMonth.Visible = false;
            this.DayButtonMonth.Visible = true;
            this.CalendarTypePanel.Visible = true;
            MovePanel.Visible = true;
            // Every calendar click starts in the day list, and the day and week toggles are made
            // visible again here. The week and month list handlers hide them, and this is the only
            // place they are shown again.
            ButtonDayList.Checked = true;
            ButtonMonthList.Checked = false;
            ButtonWeekList.Checked = false;
            ButtonDayList.Visible = true;
            ButtonWeekList.Visible = true;
            // Set last, so the arrow buttons page by day from now on.
            displayType = LIST_TYPE_DAY;
        }
        #region Button Event
        void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Wired to the hidden FlickLeft button. It passes false, as the left arrow does, and then
        /// starts the flick animation.
        /// </summary>
        void Flick_Click(object sender, EventArgs e)
        {
            MonthlyCalendar.SetFlickDirection(false);
            MonthlyCalendar.Flickstart();
        }

        private void DailyCalendar_Paint(object sender, PaintEventArgs e)
        {

        }

        private void FlickRight_Click(object sender, EventArgs e)
        {
            // Passes true, as the right arrow does, before starting the flick.
            MonthlyCalendar.SetFlickDirection(true);
            MonthlyCalendar.Flickstart();
        }

        #endregion

        /// <summary>
        /// ページ一覧表示から月間カレンダーの表示へ。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonMonth_Click(object sender, EventArgs e)
        {
            CalendarList.Visible = false;
            MonthlyCalendar.Visible = true;
            MonthButtonMonth.Visible = true;
            DayButtonMonth.Visible = false;
            CalendarTypePanel.Visible = false;
            MovePanel.Visible = false;
            displayType = CALENDAR_TYPE;
            // isInit and InitDate are reset before CreateCalendarImage so the calendar redraws at
            // the selected month. The "yyyy-MM" form drops the day.
            MonthlyCalendar.isInit = false;
            MonthlyCalendar.InitDate = selectedDate.ToString("yyyy-MM");
            MonthlyCalendar.CreateCalendarImage();
        }
        /// <summary>
        /// 一覧表示を日間に。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonDayList_Click(object sender, EventArgs e)
        {
            // This changes only the list contents. The toggles' visibility is left as it is.
            displayType = LIST_TYPE_DAY;
            DailyList.CreateDailyList(selectedDate);
        }
        /// <summary>
        /// 一覧表示を週間に。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonWeekList_Click(object sender, EventArgs e)
        {
            displayType = LIST_TYPE_WEEK;
            // Only the month toggle stays usable after switching to the week list.
            ButtonDayList.Visible = false;
            DailyList.CreateWeekList(selectedDate);
        }
        /// <summary>
        /// 一覧表示を月間に。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonMonthList_Click(object sender, EventArgs e)
        {
            displayType = LIST_TYPE_MONTH;
            // After this only the month toggle remains visible, until a calendar date is clicked
            // again.
            ButtonDayList.Visible = false;
            ButtonWeekList.Visible = false;
            DailyList.CreateMonthList(selectedDate);
        }
        /// <summary>
        /// カレンダー表示を右にスクロール、もしくは現在の表示を次の日付（週、月）に。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonRightArrow_Click(object sender, EventArgs e)
        {
            
            // ButtonNextList shares this handler, so both go forward. In calendar mode they start
            // a flick toward the next month; in list modes they page the list.
            if (displayType == CALENDAR_TYPE)
            {
                MonthlyCalendar.SetFlickDirection(true);
                MonthlyCalendar.Flickstart();
            }
            else if(displayType == LIST_TYPE_DAY)
            {
                // Each paging method returns the new date, or new DateTime(1, 1, 1) when there is
                // nowhere to move.
                DateTime result = this.DailyList.PagingDayList(selectedDate, true);
                // When the result equals that sentinel, selectedDate and the shown list are left
                // unchanged. Otherwise the same list kind is rebuilt at the returned date.
                if (!result.Equals(new DateTime(1, 1, 1)))
                {
                    this.selectedDate = result;
                    this.DailyList.CreateDailyList(selectedDate);
                }
            }
            else if (displayType == LIST_TYPE_WEEK)
            {
                // The same sentinel check as the day branch, paging one week with the week
                // builder.
                DateTime result = this.DailyList.PagingWeekList(selectedDate, true);
                if (!result.Equals(new DateTime(1, 1, 1)))
                {
                    this.selectedDate = result;
                    this.DailyList.CreateWeekList(selectedDate);
                }
            }
            else if (displayType == LIST_TYPE_MONTH)
            {
                // The same sentinel check, paging one month with the month builder.
                DateTime result = this.DailyList.PagingMonthList(selectedDate, true);
                if (!result.Equals(new DateTime(1, 1, 1)))
                {
                    this.selectedDate = result;
                    this.DailyList.CreateMonthList(selectedDate);
                }
            }
        }
        /// <summary>
        /// カレンダー表示を左にスクロール、もしくは現在の表示を前の日付（週、月）に。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonLeftArrow_Click(object sender, EventArgs e)
        {
            // The mirror of ButtonRightArrow_Click with false as the direction. ButtonPreList
            // shares this handler.
            if (displayType == CALENDAR_TYPE)
            {
                MonthlyCalendar.SetFlickDirection(false);
                MonthlyCalendar.Flickstart();
            }
            else if(displayType == LIST_TYPE_DAY)
            {
                // It steps backward and keeps selectedDate unless the sentinel DateTime(1, 1, 1)
                // comes back.
                DateTime result = this.DailyList.PagingDayList(selectedDate, false);
                if (!result.Equals(new DateTime(1, 1, 1)))
                {
                    this.selectedDate = result;
                    this.DailyList.CreateDailyList(selectedDate);
                }
            }
            else if (displayType == LIST_TYPE_WEEK)
            {
                // A backward week step, rebuilt with the week builder only when the date actually
                // moved.
                DateTime result = this.DailyList.PagingWeekList(selectedDate, false);
                if (!result.Equals(new DateTime(1, 1, 1)))
                {
                    this.selectedDate = result;
                    this.DailyList.CreateWeekList(selectedDate);
                }
            }
            else if(displayType == LIST_TYPE_MONTH)
            {
                // A backward month step, following the same sentinel rule as the other list modes.
                DateTime result = this.DailyList.PagingMonthList(selectedDate, false);
                if (!result.Equals(new DateTime(1, 1, 1)))
                {
                    this.selectedDate = result;
                    this.DailyList.CreateMonthList(selectedDate);
                }
            }
        }
    }
}
