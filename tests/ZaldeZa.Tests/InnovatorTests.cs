/*
 * Drives the handwritten-note app through its own start-up path and on-screen controls, then
 * checks the results on the canvas, in the note database and in the ink files on disk. Reflection
 * reaches protected event handlers and private fields, so the tests can click, drag and read state
 * without real input. A WinForms timer answers each modal dialog while it is open and records the
 * dialog's text in a shared list, which later asserts search. Notes are either saved through the
 * UI or inserted directly with fixed timestamps, so the calendar tests can rely on known weekdays
 * and months.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZaldeZa.Core;
using ZaldeZa.Innovator;

namespace ZaldeZa.Tests
{
	/// <summary>
	/// Innovator (手書きノート) の仕事を、ランチャーと同じ起動 (Ui.StartApp("Innovator")) から画面の操作で確かめるテスト。
	/// ノートは ApplicationData/ZaldeZa/Note/Data (Mono では $XDG_CONFIG_HOME か ~/.config) に置かれる。
	/// </summary>
	public class InnovatorTests
	{
		/// <summary>十 (認識される字)</summary>
		private static readonly Point[][] Juu = { new[] { new Point(100, 160), new Point(320, 160) }, new[] { new Point(210, 60), new Point(210, 280) } };

		/// <summary>
		/// Root folder for notes; the database and one subfolder per creation month live under it.
		/// </summary>
		private static string DataDir
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZaldeZa", "Note", "Data"); }
		}

		private static NoteDataManager Db()
		{
			// The folder is created before the manager is built, and each call returns a new
			// manager, so every check reads the file as it is at that moment.
			Directory.CreateDirectory(DataDir);
			return new NoteDataManager(Path.Combine(DataDir, "note.db"));
		}

		private static string InkPath(NoteDataInfo info)
		{
			// Ink files sit in a yyyyMM subfolder named after the creation date, one file per note
			// Id; for example, Id "20010305100000" created in March 2001 maps to
			// Data/200103/20010305100000.
			return Path.Combine(DataDir, info.CreateDate.ToString("yyyyMM"), info.Id);
		}

		private static int StrokesIn(string path)
		{
			InkStrokesInfo saved = new InkStrokesInfo();
			// Loads a saved ink file into a fresh container, so the count reflects what was
			// written to disk rather than what is on the canvas.
			saved.Load(path);
			return saved.StrokesCount;
		}

		private static object Field(object target, string name)
		{
			// Reads a private instance field declared on the object's own runtime type; fields
			// that exist only on a base class are not found here.
			return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		private static void Protected(Control control, string method, EventArgs e)
		{
			// The overload is chosen by argument type: a plain EventArgs selects the (EventArgs)
			// handler, and any other argument selects the (MouseEventArgs) one, so only those two
			// handler shapes can be called this way.
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() == typeof(EventArgs) ? typeof(EventArgs) : typeof(MouseEventArgs) }, null).Invoke(control, new object[] { e });
		}

		/// <summary>コントロールのクリック (プログラム自身の OnClick を通す)</summary>
		private static void Click(Control control)
		{
			Ui.Reachable(control);
			Protected(control, "OnClick", EventArgs.Empty);
		}

		private static void Write(Control canvas, Point[][] character)
		{
			foreach (Point[] stroke in character)
			{
				// Each stroke is given as a start point and an end point, and one drag draws it as
				// a single straight line.
				Ui.Drag(canvas, stroke[0], stroke[1]);
			}
		}

		/// <summary>モーダルダイアログが開くたびに answer で答える (MessageBox の文は seen に残す)</summary>
		private static Timer Answer(List<string> seen, Func<Form, DialogResult> answer)
		{
			// A WinForms timer ticks on the UI thread, so it keeps firing inside the message loop
			// of a modal ShowDialog and can reach the dialog that is blocking the test.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				// The open-forms collection is copied to an array first, because closing a form
				// during the loop changes the collection.
				foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray())
				{
					if (form.Modal && form.Visible)
					{
						// The save dialog is recorded by a fixed name. For any other dialog, the
						// values of its own private string fields are joined with spaces, which is
						// how message text reaches seen.
						seen.Add(form is NoteSaveForm ? "NoteSaveForm" : string.Join(" ", form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
							.Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form))));
						DialogResult result = answer(form);
						// None leaves the dialog open; the next tick records it again and asks
						// once more, which lets the answer act on the dialog itself.
						if (result == DialogResult.None) continue;
						form.DialogResult = result;
						form.Close();
					}
				}
			};
			timer.Start();
			return timer;
		}

		/// <summary>保存ダイアログにタイトルを入れて OK、質問には Yes、お知らせには OK で答える</summary>
		private static Timer SaveAs(List<string> seen, string title)
		{
			return Answer(seen, form =>
			{
				NoteSaveForm save = form as NoteSaveForm;
				if (save != null)
				{
					save.FileName = title;
					// A null title stands for pressing Cancel in the save dialog.
					return title == null ? DialogResult.Cancel : DialogResult.OK;
				}
				// seen.Last() is the text recorded for this same dialog a moment earlier. Text
				// containing the "save?" question gets Yes, and every other notice gets OK.
				return seen.Last().Contains("保存しますか") ? DialogResult.Yes : DialogResult.OK;
			});
		}

		private static T Board<T>(Form app) where T : Board
		{
			// Returns null when no board of that type is currently in the window, which is how the
			// tests check that a board has closed.
			return Descendants(app).OfType<T>().FirstOrDefault();
		}

		private static IEnumerable<Control> Descendants(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				// Yields a depth-first pre-order walk: each control comes before its children.
				foreach (Control d in Descendants(c)) yield return d;
			}
		}

		private static NoteBoard Start(out Form app)
		{
			app = Ui.StartApp("Innovator");
			Form form = app;
			// Fails at once unless the app starts on the note board.
			return Ui.Run(() => Assert.IsType<NoteBoard>(Ui.CurrentBoard(form)));
		}

		[Fact]
		public void WritePenColoursSizesEraserGridZoomPanFullScreen()
		{
			Form app;
			NoteBoard board = Start(out app);
			Ui.Run(() =>
			{
				InkCanvasControl canvas = Ui.Find<InkCanvasControl>(board, "NoteCanvas");
				Click(Ui.Find<Control>(board, "PenColorButton3"));
				Click(Ui.Find<Control>(board, "PenSizeButton3"));
				Write(canvas, Juu);
				// Juu has two strokes, so two strokes are expected. Colour button 3 gives blue and
				// size button 3 gives a 200x200 pen.
				Assert.Equal(2, canvas.StrokeCount);
				Assert.Equal(Color.Blue.ToArgb(), canvas.GetStrokes().GetStroke(0).Color.ToArgb());
				Assert.Equal(new Size(200, 200), canvas.PenSize);
				Assert.True(Ui.Find<ToggleImageControl>(board, "PenColorButton3").Checked, "T1");
				Assert.False(Ui.Find<ToggleImageControl>(board, "PenColorButton12").Checked, "T2");

				// 消しゴムで縦線を消す
				Click(Ui.Find<Control>(board, "EraserButton"));
				Assert.Equal(InkCanvasControl.PenModeType.Erase, canvas.PenMode);
				// The erase drag runs along y=250 from x=200 to x=220. It crosses only the
				// vertical stroke (x=210, y 60 to 280), so the horizontal stroke at y=160 remains.
				Ui.Drag(canvas, new Point(200, 250), new Point(220, 250));
				Assert.Equal(1, canvas.StrokeCount);
				Click(Ui.Find<Control>(board, "PenButton"));
				Assert.Equal(InkCanvasControl.PenModeType.Ink, canvas.PenMode);

				// Each grid toggle is paired with the canvas grid style it should set.
				foreach (var grid in new[] { Tuple.Create("ToggleGridStyleNone", InkCanvasControl.GridDrawStyle.Clear), Tuple.Create("ToggleGridStyleRowLine", InkCanvasControl.GridDrawStyle.RowLine), Tuple.Create("ToggleGridStyleGrid", InkCanvasControl.GridDrawStyle.Grid) })
				{
					Click(Ui.Find<Control>(board, grid.Item1));
					Assert.Equal(grid.Item2, canvas.GridStyle);
				}

				TrackBar zoom = Ui.Find<TrackBar>(board, "ZoomBar");
				zoom.Value = 20;
				// Setting TrackBar.Value from code does not raise Scroll, so OnScroll is called by
				// hand; a value of 20 should give a zoom factor of 2.
				typeof(TrackBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(zoom, new object[] { EventArgs.Empty });
				Assert.Equal(2f, canvas.ZoomFactor);

				// 編集 (移動) モードでは全体図が出る
				Ui.Mouse(Ui.Find<Control>(board, "ModeEditButton"), "OnMouseDown", new Point(5, 5));
				Assert.True(canvas.GestureEnable, "T3");
				Assert.True(Ui.Find<Control>(canvas, "ScaleModel").Visible, "T4");
				Ui.Mouse(Ui.Find<Control>(board, "ModeDrawButton"), "OnMouseDown", new Point(5, 5));
				Assert.False(canvas.GestureEnable, "T5");

				// 全画面表示と戻し
				ToolStripMenuItem full = (ToolStripMenuItem)Field(board, "NoteCanvasMenuScreenSize");
				Size normal = canvas.Size;
				// The menu item toggles full screen. The first click moves the canvas onto the
				// main window at the window's size, and the second click returns it to the board
				// at its earlier size.
				full.PerformClick();
				Assert.Same(app, canvas.Parent);
				Assert.Equal(app.Size, canvas.Size);
				full.PerformClick();
				Assert.Same(board, canvas.Parent);
				Assert.Equal(normal, canvas.Size);
				app.Close();
			});
		}
		[Fact]
		public void SaveAsksTitleWritesRowAndInkCancelSavesNothingSaveAgainUpdates()
		{
			Form app;
			NoteBoard board = Start(out app);
			List<string> seen = new List<string>();
			Ui.Run(() =>
			{
				InkCanvasControl canvas = Ui.Find<InkCanvasControl>(board, "NoteCanvas");
				Write(canvas, Juu);
				Control save = Ui.Find<Control>(board, "SaveButton");

				// キャンセルは何も保存しない
				int before = Db().GetMonthlyData().Count;
				Timer t = SaveAs(seen, null);
				Click(save);
				t.Stop();
				// Only the save dialog appeared, and no note info was made.
				Assert.Equal(new[] { "NoteSaveForm" }, seen);
				Assert.Equal(before, Db().GetMonthlyData().Count);
				Assert.Null(Field(board, "noteInfo"));

				// OK で行とインクのファイルができる
				string title = "保存" + Guid.NewGuid().ToString("N").Substring(0, 8);
				t = SaveAs(seen, title);
				Click(save);
				t.Stop();
				NoteDataInfo info = (NoteDataInfo)Field(board, "noteInfo");
				NoteDataInfo row = Db().GetDataById(info.Id);
				Assert.Equal(title, row.Title);
				// A first save leaves UpdateDate empty. The later re-save sets it and keeps the
				// same Id.
				Assert.Null(row.UpdateDate);
				Assert.Contains(seen, m => m.Contains("ノートを保存しました。"));
				Assert.Equal(title, Ui.Find<Control>(board, "LabelTitle").Text);
				Assert.Equal(2, StrokesIn(InkPath(row)));

				// もう一度保存すると同じ行が更新される
				Ui.Drag(canvas, new Point(400, 100), new Point(500, 100));
				t = SaveAs(seen, title + "改");
				Click(save);
				t.Stop();
				row = Db().GetDataById(info.Id);
				Assert.Equal(title + "改", row.Title);
				Assert.NotNull(row.UpdateDate);
				Assert.Equal(3, StrokesIn(InkPath(row)));
				app.Close();
			});
		}

		[Fact]
		public void NewAsksToSaveUnsavedStrokesThenClearsPage()
		{
			Form app;
			NoteBoard board = Start(out app);
			List<string> seen = new List<string>();
			Ui.Run(() =>
			{
				InkCanvasControl canvas = Ui.Find<InkCanvasControl>(board, "NoteCanvas");
				Write(canvas, Juu);
				string title = "新規" + Guid.NewGuid().ToString("N").Substring(0, 8);
				Timer t = SaveAs(seen, title);
				// With unsaved strokes, New first asks whether to save. The timer answers Yes,
				// then fills in the title, so the note is stored before the page is cleared.
				Click(Ui.Find<Control>(board, "NewButton"));
				t.Stop();
				Assert.Contains("保存しますか", seen[0]);
				Assert.Equal("NoteSaveForm", seen[1]);
				Assert.Contains(Db().GetMonthlyData(), n => n.Title == title);
				Assert.Equal(0, canvas.StrokeCount);
				Assert.Null(Field(board, "noteInfo"));
				Assert.Equal("", Ui.Find<Control>(board, "LabelTitle").Text);
				app.Close();
			});
		}
			private const string Bing = "http://www.bing.com/search?q={searchTerms}&form=OSDSRC";

		/// <summary>検索ペンで字をなぞり、開いたブラウザ窓の URL を返す (窓は閉じる)</summary>
		private static string Mark(NoteBoard board, string penButton)
		{
			Click(Ui.Find<Control>(board, penButton));
			InkCanvasControl canvas = Ui.Find<InkCanvasControl>(board, "NoteCanvas");
			Assert.Equal(InkCanvasControl.PenModeType.Mark, canvas.PenMode);
			int strokes = canvas.StrokeCount;
			// The diagonal drag from (90,50) to (330,290) spans Juu's box (x 100 to 320, y 60 to
			// 280). The stroke count must not change, because a mark stroke is not kept as ink.
			Ui.Drag(canvas, new Point(90, 50), new Point(330, 290));
			Assert.Equal(strokes, canvas.StrokeCount);
			BrowserWindowForm window = Ui.OpenForm<BrowserWindowForm>();
			Assert.NotNull(window);
			window.Close();
			// The URL is read after the window is closed; only that property is used.
			return window.URL;
		}

		[Fact]
		public void SearchPenAndDictionaryPenOpenBrowserOnRecognisedWord()
		{
			// The engine URLs are saved in the config before start-up, so the app reads them when
			// it launches. The expected URLs put the recognised character, escaped, in place of
			// {searchTerms}.
			UserConfig config = new UserConfig("innovator");
			config.SetConfig("SEARCH_ENGINE_SETTING", Bing);
			config.SetConfig("DICTIONARY_ENGINE_SETTING", "http://dic.example/search?p={searchTerms}");
			config.Save();
			Form app;
			NoteBoard board = Start(out app);
			Ui.Run(() =>
			{
				Write(Ui.Find<InkCanvasControl>(board, "NoteCanvas"), Juu);
				Assert.Equal("http://www.bing.com/search?q=%e5%8d%81&form=OSDSRC", Mark(board, "SearchPenButton"));
				Assert.Equal("http://dic.example/search?p=%e5%8d%81", Mark(board, "DictionaryPenButton"));
				app.Close();
			});
		}

		[Fact]
		public void SearchEngineChosenFromMenuIsSavedAndUsedEvenAfterTrashVisit()
		{
			UserConfig config = new UserConfig("innovator");
			config.SetConfig("SEARCH_ENGINE_SETTING", Bing);
			config.Save();
			Form app;
			NoteBoard board = Start(out app);
			Ui.Run(() =>
			{
				InkCanvasControl canvas = Ui.Find<InkCanvasControl>(board, "NoteCanvas");
				Write(canvas, Juu);

				// ごみ箱を開いてキャンセルで戻る
				Ui.Mouse(Ui.Find<Control>(board, "ModeEditButton"), "OnMouseDown", new Point(5, 5));
				// In edit mode, a double-click on the canvas opens the trash board; Cancel must
				// close it and keep both strokes.
				Ui.Mouse(canvas, "OnMouseDoubleClick", new Point(300, 300), 2);
				DustBoxBoard dust = Board<DustBoxBoard>(app);
				Click(Ui.Find<Control>(dust, "ButtonCancel"));
				Assert.Null(Board<DustBoxBoard>(app));
				Assert.Equal(2, canvas.StrokeCount);
				Ui.Mouse(Ui.Find<Control>(board, "ModeDrawButton"), "OnMouseDown", new Point(5, 5));

				// ロゴのメニューから検索エンジンの設定を開く
				ContextMenuStrip menu = ((ZaldeZa.Application)app).ApplicationMenu;
				menu.Items["ApplicationMenu0"].PerformClick();
				SearchEngineSettingBoard setting = Board<SearchEngineSettingBoard>(app);
				ComboBox combo = Ui.Find<ComboBox>(setting, "ComboSearchEngin");
				// The combo offers four engines in a fixed order and starts on the one whose URL
				// is saved.
				Assert.Equal(new[] { "Bing", "Google", "Yahoo! JAPAN", "Wikipedia" }, combo.Items.Cast<object>().Select(o => o.ToString()));
				Assert.Equal("Bing", combo.Text);
				combo.SelectedIndex = 1;
				// Changing the selection writes the new URL to the config at once: a fresh
				// UserConfig sees it before the board is closed.
				Assert.Equal("http://www.google.co.jp/search?q={searchTerms}&ie=UTF-8", new UserConfig("innovator").GetConfig("SEARCH_ENGINE_SETTING"));
				Click(Ui.Find<Control>(setting, "CloseButton"));
				Assert.Null(Board<SearchEngineSettingBoard>(app));

				// The mark search after closing the setting board must use the newly chosen
				// engine.
				Assert.Equal("http://www.google.co.jp/search?q=%e5%8d%81&ie=UTF-8", Mark(board, "SearchPenButton"));
				app.Close();
			});
		}
			/// <summary>新しいノートを書いて保存し、その行を返す</summary>
		private static NoteDataInfo WriteAndSave(NoteBoard board, List<string> seen, string title)
		{
			Write(Ui.Find<InkCanvasControl>(board, "NoteCanvas"), Juu);
			// Saves whatever is on the canvas under the given title and returns the note info the
			// board holds afterwards.
			return WriteAndSaveNoWrite(board, seen, title);
		}

		private static NoteDataInfo WriteAndSaveNoWrite(NoteBoard board, List<string> seen, string title)
		{
			Timer t = SaveAs(seen, title);
			Click(Ui.Find<Control>(board, "SaveButton"));
			t.Stop();
			return (NoteDataInfo)Field(board, "noteInfo");
		}

		[Fact]
		public void TrashInEditModeCancelKeepsOkDeletesFileAndRowAfterAnimation()
		{
			Form app;
			NoteBoard board = Start(out app);
			List<string> seen = new List<string>();
			Ui.Run(() =>
			{
				InkCanvasControl canvas = Ui.Find<InkCanvasControl>(board, "NoteCanvas");
				NoteDataInfo info = WriteAndSave(board, seen, "ごみ箱");
				Assert.True(File.Exists(InkPath(info)), "T7");

				// 書くモードではダブルクリックしても開かない
				Ui.Mouse(canvas, "OnMouseDoubleClick", new Point(300, 300), 2);
				Assert.Null(Board<DustBoxBoard>(app));

				Ui.Mouse(Ui.Find<Control>(board, "ModeEditButton"), "OnMouseDown", new Point(5, 5));
				Ui.Mouse(canvas, "OnMouseDoubleClick", new Point(300, 300), 2);
				Click(Ui.Find<Control>(Board<DustBoxBoard>(app), "ButtonCancel"));
				Assert.True(File.Exists(InkPath(info)), "T8");
				Assert.NotNull(Db().GetDataById(info.Id));
				Assert.Equal(2, canvas.StrokeCount);

				Ui.Mouse(canvas, "OnMouseDoubleClick", new Point(300, 300), 2);
				DustBoxBoard dust = Board<DustBoxBoard>(app);
				// OK deletes the file and the database row at once, but the strokes stay until the
				// board has closed. The check waits up to 5000 ms for that, and only then expects
				// an empty canvas and no note info.
				Click(Ui.Find<Control>(dust, "ButtonOk"));
				Assert.False(File.Exists(InkPath(info)), "T9");
				Assert.Null(Db().GetDataById(info.Id));
				Assert.Equal(2, canvas.StrokeCount);
				Assert.True(Ui.Pump(() => Board<DustBoxBoard>(app) == null, 5000), "T10");
				Assert.Equal(0, canvas.StrokeCount);
				Assert.Null(Field(board, "noteInfo"));
				app.Close();
			});
		}
			/// <summary>決まった日付のノートを用意する。ink が false ならインクのファイルはない</summary>
		private static NoteDataInfo Note(InkCanvasControl canvas, string id, bool ink = true)
		{
			NoteDataInfo info = new NoteDataInfo(id);
			info.Title = "ノート" + id;
			// The Id must be in yyyyMMddHHmmss form; the creation date parsed from it also picks
			// the ink subfolder.
			info.CreateDate = DateTime.ParseExact(id, "yyyyMMddHHmmss", null);
			Db().InsertCalendarData(info);
			Directory.CreateDirectory(Path.GetDirectoryName(InkPath(info)));
			// The ink file is a copy of what is on the canvas now, so with Juu drawn it holds 2
			// strokes.
			if (ink) canvas.SaveInk(InkPath(info));
			return info;
		}

		private static List<string> Rows(NoteCalendarBoard calendar)
		{
			// Reads the Ids of the day list's rows, in display order, from its private list.
			return ((List<NoteDataInfo>)Field(Ui.Find<CalendarList>(calendar, "DailyList"), "list")).Select(n => n.Id).ToList();
		}

		/// <summary>月のカレンダーの日をタップする (2001 年 3 月は木曜始まり)</summary>
		private static void TapDay(NoteCalendarBoard calendar, int dayIndex)
		{
			MonthlyCalendar month = Ui.Find<MonthlyCalendar>(calendar, "MonthlyCalendar");
			// The grid has seven columns starting on Sunday, and a day's index is the weekday
			// offset of the 1st plus the day minus 1. March 2001 begins on Thursday (offset 4), so
			// the 5th is index 8: row 8/7=1, column 8%7=1, with 30 px added to land inside the
			// cell.
			Point p = new Point(month.SelectAreaLeft + dayIndex % 7 * month.SelectAreaWidth + 30, month.SelectAreaTop + dayIndex / 7 * month.SelectAreaHeight + 30);
			Ui.Mouse(month, "OnMouseMove", p);
			Ui.Mouse(month, "OnMouseUp", p);
		}

		private static void TapRow(NoteCalendarBoard calendar, string id)
		{
			CalendarList list = Ui.Find<CalendarList>(calendar, "DailyList");
			// Aims at the middle of the row: with a row height of 60, the second row (index 1) is
			// hit at y=90.
			Point p = new Point(100, Rows(calendar).IndexOf(id) * list.ListRowHeight + list.ListRowHeight / 2);
			Ui.Mouse(list, "OnMouseMove", p);
			Click(list);
		}

		private static NoteCalendarBoard OpenCalendar(Form app, NoteBoard board)
		{
			Click(Ui.Find<Control>(board, "CalendarButton"));
			NoteCalendarBoard calendar = Board<NoteCalendarBoard>(app);
			// The calendar gets 300 ms of message processing before the test uses it.
			Ui.Pump(300);
			return calendar;
		}

		[Fact]
		public void CalendarMarksDaysMovesMonthsListsPageAndOpensNote()
		{
			Form app;
			NoteBoard board = Start(out app);
			List<string> seen = new List<string>();
			Ui.Run(() =>
			{
				InkCanvasControl canvas = Ui.Find<InkCanvasControl>(board, "NoteCanvas");
				Write(canvas, Juu);
				// Fixed notes: a and a row with no ink file on 5 March, b on 8 March, and c on 10
				// April 2001.
				NoteDataInfo a = Note(canvas, "20010305100000"), missing = Note(canvas, "20010305120000", false), b = Note(canvas, "20010308100000"), c = Note(canvas, "20010410100000");
				canvas.Reset();
				// Reflection points the board at note a and clears its save flag without going
				// through the save dialog; the calendar then opens on March.
				board.GetType().GetField("noteInfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(board, a);
				board.GetType().GetField("isNessesarySaveDate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(board, false);

				NoteCalendarBoard calendar = OpenCalendar(app, board);
				MonthlyCalendar month = Ui.Find<MonthlyCalendar>(calendar, "MonthlyCalendar");
				// Reduces target to the 1st of its month: a target of 17 March adds 1-17=-16 days
				// to reach 1 March.
				Assert.Equal(new DateTime(2001, 3, 1), ((DateTime)Field(month, "target")).Date.AddDays(1 - ((DateTime)Field(month, "target")).Day));
				// The 5th appears once per note that day, so duplicates are removed before
				// comparing.
				Assert.Equal(new[] { "5", "8" }, ((List<string>)Field(month, "currentMonthNoteList")).Distinct().OrderBy(d => d));

				// 1 ページ分 (560 + 間 60) 送った途中では、2 か月先のページが次のページの右に見える
				month.GetType().GetField("FlickAmount", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(month, 620);
				using (Bitmap shot = new Bitmap(month.Width, month.Height))
				{
					month.DrawToBitmap(shot, new Rectangle(Point.Empty, month.Size));
					// With the view shifted by 620 px, x=985 lies exactly one page to the right of
					// x=365, so the two pixels must match, while x=950 must differ from x=985.
					Assert.Equal(shot.GetPixel(365, 540), shot.GetPixel(985, 540));
					Assert.NotEqual(shot.GetPixel(950, 540), shot.GetPixel(985, 540));
				}
				month.GetType().GetField("FlickAmount", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(month, 0);

				// 矢印で月を移る
				Click(Ui.Find<Control>(calendar, "ButtonRightArrow"));
				// The month change is animated, so the test waits up to 5000 ms for target to
				// reach April.
				Assert.True(Ui.Pump(() => ((DateTime)Field(month, "target")).Month == 4, 5000), "T11");
				Assert.Equal(new[] { "10" }, (List<string>)Field(month, "currentMonthNoteList"));
				Click(Ui.Find<Control>(calendar, "ButtonLeftArrow"));
				Assert.True(Ui.Pump(() => ((DateTime)Field(month, "target")).Month == 3, 5000), "T12");
				Ui.Pump(200);

				// 日をタップすると日の一覧、矢印で次・前の日、週と月の一覧
				TapDay(calendar, 4 + 5 - 1);
				Assert.True(Ui.Find<Control>(calendar, "CalendarList").Visible, "T13");
				Assert.Equal(new[] { a.Id, missing.Id }, Rows(calendar));
				Click(Ui.Find<Control>(calendar, "ButtonNextList"));
				Assert.Equal(new[] { b.Id }, Rows(calendar));
				Click(Ui.Find<Control>(calendar, "ButtonPreList"));
				Assert.Equal(new[] { a.Id, missing.Id }, Rows(calendar));
				Click(Ui.Find<Control>(calendar, "ButtonWeekList"));
				// The week of 4 to 10 March holds a, the missing-file row and b. From that week,
				// Next should list c.
				Assert.Equal(new[] { a.Id, missing.Id, b.Id }, Rows(calendar));
				Click(Ui.Find<Control>(calendar, "ButtonNextList"));
				Assert.Equal(new[] { c.Id }, Rows(calendar));
				Click(Ui.Find<Control>(calendar, "ButtonMonthList"));
				Assert.Equal(new[] { c.Id }, Rows(calendar));
				Click(Ui.Find<Control>(calendar, "ButtonPreList"));
				Assert.Equal(new[] { a.Id, missing.Id, b.Id }, Rows(calendar));

				// ファイルのないノートは知らせて行を消す
				Timer t = SaveAs(seen, null);
				TapRow(calendar, missing.Id);
				t.Stop();
				Assert.Contains(seen, m => m.Contains("ファイルが存在しません。"));
				Assert.Null(Db().GetDataById(missing.Id));
				// Tapping a row whose ink file is missing shows a notice and deletes that row from
				// the database and from the list.
				Assert.DoesNotContain(missing.Id, Rows(calendar));

				// ノートを選ぶとページに読み込まれる
				TapRow(calendar, b.Id);
				Assert.Null(Board<NoteCalendarBoard>(app));
				Assert.Equal(b.Id, ((NoteDataInfo)Field(board, "noteInfo")).Id);
				// Opening b closes the calendar and loads its 2 saved strokes and its title.
				Assert.Equal(2, canvas.StrokeCount);
				Assert.Equal(b.Title, Ui.Find<Control>(board, "LabelTitle").Text);

				// 閉じるだけなら何も読み込まない
				canvas.Reset();
				calendar = OpenCalendar(app, board);
				Click(Ui.Find<Control>(calendar, "CloseButton"));
				Assert.Null(Board<NoteCalendarBoard>(app));
				Assert.Equal(0, canvas.StrokeCount);

				// 最後のノートを消して空になった月の一覧は空 (2001 年 2 月も木曜始まり)
				NoteDataInfo gone = Note(canvas, "20010205100000", false);
				calendar = OpenCalendar(app, board);
				month = Ui.Find<MonthlyCalendar>(calendar, "MonthlyCalendar");
				Control left = Ui.Find<Control>(calendar, "ButtonLeftArrow");
				Click(left);
				// The wait also requires the left arrow to be visible again before the day is
				// tapped.
				Assert.True(Ui.Pump(() => ((DateTime)Field(month, "target")).Month == 2 && left.Visible, 5000), "前の月へ");
				Ui.Pump(200);
				TapDay(calendar, 4 + 5 - 1);
				t = SaveAs(seen, null);
				TapRow(calendar, gone.Id);
				t.Stop();
				Click(Ui.Find<Control>(calendar, "ButtonMonthList"));
				// Once the month's only note has been removed through its missing file, the month
				// list shows no rows.
				Assert.Empty(Rows(calendar));
				Click(Ui.Find<Control>(calendar, "CloseButton"));

				// 読めないインクのノートは知らせて開かず、新しいノートの状態で書ける
				NoteDataInfo broken = Note(canvas, "20010205110000", false);
				// Text that is not ink data makes loading fail.
				File.WriteAllText(InkPath(broken), "broken");
				Write(canvas, Juu);
				// Strokes are on the page but the save flag is cleared, so loading the broken note
				// should end on an empty, enabled canvas with no note info.
				board.GetType().GetField("isNessesarySaveDate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(board, false);
				calendar = OpenCalendar(app, board);
				Click(Ui.Find<Control>(calendar, "ButtonLeftArrow"));
				Assert.True(Ui.Pump(() => ((DateTime)Field(Ui.Find<MonthlyCalendar>(calendar, "MonthlyCalendar"), "target")).Month == 2, 5000), "前の月へ (2)");
				Ui.Pump(200);
				TapDay(calendar, 4 + 5 - 1);
				t = SaveAs(seen, null);
				TapRow(calendar, broken.Id);
				t.Stop();
				Assert.Contains(seen, m => m.Contains("ノートを読み込めませんでした。"));
				Assert.Null(Field(board, "noteInfo"));
				Assert.True(canvas.Enabled);
				Assert.Equal(0, canvas.StrokeCount);
				app.Close();
			});
		}
		[Fact]
		public void SeventhOfMonthStartingOnSundayCanBeTapped()
		{
			Form app;
			NoteBoard board = Start(out app);
			Ui.Run(() =>
			{
				InkCanvasControl canvas = Ui.Find<InkCanvasControl>(board, "NoteCanvas");
				Write(canvas, Juu);
				NoteDataInfo seventh = Note(canvas, "20020907090000");
				board.GetType().GetField("noteInfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(board, seventh);
				board.GetType().GetField("isNessesarySaveDate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(board, false);
				NoteCalendarBoard calendar = OpenCalendar(app, board);
				// September 2002 begins on Sunday (offset 0), so the 7th is index 6: the last cell
				// of the first row.
				TapDay(calendar, 6);
				Assert.True(Ui.Find<Control>(calendar, "CalendarList").Visible, "T14");
				Assert.Equal(new[] { seventh.Id }, Rows(calendar));
				app.Close();
			});
		}
		[Fact]
		public void ConvertBoardRecognisesLinesInInkColoursAddsImageSavesWordAndGoesBack()
		{
			Form app;
			NoteBoard board = Start(out app);
			List<string> seen = new List<string>();
			string doc = Path.Combine(Path.GetTempPath(), "innovator-" + Guid.NewGuid().ToString("N") + ".doc");
			Ui.Run(() =>
			{
				InkCanvasControl canvas = Ui.Find<InkCanvasControl>(board, "NoteCanvas");
				Click(Ui.Find<Control>(board, "PenColorButton3"));
				Write(canvas, Juu);
				Click(Ui.Find<Control>(board, "PenColorButton1"));
				// A second Juu drawn 300 px lower in colour 1 makes a second line; the saved note
				// then holds 4 strokes.
				Write(canvas, new[] { new[] { new Point(100, 460), new Point(320, 460) }, new[] { new Point(210, 360), new Point(210, 580) } });
				NoteDataInfo info = WriteAndSaveNoWrite(board, seen, "変換");

				seen.Clear();
				Timer t = Answer(seen, form =>
				{
					NoteEditBoard shown = Ui.CurrentBoard(app) as NoteEditBoard;
					// Every message box gets OK, as does any dialog shown before the edit board is
					// current. The remaining case is the file save dialog: the file name is typed
					// through FileDialog's private fields and its save handler is called. None is
					// returned so the timer does not close the dialog itself.
					if (shown == null || seen.Last().Contains("WORD") || seen.Last().Contains("変換")) return DialogResult.OK;
					// 保存先のファイルダイアログ: 名前を入れて「保存」を押す
					SaveFileDialog dialog = (SaveFileDialog)Field(shown, "DialogSaveFile");
					((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = doc;
					typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
					return DialogResult.None;
				});
				Click(Ui.Find<Control>(board, "EditButton"));
				NoteEditBoard edit = Assert.IsType<NoteEditBoard>(Ui.CurrentBoard(app));
				// Opening the edit board must show no dialog.
				Assert.Empty(seen);
				Assert.Equal(4, Ui.Find<InkCanvasControl>(edit, "NoteCanvas").StrokeCount);
				Assert.Equal("変換", Ui.Find<Control>(edit, "TitleLabel").Text);

				// 変換: 1 行ずつ、インクの色で
				RichTextBox text = Ui.Find<RichTextBox>(edit, "RichTextBox");
				Click(Ui.Find<Control>(edit, "ConvertButton"));
				Assert.True(Ui.Pump(() => seen.Any(m => m.Contains("文字変換が終了しました。")), 30000), "T15");
				// Each ink line becomes one text line, and the trailing empty string is the final
				// line break.
				Assert.Equal(new[] { "十", "十", "" }, text.Lines);
				text.Select(0, 1);
				Assert.Equal(Color.Blue.ToArgb(), text.SelectionColor.ToArgb());
				// Index 2 skips the first character and the line break, and selects the second
				// line's character, which should be red.
				text.Select(2, 1);
				Assert.Equal(Color.Red.ToArgb(), text.SelectionColor.ToArgb());

				// 画像にする
				Click(Ui.Find<Control>(edit, "ConvertImageButton"));
				// Turning the ink into an image empties the canvas.
				Assert.Equal(0, Ui.Find<InkCanvasControl>(edit, "NoteCanvas").StrokeCount);
				// (Mono の RichTextBox は画像を表示できないので、貼り付ける画像の一覧で確かめる)
				Assert.Single((List<InkImage>)Field(edit, "cutedImageList"));

				// Word の文書に保存
				// 保存のあと文書を開く Process.Start は、Mono 6.8 では実行できないファイルを xdg-open に渡さないので Win32Exception になる
				try { Click(Ui.Find<Control>(edit, "EditWordButton")); }
				catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception) { }
				t.Stop();
				Assert.Contains(seen, m => m.Contains("WORD ファイルに保存しました。"));
				// The saved file must be RTF with a colour table reference.
				Assert.StartsWith("{\\rtf", File.ReadAllText(doc));
				Assert.Contains("\\cf", File.ReadAllText(doc));

				// 書いた字を投げ縄で選び、テキストの上へドロップすると画像として加わる
				InkCanvasControl noteCanvas = Ui.Find<InkCanvasControl>(edit, "NoteCanvas");
				// The pen is set to drawing so Juu is drawn as ink; the select button then
				// switches to the lasso.
				noteCanvas.PenMode = InkCanvasControl.PenModeType.Draw;
				Write(noteCanvas, Juu);
				Click(Ui.Find<Control>(edit, "PenTypeSelectButton"));
				Point[] lasso = { new Point(20, 20), new Point(560, 20), new Point(560, 510), new Point(20, 510), new Point(20, 20) };
				Ui.Mouse(noteCanvas, "OnMouseDown", lasso[0]);
				for (int i = 1; i < lasso.Length; i++)
					for (int k = 1; k <= 20; k++)
						Ui.Mouse(noteCanvas, "OnMouseMove", new Point(lasso[i - 1].X + (lasso[i].X - lasso[i - 1].X) * k / 20, lasso[i - 1].Y + (lasso[i].Y - lasso[i - 1].Y) * k / 20));
				Ui.Mouse(noteCanvas, "OnMouseUp", lasso[4]);
				// The lasso is not stored as a stroke; only Juu's 2 strokes remain.
				Assert.Equal(2, noteCanvas.StrokeCount);
				// The drag starts on the selected ink and drops it to the left of the canvas, at
				// x=-240.
				Ui.Drag(noteCanvas, new Point(210, 160), new Point(-240, 160));
				Assert.Equal(2, ((List<InkImage>)Field(edit, "cutedImageList")).Count);
				Assert.Equal(0, noteCanvas.StrokeCount);

				// 戻るとノートが開く
				Click(Ui.Find<Control>(edit, "BackButton"));
				// Back returns to the note board, which reloads the saved note with its 4 strokes
				// and title.
				NoteBoard back = Assert.IsType<NoteBoard>(Ui.CurrentBoard(app));
				Assert.Equal(info.Id, ((NoteDataInfo)Field(back, "noteInfo")).Id);
				Assert.Equal(4, Ui.Find<InkCanvasControl>(back, "NoteCanvas").StrokeCount);
				Assert.Equal("変換", Ui.Find<Control>(back, "LabelTitle").Text);
				app.Close();
			});
			// The exported file in the temp folder is removed after the UI run.
			File.Delete(doc);
		}
	}
}
