/*
 * Drives the handwriting controls on real forms. Fixed point arrays describe characters inside a
 * 300-pixel box. Write feeds them stroke by stroke with an optional horizontal shift, and
 * ShowCanvas places a canvas on a shown form before any input. The facts then read back stroke
 * counts, rendered pixels, saved GIF files, recognizer results and raised events. The training pad
 * reports its judgement through events, so Practice pumps messages until Success or Fail fires or
 * five seconds pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZaldeZa.Core;

namespace ZaldeZa.Tests
{
	/// <summary>
	/// 手書き (InkCanvasControl, InkRecognizeComponent, TrainingWriteControl) のテスト。
	/// マウス操作はコントロールの OnMouseDown/OnMouseMove/OnMouseUp を呼んで与える。Xvfb (DISPLAY) が要る。
	/// </summary>
	public class InkTests
	{
		/// <summary>一 (横線)</summary>
		private static readonly Point[][] Ichi = { new[] { new Point(40, 150), new Point(260, 150) } };
		/// <summary>十</summary>
		private static readonly Point[][] Juu = { new[] { new Point(40, 140), new Point(260, 140) }, new[] { new Point(150, 40), new Point(150, 260) } };
		/// <summary>二</summary>
		private static readonly Point[][] Ni = { new[] { new Point(80, 100), new Point(220, 100) }, new[] { new Point(40, 200), new Point(260, 200) } };

		/// <summary>
		/// 字 (ストロークの並び) を dx だけ右にずらして書きます。
		/// </summary>
		private static void Write(Control control, Point[][] character, int dx = 0)
		{
			// Each point array is one stroke, so Juu and Ni give two strokes each and Ichi gives
			// one.
			foreach (Point[] stroke in character)
			{
				// Only X moves. With dx 400, Ichi runs from x 440 to 660 at y 150, clear of Juu,
				// which stays within x 40 to 260.
				Point[] moved = Array.ConvertAll(stroke, p => new Point(p.X + dx, p.Y));
				Ui.Drag(control, moved);
			}
		}

		/// <summary>
		/// フォームに載せて表示したキャンバス
		/// </summary>
		private static InkCanvasControl ShowCanvas(Form form, int width = 700)
		{
			InkCanvasControl canvas = new InkCanvasControl();
			canvas.Size = new Size(width, 300);
			form.ClientSize = canvas.Size;
			form.Controls.Add(canvas);
			form.Show();
			// Handles the messages queued by Show so that the canvas is on screen before the test
			// gives it input.
			System.Windows.Forms.Application.DoEvents();
			return canvas;
		}

		/// <summary>
		/// 結果が出るまで (最大 5 秒) メッセージを回します。
		/// </summary>
		private static void Pump(Func<bool> done)
		{
			// The loop ends on the condition or on the limit alike, so callers check the result
			// themselves; on a timeout Practice returns null.
			DateTime limit = DateTime.Now.AddSeconds(5);
			while (!done() && DateTime.Now < limit)
			{
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		private static bool IsDark(Color c)
		{
			// Navy sums to 128 and counts as dark, while white sums to 765.
			return c.R + c.G + c.B < 200;
		}

		/// <summary>
		/// マウスで書いた線が表示され、消しゴムで消え、選択して動かせ (ドロップ)、GIF に保存して読み戻せる
		/// </summary>
		[Fact]
		public void CanvasWriteShowEraseSelectMoveSaveLoad()
		{
			using (Form form = new Form())
			using (Form form2 = new Form())
			{
				InkCanvasControl canvas = ShowCanvas(form);
				canvas.ForeColor = Color.Navy;
				canvas.PenSize = new Size(100, 100);
				Write(canvas, Juu);
				Write(canvas, Ichi, 400);
				// Two strokes come from Juu and one from Ichi.
				Assert.Equal(3, canvas.StrokeCount);

				// 表示: 十の縦線 (x=150) の上が塗られ、何も書いていない所は白い
				using (Bitmap shown = new Bitmap(canvas.Width, canvas.Height))
				{
					canvas.DrawToBitmap(shown, new Rectangle(Point.Empty, canvas.Size));
					// x 150 is Juu's vertical stroke. x 350 lies between Juu, which ends at 260,
					// and the shifted Ichi, which starts at 440, so nothing is drawn there.
					Assert.True(IsDark(shown.GetPixel(150, 220)));
					Assert.False(IsDark(shown.GetPixel(350, 220)));
				}

				// GIF に保存して別のキャンバスに読み込むと同じ線
				string path = Path.Combine(Path.GetTempPath(), "inktest_" + Guid.NewGuid() + ".gif");
				try
				{
					Assert.True(canvas.SaveInk(path) > 0);
					using (Image gif = Image.FromFile(path))
					{
						// The format is compared by Guid because the loaded image's RawFormat is a
						// separate ImageFormat instance.
						Assert.Equal(System.Drawing.Imaging.ImageFormat.Gif.Guid, gif.RawFormat.Guid);
						Assert.True(gif.Width > 100);
					}
					InkCanvasControl loaded = ShowCanvas(form2);
					loaded.LoadInk(path);
					InkStrokesInfo before = canvas.GetStrokes(), after = loaded.GetStrokes();
					Assert.Equal(3, after.StrokesCount);
					for (int i = 0; i < 3; i++)
					{
						// Point lists are compared stroke by stroke in order, and each loaded
						// stroke must keep the pen colour.
						Assert.Equal(before.GetStroke(i).GetPoints(), after.GetStroke(i).GetPoints());
						Assert.Equal(Color.Navy.ToArgb(), after.GetStroke(i).Color.ToArgb());
					}
				}
				finally
				{
					// The GIF is deleted even when an assertion fails. The using block above has
					// already released the file that Image.FromFile holds open.
					File.Delete(path);
				}

				// 消しゴムで右の横線をこすると、その線だけが消える
				canvas.PenMode = InkCanvasControl.PenModeType.Erase;
				// The rub at x 500, from y 120 to 180, crosses only Ichi at y 150, so 3 strokes
				// become 2.
				Ui.Drag(canvas, new Point(500, 120), new Point(500, 180));
				Assert.Equal(2, canvas.StrokeCount);

				// 十を投げ縄で選んでドラッグすると画像としてドロップされる。拒否すると元の位置に戻り、受け入れるとキャンバスから消える
				canvas.PenMode = InkCanvasControl.PenModeType.Select;
				// The closed loop from 10 to 290 encloses both strokes of Juu, which are the only
				// strokes left.
				Ui.Drag(canvas, new Point(10, 10), new Point(290, 10), new Point(290, 290), new Point(10, 290), new Point(10, 10));
				Point[] original = canvas.GetStrokes().GetStroke(0).GetPoints();
				List<DropImageEventArg> drops = new List<DropImageEventArg>();
				// The handler refuses the first drop, when the list holds one entry, and accepts
				// every later one.
				canvas.DropImage += (s, e) => { drops.Add(e); e.Cancel = drops.Count == 1; };
				// The drag starts at (150, 140), where Juu's strokes cross, so it grabs the
				// selection.
				Ui.Drag(canvas, new Point(150, 140), new Point(250, 200));
				Assert.Single(drops);
				Bitmap dropped = (Bitmap)drops[0].InkImage.GetImage();
				Assert.True(IsDark(dropped.GetPixel(dropped.Width / 2, dropped.Height / 2)));
				// After the refused drop, stroke 0 has the same points it had before the drag.
				Assert.Equal(original, canvas.GetStrokes().GetStroke(0).GetPoints());
				Ui.Drag(canvas, new Point(150, 140), new Point(250, 200));
				Assert.Equal(2, drops.Count);
				// Accepting the drop removes Juu, and Ichi was erased earlier, so no strokes
				// remain.
				Assert.Equal(0, canvas.StrokeCount);
			}
		}

		/// <summary>
		/// 一・十・二がその字で一番に返り、横に並べた二字は二字の語になる。RecognizeLocal は字ごとにその字の線を返す
		/// </summary>
		[Fact]
		public void RecognizeWordAndLocal()
		{
			using (Form form = new Form())
			{
				InkCanvasControl canvas = ShowCanvas(form);
				InkRecognizeComponent recognizer = new InkRecognizeComponent();
				Assert.True(recognizer.IsEnable);
				// An empty canvas gives empty lists from both recognizer calls.
				Assert.Empty(recognizer.RecognizeWord(canvas.GetStrokes()));
				Assert.Empty(recognizer.RecognizeLocal(canvas.GetStrokes()));
				foreach (var pair in new[] { Tuple.Create("一", Ichi), Tuple.Create("十", Juu), Tuple.Create("二", Ni) })
				{
					// Reset clears the canvas so that each recognition sees only one character.
					canvas.Reset();
					Write(canvas, pair.Item2);
					List<string> alternates = recognizer.RecognizeWord(canvas.GetStrokes());
					Assert.Equal(pair.Item1, alternates[0]);
					Assert.True(alternates.Count > 1);
				}

				canvas.Reset();
				Write(canvas, Juu);
				// Ni shifted by 350 spans x 390 to 610, which leaves a gap after Juu ends at 260.
				Write(canvas, Ni, 350);
				Assert.Equal("十二", recognizer.RecognizeWord(canvas.GetStrokes())[0]);
				// 画面上の枠 (ピクセル) で線を取り出す (メール画面の升目ごとの認識)
				Assert.Equal(2, canvas.GetStrokes(new Rectangle(0, 0, 320, 300), 80).StrokesCount);
				InkStrokesInfo all = canvas.GetStrokes();
				List<RecognizeWord> words = recognizer.RecognizeLocal(all);
				Assert.Equal(new[] { "十", "二" }, words.ConvertAll(w => w.Word).ToArray());
				for (int w = 0; w < 2; w++)
				{
					InkStrokesInfo own = words[w].GetStrokes();
					Assert.Equal(2, own.StrokesCount);
					// Juu was written first and both characters have two strokes, so word w owns
					// strokes 2w and 2w+1 of the whole set, in the same order.
					Assert.Equal(all.GetStroke(w * 2).GetPoints(), own.GetStroke(0).GetPoints());
					Assert.Equal(all.GetStroke(w * 2 + 1).GetPoints(), own.GetStroke(1).GetPoints());
				}
			}
		}

		/// <summary>
		/// 練習パッドに例題の字をなぞり、FixedTime 秒待って結果を得ます。
		/// </summary>
		private static string Practice(string example, Point[][] character)
		{
			using (Form form = new Form())
			{
				TrainingWriteControl pad = new TrainingWriteControl();
				pad.Size = new Size(300, 300);
				form.ClientSize = pad.Size;
				form.Controls.Add(pad);
				form.Show();
				System.Windows.Forms.Application.DoEvents();
				// The example is set after the pad is shown; the next fact covers setting it
				// before.
				pad.ExampleText = example;
				string result = null;
				// Each handler records the outcome together with the pad's text, and result stays
				// null until one of them fires.
				pad.Success += (s, e) => result = "Success:" + pad.Text;
				pad.Fail += (s, e) => result = "Fail:" + pad.Text;
				Write(pad, character);
				Pump(() => result != null);
				return result;
			}
		}

		/// <summary>
		/// 練習パッドは、表示の前に設定された例題も、大きさが変わった後も描き、例題を null に戻しても落ちない
		/// </summary>
		[Fact]
		public void TrainingPadPaintsExampleSetBeforeShownAndAfterResize()
		{
			using (Form form = new Form())
			{
				TrainingWriteControl pad = new TrainingWriteControl();
				pad.Size = new Size(300, 300);
				pad.ExampleText = "十";
				form.ClientSize = pad.Size;
				form.Controls.Add(pad);
				form.Show();
				System.Windows.Forms.Application.DoEvents();
				// The first size equals the initial one and checks the first paint; the second
				// size shrinks the pad.
				foreach (Size size in new[] { new Size(300, 300), new Size(200, 200) })
				{
					pad.Size = size;
					using (Bitmap shot = new Bitmap(size.Width, size.Height))
					{
						pad.DrawToBitmap(shot, new Rectangle(Point.Empty, size));
						// The sample point is below the centre by 7 percent of the height: (150,
						// 171) at 300 and (100, 114) at 200. A brightness under 0.5 means the
						// example is drawn there.
						Assert.True(shot.GetPixel(size.Width / 2, size.Height / 2 + size.Height * 7 / 100).GetBrightness() < 0.5f, size.ToString());
					}
				}
				// Clearing the example and letting a repaint run must not throw; nothing else is
				// asserted.
				pad.ExampleText = null;
				System.Windows.Forms.Application.DoEvents();
			}
		}

		/// <summary>
		/// 例題の字をなぞると正解、違う字を書くと不正解
		/// </summary>
		[Fact]
		public void TrainingPadJudgesTracedCharacter()
		{
			Assert.Equal("Success:十", Practice("十", Juu));
			// Tracing Ni against the example Juu is judged a failure.
			Assert.StartsWith("Fail:", Practice("十", Ni));
		}

		/// <summary>
		/// 半角英数字の例題は英語の認識器で判定する (この 3 は日本語の候補 10 個に入らない)
		/// </summary>
		[Fact]
		public void TrainingPadUsesEnglishRecognizerForDigits()
		{
			// A single stroke of seven points that traces the two bowls of a 3 from top to bottom.
			Point[][] three = { new[] { new Point(75, 60), new Point(150, 30), new Point(210, 75), new Point(135, 135), new Point(210, 195), new Point(150, 255), new Point(75, 225) } };
			Assert.StartsWith("Success:", Practice("3", three));
		}

		/// <summary>
		/// 検索ペン (Marker): 印の枠に半分以上入る線が Marking で渡り、印の線もタップ (1 点) も残らない
		/// </summary>
		[Fact]
		public void MarkerReportsStrokesUnderMarkAndKeepsNoMarkOrTap()
		{
			using (Form form = new Form())
			{
				InkCanvasControl canvas = ShowCanvas(form);
				Write(canvas, Juu);
				Write(canvas, Ichi, 400);
				// A drag whose start and end are the same point is a one-point tap. The count
				// stays 3, so the tap was not kept.
				Ui.Drag(canvas, new Point(600, 250), new Point(600, 250));
				Assert.Equal(3, canvas.StrokeCount);
				canvas.PenMode = InkCanvasControl.PenModeType.Marker;
				List<MarkingEventArgs> marks = new List<MarkingEventArgs>();
				canvas.Marking += (s, e) => marks.Add(e);
				// The mark from (20, 20) to (280, 280) covers Juu but not Ichi, which starts at x
				// 440, so two strokes are reported. The count stays 3 because the mark itself is
				// not kept.
				Ui.Drag(canvas, new Point(20, 20), new Point(280, 280));
				Assert.Single(marks);
				Assert.Equal(2, marks[0].Strokes.StrokesCount);
				Assert.Equal(3, canvas.StrokeCount);
			}
		}

		/// <summary>
		/// メールの消しゴム (ImageDrawEllipse): なぞった線に触れた線だけを消し、消しゴム線は残さず、InkStroke で知らせる
		/// </summary>
		[Fact]
		public void EraserLineDeletesTouchedStrokesAndRaisesInkStroke()
		{
			using (Form form = new Form())
			{
				InkCanvasControl canvas = ShowCanvas(form);
				Write(canvas, Juu);
				Write(canvas, Ichi, 400);
				canvas.PenMode = InkCanvasControl.PenModeType.ImageDrawEllipse;
				int raised = 0;
				canvas.InkStroke += (s, e) => raised++;
				// This is the same rub as in the first fact and crosses only Ichi, so it raises
				// one InkStroke and 3 strokes become 2, with no eraser line added.
				Ui.Drag(canvas, new Point(500, 120), new Point(500, 180));
				Assert.Equal(1, raised);
				Assert.Equal(2, canvas.StrokeCount);
			}
		}
	}
}
