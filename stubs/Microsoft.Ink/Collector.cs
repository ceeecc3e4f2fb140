// Microsoft.Ink (Tablet PC のインク部品) の代替: 取り付けたコントロールのマウス入力からインクを集める
// InkCollector / InkOverlay / InkPicture と、インク空間とピクセルを変換して描く Renderer。
// ペン装置の代わりにマウスを使う。呼び出し元 (ZaldeZa.Core) から書いたもので、呼ばれるメンバーだけを持つ。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.Ink
{
	/// <summary>収集モード</summary>
	public enum CollectionMode
	{
		/// <summary>インクのみ</summary>
		InkOnly,
		/// <summary>ジェスチャのみ</summary>
		GestureOnly,
		/// <summary>インクとジェスチャ</summary>
		InkAndGesture
	}

	/// <summary>InkOverlay の編集モード</summary>
	public enum InkOverlayEditingMode
	{
		/// <summary>書き込み</summary>
		Ink,
		/// <summary>消しゴム (ストローク単位で消す)</summary>
		Delete,
		/// <summary>投げ縄で選択し、選択をドラッグで移動</summary>
		Select
	}

	/// <summary>アプリケーションジェスチャ</summary>
	public enum ApplicationGesture
	{
		/// <summary>すべて</summary>
		AllGestures,
		/// <summary>塗りつぶし (消す)</summary>
		Scratchout
	}

	/// <summary>ペンのボタンの状態</summary>
	public enum CursorButtonState
	{
		/// <summary>離している</summary>
		Up,
		/// <summary>押している</summary>
		Down
	}

	/// <summary>ペンのボタン</summary>
	public class CursorButton
	{
		/// <summary>名前</summary>
		public string Name { get; private set; }
		/// <summary>状態</summary>
		public CursorButtonState State { get; private set; }

		internal CursorButton(string name, CursorButtonState state)
		{
			Name = name;
			State = state;
		}
	}

	/// <summary>ペンのボタンの集まり</summary>
	public class CursorButtons : IEnumerable
	{
		private readonly List<CursorButton> items = new List<CursorButton>();

		internal CursorButtons(params CursorButton[] buttons)
		{
			items.AddRange(buttons);
		}

		/// <summary>個数</summary>
		public int Count { get { return items.Count; } }

		/// <summary>列挙子</summary>
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	/// <summary>
	/// ペン (ここではマウス)。左ボタンがペン先、右ボタンがバレルスイッチ。
	/// </summary>
	public class Cursor
	{
		/// <summary>名前</summary>
		public string Name { get { return "Mouse"; } }
		/// <summary>ボタン</summary>
		public CursorButtons Buttons { get; private set; }

		internal Cursor(MouseButtons buttons)
		{
			Buttons = new CursorButtons(
				new CursorButton("Tip", (buttons & MouseButtons.Left) != 0 ? CursorButtonState.Down : CursorButtonState.Up),
				new CursorButton("Barrel Switch", (buttons & MouseButtons.Right) != 0 ? CursorButtonState.Down : CursorButtonState.Up));
		}
	}

	/// <summary>ジェスチャ</summary>
	public class Gesture
	{
		/// <summary>種類</summary>
		public ApplicationGesture Id { get; private set; }

		internal Gesture(ApplicationGesture id)
		{
			Id = id;
		}
	}

	/// <summary>ストローク完了イベントの引数</summary>
	public class InkCollectorStrokeEventArgs : EventArgs
	{
		/// <summary>ペン</summary>
		public Cursor Cursor { get; private set; }
		/// <summary>書かれたストローク (イベント中はインクに入っている)</summary>
		public Stroke Stroke { get; private set; }
		/// <summary>true にするとストロークを捨てる</summary>
		public bool Cancel { get; set; }

		/// <summary>コンストラクタ</summary>
		public InkCollectorStrokeEventArgs(Cursor cursor, Stroke stroke, bool cancel)
		{
			Cursor = cursor;
			Stroke = stroke;
			Cancel = cancel;
		}
	}

	/// <summary>ジェスチャイベントの引数</summary>
	public class InkCollectorGestureEventArgs : EventArgs
	{
		/// <summary>ジェスチャ候補</summary>
		public Gesture[] Gestures { get; private set; }
		/// <summary>ジェスチャのストローク</summary>
		public Strokes Strokes { get; private set; }
		/// <summary>true にするとジェスチャをインクとして扱う</summary>
		public bool Cancel { get; set; }

		internal InkCollectorGestureEventArgs(Strokes strokes, Gesture[] gestures)
		{
			Strokes = strokes;
			Gestures = gestures;
		}
	}

	/// <summary>取り消し可能なマウスイベントの引数</summary>
	public class CancelMouseEventArgs : MouseEventArgs
	{
		/// <summary>true にするとこの押下でインクを集めない</summary>
		public bool Cancel { get; set; }

		/// <summary>コンストラクタ</summary>
		public CancelMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta, bool cancel)
			: base(button, clicks, x, y, delta)
		{
			Cancel = cancel;
		}
	}

	/// <summary>選択移動中イベントの引数</summary>
	public class InkOverlaySelectionMovingEventArgs : EventArgs
	{
		/// <summary>移動後の外接矩形 (インク空間)</summary>
		public Rectangle NewPixelRect { get; private set; }

		internal InkOverlaySelectionMovingEventArgs(Rectangle newRect)
		{
			NewPixelRect = newRect;
		}
	}

	/// <summary>選択移動完了イベントの引数</summary>
	public class InkOverlaySelectionMovedEventArgs : EventArgs
	{
		/// <summary>移動前の外接矩形 (インク空間)</summary>
		public Rectangle OldSelectionBoundingRect { get; private set; }

		internal InkOverlaySelectionMovedEventArgs(Rectangle oldRect)
		{
			OldSelectionBoundingRect = oldRect;
		}
	}

	/// <summary>ストローク完了イベントハンドラ</summary>
	public delegate void InkCollectorStrokeEventHandler(object sender, InkCollectorStrokeEventArgs e);
	/// <summary>ジェスチャイベントハンドラ</summary>
	public delegate void InkCollectorGestureEventHandler(object sender, InkCollectorGestureEventArgs e);
	/// <summary>マウス押下イベントハンドラ</summary>
	public delegate void InkCollectorMouseDownEventHandler(object sender, CancelMouseEventArgs e);
	/// <summary>選択移動中イベントハンドラ</summary>
	public delegate void InkOverlaySelectionMovingEventHandler(object sender, InkOverlaySelectionMovingEventArgs e);
	/// <summary>選択移動完了イベントハンドラ</summary>
	public delegate void InkOverlaySelectionMovedEventHandler(object sender, InkOverlaySelectionMovedEventArgs e);

	/// <summary>
	/// インク空間とピクセルの変換と描画。表示変換 (ViewTransform) はインク空間の座標にかかり、
	/// その後 HIMETRIC からピクセルに直します。
	/// </summary>
	public class Renderer
	{
		private Matrix view = new Matrix();

		/// <summary>
		/// 表示変換を設定します。
		/// </summary>
		public void SetViewTransform(Matrix viewTransform)
		{
			view = viewTransform.Clone();
		}

		/// <summary>
		/// 表示変換を取得します。
		/// </summary>
		public void GetViewTransform(ref Matrix viewTransform)
		{
			viewTransform = view.Clone();
		}

		/// <summary>
		/// ピクセル座標をインク空間に変換します (表示変換の逆をかけます)。
		/// </summary>
		public void PixelToInkSpace(Graphics g, ref Point pt)
		{
			PixelToInkSpace(DpiX(g), DpiY(g), ref pt);
		}

		internal void PixelToInkSpace(float dpiX, float dpiY, ref Point pt)
		{
			PointF[] p = { new PointF(pt.X * Ink.HimetricPerInch / dpiX, pt.Y * Ink.HimetricPerInch / dpiY) };
			using (Matrix inverse = view.Clone())
			{
				inverse.Invert();
				inverse.TransformPoints(p);
			}
			pt = Point.Round(p[0]);
		}

		/// <summary>
		/// インク空間の座標をピクセルに変換します。
		/// </summary>
		public void InkSpaceToPixel(Graphics g, ref Point pt)
		{
			InkSpaceToPixel(DpiX(g), DpiY(g), ref pt);
		}

		/// <summary>
		/// インク空間の座標をピクセルに変換します (96 dpi として)。
		/// </summary>
		public void InkSpaceToPixel(IntPtr hdc, ref Point pt)
		{
			// This stub ignores the hdc argument and always converts at 96 dpi, whereas
			// Microsoft.Ink takes the resolution from the given device context.
			InkSpaceToPixel(96f, 96f, ref pt);
		}

		internal void InkSpaceToPixel(float dpiX, float dpiY, ref Point pt)
		{
			PointF p = ToPixel(pt, dpiX, dpiY);
			pt = Point.Round(p);
		}

		private PointF ToPixel(Point pt, float dpiX, float dpiY)
		{
			PointF[] p = { pt };
			view.TransformPoints(p);
			return new PointF(p[0].X * dpiX / Ink.HimetricPerInch, p[0].Y * dpiY / Ink.HimetricPerInch);
		}

		/// <summary>
		/// ストロークをそれぞれの描画属性で描きます。
		/// </summary>
		public void Draw(Graphics g, Strokes strokes)
		{
			foreach (Stroke stroke in strokes)
			{
				Draw(g, stroke, stroke.DrawingAttributes, DpiX(g));
			}
		}

		/// <summary>
		/// ストロークを描きます。
		/// </summary>
		public void Draw(Graphics g, Stroke stroke)
		{
			Draw(g, stroke, stroke.DrawingAttributes, DpiX(g));
		}

		/// <summary>
		/// ストロークを指定の描画属性で描きます。
		/// </summary>
		public void Draw(Graphics g, Stroke stroke, DrawingAttributes da)
		{
			Draw(g, stroke, da, DpiX(g));
		}

		internal void Draw(Graphics g, Stroke stroke, DrawingAttributes da, float dpi)
		{
			Point[] points = stroke.GetPoints();
			if (points.Length == 0 || da.RasterOperation == RasterOperation.NoOperation)
			{
				return;
			}
			PointF[] pixels = new PointF[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				pixels[i] = ToPixel(points[i], dpi, dpi);
			}
			DrawPixels(g, pixels, da, dpi);
		}

		/// <summary>
		/// ピクセル座標の点列を描画属性で描きます。
		/// </summary>
		internal void DrawPixels(Graphics g, PointF[] pixels, DrawingAttributes da, float dpi)
		{
			float[] m = view.Elements;
			float scale = (float)Math.Sqrt(Math.Abs(m[0] * m[3] - m[1] * m[2])) * dpi / Ink.HimetricPerInch;
			float width = Math.Max(1f, da.Width * scale);
			float height = Math.Max(1f, da.Height * scale);
			Color color = InkColor(da);
			SmoothingMode oldMode = g.SmoothingMode;
			g.SmoothingMode = da.AntiAliased ? SmoothingMode.AntiAlias : SmoothingMode.None;
			using (SolidBrush brush = new SolidBrush(color))
			{
				if (da.PenTip == PenTip.Rectangle)
				{
					// 四角いペン先: 各点に幅×高さの四角を置き、間を細い辺でつなぐ
					foreach (PointF p in pixels)
					{
						g.FillRectangle(brush, p.X - width / 2, p.Y - height / 2, width, height);
					}
					width = Math.Min(width, height);
				}
				if (pixels.Length == 1)
				{
					g.FillEllipse(brush, pixels[0].X - width / 2, pixels[0].Y - width / 2, width, width);
				}
				else
				{
					using (Pen pen = new Pen(color, width))
					{
						pen.StartCap = pen.EndCap = da.PenTip == PenTip.Ball ? LineCap.Round : LineCap.Square;
						pen.LineJoin = LineJoin.Round;
						if (da.FitToCurve && pixels.Length > 2)
						{
							g.DrawCurve(pen, pixels);
						}
						else
						{
							g.DrawLines(pen, pixels);
						}
					}
				}
			}
			g.SmoothingMode = oldMode;
		}

		/// <summary>
		/// 描画方式と透明度を反映した色 (GDI+ に ROP はないので近い色で描きます)。
		/// </summary>
		private static Color InkColor(DrawingAttributes da)
		{
			int alpha = 255 - Math.Max(0, Math.Min(255, da.Transparency));
			switch (da.RasterOperation)
			{
				case RasterOperation.Black:
					return Color.FromArgb(alpha, Color.Black);
				case RasterOperation.White:
					return Color.FromArgb(alpha, Color.White);
				case RasterOperation.MaskPen:
				case RasterOperation.MergePen:
					// 蛍光ペンのように下が透けて見える
					return Color.FromArgb(Math.Min(alpha, 128), da.Color);
				// Raster operations other than Black, White, MaskPen and MergePen (XOrPen and Not
				// among them) are drawn here as a plain copy of the pen colour, whereas
				// Microsoft.Ink combines the pen with the pixels beneath.
				default:
					return Color.FromArgb(alpha, da.Color);
			}
		}

		private static float DpiX(Graphics g)
		{
			return g != null && g.DpiX > 0 ? g.DpiX : 96f;
		}

		private static float DpiY(Graphics g)
		{
			return g != null && g.DpiY > 0 ? g.DpiY : 96f;
		}
	}

	/// <summary>
	/// 取り付けたコントロールのマウス入力からインクを集めます。
	/// </summary>
	public class InkCollector : IDisposable
	{
		/// <summary>取り付け先</summary>
		protected Control control;
		private Ink ink = new Ink();
		private bool enabled;
		private readonly Dictionary<ApplicationGesture, bool> gestureStatus = new Dictionary<ApplicationGesture, bool>();
		/// <summary>書いている最中の点 (ピクセル)</summary>
		private List<Point> pixelPoints;
		private float dpiX = 96f, dpiY = 96f;

		/// <summary>
		/// ウィンドウハンドルのコントロールに取り付けます。
		/// </summary>
		public InkCollector(IntPtr windowHandle) : this(Control.FromHandle(windowHandle))
		{
		}

		/// <summary>
		/// コントロールに取り付けます。
		/// </summary>
		public InkCollector(Control attachedControl)
		{
			// A handle passed to InkCollector(IntPtr) that belongs to no Windows Forms control
			// reaches here as null and throws in this stub, whereas Microsoft.Ink attaches to any
			// window handle.
			if (attachedControl == null)
			{
				throw new ArgumentException("取り付け先のコントロールがありません。");
			}
			control = attachedControl;
			Renderer = new Renderer();
			DefaultDrawingAttributes = new DrawingAttributes();
			AutoRedraw = true;
			control.MouseDown += Control_MouseDown;
			control.MouseMove += Control_MouseMove;
			control.MouseUp += Control_MouseUp;
			control.Paint += Control_Paint;
		}

		/// <summary>ストローク完了</summary>
		public event InkCollectorStrokeEventHandler Stroke;
		/// <summary>ジェスチャ認識 (この代替ではジェスチャを認識しないので起きません)</summary>
		public event InkCollectorGestureEventHandler Gesture;
		/// <summary>ペン押下</summary>
		public event InkCollectorMouseDownEventHandler MouseDown;

		/// <summary>インク</summary>
		public Ink Ink
		{
			get { return ink; }
			set { ink = value; }
		}
		/// <summary>描画</summary>
		public Renderer Renderer { get; set; }
		/// <summary>新しいストロークの描画属性</summary>
		public DrawingAttributes DefaultDrawingAttributes { get; set; }
		/// <summary>収集モード</summary>
		public CollectionMode CollectionMode { get; set; }
		/// <summary>取り付け先が描画されるたびにインクを描く</summary>
		public bool AutoRedraw { get; set; }
		/// <summary>ペンのカーソル (取り付け先のカーソルにする)</summary>
		public System.Windows.Forms.Cursor Cursor
		{
			get { return control.Cursor; }
			set { control.Cursor = value ?? Cursors.Default; }
		}
		/// <summary>取り付け先のウィンドウハンドル</summary>
		public IntPtr Handle { get { return control.Handle; } }
		/// <summary>取り付け先</summary>
		public Control AttachedControl { get { return control; } }

		/// <summary>収集の有効・無効</summary>
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				if (!value)
				{
					pixelPoints = null;
				}
			}
		}

		/// <summary>
		/// ジェスチャを認識するかを設定します。
		/// </summary>
		public void SetGestureStatus(ApplicationGesture gesture, bool listen)
		{
			// This stub stores the setting but never reads it, and CollectionMode is ignored too,
			// so ink is always collected; Microsoft.Ink uses both to decide which gestures to
			// recognize.
			gestureStatus[gesture] = listen;
		}

		/// <summary>
		/// 取り付けを外します。
		/// </summary>
		public void Dispose()
		{
			enabled = false;
			control.MouseDown -= Control_MouseDown;
			control.MouseMove -= Control_MouseMove;
			control.MouseUp -= Control_MouseUp;
			control.Paint -= Control_Paint;
			Detach();
		}

		/// <summary>取り付けを外すときの後始末</summary>
		internal virtual void Detach()
		{
		}

		/// <summary>
		/// ピクセル座標をインク空間に直します。
		/// </summary>
		protected Point ToInk(Point pixel)
		{
			Renderer.PixelToInkSpace(dpiX, dpiY, ref pixel);
			return pixel;
		}

		private void Control_MouseDown(object sender, MouseEventArgs e)
		{
			if (!enabled || e.Button != MouseButtons.Left)
			{
				return;
			}
			CancelMouseEventArgs args = new CancelMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, false);
			if (MouseDown != null)
			{
				MouseDown(this, args);
			}
			if (args.Cancel)
			{
				return;
			}
			using (Graphics g = control.CreateGraphics())
			{
				dpiX = g.DpiX > 0 ? g.DpiX : 96f;
				dpiY = g.DpiY > 0 ? g.DpiY : 96f;
			}
			if (!BeginEdit(e.Location))
			{
				pixelPoints = new List<Point> { e.Location };
			}
		}

		private void Control_MouseMove(object sender, MouseEventArgs e)
		{
			if (!enabled)
			{
				return;
			}
			if (pixelPoints == null)
			{
				MoveEdit(e.Location);
				return;
			}
			Point last = pixelPoints[pixelPoints.Count - 1];
			if (last == e.Location)
			{
				return;
			}
			pixelPoints.Add(e.Location);
			// 書いている線をその場で見せる
			using (Graphics g = control.CreateGraphics())
			{
				Renderer.DrawPixels(g, new PointF[] { last, e.Location }, DefaultDrawingAttributes, dpiX);
			}
		}

		private void Control_MouseUp(object sender, MouseEventArgs e)
		{
			if (!enabled)
			{
				return;
			}
			if (pixelPoints == null)
			{
				EndEdit(e.Location);
				return;
			}
			if (pixelPoints[pixelPoints.Count - 1] != e.Location)
			{
				pixelPoints.Add(e.Location);
			}
			List<Point> inkPoints = new List<Point>();
			foreach (Point p in pixelPoints)
			{
				inkPoints.Add(ToInk(p));
			}
			pixelPoints = null;
			Stroke stroke = ink.CreateStroke(inkPoints.ToArray(), DefaultDrawingAttributes);
			InkCollectorStrokeEventArgs args = new InkCollectorStrokeEventArgs(new Cursor(e.Button), stroke, false);
			if (Stroke != null)
			{
				Stroke(this, args);
			}
			if (args.Cancel)
			{
				ink.DeleteStroke(stroke);
			}
			control.Invalidate();
		}

		/// <summary>
		/// 書き込み以外の編集を始めます。書き込みなら false を返します。
		/// </summary>
		internal virtual bool BeginEdit(Point pixel)
		{
			return false;
		}

		/// <summary>書き込み以外の編集中の移動</summary>
		internal virtual void MoveEdit(Point pixel)
		{
		}

		/// <summary>書き込み以外の編集の終了</summary>
		internal virtual void EndEdit(Point pixel)
		{
		}

		private void Control_Paint(object sender, PaintEventArgs e)
		{
			if (AutoRedraw)
			{
				Paint(e.Graphics);
			}
		}

		/// <summary>
		/// インクを描きます。
		/// </summary>
		internal virtual void Paint(Graphics g)
		{
			Renderer.Draw(g, ink.Strokes);
		}
	}

	/// <summary>
	/// コントロールに重ねてインクを集め、消しゴムと選択・移動もできます。
	/// </summary>
	public class InkOverlay : InkCollector
	{
		private List<Stroke> selection = new List<Stroke>();
		private List<Point> lasso;
		private Point? movePoint;
		private Rectangle oldSelectionRect;
		private Point? erasePoint;
		private NativePaintHook paintHook;

		/// <summary>
		/// コントロールに取り付けます。
		/// </summary>
		public InkOverlay(Control attachedControl) : base(attachedControl)
		{
			EraserWidth = 53;
			HookPaint();
		}

		/// <summary>
		/// ウィンドウハンドルのコントロールに取り付けます。
		/// </summary>
		public InkOverlay(IntPtr windowHandle) : base(windowHandle)
		{
			EraserWidth = 53;
			HookPaint();
		}

		/// <summary>選択移動中</summary>
		public event InkOverlaySelectionMovingEventHandler SelectionMoving;
		/// <summary>選択移動完了</summary>
		public event InkOverlaySelectionMovedEventHandler SelectionMoved;

		/// <summary>編集モード</summary>
		public InkOverlayEditingMode EditingMode { get; set; }
		/// <summary>消しゴムの幅 (インク空間単位)</summary>
		public int EraserWidth { get; set; }

		/// <summary>
		/// 選択中のストローク (削除されたものは除く)
		/// </summary>
		public Strokes Selection
		{
			get
			{
				selection.RemoveAll(s => s.Deleted);
				return new Strokes(Ink, selection);
			}
			set
			{
				selection = value == null ? new List<Stroke>() : new List<Stroke>(value.List);
				control.Invalidate();
			}
		}

		/// <summary>
		/// 取り付け先が Paint イベントを起こさずに描く場合にも、描画の後にインクを重ねます。
		/// </summary>
		private void HookPaint()
		{
			paintHook = new NativePaintHook(this);
			control.HandleCreated += (s, e) => paintHook.Attach(control.Handle);
			if (control.IsHandleCreated)
			{
				paintHook.Attach(control.Handle);
			}
		}

		internal override void Detach()
		{
			if (paintHook.Handle != IntPtr.Zero)
			{
				paintHook.ReleaseHandle();
			}
		}

		internal override bool BeginEdit(Point pixel)
		{
			switch (EditingMode)
			{
				case InkOverlayEditingMode.Delete:
					erasePoint = ToInk(pixel);
					Erase(erasePoint.Value, erasePoint.Value);
					return true;
				case InkOverlayEditingMode.Select:
					Point inkPoint = ToInk(pixel);
					Strokes current = Selection;
					if (current.Count > 0 && current.GetBoundingBox().Contains(inkPoint))
					{
						movePoint = inkPoint;
						oldSelectionRect = current.GetBoundingBox();
					}
					else
					{
						lasso = new List<Point> { inkPoint };
					}
					return true;
				default:
					return false;
			}
		}

		internal override void MoveEdit(Point pixel)
		{
			Point inkPoint = ToInk(pixel);
			if (erasePoint != null)
			{
				Erase(erasePoint.Value, inkPoint);
				erasePoint = inkPoint;
			}
			else if (movePoint != null)
			{
				Strokes current = Selection;
				Rectangle rect = current.GetBoundingBox();
				rect.Offset(inkPoint.X - movePoint.Value.X, inkPoint.Y - movePoint.Value.Y);
				if (SelectionMoving != null)
				{
					SelectionMoving(this, new InkOverlaySelectionMovingEventArgs(rect));
				}
				current.Move(inkPoint.X - movePoint.Value.X, inkPoint.Y - movePoint.Value.Y);
				movePoint = inkPoint;
				control.Invalidate();
			}
			else if (lasso != null)
			{
				lasso.Add(inkPoint);
				control.Invalidate();
			}
		}

		internal override void EndEdit(Point pixel)
		{
			if (erasePoint != null)
			{
				erasePoint = null;
			}
			else if (movePoint != null)
			{
				MoveEdit(pixel);
				movePoint = null;
				if (SelectionMoved != null)
				{
					SelectionMoved(this, new InkOverlaySelectionMovedEventArgs(oldSelectionRect));
				}
				control.Invalidate();
			}
			else if (lasso != null)
			{
				lasso.Add(ToInk(pixel));
				selection = SelectByLasso(lasso);
				lasso = null;
				control.Invalidate();
			}
		}

		/// <summary>
		/// 消しゴムが from から to まで動いた道筋に触れたストロークを消します。
		/// </summary>
		private void Erase(Point from, Point to)
		{
			double length = Math.Sqrt((double)(to.X - from.X) * (to.X - from.X) + (double)(to.Y - from.Y) * (to.Y - from.Y));
			int steps = Math.Max(1, (int)Math.Ceiling(length / Math.Max(1, EraserWidth / 2)));
			bool erased = false;
			for (int i = 0; i <= steps; i++)
			{
				Point p = new Point(from.X + (to.X - from.X) * i / steps, from.Y + (to.Y - from.Y) * i / steps);
				Strokes hits = Ink.HitTest(p, EraserWidth / 2f);
				if (hits.Count > 0)
				{
					Ink.DeleteStrokes(hits);
					erased = true;
				}
			}
			if (erased)
			{
				control.Invalidate();
			}
		}

		/// <summary>
		/// 投げ縄の中に点の半分以上があるストロークを選びます。
		/// </summary>
		private List<Stroke> SelectByLasso(List<Point> polygon)
		{
			List<Stroke> result = new List<Stroke>();
			if (polygon.Count < 3)
			{
				return result;
			}
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddPolygon(polygon.ToArray());
				foreach (Stroke stroke in Ink.Strokes)
				{
					Point[] points = stroke.GetPoints();
					int inside = 0;
					foreach (Point p in points)
					{
						if (path.IsVisible(p))
						{
							inside++;
						}
					}
					if (points.Length > 0 && inside * 2 >= points.Length)
					{
						result.Add(stroke);
					}
				}
			}
			return result;
		}

		internal override void Paint(Graphics g)
		{
			base.Paint(g);
			if (EditingMode != InkOverlayEditingMode.Select)
			{
				return;
			}
			using (Pen pen = new Pen(Color.Gray))
			{
				pen.DashStyle = DashStyle.Dash;
				Strokes current = Selection;
				if (current.Count > 0)
				{
					Rectangle box = current.GetBoundingBox();
					Point a = box.Location, b = new Point(box.Right, box.Bottom);
					Renderer.InkSpaceToPixel(g, ref a);
					Renderer.InkSpaceToPixel(g, ref b);
					g.DrawRectangle(pen, Rectangle.FromLTRB(a.X, a.Y, b.X, b.Y));
				}
				if (lasso != null && lasso.Count > 1)
				{
					Point[] pixels = lasso.ToArray();
					for (int i = 0; i < pixels.Length; i++)
					{
						Renderer.InkSpaceToPixel(g, ref pixels[i]);
					}
					g.DrawLines(pen, pixels);
				}
			}
		}

		/// <summary>
		/// 取り付け先が描画を終えた後 (WM_PAINT の後) に、AutoRedraw ならインクを重ねて描きます。
		/// 取り付け先の Paint イベントで既に描いた場合は二重には描きません。
		/// </summary>
		private class NativePaintHook : NativeWindow
		{
			private const int WM_PAINT = 0x000F;
			private readonly InkOverlay owner;

			public NativePaintHook(InkOverlay owner)
			{
				this.owner = owner;
			}

			public void Attach(IntPtr handle)
			{
				if (Handle != IntPtr.Zero)
				{
					ReleaseHandle();
				}
				AssignHandle(handle);
			}

			protected override void WndProc(ref Message m)
			{
				base.WndProc(ref m);
				if (m.Msg == WM_PAINT && owner.AutoRedraw && owner.Enabled && owner.EditingMode == InkOverlayEditingMode.Select)
				{
					using (Graphics g = owner.control.CreateGraphics())
					{
						owner.Paint(g);
					}
				}
			}
		}
	}

	/// <summary>
	/// インクを持つ絵のコントロール
	/// </summary>
	public class InkPicture : PictureBox
	{
		private readonly InkOverlay overlay;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InkPicture()
		{
			overlay = new InkOverlay(this);
		}

		/// <summary>インク</summary>
		public Ink Ink
		{
			get { return overlay.Ink; }
			set { overlay.Ink = value; }
		}
		/// <summary>収集の有効・無効</summary>
		public bool InkEnabled
		{
			get { return overlay.Enabled; }
			set { overlay.Enabled = value; }
		}
		/// <summary>描画</summary>
		public Renderer Renderer { get { return overlay.Renderer; } }
		/// <summary>新しいストロークの描画属性</summary>
		public DrawingAttributes DefaultDrawingAttributes
		{
			get { return overlay.DefaultDrawingAttributes; }
			set { overlay.DefaultDrawingAttributes = value; }
		}
	}
}
