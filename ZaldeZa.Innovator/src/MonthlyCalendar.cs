/*
 * Draws a strip of five month calendars side by side: the two months before, the center month and
 * the two after. The strip scrolls horizontally on a touch flick or on a click beside the grid,
 * and a click on a current-month day that has notes raises ClickMonthly. When the control is
 * created it reads notes through NoteDataManager from note.db under the roaming application data
 * folder and groups them by creation month. The first paint parses InitDate into target and calls
 * CreateCalendarImage, which clones the background image once per month, draws each month's title,
 * grid, day numbers, today fill and note icons, then greys the four side months. A 10 ms timer
 * moves the strip by AcceleRate per tick; once the offset passes FlickMaxAmount the center month
 * moves by one and every image is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using System.ComponentModel;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using ZaldeZa.Core;

namespace ZaldeZa.Innovator
{
    /// <summary>
    /// A PictureBox whose painting is driven entirely by the cached month images and the
    /// designer-set layout properties below.
    /// </summary>
    public class MonthlyCalendar : PictureBox
    {
        /// <summary>
        /// クリックイベントのデリゲート
        /// </summary>
        public delegate void ClickMonthlyEventHandler(object sender, ClickMonthlyEventArgs args);

        #region PropDesc

        /// <summary>
        /// The day number for grid cell (i, j) is drawn at (DaysLeft + j * DaysWidthMargin, DaysTop
        /// + i * DaysHeightMargin), inside each month image. This text grid is separate from the
        /// select-area grid used for borders, hit testing and highlights, so the two must be set to
        /// line up.
        /// </summary>
        [Category("Appearance"),
         Description("日の文字のトップの位置")]
        public int DaysTop { get; set; }

        [Category("Appearance"),
         Description("日の文字のレフトの位置")]
        public int DaysLeft { get; set; }

        [Category("Appearance"),
         Description("日の文字の文字間の幅")]
        public int DaysWidthMargin { get; set; }

        [Category("Appearance"),
         Description("日の文字の文字間の高さ")]
        public int DaysHeightMargin { get; set; }

        [Category("Appearance"),
         Description("カレンダー間の距離")]
        public int BetweenCalendarMargin { get; set; }

        /// <summary>
        /// The Shadow values give the rectangle that FillGrayFilter paints over each side month's
        /// image, in that image's own pixel coordinates.
        /// </summary>
        [Category("Appearance"),
         Description("カレンダーの影のトップの位置")]
        public int ShadowTop { get; set; }

        [Category("Appearance"),
         Description("カレンダーの影のレフトの位置")]
        public int ShadowLeft { get; set; }

        [Category("Appearance"),
         Description("カレンダーの影の幅")]
        public int ShadowWidth { get; set; }

        [Category("Appearance"),
         Description("カレンダーの影の高さ")]
        public int ShadowHeight { get; set; }

        /// <summary>
        /// SelectAreaTop and SelectAreaLeft are in control coordinates and are used for mouse hit
        /// testing and the hover outline. SelectAreaWidth and SelectAreaHeight also size the cells
        /// drawn inside each image. The grid is 7 cells wide and 6 cells high.
        /// </summary>
        [Category("Appearance"),
         Description("選択領域のトップの位置")]
        public int SelectAreaTop { get; set; }

        [Category("Appearance"),
         Description("選択領域のレフトの位置")]
        public int SelectAreaLeft { get; set; }

        [Category("Appearance"),
         Description("選択領域の幅")]
        public int SelectAreaWidth { get; set; }

        [Category("Appearance"),
         Description("選択領域の高さ")]
        public int SelectAreaHeight { get; set; }

        /// <summary>
        /// Origin, inside the image, of the ruled lines and of today's filled cell.
        /// </summary>
        [Category("Appearance"),
         Description("罫線の書き込むトップの位置")]
        public int BorderTopMargin { get; set; }

        [Category("Appearance"),
         Description("罫線を書き込むレフトの位置")]
        public int BorderLeftMargin { get; set; }

        /// <summary>
        /// Parsed with ColorTranslator.FromHtml at draw time, so it takes an HTML color string or a
        /// known color name. DayWordColor, OtherMonthDayWordColor and MonthWordColor are read the
        /// same way.
        /// </summary>
        [Category("Appearance"),
         Description("罫線の色")]
        public string BorderColor { get; set; }

        /// <summary>
        /// Every month image is a clone of this image. When it is null, CreateCalendarImage returns
        /// at once and OnPaint draws only the base control. Its width also sets the horizontal
        /// spacing of the five images.
        /// </summary>
        [Category("Appearance"),
         Description("背景画像")]
        public Image MonthlyBackgroundImage { get; set; }

        /// <summary>
        /// Vertical position in the control at which all five month images are drawn.
        /// </summary>
        [Category("Appearance"),
         Description("カレンダーのトップの位置")]
        public int CalendarTop { get; set; }

        [Category("Appearance"),
         Description("データアイコンの画像")]
        public Image IconImage { get; set; }

        [Category("Appearance"),
         Description("データアイコンのトップの位置")]
        public int IconImageTopMargin { get; set; }

        [Category("Appearance"),
         Description("データアイコンのレフトの位置")]
        public int IconImageLeftMargin { get; set; }

        /// <summary>
        /// Parsed with DateTime.Parse on the first paint while isInit is false; a value it cannot
        /// parse throws there.
        /// </summary>
        [Category("Appearance"),
         Description("初期の日付")]
        public string InitDate { get; set; }

        [Category("Appearance"),
         Description("日の文字のサイズ")]
        public int DayWordSize { get; set; }

        [Category("Appearance"),
         Description("日の文字のフォント")]
        public string DayWordFont { get; set; }

        [Category("Appearance"),
         Description("当月の日の文字の色")]
        public string DayWordColor { get; set; }

        [Category("Appearance"),
         Description("当月以外の日の文字の色")]
        public string OtherMonthDayWordColor { get; set; }

        [Category("Appearance"),
         Description("月の文字のサイズ")]
        public int MonthWordSize { get; set; }

        [Category("Appearance"),
         Description("月の文字のフォント")]
        public string MonthWordFont { get; set; }

        [Category("Appearance"),
         Description("月の文字の色")]
        public string MonthWordColor { get; set; }

        [Category("Appearance"),
         Description("月の文字のトップの位置")]
        public int MonthWordTop { get; set; }

        [Category("Appearance"),
         Description("月の文字のレフトの位置")]
        public int MonthWordLeft { get; set; }

        /// <summary>
        /// 選択エリアの色
        /// </summary>
        [Category("Appearance"),
         Description("選択エリアの色")]
        public string SelectedAreaColorARGB
        {
            get
            {
                // Produces "A ,R ,G ,B". The setter can read this back because it splits on commas
                // and trims each part.
                return selectAlpha + " ," + selectRed + 
                    " ," + selectGreen + " ," + selectBlue;
            }

            set
            {
                // Expects at least four comma-separated integers in alpha, red, green, blue order,
                // for example "128, 0, 120, 215". Fewer parts or non-numeric parts throw.
                // DrawCalendarDay uses this color to fill today's cell.
                string[] command = value.Split(',');
                selectAlpha = int.Parse(command[0].Trim());
                selectRed = int.Parse(command[1].Trim());
                selectGreen = int.Parse(command[2].Trim());
                selectBlue = int.Parse(command[3].Trim());
            }
        }

        /// <summary>
        /// フリックの移動量
        /// </summary>
        [Category("Appearance"),
         Description("フリックの移動量")]
        public int AcceleRate { get; set; }

        /// <summary>
        /// フリックの最大値
        /// </summary>
        [Category("Appearance"),
         Description("フリックの最大値")]
        public int FlickMaxAmount { get; set; }

        /// <summary>
        /// Serves as the designer DefaultValue and, through ColorTranslator.FromHtml, as the value
        /// the constructor assigns.
        /// </summary>
        private const string DEFAULT_LOCK_COLOR = "Black";
        [Category("Appearance"),
         Description("ロックの際に使用する色"),
         DefaultValue(typeof(Color), DEFAULT_LOCK_COLOR)]
        public Color LockColor { get; set; }

        /// <summary>
        /// The grey overlay's alpha is (int)(255.0 * Opacity); the default 0.25 gives 63. Values
        /// outside 0 to 1 give an alpha outside 0 to 255, which Color.FromArgb rejects.
        /// </summary>
        private const double DEFAULT_OPACITY = 0.25;
        [Category("Appearance"),
         Description("ロックの際の不透過率"),
         DefaultValue(DEFAULT_OPACITY)]
        public double Opacity { get; set; }

        /// <summary>
        /// 今日のエリアの色
        /// </summary>
        [Category("Appearance"),
         Description("今日のエリアの色")]
        public string TodayAreaBorderColorARGB
        {
            get
            {
                return todayAlpha + " ," + todayRed +
                    " ," + todayGreen + " ," + todayBlue;
            }

            set
            {
                // Same format as SelectedAreaColorARGB. OnPaint uses this color, with
                // TodayAreaBorderSize as the pen width, to outline the hovered cell.
                string[] command = value.Split(',');
                todayAlpha = int.Parse(command[0].Trim());
                todayRed = int.Parse(command[1].Trim());
                todayGreen = int.Parse(command[2].Trim());
                todayBlue = int.Parse(command[3].Trim());
            }
        }

        [Category("Appearance"),
         Description("今日のエリアの枠線の太さ")]
        public int TodayAreaBorderSize { get; set; }

        /// <summary>
        /// Set to true after the first non-design paint builds the images. Setting it back to false
        /// makes the next paint parse InitDate again and rebuild everything.
        /// </summary>
        [Category("Appearance"),
         Description("初期化したか")]
        public bool isInit {get;set;}

        #endregion

        #region Event
        /// <summary>
        /// FlickStart fires when Flickstart enables the timer. FlickEnd fires after the month has
        /// shifted and the images have been rebuilt.
        /// </summary>
        public event EventHandler FlickStart;
        public event EventHandler FlickEnd;
        /// <summary>
        /// Raised on a left click over a center-month day that has at least one note.
        /// </summary>
        public event ClickMonthlyEventHandler ClickMonthly;
        #endregion

        /// <summary>
        /// Pixel offset subtracted from every image's x position. It goes negative for a Right
        /// flick (strip moves right, toward the previous month) and positive otherwise, and returns
        /// to 0 when a flick completes.
        /// </summary>
        private int FlickAmount;

        #region SelectColor
        private int selectAlpha;
        private int selectRed;
        private int selectGreen;
        private int selectBlue;
        #endregion

        #region TodayColor
        private int todayAlpha;
        private int todayRed;
        private int todayGreen;
        private int todayBlue;
        #endregion

        #region Cache
        /// <summary>
        /// Six-by-seven day grids for the five months: rows are weeks and columns are weekdays,
        /// starting on Sunday. After building, only centerCalenderDayList is read again, by
        /// OnMouseUp.
        /// </summary>
        private int[,] centerCalenderDayList;
        private int[,] preCalenderDayList;
        private int[,] nextCalenderDayList;
        private int[,] prePreCalenderDayList;
        private int[,] nextNextCalenderDayList;
        /// <summary>
        /// The side months' images, each already greyed. They are redrawn only by
        /// CreateCalendarImage.
        /// </summary>
        private Image preCalendarImage;
        private Image nextCalendarImage;
        private Image prePreCalendarImage;
        private Image nextNextCalendarImage;
        #endregion

        #region NessesaryParts
        /// <summary>
        /// The center month. Only its year and month affect the grids, because CreateDate steps
        /// back to the first of the month.
        /// </summary>
        private DateTime target;
        /// <summary>
        /// Right moves to the previous month; any other value moves to the next month.
        /// </summary>
        private TouchEventComponent.FlickDirection flickDirection;
        private Image calendarImage;
        private TouchEventComponent touchEvent;
        private Timer flickStartTimer;
        #endregion

        /// <summary>
        /// Relative folder under the roaming application data folder that holds DB_FILE_NAME.
        /// </summary>
        private string DIR_PATH = @"ZaldeZa" + '\\' + @"Note" + '\\' + @"Data";
        private string DB_FILE_NAME = @"note.db";

        /// <summary>
        /// Row 0 to 5 and column 0 to 6 of the hovered cell. They change only while the pointer is
        /// inside the grid, so they keep their last value when it leaves.
        /// </summary>
        private int selectAreaRow;
        private int selectAreaColomn;

        /// <summary>
        /// Notes keyed by creation month as "yyyy-MM"; filled once in OnCreateControl.
        /// </summary>
        private Dictionary<string, List<NoteDataInfo>> list;
        /// <summary>
        /// Day numbers of the center month's notes as strings without leading zeros, such as "5".
        /// DrawCalendarDay rebuilds it and OnMouseUp uses it to decide whether a click counts.
        /// </summary>
        private List<string> currentMonthNoteList;

        private TextBox log;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MonthlyCalendar()
        {
            // When DesignMode reports true, nothing below runs, leaving the note list, the timer
            // and the touch handling unset.
            if (DesignMode)
            {
                return;
            }

            currentMonthNoteList = new List<string>();

            LockColor = ColorTranslator.FromHtml(DEFAULT_LOCK_COLOR);
            Opacity = DEFAULT_OPACITY;

            // Calling Start and then setting Enabled to false leaves the timer created but
            // stopped; Flickstart enables it.
            flickStartTimer = new Timer();
            flickStartTimer.Interval = 10;
            flickStartTimer.Tick += FlickStartTimer_Tick;
            flickStartTimer.Start();
            flickStartTimer.Enabled = false;

            // TouchEventComponent receives the control's window messages through WndProc and
            // reports flicks only, which start the same animation as a side click.
            touchEvent = new TouchEventComponent(this);
            touchEvent.Flick += TouchEvent_Flick;
            touchEvent.Mode = TouchEventComponent.TouchMode.FlickOnly;
        }

        protected override void OnCreateControl()
        {
            // Notes are loaded once here, before the first paint, so DrawCalendarDay can look them
            // up by month.
            list = new Dictionary<string, List<NoteDataInfo>>();

            string dirPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                DIR_PATH);

            // ファイル名
            string filePath = Path.Combine(dirPath, DB_FILE_NAME);

            NoteDataManager manager = new NoteDataManager(filePath);

            List<NoteDataInfo> infoList = manager.GetMonthlyData();

            foreach (var info in infoList)
            {
                // A note is grouped under the "yyyy-MM" of its CreateDate, so AddList gathers all
                // notes of one month in one list.
                AddList(info.CreateDate.ToString("yyyy-MM"), info);
            }

            base.OnCreateControl();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Pointer offsets relative to the grid's top-left corner. Cell index is offset divided
            // by cell size: with SelectAreaWidth 40, an x offset of 95 gives column 2. An offset
            // of exactly 0, or the far edge, is outside the test and leaves the selection
            // unchanged.
            int column = e.X - SelectAreaLeft;

            int row = e.Y - SelectAreaTop;

            if (row > 0 && row < SelectAreaHeight * 6
                && column > 0 && column  < SelectAreaWidth * 7)
            {
                selectAreaColomn = column / SelectAreaWidth;
                selectAreaRow = row / SelectAreaHeight;
            }

            // Repaints on every move, so the hover outline follows the pointer.
            Refresh();

            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Clicks are ignored while the flick timer is running.
            if (!flickStartTimer.Enabled)
            {
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                if (e.X > SelectAreaLeft && e.X < SelectAreaLeft + SelectAreaWidth * 7 &&
                    e.Y > SelectAreaTop && e.Y < SelectAreaTop + SelectAreaHeight * 6)
                {
                    // クリック位置の日を取得
                    int day = centerCalenderDayList[selectAreaRow, selectAreaColomn];

                    // 当月以外の日は受付しない
                    if ((day <= 7 || selectAreaRow != 0) &&
                        (day >= 15 || (selectAreaRow != 4 && selectAreaRow != 5)) && currentMonthNoteList.Contains(day.ToString()))
                    {
                        if (ClickMonthly != null)
                        {
                            // The day is appended without padding, so the string looks like
                            // "yyyy-MM-7".
                            ClickMonthlyEventArgs arg = new ClickMonthlyEventArgs(target.ToString("yyyy-MM") + "-" + day);
                            ClickMonthly.Invoke(this, arg);
                        }
                    }
                }
                else if (e.X < SelectAreaLeft)
                {
                    // A click left of the grid moves to the previous month, the same as a Right
                    // flick.
                    flickDirection = TouchEventComponent.FlickDirection.Right;
                    Flickstart();
                }
                else if (e.X > SelectAreaLeft + SelectAreaWidth * 7)
                {
                    // A click right of the grid moves to the next month.
                    flickDirection = TouchEventComponent.FlickDirection.Left;
                    Flickstart();
                }
            }

            base.OnMouseUp(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Each message goes to the touch component before base processing. The null check
            // covers the constructor's early return.
            if (touchEvent != null)
                touchEvent.WndProc(ref m);
            base.WndProc(ref m);
        }

        private void TouchEvent_Flick(object sender, TouchEventComponent.FlickEventArgs e)
        {
            // Sets the direction before calling Flickstart. A flick during a running animation
            // therefore changes the direction the next tick reads.
            flickDirection = e.Direction;

            Flickstart();
        }

        /// <summary>
        /// Each tick moves the offset by AcceleRate and then repaints.
        /// </summary>
        private void FlickStartTimer_Tick(object sender, EventArgs e)
        {
            if (flickDirection == TouchEventComponent.FlickDirection.Right)
            {
                FlickAmount -= AcceleRate;
            }
            else
            {
                FlickAmount += AcceleRate;
            }

            // The test is strictly greater than, so with AcceleRate 20 and FlickMaxAmount 300 the
            // 16th tick (offset 320) completes the flick. The timer then stops, the offset is
            // reset, target moves by one month and the images are rebuilt around the new center.
            if (Math.Abs(FlickAmount) > FlickMaxAmount)
            {
                flickStartTimer.Enabled = false;

                FlickAmount = 0;

                if (flickDirection == TouchEventComponent.FlickDirection.Right)
                {
                    target = target.AddMonths(-1);
                }
                else
                {
                    target = target.AddMonths(1);
                }

                CreateCalendarImage();

                if (FlickEnd != null)
                    FlickEnd(this, EventArgs.Empty);
            }

            Refresh();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (DesignMode)
            {
                base.OnPaint(pe);
                return;
            }

            // The images are first built here rather than in the constructor, so designer-set
            // properties such as InitDate and the background image are in place.
            if (!isInit)
            {
                string init = InitDate;

                target = DateTime.Parse(init);
						
                CreateCalendarImage();
						
                isInit = true;
            }

            // The center image's left edge is Width/2 - W/2, where W is the background width. Each
            // neighbour is shifted by W + BetweenCalendarMargin. With Width 800, W 300 and margin
            // 20 the lefts are -390, -70, 250, 570 and 890, each minus FlickAmount. The center is
            // drawn last, so it sits on top.
            if (MonthlyBackgroundImage != null)
            {
                    pe.Graphics.DrawImage(prePreCalendarImage,
                        Width / 2 -
                        MonthlyBackgroundImage.Width / 2 -
                        BetweenCalendarMargin - MonthlyBackgroundImage.Width -
                        BetweenCalendarMargin - MonthlyBackgroundImage.Width - FlickAmount,
                        CalendarTop);
                pe.Graphics.DrawImage(nextNextCalendarImage,
                    Width / 2 +
                    MonthlyBackgroundImage.Width / 2 +
                    BetweenCalendarMargin + MonthlyBackgroundImage.Width +
                    BetweenCalendarMargin - FlickAmount,
                    CalendarTop);

                pe.Graphics.DrawImage(preCalendarImage,
                    Width / 2 -
                    MonthlyBackgroundImage.Width / 2 - 
                    BetweenCalendarMargin - MonthlyBackgroundImage.Width - FlickAmount,
                    CalendarTop);
                pe.Graphics.DrawImage(nextCalendarImage,
                    Width / 2 + MonthlyBackgroundImage.Width / 2 + BetweenCalendarMargin - FlickAmount,
                    CalendarTop);
                pe.Graphics.DrawImage(calendarImage,
                    Width / 2 - MonthlyBackgroundImage.Width / 2 - FlickAmount,
                    CalendarTop);

                // The hover outline is drawn in control coordinates, not shifted by FlickAmount,
                // and only while no flick is running.
                if (!flickStartTimer.Enabled)
                {
                    pe.Graphics.DrawRectangle(new Pen(
                        Color.FromArgb(todayAlpha, todayRed, todayGreen, todayBlue), TodayAreaBorderSize),
                        new Rectangle(
                        SelectAreaLeft + selectAreaColomn * SelectAreaWidth,
                        SelectAreaTop + selectAreaRow * SelectAreaHeight,
                        SelectAreaWidth, SelectAreaHeight));
                }
            }

            base.OnPaint(pe);
        }

        public void SetLog(TextBox log)
        {
            this.log = log;
        }

        /// <summary>
        /// The four side clones are taken from the center clone before anything is drawn on it, so
        /// each starts as the bare background. The grey filter is applied last, so it covers the
        /// side months' text and icons. The center month must be drawn through CreateCalendar,
        /// because that call rebuilds currentMonthNoteList.
        /// </summary>
        public void CreateCalendarImage()
        {
            if (MonthlyBackgroundImage == null)
            {
                return;
            }

            calendarImage = (Image)MonthlyBackgroundImage.Clone();

            centerCalenderDayList = CreateDate(target.AddMonths(0));

            preCalenderDayList = CreateDate(target.AddMonths(-1));

            nextCalenderDayList = CreateDate(target.AddMonths(1));

            prePreCalenderDayList = CreateDate(target.AddMonths(-2));

            nextNextCalenderDayList = CreateDate(target.AddMonths(2));

            preCalendarImage = (Image)calendarImage.Clone();
            nextCalendarImage = (Image)calendarImage.Clone();
            prePreCalendarImage = (Image)calendarImage.Clone();
            nextNextCalendarImage = (Image)calendarImage.Clone();

            CreateCalendar(prePreCalendarImage, prePreCalenderDayList, -2);

            CreateCalendar(preCalendarImage, preCalenderDayList, -1);

            CreateCalendar(calendarImage, centerCalenderDayList, 0);

            CreateCalendar(nextCalendarImage, nextCalenderDayList, 1);            

            CreateCalendar(nextNextCalendarImage, nextNextCalenderDayList, 2);        

            FillGrayFilter(prePreCalendarImage);
            FillGrayFilter(preCalendarImage);
            FillGrayFilter(nextCalendarImage);
            FillGrayFilter(nextNextCalendarImage);
        }

        /// <summary>
        /// Paints one semi-transparent LockColor rectangle, at the Shadow position and size, onto
        /// the given image.
        /// </summary>
        public void FillGrayFilter(Image calendarImage)
        {
            Graphics g = Graphics.FromImage(calendarImage);
            Brush brush = new SolidBrush(Color.FromArgb((int)(255.0 * Opacity), LockColor));
            g.FillRectangle(brush, new Rectangle(new Point(ShadowLeft, ShadowTop), new Size(ShadowWidth, ShadowHeight)));
            g.Dispose();
        }

        /// <summary>
        /// 強制フリック
        /// </summary>
        public void Flickstart()
        {
            // Does nothing while the timer is running, so FlickStart fires once per animation. The
            // direction must be set before the call: the side clicks and TouchEvent_Flick set
            // flickDirection first.
            if (!flickStartTimer.Enabled)
            {
                if (FlickStart != null)
                    FlickStart(this, EventArgs.Empty);

                flickStartTimer.Enabled = true;
            }
        }

        /// <summary>
        /// フリック方向変更
        /// </summary>
        /// <param name="isLeft"></param>
        public void SetFlickDirection(bool isLeft)
        {
            // true moves to the next month and false to the previous one. The value takes effect
            // on the next Flickstart, or on the next tick if a flick is already running.
            if (isLeft)
            {
                flickDirection = TouchEventComponent.FlickDirection.Left;
            }
            else
            {
                flickDirection = TouchEventComponent.FlickDirection.Right;
            }
        }

        private void AddList(string key, NoteDataInfo info)
        {
            // Creates the month's list on first use and appends to it after that. Duplicate notes
            // are kept.
            if (!list.ContainsKey(key))
            {
                List<NoteDataInfo> howlist = new List<NoteDataInfo>();
                howlist.Add(info);
                list.Add(key, howlist);
            }
            else
            {
                List<NoteDataInfo> howlist = list[key];
                howlist.Add(info);
            }
        }


        /// <summary>
        /// Draws the title first, then the grid, into the same image.
        /// </summary>
        private void CreateCalendar(Image calendarImage, int[,] list, int monthDistance)
        {
            DrawCalendarMonth(calendarImage, monthDistance);

            DrawCalendarDay(calendarImage, list, monthDistance);
        }

        private void DrawCalendarMonth(Image calendarImage, int monthDistance)
        {
            Graphics g = Graphics.FromImage(calendarImage);

            g.TextRenderingHint = TextRenderingHint.AntiAlias;

            string wordMonth;

            // The title is the year and month in "yyyy年M月 " form, followed by the abbreviated
            // English month name from the en-US culture, such as "Mar".
            wordMonth = target.AddMonths(monthDistance).ToString("yyyy年M月 ");

            string wordMonthEnblish;
            wordMonthEnblish =
                target.AddMonths(monthDistance).ToString("MMM",
                CultureInfo.CreateSpecificCulture("en-US"));

            g.DrawString(
                     wordMonth + wordMonthEnblish,
                     new Font(MonthWordFont,
                         MonthWordSize), new SolidBrush(ColorTranslator.FromHtml(
                         MonthWordColor)), new Point(MonthWordLeft, MonthWordTop));

            g.Dispose();
        }

        private void DrawCalendarDay(Image calendarImage, int[,] list, int monthDistance)
        {
            Graphics g = Graphics.FromImage(calendarImage);

            g.TextRenderingHint = TextRenderingHint.AntiAlias;

            // Cells are scanned row by row. The text color starts as the other-month color. The
            // first cell below 10 marks day 1 and switches to DayWordColor. After that, any value
            // lower than the previous cell marks the next month's 1 and switches back. For
            // example, "29 30 31 1" switches at 1, and "30 31 1" later switches back at 1.
            int lastDay = 1;

            bool isFirstDay = false;
            bool isLastDay = false;

            Color wordColor = ColorTranslator.FromHtml(OtherMonthDayWordColor);

            DateTime targetDate = target.AddMonths(monthDistance);

            string firstDayKey = targetDate.ToString("yyyy-MM");

            DateTime todayDate = DateTime.Now;

            // 罫線
            for (int i = 0; i <= 8; i++)
            {
                g.DrawLine(new Pen(ColorTranslator.FromHtml(BorderColor)),
                    new System.Drawing.Point(BorderLeftMargin + SelectAreaWidth * i, BorderTopMargin),
                    new System.Drawing.Point(BorderLeftMargin + SelectAreaWidth * i, SelectAreaHeight * 6 + BorderTopMargin));
            }

            // Horizontal lines run from BorderLeftMargin to SelectAreaWidth * 7, at seven row
            // heights plus the top edge.
            for (int i = 0; i <= 7; i++)
            {
                g.DrawLine(new Pen(ColorTranslator.FromHtml(BorderColor)),
                    new System.Drawing.Point(BorderLeftMargin, BorderTopMargin + SelectAreaHeight * i),
                    new System.Drawing.Point(SelectAreaWidth * 7, BorderTopMargin + SelectAreaHeight * i));
            }

            // アイコンの画像を表示
            List<string> howList = null;

            // Only the center month rebuilds currentMonthNoteList, so the click test always
            // matches the displayed center.
            if (monthDistance == 0)
            {
                currentMonthNoteList.Clear();
            }

            // howList gathers the unpadded day numbers of this month's notes; it stays null when
            // the month has none.
            if (this.list.ContainsKey(firstDayKey))
            {
                List<NoteDataInfo> iconList = this.list[firstDayKey];

                howList = new List<string>();

                foreach (var ic in iconList)
                {
                    howList.Add(ic.CreateDate.Day.ToString());

                    if (monthDistance == 0)
                    {
                        currentMonthNoteList.Add(ic.CreateDate.Day.ToString());
                    }
                }
            }

            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    int day = list[i, j];

                    // 月の初日
                    if (!isFirstDay)
                    {
                        if (day < 10)
                        {
                            isFirstDay = true;
                            wordColor = ColorTranslator.FromHtml(DayWordColor);
                        }
                    }
                    else
                    {
                        if (day < lastDay)
                        {
                            isLastDay = true;
                            wordColor = ColorTranslator.FromHtml(OtherMonthDayWordColor);
                        }
                    }

                    string dayText = "";
                    // Single-digit days get a leading space so they line up roughly with two-digit
                    // days.
                    if (day < 10)
                    {
                        dayText = " " + day.ToString();
                    }
                    else
                    {
                        dayText = day.ToString();
                    }

                    // 今日かチェック
                    if (firstDayKey.Equals(todayDate.ToString("yyyy-MM")) && 
                        todayDate.ToString("%d").Equals(day.ToString()))
                    {
                        // 今月かチェック
                        if (isFirstDay && !isLastDay)
                        {
                            g.FillRectangle(
                                new SolidBrush(Color.FromArgb(selectAlpha, selectRed, selectGreen, selectBlue)),
                                new Rectangle(
                                    BorderLeftMargin + j * SelectAreaWidth,
                                    BorderTopMargin + i * SelectAreaHeight,
                                    SelectAreaWidth,
                                    SelectAreaHeight));
                        }
                    }

                        g.DrawString(
                            dayText,
                            new Font(DayWordFont,
                                DayWordSize),
                            new SolidBrush(wordColor),
                            new Point(DaysLeft + j * DaysWidthMargin, DaysTop + i * DaysHeightMargin));

                        // アイコンがあった場合に書き込み
                        if (isFirstDay && !isLastDay && howList != null && howList.Count > 0 &&
                            howList.Contains(day.ToString()) && IconImage != null)
                        {
                            g.DrawImage(IconImage, new PointF(
                                DaysLeft + j * DaysWidthMargin + IconImageLeftMargin,
                                DaysTop + i * DaysHeightMargin + IconImageTopMargin));
                        }

                    // Remembered so the next cell can detect the drop back to 1.
                    lastDay = day;
                }
            }

            g.Dispose();
        }

        /// <summary>
        /// Fills 42 cells: the tail of the previous month, then this month, then next month
        /// counting from 1. If the month starts on a Wednesday (DayOfWeek 3) after a 31-day month,
        /// beforeFirstDay is 31 - 2 = 29, so row 0 reads 29 30 31 1 2 3 4. A month starting on
        /// Sunday gives beforeFirstDay above beforeMonth, so it has no leading days.
        /// </summary>
        private int[,] CreateDate(DateTime target)
        {
            int[,] list = new int[6, 7];

            int month = DateTime.DaysInMonth(target.Year, target.Month);

            // The first of the month, found by stepping back Day - 1 days.
            DateTime first = target.AddDays(-(target.Day - 1));

            int afterMonthDay = (int)first.DayOfWeek;

            DateTime beforeMonthTarget = target.AddMonths(-1);

            int beforeMonth = DateTime.DaysInMonth(beforeMonthTarget.Year, beforeMonthTarget.Month);

            int beforeFirstDay = beforeMonth - (afterMonthDay - 1);

            int selectMonthIndex = 1;

            int afterMonthIndex = 1;

            // hori is the row (week) and vect the column (weekday). vect wraps to 0 after 6, and
            // hori then moves to the next row.
            int hori = 0;
            int vect = 0;

            for (int i = 0; i < 6 * 7; i++)
            {
                if (beforeFirstDay <= beforeMonth)
                {
                    list[hori, vect] = beforeFirstDay;
                    beforeFirstDay++;
                }
                else if (selectMonthIndex <= month)
                {
                    list[hori, vect] = selectMonthIndex;
                    selectMonthIndex++;
                }
                else if (i <= 6 * 7)
                {
                    list[hori, vect] = afterMonthIndex;
                    afterMonthIndex++;
                }

                vect++;
                if (vect > 6)
                {
                    vect = 0;
                    hori++;
                }
            }

            return list;
        }

    /// <summary>
    /// クリックイベント
    /// </summary>
    public class ClickMonthlyEventArgs : EventArgs
    {
        /// <summary>
        /// 選択された日付
        /// </summary>
        public string SelectedDate { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="selectedDate">選択された日付</param>
        public ClickMonthlyEventArgs(string selectedDate)
        {
            // Stores the string as given. MonthlyCalendar passes "yyyy-MM-" followed by the
            // unpadded day.
            this.SelectedDate = selectedDate;
        }
    }
    }
}
