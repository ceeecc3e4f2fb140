/*
 * Scrolls text entries across the control on a timer and opens http or https links when linked
 * text is clicked. Each tick, MoveText shifts the on-screen text images, drops those that have
 * left the view, and fills the gap at the entry edge with images of the entry at the head of
 * TextList, rotating that entry to the tail. OnPaint composes a cached background snapshot and the
 * images in an off-screen bitmap and copies it to the screen in one call. The image list is shared
 * by painting, clicking and cursor hit-testing, and new text can only be measured and added once
 * the window handle exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;

namespace ZaldeZa.Core
{
    /// <summary>
    /// ティッカー表示コントロール
    /// </summary>
    public class TickerControl : Control
    {
        private const string DEFAULT_FONT = "メイリオ,30pt";
        private const string DEFAULT_FORECOLOR = "Black";
        /// <summary>
        /// Positive values scroll leftward and negative values scroll rightward; at zero, MoveText
        /// discards every image and adds none.
        /// </summary>
        private const int DEFAULT_HORIZON_PIXEL_PER_INTERVAL = 2;
        private const int DEFAULT_VERTICAL_PIXEL_PER_INTERVAL = 0;
        private const int DEFAULT_INTERVAL = 50;
        private const int DEFAULT_TEXT_MARGIN = 10;
        private const string DEFAULT_TEXT_VERTICAL_ALIGN = "Center";

        /// <summary>
        /// ティッカー表示用タイマー
        /// </summary>
        private Timer tickerTimer;
        
        /// <summary>
        /// ティッカーの表示リスト
        /// </summary>
        private LinkedList<TickerImage> imageList;

        /// <summary>
        /// バッファリングイメージ
        /// </summary>
        private System.Drawing.Image bufferImage;

        /// <summary>
        /// バッファグラフィック
        /// </summary>
        private Graphics bufferGraphics;

        /// <summary>
        /// 背景描画用バッファ
        /// </summary>
        private Image backgroundBuffer;

        /// <summary>
        /// ティッカーに表示する文字列情報
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LinkedList<TickerTextInfo> TextList { get; private set; }

        /// <summary>
        /// 水平方向表示更新間隔毎の移動ピクセル数
        /// </summary>
        [Description("水平方向表示更新間隔毎の移動ピクセル数")]
        [Browsable(true), DefaultValue(DEFAULT_HORIZON_PIXEL_PER_INTERVAL)]
        public int PixelPerInterval { get; set; }

        /// <summary>
        /// 表示更新間隔
        /// </summary>
        [Browsable(true), DefaultValue(DEFAULT_INTERVAL), Description("表示更新間隔")]
        public int Interval { get { return this.tickerTimer.Interval; } set { this.tickerTimer.Interval = value; } }

        /// <summary>
        /// 文章間の間隔
        /// </summary>
        [Browsable(true), DefaultValue(DEFAULT_TEXT_MARGIN), Description("文章間の間隔")]
        public int TextMargin { get; set; }

        /// <summary>
        /// 表示フォント
        /// </summary>
        [Browsable(true), DefaultValue(typeof(Font), DEFAULT_FONT), Description("表示フォント")]
        public Font Font { get; set; }

        /// <summary>
        /// 表示文字色
        /// </summary>
        [DefaultValue(typeof(Color), DEFAULT_FORECOLOR), Description("表示文字色")]
        public new Color ForeColor { get; set; }

        /// <summary>
        /// テキスト
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Bindable(false)]
        public override string Text { get { return base.Text; } set { base.Text = value; } }

        /// <summary>
        /// 縦位置
        /// </summary>
        [Browsable(true), DefaultValue(typeof(System.Windows.Forms.VisualStyles.VerticalAlignment), DEFAULT_TEXT_VERTICAL_ALIGN), Description("縦位置")]
        public System.Windows.Forms.VisualStyles.VerticalAlignment TextVerticalAlign { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TickerControl()
        {
            this.TextList = new LinkedList<TickerTextInfo>();            
            this.tickerTimer = new Timer();
            this.tickerTimer.Tick += new EventHandler(this.TickerTimer_Tick);
            this.imageList = new LinkedList<TickerImage>();

            // Allows a transparent BackColor; the background snapshot is then whatever base
            // background painting produces.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.Font = new FontConverter().ConvertFromString(DEFAULT_FONT) as Font;
            this.ForeColor = (Color)new ColorConverter().ConvertFromString(DEFAULT_FORECOLOR);
            this.PixelPerInterval = DEFAULT_HORIZON_PIXEL_PER_INTERVAL;
            this.TextMargin = DEFAULT_TEXT_MARGIN;
            this.TextVerticalAlign = (System.Windows.Forms.VisualStyles.VerticalAlignment)Enum.Parse(typeof(System.Windows.Forms.VisualStyles.VerticalAlignment), DEFAULT_TEXT_VERTICAL_ALIGN);
            this.tickerTimer.Interval = DEFAULT_INTERVAL;

            // On disposal the timer is stopped and freed before the drawing buffers are released.
            this.Disposed += new EventHandler(this.TickerControl_Disposed);
        }

        /// <summary>
        /// ティッカー表示開始
        /// </summary>
        public void Start()
        {
            // Ticks can move and repaint from here on, but MoveText adds no text until the
            // control's handle is created.
            this.tickerTimer.Enabled = true;
        }

        /// <summary>
        /// ティッカー表示停止
        /// </summary>
        public void Stop()
        {
            this.tickerTimer.Enabled = false;
        }

        /// <summary>
        /// ティッカー初期化
        /// </summary>
        public void Reset()
        {
            // Only the on-screen images are dropped; TextList keeps its entries and rotation, so
            // the next tick starts over at the entry edge with the current head entry.
            this.imageList = new LinkedList<TickerImage>();            
        }

        /// <summary>
        /// 文字列の追加
        /// </summary>
        /// <param name="text"></param>
        public void AddText(string text)
        {
            this.AddText(text, null);
        }

        public void AddText(string text, string link)
        {
            this.TextList.AddLast(new TickerTextInfo(text, link));
        }

        /// <summary>
        /// 破棄時処理
        /// </summary>
        private void TickerControl_Disposed(object sender, EventArgs e)
        {
            this.tickerTimer.Stop();
            this.tickerTimer.Dispose();
            this.DisposeBuffer();
        }

        /// <summary>
        /// タイマーによるティッカー更新
        /// </summary>
        /// <param name="sender"></param>
        private void TickerTimer_Tick(object sender, EventArgs e)
        {
            this.MoveText();
            // Refresh repaints synchronously, so each tick's new positions are drawn before the
            // next tick.
            this.Refresh();
        }

        #region override

        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (this.DesignMode == true)
            {
                base.OnPaint(pe);
                return;
            }

            // ClearBuffer also frees the background snapshot, so a missing frame buffer leads to
            // both being rebuilt here at the current size.
            if (this.bufferImage == null)
            {
                this.ClearBuffer();
            }

            if (this.backgroundBuffer == null)
            {
                this.backgroundBuffer = new Bitmap(Width, Height);
                Graphics bufferGraph = Graphics.FromImage(backgroundBuffer);
                PaintEventArgs bufferPaint = new PaintEventArgs(bufferGraph, new Rectangle(0, 0, Width, Height));
                // Base background painting goes into the snapshot bitmap once, instead of onto the
                // screen for every frame.
                base.OnPaintBackground(bufferPaint);
                bufferGraph.Dispose();
            }

            // 一旦背景を描く
            bufferGraphics.DrawImageUnscaled(backgroundBuffer, Point.Empty);

            foreach (TickerImage image in this.imageList)
            {
                image.OnDrawText(bufferGraphics);
            }

            // Copying the finished frame in one call replaces the whole client area, which is why
            // background erasing is suppressed below.
            pe.Graphics.DrawImageUnscaled(this.bufferImage, 0, 0);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // 自分で描画するので、基底は呼ばない
            if (this.DesignMode == true)
            {
                base.OnPaintBackground(pevent);
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            this.ClearBackgroundBuffer();
            base.OnBackColorChanged(e);
        }

        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            this.ClearBackgroundBuffer();
            base.OnBackgroundImageChanged(e);
        }

        protected override void OnBackgroundImageLayoutChanged(EventArgs e)
        {
            this.ClearBackgroundBuffer();
            base.OnBackgroundImageLayoutChanged(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // Both buffers match the old size, so both are freed and the next paint reallocates
            // them at the new Width and Height.
            this.ClearBackgroundBuffer();
            this.DisposeBuffer();
            base.OnResize(e);
        }

        #region mouse

        protected override void OnMouseClick(MouseEventArgs e)
        {
            foreach (TickerImage image in imageList)
            {
                // Every linked image under the pointer is checked; links with any other prefix are
                // ignored.
                if (image.Rect.Contains(e.Location) == true && image.TextInfo.Link != null)
                {
                    // リンクあり
                    if (image.TextInfo.Link.StartsWith("http://") || image.TextInfo.Link.StartsWith("https://"))
                    {
                        // URLリンクだったら起動する
                        Process.Start(image.TextInfo.Link);
                    }
                }
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            bool isCursor = false;
            foreach (TickerImage image in imageList)
            {
                // The loop breaks only after switching the cursor; isCursor stays true either way,
                // so an already-hand cursor is not reset below.
                if (image.Rect.Contains(e.Location) == true && image.TextInfo.Link != null)
                {
                    isCursor = true;
                    if (this.Cursor != Cursors.Hand)
                    {
                        this.Cursor = Cursors.Hand;
                        break;
                    }
                }
            }

            if (isCursor == false)
            {
                this.Cursor = Cursors.Default;
            }

            base.OnMouseMove(e);
        }
        #endregion
        #endregion

        #region delelopment

        /// <summary>
        /// テキストの移動
        /// </summary>
        private void MoveText()
        {
            // imageList内のテキストを移動させる
            LinkedList<TickerImage> visibleList = new LinkedList<TickerImage>();
            // When the list is empty these keep their start values; otherwise lastX ends as the
            // right edge of the last image and firstX as the left edge of the last image.
            float lastX = 0;
            float firstX = (float)this.Width;
            foreach (TickerImage image in imageList)
            {
                // Images move left by PixelPerInterval each tick, or right when it is negative.
                image.Location = new PointF(image.Location.X - this.PixelPerInterval, image.Location.Y);
                var isShow = false;

                if (this.PixelPerInterval > 0)
                {
                    lastX = image.Location.X + image.Size.Width;
                    // Leftward scroll keeps an image while its right edge is still past 0: at X
                    // -52 with width 40 the right edge is -12, so it is dropped.
                    if (lastX > 0f)
                    {
                        // 表示領域に存在する場合
                        isShow = true;
                    }
                }
                else if (this.PixelPerInterval < 0)
                {
                    firstX = image.Location.X;
                    // Rightward scroll keeps an image while its left edge is still before the
                    // control's width.
                    if (firstX < this.Width)
                    {
                        // 表示領域に存在する場合
                        isShow = true;
                    }
                }

                if (isShow == true)
                {
                    visibleList.AddLast(image);
                }
            }
            this.imageList = visibleList;

            // 全ての文字画像が外に消えた or 初期を迎えた場合には、次の文字画像を表示する。
            // また、外に移行した文字画像はimageListから消す
            if (this.IsHandleCreated == false)
            {
                return;
            }
            using (Graphics graphics = Graphics.FromHwnd(this.Handle))
            {
                if (this.imageList.Count == 0)
                {
                    // 表示すべき文字列があれば挿入
                    var isText = false;
                    if (TextList.Count > 0)
                    {
                        // 最初の文字列を用意
                        TickerTextInfo firstTextInfo = TextList.First.Value;
                        TickerImage newImage = new TickerImage(graphics, firstTextInfo, this.Font, this.ForeColor);
                        // 指定の位置に表示するべくImageを用意
                        if (PixelPerInterval > 0)
                        {
                            // The first image starts just outside the right edge (or left edge,
                            // below) and scrolls into view on later ticks.
                            newImage.Location = new PointF(this.Width, this.GetY(newImage.Size.Height));
                            imageList.AddLast(newImage);
                            // lastX is left at Width (firstX at minus the width in the other
                            // branch), so the fill loop below adds nothing more on this tick.
                            lastX = newImage.Location.X;
                            isText = true;
                        }
                        else if (PixelPerInterval < 0)
                        {
                            newImage.Location = new PointF(-newImage.Size.Width, this.GetY(newImage.Size.Height));
                            imageList.AddLast(newImage);
                            firstX = newImage.Location.X;
                            isText = true;
                        }

                        if (isText == true)
                        {
                            // Rotating the head to the tail makes the next added text the
                            // following entry; with a single entry the same text repeats.
                            this.TextList.RemoveFirst();
                            this.TextList.AddLast(firstTextInfo);
                        }
                    }
                }

                if (TextList.Count > 0)
                {
                    // リストに文字列があるならば、描画なし部分に文字列を書き込む
                    // w位置は描画済文字列画像のうち最も右の終端位置
                    TickerTextInfo textInfo = TextList.First.Value;
                    var isText = false;
                    if (this.PixelPerInterval > 0)
                    {
                        if (lastX < this.Width)
                        {
                            // Copies of one entry fill the gap, each after TextMargin: Width 300,
                            // last right edge 250, margin 10 and text width 100 gives one image at
                            // 260; with text width 20, images land at 260 and 290.
                            while (lastX < this.Width)
                            {
                                lastX += this.TextMargin;
                                TickerImage newImage = new TickerImage(graphics, textInfo, this.Font, this.ForeColor);
                                float y = this.GetY(newImage.Size.Height);
                                newImage.Location = new PointF(lastX, y);
                                imageList.AddLast(newImage);
                                lastX += newImage.Size.Width;
                                isText = true;
                            }
                        }
                    }
                    else if (this.PixelPerInterval < 0)
                    {
                        if (firstX >= 0)
                        {
                            // Mirror of the leftward fill: each image is placed so its right edge
                            // sits TextMargin to the left of the previous leftmost image.
                            while (firstX >= 0)
                            {
                                firstX -= this.TextMargin;
                                TickerImage newImage = new TickerImage(graphics, textInfo, this.Font, this.ForeColor);
                                float y = this.GetY(newImage.Size.Height);
                                newImage.Location = new PointF(firstX - newImage.Size.Width, y);
                                imageList.AddLast(newImage);
                                firstX -= newImage.Size.Width;
                                isText = true;
                            }
                        }
                    }

                    if (isText == true)
                    {
                        // The rotation happens once per tick however many copies were added.
                        this.TextList.RemoveFirst();
                        this.TextList.AddLast(textInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Y位置を取得
        /// </summary>
        /// <param name="textHeight">文字列の行高さ</param>
        /// <returns></returns>
        private float GetY(float textHeight)
        {
            float y = 0.0f;
            // Any alignment other than Center or Bottom, including Top, puts the text at y 0.
            if (this.TextVerticalAlign == System.Windows.Forms.VisualStyles.VerticalAlignment.Center)
            {
                // Height is halved in integer arithmetic: Height 41 and text height 20 give 20 -
                // 10 = 10.
                y = (this.Height / 2) - (textHeight / 2.0f);
            }
            else if (this.TextVerticalAlign == System.Windows.Forms.VisualStyles.VerticalAlignment.Bottom)
            {
                y = this.Height - textHeight;
            }
            return y;
        }

        private void ClearBuffer()
        {
            // DisposeBuffer leaves all three buffers null, so a new frame bitmap is allocated at
            // the current Width and Height and the snapshot is rebuilt by OnPaint.
            this.DisposeBuffer();
            if (this.bufferImage == null)
            {
                this.bufferImage = new Bitmap(Width, Height);
            }
            this.bufferGraphics = Graphics.FromImage(this.bufferImage);
        }

        private void DisposeBuffer()
        {
            // Setting each field to null after disposal is what lets OnPaint detect the missing
            // buffers and rebuild them.
            if (this.bufferGraphics != null)
            {
                this.bufferGraphics.Dispose();
                this.bufferGraphics = null;
            }
            if (this.bufferImage != null)
            {
                this.bufferImage.Dispose();
                this.bufferImage = null;
            }
            if (this.backgroundBuffer != null)
            {
                this.backgroundBuffer.Dispose();
                this.backgroundBuffer = null;
            }
        }

        private void ClearBackgroundBuffer()
        {
            // Only the snapshot is discarded; the frame buffer of the same size stays in use.
            if (this.backgroundBuffer != null)
            {
                this.backgroundBuffer.Dispose();
            }
            this.backgroundBuffer = null;
        }

        #endregion


        /// <summary>
        /// ティッカー内で使用する文字列情報
        /// </summary>
        public class TickerTextInfo
        {
            public string Text { get; set; }
            /// <summary>
            /// Null means plain text that is not underlined and does not react to the mouse.
            /// </summary>
            public string Link { get; set; }

            public TickerTextInfo(string text, string link)
            {
                this.Text = text;
                this.Link = link;
            }
            public TickerTextInfo(string text)
                :
                this(text, null)
            {
            }
        }

        /// <summary>
        /// ティッカー内で使用する文字列画像
        /// </summary>
        private class TickerImage
        {
            /// <summary>
            /// 表示位置
            /// </summary>
            public PointF Location { get; set; }

            /// <summary>
            /// サイズ
            /// </summary>
            public SizeF Size { get; private set; }

            /// <summary>
            /// 表示領域
            /// </summary>
            public RectangleF Rect { get { return new RectangleF(this.Location, this.Size); } }

            /// <summary>
            /// フォント
            /// </summary>
            public Font Font { get; private set; }

            /// <summary>
            /// フォント色
            /// </summary>
            public Color Color { get; set; }

            /// <summary>
            /// 文字列情報
            /// </summary>
            public TickerTextInfo TextInfo { get; private set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="graphics">文字列サイズを測定するために利用</param>
            /// <param name="text">画像を描画する文字列情報</param>
            /// <param name="font">画像を描画する文字列フォント</param>
            /// <param name="color">画像を描画する文字列色</param>
            public TickerImage(Graphics graphics, TickerTextInfo text, Font font, Color color)
            {
                this.TextInfo = text;
                this.Font = font;
                this.Color = color;
                // The size is measured once with the font given here; later Font changes on the
                // control affect only new images.
                this.Size = graphics.MeasureString(this.TextInfo.Text, font);
                // Text that measures zero wide, such as an empty string, is given width 100 so it
                // still takes up room and each fill step moves past it.
                if (this.Size.Width == 0)
                {
                    this.Size = new SizeF(100, this.Size.Height);
                }
            }

            /// <summary>
            /// 文字列を描画する
            /// </summary>
            /// <param name="graphics">描画先</param>
            public void OnDrawText(Graphics graphics)
            {
                SolidBrush b = new SolidBrush(this.Color);
                if (graphics.TextRenderingHint != System.Drawing.Text.TextRenderingHint.AntiAlias)
                {
                    // The setting stays on the shared buffer Graphics, so it is applied at most
                    // once per buffer.
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                }
                Font font = this.Font;
                if (this.TextInfo.Link != null)
                {
                    // Linked text uses a temporary underlined copy of the font, created and
                    // disposed on every draw; the shared font is not disposed.
                    font = new Font(this.Font, FontStyle.Underline);
                }
                graphics.DrawString(this.TextInfo.Text, font, b, this.Location);
                b.Dispose();
                if (font != this.Font)
                {
                    font.Dispose();
                }
            }
        }
    }
}
