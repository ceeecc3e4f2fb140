/*
 * Drives the Family app end to end, the same way the launcher starts it. Each test writes keys
 * into the family user config, starts the app with Ui.StartApp, and then, inside Ui.Run, taps
 * buttons, drags strokes and reads private fields by reflection to check boards, dialogs and saved
 * files. The constructor points XDG_PICTURES_DIR at a new temp folder so that every drawing and
 * question image lands there, and Dispose clears the variable and deletes the folder. Saved
 * drawings are read back as PNGs sorted by name and sampled with Has, Near and Thickness. Mail
 * tests wait for the UI run to finish and then poll the local mailbox over POP3 with WaitForMail.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MailKit.Net.Pop3;
using MailKit.Security;
using MimeKit;
using Xunit;
using ZaldeZa.Core;

namespace ZaldeZa.Tests
{
	/// <summary>
	/// Family アプリ (ZaldeZa.exe Family) の仕事を、ランチャーと同じ起動からボタンとマウスで通すテスト。
	/// 絵は XDG_PICTURES_DIR で指したテストごとのフォルダーに保存させる。メールはローカルのサーバー (localhost:5870) へ送る。
	/// </summary>
	public class FamilyTests : IDisposable
	{
		/// <summary>
		/// Instance field, so each test gets its own GUID-named folder, because xUnit builds a new
		/// class instance for every test.
		/// </summary>
		private readonly string pictures = Path.Combine(Path.GetTempPath(), "family_pictures_" + Guid.NewGuid().ToString("N"));

		/// <summary>十 (WriteArea 461x461 の上)</summary>
		private static readonly Point[][] Juu = { new[] { new Point(60, 220), new Point(400, 220) }, new[] { new Point(230, 60), new Point(230, 400) } };
		/// <summary>二</summary>
		private static readonly Point[][] Ni = { new[] { new Point(120, 150), new Point(340, 150) }, new[] { new Point(60, 310), new Point(400, 310) } };
		/// <summary>一</summary>
		private static readonly Point[][] Ichi = { new[] { new Point(60, 230), new Point(400, 230) } };
		/// <summary>1 (縦線)</summary>
		private static readonly Point[][] One = { new[] { new Point(230, 60), new Point(230, 400) } };
		/// <summary>
		/// Lists every character the tests can trace, each with its strokes as point lists in
		/// WriteArea coordinates. Traceable skips any question that contains a character missing
		/// here, and Trace would throw KeyNotFoundException for one.
		/// </summary>
		private static readonly Dictionary<char, Point[][]> Strokes = new Dictionary<char, Point[][]> { { '十', Juu }, { '二', Ni }, { '一', Ichi }, { '1', One } };

		public FamilyTests()
		{
			// The folder and the variable are set before any test calls StartApp, so the files the
			// app saves go under this folder, where DrawDir and the tests look for them.
			Directory.CreateDirectory(pictures);
			Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", pictures);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", null);
			// An IOException during cleanup is swallowed so that it cannot fail a test that has
			// already passed.
			try { Directory.Delete(pictures, true); } catch (IOException) { }
		}

		private string DrawDir { get { return Path.Combine(pictures, "ZaldeZa", "Kids", "drawImages"); } }

		/// <summary>
		/// Ordinal ordering keeps the files in timestamp order, because their names begin with
		/// year, month, day, hour and minute digits (the layout Shows reads). A missing folder
		/// gives an empty array instead of an exception.
		/// </summary>
		private string[] Drawings() { return Directory.Exists(DrawDir) ? Directory.GetFiles(DrawDir, "*.png").OrderBy(f => f, StringComparer.Ordinal).ToArray() : new string[0]; }

		private static Bitmap Load(string path)
		{
			// Copies the decoded image into a new Bitmap so that the stream and the source image
			// can be disposed, leaving the PNG file closed while the test inspects the copy.
			using (FileStream fs = File.OpenRead(path)) using (Image image = Image.FromStream(fs)) return new Bitmap(image);
		}

		/// <summary> user.config (family) にキーを書く </summary>
		private static void Config(params string[] pairs)
		{
			UserConfig config = new UserConfig("family");
			// Arguments are read as key, value, key, value. An odd count throws
			// IndexOutOfRangeException at pairs[i + 1].
			for (int i = 0; i < pairs.Length; i += 2) config.SetConfig(pairs[i], pairs[i + 1]);
			config.Save();
		}

		/// <summary> ボタンを押す (押す・離す・Click・MouseClick をコントロール自身の処理に通す) </summary>
		private static void Tap(Control control)
		{
			// Checks Enabled first, with the control name as the message, so that a disabled
			// button fails loudly instead of the tap doing nothing.
			Assert.True(control.Enabled, control.Name);
			Ui.Reachable(control);
			Ui.Mouse(control, "OnMouseDown", new Point(2, 2));
			Ui.Mouse(control, "OnMouseUp", new Point(2, 2));
			// OnClick is protected on Control, so it is invoked through reflection. This runs the
			// control's own Click handling between the mouse-up and MouseClick events, as a real
			// click would.
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
			Ui.Mouse(control, "OnMouseClick", new Point(2, 2));
			// Pumps the UI after the click so that work triggered by the handlers has run before
			// the caller checks the result.
			Ui.Pump(100);
		}

		/// <summary> 点を 10 ピクセルごとに結んでマウスで線を引く </summary>
		private static void Drag(Control control, params Point[] points)
		{
			Ui.Drag(control, points);
			Ui.Pump(50);
		}

		private static T Get<T>(Control parent, string name) where T : Control
		{
			// A missing control fails here with an assertion, instead of a NullReferenceException
			// at the next member access.
			T found = Ui.Find<T>(parent, name);
			Assert.NotNull(found);
			return found;
		}

		/// <summary> 開いているダイアログボード (なければ null) </summary>
		private static Board Dialog(Form app)
		{
			// Reads the form's private dialogBoard field. A board that has been closed and
			// disposed counts as no dialog, which is what lets tests assert Null after a dialog
			// closes.
			Board board = app.GetType().GetField("dialogBoard", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(app) as Board;
			return board == null || board.IsDisposed ? null : board;
		}

		private static T Private<T>(object target, string field)
		{
			// GetField looks only at non-public instance fields declared on the runtime type. If
			// the name is absent it returns null, and the GetValue call then throws
			// NullReferenceException.
			return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		/// <summary> ページ一覧が total 枚中 page 枚目を、その絵のファイル名の日付で表示している </summary>
		private void Shows(Board paging, int page, int total)
		{
			// The page number is 1-based, so page 2 of 2 expects the label "2 / 2" and the file
			// Drawings()[1].
			Assert.Equal(page + " / " + total, Get<Control>(paging, "LabelPaging").Text);
			string name = Path.GetFileName(Drawings()[page - 1]);
			// Characters 0-4, 4-6, 6-8, 8-10 and 10-12 of the file name become year, month, day,
			// hour and minute. For example, a file named 202403041545000000.png must show
			// 2024ねん03がつ04にち, a line break, then 15じ45ふん.
			Assert.Equal(name.Substring(0, 4) + "ねん" + name.Substring(4, 2) + "がつ" + name.Substring(6, 2) + "にち\r\n" + name.Substring(8, 2) + "じ" + name.Substring(10, 2) + "ふん", Get<Control>(paging, "LabelDate").Text);
		}

		/// <summary> 色 c に近い画素が矩形 r の中にあるか </summary>
		private static bool Has(Bitmap image, Rectangle r, Func<Color, bool> match)
		{
			// Walks columns, then rows, and returns at the first matching pixel. An empty
			// rectangle returns false, and a rectangle that reaches past the bitmap makes GetPixel
			// throw.
			for (int x = r.Left; x < r.Right; x++) for (int y = r.Top; y < r.Bottom; y++) if (match(image.GetPixel(x, y))) return true;
			return false;
		}

		private static Func<Color, bool> Near(Color c, int tolerance = 60)
		{
			// Skips fully transparent pixels and sums the channel differences. Against Red
			// (255,0,0), the pixel (230,20,10) scores 25+20+10 = 55 < 60 and matches, while
			// (200,30,30) scores 115 and does not.
			return p => p.A > 0 && Math.Abs(p.R - c.R) + Math.Abs(p.G - c.G) + Math.Abs(p.B - c.B) < tolerance;
		}

		private static int Thickness(Bitmap image, int x, int y0, int y1)
		{
			int n = 0;
			// Counts pixels in column x from y0 up to, but not including, y1 whose R+G+B is below
			// 600. White sums to 765 and is skipped; yellow (255,255,0) sums to 510 and counts.
			for (int y = y0; y < y1; y++) { Color p = image.GetPixel(x, y); if (p.R + p.G + p.B < 600) n++; }
			return n;
		}

		/// <summary> Family を起動し、メニューから board の画面を開く </summary>
		private static Board Open(Form app, string menu)
		{
			// Fails unless the menu board is current. It then waits up to 3000 for the named menu
			// control to exist and be visible, taps it, waits for the current board to change, and
			// returns whatever board is current after that wait.
			Board board = Ui.CurrentBoard(app);
			Assert.Equal("FamilyMenuBoard", board.GetType().Name);
			Ui.Pump(() => Ui.Find<Control>(board, menu) != null && Ui.Find<Control>(board, menu).Visible, 3000);
			Tap(Get<Control>(board, menu));
			Ui.Pump(() => Ui.CurrentBoard(app) != board, 3000);
			return Ui.CurrentBoard(app);
		}

		/// <summary>
		/// メニューのボタンでおえかきとれんしゅうへ行き、戻るでメニューへ帰る
		/// </summary>
		[Fact]
		public void MenuLeadsToDrawingAndPracticeAndBack()
		{
			// The mode is fixed to jp so that the practice board opens in a known state.
			Config("WRITING_TRAINING_MODE", "jp");
			Form app = Ui.StartApp("Family");
			Ui.Run(() =>
			{
				Board draw = Open(app, "MenuDraw");
				Assert.Equal("DrawBoard", draw.GetType().Name);
				Tap(Get<Control>(draw, "ButtonBack"));
				Board training = Open(app, "MenuTraining");
				Assert.Equal("TrainingBoard", training.GetType().Name);
				Tap(Get<Control>(training, "ButtonBack"));
				Assert.Equal("FamilyMenuBoard", Ui.CurrentBoard(app).GetType().Name);
				app.Close();
			});
		}
			/// <summary>
			/// Parallel to Expected: Colors[i] names the button "&lt;name&gt;Color", and
			/// Expected[i] is the colour its stroke is expected to save. Beige is expected as
			/// Bisque and White as Snow.
			/// </summary>
			private static readonly string[] Colors = { "Red", "Yellow", "Yellowgreen", "Green", "Aqua", "Blue", "Pink", "Beige", "Brown", "Black", "Gray", "White" };
		private static readonly Color[] Expected = { Color.Red, Color.Yellow, Color.YellowGreen, Color.Green, Color.Aqua, Color.Blue, Color.Pink, Color.Bisque, Color.Brown, Color.Black, Color.Gray, Color.Snow };

		/// <summary>
		/// 鉛筆と絵の具で 12 色・2 つの太さ、消しゴム、マジカルペン (切り取って動かす)。一筆ごとに PNG が保存され、開き直すと最新の絵が戻る
		/// </summary>
		[Fact]
		public void DrawStrokesAreSavedAndComeBack()
		{
			// Right-hand layout and receiver index 0 are set; index 0 is the "送らない" (do not send)
			// entry that the settings test sees first in the receiver list.
			Config("DRAW_DOMINANT_HAND", "DOMINTNT_HAND_RIGHT", "SEND_DRAW_USER_INDEX", "0");
			Form app = Ui.StartApp("Family");
			Ui.Run(() =>
			{
				Board draw = Open(app, "MenuDraw");
				Control area = Get<Control>(draw, "DrawArea");
				// Starts from no saved drawing. The first stroke creates one file, and every later
				// stroke in this test writes to that same file, so the count stays 1 and each
				// check reads Drawings()[0].
				Assert.Empty(Drawings());
				// 鉛筆 (太い) で 12 色、y = 20 + 20i の横線
				for (int i = 0; i < 12; i++)
				{
					Tap(Get<Control>(draw, Colors[i] + "Color"));
					// Line i is drawn at y = 20 + 20i; for example, i = 3 draws from x 20 to 200
					// at y = 80.
					Drag(area, new Point(20, 20 + 20 * i), new Point(200, 20 + 20 * i));
					Assert.Equal(1, Drawings().Length);
				}
				using (Bitmap saved = Load(Drawings()[0]))
				{
					// Samples a 4x16 box around x = 100 on each line; for i = 3 the box spans y
					// 72-87 around the stroke at y 80. Only the first 11 colours are checked;
					// white is left out.
					for (int i = 0; i < 11; i++) Assert.True(Has(saved, new Rectangle(100, 12 + 20 * i, 4, 16), Near(Expected[i])), Colors[i]);
				}
				// 細い鉛筆、絵の具 (太い・細い) の青
				Tap(Get<Control>(draw, "BlueColor"));
				Tap(Get<Control>(draw, "SmallPenSize"));
				Drag(area, new Point(300, 100), new Point(300, 300));
				Tap(Get<Control>(draw, "Watercolor"));
				Tap(Get<Control>(draw, "LargeWaterPenSize"));
				Drag(area, new Point(400, 100), new Point(400, 300));
				Tap(Get<Control>(draw, "SmallWaterPenSize"));
				Drag(area, new Point(500, 100), new Point(500, 300));
				using (Bitmap saved = Load(Drawings()[0]))
				{
					// Measures the thick red pencil line in column x = 100, between y 12 and 29,
					// on a 700x620 copy of the saved image.
					int pencilSmall = Thickness(saved.Clone(new Rectangle(0, 0, 700, 620), saved.PixelFormat) as Bitmap, 100, 12, 30);
					// Blue is recognised as B exceeding R by more than 40, which tolerates the
					// softer colour a watercolour stroke may leave.
					Assert.True(Has(saved, new Rectangle(390, 190, 20, 20), p => p.B > p.R + 40), "watercolour");
					Assert.True(Has(saved, new Rectangle(495, 190, 10, 20), p => p.B > p.R + 40), "small watercolour");
					// Along row y = 200, the large watercolour stroke at x = 400 must fill more
					// blue columns in its 40-pixel window than the small one at x = 500.
					Assert.True(Enumerable.Range(380, 40).Count(x => saved.GetPixel(x, 200).B > saved.GetPixel(x, 200).R + 40)
						> Enumerable.Range(480, 40).Count(x => saved.GetPixel(x, 200).B > saved.GetPixel(x, 200).R + 40), "two sizes");
					// The small pencil stroke at x = 300 must be narrower than 12 pixels on the
					// same row.
					Assert.True(Enumerable.Range(280, 40).Count(x => saved.GetPixel(x, 200).B > saved.GetPixel(x, 200).R + 40) < 12, "small pencil");
				}
				// 消しゴムで赤い線の中ほどを消す
				Tap(Get<Control>(draw, "ButtonEraser"));
				// A vertical eraser drag from y 0 to 40 crosses the red line at y = 20, x = 100.
				Drag(area, new Point(100, 0), new Point(100, 40));
				using (Bitmap saved = Load(Drawings()[0]))
				{
					// After erasing, no red may remain in x 105-124, while red must remain in x
					// 40-59 farther along the line.
					Assert.False(Has(saved, new Rectangle(105, 18, 20, 10), Near(Color.Red)));
					Assert.True(Has(saved, new Rectangle(40, 18, 20, 10), Near(Color.Red)));
				}
				// マジカルペン: 黒い線の左端を囲んで切り取り、下へ動かす。別の道具を選ぶと合成して保存
				Tap(Get<Control>(draw, "ButtonMagicalPen"));
				// A closed loop around the left end of the black line: black is index 9, so it
				// lies at y = 200, and the loop spans x 10 to 70 and y 190 to 240.
				Drag(area, new Point(10, 190), new Point(70, 190), new Point(70, 240), new Point(10, 240), new Point(10, 190));
				// Dragging from inside the cut-out moves it 300 pixels down.
				Drag(area, new Point(35, 220), new Point(35, 520));
				// Picking another tool and drawing a red stroke makes the board merge the moved
				// piece and save the file.
				Tap(Get<Control>(draw, "Pencil"));
				Tap(Get<Control>(draw, "RedColor"));
				Drag(area, new Point(600, 600), new Point(650, 600));
				using (Bitmap saved = Load(Drawings()[0]))
				{
					// The piece, moved from about y 200 to about y 500, must show black in x
					// 25-54, y 400-549, and its old place in x 35-59 around y 200 must be empty.
					Assert.True(Has(saved, new Rectangle(25, 400, 30, 150), Near(Color.Black)), "moved piece");
					Assert.False(Has(saved, new Rectangle(35, 200, 25, 12), Near(Color.Black)), "cut out");
				}
				// 戻ってまた開くと最新の絵が戻る
				Tap(Get<Control>(draw, "ButtonBack"));
				draw = Open(app, "MenuDraw");
				// Reopening the board must load the newest saved file, which is read through the
				// private imagePath field.
				Assert.Equal(Drawings()[0], Private<string>(draw, "imagePath"));
				using (Bitmap shown = new Bitmap(Get<Control>(draw, "DrawArea").Width, Get<Control>(draw, "DrawArea").Height))
				{
					// DrawToBitmap captures what the area shows on screen, so this checks the
					// reloaded picture rather than the file.
					Get<Control>(draw, "DrawArea").DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
					Assert.True(Has(shown, new Rectangle(40, 18, 20, 10), Near(Color.Red)));
				}
				app.Close();
			});
		}
			/// <summary>
		/// ページをめくる (前・次、ページ番号と日付)、新しい白いページ、確認してから削除
		/// </summary>
		[Fact]
		public void PagesBrowseNewAndDelete()
		{
			Config("DRAW_DOMINANT_HAND", "DOMINTNT_HAND_RIGHT", "SEND_DRAW_USER_INDEX", "0");
			// 前に描いた 2 枚 (日付の違うファイル名)
			Directory.CreateDirectory(DrawDir);
			// The names are timestamps in the layout Shows parses, so their ordinal order on disk
			// is the order the paging dialog shows.
			foreach (string old in new[] { "202401021030000000", "202403041545000000" })
			{
				using (Bitmap page = new Bitmap(700, 620))
				{
					// Each page is a plain white 700x620 PNG.
					using (Graphics g = Graphics.FromImage(page)) g.Clear(Color.White);
					page.Save(Path.Combine(DrawDir, old + ".png"), System.Drawing.Imaging.ImageFormat.Png);
				}
			}
			Form app = Ui.StartApp("Family");
			Ui.Run(() =>
			{
				Board draw = Open(app, "MenuDraw");
				// Editor mode opens the paging dialog on the newest page, shown as 2 / 2.
				Tap(Get<Control>(draw, "ButtonEditorMode"));
				Board paging = Dialog(app);
				Assert.Equal("DrawImagePaging", paging.GetType().Name);
				Shows(paging, 2, 2);
				// 最後のページでは次の代わりに新しいページ: 3 枚目の白いページで絵の画面に戻り、描いた線がその絵に入る
				Tap(Get<Control>(paging, "ButtonNewImage"));
				// On the last page, the new-image button closes the dialog, adds a third blank
				// file and makes it the board's current image. A red stroke drawn next must land
				// in that file.
				Assert.Null(Dialog(app));
				Assert.Equal(3, Drawings().Length);
				Assert.Equal(Drawings()[2], Private<string>(draw, "imagePath"));
				using (Bitmap blank = Load(Drawings()[2])) Assert.False(Has(blank, new Rectangle(0, 0, blank.Width, blank.Height), Near(Color.Red)));
				Drag(Get<Control>(draw, "DrawArea"), new Point(20, 20), new Point(200, 20));
				using (Bitmap drawn = Load(Drawings()[2])) Assert.True(Has(drawn, new Rectangle(0, 0, drawn.Width, drawn.Height), Near(Color.Red)));

				Tap(Get<Control>(draw, "ButtonEditorMode"));
				paging = Dialog(app);
				Shows(paging, 3, 3);
				// Previous and next step one page at a time, 3 → 2 → 1 → 2 → 3, and each step is
				// checked against the label and the file date.
				Tap(Get<Control>(paging, "ButtonPreImage"));
				Shows(paging, 2, 3);
				Tap(Get<Control>(paging, "ButtonPreImage"));
				Shows(paging, 1, 3);
				Tap(Get<Control>(paging, "ButtonNextImage"));
				Shows(paging, 2, 3);
				Tap(Get<Control>(paging, "ButtonNextImage"));
				Shows(paging, 3, 3);
				Tap(Get<Control>(paging, "ButtonPreImage"));
				// From page 2, the edit button closes the dialog and returns to drawing with the
				// second file loaded.
				Tap(Get<Control>(paging, "ButtonEditNoteRight"));
				Assert.Null(Dialog(app));
				Assert.Equal(Drawings()[1], Private<string>(draw, "imagePath"));

				// 削除: やめると残り、OK で消えて前のページが出る
				Tap(Get<Control>(draw, "ButtonDustBoxEmpty"));
				Assert.Equal("DrawImageDeleteConfirm", Dialog(app).GetType().Name);
				// Cancelling the confirmation must keep all three files.
				Tap(Get<Control>(Dialog(app), "ButtonCancel"));
				Assert.Equal(3, Drawings().Length);
				// Files 0 and 2 are remembered so that, after the current page (index 1) is
				// deleted, the list can be compared exactly and the board must switch to file 0.
				string[] rest = { Drawings()[0], Drawings()[2] };
				Tap(Get<Control>(draw, "ButtonDustBoxEmpty"));
				Tap(Get<Control>(Dialog(app), "ButtonDeleteOK"));
				Assert.Equal(rest, Drawings());
				Assert.Equal(rest[0], Private<string>(draw, "imagePath"));
				app.Close();
			});
		}

		/// <summary>
		/// 印刷はページ設定を開き (プリンターがないのでここまで)、その PrintDocument が保存した絵を描く
		/// </summary>
		[Fact]
		public void PrintOpensSetupAndPreviewWithTheDrawing()
		{
			Config("DRAW_DOMINANT_HAND", "DOMINTNT_HAND_RIGHT", "SEND_DRAW_USER_INDEX", "0");
			Form app = Ui.StartApp("Family");
			Ui.Run(() =>
			{
				Board draw = Open(app, "MenuDraw");
				Drag(Get<Control>(draw, "DrawArea"), new Point(20, 20), new Point(200, 20));
				List<string> seen = new List<string>();
				// Records each dialog that Ui.CloseDialogs dismisses, as its type name plus its
				// control texts, while the tap opens modal dialogs. The timer is stopped in
				// finally so it does not outlive this tap even if Tap throws.
				System.Windows.Forms.Timer closer = Ui.CloseDialogs(f => seen.Add(f.GetType().Name + ":" + string.Join(",", f.Controls.Cast<Control>().Select(c => c.Text))));
				try { Tap(Get<Control>(draw, "ButtonPrintImage")); }
				finally { closer.Stop(); }
				// ページ設定 (OK) のあと、絵の PrintDocument のプレビューが開く (プリンターは CUPS の PDF プリンター)
				Assert.StartsWith("DialogForm:", seen[0]);
				Assert.StartsWith("PrintPreviewDialog:", seen[1]);
				// The PrintDocument is taken from the board's private PageSetup dialog, whose
				// settings were just shown.
				System.Drawing.Printing.PrintDocument document = Private<PageSetupDialog>(draw, "PageSetup").Document;
				Assert.NotNull(document);
				// PrintDocument の PrintPage を紙の代わりのビットマップで呼ぶ
				using (Bitmap page = new Bitmap(800, 700))
				using (Graphics g = Graphics.FromImage(page))
				{
					g.Clear(Color.White);
					Rectangle r = new Rectangle(0, 0, 800, 700);
					System.Drawing.Printing.PrintPageEventArgs args = new System.Drawing.Printing.PrintPageEventArgs(g, r, r, document.DefaultPageSettings);
					// OnPrintPage is protected, so it is invoked by reflection, with an 800x700
					// bitmap standing for both the margin and the page bounds. The red stroke must
					// appear in the same box (x 40-59, y 18-27) as in the saved drawing.
					typeof(System.Drawing.Printing.PrintDocument).GetMethod("OnPrintPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document, new object[] { args });
					Assert.True(Has(page, new Rectangle(40, 18, 20, 10), Near(Color.Red)));
				}
				app.Close();
			});
		}
		/// <summary> ローカルのメールサーバーへ送る設定と、送信先 1 件 (test@localhost) を書く </summary>
		private static void MailConfig(string displayName, string password)
		{
			// Security is turned on, with TLS 1.0 allowed and SSL 3.0 off. The address book holds
			// one entry, and both send indexes are set to 1, so drawings and practice words go to
			// that first entry; index 0 is the no-send choice.
			Config("SERVER_HOST", "localhost", "SERVER_PORT", "5870", "SERVER_SECURITY", "true", "SERVER_TLS10", "true", "SERVER_SSL30", "false",
				"MAIL_DISPLAY_NAME", displayName, "MAIL_ADDRESS", "test@localhost", "MAIL_USER_NAME", "test@localhost", "MAIL_PASSWORD", password,
				"ADDRESS_BOOK_MAX_LENGTH", "1", "ADDRESS_BOOK_1", "test@localhost せんせい", "SEND_DRAW_USER_INDEX", "1", "SEND_TRAINING_USER_INDEX", "1");
		}

		/// <summary> 送信に失敗するとエラーメニューの閉じる・詳細・FAQ が見え、詳細でエラーダイアログ、閉じるで元のボードに戻って続けて使える </summary>
		private static void SendFails(Form app, Control sendButton)
		{
			// The current board is remembered so the test can prove the failed send left this same
			// board in place.
			Board board = Ui.CurrentBoard(app);
			Tap(sendButton);
			Board send = Dialog(app);
			Assert.NotNull(send);
			// The failure shows up only after the send attempt, so the test waits up to 5000 for
			// ErrorMenu to become visible.
			Ui.Pump(() => Get<Control>(send, "ErrorMenu").Visible, 5000);
			Ui.Reachable(Get<Control>(send, "ButtonFAQ"));
			List<Form> seen = new List<Form>();
			// While the detail button is tapped, every form that opens is recorded and closed, and
			// one of them must be the error dialog.
			System.Windows.Forms.Timer closer = Ui.CloseDialogs(seen.Add);
			try { Tap(Get<Control>(send, "ButtonDetail")); }
			finally { closer.Stop(); }
			Assert.Contains(seen, f => f is ErrorDialogForm);
			Tap(Get<Control>(send, "ButtonClose"));
			Assert.Null(Dialog(app));
			Assert.Same(board, Ui.CurrentBoard(app));
			// Leaving through ButtonBack proves the board still works after the error.
			Tap(Get<Control>(board, "ButtonBack"));
			Assert.Equal("FamilyMenuBoard", Ui.CurrentBoard(app).GetType().Name);
		}

		/// <summary> 件名が subject のメールが届くまで待って返す </summary>
		private static MimeMessage WaitForMail(string subject)
		{
			// Makes up to 40 attempts, 500 ms apart (about 20 s). Each attempt reconnects over SSL
			// on POP3 port 9950 and scans every message for an exact subject match; if none is
			// found, a TimeoutException naming the subject is thrown.
			for (int i = 0; i < 40; i++)
			{
				using (Pop3Client client = new Pop3Client())
				{
					client.Connect("localhost", 9950, SecureSocketOptions.SslOnConnect);
					client.Authenticate("test@localhost", "secret");
					for (int n = 0; n < client.Count; n++)
					{
						MimeMessage message = client.GetMessage(n);
						if (message.Subject == subject) return message;
					}
				}
				Thread.Sleep(500);
			}
			throw new TimeoutException(subject);
		}

		/// <summary>
		/// 送信先があると送信ボードが絵を JPEG で送り (件名は表示名 + ボードの文)、届く。パスワード違いはエラーメニュー (詳細ダイアログ、閉じて続ける)
		/// </summary>
		[Fact]
		public void SendDrawingByMail()
		{
			// An 8-hex-digit random suffix makes the subject unique, so that WaitForMail cannot
			// match mail left by an earlier run.
			string name = "family-draw-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			MailConfig(name, "secret");
			Config("DRAW_DOMINANT_HAND", "DOMINTNT_HAND_RIGHT");
			Form app = Ui.StartApp("Family");
			Ui.Run(() =>
			{
				Board draw = Open(app, "MenuDraw");
				Drag(Get<Control>(draw, "DrawArea"), new Point(20, 20), new Point(200, 20));
				Tap(Get<Control>(draw, "ButtonMailSend"));
				// Sending runs in a dialog that closes when the send succeeds; waiting up to 10000
				// for it to go away, and then finding the send button visible again, marks the
				// send as finished.
				Ui.Pump(() => Dialog(app) == null, 10000);
				Assert.Null(Dialog(app));
				Assert.True(Get<Control>(draw, "ButtonMailSend").Visible);
			});
			// The expected subject is the display name followed by the board's fixed text.
			MimeMessage mail = WaitForMail(name + "さんから絵がとどきました");
			Assert.Equal("え を おくります。", mail.TextBody.Trim());
			MimePart attachment = mail.Attachments.OfType<MimePart>().Single();
			Assert.Equal("image.jpg", attachment.FileName);
			Assert.Equal("image/jpeg", attachment.ContentType.MimeType);
			using (MemoryStream jpeg = new MemoryStream())
			{
				attachment.Content.DecodeTo(jpeg);
				jpeg.Position = 0;
				// JPEG compression shifts colours, so the tolerance is raised from 60 to 120.
				using (Bitmap image = new Bitmap(jpeg)) Assert.True(Has(image, new Rectangle(40, 18, 20, 10), Near(Color.Red, 120)));
			}

			// パスワード違い: エラーメニューが出て、詳細でエラーダイアログ
			Config("MAIL_PASSWORD", "wrongpass");
			Ui.Run(() =>
			{
				SendFails(app, Get<Control>(Ui.CurrentBoard(app), "ButtonMailSend"));
				app.Close();
			});
		}
			/// <summary> アプリのメニュー (設定) の index 番目を押す </summary>
		private static Board AppMenu(Form app, int index)
		{
			// ApplicationMenu is read as a public property holding a ContextMenuStrip. Its items
			// are looked up by key ApplicationMenu0, 1, and so on; PerformClick runs the item
			// without showing the menu, and the dialog it opens (or null) is returned.
			ContextMenuStrip menu = (ContextMenuStrip)app.GetType().GetProperty("ApplicationMenu").GetValue(app, null);
			menu.Items["ApplicationMenu" + index].PerformClick();
			Ui.Pump(100);
			return Dialog(app);
		}

		/// <summary> 練習ボードの例題の字をなぞり、認識されて次へ進むまで待つ </summary>
		private static void Trace(Board training, char c)
		{
			// Fails unless the pad's example text is c.
			TrainingWriteControl pad = Get<TrainingWriteControl>(training, "WriteArea");
			Assert.Equal(c.ToString(), pad.ExampleText);
			// Recognition is detected through the private wordPosition field. Its value is
			// recorded before the strokes, and the test waits up to 6000 for it to grow.
			int position = Private<int>(training, "wordPosition");
			foreach (Point[] stroke in Strokes[c]) Drag(pad, stroke);
			Assert.True(Ui.Pump(() => Private<int>(training, "wordPosition") > position, 6000), "recognised " + c);
		}

		/// <summary> 書ける字だけの問題になるまで「つぎ」を押す </summary>
		private static string Traceable(Board training)
		{
			// Tries up to 30 times: if every character of the current word has strokes, the word
			// is returned; otherwise the private next-question handler is called directly, with a
			// null sender. For example, 十二 is returned at once, while a word containing 三 is
			// skipped.
			for (int i = 0; i < 30; i++)
			{
				string word = Get<Control>(training, "TextWordArea").Text;
				if (word.All(Strokes.ContainsKey)) return word;
				training.GetType().GetMethod("ButtonNextQuestion_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(training, new object[] { null, EventArgs.Empty });
			}
			// Throws if none of the 30 questions can be traced.
			throw new InvalidOperationException("no traceable question");
		}

		/// <summary>
		/// 日本語・英語・手作りの問題の字と絵が出て、なぞると認識されて進み、全部書くと成功の絵、「つぎ」で別の問題。モードは切り替えて覚える
		/// </summary>
		[Fact]
		public void PracticeTracesQuestionsInEveryMode()
		{
			string handmaid = Path.Combine(pictures, "ZaldeZa", "Kids", "questionImages", "jp");
			Directory.CreateDirectory(handmaid);
			// An 8x8 PNG named 一.png in questionImages/jp becomes the hand-made question set,
			// which is why the handmaid round must produce 一.
			using (Bitmap b = new Bitmap(8, 8)) b.Save(Path.Combine(handmaid, "一.png"), System.Drawing.Imaging.ImageFormat.Png);
			Config("WRITING_TRAINING_MODE", "jp", "SEND_TRAINING_USER_INDEX", "0");
			Form app = Ui.StartApp("Family");
			Ui.Run(() =>
			{
				Board training = Open(app, "MenuTraining");
				foreach (string mode in new[] { "jp", "en", "handmaid" })
				{
					// jp is already the mode from config, so only en and handmaid need a button
					// tap.
					if (mode != "jp") Tap(Get<Control>(training, mode == "en" ? "ButtonEnglishMode" : "ButtonHandmaidMode"));
					// Each mode switch must be written to the config straight away.
					Assert.Equal(mode, new UserConfig("family").GetConfig("WRITING_TRAINING_MODE"));
					string word = Traceable(training);
					Assert.NotNull(((PictureBox)Get<Control>(training, "QuestionImage")).Image);
					foreach (char c in word) Trace(training, c);
					// After the last character is recognised, both the question picture and the
					// success animation must be visible.
					Assert.True(Get<Control>(training, "QuestionImage").Visible);
					Assert.True(Get<Control>(training, "SuccessAnimation").Visible);
					if (mode == "handmaid") Assert.Equal("一", word);
					// In English mode the only traceable character is '1', so every traceable word
					// must consist of digits.
					if (mode == "en") Assert.True(word.All(char.IsDigit));
				}
				// 「つぎ」で前と違う問題
				Tap(Get<Control>(training, "ButtonJapaneseMode"));
				string before = Get<Control>(training, "TextWordArea").Text;
				Tap(Get<Control>(training, "ButtonNextQuestion"));
				// Tapping next must replace the word.
				Assert.NotEqual(before, Get<Control>(training, "TextWordArea").Text);
				app.Close();
			});
			// モードは覚えていて、開き直すと日本語
			Assert.Equal("jp", new UserConfig("family").GetConfig("WRITING_TRAINING_MODE"));
		}

		/// <summary>
		/// れんしゅうの設定で自由なことばを決め、なぞって、書いた字を 1 枚の絵としてメールで送る。パスワード違いはエラーメニュー
		/// </summary>
		[Fact]
		public void FreeWordIsTracedAndMailed()
		{
			string name = "family-free-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			MailConfig(name, "secret");
			Config("WRITING_TRAINING_MODE", "jp");
			Form app = Ui.StartApp("Family");
			Ui.Run(() =>
			{
				Board training = Open(app, "MenuTraining");
				// Menu item 2 opens the practice settings, and its free-word toggle opens the word
				// dialog on top of them.
				Board setting = AppMenu(app, 2);
				Assert.Equal("TrainingSetting", setting.GetType().Name);
				Tap(Get<Control>(setting, "ToggleFreeword"));
				Board word = Dialog(app);
				Assert.Equal("TrainingWordSetting", word.GetType().Name);
				// 十二 contains only characters listed in Strokes, so both can be traced.
				Get<Control>(word, "TextFreeWord").Text = "十二";
				Tap(Get<Control>(word, "ButtonOK"));
				Assert.Null(Dialog(app));
				Assert.Equal("free", new UserConfig("family").GetConfig("WRITING_TRAINING_MODE"));
				Assert.True(Get<Control>(training, "ImageFreeWord").Visible);
				Trace(training, '十');
				Trace(training, '二');
				// The first send uses the right password and must close its dialog. The password
				// is then changed, and the same button must fail through SendFails, which also
				// returns to the menu.
				Tap(Get<Control>(training, "ButtonSendMail"));
				Ui.Pump(() => Dialog(app) == null, 10000);
				Assert.Null(Dialog(app));
				Config("MAIL_PASSWORD", "wrongpass");
				SendFails(app, Get<Control>(training, "ButtonSendMail"));
				app.Close();
			});
			MimeMessage mail = WaitForMail(name + "さんから字がとどきました");
			MimePart attachment = mail.Attachments.OfType<MimePart>().Single();
			Assert.Equal("image/jpeg", attachment.ContentType.MimeType);
			using (MemoryStream jpeg = new MemoryStream())
			{
				attachment.Content.DecodeTo(jpeg);
				jpeg.Position = 0;
				// 2 文字が 6x6 の升目の左上 2 つに並ぶ
				using (Bitmap image = new Bitmap(jpeg))
				{
					// The image is treated as a 6x6 grid. Cells 0 and 1 of the top row must
					// contain dark pixels (R+G+B under 300), and cell 2 must not; for a
					// 600-pixel-wide image the cells start at x 0, 100 and 200.
					int w = image.Width / 6, h = image.Height / 6;
					for (int cell = 0; cell < 3; cell++) Assert.Equal(cell < 2, Has(image, new Rectangle(cell * w, 0, w, h), p => p.R + p.G + p.B < 300));
				}
			}
		}
			/// <summary>
		/// 絵から問題を作る (名前、日本語か英語)。そのモードの問題に入る
		/// </summary>
		[Fact]
		public void QuestionMadeFromDrawingJoinsItsMode()
		{
			// English mode is set so the question made here joins the English set.
			Config("DRAW_DOMINANT_HAND", "DOMINTNT_HAND_RIGHT", "SEND_DRAW_USER_INDEX", "0", "WRITING_TRAINING_MODE", "en");
			Form app = Ui.StartApp("Family");
			Ui.Run(() =>
			{
				Board draw = Open(app, "MenuDraw");
				Drag(Get<Control>(draw, "DrawArea"), new Point(20, 20), new Point(200, 20));
				Tap(Get<Control>(draw, "ButtonEditorMode"));
				Tap(Get<Control>(Dialog(app), "ButtonCreateQuestion"));
				Board refer = Dialog(app);
				Assert.Equal("ReferImage", refer.GetType().Name);
				// The name "7" combined with the English radio button is expected to write
				// questionImages/en/7.png.
				Get<Control>(refer, "QuestionName").Text = "7";
				((RadioButton)Get<Control>(refer, "RadioEnglish")).Checked = true;
				Tap(Get<Control>(refer, "ButtonRegist"));
				Assert.Equal("DrawImagePaging", Dialog(app).GetType().Name);
				string question = Path.Combine(pictures, "ZaldeZa", "Kids", "questionImages", "en", "7.png");
				using (Bitmap image = Load(question)) Assert.True(Has(image, new Rectangle(40, 18, 20, 10), Near(Color.Red)));
				Tap(Get<Control>(Dialog(app), "ButtonEditNoteRight"));
				Tap(Get<Control>(draw, "ButtonBack"));
				Board training = Open(app, "MenuTraining");
				System.Collections.IEnumerable list = Private<System.Collections.IEnumerable>(training, "questionList");
				// The reopened practice board must list a question whose Word property is "7",
				// read by reflection from the private questionList.
				Assert.Contains(list.Cast<object>(), q => (string)q.GetType().GetProperty("Word").GetValue(q, null) == "7");
				app.Close();
			});
		}

		/// <summary>
		/// メールの設定 (名前・アドレス・6-16 文字の同じパスワード)、送信先 (アドレス帳から、「送らない」)、アドレス帳の追加と削除、ききて (おえかきのパネルが入れ替わる)
		/// </summary>
		[Fact]
		public void SettingsMailReceiversAddressBookAndHand()
		{
			MailConfig("old", "secret");
			Config("DRAW_DOMINANT_HAND", "DOMINTNT_HAND_RIGHT");
			Form app = Ui.StartApp("Family");
			Ui.Run(() =>
			{
				List<Form> seen = new List<Form>();
				// One closer covers the whole settings flow, so message boxes raised by rejected
				// input are dismissed instead of blocking. finally stops it before Close.
				System.Windows.Forms.Timer closer = Ui.CloseDialogs(seen.Add);
				try
				{
					Board mail = AppMenu(app, 0);
					Assert.Equal("MailSetting", mail.GetType().Name);
					Get<Control>(mail, "TextDisplayName").Text = "たろう";
					Get<Control>(mail, "MailAddress").Text = "taro@localhost";
					// Typing the address must fill the user name field with the same text.
					Assert.Equal("taro@localhost", Get<Control>(mail, "UserName").Text);
					// Each pair must be rejected, leaving the dialog open: 5 characters is too
					// short, 7 characters that do not match fail confirmation, and 17 characters
					// is too long.
					foreach (string[] pw in new[] { new[] { "12345", "12345" }, new[] { "1234567", "7654321" }, new[] { "12345678901234567", "12345678901234567" } })
					{
						Get<Control>(mail, "Password").Text = pw[0];
						Get<Control>(mail, "ConfirmPassword").Text = pw[1];
						Tap(Get<Control>(mail, "ButtonOK"));
						Assert.Same(mail, Dialog(app));
					}
					// The rejected attempts saved nothing, so the display name is still the old
					// value.
					Assert.Equal("old", new UserConfig("family").GetConfig("MAIL_DISPLAY_NAME"));
					// Six characters is the shortest length that is accepted.
					Get<Control>(mail, "Password").Text = "abcdef";
					Get<Control>(mail, "ConfirmPassword").Text = "abcdef";
					Tap(Get<Control>(mail, "ButtonOK"));
					Assert.Null(Dialog(app));
					UserConfig config = new UserConfig("family");
					Assert.Equal(new[] { "たろう", "taro@localhost", "taro@localhost", "abcdef" }, new[] { "MAIL_DISPLAY_NAME", "MAIL_ADDRESS", "MAIL_USER_NAME", "MAIL_PASSWORD" }.Select(config.GetConfig));

					// アドレス帳に 1 件足して、送信先を選ぶ
					Board receiver = AppMenu(app, 1);
					Tap(Get<Control>(receiver, "ButtonAddress"));
					Tap(Get<Control>(Dialog(app), "ButtonAddAddress"));
					Board insert = Dialog(app);
					Get<Control>(insert, "TextName").Text = "おばあちゃん";
					Get<Control>(insert, "TextAddress").Text = "grandma@localhost";
					Tap(Get<Control>(insert, "ButtonAdd"));
					Board book = Dialog(app);
					// Adding one entry to the one-entry book gives two list items.
					Assert.Equal(2, ((ListBox)Get<Control>(book, "AddressBoxList")).Items.Count);
					Tap(Get<Control>(book, "ButtonBack"));
					receiver = Dialog(app);
					ComboBox draw = (ComboBox)Get<Control>(receiver, "SelectDrawReceiver"), trainingTo = (ComboBox)Get<Control>(receiver, "SelectTrainingReceiver");
					Assert.Equal("送らない", draw.Items[0].ToString());
					// The list holds "送らない" plus both book entries, so index 2 is the new entry,
					// and index 0 for practice means no sending.
					Assert.Equal(3, draw.Items.Count);
					draw.SelectedIndex = 2;
					trainingTo.SelectedIndex = 0;
					Tap(Get<Control>(receiver, "ButtonOK"));
					config = new UserConfig("family");
					Assert.Equal("2", config.GetConfig("SEND_DRAW_USER_INDEX"));
					Assert.Equal("0", config.GetConfig("SEND_TRAINING_USER_INDEX"));

					// 送信先に選んだ人を消すと、送信先は「送らない」に戻る
					receiver = AppMenu(app, 1);
					Tap(Get<Control>(receiver, "ButtonAddress"));
					book = Dialog(app);
					((ListBox)Get<Control>(book, "AddressBoxList")).SelectedIndex = 1;
					Tap(Get<Control>(book, "ButtonRemoveAddress"));
					Assert.Equal(1, ((ListBox)Get<Control>(book, "AddressBoxList")).Items.Count);
					config = new UserConfig("family");
					Assert.Equal("0", config.GetConfig("SEND_DRAW_USER_INDEX"));
					Assert.Equal("", config.GetConfig("ADDRESS_BOOK_2"));
					Tap(Get<Control>(book, "ButtonClose"));

					// ききて: 左ききにするとおえかきのパネルが入れ替わる
					Board drawBoard = Open(app, "MenuDraw");
					// With the right hand set, UtilityPanel sits left of DrawPanel. Choosing the
					// left hand from menu item 3 must swap them on the already open board.
					Assert.True(Get<Control>(drawBoard, "UtilityPanel").Left < Get<Control>(drawBoard, "DrawPanel").Left);
					Board hand = AppMenu(app, 3);
					Tap(Get<Control>(hand, "ButtonLeftHand"));
					Assert.Null(Dialog(app));
					Assert.Equal("DOMINANT_HAND_LEFT", new UserConfig("family").GetConfig("DRAW_DOMINANT_HAND"));
					Assert.True(Get<Control>(drawBoard, "UtilityPanel").Left > Get<Control>(drawBoard, "DrawPanel").Left);
				}
				finally { closer.Stop(); }
				app.Close();
			});
		}

		/// <summary>
		/// 数字でない SERVER_PORT は 587 に戻して使う (B2: 以前は port 0 で送っていた)
		/// </summary>
		[Fact]
		public void NonNumericServerPortFallsBackTo587()
		{
			// Runs without starting the app: a non-numeric port must become 587, both on the send
			// component and in the saved config.
			Config("SERVER_PORT", "abc");
			MailSendComponent send = new MailSendComponent();
			new ZaldeZa.Family.ServerManagerComponent().SetServerInfo(new UserConfig("family"), send);
			Assert.Equal(587, send.ServerPort);
			Assert.Equal("587", new UserConfig("family").GetConfig("SERVER_PORT"));
		}
	}
}
