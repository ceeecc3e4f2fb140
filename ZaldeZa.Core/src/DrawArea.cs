using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZaldeZa.Core
{
    public partial class DrawArea : PictureBox
    {
        /// <summary>
        /// デフォルトの背景色.
        /// </summary>
        private Color DEFAULT_BACKGROUND_COLOR = Color.White;

        /// <summary>
        /// デフォルトのペン色.
        /// </summary>
        private Color DEFAULT_PEN_COLOR = Color.Black;

        /// <summary>
        /// デフォルトのペンサイズ.
        /// </summary>
        private const int DEFAULT_PEN_SIZE = 2;

        /// <summary>
        /// 描画ID.
        /// </summary>
        private const int DRAW_ID = 999999;

        /// <summary>
        /// 選択ペンサイズ.
        /// </summary>
        private const int SELECT_PEN_SIZE = 5;

        /// <summary>
        /// 影のサイズ（上下左右）.
        /// </summary>
        private const int SHADOW_MARGIN = 14;

        /// <summary>
        /// 影のサイズ（横幅）.
        /// </summary>
        private const int SHADOW_MARGIN_SIDE = 7;

        /// <summary>
        /// 再描画インターバル.
        /// </summary>
        private const int REFRESH_TIMEING = 2;

        /// <summary>
        /// フリックを行うタイミング(ミリ秒).
        /// </summary>
        private const int FLICK_TIMING = 300;

        /// <summary>
        /// フリック判定を行う距離.
        /// </summary>
        private const int FLICK_DISTANCE = 50;

        /// <summary>
        /// フリック速度.
        /// </summary>
        private const float DEFAULT_FLICK_SPEED = 50;

        /// <summary>
        /// 減速率.
        /// </summary>
        private const float DEFAULT_ACCELE_RATE = 0.5f;

        /// <summary>
        /// 拡大縮小の制限.
        /// </summary>
        private const int ZOOM_LIMIT = 4;

        /// <summary>
        /// フリック方向（上）.
        /// </summary>
        private const int FLICK_DIRECTION_UP = 0;

        /// <summary>
        /// フリック方向（左）.
        /// </summary>
        private const int FLICK_DIRECTION_LEFT = 1;

        /// <summary>
        /// フリック方向（右）.
        /// </summary>
        private const int FLICK_DIRECTION_RIGHT = 2;

        /// <summary>
        /// フリック方向（下）.
        /// </summary>
        private const int FLICK_DIRECTION_DOWN = 3;

        /// <summary>
        /// 描画開始可否.
        /// </summary>
        private bool IsDrawStart = false;

        /// <summary>
        /// マウスを押した位置.
        /// </summary>
        int startX, startY;

        /// <summary>
        /// Drawingクラス.
        /// </summary>
        Graphics baseGrfx = null;

        /// <summary>
        /// 描画用Drawingクラス.
        /// </summary>
        Graphics drawGrfx = null;

        /// <summary>
        /// 背景用Bitmap.
        /// </summary>
        Bitmap drawBitmap = null;

        /// <summary>
        /// 切り取り範囲(上).
        /// </summary>
        int cutTop;

        /// <summary>
        /// 切り取り範囲(左).
        /// </summary>
        int cutLeft;

        /// <summary>
        /// 切り取り範囲(右).
        /// </summary>
        int cutRight;

        /// <summary>
        /// 切り取り範囲(下).
        /// </summary>
        int cutBottm;

        /// <summary>
        /// ペンサイズ.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("ペンサイズ")]
        public int PenSize { get; set; }

        /// <summary>
        /// ペン色.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("ペンカラー")]
        public Color PenColor
        {
            get { return this.__penColor; }
            // Setting the color also replaces brushColor with a new SolidBrush of that color;
            // penBitmapList is not rebuilt here, because SelectPenType copies PenColor into the
            // pen type only at the moment it runs.
            set { __penColor = value; brushColor = new SolidBrush(value); }
        }

        /// <summary>
        /// 画面幅.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("画面を幅")]
        new public int Width
        {
            get { return base.Width; }
            // Each assignment runs InitalizeProperty, which replaces both bitmaps with blank white
            // ones of the new size, so anything drawn before is gone; setting both Width and
            // Height runs it twice.
            set { base.Width = value; InitalizeProperty(); }
        }

        /// <summary>
        /// 画面高さ.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("画面の高さ")]
        new public int Height
        {
            get { return base.Height; }
            // Same as Width: every assignment rebuilds the canvas, Graphics objects, pen stamps
            // and touch component.
            set { base.Height = value; InitalizeProperty(); }
        }

        /// <summary>
        /// 背景色.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("背景色")]
        public Color BackGroundColor { get; set; }

        /// <summary>
        /// 切り取り背景色指定.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("切り抜きに使う色")]
        public Color TranceparentColor { get; set; }

        /// <summary>
        /// マジカルペンを使うか指定できる（DrawArea2で利用している）.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        [Description("マジカルペン使用フラグ")]
        public bool isMagicalMode { get; set; }
        
        /// <summary>
        /// Backing field for PenColor; the setter keeps brushColor in step with it.
        /// </summary>
        private Color __penColor    = Color.Black;
        // ブラシカラー.
        private Brush brushColor = new SolidBrush(Color.Black);

        /// <summary>
        /// クリックエンド.
        /// </summary>
        public event EventHandler MouseUpEvent;

        private Color lastPenColor = Color.Black;

        /// <summary>
        /// 画像リスト.
        /// </summary>
        List<ImageInfo> imageList = new List<ImageInfo>();

        /// <summary>
        /// ペンビットマップリスト.
        /// </summary>
        List<Bitmap> penBitmapList = new List<Bitmap>();

        /// <summary>
        /// ランダムクラス.
        /// </summary>
        Random random = new Random();

        /// <summary>
        /// タッチポイント.
        /// </summary>
        Dictionary<int, Point> pointDict = new Dictionary<int, Point>();

        /// <summary>
        /// 移動前にタッチしていたポイント.
        /// </summary>
        Dictionary<int, Point> prePointDict = new Dictionary<int, Point>();

        /// <summary>
        /// 選択範囲.
        /// </summary>
        List<Point> selectAreaPoint = new List<Point>();

        /// <summary>
        /// 移動時の初期起相対距離.
        /// </summary>
        Point initDistancePoint = new Point();

        /// <summary>
        /// 行列管理クラス.
        /// </summary>
        Matrix cutMatrix = new Matrix();

        /// <summary>
        /// 初期の拡大縮小率指定.
        /// </summary>
        float initZoom = 1;

        /// <summary>
        /// 前の中心座標.
        /// </summary>
        Point preCenterPoint = new Point(0, 0);

        /// <summary>
        /// 前のPoint2 座標.
        /// </summary>
        Point prePoint2 = new Point(0, 0);
        
        /// <summary>
        /// マルチタッチフリック開始時間.
        /// </summary>
        DateTime startFlickTime = new DateTime();
        
        /// <summary>
        /// マルチタッチフリック終了時間.
        /// </summary>
        DateTime endFlickTime = new DateTime();
        
        /// <summary>
        /// フリック開始タッチポイント.
        /// </summary>
        Point startFlickPoint;
        
        /// <summary>
        /// フリック終了タッチポイント.
        /// </summary>
        Point endFlickpoint;

        /// <summary>
        /// フリック開始ID.
        /// </summary>
        int startFlickId;

        /// <summary>
        /// フリック終了ID.
        /// </summary>
        int endFlickId;

        /// <summary>
        /// フリック速度.
        /// </summary>
        float flickAmount = DEFAULT_FLICK_SPEED;

        /// <summary>
        /// 減速率.
        /// </summary>
        float acceleRate = DEFAULT_ACCELE_RATE;

        /// <summary>
        /// フリック方向.
        /// </summary>
        TouchEventComponent.FlickDirection flickDirection = TouchEventComponent.FlickDirection.Invalid;

        /// <summary>
        /// フリック方向の列挙型値.
        /// </summary>
        int touchFlickDirction = 0;

        /// <summary>
        /// フリック初期化可否.
        /// </summary>
        bool isInitFlick = false;

        /// <summary>
        /// フリック中の切り抜き幅.
        /// </summary>
        int flickCutWidth = 0;

        /// <summary>
        /// フリック中の切り抜き高さ.
        /// </summary>
        int flickCutHeight = 0;

        /// <summary>
        /// フリックタイマーを開始するために使用.
        /// </summary>
        System.Windows.Forms.Timer flickStartTimer;

        /// <summary>
        /// 描画目的ではなく、ペンの選択ペンに使用.
        /// </summary>
        Pen selectPen;

        /// <summary>
        /// フリック時に使う移動方法.
        /// </summary>
        bool isDefaultDirection = true;

        /// <summary>
        /// Created anew by every InitalizeProperty run; WndProc passes each window message to
        /// whatever instance this field holds, and its events feed the touch handlers below. It is
        /// null until Width or Height is first set.
        /// </summary>
        private TouchEventComponent touchEvent;

        /// <summary>
        /// Text box handed in through SetTextArea.
        /// </summary>
        TextBox txtLog;

        /// <summary>
        /// UIを更新するインターバルを計算するのに使う.
        /// </summary>
        long refreshCounter;

        /// <summary>
        /// Describes the parallelogram spanned by the two fingers in TouchMoveImage; CutImage gives
        /// it the same bitmap and placement as cutInfo, and while its Img is null TouchMoveImage
        /// does nothing.
        /// </summary>
        ImageInfo touchInfo;

        /// <summary>
        /// Shadow bitmap and its corners; DrawShadow recomputes the corners from cutInfo with a
        /// fixed offset every time the piece is drawn.
        /// </summary>
        ImageInfo shadowInfo;

        /// <summary>
        /// The floating piece: Img with Point1 (upper-left), Point2 (upper-right) and Point3
        /// (lower-left), the three destination points handed to Graphics.DrawImage, plus
        /// CenterPoint. A non-null Img is what the other methods test to decide that a piece is
        /// present.
        /// </summary>
        ImageInfo cutInfo;

        /// <summary>
        /// マルチできを縮小・拡大する際の初期値.
        /// </summary>
        float initTilt;

        /// <summary>
        /// マルチタッチ拡大縮小の際の移動前ポイント.
        /// </summary>
        int preDistance;

        /// <summary>
        /// マルチタッチ拡大縮小の際の傾き.
        /// </summary>
        double preTilt;

        /// <summary>
        /// フリック中かどうか.
        /// </summary>
        bool isTouchStart;

        /// <summary>
        /// 移動の初期化フラグ.
        /// </summary>
        bool isMoveInit;

        /// <summary>
        /// 切り抜きが終了後可否.
        /// </summary>
        bool isCutEnd;

        /// <summary>
        /// 描画エリアコンストラクタ.
        /// </summary>
        public DrawArea()
        {
            // Only creates the designer's component container; bitmaps and Graphics come later
            // from InitalizeProperty.
            InitializeComponent();
            // The timer ends up stopped: Start followed by Enabled = false leaves it idle, and
            // IsFlick or touchEvent_Flick enable it later so FlickStartTimer_Tick runs every 10
            // ms.
            flickStartTimer = new System.Windows.Forms.Timer();
            flickStartTimer.Interval = 10;
            flickStartTimer.Tick += new EventHandler(FlickStartTimer_Tick);
            flickStartTimer.Start();
            flickStartTimer.Enabled = false;

            PenSize = DEFAULT_PEN_SIZE;
            // Gold is the mask color CutImage turns transparent, so drawn pixels of exactly this
            // color would vanish from a cut piece; it must differ from any color used for drawing.
            TranceparentColor = Color.Gold;

            // Empty ImageInfo objects, with no Img, mean that no piece is floating; BlendCutImage
            // returns to this state.
            touchInfo = new ImageInfo();
            shadowInfo = new ImageInfo();
            cutInfo = new ImageInfo();

            // 選択ペンを作成.
            selectPen = new Pen(Color.Orange, DEFAULT_PEN_SIZE);
            // Dotted orange outline that DrawLine draws around the selection on the screen image
            // only; it never reaches drawBitmap.
            selectPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            // Cleanup is tied to Disposed so the timer stops ticking against a disposed control.
            this.Disposed += new EventHandler(DrawArea_Disposed);
        }

        void DrawArea_Disposed(object sender, EventArgs e)
        {
            flickStartTimer.Stop();
            flickStartTimer.Dispose();
            // Both Graphics objects exist only after Width or Height has been assigned, since
            // InitalizeProperty creates them.
            baseGrfx.Dispose();
            drawGrfx.Dispose();
        }

        /// <summary>
        /// フリック時のタイマー初期化.
        /// </summary>
        public void InitFlickTimer()
        {
            // Stops the flick and restores the start speed, direction and bounce state;
            // isInitFlick = false makes the next flick's first tick read the direction and piece
            // size again.
            flickStartTimer.Enabled = false;
            flickAmount = DEFAULT_FLICK_SPEED;
            flickDirection = TouchEventComponent.FlickDirection.Invalid;
            isDefaultDirection = true;
            isInitFlick = false;


            // 位置情報が間違っていることがあるので、再度計算.
            int width;
            // CenterPoint can drift from the corners, because the bounce clamp in
            // FlickStartTimer_Tick moves only the center, so it is rebuilt as the midpoint of the
            // box spanned by Point2 and Point3. Example: Point2 (120,10) and Point3 (20,70) give
            // width 100 and X 50 + 20 = 70, height 60 and Y 30 + 10 = 40.
            if (cutInfo.Point2.X > cutInfo.Point3.X)
            {
                width = cutInfo.Point2.X - cutInfo.Point3.X;
                cutInfo.CenterPoint.X = (width / 2) + cutInfo.Point3.X;
            }
            else
            {
                width = cutInfo.Point3.X - cutInfo.Point2.X;
                cutInfo.CenterPoint.X = (width / 2) + cutInfo.Point2.X;
            }

            int height;
            if (cutInfo.Point2.Y > cutInfo.Point3.Y)
            {
                height = cutInfo.Point2.Y - cutInfo.Point3.Y;
                cutInfo.CenterPoint.Y = (height / 2) + cutInfo.Point3.Y;
            }
            else
            {
                height = cutInfo.Point3.Y - cutInfo.Point2.Y;
                cutInfo.CenterPoint.Y = (height / 2) + cutInfo.Point2.Y;
            }
        }
        
        /// <summary>
        /// 書く描画用ペンを選択する.
        /// </summary>
        /// <param name="penType">PenType</param>
        public void SelectPenType(PenType penType)
        {
            this.penBitmapList.Clear();
            // The pen type takes PenColor and PenSize as they are now; changing either later
            // reaches the stamps only when this runs again.
            penType.PenColor = PenColor;
            penType.PenSize = PenSize;
            // DrawLine and OnMouseUp pick a random entry of this list for every stamp, so the pen
            // type must return at least one bitmap.
            this.penBitmapList = penType.CreatePenBitmapList();
        }
        
        /// <summary>
        /// 描画エリアの初期化.
        /// </summary>
        public void ClearDrawArea()
        {
            // 何かの描画を行っている可能性があるためカット画像があれば合成しておく.
            BlendCutImage();
            // BlendCutImage has merged any floating piece first, so clearing both bitmaps removes
            // the piece together with the drawing.
            baseGrfx.Clear(DEFAULT_BACKGROUND_COLOR);
            drawGrfx.Clear(DEFAULT_BACKGROUND_COLOR);
            // Every mode flag goes back to its start: no stroke, no finished cut, magical mode
            // off, no touch, no drag base.
            IsDrawStart = false;
            isCutEnd = false;
            isMagicalMode = false;

            isTouchStart = false;
            isMoveInit = false;

            this.Refresh();
        }

        /// <summary>
        /// ビットマップを描画ペインに描画する.
        /// </summary>
        /// <param name="bitmap">ビットマップ</param>
        public void DrawBaseImage(Bitmap bitmap)
        {
            // Drawn into both bitmaps with its top-left at the origin, so the picture survives the
            // later screen rebuilds that start from drawBitmap.
            baseGrfx.DrawImage(bitmap, 0, 0);
            drawGrfx.DrawImage(bitmap, 0, 0);
            this.Refresh();
        }

        /// <summary>
        /// 切り抜いた画像を合成する.
        /// </summary>
        public void BlendCutImage()
        {
            // isCutEnd is cleared even when no piece exists, so the next mouse press starts a
            // stroke rather than a drag.
            isCutEnd = false;
            if (cutInfo != null && cutInfo.Img != null)
            {
                // The piece is drawn into drawBitmap at its current parallelogram, which commits
                // any move, rotation or scale; the screen is then rebuilt from drawBitmap alone,
                // which drops the shadow.
                baseGrfx.Clear(DEFAULT_BACKGROUND_COLOR);
                Point[] destPara = { cutInfo.Point1, cutInfo.Point2, cutInfo.Point3 };
                drawGrfx.DrawImage(cutInfo.Img, destPara);
                baseGrfx.DrawImage(drawBitmap, 0, 0);

                // Fresh ImageInfo objects and an empty outline list mark that nothing floats, and
                // the next magical stroke starts a new selection.
                cutInfo = new ImageInfo();
                touchInfo = new ImageInfo();
                shadowInfo = new ImageInfo();
                selectAreaPoint.Clear();

                this.Refresh();
            }
        }

        /// <summary>
        /// ログ出力用テキストを取得する.
        /// </summary>
        /// <param name="textBox"></param>
        public void SetTextArea(TextBox textBox)
        {
            this.txtLog = textBox;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        // タイマーによるフリック動作.
        void FlickStartTimer_Tick(object sender, EventArgs e)
        {
            // The flick ends when there is no piece to move or no committed bitmap to redraw
            // behind it.
            if (cutInfo == null || cutInfo.Img == null)
            {
                InitFlickTimer();
                return;
            }

            if (drawBitmap == null)
            {
                InitFlickTimer();
                return;
            }


            // A center outside the control also ends the flick.
            if (cutInfo.CenterPoint.X < 0 || cutInfo.CenterPoint.X > this.Width || cutInfo.CenterPoint.Y < 0 || cutInfo.CenterPoint.Y > this.Height)
            {
                InitFlickTimer();
                return;
            }

            // フリックの移動数.
            int fx = 0;
            int fy = 0;

            // フリック速度を移動量に変換する.
            if (isInitFlick == false)
            {
                // Runs once per flick, fixing direction and piece size. While flickDirection is
                // still Invalid, as when IsFlick started the timer without the component's Flick
                // event, no branch matches and the touchFlickDirction set by IsFlick stays.
                isInitFlick = true;
                if (this.flickDirection.Equals(TouchEventComponent.FlickDirection.Left))
                {
                    touchFlickDirction = FLICK_DIRECTION_LEFT;
                }
                else if (this.flickDirection.Equals(TouchEventComponent.FlickDirection.Min))
                {
                    // FlickDirection.Min maps to movement to the right.
                    touchFlickDirction = FLICK_DIRECTION_RIGHT;
                }
                else if (this.flickDirection.Equals(TouchEventComponent.FlickDirection.Down))
                {
                    touchFlickDirction = FLICK_DIRECTION_DOWN;
                }
                else if (this.flickDirection.Equals(TouchEventComponent.FlickDirection.Up))
                {
                    touchFlickDirction = FLICK_DIRECTION_UP;
                }

                // フリックの切り抜き画像は大きさは常に固定なので、ここで値を代入する.
                if (cutInfo.Point2.X > cutInfo.Point3.X)
                {
                    // The piece size is taken from the corners once per flick and used for every
                    // bounce check below.
                    flickCutWidth = cutInfo.Point2.X - cutInfo.Point3.X;
                }
                else
                {
                    flickCutWidth = cutInfo.Point3.X - cutInfo.Point2.X;
                }

                if (cutInfo.Point2.Y > cutInfo.Point3.Y)
                {
                    flickCutHeight = cutInfo.Point2.Y - cutInfo.Point3.Y;
                }
                else
                {
                    flickCutHeight = cutInfo.Point3.Y - cutInfo.Point2.Y;
                }
            }
            // Each tick moves the piece on one axis by the current speed truncated to an int;
            // isDefaultDirection false reverses the sign after a bounce. Example: a left flick at
            // speed 49.5 with isDefaultDirection true gives fx = -49.
            if (touchFlickDirction == FLICK_DIRECTION_LEFT)
            {
                if (isDefaultDirection)
                {
                    fx = (int)(flickAmount * (-1));
                }
                else
                {
                    fx = (int)flickAmount;
                }
            }
            else if (touchFlickDirction == FLICK_DIRECTION_RIGHT)
            {
                if (isDefaultDirection)
                {
                    fx = (int)flickAmount;
                }
                else
                {
                    fx = (int)flickAmount * (-1);
                }
            }
            else if (touchFlickDirction == FLICK_DIRECTION_DOWN)
            {
                if (isDefaultDirection)
                {
                    fy = (int)flickAmount;
                }
                else
                {
                    fy = (int)flickAmount * (-1);
                }
            }
            else if (touchFlickDirction == FLICK_DIRECTION_UP)
            {
                if (isDefaultDirection)
                {
                    fy = (int)flickAmount * (-1);
                }
                else
                {
                    fy = (int)flickAmount;
                }
            }

            // The screen is rebuilt from drawBitmap, then all three corners and the center shift
            // by the same amount, so the parallelogram keeps its shape.
            baseGrfx.Clear(DEFAULT_BACKGROUND_COLOR);
            baseGrfx.DrawImage(drawBitmap, 0, 0);
            cutInfo.Point1.X += fx;
            cutInfo.Point1.Y += fy;
            cutInfo.Point2.X += fx;
            cutInfo.Point2.Y += fy;
            cutInfo.Point3.X += fx;
            cutInfo.Point3.Y += fy;
            cutInfo.CenterPoint.X += fx;
            cutInfo.CenterPoint.Y += fy;

            // 影も描画タイミングを合わせるために、移動対象とする（DrawAreaの画像情報自体は動かすことはない）.
            DrawShadow();
            // The piece goes on top of the shadow drawn just before it.
            baseGrfx.DrawImage(cutInfo.Img, new Point[] { cutInfo.Point1, cutInfo.Point2, cutInfo.Point3 });
            this.Refresh();
            // Bounce: once the center comes within half the piece's width or height of an edge it
            // is clamped there and the direction flips, so the next tick moves back. Only
            // CenterPoint is clamped; the corners keep the overshoot until InitFlickTimer
            // recomputes the center.
            if (cutInfo.CenterPoint.X < flickCutWidth / 2)
            {
                cutInfo.CenterPoint.X = flickCutWidth / 2;
                this.isDefaultDirection = !this.isDefaultDirection;
            }
            else if (cutInfo.CenterPoint.X > this.Width - (flickCutWidth / 2))
            {
                cutInfo.CenterPoint.X = this.Width - (flickCutWidth / 2);
                this.isDefaultDirection = !this.isDefaultDirection;
            }

            if (cutInfo.CenterPoint.Y < flickCutHeight / 2)
            {
                cutInfo.CenterPoint.Y = flickCutHeight / 2;
                this.isDefaultDirection = !this.isDefaultDirection;
            }
            else if (cutInfo.CenterPoint.Y > this.Height - (flickCutHeight / 2))
            {
                cutInfo.CenterPoint.Y = this.Height - (flickCutHeight / 2);
                this.isDefaultDirection = !this.isDefaultDirection;
            }

            // 次の描画のために速度を低下（減速）.
            flickAmount -= acceleRate;
            // Speed falls by 0.5 per tick; from 50 it reaches 0.5 on the 99th tick, which stops
            // the flick, nominally about one second at the 10 ms interval.
            if (flickAmount <= DEFAULT_ACCELE_RATE)
            {
                InitFlickTimer();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            //マルチタッチ中ならマウスイベントは無視する（マルチタッチの残像防止）
            if (isTouchStart)
            {
                return;
            }

            // A press stops a running flick, leaving the piece where it is.
            if (flickStartTimer.Enabled)
            {
                InitFlickTimer();
            }


            // The press point is recorded; with no finished cut the press starts a stroke,
            // otherwise it starts a drag of the floating piece that OnMouseMove carries out.
            IsDrawStart = true;
            startX = e.X;
            startY = e.Y;
            if (isCutEnd == false)
            {
                // カットが終了していないならカット画像があれば合成しておく（選択したとき逐次合成するのでほとんど意味はないけど一応いれておく）.
                BlendCutImage();
                return;
            }
            else
            {
                // カットが終了していればカット画像がイベントを監視できるように状態を変更する.
                touchEvent.Mode = TouchEventComponent.TouchMode.Touch;
                return;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Removing DRAW_ID makes the next mouse stroke start from its own press point instead
            // of joining the last stroke.
            IsDrawStart = false;
            pointDict.Remove(DRAW_ID);

            // The outline just drawn is cut out; isCutEnd becomes true only if CutImage produced a
            // piece, so a too-small or one-line outline leaves magical mode ready for another
            // stroke.
            if(isMagicalMode && isCutEnd == false)
            {
                // 切り抜く.
                CutImage(drawBitmap);
                isCutEnd = (cutInfo != null && cutInfo.Img != null);
            }
            else if (isMagicalMode == false)
            {
                // 図形を描画する.
                int index = random.Next(penBitmapList.Count);
                // Outside magical mode a release stamps one random pen bitmap at the release point
                // on the screen image only; drawBitmap does not receive it, so a screen rebuild
                // from drawBitmap leaves it out.
                baseGrfx.DrawImage(penBitmapList[index], e.X, e.Y);
                this.Refresh();
            }

            // The bounds are set to inverse extremes (top = Height, left = Width, right = bottom =
            // 0) so the first point of the next magical stroke replaces all four in DrawLine's min
            // and max checks.
            cutTop = this.Height;
            cutLeft = this.Width;
            cutRight = cutBottm = 0;

            // Clearing the drag base makes the next drag measure a new grab offset.
            initDistancePoint = new Point();
            isMoveInit = false;

            if (MouseUpEvent != null)
            {
                MouseUpEvent(this, EventArgs.Empty);
            }

            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Moves without a press, plain hovering, do nothing.
            if (IsDrawStart == false) return;
            
            // マジカルペンのタッチ中は移動できない.
            if (isMagicalMode && isTouchStart) return;
 
            // Before a cut the mouse draws under the DRAW_ID key unless a touch is active; after a
            // cut the drag moves the piece.
            if (isCutEnd == false)
            {
                // 線を書く.
                if (!isTouchStart)
                {
                    DrawLine(DRAW_ID, e.X, e.Y);
                }
            }
            else
            {
                // 画像を移動.
                MoveImage(e.X, e.Y);
            }
        }
        


        void touchEvent_TouchDown(object sender, TouchEventComponent.TouchEventArgs e)
        {
            //フリック中にタッチされた場合は、フリック動作を中止する.
            if (flickStartTimer.Enabled)
            {
                // A new touch stops a running flick with the piece where it is.
                InitFlickTimer();
            }

            //マジカルモードでないなら、描画色となっている残像にマジカルペンで触れたら切り抜かれた画像が黒くなるのを防止するために合成処理を行う.
            if (!isMagicalMode)
            {
                BlendCutImage();
            }

            // フリックを判定する時間をこのタイミングで登録する.
            startFlickTime = e.AbsoluteTime;
            // Start time, point and id are compared by IsFlick on touch up; a later touch down
            // overwrites them, so only the finger pressed last can produce a flick.
            startFlickPoint = new Point(e.Location.X, e.Location.Y);
            startFlickId = e.Id;
            isTouchStart = true;
            return;
        }

        void touchEvent_TouchUp(object sender, TouchEventComponent.TouchEventArgs e)
        {
            // 右クリックはどうのとかうまく動かなかったので、シンプルにPointDictにたまる書くポインタを削除するようにした（昔の仕様からの名残).
            if (pointDict.ContainsKey(e.Id))
            {
                // Dropping the lifted finger's last point lets it begin a new stroke and lowers
                // the count that TouchMoveImage checks.
                pointDict.Remove(e.Id);
            }
            // One flag covers all fingers: lifting any one clears it even while others stay down.
            isTouchStart = false;

            //マジカルモードかつ選択可能状態にないならペンで囲まれた画像を切り抜く.
            if (isMagicalMode && isCutEnd == false)
            {
                // Unlike the mouse path, isCutEnd becomes true even when CutImage made no piece;
                // touches then go to TouchMoveImage, which returns while touchInfo has no image.
                CutImage(drawBitmap);
                isCutEnd = true;
            }

            //マジカルモードなら移動座標や拡大縮小のベース値を初期化する.
            if (isMagicalMode)
            {
                // Zeroing the previous center, distance and tilt, together with isMoveInit, makes
                // the next two-finger move derive zoom and tilt from scratch.
                this.isMoveInit = false;
                this.preCenterPoint = new Point();
                this.prePoint2 = new Point();
                this.preDistance = 0;
                this.initTilt = 0;

                // フリック判定を行って、フリックだと思われるイベントであれば、フリック動作を開始する.
                endFlickTime = e.AbsoluteTime;
                // End time, point and id pair with the values stored on touch down for the flick
                // test.
                endFlickpoint = new Point(e.Location.X, e.Location.Y);
                endFlickId = e.Id;
                IsFlick(e);
            }
            return;
        }

        void touchEvent_TouchMove(object sender, TouchEventComponent.TouchEventArgs e)
        {
            if (isMagicalMode)
            {
                // In magical mode a finger traces the outline until a cut exists, then moves go to
                // the piece.
                if(isCutEnd == false){
                    DrawLine(e.Id, e.Location.X, e.Location.Y);
                }
                else
                {
                    TouchMoveImage(e);
                }
            }
            else
            {
                // Each touch id keeps its own last point in pointDict, so several fingers draw
                // separate lines.
                DrawLine(e.Id, e.Location.X, e.Location.Y);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Every message reaches the touch component first so it can raise its touch events,
            // then goes to the PictureBox as usual.
            if (touchEvent != null) touchEvent.WndProc(ref m);
            base.WndProc(ref m);
        }

        /// <summary>
        /// Second way a flick starts: the component reports a direction that FlickStartTimer_Tick
        /// turns into an axis on its first tick.
        /// </summary>
        void touchEvent_Flick(object sender, TouchEventComponent.FlickEventArgs e)
        {
            // 返却されるフリックの方向から変数にその値を格納.
            flickDirection = e.Direction;

            // タイマー開始. 
            flickStartTimer.Enabled = true;
        }

        // フリック判定.
        bool IsFlick(TouchEventComponent.TouchEventArgs e)
        {
            // フリック判定時にIDが違う場合何らかの不正行為が行われているとみなすのでフリック処理を行わない.
            if (startFlickId != endFlickId) return false;
            
            bool isFlick = false;
            // A flick needs less than 300 ms between touch down and touch up and more than 50 px
            // of movement along either axis.
            TimeSpan timeOnFlick = endFlickTime - startFlickTime;
            int width = endFlickpoint.X - startFlickPoint.X;
            int height = endFlickpoint.Y - startFlickPoint.Y;

            // フリックのミリ秒の間だけ、座標の差があるとフリック動作とみなす.
            if (timeOnFlick.TotalMilliseconds < FLICK_TIMING)
            {
                if (Math.Abs(width) > FLICK_DISTANCE || Math.Abs(height) > FLICK_DISTANCE)
                {
                    // タイマー開始. 
                    flickStartTimer.Enabled = true;
                    isFlick = true;
                    // LEFT is the default; the axis with the larger movement decides the
                    // direction, and a tie falls to the vertical branch. Example: dx -80, dy 30
                    // gives LEFT; dx 60, dy 60 gives the vertical branch and, with dy above 0,
                    // DOWN.
                    touchFlickDirction = FLICK_DIRECTION_LEFT;

                    // どの方向にフリックされたのか判別する.
                    if (Math.Abs(width) > Math.Abs(height))
                    {
                        if (width > 0)
                        {
                            touchFlickDirction = FLICK_DIRECTION_RIGHT;
                        }
                    }
                    else
                    {
                        if (height > 0)
                        {
                            touchFlickDirction = FLICK_DIRECTION_DOWN;
                        }
                        else
                        {
                            touchFlickDirction = FLICK_DIRECTION_UP;
                        }
                    }
                }
            }
            return isFlick;
        }

        // マジカルペンで拡大縮小に変換する.
        void MoveImage(int x, int y)
        {
            //マルチタッチ中に動いても処理しない.
            if (isTouchStart)
            {
                // While a touch is active the mouse path leaves the piece to the touch handlers.
                return;
            }

            if (cutInfo == null || cutInfo.Img == null)
            {
                return;
            }

            // 移動初期化がされてないなら, 種を初期化する（クリックした座標と画像の中心座標の距離のこと）.
            if (isMoveInit == false)
            {
                // The grab offset is taken once per drag; OnMouseUp and a touch up in magical mode
                // clear isMoveInit again.
                isMoveInit = true;
                initDistancePoint.X = cutInfo.CenterPoint.X - x;
                initDistancePoint.Y = cutInfo.CenterPoint.Y - y;
            }
            
            // 位置情報が間違っていることがあるので、計算し直し.
            int width;
            // The center is rebuilt from Point2 and Point3 before use, the same midpoint rule as
            // in InitFlickTimer.
            if (cutInfo.Point2.X > cutInfo.Point3.X)
            {
                width = cutInfo.Point2.X - cutInfo.Point3.X;
                cutInfo.CenterPoint.X = (width / 2) + cutInfo.Point3.X;
            }
            else
            {
                width = cutInfo.Point3.X - cutInfo.Point2.X;
                cutInfo.CenterPoint.X = (width / 2) + cutInfo.Point2.X;
            }

            int height;
            if (cutInfo.Point2.Y > cutInfo.Point3.Y)
            {
                height = cutInfo.Point2.Y - cutInfo.Point3.Y;
                cutInfo.CenterPoint.Y = (height / 2) + cutInfo.Point3.Y;
            }
            else
            {
                height = cutInfo.Point3.Y - cutInfo.Point2.Y;
                cutInfo.CenterPoint.Y = (height / 2) + cutInfo.Point2.Y;
            }

            // 切り抜いた画像情報が保持している中心座標からドラッグしてる座標までの距離を計算する（マウス移動座標と切り抜いた画像の中心点の系を算出（結果を引けば移動座標になる）．
            int moveWidth = x - cutInfo.CenterPoint.X;
            // The translation is grab offset plus pointer minus center, which puts the new center
            // at pointer plus grab offset. Example: center (100,100) and first pointer (110,90)
            // give offset (-10,10); at pointer (130,90) the shift is (-10 + 30, 10 - 10) = (20,0),
            // so the center becomes 120 = 130 - 10.
            int moveHeight = y - cutInfo.CenterPoint.Y;

            // 切り抜いた画像情報の各座標情報を作成.
            Point[] destPara = { cutInfo.Point1, cutInfo.Point2, cutInfo.Point3 };

            // 移動用行列にリセット（基本情報に戻す）をかけて.
            this.cutMatrix.Reset();
            // マウスの移動状態の移動量を計算.
            this.cutMatrix.Translate(this.initDistancePoint.X + moveWidth, this.initDistancePoint.Y + moveHeight);
            // マウスの移動量再に基づく画像情報の移動座標を算出.
            this.cutMatrix.TransformPoints(destPara);
            // 現在の表示情報をクリア.
            this.baseGrfx.Clear(DEFAULT_BACKGROUND_COLOR);
            // 描画合成している色情報から描画色情報＋影情報を合成（のせて）合成する.
            baseGrfx.DrawImage(drawBitmap, 0, 0);

            // 移動させる画像の座標情報をセットし直す.
            cutInfo.Point1.X = destPara[0].X;
            // Point is a struct, so the transformed array values are copied back into cutInfo;
            // DrawShadow reads these new corners.
            cutInfo.Point1.Y = destPara[0].Y;
            cutInfo.Point2.X = destPara[1].X;
            cutInfo.Point2.Y = destPara[1].Y;
            cutInfo.Point3.X = destPara[2].X;
            cutInfo.Point3.Y = destPara[2].Y;
            // 切り抜く前と座標がズレないように影をシフトを行う.
            DrawShadow();
            this.baseGrfx.DrawImage(cutInfo.Img, destPara);

            // 再表示.
            ImageRefresh();
        }

        /// <summary>
        /// 画像の影を描画する.
        /// </summary>
        void DrawShadow()
        {
            if (shadowInfo == null || shadowInfo.Img == null)
            {
                return;
            }
            // The shadow sits 7 px right and 14 px below the piece, the same offset CutImage uses
            // when it places the piece up and left of where the shadow was cut.
            shadowInfo.Point1.X = cutInfo.Point1.X + SHADOW_MARGIN_SIDE;
            shadowInfo.Point1.Y = cutInfo.Point1.Y + SHADOW_MARGIN;
            shadowInfo.Point2.X = cutInfo.Point2.X + SHADOW_MARGIN_SIDE;
            shadowInfo.Point2.Y = cutInfo.Point2.Y + SHADOW_MARGIN;
            shadowInfo.Point3.X = cutInfo.Point3.X + SHADOW_MARGIN_SIDE;
            shadowInfo.Point3.Y = cutInfo.Point3.Y + SHADOW_MARGIN;
            Point[] destPara = { shadowInfo.Point1, shadowInfo.Point2, shadowInfo.Point3 };
            baseGrfx.DrawImage(shadowInfo.Img, destPara);
        }

        private void InitalizeProperty()
        {
            // Image is the bitmap the PictureBox shows and baseGrfx draws on; drawBitmap and
            // drawGrfx hold the committed picture. Both are sized to the current Width and Height.
            Image = new Bitmap(Width, Height);
            baseGrfx = Graphics.FromImage(Image);
            BackColor = DefaultBackColor;
            drawBitmap = new Bitmap(Width, Height);
            drawGrfx = Graphics.FromImage(drawBitmap);
            // Inverse extremes so the first magical stroke point sets all four cut bounds.
            cutTop = this.Height;
            cutLeft = this.Width;
            cutRight = cutBottm = 0;

            //デフォルトのペンとサイズを登録.
            SelectPenType(new PencilType());

            // Both bitmaps start white, the color that CutImage's MakeTransparent(Color.White) and
            // the screen clears treat as empty canvas.
            baseGrfx.FillRectangle(new System.Drawing.SolidBrush(DEFAULT_BACKGROUND_COLOR), 0, 0, Width, Height);
            drawGrfx.FillRectangle(new System.Drawing.SolidBrush(DEFAULT_BACKGROUND_COLOR), 0, 0, Width, Height);
            this.Refresh();

            
            // A new component with new subscriptions is made on every run, and WndProc passes
            // messages to the one now in the field.
            touchEvent = new TouchEventComponent(this);

            // Starts in Touch mode; OnMouseDown sets this mode again when a press lands on a
            // finished cut.
            touchEvent.Mode = TouchEventComponent.TouchMode.Touch;
            touchEvent.TouchUp += new EventHandler<TouchEventComponent.TouchEventArgs>(touchEvent_TouchUp);
            touchEvent.TouchMove += new EventHandler<TouchEventComponent.TouchEventArgs>(touchEvent_TouchMove);
            touchEvent.TouchDown += new EventHandler<TouchEventComponent.TouchEventArgs>(touchEvent_TouchDown);
            touchEvent.Flick += new EventHandler<TouchEventComponent.FlickEventArgs>(touchEvent_Flick);
        }

        /// <summary>
        /// 描画画面から切り抜いた画像を作成する.
        /// </summary>
        /// <param name="fullSizeImage"></param>
        void CutImage(Image fullSizeImage)
        {
            // The bounds are kept inside the control: negative left or top becomes 1, and right or
            // bottom stop 5 px short of the far edge, leaving room for the 5 px padding added to
            // rc.
            if (cutLeft < 0)
            {
                cutLeft = 1;
            }

            if (cutTop < 0)
            {
                cutTop = 1;
            }

            if (cutRight > this.Width - 5)
            {
                cutRight = this.Width - 5;
            }

            if (cutBottm > this.Height - 5)
            {
                cutBottm = this.Height - 5;
            }

            // 親のへりに何らかの原因で補正されるとみられる原因不明の黒ずみが補正される.
            int width = cutRight - cutLeft;
            int height = cutBottm - cutTop;
            // A zero or negative size, such as no stroke or a purely horizontal or vertical line,
            // skips the cut and leaves everything unchanged.
            if (width > 0 && height > 0)
            {
                /* 切り取り実施 */
                // 合成用ビットマップ作成.
                Bitmap pasteBitmap = new Bitmap(fullSizeImage);

                // 画像全体の範囲.
                Rectangle rcAll = new Rectangle(0, 0, this.Width, this.Height);
                // 切り取り実施（元になる画像が透明部分を持っていないので黒で塗りつぶす）.
                Rectangle rc = new Rectangle(cutLeft, cutTop, width + 5, height + 5);
                // 影を作る際の範囲.
                Rectangle rcShadow = new Rectangle(cutLeft + SHADOW_MARGIN, cutTop + SHADOW_MARGIN, width + 5 + SHADOW_MARGIN, height + 5 + SHADOW_MARGIN);

                // 描画が実施されたイメージを複製（影は下絵化）.
                Bitmap drawSImgBitmap = drawBitmap.Clone(rcAll, pasteBitmap.PixelFormat);
                // drawSImgBitmap becomes the picture minus the selection: the polygon is filled
                // white on a transparent layer that is laid over this copy before white is made
                // transparent below.
                Graphics drawSImgGraphics = Graphics.FromImage(drawSImgBitmap);
                
                // 描画が実施されたイメージを複製.
                Bitmap drawSImgForAlpha = drawBitmap.Clone(rcAll, pasteBitmap.PixelFormat);
                // This copy is taken before drawBitmap is changed below, so it still holds the
                // pixels inside the outline.
                Graphics drawSImgForAlphaGraphics = Graphics.FromImage(drawSImgForAlpha);

                // 切り抜いた画像のに影を描画したものを保存するクラス.
                Bitmap bitmap2;

                // ビットマップを作成する.
                Bitmap bfSImgForBitmap = new Bitmap(this.Width, this.Height);
                Graphics bfSImgForGraphics = Graphics.FromImage(bfSImgForBitmap);
                // The outline points, in stroke order, form the polygon; FillPolygon closes it
                // from the last point back to the first.
                Point[] areaPoint = selectAreaPoint.ToArray();
                bfSImgForGraphics.FillPolygon(System.Drawing.Brushes.White, areaPoint);
                
                // 作成したビットマップを使って透明色(白)を描画する（下書きの下絵の部分の処理）.
                drawSImgGraphics.DrawImage(bfSImgForBitmap, 0, 0);
                // All white pixels turn transparent, the filled polygon and the white background
                // alike; drawn over drawBitmap cleared to white, this leaves the committed picture
                // with the selected area blanked.
                drawSImgBitmap.MakeTransparent(Color.White);

                // 描画イメージを白で塗りつぶしたのちに下書きの画像を描画する.
                this.drawGrfx.Clear(Color.White);
                this.drawGrfx.DrawImage(drawSImgBitmap, 0, 0);
                
                // もう一度ビットマップを作成するが、今度は背景色をtranceparentColorで塗りつぶす.
                bfSImgForBitmap = new Bitmap(this.Width, this.Height);
                bfSImgForGraphics = Graphics.FromImage(bfSImgForBitmap);
                // The mask is TranceparentColor everywhere and black inside the polygon, with
                // black then made transparent, so laying it on drawSImgForAlpha paints everything
                // outside the outline in TranceparentColor and leaves the inside as drawn. Turning
                // that color transparent next leaves only the selected pixels, which the crop to
                // rc then cuts out.
                bfSImgForGraphics.Clear(TranceparentColor);
                // マルチタッチ可動エリアを黒で描画する.
                bfSImgForGraphics.FillPolygon(System.Drawing.Brushes.Black, areaPoint);
                // 作成したビットマップを使って透明色(白)を描画する（アルファの部分を描画する.
                bfSImgForBitmap.MakeTransparent(Color.Black);
                drawSImgForAlphaGraphics.DrawImage(bfSImgForBitmap, 0, 0);

                // この段階では切り抜く画像の中で、切り抜かれる分以外が透明化されている.

                // 完全にtranceparentColorを消したバージョン.
                drawSImgForAlpha.MakeTransparent(TranceparentColor);

                // この後影を入れるので左上から切り抜きサイズで画像を描画する.
                drawSImgForAlpha = drawSImgForAlpha.Clone(rc, pasteBitmap.PixelFormat);

                // 影付きの画像を描画する.
                bfSImgForBitmap = new Bitmap(this.Width, this.Height);
                // The shadow is the same polygon filled with black at alpha 20 on a transparent
                // bitmap, cropped to the same rc as the piece.
                bfSImgForGraphics = Graphics.FromImage(bfSImgForBitmap);
                // マルチタッチ可動エリアを黒で描画する.
                bfSImgForGraphics.FillPolygon(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(20, 0, 0, 0)), areaPoint);
                // マルチタッチ(影)部分の透明色を黒にして背景を透かす.
                bitmap2 = bfSImgForBitmap.Clone(rc, pasteBitmap.PixelFormat);


                // イメージに切り抜かれた画像情報、影情報をセットにしたビットマップをセットする.
                this.SetImageInfo(this.touchInfo, drawSImgForAlpha, cutTop - SHADOW_MARGIN, cutLeft - SHADOW_MARGIN_SIDE, width, height);
                // touchInfo and cutInfo get the same bitmap and placement, shifted 14 px up and 7
                // px left of the cut, while shadowInfo stays at the original spot, which gives the
                // lifted look. Width and height leave out the 5 px padding of rc, so DrawImage
                // scales the padded crop into that box.
                this.SetImageInfo(this.cutInfo, drawSImgForAlpha, cutTop - SHADOW_MARGIN, cutLeft - SHADOW_MARGIN_SIDE, width, height);
                this.SetImageInfo(this.shadowInfo, bitmap2, cutTop, cutLeft, width, height);

                // クリア.
                this.baseGrfx.Clear(DEFAULT_BACKGROUND_COLOR);
                // 現在の描画状態を影響の下に合成する.
                this.baseGrfx.DrawImage(drawBitmap, 0, 0);
                // 影を作成する.
                this.baseGrfx.DrawImage(shadowInfo.Img, shadowInfo.Left, shadowInfo.Top, shadowInfo.Width, shadowInfo.Height);
                // 切り抜かれた画像スタイルの情報をセットする.
                this.baseGrfx.DrawImage(touchInfo.Img, touchInfo.Left, touchInfo.Top, touchInfo.Width, touchInfo.Height);
                
                //描画更新.
                this.Refresh();

                bfSImgForGraphics.Dispose();
                drawSImgGraphics.Dispose();
            }
        }

        /// <summary>
        /// イメージの情報を改訂して返却する.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="bitmap"></param>
        /// <param name="top"></param>
        /// <param name="left"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        void SetImageInfo(ImageInfo info, Bitmap bitmap, int top, int left, int width, int height)
        {
            info.Img = bitmap;
            info.Top = top;
            info.Left = left;
            info.Width = width;
            info.Height = height;

            // CenterDist is the half-diagonal and OtherRadian the angle of that diagonal; Radian =
            // OtherRadian - π points from the center to the upper-left corner, so Point1 lands
            // there. Halves use integer division, so an odd size loses half a pixel. Example: left
            // = top = 0, width 100, height 60 give CenterDist (int)58.31 = 58, OtherRadian 0.540,
            // Radian -2.601, CenterPoint (50,30), and Point1 (int)(50 - 49.7) = 0 and (int)(30 -
            // 29.8) = 0.
            info.CenterDist = (int)Math.Sqrt(Math.Pow((height / 2), 2) + Math.Pow((width / 2), 2));
            double cx = (width / 2);
            double cy = (height / 2);
            double radian = Math.Atan2(cy, cx);
            info.Radian = (Math.PI - radian) * (-1);
            info.OtherRadian = radian;
            info.CenterPoint.X = info.Left + (info.Width / 2);
            info.CenterPoint.Y = info.Top + (info.Height / 2);

            // 切り抜いた画面の右上
            info.Point2.X = info.Left + info.Width;
            info.Point2.Y = info.Top;

            // 切り抜いた画像の左下
            info.Point3.X = info.Left;
            info.Point3.Y = info.Top + info.Height;

            // Point1, Point2 and Point3 are upper-left, upper-right and lower-left, the order
            // Graphics.DrawImage expects for a destination parallelogram.
            info.Point1.X = (int)(info.CenterPoint.X + (info.CenterDist * Math.Cos(info.Radian)));
            info.Point1.Y = (int)(info.CenterPoint.Y + (info.CenterDist * Math.Sin(info.Radian)));
        }

        private void TouchMoveImage(TouchEventComponent.TouchEventArgs e)
        {
            // タッチ座標.
            int id = e.Id;
            int x = e.Location.X;
            int y = e.Location.Y;

            // Nothing to transform until CutImage has given touchInfo an image.
            if (touchInfo == null || touchInfo.Img == null)
            {
                return;
            }

            if (x < 0 || x > this.Width || y < 0 || y > this.Height )
            {
                return;
            }
            
            int tpId = 0;
            int tpId2 = 0;

            int tpX = 0;
            int tpY = 0;

            int tpX2 = 0;
            int tpY2 = 0;

            int point1 = 0;
            int point2 = 0;

            int point1Length = 0;
            int point2Length = 0;

            int width = 0;
            int height = 0;
            double tilt = 0;

            // ポイントがかぶっているタッチはダメなのでしなしてる.
            if (!pointDict.ContainsKey(id))
            {
                // 1つ目の指定.
                pointDict.Add(id, new Point(x, y));
            }

            // シングルタッチならもどっておｋ.
            if (pointDict.Count == 1)
            {
                // One finger moves nothing, and with three or more neither branch runs, so only
                // exactly two fingers transform the piece.
                return;
            }
            // マルチタッチのとき.
            else if (pointDict.Count == 2)
            {
                // 現在触った座標の中で.
                int cnt = 0;
                // The first two keys in the dictionary's enumeration become tpId and tpId2; both
                // roles are only used together below.
                foreach (int pointId in pointDict.Keys)
                {
                    if (cnt == 0)
                    {
                        tpId = pointId;
                        tpX = pointDict[pointId].X;
                        tpY = pointDict[pointId].Y;
                    }
                    else if (cnt == 1)
                    {
                        tpId2 = pointId;
                        tpX2 = pointDict[pointId].X;
                        tpY2 = pointDict[pointId].Y;
                    }
                    cnt++;
                }

                // 距離を計算.
                width = tpX - x;
                height = tpY - y;

                point1 = tpX2 - x;
                point2 = tpY2 - y;

                // The incoming point replaces whichever stored point is nearer by Manhattan
                // distance, not the entry for e.Id, and a tie goes to tpId2. Example: stored
                // (100,100) and (300,100) with new point (110,95) give distances 15 and 195, so
                // tpId's point moves.
                point1Length = Math.Abs(width) + Math.Abs(height);
                point2Length = Math.Abs(point1) + Math.Abs(point2);

                if (point1Length < point2Length)
                {
                    pointDict[tpId] = new Point(x, y);
                }
                else
                {
                    pointDict[tpId2] = new Point(x, y);
                }


                // The two fingers become Point2 and Point3, so turning or spreading them turns and
                // stretches the parallelogram the piece is drawn into.
                this.touchInfo.Point2.X = pointDict[tpId2].X;
                this.touchInfo.Point2.Y = pointDict[tpId2].Y;

                this.touchInfo.Point3.X = pointDict[tpId].X;
                this.touchInfo.Point3.Y = pointDict[tpId].Y;

                int cutWidth = 0;
                int cutHeight = 0;

                
                if (touchInfo.Point2.X > touchInfo.Point3.X)
                {
                    cutWidth = touchInfo.Point2.X - touchInfo.Point3.X;
                    touchInfo.CenterPoint.X = (cutWidth / 2) + touchInfo.Point3.X;
                }
                else
                {
                    cutWidth = touchInfo.Point3.X - touchInfo.Point2.X;
                    touchInfo.CenterPoint.X = (cutWidth / 2) + touchInfo.Point2.X;
                }

                if (touchInfo.Point2.Y > touchInfo.Point3.Y)
                {
                    cutHeight = touchInfo.Point2.Y - touchInfo.Point3.Y;
                    touchInfo.CenterPoint.Y = (cutHeight / 2) + touchInfo.Point3.Y;
                }
                else
                {
                    cutHeight = touchInfo.Point3.Y - touchInfo.Point2.Y;
                    touchInfo.CenterPoint.Y = (cutHeight / 2) + touchInfo.Point2.Y;
                }


                // tilt is the angle of the vector from Point2 to the midpoint, half the line
                // between the fingers, and CenterDist is half that line's length. Point1 is the
                // midpoint minus CenterDist times the cosine and sine of Radian + OtherRadian +
                // tilt; only the offset term is negated.
                tilt = Math.Atan2(touchInfo.CenterPoint.Y - touchInfo.Point2.Y, touchInfo.CenterPoint.X - touchInfo.Point2.X);
                touchInfo.CenterDist = (int)Math.Sqrt(Math.Pow((cutWidth / 2), 2) + Math.Pow((cutHeight / 2), 2));
                touchInfo.Point1.X = (int)(touchInfo.CenterPoint.X + (touchInfo.CenterDist * Math.Cos(touchInfo.Radian + (touchInfo.OtherRadian + tilt))) * (-1));
                touchInfo.Point1.Y = (int)(touchInfo.CenterPoint.Y + (touchInfo.CenterDist * Math.Sin(touchInfo.Radian + (touchInfo.OtherRadian + tilt))) * (-1));


                // 描画更新.
                refreshCounter++;
                // Every second two-finger event returns here without drawing. pointDict is already
                // updated and the pre values are not, so the next drawn event sees the combined
                // change.
                if (refreshCounter % REFRESH_TIMEING == 0)
                {
                    return;
                }

                if (refreshCounter > 1000)
                {
                    refreshCounter = 0;
                }


                //　拡大率と回転値の初期化.
                int dx = 0;
                int dy = 0;
                int dd = 0;
                float rotation = 0;

                if (!isMoveInit)
                {
                    isMoveInit = true;
                    // First drawn frame after a reset: initZoom is the ratio of the piece's
                    // half-diagonal to the fingers' half-distance, so scaling the finger
                    // parallelogram by it starts at the piece's size. initTilt reduces to minus
                    // tilt in degrees minus cutInfo.Radian in degrees, since touchTilt = 360 -
                    // (180 + tiltDeg) = 180 - tiltDeg and cutInfoTilt = RadianDeg + 180.
                    initZoom = cutInfo.CenterDist / touchInfo.CenterDist;

                    float cutInfoTilt = (float)(cutInfo.Radian  * 180 / Math.PI) + 180;
                    float touchTilt = (float)(360 - (180 - (tilt * 180 / Math.PI) * -1));

                    initTilt = (cutInfoTilt - touchTilt) * -1;
                    initDistancePoint.X = cutInfo.CenterPoint.X - touchInfo.CenterPoint.X;
                    initDistancePoint.Y = cutInfo.CenterPoint.Y - touchInfo.CenterPoint.Y;
                }
                else
                {
                    // Later frames move the piece's center by the change of the finger midpoint
                    // and add the change in half-distance and tilt to cutInfo.CenterDist and
                    // cutInfo.Radian; the matrix uses only initTilt and initZoom, which stay fixed
                    // until the fingers lift.
                    dx = preCenterPoint.X - touchInfo.CenterPoint.X;
                    dy = preCenterPoint.Y - touchInfo.CenterPoint.Y;
                    cutInfo.CenterPoint.X = cutInfo.CenterPoint.X - dx;
                    cutInfo.CenterPoint.Y = cutInfo.CenterPoint.Y - dy;

                    dd = (int)touchInfo.CenterDist - preDistance;
                    rotation = (float)preTilt - (float)tilt;

                    cutInfo.CenterDist += dd;
                    cutInfo.Radian += rotation;
                }
                /* マルチタッチを実施 */
                // 現在の表示情報をクリア.
                this.baseGrfx.Clear(DEFAULT_BACKGROUND_COLOR);
                // マルチタッチの未調整の座標情報を保持.
                Point[] destPara = { touchInfo.Point1, touchInfo.Point2, touchInfo.Point3 };
                // 拡大行列を初期化.
                this.cutMatrix.Reset();
                // 現在の状態を基準に.
                this.cutMatrix.RotateAt(initTilt, new Point(touchInfo.CenterPoint.X, touchInfo.CenterPoint.Y), System.Drawing.Drawing2D.MatrixOrder.Append);
                
                // 切り抜いた画像の中心座標からの移動座標を元に切り抜いた画像情報を回転させる.
                this.cutMatrix.Translate(touchInfo.CenterPoint.X * (-1), touchInfo.CenterPoint.Y * (-1), System.Drawing.Drawing2D.MatrixOrder.Append);
                // 拡大に合わせてサイズを調整する.
                this.cutMatrix.Scale(initZoom, initZoom, System.Drawing.Drawing2D.MatrixOrder.Append);
                // The matrix, built in Append order, rotates by initTilt about the finger
                // midpoint, moves that midpoint to the origin and scales by initZoom; the last
                // translation places it at cutInfo.CenterPoint, which is clamped into the control
                // first so the piece's center stays in the visible area.
                if (cutInfo.CenterPoint.X < 0)
                {
                    cutInfo.CenterPoint.X = 0;
                }
                else if (cutInfo.CenterPoint.X > Width)
                {
                    cutInfo.CenterPoint.X = Width;
                };

                if (cutInfo.CenterPoint.Y < 0)
                {
                    cutInfo.CenterPoint.Y = 0;
                }
                else if (cutInfo.CenterPoint.Y > Height)
                {
                    cutInfo.CenterPoint.Y = Height;
                }

                // 切り抜いた画像の中心座標を移動座標に移動させる.
                this.cutMatrix.Translate(cutInfo.CenterPoint.X, cutInfo.CenterPoint.Y, System.Drawing.Drawing2D.MatrixOrder.Append);
                        
                // 切り抜いた画像情報の状態を移動行列情報に合わせて調整する.
                this.cutMatrix.TransformPoints(destPara);
                // 合成している色情報を背景として描画する.
                baseGrfx.DrawImage(drawBitmap, 0, 0);
                
                //マルチタッチで移動した画像情報をセットする.
                cutInfo.Point1 = destPara[0];
                cutInfo.Point2 = destPara[1];
                cutInfo.Point3 = destPara[2];

                // The shadow is drawn only while the piece's half-diagonal is under half the
                // control height; larger pieces show without one.
                if (cutInfo.CenterDist < this.Height / 2)
                {
                    // 影も描画タイミングを合わせるために、移動対象とする（DrawAreaの画像情報自体は動かすことはない）.
                    DrawShadow();
                }

                // 移動・変形が完了した画像を描画する.
                this.baseGrfx.DrawImage(cutInfo.Img, destPara);
                this.Refresh();

                // Kept for the next frame's differences; a touch up in magical mode zeroes these
                // and clears isMoveInit.
                this.preCenterPoint.X = touchInfo.CenterPoint.X;
                this.preCenterPoint.Y = touchInfo.CenterPoint.Y;
                this.prePoint2.X = touchInfo.Point2.X;
                this.prePoint2.Y = touchInfo.Point2.Y;
                this.preDistance = (int)touchInfo.CenterDist;
                this.preTilt = tilt;
            }



            return;
        }

        /// <summary>
        /// マジカルペンで囲まれたポイントを保持した上で、ビットマップにペンの色を線を書き込む.
        /// </summary>
        /// <param name="pointX"></param>
        /// <param name="pointY"></param>
        void DrawLine(int pointId, int pointX, int pointY)
        {
            // The line starts from this id's last point; a new id starts at the target itself, so
            // the first call only records the point, because both loops exit at once, and draws
            // nothing.
            int startX = 0;
            int startY = 0;
            if (pointDict.ContainsKey(pointId))
            {
                startX = pointDict[pointId].X;
                startY = pointDict[pointId].Y;
            }
            else
            {
                startX = pointX;
                startY = pointY;
            }

            int endX = pointX;
            int endY = pointY;
            
            int width = endX - startX;
            int height = endY - startY;

            int widthStep = 1;
            int heightStep = 1;

            if (width < 0)
            {
                widthStep = -1;
            }

            if (height < 0)
            {
                heightStep = -1;
            }

            // Integer Bresenham walk: deltas are doubled and each pass steps one pixel on the
            // longer axis, adding a step on the shorter axis when the error is not negative.
            // Example (0,0) to (3,1): doubled deltas 6 and 2, error 2·2 - 6 = -2, steps (1,0),
            // (2,1), (3,1).
            width = Math.Abs(width * 2);
            height = Math.Abs(height * 2);

            if (height > width)
            {
                int error = width * 2 - height;
                while (startY != endY)
                {
                    if (error >= 0)
                    {
                        startX += widthStep;
                        error -= height;
                    }
                    startY += heightStep;
                    error += width;
                    if (isMagicalMode)
                    {
                        // In magical mode each step adds a point to the outline and widens the cut
                        // bounds; the bounds take this call's target point (pointX, pointY), not
                        // the step point.
                        selectAreaPoint.Add(new Point(startX, startY));
                        if (pointY < cutTop)
                        {
                            cutTop = pointY;
                        }
                        if (pointX < cutLeft)
                        {
                            cutLeft = pointX;
                        }
                        if (pointX > cutRight)
                        {
                            cutRight = pointX;
                        }
                        if (pointY > cutBottm)
                        {
                            cutBottm = pointY;
                        }
                    }
                    else
                    {
                        // Outside magical mode each step stamps a random pen bitmap into both
                        // drawBitmap and the screen image, so the stroke is committed as it is
                        // drawn.
                        int index = random.Next(penBitmapList.Count);
                        drawGrfx.DrawImage(penBitmapList[index], startX, startY);
                        baseGrfx.DrawImage(penBitmapList[index], startX, startY);
                    }
                }
            }
            else
            {
                int error = height * 2 - width;
                while (startX != endX)
                {

                    if (error >= 0)
                    {
                        startY += heightStep;
                        error -= width;
                    }
                    startX += widthStep;
                    error += height;
                    if (isMagicalMode)
                    {
                        selectAreaPoint.Add(new Point(startX, startY));
                        if (pointY < cutTop)
                        {
                            cutTop = pointY;
                        }
                        if (pointX < cutLeft)
                        {
                            cutLeft = pointX;
                        }
                        if (pointX > cutRight)
                        {
                            cutRight = pointX;
                        }
                        if (pointY > cutBottm)
                        {
                            cutBottm = pointY;
                        }
                    }
                    else
                    {
                        int index = random.Next(penBitmapList.Count);
                        drawGrfx.DrawImage(penBitmapList[index], startX, startY);
                        baseGrfx.DrawImage(penBitmapList[index], startX, startY);
                    }
                }
            }

            // The target becomes this id's start point for the next call.
            if (pointDict.ContainsKey(pointId))
            {
                pointDict[pointId] = new Point(pointX, pointY);
            }
            else
            {
                pointDict.Add(pointId, new Point(pointX, pointY));
            }

            if (isMagicalMode)
            {
                // In magical mode the screen is rebuilt from drawBitmap on every call and the
                // outline so far is drawn as a closed dotted polygon once it has more than
                // SELECT_PEN_SIZE (5) points.
                this.baseGrfx.Clear(DEFAULT_BACKGROUND_COLOR);
                this.baseGrfx.DrawImage(drawBitmap, 0, 0);
                Point[] destPara = selectAreaPoint.ToArray();
                if (destPara.Length > SELECT_PEN_SIZE)
                {
                    baseGrfx.DrawPolygon(selectPen, destPara);
                }
            }

            // Repaint is throttled through the shared counter.
            ImageRefresh();
        }

        /// <summary>
        /// 画像を再描画する.
        /// </summary>
        void ImageRefresh()
        {
            ImageRefresh(REFRESH_TIMEING);
        }

        /// <summary>
        /// 指定した間隔で画像を再描画する.
        /// </summary>
        /// <param name="timing"></param>
        void ImageRefresh(int timing)
        {
            // Repaints only when the counter is a multiple of timing, then increments it; with
            // REFRESH_TIMEING 2, every other call repaints. The counter restarts at 0 after
            // passing 1000 and is shared with TouchMoveImage's skip test.
            if (refreshCounter % timing == 0)
            {
                this.Refresh();
            }

            if (refreshCounter > 1000)
            {
                refreshCounter = 0;
            }
            refreshCounter++;
        }

        string rn()
        {
            // Returns a carriage return followed by a line feed.
            string returnCode = "" + '\r' + '\n';
            return returnCode;
        }
    }
}
