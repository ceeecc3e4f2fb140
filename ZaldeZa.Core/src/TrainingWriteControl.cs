/*
 * Handwriting practice control: it draws an example character scaled to fill the control, collects
 * ink over it with an InkCollector, and checks the writing with the handwriting recognizer. Each
 * pen-down stops a 100 ms countdown timer, and each finished stroke restarts it with FixedTime ×
 * 10 ticks. When the countdown runs out, Recognize compares the recognizer's alternates with the
 * example text and raises Success or Fail, playing the matching sound and clearing the ink when
 * AutoClear is set. Ink is collected only outside design mode and when a recognizer is installed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Microsoft.Ink;

namespace ZaldeZa.Core
{
	public class TrainingWriteControl : Control
	{
		[Browsable(true)]
		[DefaultValue(DEFAULT_AUTO_CLEAR)]
		[Description("正解・不正解時に自動クリアを行うか設定します。")]
		public bool AutoClear { get; set; }

		private const bool DEFAULT_AUTO_CLEAR = true;

		[Browsable(true)]
		[DefaultValue(null)]
		[Description("例題文字を設定します。")]
		public string ExampleText 
		{ 
			get
			{
				return exampleText;
			}

			set 
			{
				exampleText = value;
				ChangeFontSize();
				Invalidate();
				// New example text resets isDrawStarted, so the tip text is painted again.
				isDrawStarted = false;
			} 
		}

		[Description("確定するまでの秒数を設定します。")]
		[Browsable(true)] 
		[DefaultValue(DEFAULT_FIX_TIME)]
		public int FixedTime { get; set; }

		/// <summary>
		/// FixedTime is in seconds, and the timer counts 100 ms ticks, so 1 second becomes 10
		/// ticks.
		/// </summary>
		private const int DEFAULT_FIX_TIME = 1;

		[Browsable(false)] 
		[ReadOnly(true)]
		public Image Image { get { return GetImage(); } }

		[Description("ペンの色を設定します。")]
		[DefaultValue(typeof(Color), DEFAULT_PEN_COLOR)]
		[Browsable(true)]
		public Color PenColor { get; set; }

		private const string DEFAULT_PEN_COLOR = "Black";

		[DefaultValue(DEFAULT_PEN_SIZE)]
		[Browsable(true)]
		[Description("ペンのサイズを設定します。")]
		public int PenSize { get; set; }

		/// <summary>
		/// PenSize is in pixels and, like PenColor, is read only when the handle is created, so
		/// later changes don't reach the pen.
		/// </summary>
		private const int DEFAULT_PEN_SIZE = 30;

		[Browsable(false)]
		[Description("正解音を設定します。")]
		public System.Media.SoundPlayer SuccessSound { get; set; }

		[Browsable(false)]
		[Description("不正解音を設定します。")]
		public System.Media.SoundPlayer FailSound { get; set; }

		[Browsable(true)]
		[Description("入力前のガイドテキストを設定します。")]
		public string Tips { get; set; }

		[Description("入力前のガイドテキストの色を設定します。")]
		[DefaultValue(typeof(Color), DEFAULT_TIPS_COLOR)]
		[Browsable(true)]
		public Color TipsColor { get; set; }

		private const string DEFAULT_TIPS_FONT = "ＭＳ ゴシック,18pt";

		[Description("入力前のガイドテキストのフォントを設定します。")]
		[DefaultValue(typeof(Font), DEFAULT_TIPS_FONT)]
		[Browsable(true)]
		public Font TipsFont { get; set; }

		private const string DEFAULT_TIPS_COLOR = "Gray";


		/// <summary>
		/// The recognizer's top string from the last recognition, whether it matched or not; null
		/// before any recognition.
		/// </summary>
		[Browsable(false)] 
		[ReadOnly(true)]
		public string Text { get { return text; } }

		[Browsable(false)] 
		[ReadOnly(true)]
		public bool IsSupportRecognizer { get { return isSupportRecognizer; } }

		[Browsable(true)]
		[Description("表示フォントを設定します。")]
		public new Font Font { 
			get { return base.Font; }
			set { base.Font = value; ChangeFontSize(); }
		}

		public event EventHandler Success;

		/// <summary>
		/// Order matters: the sound plays, then handlers run while the ink is still there (so Image
		/// still holds it), and only then does AutoClear erase it.
		/// </summary>
		protected virtual void OnSuccess(EventArgs e)
		{
			if (SuccessSound != null)
			{
				SuccessSound.Play();
			}
			if (Success != null) 
			{
				Success(this, e);
			}

			if (AutoClear) { Clear(); }
		}

		public event EventHandler Fail;

		protected void OnFail(EventArgs e)
		{
			if (FailSound != null)
			{
				FailSound.Play();
			}
			if (Fail != null) 
			{
				Fail(this, e);
			}
			if (AutoClear) { Clear(); }
		}

		private InkCollector inkCollector;
		private Timer timerWriteBlank;
		/// <summary>
		/// Remaining 100 ms ticks before recognition runs.
		/// </summary>
		private int timeLeft;

		private string exampleText;

		private string text;

		private float fontSize;

		private PointF fontPoint = PointF.Empty;

		private Logger log = Logger.GetLogger("ZaldeZa.Core");

		/// <summary>
		/// False until the first pen-down after a clear or a new example; while it is false the tip
		/// text is drawn.
		/// </summary>
		private bool isDrawStarted;

		private Recognizers recognizers;

		private bool isSupportRecognizer;

		/// <summary>
		/// TrainingWriteControlクラスのインスタンスを初期化します。
		/// </summary>
		public TrainingWriteControl()
		{
			AutoClear = true;

			FixedTime = DEFAULT_FIX_TIME;
			PenColor = ColorTranslator.FromHtml(DEFAULT_PEN_COLOR);
			PenSize = DEFAULT_PEN_SIZE;


			recognizers = new Recognizers();
			// isSupportRecognizer is set only here; with no recognizer installed, OnCreateControl
			// creates no InkCollector.
			if (recognizers.Count > 0)
			{
				isSupportRecognizer = true;
			}

			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		public void Clear()
		{
			// Deletes every stroke and repaints at once with Refresh, so the tip text reappears
			// immediately.
			inkCollector.Ink.DeleteStrokes();
			this.isDrawStarted = false;
			Refresh();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			// デザイナの場合、第1象限上に書きのツールのサイズの四角を書く
			if (this.DesignMode)
			{
				Pen p = new Pen(Color.Black);
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				pe.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
			}

			if (ExampleText != null && !ExampleText.Equals(""))
			{
				string example = ExampleText;
				Font font = new Font(Font.FontFamily, fontSize);
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;

				Rectangle rect;
				// Letters with descenders (g, y, q and full-width y and q) get a rectangle that
				// starts a fifth of the height above the top, which moves the glyph up; other text
				// uses a rectangle 15% taller than the control, which centers it a little lower.
				// E.g. with Height 200, descenders use y -40 and height 240, others y 0 and height
				// 230.
				if (ExampleText.Equals("g") || ExampleText.Equals("y") || ExampleText.Equals("ｙ") || ExampleText.Equals("q") || ExampleText.Equals("ｑ"))
				{
					rect = new Rectangle(0, (-1 * Height / 5), Width, Height + Height / 5);
				}
				else
				{
					rect = new Rectangle(0, 0, Width, (int)(Height * 1.15));
				}
				Brush brush = new SolidBrush(ForeColor);
				pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				pe.Graphics.DrawString(example, font, brush, rect, sf);

				// Tips are drawn only in this branch, so without example text no tip is shown.
				if (!isDrawStarted)
				{
					DrawTips(pe);
				}
			}

			base.OnPaint(pe);
		}

		/// <summary>
		/// Handleが削除された時のハンドラです。
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			// The collector is bound to this window handle, so it is released together with the
			// handle.
			if (inkCollector != null) 
			{
				inkCollector.Dispose();
				inkCollector = null;
			}

			base.OnHandleDestroyed (e);
		}


		protected override void OnCreateControl()
		{
			timerWriteBlank = new Timer();
			timerWriteBlank.Enabled = false;
			timerWriteBlank.Interval = 100; // 0.1sec
			timerWriteBlank.Tick += new EventHandler(TimerWriteBlank_Tick);

			FontConverter fontConverter = new FontConverter();
			// Tip font and color are reset to their defaults when the control is created,
			// replacing any values set earlier.
			TipsFont = fontConverter.ConvertFromString(DEFAULT_TIPS_FONT) as Font;

			ColorConverter colorConverter = new ColorConverter();
			TipsColor = (Color)colorConverter.ConvertFromString(DEFAULT_TIPS_COLOR);

			recognizers = new Recognizers();

			if (!this.DesignMode && IsSupportRecognizer )
			{
				inkCollector = new InkCollector(this.Handle);
				// Collects ink only, with no gesture recognition.
				inkCollector.CollectionMode = CollectionMode.InkOnly;
				inkCollector.Stroke += new InkCollectorStrokeEventHandler(InkCollector_Stroke);
				inkCollector.MouseDown += new InkCollectorMouseDownEventHandler(InkCollector_MouseDown);

				DrawingAttributes da = new DrawingAttributes();
				da.AntiAliased = true;
				da.Color = PenColor;
				da.FitToCurve = true;
				da.PenTip = PenTip.Ball;

				// PixelToInkSpace converts pixels to HIMETRIC ink units; the Y component of
				// (PenSize, PenSize) becomes both the pen width and height, e.g. 30 px at 96 dpi
				// is about 794 units.
				Point p = new Point(PenSize, PenSize);
				inkCollector.Renderer.PixelToInkSpace(Graphics.FromHwnd(inkCollector.Handle), ref p);
				da.Width = p.Y;
				da.Height = p.Y;

				inkCollector.DefaultDrawingAttributes = da;

				inkCollector.Enabled = true;
			}

			Disposed += new EventHandler(TrainingWriteControl_Disposed);

			// ハンドルの作成前に設定された例題文字のフォントサイズをここで計算する
			ChangeFontSize();

			base.OnCreateControl ();
		}

		protected override void OnResize(EventArgs e)
		{
			// 新しい大きさに合わせて例題文字のフォントサイズを計算し直す
			ChangeFontSize();
			base.OnResize (e);
		}

		private void InkCollector_Stroke(object sender, InkCollectorStrokeEventArgs e)
		{
			// A finished stroke restarts the countdown: the timer starts if it is stopped, and
			// timeLeft is reset to FixedTime × 10.
			if (!timerWriteBlank.Enabled) 
			{
				timerWriteBlank.Start();
			}
			timeLeft = FixedTime * 10;
		}

		private void InkCollector_MouseDown(object sender, CancelMouseEventArgs e)
		{
			// A pen-down stops the countdown, so recognition never runs while a stroke is being
			// drawn; the Stroke event starts it again.
			timeLeft = FixedTime * 10;
			if (timerWriteBlank.Enabled)
			{
				timerWriteBlank.Enabled = false;
			}

			if (!isDrawStarted)
			{
				this.isDrawStarted = true;
				Invalidate();
			}
		}

		private void TimerWriteBlank_Tick(object sender, EventArgs e)
		{
			// Ignores ticks that arrive after disposal has dropped the timer or after it has been
			// stopped.
			if (timerWriteBlank == null)
			{
				return;
			}
			if (!timerWriteBlank.Enabled)
			{
				return;
			}

			// With FixedTime 1, timeLeft goes from 10 to -1 over 11 ticks, so recognition starts
			// about 1.1 s after the last stroke.
			timeLeft--;
			if (timeLeft < 0)
			{
				timerWriteBlank.Stop();
				// Without example text there is nothing to compare, so the ink is just cleared.
				if (ExampleText != null && !ExampleText.Equals(""))
				{
					Recognize();
				}
				else
				{
					Clear();
				}
			}
		}

		private void TrainingWriteControl_Disposed(object sender, EventArgs e)
		{
			// Stops the timer and drops the reference, so any tick still queued returns at the
			// null check.
			if (timerWriteBlank != null)
			{
				timerWriteBlank.Enabled = false;
				timerWriteBlank = null;
			}
		}

		private void DrawTips(PaintEventArgs pe)
		{
			SizeF tipsArgs = pe.Graphics.MeasureString(Tips, TipsFont);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			// The tip is centered vertically using its measured height; e.g. Height 200 and a 24
			// px line give a rectangle starting at y 88.
			Rectangle rect = new Rectangle(0, (int)((Height / 2) - (tipsArgs.Height / 2)), Width, (int)tipsArgs.Height);
			Brush brush = new SolidBrush(TipsColor);
			pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			pe.Graphics.DrawString(Tips, TipsFont, brush, rect, sf);
		}

		private void Recognize()
		{
			string exampleText = ExampleText;
			// Full-width letters, digits or symbols are narrowed (e.g. "ＡＢ" becomes "AB") so that
			// GetLocaleRecognizerContext can take the English path; text that becomes all katakana
			// when widened is widened, e.g. "ｱｲ" becomes "アイ".
			string n = Microsoft.VisualBasic.Strings.StrConv(exampleText, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
			if (IsAlphabet(n) && !IsAlphabet(exampleText))
			{
				exampleText = n;
			}
			else if (IsSymbol(n) && !IsSymbol(exampleText))
			{
				exampleText = n;
			}

			string w = Microsoft.VisualBasic.Strings.StrConv(exampleText, Microsoft.VisualBasic.VbStrConv.Wide, 0);
			if (!IsKatakana(exampleText) && IsKatakana(w))
			{
				exampleText = w;
			}

			// The example counts as written when any alternate for the whole selection equals it
			// exactly; the top string is stored in text either way.
			RecognizerContext context = GetLocaleRecognizerContext(exampleText);
			context.Strokes = inkCollector.Ink.Strokes;
			RecognitionStatus recognitionStatus;
			RecognitionResult results = context.Recognize(out recognitionStatus);
			// Any recognition status other than NoError counts as a fail.
			if (recognitionStatus == RecognitionStatus.NoError)
			{
				bool check = false;
				foreach (RecognitionAlternate q in results.GetAlternatesFromSelection())
				{
					if (q.ToString().Equals(exampleText))
					{
						check = true;
						break;
					}
				}
				text = results.TopString;
				if (check)
				{
					OnSuccess(new EventArgs());
				}
				else
				{
					OnFail(new EventArgs());
				}
			}
			else
			{
				OnFail(new EventArgs());
			}
		}

		/// <summary>
		/// 認識対象の文字が半角・記号の場合ほどの言語の認識エンジンを対応つけるかを取得します。
		/// </summary>
		/// <returns>認識エンジンを追加した認識コンテキスト</returns>
		private RecognizerContext GetLocaleRecognizerContext(string text)
		{
			// The default recognizer is used unless the text is all half-width letters and digits
			// or all half-width symbols; if no recognizer for locale 1033 can be obtained, the
			// default is kept.
			Recognizer recognizer = recognizers.GetDefaultRecognizer();

			//半角文字・記号は日本語の認識エンジンの認識が優先されるので
			//英語版の認識エンジンを対応づける
			if ((IsAlphabet(text) || IsSymbol(text)))
			{
				// When the English recognizer is unavailable the Japanese one is used as is.
				try
				{
					//"1033"が指定されると英語版に対応
					recognizer = recognizers.GetDefaultRecognizer(1033);
				}
				catch
				{
					//英語版の認識エンジンを作成できなかった場合、何もしない
				}
			}
			RecognizerContext localeContext = recognizer.CreateRecognizerContext();
			// JapaneseCommon is applied even when the English recognizer was chosen.
			localeContext.Factoid = Factoid.JapaneseCommon;
			return localeContext;
		}

		/// <summary>
		/// 半角英数字かを取得します。
		/// </summary>
		/// <returns>半角英数字の場合はTrue、そうでない場合はFalse</returns>
		private bool IsAlphabet(string str)
		{
			//半角英数字のみかを判定
			return System.Text.RegularExpressions.Regex.IsMatch(str, @"^[a-zA-Z0-9]+$");
		}

		/// <summary>
		/// 半角記号かを取得します。
		/// </summary>
		/// <returns>半角記号の場合はTrue、そうでない場合はFalse</returns>
		private bool IsSymbol(string str)
		{
			//半角記号のみかを判定
			return System.Text.RegularExpressions.Regex.IsMatch(str, @"^[!-@]+$");
		}

		/// <summary>
		/// 全角カタカナかを取得します。
		/// </summary>
		/// <returns>カタカカナの場合はTrue、そうでない場合はFalse</returns>
		private bool IsKatakana(string str)
		{
			//全角カタカナのみかを判定
			return System.Text.RegularExpressions.Regex.IsMatch(str, @"^\p{IsKatakana}+$");
		}

		/// <summary>
		/// フォントサイズを取得します。
		/// </summary>
		private float GetMinFontSize(Graphics g, string text, Size size, string fontName)
		{
			// Measures the text in a 100 px trial font and scales by the smaller of the height and
			// width ratios, so the text fits both ways; text that is not all half-width
			// alphanumerics is shrunk a further 10%. E.g. a 200×200 control and a 100×120
			// measurement give 200/120×0.9 = 1.5 and 200/100×0.9 = 1.8, so 150.
			int virtualFontSize = 100;
			float shrink = 0.9F;

			if (IsAlphabet(text)) {
				shrink = 1.0F;
			}

			Font font = new Font(fontName, virtualFontSize, GraphicsUnit.Pixel);
			SizeF sizeF = g.MeasureString(text, font);

			float ratio1 = (float)size.Height / sizeF.Height * shrink;
			float ratio2 = (float)size.Width / sizeF.Width * shrink;
			font.Dispose();

			float fontSize;
			if (ratio1 <= ratio2)
			{
				fontSize = virtualFontSize * ratio1;
			}
			else
			{
				fontSize = virtualFontSize * ratio2;
			}

			// Also stores the result in fontSize, which OnPaint reads.
			this.fontSize = fontSize;
			return fontSize;
		}

		/// <summary>
		/// 入力されたキャンパスを取得します。
		/// </summary>
		private Image GetImage()
		{
			// Renders every collected stroke with the collector's current default drawing
			// attributes onto a new transparent bitmap the size of the control; the example text
			// and tips are not included.
			Image image = new Bitmap(Width, Height);
			Graphics g = Graphics.FromImage(image);

			foreach (Microsoft.Ink.Stroke stroke in inkCollector.Ink.Strokes)
			{
				inkCollector.Renderer.Draw(g, stroke, inkCollector.DefaultDrawingAttributes);
			}
			g.Dispose();

			return image;
		}

		private void ChangeFontSize()
		{
			// 例題文字がなければ計算しない (描画もされない)
			if (IsHandleCreated && !string.IsNullOrEmpty(ExampleText))
			{
				// Needs a handle, so values set before creation are computed in OnCreateControl.
				Graphics g = Graphics.FromHwnd(Handle);
				fontSize = GetMinFontSize(g, ExampleText, Size, Font.Name);
			}
		}
	}
}
