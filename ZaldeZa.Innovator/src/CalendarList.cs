/*
 * Shows note records from the note database as a scrollable list of fixed-height rows covering one
 * day, one week or one month. CreateDailyList, CreateWeekList and CreateMonthList query
 * NoteDataManager, fill list, set the date label and draw every row once into calendarImage.
 * OnPaint then copies only the visible slice of that bitmap and overlays a translucent highlight
 * on the row under the mouse. Each Create call clears isInit so the next paint resizes the scroll
 * range for the new row count. A click on a row raises ClickDay with the note's file path, while
 * the Paging methods only return a date looked up in the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace ZaldeZa.Innovator
{
    /// <summary>
    /// カレンダー表示クラス
    /// </summary>
    public class CalendarList : Panel
    {
        /// <summary>
        /// 区切り線の分の加算値
        /// </summary>
        private const int ADD_SEPARATOR_LINE = 1;

        /// <summary>
        /// リストの種類(日)
        /// </summary>
        private const int LIST_TYPE_DAY = 0;

        /// <summary>
        /// リストの種類(週)
        /// </summary>
        private const int LIST_TYPE_WEEK = 1;

        /// <summary>
        /// リストの種類(月)
        /// </summary>
        private const int LIST_TYPE_MONTH = 2;

        /// <summary>
        /// 初期化済みフラグ
        /// </summary>
        private bool isInit;

        /// <summary>
        /// 検索データのリスト
        /// </summary>
        private List<NoteDataInfo> list;

        /// <summary>
        /// カレンダー部分のイメージ
        /// </summary>
        private Bitmap calendarImage;

        /// <summary>
        /// Pixel height of every row. It places the rows, sets the bitmap and scroll height, and
        /// divides the mouse position into a row index, so it must be above zero before the mouse
        /// moves over the control.
        /// </summary>
        [Description("リストの一行の高さ")]
        [Category("Appearance")]
        public int ListRowHeight { get; set; }

        /// <summary>
        /// デバッグログ用のテキストボックス
        /// </summary>
        private TextBox log;

        /// <summary>
        /// リストのサイズ
        /// </summary>
        private int listWidth;

        /// <summary>
        /// 現在選択されているリスト
        /// </summary>
        private int listIndex;

        /// <summary>
        /// 対象日
        /// </summary>
        private DateTime target;

        /// <summary>
        /// 選択エリアの色(透過率)
        /// </summary>
        private int selectAlpha;
        /// <summary>
        /// 選択エリアの色(赤)
        /// </summary>
        private int selectRed;
        /// <summary>
        /// 選択エリアの色(緑)
        /// </summary>
        private int selectGreen;
        /// <summary>
        /// 選択エリアの色(青)
        /// </summary>
        private int selectBlue;

        /// <summary>
        /// 選択リストの種類
        /// </summary>
        private int selectListType;

        /// <summary>
        /// 日付表示ラベル
        /// </summary>
        private ZaldeZa.Core.LabelControl DateLabel;

        /// <summary>
        /// Text form of the highlight color: four comma-separated integers in the order alpha, red,
        /// green, blue. Each must lie in 0–255, because OnPaint passes them to Color.FromArgb.
        /// </summary>
        [Description("選択エリアの色")]
        [Category("Appearance")]
        public string SelectedAreaColorARGB
        {
            get
            {
                // The " ," separator still parses back through the setter, because each part is
                // trimmed.
                return this.selectAlpha + " ," + this.selectRed + " ," + this.selectGreen + " ," + this.selectBlue;
            }
            set
            {
                // The value needs at least four parts, each an integer after Trim. For example,
                // "128, 0, 120, 215" gives alpha 128, red 0, green 120 and blue 215. Fewer parts
                // throw IndexOutOfRangeException and a non-number throws FormatException, and any
                // fields set before the failure keep their new values.
                string[] values = value.Split(',');
                selectAlpha = int.Parse(values[0].Trim());
                selectRed = int.Parse(values[1].Trim());
                selectGreen = int.Parse(values[2].Trim());
                selectBlue = int.Parse(values[3].Trim());

            }
        }
        [Description("日の文字のサイズ")]
        [Category("Appearance")]
        public int DayWordSize { get; set; }

        /// <summary>
        /// DayWordFont and DayWordSize together build the Font used for both the time line and the
        /// title line of each row.
        /// </summary>
        [Description("日の文字のフォント")]
        [Category("Appearance")]
        public string DayWordFont { get; set; }
        [Description("当月の日の文字の色")]
        [Category("Appearance")]
        public string DayWordColor { get; set; }

        /// <summary>
        /// These margins are measured from each row's top-left corner inside the bitmap, not from
        /// the control.
        /// </summary>
        [Description("文字のLeftの位置")]
        [Category("Appearance")]
        public int DayWordLeftMargin { get; set; }


        [Description("文字のtopの位置")]
        [Category("Appearance")]
        public int DayWordTopMargin { get; set; }

        /// <summary>
        /// Vertical offset of the title line below the time line within the same row.
        /// </summary>
        [Description("文字の二段落目のTopの位置")]
        [Category("Appearance")]
        public int DayWordsMargin { get; set; }

        /// <summary>
        /// Subtracted from Width to give listWidth, which leaves room for the vertical scroll bar
        /// beside the rows.
        /// </summary>
        [Description("右スクロールのマージン")]
        [Category("Appearance")]
        public int ScrollBarMagin { get; set; }

        /// <summary>
        /// When this is null, neither the data icon nor the edit icon is drawn.
        /// </summary>
        [Description("データアイコンの画像")]
        [Category("Appearance")]
        public Image IconImage { get; set; }

        [Description("編集済みアイコン")]
        [Category("Appearance")]
        public Image EditIcon { get; set; }

        [Description("編集済みアイコンの左マージン")]
        [Category("Appearance")]
        public int EditIconLeftMargin { get; set; }


        [Description("データアイコンのトップの位置")]
        [Category("Appearance")]
        public int IconImageTopMargin { get; set; }

        [Description("データアイコンのレフトの位置")]
        [Category("Appearance")]
        public int IconImageLeftMargin { get; set; }

        /// <summary>
        /// Both format strings go to DateTime.ToString. The day list uses DayListTimeFormat, and
        /// the week and month lists use MonthListTimeFormat.
        /// </summary>
        [Description("日のリストのフォーマット")]
        [Category("Appearance")]
        public string DayListTimeFormat { get; set; }

        [Description("月のリストのフォーマット")]
        [Category("Appearance")]
        public string MonthListTimeFormat { get; set; }
        /// <summary>
        /// The height applied on the first paint after a rebuild. It is capped by the MaximumSize
        /// set just before it.
        /// </summary>
        [Description("初期高さ")]
        [Category("Appearance")]
        public int InitHeight { get; set; }

        /// <summary>
        /// クリックしたときに呼ばれるイベント
        /// </summary>
        public event ClickDayEventHandler ClickDay;

        /// <summary>
        /// 情報クラス
        /// </summary>
        public class ClickDayEventArgs : EventArgs
        {

            /// <summary>
            /// データのファイルパス
            /// </summary>
            public string FilePath { get; private set; }

            /// <summary>
            /// データのインフォ
            /// </summary>
            public NoteDataInfo Info { get; private set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="FilePath"></param>
            /// <param name="info"></param>
            public ClickDayEventArgs(string FilePath, NoteDataInfo info)
            {

                this.FilePath = FilePath;
                this.Info = info;
            }

        }

        /// <summary>
        /// クリックイベント用デリゲート
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="args">イベントデータ</param>
        public delegate void ClickDayEventHandler(object sender, ClickDayEventArgs args);

        /// <summary>
        /// This path is relative to the user's ApplicationData folder, and every database path and
        /// note file path below is built from it.
        /// </summary>
        private string DIR_PATH = "ZaldeZa\\Note\\Data";
        private string DB_FILE_NAME = "note.db";


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalendarList()
            : base()
        {
            // Together these three styles make the control draw itself in a single WM_PAINT pass
            // into an offscreen buffer, so the frequent Refresh calls from mouse moves and
            // scrolling do not flicker.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// マウスが移動しているとき
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            //この時点ではまだ再描画されていないので
            //this.AutoScrollPositionはまだ変更されていない
            this.listIndex = (e.Y - this.AutoScrollPosition.Y) / ListRowHeight;
            //ここで変更後の値を使って再描画させる
            base.OnMouseMove(e);
            // Refresh repaints at once so the highlight moves to the new listIndex. The index is
            // (e.Y - AutoScrollPosition.Y) / ListRowHeight: with rows 40 high and the view
            // scrolled down 100 pixels, AutoScrollPosition.Y is -100, so a pointer at e.Y = 30
            // gives (30 + 100) / 40 = row 3. The result may point past the last row, which OnClick
            // checks.
            this.Refresh();
        }

        /// <summary>
        /// 再描画するとき
        /// </summary>
        /// <param name="pe">Panel情報</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // In the designer no list has been built, so the control paints only as a plain Panel.
            if (this.DesignMode)
            {
                base.OnPaint(pe);
                return;
            }

            // The first paint after each Create call sizes the control for the new rows. For
            // example, 5 rows of 40 pixels give a content height of 5 * 40 + 1 = 201 for both
            // MaximumSize and AutoScrollMinSize.
            if (!isInit)
            {
                isInit = true;
                //リストの高さを変更した分の高さ
                this.MaximumSize = new Size(this.Width, (list.Count * ListRowHeight + ADD_SEPARATOR_LINE));

                //スクロールバーを表示
                this.AutoScroll = true;
                //自動スクロールの範囲を設定
                this.AutoScrollMinSize = new Size(listWidth, (list.Count * ListRowHeight + ADD_SEPARATOR_LINE));
                // Height is set after MaximumSize, so WinForms clamps it to the content height. In
                // the example above, an InitHeight of 300 still yields 201, while 120 leaves the
                // remaining rows reachable by scrolling.
                this.Height = InitHeight;

            }
            // AutoScrollPosition is zero or negative, so negating it gives the bitmap pixel at the
            // top-left of the visible area, and only a Width by Height slice is copied. The
            // highlight rectangle below adds the same offset to listIndex * ListRowHeight, so it
            // lines up with the scrolled rows.
            if (calendarImage != null)
            {
                //カレンダーイメージを描画
                pe.Graphics.DrawImage(calendarImage, 0, 0,
                         new Rectangle(this.AutoScrollPosition.X * -1, this.AutoScrollPosition.Y * -1, this.Width, this.Height),
                         GraphicsUnit.Pixel);

            }
            //選択中のエリアを描画(半透明色)

            //AutoScrollPositionを足しているのは、1ページ目以降を表示するため。
            pe.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(selectAlpha, selectRed, selectGreen, selectBlue)),
             new Rectangle(0, ((ListRowHeight * listIndex) + this.AutoScrollPosition.Y), listWidth, ListRowHeight));

            base.OnPaint(pe);
        }

        /// <summary>
        /// スクロールするとき
        /// </summary>
        /// <param name="se">イベントデータ</param>
        protected override void OnScroll(ScrollEventArgs se)
        {
            // The repaint makes the bitmap slice and the highlight follow the new scroll offset.
            this.Refresh();

            base.OnScroll(se);
        }

        /// <summary>
        /// クリックしたとき
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnClick(EventArgs e)
        {
            //リストのない領域のクリックは無視する
            if (list == null || listIndex < 0 || listIndex >= list.Count)
            {
                // A click outside any row falls through to the base handler without raising
                // ClickDay. This includes a click before any list is built and a click below the
                // last row.
                base.OnClick(e);
                return;
            }

            // Note files live under this root, in one subfolder per creation month named yyyyMM,
            // with the record Id as the file name.
            string root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), this.DIR_PATH);
            // FilePath
            string filePath = System.IO.Path.Combine(root, list[listIndex].CreateDate.ToString("yyyyMM"));
            filePath = System.IO.Path.Combine(filePath, list[listIndex].Id);
            // A note whose file is gone is treated as deleted. After a message, its database
            // record is removed and the list is rebuilt as a daily list for target, whatever list
            // type was showing. The click then ends without raising ClickDay or calling the base
            // handler.
            if (!System.IO.File.Exists(filePath))
            {
                MessageBox.Show("ファイルが存在しません。削除された可能性があります。");
                //データベースの該当データを削除する
                string path = System.IO.Path.Combine(root, DB_FILE_NAME);
                NoteDataManager dataManager = new NoteDataManager(path);
                dataManager.DeleteData(list[listIndex].Id);

                //リストのない領域をクリックするとエラーが起きるのは、リストがないため
                //手動で再描写をしている。
                this.CreateDailyList(this.target);


                return;

            }

            if (ClickDay != null)
            {
                // The args carry both the resolved file path and the record itself.
                ClickDayEventArgs args = new ClickDayEventArgs(filePath, list[listIndex]);


                //イベント呼び出し
                ClickDay(this, args);



            }
            base.OnClick(e);


        }

        /// <summary>
        /// カレンダーを作る
        /// </summary>
        /// <param name="target">対象日</param>
        public void CreateDailyList(DateTime target)
        {
            this.selectListType = LIST_TYPE_DAY;
            // Clearing isInit makes the next OnPaint recompute MaximumSize, AutoScrollMinSize and
            // Height for the new row count.
            this.isInit = false;

            // target is kept so OnClick can rebuild the daily list after it removes a missing
            // note.
            this.target = target;
            //リストのサイズ決め
            this.listWidth = this.Width - this.ScrollBarMagin;

            //リスト作る
            this.list = new List<NoteDataInfo>();

            string root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), this.DIR_PATH);
            string path = System.IO.Path.Combine(root, DB_FILE_NAME);

            NoteDataManager dataManager = new NoteDataManager(path);
            List<NoteDataInfo> infoList = dataManager.GetDailyData(target);
            foreach (NoteDataInfo info in infoList)
            {
                this.AddList(info.CreateDate.ToString("yyyy-MM"), info);
            }

            // DateLabel must already be supplied through SetDateLabel. It shows the first record's
            // creation date, and an empty day leaves the label as it was.
            if (infoList.Count > 0)
            {
                DateLabel.Text = infoList[0].CreateDate.ToString("yyyy年MM月dd日(ddd)");
            }

            //カレンダーイメージを作る

            this.CreateCalendarImage();
            // The bitmap is built only after the list is filled, because its height comes from
            // list.Count. Refresh then shows it straight away.
            this.Refresh();
        }

        /// <summary>
        /// ログ用のテキストボックスを取る
        /// </summary>
        /// <param name="log">ログ用のテキストボックス</param>
        public void SetLog(TextBox log)
        {
            this.log = log;
        }

        /// <summary>
        /// All three Create methods write to this label, so it has to be set before any of them is
        /// called.
        /// </summary>
        public void SetDateLabel(ZaldeZa.Core.LabelControl DateLabel)
        {
            this.DateLabel = DateLabel;
        }

        /// <summary>
        /// 月単位のカレンダーを作る
        /// </summary>
        /// <param name="target">対象日</param>
        public void CreateMonthList(DateTime target)
        {
            this.selectListType = LIST_TYPE_MONTH;
            this.isInit = false;
            // Clear works on the previous list, so an earlier Create call must already have built
            // one.
            this.list.Clear();

            this.target = target;
            //リストのサイズ決め
            this.listWidth = this.Width - this.ScrollBarMagin;

            //リスト作る
            this.list = new List<NoteDataInfo>();

            string root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), this.DIR_PATH);

            string path = System.IO.Path.Combine(root, DB_FILE_NAME);

            NoteDataManager dataManager = new NoteDataManager(path);
            // Which records count as the month is decided by NoteDataManager from target. The
            // label below, however, takes its month from the first returned record.
            List<NoteDataInfo> infoList = dataManager.GetMonthlyData(target);
            foreach (NoteDataInfo info in infoList)
            {
                this.AddList(info.CreateDate.ToString("yyyy-MM"), info);
            }

            // With no notes for the month, the label keeps its previous text.
            if (infoList.Count > 0)
            {
                DateLabel.Text = infoList[0].CreateDate.ToString("yyyy年MM月");
            }

            //カレンダーイメージを作る
            this.CreateCalendarImage();

            this.Refresh();
        }

        /// <summary>
        /// 1週間単位のカレンダーを作る
        /// </summary>
        /// <param name="target">対象日</param>
        public void CreateWeekList(DateTime target)
        {
            this.selectListType = LIST_TYPE_WEEK;
            this.isInit = false;
            // As in CreateMonthList, this needs a list left by an earlier Create call.
            this.list.Clear();

            this.target = target;
            //リストのサイズ決め
            this.listWidth = this.Width - this.ScrollBarMagin;

            //リスト作る
            this.list = new List<NoteDataInfo>();
            // These defaults cover Sunday. The range runs from the Sunday on or before target to
            // the Saturday six days after it.
            double dStart = 0;
            double dEnd = 6;
            //リストの開始を月曜に固定
            switch (target.DayOfWeek)
            {

                // Each case pulls the start back to that Sunday and pushes the end forward to
                // Saturday. For a Wednesday, -3 and +3 give the preceding Sunday and the following
                // Saturday.
                case DayOfWeek.Monday: dStart = -1; dEnd = 5; break;
                case DayOfWeek.Tuesday: dStart = -2; dEnd = 4; break;
                case DayOfWeek.Wednesday: dStart = -3; dEnd = 3; break;
                case DayOfWeek.Thursday: dStart = -4; dEnd = 2; break;
                case DayOfWeek.Friday: dStart = -5; dEnd = 1; break;
                case DayOfWeek.Saturday: dStart = -6; dEnd = 0; break;
            }
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), this.DIR_PATH);

            string path = System.IO.Path.Combine(root, DB_FILE_NAME);

            NoteDataManager dataManager = new NoteDataManager(path);
            // AddDays keeps target's time of day, so both bounds carry it into GetWeeklyData.
            List<NoteDataInfo> infoList = dataManager.GetWeeklyData(target.AddDays(dStart), target.AddDays(dEnd));
            foreach (NoteDataInfo info in infoList)
            {
                this.AddList(info.CreateDate.ToString("yyyy-MM"), info);
            }

            // Unlike the day and month lists, the week label is built from the computed range
            // rather than from a record. It is therefore set even when the week has no records.
            DateLabel.Text = target.AddDays(dStart).ToString("yyyy年MM月dd日") + " ～ " + target.AddDays(dEnd).ToString("yyyy年MM月dd日");

            //カレンダーイメージを作る
            this.CreateCalendarImage();

            this.Refresh();
        }


        /// <summary>
        /// 日のリストをページングする
        /// </summary>
        /// <param name="pagingDate">基準日</param>
        /// <param name="next">次のページならtrue 前のページならfalse</param>
        public DateTime PagingDayList(DateTime pagingDate, bool next)
        {
            if (next)
            {
                //次のページに表示する日付を選別
                string root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), this.DIR_PATH);
                string path = System.IO.Path.Combine(root, DB_FILE_NAME); ;

                NoteDataManager dataManager = new NoteDataManager(path);
                // The forward search starts one day after pagingDate, while the backward search
                // below receives pagingDate itself.
                return dataManager.SelectNextDay(pagingDate.AddDays(1));

            }
            else
            {

                //前のページに表示する日付を選別
                string root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), this.DIR_PATH);
                string path = System.IO.Path.Combine(root, DB_FILE_NAME);

                NoteDataManager dataManager = new NoteDataManager(path);
                return dataManager.SelectPreDay(pagingDate);

            }

        }


        /// <summary>
        /// 週のリストをページングする
        /// </summary>
        /// <param name="pagingDate">基準日</param>
        /// <param name="next">次のページならtrue 前のページならfalse</param>
        public DateTime PagingWeekList(DateTime pagingDate, bool next)
        {
            // These offsets reach one day further out than those in CreateWeekList. For Sunday, -1
            // is the Saturday before the displayed week and +7 is the Sunday after it.
            double dStart = -1;
            double dEnd = 7;
            //リストの開始を月曜に固定
            switch (pagingDate.DayOfWeek)
            {

                // For a Monday, -2 reaches the previous Saturday and +6 the next Sunday. Every
                // case starts its search just outside the Sunday-to-Saturday week that
                // CreateWeekList shows.
                case DayOfWeek.Monday: dStart = -2; dEnd = 6; break;
                case DayOfWeek.Tuesday: dStart = -3; dEnd = 5; break;
                case DayOfWeek.Wednesday: dStart = -4; dEnd = 4; break;
                case DayOfWeek.Thursday: dStart = -5; dEnd = 3; break;
                case DayOfWeek.Friday: dStart = -6; dEnd = 2; break;
                case DayOfWeek.Saturday: dStart = -7; dEnd = 1; break;
            }
            if (next)
            {
                //次のページに表示する日付を選別
                string root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), this.DIR_PATH);
                string path = System.IO.Path.Combine(root, DB_FILE_NAME);

                NoteDataManager dataManager = new NoteDataManager(path);
                return dataManager.SelectNextDay(pagingDate.AddDays(dEnd));
            }
            else
            {

                //前のページに表示する日付を選別
                string root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), this.DIR_PATH);

                string path = System.IO.Path.Combine(root, DB_FILE_NAME);

                NoteDataManager dataManager = new NoteDataManager(path);
                return dataManager.SelectPreDay(pagingDate.AddDays(dStart));
            }

        }
        /// <summary>
        /// 月のリストをページングする
        /// </summary>
        /// <param name="pagingDate">基準日</param>
        /// <param name="next">次のページならtrue 前のページならfalse</param>
        public DateTime PagingMonthList(DateTime pagingDate, bool next)
        {
            if (next)
            {
                //次のページに表示する日付を選別
                string root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), this.DIR_PATH);
                string path = System.IO.Path.Combine(root, DB_FILE_NAME);

                NoteDataManager dataManager = new NoteDataManager(path);
                // Month and year both come from AddMonths(1), so December rolls into January of
                // the following year. The day is reset to 1, giving the first day of the next
                // month at midnight.
                int nextMonth = pagingDate.AddMonths(1).Month;
                int nextYear = pagingDate.AddMonths(1).Year;
                DateTime target = new DateTime(nextYear, nextMonth, 1);
                return dataManager.SelectNextDay(target);


            }
            else
            {
                string root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), this.DIR_PATH);
                string path = System.IO.Path.Combine(root, DB_FILE_NAME);

                NoteDataManager dataManager = new NoteDataManager(path);
                // The backward search starts at the first day of pagingDate's own month, and the
                // time of day is dropped.
                DateTime target = new DateTime(pagingDate.Year, pagingDate.Month, 1);
                return dataManager.SelectPreDay(target);


            }

        }

        /// <summary>
        /// カレンダーイメージを作る
        /// </summary>
        private void CreateCalendarImage()
        {

            // The bitmap height matches the scroll size set in OnPaint. With zero rows it is a
            // single pixel high and holds only the top line.
            this.calendarImage = new Bitmap(listWidth, list.Count * this.ListRowHeight + ADD_SEPARATOR_LINE);

            Graphics gc = Graphics.FromImage(this.calendarImage);

            //アンチエイリアス
            gc.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // The loop runs Count + 1 times. Each pass draws the line at the top of row i, and the
            // last pass draws only the closing line at Count * ListRowHeight, which the extra
            // pixel of height makes room for.
            for (int i = 0; i <= list.Count; i++)
            {
                //２個目の引数は横の位置。３個目の引数は縦の位置
                //4個目の引数は直線の長さ。(0～横の長さ)
                gc.DrawLine(new Pen(Color.Gray), new Point(0, i * ListRowHeight), new Point(this.listWidth, i * ListRowHeight));


                // Row content is drawn only for real rows, not on the closing-line pass.
                if (i < list.Count)
                {
                    // The edit icon is drawn only when IconImage is also set. It uses the same top
                    // margin as the data icon but its own left margin.
                    if (this.IconImage != null)
                    {
                        gc.DrawImage(this.IconImage, this.IconImageLeftMargin, ListRowHeight * i + IconImageTopMargin);

                        if (list[i].UpdateDate != null)
                        {
                            gc.DrawImage(this.EditIcon, this.EditIconLeftMargin, ListRowHeight * i + IconImageTopMargin);
                        }
                    }
                    //時間
                    if (selectListType == LIST_TYPE_WEEK || selectListType == LIST_TYPE_MONTH)
                    {

                        // DayWordColor goes through ColorTranslator.FromHtml, so it takes HTML
                        // notation such as #RRGGBB or a known color name.
                        gc.DrawString(list[i].CreateDate.ToString(this.MonthListTimeFormat), new Font(this.DayWordFont, this.DayWordSize),
                                          new SolidBrush(ColorTranslator.FromHtml(this.DayWordColor)),
                                          DayWordLeftMargin, (ListRowHeight * i + DayWordTopMargin));

                    }
                    else
                    {
                        // The title line drawn next uses the same font and color, placed
                        // DayWordsMargin pixels below this time line.
                        gc.DrawString(list[i].CreateDate.ToString(this.DayListTimeFormat), new Font(this.DayWordFont, this.DayWordSize),
                                          new SolidBrush(ColorTranslator.FromHtml(this.DayWordColor)),
                                          DayWordLeftMargin, (ListRowHeight * i + DayWordTopMargin));
                    }

                    //タイトル
                    gc.DrawString(list[i].Title, new Font(this.DayWordFont, this.DayWordSize),
                                      new SolidBrush(ColorTranslator.FromHtml(this.DayWordColor)),
                                      this.DayWordLeftMargin, (ListRowHeight * i + DayWordTopMargin + DayWordsMargin));


                }
            }
            //リソースの解放
            gc.Dispose();
        }

        /// <summary>
        /// 改行文字を返す
        /// </summary>
        /// <returns></returns>
        private string Rn()
        {
            return "\r\n";
        }

        /// <summary>
        /// リストに追加する
        /// </summary>
        /// <param name="key"></param>
        /// <param name="info"></param>
        private void AddList(string key, NoteDataInfo info)
        {

            // Records are appended in the order NoteDataManager returns them, and that order is
            // the row order on screen and in OnClick.
            list.Add(info);


        }
    }
}
