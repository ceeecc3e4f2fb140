/*
 * Renders appended text as one laid-out object per character, arranged in lines over ruled grid
 * lines, with separately positioned images, in a scrollable panel. AppendText splits input into
 * TextObjects inside LineInfo lines. SetContentsLocation then gives every character a location and
 * size and sets the scroll extent, and OnPaint draws from those locations. An InkOverlay on the
 * window handle cancels collected strokes and listens for the scratch-out gesture, whose area
 * EraseRect uses to delete covered characters before layout and repaint run again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Microsoft.Ink;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZaldeZa.Core
{
	public class InkWordEditorControl : Panel
	{
		/// <summary>
		/// One row of content; AppendText ends a row after each "\n", which stays as that row's
		/// last object.
		/// </summary>
		private class LineInfo
		{
			private List<InkWordEditorControl.ContentObject> contents;
			public System.Drawing.Size Size
			{
				get;
				set;
			}

			public List<InkWordEditorControl.ContentObject> Contents
			{
				get { return this.contents; }
			}
			public LineInfo()
			{
				this.contents = new List<InkWordEditorControl.ContentObject>();
			}
		}
		public class ContentObject
		{
			public System.Drawing.PointF Location
			{
				get;
				set;
			}
			public System.Drawing.SizeF Size
			{
				get;
				set;
			}

			/// <summary>
			/// Derived on each read from Location and Size, so layout changes show up in hit tests
			/// and culling without extra bookkeeping.
			/// </summary>
			public System.Drawing.RectangleF Rectangle
			{
				get
				{
					return new RectangleF(this.Location, this.Size);
				}
			}
			public ContentObject()
			{
			}
		}
		public class TextObject : InkWordEditorControl.ContentObject
		{
			public string Text
			{
				get;
				set;
			}
			public System.Drawing.Font Font
			{
				get;
				set;
			}
			public Color Color
			{
				get;
				set;
			}

			public TextObject(string text, Font font,Color color)
			{
				this.Text = text;
				this.Font = font;
				this.Color = color;
			}
		}
		public class ImageObject : InkWordEditorControl.ContentObject
		{
			public Image Image
			{
				get;
				set;
			}

			public ImageObject(Image image)
				: this(image, Point.Empty)
			{
			}
			public ImageObject(Image image,Point location)
			{
				this.Image = image;
				this.Location = location;
				// Size starts empty here, so it always takes the image's pixel size.
				if (this.Size.IsEmpty)
				{
					this.Size = image.Size;
				}
			}
		}
		private InkOverlay inkOverlay;
		/// <summary>
		/// Always holds at least one line: the constructor and Clear both add an empty one, and
		/// AppendText and layout read Last and First without checking.
		/// </summary>
		private LinkedList<InkWordEditorControl.LineInfo> lineList;
		/// <summary>
		/// Images are kept apart from the lines, so text layout and erasing never move or remove
		/// them, and Clear leaves them in place.
		/// </summary>
		private List<InkWordEditorControl.ImageObject> imageList;
		private StringBuilder text;
		private const string DEFAULT_BACKCOLOR = "Window";
		private const string DEFAULT_GRID_COLOR = "DarkGray";
		private const string DEFAULT_GRID_STYLE = "Dash";
		private const int DEFAULT_TOP_MARGIN = -1;
		private const int DEFAULT_LEFT_MARGIN = -3;
		private const int IMAGE_MARGIN = 3;
		/// <summary>
		/// Bottom edge of the current image row; AppendImage places the next row below it.
		/// </summary>
		private int maxY = 0;

		[Browsable(true)]
		[DefaultValue(typeof(Color), "Window")]
		public new Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}
		public int GridMargin
		{
			get;
			set;
		}
		[DefaultValue(typeof(Color), "DarkGray")]
		[Browsable(true)]
		public Color GridColor
		{
			get;
			set;
		}

		[DefaultValue(typeof(DashStyle), "Dash")]
		[Browsable(true)]
		public DashStyle GridStyle
		{
			get;
			set;
		}
		[Browsable(true)]
		[DefaultValue(null)]
		public string Text
		{
			get
			{
				return this.text.ToString();
			}
			set
			{
				// Only the string buffer is replaced; the laid-out lines and what is painted stay
				// as they were.
				this.text = new StringBuilder();
				this.text.Append(value);
			}
		}
		[Browsable(true)]
		[DefaultValue(-1)]
		public int TopMargin
		{
			get;
			set;
		}
		[DefaultValue(-3)]
		[Browsable(true)]
		public int LeftMargin
		{
			get;
			set;
		}
		public InkWordEditorControl()
		{
			this.lineList = new LinkedList<LineInfo>();
			this.lineList.AddFirst(new LineInfo());
			this.imageList = new List<ImageObject>();
			this.text = new StringBuilder();

			ColorConverter cc = new ColorConverter();
			EnumConverter ec = new EnumConverter(typeof(DashStyle));

			// Defaults are parsed from the same names given in the DefaultValue attributes.
			this.BackColor = (Color)cc.ConvertFromString(DEFAULT_BACKCOLOR);
			this.GridColor = (Color)cc.ConvertFromString(DEFAULT_GRID_COLOR);
			this.GridStyle = (DashStyle)ec.ConvertFromString(DEFAULT_GRID_STYLE);

			this.TopMargin = DEFAULT_TOP_MARGIN;
			this.LeftMargin = DEFAULT_LEFT_MARGIN;
		}
		public void AppendText(string text)
		{
			this.AppendText(text, this.Font, this.ForeColor);
		}
		public void AppendText(string text, Font font)
		{
			this.AppendText(text, font, this.ForeColor);
		}
		public void AppendText(string text, Color color)
		{
			this.AppendText(text, this.Font, color);
		}
		public void AppendText(string text, Font font, Color color)
		{
			if (text == null)
			{
				return;
			}
			// Walks every character; for "ab\nc" it adds a, b and \n to the last line, opens a new
			// line after the \n, and adds c there.
			for (int max = text.Length - 1, i = 0; i < max + 1; ++i)
			{
				LineInfo li = this.lineList.Last.Value;
				string currentValue = text.Substring(i, 1);
				li.Contents.Add(new TextObject(currentValue, font,color));
				if (currentValue == "\n")
				{
					li = new LineInfo();
					this.lineList.AddLast(li);
				}
			}
			this.text.Append(text);
			// Layout runs after each append so new characters have locations before the next
			// paint.
			this.SetContentsLocation();
		}

		public void Clear()
		{
			this.lineList.Clear();
			this.lineList.AddFirst(new LineInfo());
			this.text = new StringBuilder();
			SetContentsLocation();
		}

		/// <summary>
		/// Next free position for AppendImage's automatic flow; Clear does not reset it.
		/// </summary>
		Point imageLocation = Point.Empty;
		public void AppendImage(Image image)
		{
			// Wraps only when the row already has an image and this one would pass the control's
			// width. With Width 100 and 40-pixel images, X goes 0, 43, 86, and the third wraps
			// because 86 + 40 > 100. A single image wider than the control still goes at X 0.
			if (this.imageLocation.X > 0 && imageLocation.X + image.Width > this.Width)
			{
				this.imageLocation = new Point(0, maxY + IMAGE_MARGIN);
				maxY = 0;
			}
			if (maxY < image.Height + imageLocation.Y)
			{
				this.maxY = image.Height + imageLocation.Y;
			}
			this.AppendImage(image, imageLocation);
			imageLocation.X += image.Width + IMAGE_MARGIN;
		}

		/// <summary>
		/// The location is used as given, in content coordinates, with no wrapping and no change to
		/// the scroll extent.
		/// </summary>
		public void AppendImage(Image image, Point location)
		{
			this.imageList.Add(new ImageObject(image, location));
		}
		protected override void OnHandleCreated(EventArgs e)
		{
			// Design mode skips creating the overlay, so the designer shows a plain panel.
			if (this.DesignMode)
			{
				base.OnHandleCreated(e);
				return;
			}
			// InkOverlayクラスのインスタンス化
			this.inkOverlay = new InkOverlay(this.Handle);

			// データ取得モード
			this.inkOverlay.CollectionMode = CollectionMode.InkAndGesture;
			// Scratchout表示
			this.inkOverlay.SetGestureStatus(ApplicationGesture.Scratchout, true);
			// Gestureイベント登録
			this.inkOverlay.Gesture += new InkCollectorGestureEventHandler(InkOverlay_Gesture);
			// Strokeイベント登録
			this.inkOverlay.Stroke += new InkCollectorStrokeEventHandler(this.InkOverlay_Stroke);
			// InkOverlay 使用可能化
			this.inkOverlay.Enabled = true;

			base.OnHandleCreated(e);
		}
		private void InkOverlay_Stroke(object sender, InkCollectorStrokeEventArgs e)
		{
			// Cancelling each stroke keeps it from being added as ink on the control.
			e.Cancel = true;
		}
		// Gestureイベントで呼ばれるメソッド
		private void InkOverlay_Gesture(object sender, InkCollectorGestureEventArgs e)
		{
			// Gestureを取得
			foreach (Gesture gesture in e.Gestures)
			{
				// ScratchoutのGestureか
				if (gesture.Id == ApplicationGesture.Scratchout)
				{
					// 取得したGestureのバウンディングボックスを取得
					Rectangle imageRectangle = e.Strokes.GetBoundingBox();
					Point topLeft = imageRectangle.Location;
					// The bounding box is in ink space, so both corners are converted to pixels
					// separately and the rectangle is rebuilt from them.
					Point bottomRight = new Point(imageRectangle.Location.X + imageRectangle.Size.Width, imageRectangle.Location.Y + imageRectangle.Size.Height);
					this.inkOverlay.Renderer.InkSpaceToPixel(this.Handle, ref topLeft);
					this.inkOverlay.Renderer.InkSpaceToPixel(this.Handle, ref bottomRight);
					// Subtracting the scroll offset (zero or negative) moves from client to content
					// coordinates.
					RectangleF drawRectangle = new Rectangle(new Point(topLeft.X - this.AutoScrollPosition.X, topLeft.Y - this.AutoScrollPosition.Y), new Size(bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y));
					// At 50, a character is erased only when the scratch-out covers at least half
					// its width and half its height.
					this.EraseRect(drawRectangle, 50.0f);
					SetContentsLocation();
					this.Refresh();
				}
			}
		}
		/// <summary>
		/// Removes from every line each TextObject covered by rect at least the given percent in
		/// both dimensions. The "\n" markers are never removed, and the text buffer is rebuilt from
		/// the survivors in order.
		/// </summary>
		private void EraseRect(RectangleF rect, float percent)
		{
			this.text=new StringBuilder();
			foreach (InkWordEditorControl.LineInfo li in this.lineList)
			{
				var removing = new Stack<int>();
				for (int i = 0; i < li.Contents.Count; ++i)
				{
					InkWordEditorControl.TextObject to = li.Contents[i] as InkWordEditorControl.TextObject;
					if (to == null)
					{
						continue;
					}
					if (to.Text != "\n" && RectangleInsectsWidth(rect, to.Rectangle, percent))
					{
						// Indices come off the stack largest first, so each RemoveAt leaves the
						// lower indices still pointing at their objects.
						removing.Push(i);
					}
					else
					{
						text.Append(to.Text);
					}
				}
				foreach (int i in removing)
				{
					li.Contents.RemoveAt(i);
				}
			}
		}
		/// <summary>
		/// Both overlap width and overlap height must reach the percent of the target's size. A 10
		/// by 20 character with a 5 by 10 overlap passes at 50, while a 4 by 20 overlap fails on
		/// width.
		/// </summary>
		private bool RectangleInsectsWidth(RectangleF areaRect, RectangleF targetRect, float percent)
		{
			if (areaRect.IntersectsWith(targetRect))
			{
				RectangleF intersectedRect = RectangleF.Intersect(areaRect, targetRect);
				// めりこんだ幅が指定のパーセント以内に納まっているかどうか
				if (!intersectedRect.IsEmpty && targetRect.Width * percent * 0.01f <= intersectedRect.Width && targetRect.Height * percent * 0.01f <= intersectedRect.Height)
				{
					return true;
				}
			}
			return false;
		}
		// InkOverlay解放
		protected override void OnHandleDestroyed(EventArgs e)
		{
			if (this.inkOverlay != null)
			{
				this.inkOverlay.Dispose();
			}
			base.OnHandleDestroyed(e);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.DesignMode)
			{
				base.OnPaint(e);
				return;
			}
			if (e.ClipRectangle.Width == 0 || e.ClipRectangle.Height == 0)
			{
				base.OnPaint(e);
				return;
			}
			// Paints into an offscreen bitmap and copies it to the screen in one step. The
			// background is drawn here because OnPaintBackground is suppressed outside design
			// mode.
			var image = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);

			using (Graphics g = System.Drawing.Graphics.FromImage(image))
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				// 背景描画
				base.OnPaintBackground(new PaintEventArgs(g, this.ClientRectangle));

				// 行送りを描く
				RectangleF drawnArea = new RectangleF(-this.AutoScrollPosition.X, -this.AutoScrollPosition.Y, this.ClientSize.Width, this.ClientSize.Height);
				SolidBrush gridBrush = new SolidBrush(this.GridColor);
				Pen gridPen = new Pen(gridBrush);
				gridPen.DashStyle = this.GridStyle;
				SolidBrush textBrush = new SolidBrush(Color.Black);
				var node = this.lineList.First;
				for (bool next = true; next;)
				{
					foreach (InkWordEditorControl.ContentObject co in node.Value.Contents)
					{
						// Culling compares content coordinates against the visible area, which is
						// the client area shifted by the negated scroll offset.
						if (!drawnArea.IntersectsWith(co.Rectangle))
						{
							continue;
						}
						var to = co as InkWordEditorControl.TextObject;
						if (to != null)
						{
							textBrush.Color = to.Color;
							PointF drawPoint = to.Location;
							drawPoint.X += this.AutoScrollPosition.X;
							// Adding AutoScrollPosition, zero or negative, converts a content
							// location to client space, and GridMargin moves the text down within
							// its cell.
							drawPoint.Y += this.AutoScrollPosition.Y + this.GridMargin;
							g.DrawString(to.Text, to.Font, textBrush, drawPoint);
						}
					}
					if (node.Next != null)
					{
						node = node.Next;
						continue;
					}
					next = false;
				}
				textBrush.Dispose();
				var textSize = this.GetFontSize(g, this.Font);
				// Lines are spaced by the control font's height plus GridMargin from client y 0,
				// so they stay fixed while the content scrolls.
				for (float y = 0; y < this.Height; y += textSize.Height + this.GridMargin)
				{
					g.DrawLine(gridPen, new PointF(0, y), new PointF(this.ClientSize.Width, y));
				}
				foreach (var io in this.imageList)
				{
					PointF point = io.Location;
					// Uses the same content-to-client conversion as the text, and each visible
					// image gets a dashed frame.
					Rectangle rect = new Rectangle((int)point.X + this.AutoScrollPosition.X, (int) io.Location.Y + this.AutoScrollPosition.Y, (int)io.Size.Width, (int) io.Size.Height);
					if (rect.IntersectsWith(this.ClientRectangle))
					{
						g.DrawImage(io.Image, rect.Location);
						Pen pen = new Pen(Color.Black, 1.0f);
						pen.DashStyle = DashStyle.Dash;
						g.DrawRectangle(pen, rect);
					}
				}
				gridPen.Dispose();
				gridBrush.Dispose();
				g.Dispose();
				e.Graphics.DrawImageUnscaled(image, Point.Empty);
				image.Dispose();
			}
		}
		protected override void OnScroll(ScrollEventArgs se)
		{
			// Forces a synchronous repaint of the whole control on every scroll event.
			this.Refresh();
			base.OnScroll(se);
		}

		// 背景描画を抑止
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// デザインモード時のみ背景描画
			if (this.DesignMode)
			{
				base.OnPaintBackground(e);
			}
		}
		/// <summary>
		/// True when the first character of word takes two bytes in Encoding.Default; layout then
		/// gives it a full cell width instead of half. word must not be empty.
		/// </summary>
		private bool IsZenkaku(string word)
		{
			if (System.Text.Encoding.Default.GetByteCount(word.Substring(0, 1)) == 2)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Places characters left to right from LeftMargin, each line starting at a running Y that
		/// begins at TopMargin. Full-width cells use the measured width, others half, and every
		/// cell is the font height plus GridMargin tall. "\r" and "\n" get a cell but do not
		/// advance X.
		/// </summary>
		private void SetContentsLocation()
		{
			Graphics g = this.CreateGraphics();
			SizeF defaultTextSize = GetFontSize(g, this.Font);

			float maxHeight = 0;
			float maxWidth = 0;
			float currentY = TopMargin;
			var node = this.lineList.First;
			SizeF textSize;
			for (bool next = true; next; )
			{
				float currentX=LeftMargin;
				float maxLineHeight = 0;
				foreach (ContentObject co in node.Value.Contents)
				{
					TextObject to = co as TextObject;
					if (to == null)
					{
						continue;
					}

					to.Location = new PointF(currentX, currentY);

					// Reference comparison, so only a different Font instance is measured again.
					if (this.Font != to.Font)
					{
						textSize = GetFontSize(g, to.Font);
					}
					else
					{
						textSize = defaultTextSize;
					}
					textSize.Height += this.GridMargin;
					if (IsZenkaku(to.Text))
					{
						to.Size = textSize;
					}
					else
					{
						to.Size = new SizeF(textSize.Width / 2, textSize.Height);
					}
					if (to.Text != "\r" && to.Text != "\n")
					{
						currentX += to.Size.Width;
					}
					if (maxLineHeight < to.Size.Height)
					{
						maxLineHeight = to.Size.Height;
					}
					if (maxWidth < currentX)
					{
						maxWidth = currentX;
					}
				}
				// A line with no text objects still takes the control font's height.
				if (maxLineHeight == 0)
				{
					maxLineHeight = defaultTextSize.Height;
				}
				foreach (ContentObject co in node.Value.Contents)
				{
					if (co.Size.Height < maxLineHeight)
					{
						// Aligns cell bottoms: in a line with 30-tall and 20-tall cells, the
						// 20-tall one moves down by 10.
						co.Location = new PointF(co.Location.X, co.Location.Y + maxLineHeight - co.Size.Height);
					}
				}
				currentY += maxLineHeight;
				if (node.Next != null)
				{
					node = node.Next;
					continue;
				}
				else
				{
					// The scroll height adds the last line's height once more beyond the bottom of
					// the content.
					maxHeight = currentY + maxLineHeight;
					next = false;
				}
			}
			g.Dispose();
			// Setting AutoScrollMinSize lets the panel show scrollbars when the content exceeds
			// the client area.
			this.AutoScrollMinSize = new SizeF(maxWidth, maxHeight).ToSize();
		}

		/// <summary>
		/// MeasureString pads its result, so subtracting the width of one wide character from two
		/// gives one character's width without the padding; the height is taken as measured.
		/// </summary>
		private SizeF GetFontSize(Graphics g, Font font)
		{
			var size = g.MeasureString("あ", font);
			var doubleSize = g.MeasureString("ああ", font);
			return new SizeF(doubleSize.Width - size.Width, doubleSize.Height);
		}
	}
}
