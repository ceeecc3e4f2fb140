/*
 * Provides a PictureBox-based pen canvas that hosts a Microsoft.Ink InkOverlay over a virtual area
 * of MaxSize, shown from the origin AreaLocation at the scale ZoomFactor. Pen settings live in
 * backing fields and are copied into the overlay's default drawing attributes whenever the overlay
 * exists. InitializeInk creates the overlay at control creation and reapplies the stored settings,
 * and the overlay is disposed with the window handle. Painting fills a back buffer with the
 * background and grid under the same zoom and origin, copies it to the screen, and draws the ink
 * through the renderer whenever the overlay is not redrawing itself. Mouse drag, mouse wheel and
 * touch gestures move and scale the view through Zoom, Scroll and Centering. Finished strokes pass
 * from InkOverlay_Stroke to OnStroke, which by PenMode raises Marking or InkStroke or erases
 * touched strokes, while dragging a selection out raises DropImage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Ink;
using Cursor = System.Windows.Forms.Cursor;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace ZaldeZa.Core
{
    /// <summary>
    /// 手書きキャンバスコントロール
    /// </summary>
    public class InkCanvasControl : PictureBox
    {
        #region イベント

        /// <summary>
        /// 拡大縮小イベントハンドラ
        /// </summary>
        public delegate void ZoomEventHandler(object sender, ZoomEventArgs e);
        /// <summary>
        /// 画面移動イベントハンドラ
        /// </summary>
        public delegate void MovingEventHandler(object sender, MovingEventArgs args);
        /// <summary>
        /// マーキングイベントハンドラ
        /// </summary>
        public delegate void MarkingEventHandler(object sender, MarkingEventArgs args);
        /// <summary>
        /// 画像ドロップイベントハンドラ
        /// </summary>
        public delegate void DropImageEventHandler(object sender, DropImageEventArg e);
        /// <summary>
        /// 描画イベントハンドラ
        /// </summary>
        public delegate void InkStrokeEventHandler(object sender, InkStrokeEventArg e);

        /// <summary>
        /// 拡大縮小イベント
        /// </summary>
        public event ZoomEventHandler ZoomChanged;
        /// <summary>
        /// マーキングイベント
        /// </summary>
        public event MarkingEventHandler Marking;
        /// <summary>
        /// 画面移動イベント
        /// </summary>
        public event MovingEventHandler Moving;
        /// <summary>
        /// 画像ドロップイベント
        /// </summary>
        public event DropImageEventHandler DropImage;
        /// <summary>
        /// 描画イベント
        /// </summary>
        public event InkStrokeEventHandler InkStroke;

        #endregion

        #region 各種定数
        /// <summary>
        /// デフォルト値：倍率
        /// </summary>
        private const float DEFAULT_ZOOM_FACTOR = 1.0f;
        /// <summary>
        /// デフォルト値：最大拡大率
        /// </summary>
        private const float DEFAULT_MAX_ZOOM_FACTOR = 2.0f;
        /// <summary>
        /// デフォルト値：最小拡大率
        /// </summary>
        private const float DEFAULT_MIN_ZOOM_FACTOR = 0.1f;
        /// <summary>
        /// デフォルト値：背景色
        /// </summary>
        private const string DEFAULT_BACK_COLOR = "White";
        /// <summary>
        /// デフォルト値：グリッド色
        /// </summary>
        private const string DEFAULT_GRID_COLOR = "AliceBlue";
        /// <summary>
        /// デフォルト値：マスの間隔
        /// </summary>
        private const int DEFAULT_GRID_SIZE = 25;
        /// <summary>
        /// デフォルト値：最大サイズ
        /// </summary>
        private const string DEFAULT_MAX_SIZE = "6400,6400";
        /// <summary>
        /// デフォルト値：初期表示位置
        /// </summary>
        private const string DEFAULT_AREA_LOCATION = "0,0";
        /// <summary>
        /// デフォルト値：グリッド線のスタイル
        /// </summary>
        private const string DEFAULT_GRID_LINE_STYLE = "Dash";
        /// <summary>
        /// デフォルト値：グリッド線の描画方式
        /// </summary>
        private const string DEFAULT_GRID_STYLE = "Grid";
        /// <summary>
        /// デフォルト値：筆跡をスムージング
        /// </summary>
        private const bool DEFAULT_ANTI_ALIASED = true;
        /// <summary>
        /// デフォルト値：筆跡を補正
        /// </summary>
        private const bool DEFAULT_FIT_TO_CURVE = true;
        /// <summary>
        /// デフォルト値：筆圧を無視
        /// </summary>
        private const bool DEFAULT_IGNORE_PRESSURE = false;
        /// <summary>
        /// デフォルト値：ペンの書き込み方法
        /// </summary>
        private const string DEFAULT_PEN_RASTER_OPERATION = "CopyPen";
        /// <summary>
        /// デフォルト値：ペンの透明度
        /// </summary>
        private const byte DEFAULT_PEN_TRANSPARENCY = 0;
        /// <summary>
        /// デフォルト値：ペンの太さ
        /// </summary>
        private const string DEFAULT_PEN_SIZE = "3,3";
        /// <summary>
        /// デフォルト値：ペンの色
        /// </summary>
        private const string DEFAULT_FORE_COLOR = "Black";
        /// <summary>
        /// デフォルト値：ペンの形状
        /// </summary>
        private const string DEFAULT_PEN_SHAPE = "Ball";
        /// <summary>
        /// デフォルト値：ペンの動作
        /// </summary>
        private const string DEFAULT_PEN_MODE = "Draw";
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InkCanvasControl() {
            // Defaults are parsed through the standard TypeConverters from the same string
            // constants that feed the DefaultValue attributes, so changing a constant changes both
            // the runtime start value and the designer default. Each pen property set below only
            // fills its backing field here, because the overlay is not created until
            // OnCreateControl; InitializeInk copies these fields into it later.
            ColorConverter colorConverter = new ColorConverter();
            SizeConverter sizeConverter = new SizeConverter();
            this.ImageCursor = Cursors.Default;
            this.isImageDraged = false;
            this.BackColor = (Color)colorConverter.ConvertFromString(DEFAULT_BACK_COLOR);
            this.MaxSize = (Size)sizeConverter.ConvertFromString(DEFAULT_MAX_SIZE);
            this.AreaLocation = (Point)new PointConverter().ConvertFromString(DEFAULT_AREA_LOCATION);
            this.GridColor = (Color)colorConverter.ConvertFromString(DEFAULT_GRID_COLOR);
            this.GridSize = DEFAULT_GRID_SIZE;
            this.GridLineStyle = (DashStyle)new EnumConverter(typeof(DashStyle)).ConvertFromString(DEFAULT_GRID_LINE_STYLE);
            this.GridStyle = (GridDrawStyle)new EnumConverter(typeof(GridDrawStyle)).ConvertFromString(DEFAULT_GRID_STYLE);
            this.AntiAliased = DEFAULT_ANTI_ALIASED;
            this.FitToCurve = DEFAULT_FIT_TO_CURVE;
            this.IgnorePressure = DEFAULT_IGNORE_PRESSURE;
            this.PenRasterOperation = (RasterOperation)new EnumConverter(typeof(RasterOperation)).ConvertFromString(DEFAULT_PEN_RASTER_OPERATION);
            this.PenTransparency = DEFAULT_PEN_TRANSPARENCY;
            this.PenSize = (Size)sizeConverter.ConvertFromString(DEFAULT_PEN_SIZE);
            this.ForeColor = (Color)colorConverter.ConvertFromString(DEFAULT_FORE_COLOR);
            this.PenShape = (PenShapeType)new EnumConverter(typeof(PenShapeType)).ConvertFromString(DEFAULT_PEN_SHAPE);
            this.PenCursor = null;
            // SetEditMode does nothing while inkOverlay is null, so this assignment leaves the
            // penMode field at its initializer value, Draw, and InitializeInk applies that field
            // later. A PenMode assigned before the control is created is dropped in the same way.
            this.PenMode = (PenModeType)new EnumConverter(typeof(PenModeType)).ConvertFromString(DEFAULT_PEN_MODE);
            // The bounds are set before ZoomFactor so they are already in place when a later Zoom
            // call clamps against them.
            this.MaxZoomFactor = DEFAULT_MAX_ZOOM_FACTOR;
            this.MinZoomFactor = DEFAULT_MIN_ZOOM_FACTOR;
            // ZoomFactor is assigned directly rather than through Zoom, so no clamping, ink
            // transform or ZoomChanged event happens during construction.
            this.ZoomFactor = DEFAULT_ZOOM_FACTOR;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// 背景色
        /// </summary>
        [DefaultValue(typeof(Color), DEFAULT_BACK_COLOR)]
        [Browsable(true)]
        public new Color BackColor {
            // The redeclaration adds the designer attributes; reads and writes pass straight to
            // the base PictureBox, and OnPaint clears its buffer with this color.
            set {
                base.BackColor = value;
            }
            get {
                return base.BackColor;
            }
        }
        /// <summary>
        /// 制御倍率
        /// </summary>
        [DefaultValue(DEFAULT_ZOOM_FACTOR)]
        [Browsable(true)]
        public float ZoomFactor { get; private set; }
        /// <summary>
        /// 最大拡大率
        /// </summary>
        [DefaultValue(DEFAULT_MAX_ZOOM_FACTOR)]
        [Browsable(true)]
        public float MaxZoomFactor { set; get; }
        /// <summary>
        /// 最小拡大率
        /// </summary>
        [DefaultValue(DEFAULT_MIN_ZOOM_FACTOR)]
        [Browsable(true)]
        public float MinZoomFactor { set; get; }
        /// <summary>
        /// 筆跡をスムージング
        /// </summary>
        [DefaultValue(DEFAULT_ANTI_ALIASED)]
        [Browsable(true)]
        public bool AntiAliased {
	        get {
                return this.antiAliased;
	        }
	        set {
		        this.antiAliased = value;
                // Each pen setting keeps its value in a backing field and copies it into the
                // overlay's DefaultDrawingAttributes only when the overlay exists. Before
                // creation, or after the handle is destroyed, only the field changes, and
                // InitializeInk applies it later. The attributes affect strokes drawn after the
                // change.
                if (this.inkOverlay != null) {
                    this.inkOverlay.DefaultDrawingAttributes.AntiAliased = this.antiAliased;
                }
	        }
        }
        /// <summary>
        /// 筆跡を補正
        /// </summary>
        [DefaultValue(DEFAULT_FIT_TO_CURVE)]
        [Browsable(true)]
        public bool FitToCurve {
            get {
                return this.fitToCurve;
            }
            set {
                this.fitToCurve = value;
                if (this.inkOverlay != null) {
                    this.inkOverlay.DefaultDrawingAttributes.FitToCurve = this.fitToCurve;
                }
            }
        }
        /// <summary>
        /// 筆圧を無視
        /// </summary>
        [DefaultValue(DEFAULT_IGNORE_PRESSURE)]
        [Browsable(true)]
        public bool IgnorePressure {
            get {
                return this.ignorePressure;
            }
            set {
                this.ignorePressure = value;
                if (this.inkOverlay != null) {
                    this.inkOverlay.DefaultDrawingAttributes.IgnorePressure = this.ignorePressure;
                }
            }
        }
        /// <summary>
        /// ペンの書き込み方法
        /// </summary>
        [DefaultValue(typeof(RasterOperation), DEFAULT_PEN_RASTER_OPERATION)]
        [Browsable(true)]
        public RasterOperation PenRasterOperation {
            get {
                return this.penRasterOperation;
            }
            set {
                this.penRasterOperation = value;
                if (this.inkOverlay != null) {
                    // The local RasterOperation enum is converted by numeric cast, so each of its
                    // member values must equal the Microsoft.Ink member with the same meaning.
                    this.inkOverlay.DefaultDrawingAttributes.RasterOperation = (Microsoft.Ink.RasterOperation)this.penRasterOperation;
                }
            }
        }
        /// <summary>
        /// ペンの透明度
        /// </summary>
        [DefaultValue(DEFAULT_PEN_TRANSPARENCY)]
        [Browsable(true)]
        public byte PenTransparency {
            get {
                return this.penTransparency;
            }
            set {
                this.penTransparency = value;
                if (this.inkOverlay != null) {
                    this.inkOverlay.DefaultDrawingAttributes.Transparency = this.penTransparency;
                }
            }
        }
        /// <summary>
        /// ペンの太さ
        /// </summary>
        [DefaultValue(typeof(Size), DEFAULT_PEN_SIZE)]
        [Browsable(true)]
        public Size PenSize {
            get {
                return this.penSize;
            }
            set {
                this.penSize = value;
                if (this.inkOverlay != null) {
                    // Height and Width of the drawing attributes come from the Size separately, so
                    // a Size of 3,6 gives a pen 3 wide and 6 high. Erase mode takes only Width as
                    // the eraser width.
                    this.inkOverlay.DefaultDrawingAttributes.Height = this.penSize.Height;
                    this.inkOverlay.DefaultDrawingAttributes.Width = this.penSize.Width;
                }
            }
        }
        /// <summary>
        /// ペンの色
        /// </summary>
        [DefaultValue(typeof(Color), DEFAULT_FORE_COLOR)]
        [Browsable(true)]
        public new Color ForeColor {
            get {
                return this.foreColor;
            }
            set {
                this.foreColor = value;
                if (this.inkOverlay != null) {
                    this.inkOverlay.DefaultDrawingAttributes.Color = this.foreColor;
                }
            }
        }
        /// <summary>
        /// ペンの形
        /// </summary>
        [DefaultValue(typeof(PenShapeType), DEFAULT_PEN_SHAPE)]
        [Browsable(true)]
        public PenShapeType PenShape {
            get {
                return this.penShape;
            }
            set {
                this.penShape = value;
                if (this.inkOverlay != null) {
                    // PenShapeType is cast by number to PenTip, so Ball (0) and Rectangle (1) must
                    // keep the values of the library's tips with the same names.
                    this.inkOverlay.DefaultDrawingAttributes.PenTip = (PenTip)this.penShape;
                }
            }
        }
        /// <summary>
        /// ペンのカーソル
        /// </summary>
        [DefaultValue(null)]
        [Browsable(true)]
        public Cursor PenCursor {
            get {
                return this.penCursor;
            }
            set {
                this.penCursor = value;
                if (this.inkOverlay != null) {
                    this.inkOverlay.Cursor = penCursor;
                }
            }
        }
        /// <summary>
        /// グリッドの色
        /// </summary>
        [DefaultValue(typeof(Color), DEFAULT_GRID_COLOR)]
        [Browsable(true)]
        public Color GridColor { set; get; }
        /// <summary>
        /// グリッドのマスの間隔
        /// </summary>
        [DefaultValue(DEFAULT_GRID_SIZE)]
        [Browsable(true)]
        public int GridSize { set; get; }
        /// <summary>
        /// グリッド線のスタイル
        /// </summary>
        [DefaultValue(typeof(DashStyle), DEFAULT_GRID_LINE_STYLE)]
        [Browsable(true)]
        public DashStyle GridLineStyle { set; get; }
        /// <summary>
        /// グリッド線の描画方法
        /// </summary>
        [DefaultValue(typeof(GridDrawStyle), DEFAULT_GRID_STYLE)]
        [Browsable(true)]
        public GridDrawStyle GridStyle { set; get; }
        /// <summary>
        /// ペンの動作
        /// </summary>
        [DefaultValue(typeof(PenModeType), DEFAULT_PEN_MODE)]
        [Browsable(true)]
        public PenModeType PenMode {
            get {
                return this.penMode;
            }
            set {
                // The setter goes through SetEditMode, which records the new mode only when the
                // overlay exists. Before creation, reading PenMode right after setting it
                // therefore returns the previous value.
                SetEditMode(value);
            }
        }
        /// <summary>
        /// 最大サイズ
        /// </summary>
        [DefaultValue(typeof(Size), DEFAULT_MAX_SIZE)]
        [Browsable(true)]
        public Size MaxSize { get; set; }
        /// <summary>
        /// 設定した最大エリアのうち、表示エリアの開始座標
        /// </summary>
        public Point AreaLocation { get; set; }
        /// <summary>
        /// ジェスチャ操作の実行可
        /// </summary>
        [Browsable(false)]
        public bool GestureEnable {
            get {
                return this.gestureEnable;
            }
            set {
                // Gesture handling and ink collection exclude each other: turning gestures on
                // disables collection, and turning them off enables it again. Before the overlay
                // exists, or in the designer, only the field changes, and InitializeInk reads it
                // when collection starts.
                this.gestureEnable = value;
                if ((this.inkOverlay != null) && !this.DesignMode) {
                    if (this.gestureEnable) {
                        this.InkEnabled = false;
                    } else {
                        this.InkEnabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// 描画有効
        /// </summary>
        public bool InkEnabled {
            get {
                // Returns false when there is no overlay or the control is disposed, so callers
                // can poll this without checking either condition.
                if (this.inkOverlay == null) {
                    return false;
                } else if (IsDisposed) {
                    return false;
                }
                return this.inkOverlay.Enabled;
            }
            set {
                if (IsDisposed) {
                    return;
                }
                // Writes are skipped in the designer and before the window handle exists. If the
                // overlay throws on Enabled, InitializeInk builds a fresh overlay from the stored
                // settings and the write is repeated once on it; a second failure propagates to
                // the caller.
                try {
                    if (!this.DesignMode && this.IsHandleCreated) {
                        this.inkOverlay.Enabled = value;
                    }
                } catch (System.Exception) {
                    // まれにクラスを作ったあとにハンドルが作られてないまま
                    // Enabledにアクセスすると例外エラーになるので
                    // その時はInkを再度初期化する
                    InitializeInk();
                    // 有効化を再度実行
                    this.inkOverlay.Enabled = value;
                }
            }
        }
        /// <summary>
        /// 画像のカーソル
        /// </summary>
        public Cursor ImageCursor { get; set; }
        /// <summary>
        /// ストローク数
        /// </summary>
        public int StrokeCount {
            get {
                // Reads the overlay directly, so it needs the overlay that OnCreateControl creates
                // and OnHandleDestroyed has not yet disposed; outside that window inkOverlay is
                // null.
                return this.inkOverlay.Ink.Strokes.Count;
            }
        }
        #endregion

        #region 公開メソッド

        /// <summary>
        /// 指定座標にスクロール
        /// </summary>
        /// <param name="x">x軸</param>
        /// <param name="y">y軸</param>
        public void Scroll(int x, int y) {
            int moveX;
            int moveY;
            // x and y are screen-pixel deltas, and dividing by ZoomFactor turns them into canvas
            // units before they are added to the origin. The cast truncates toward zero: at zoom
            // 2.0 a 1-pixel delta moves nothing, while at zoom 0.5 a 10-pixel delta moves the
            // origin 20 units.
            moveX = this.AreaLocation.X + (int)(x * (1 / ZoomFactor));
            moveY = this.AreaLocation.Y + (int)(y * (1 / ZoomFactor));
    
            // The origin is limited so that the visible extent, Width / ZoomFactor canvas units,
            // ends at or before MaxSize. With MaxSize.Width 6400, Width 800 and zoom 0.5, the
            // largest X is 6400 - 1600 = 4800. The lower bound is applied after the upper one, so
            // when the visible extent is larger than MaxSize the origin ends at 0.
            if (moveX > MaxSize.Width - (int)(this.Width * (1 / ZoomFactor))) {
                moveX = this.MaxSize.Width - (int)(this.Width * (1 / ZoomFactor));
            }
            if (moveX < 0) {
                moveX = 0;
            }
            if (moveY > MaxSize.Height - (int)(this.Height * (1 / ZoomFactor))) {
                moveY = MaxSize.Height - (int)(this.Height * (1 / ZoomFactor));
            }
            if (moveY < 0) {
                moveY = 0;
            }

            // The transform update and repaint run only when clamping still left a real change, so
            // dragging against an edge does not repaint on every move.
            if (this.AreaLocation.X != moveX || this.AreaLocation.Y != moveY) {
                this.AreaLocation = new Point(moveX, moveY);
                InkTransform(null);
                this.Refresh();
            }
            // Moving is raised on every call, even when the origin did not change, and it carries
            // the clamped origin rather than the requested delta.
            if (Moving != null) {
                Moving(this, new MovingEventArgs(new Point(moveX, moveY)));
            }
        }
        /// <summary>
        /// 表示エリアの開始座標を指定してスクロール
        /// </summary>
        /// <param name="point">画像上の座標</param>
        public void MoveView(Point point) {
            // Unlike Scroll, this takes the point without clamping and does not call InkTransform.
            // The ink follows the new origin because OnPaint rebuilds the view transform whenever
            // the overlay is not redrawing itself.
            this.AreaLocation = point;
            this.Refresh();
        }
        /// <summary>
        /// センターとなる画像上の座標と、画面上の座標を指定してスクロール
        /// </summary>
        /// <param name="centerPoint">画像上の座標</param>
        /// <param name="screenPoint">画面上の座標</param>
        public void Centering(Point centerPoint, Point screenPoint) {
            // Solves for the origin that puts the canvas point centerPoint under the screen point
            // screenPoint: origin = centerPoint - screenPoint / ZoomFactor. For example,
            // centerPoint (1000,500), screenPoint (200,100) and zoom 2.0 give (900,450). The
            // result is then clamped to bounds like those in Scroll.
            int moveX = centerPoint.X - (int)(screenPoint.X / ZoomFactor);
            int moveY = centerPoint.Y - (int)(screenPoint.Y / ZoomFactor);

            if (moveX >= MaxSize.Width - (int)(this.Width / ZoomFactor)) {
                moveX = MaxSize.Width - (int)(this.Width / ZoomFactor);
            }
            if (moveX < 0) {
                moveX = 0;
            }
            if (moveY > MaxSize.Height - (int)(this.Height / ZoomFactor)) {
                moveY = MaxSize.Height - (int)(this.Height / ZoomFactor);
            }
            if (moveY < 0) {
                moveY = 0;
            }
            // Only AreaLocation is updated here. Callers repaint afterwards, and the ink view
            // follows on the next paint or the next InkTransform call.
            AreaLocation = new Point(moveX, moveY);

        }
        /// <summary>
        /// 表示のリセット
        /// </summary>
        public void Reset() {
            // Zoom(DEFAULT_ZOOM_FACTOR) also rebuilds the ink transform and raises ZoomChanged with the last stored
            // zoomCenterPoint.
            this.inkOverlay.Ink.DeleteStrokes();
            // Needs a live overlay, because strokes are deleted first. The origin is reset before
            // Zoom so that the ink transform Zoom builds already uses (0,0).
            this.AreaLocation = new Point(0, 0);
            this.Zoom(DEFAULT_ZOOM_FACTOR);

            this.Refresh();
        }
        /// <summary>
        /// 指定した位置から、指定した割合でストロークを分割して返す
        /// </summary>
        /// <param name="percent">分割割合（小さいほど細かく分割してある）</param>
        /// <returns>行毎に分けたストローク</returns>
        public List<InkStrokesInfo> GetLineStrokes(float percent) {
            // Walks the canvas in horizontal bands GridSize high, from 0 up to MaxSize.Height.
            // Each band's corners are taken as control pixels, from the left edge to Width, and
            // converted to ink space with the current view transform. A band is hit-tested only if
            // it overlaps the bounding box of all strokes, and each such band yields an entry; the
            // entry is empty when no stroke has at least percent of itself inside. A stroke can
            // appear in several entries when percent is low enough for it to qualify in more than
            // one band.
            List<InkStrokesInfo> list = new List<InkStrokesInfo>();
            Graphics graphics = Graphics.FromHwnd(this.Handle);
            Point start;
            Point end;
            Rectangle rect;
            for (int offsetY = 0; offsetY < MaxSize.Height; offsetY += GridSize) {
                start = new Point(0, offsetY);
                end = new Point(this.Width, offsetY + GridSize);
                inkOverlay.Renderer.PixelToInkSpace(graphics, ref start);
                inkOverlay.Renderer.PixelToInkSpace(graphics, ref end);
                rect = new Rectangle(start.X, start.Y, end.X - start.X, end.Y - start.Y);

                Rectangle boundingBox = inkOverlay.Ink.Strokes.GetBoundingBox();
                if (boundingBox.IntersectsWith(rect)) {
                    Strokes strokes = inkOverlay.Ink.HitTest(rect, percent);
                    list.Add(new InkStrokesInfo(strokes));
                }
            }
            graphics.Dispose();
            return list;
        }
        /// <summary>
        /// ストロークをすべて取得
        /// </summary>
        public InkStrokesInfo GetStrokes() {
            return new InkStrokesInfo(inkOverlay.Ink.Strokes);
        }
        /// <summary>
        /// 指定した範囲に含まれるストロークを返す
        /// </summary>
        /// <param name="rect">画面上の範囲</param>
        /// <param name="percent">範囲内に含まれる割合</param>
        /// <returns>範囲内のストローク</returns>
        public InkStrokesInfo GetStrokes(Rectangle rect, float percent) {
            // rect is in control pixels. Its top-left and bottom-right corners are converted
            // separately and a rectangle is rebuilt from them in ink space, so the current zoom
            // and origin are taken into account.
            Point start = rect.Location;
            Point end = new Point(rect.Location.X + rect.Width, rect.Location.Y + rect.Height);
            Graphics graphics = Graphics.FromHwnd(Handle);
            inkOverlay.Renderer.PixelToInkSpace(graphics, ref start);
            inkOverlay.Renderer.PixelToInkSpace(graphics, ref end);
            graphics.Dispose();
            Rectangle rect2 = new Rectangle(start, new Size(end.X - start.X, end.Y - start.Y));
            Strokes strokes;
            // percent is the share of each stroke, from 0 to 100, that must lie inside the
            // rectangle for the stroke to be returned.
            strokes = inkOverlay.Ink.HitTest(rect2, percent);
            return new InkStrokesInfo(strokes);
        }

        /// <summary>
        /// 選択している領域の画像を切り取ります。
        /// </summary>
        /// <returns>選択領域のストロークをバイナリデータにして返します</returns>
        public InkImage CutSelectedImage() {
            // The copy is taken before the deletion, so the returned image still holds the strokes
            // that are removed from the canvas.
            InkImage data = GetSelectedImage();
            this.inkOverlay.Ink.DeleteStrokes(this.inkOverlay.Selection);
            this.Refresh();
            return data;
        }
        /// <summary>
        /// 選択している領域の画像を取得します。
        /// </summary>
        /// <returns>選択領域のストロークをバイナリデータにして返します</returns>
        public InkImage GetSelectedImage() {
            // Returns null when nothing is selected, so callers of this method and of
            // CutSelectedImage must handle a null image.
            if (this.inkOverlay.Selection == null || this.inkOverlay.Selection.Count <= 0) {
                return null;
            }

            // A temporary InkPicture supplies a separate Ink object so that the selection can be
            // saved on its own. Each stroke is rebuilt from its points, its drawing attributes and
            // every extended property, and the temporary control is disposed after saving.
            InkPicture picture = new InkPicture();
            Stroke original;
            Stroke newStroke;
            foreach (Stroke item in this.inkOverlay.Selection) {
                original = item;
                newStroke = picture.Ink.CreateStroke(original.GetPoints());
                newStroke.DrawingAttributes = original.DrawingAttributes;
                foreach (ExtendedProperty item2 in original.ExtendedProperties) {
                    newStroke.ExtendedProperties.Add(item2.Id, item2.Data);
                }
                picture.Ink.Strokes.Add(newStroke);
            }
            // PersistenceFormat.Gif produces a GIF image with the ink data embedded, which
            // Ink.Load in LoadInk can read back.
            var result = new InkImage(picture.Ink.Save(PersistenceFormat.Gif));

            picture.Dispose();
            return result;
        }
        /// <summary>
        /// 画像を切り取ります。
        /// </summary>
        /// <returns>ストロークをバイナリデータにして返します</returns>
        public InkImage CutImage() {
            // Same order as CutSelectedImage but for every stroke: copy first, then clear the
            // canvas and repaint.
            InkImage data = GetImage();
            this.inkOverlay.Ink.DeleteStrokes();
            this.Refresh();
            return data;
        }
        /// <summary>
        /// 画像を取得します。
        /// </summary>
        /// <returns>ストロークをバイナリデータにして返します</returns>
        public InkImage GetImage() {
            // With no strokes the temporary Ink is empty, and it is still saved, so an InkImage is
            // returned even then.
            InkPicture picture = new InkPicture();
            Stroke original;
            Stroke newStroke;
            foreach (Stroke item in this.inkOverlay.Ink.Strokes) {
                original = item;
                newStroke = picture.Ink.CreateStroke(original.GetPoints());
                newStroke.DrawingAttributes = original.DrawingAttributes;
                foreach (ExtendedProperty item2 in original.ExtendedProperties) {
                    newStroke.ExtendedProperties.Add(item2.Id, item2.Data);
                }
                picture.Ink.Strokes.Add(newStroke);
            }
            var result = new InkImage(picture.Ink.Save(PersistenceFormat.Gif));
            picture.Dispose();
            return result;
        }
        /// <summary>
        /// 画像を拡大縮小します
        /// </summary>
        /// <param name="zoom">倍率</param>
        public void Zoom(float zoom) {
            // 小さすぎる場合
            if (zoom < MinZoomFactor) {
                // The requested factor is clamped to [MinZoomFactor, MaxZoomFactor]. With the
                // defaults 0.1 and 2.0, Zoom(2.3) sets 2.0 and Zoom(0.05) sets 0.1.
                ZoomFactor = MinZoomFactor;
            } else if (zoom > MaxZoomFactor) {
                // 大きすぎる場合
                ZoomFactor = MaxZoomFactor;
            } else {
                // それ以外
                ZoomFactor = zoom;
            }
            // InkTransform(null) returns at once while AutoRedraw is off and leaves the ink
            // transform to the next paint. It applies the matrix immediately only while AutoRedraw
            // is on, as in Select mode.
            InkTransform(null);
            // ZoomChanged is raised even when the clamped value equals the previous one. Its
            // center is the stored zoomCenterPoint from an earlier wheel or gesture, not a value
            // derived from the zoom argument.
            if (ZoomChanged != null) {
                ZoomChanged(this, new ZoomEventArgs(zoomCenterPoint, ZoomFactor));
            }
        }
        /// <summary>
        /// 手書きデータをファイルに保存
        /// </summary>
        /// <param name="path">ファイル名</param>
        /// <returns>保存したサイズ</returns>
        public int SaveInk(string path)
        {
            // Returns the number of bytes written, or 0 when the canvas has no strokes. In that
            // case nothing is written and any existing file at path is left unchanged.
            int size = 0;

            if (inkOverlay.Ink.Strokes.Count > 0)
            {
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }

                byte[] data = GetGifData();

                System.IO.FileStream fs = null;
                fs = new System.IO.FileStream(path,
                    System.IO.FileMode.Create,
                    System.IO.FileAccess.Write,
                    System.IO.FileShare.None);

                fs.Write(data, 0, data.Length);
                size = data.Length;
                fs.Close();
            }

            return size;
        }
        /// <summary>
        /// GIFデータを取得
        /// </summary>
        /// <returns>GIFデータ</returns>
        public byte[] GetGifData()
        {
            // Saves the live Ink in the GIF persistence format, which is the format SaveInk writes
            // and LoadInk reads.
            return inkOverlay.Ink.Save(PersistenceFormat.Gif);
        }
        /// <summary>
        /// 手書きデータをファイルから取得
        /// </summary>
        /// <param name="path">読み込むファイル</param>
        public void LoadInk(string path)
        {
			// A null or empty path does nothing. The whole file is read into memory, and then the
			// overlay gets a new Ink object. The overlay accepts a new Ink only while collection
			// is off, which is why collection is disabled and re-enabled around the assignment.
			if (path != null && path != "") {
			    System.IO.FileStream fs = null;
			    fs = new System.IO.FileStream(path,
			        System.IO.FileMode.Open,
			        System.IO.FileAccess.Read,
			        System.IO.FileShare.Read);

			    byte[] data = new byte[fs.Length];

			    fs.Read(data, 0, data.Length);
			    fs.Close();

			    // インクを初期化
			    InkEnabled = false;
			    inkOverlay.Ink = new Ink();
			    InkEnabled = true;
			    // 表示
			    inkOverlay.Ink.Load(data);
			    // The loaded strokes replace everything that was on the canvas, because the
			    // previous Ink object is no longer attached to the overlay.
			    Refresh();
			}
        }
        /// <summary>
        /// 指定された範囲とストロークが交差しているかチェック
        /// </summary>
        /// <param name="rect">画面上の範囲</param>
        /// <param name="stroke">ストローク</param>
        /// <returns>交差していればtrue</returns>
        public bool Contents(Rectangle rect, InkStrokeInfo stroke)
        {
            // Tests the converted rectangle against the stroke's bounding box, not against its
            // path, so a stroke whose box touches the area counts even when none of its line lies
            // inside.
            Point start = rect.Location;
            Point end = new Point(rect.X + rect.Width, rect.Y + rect.Height);

            Graphics graphics = Graphics.FromHwnd(this.Handle);
            inkOverlay.Renderer.PixelToInkSpace(graphics, ref start);
            inkOverlay.Renderer.PixelToInkSpace(graphics, ref end);
            graphics.Dispose();
            Rectangle rect2 = new Rectangle(start, new Size(end.X - start.X, end.Y - start.Y));
            return rect2.IntersectsWith(stroke.Stroke.GetBoundingBox());
        }
        /// <summary>
        /// 座標をInk用に変換
        /// </summary>
        /// <param name="pixelPoint">座標</param>
        public void ConvertToInkSpace(ref Point pixelPoint) {
            // Converts the point in place through the renderer, so the result reflects the view
            // transform currently set on it.
            Graphics graphics = Graphics.FromHwnd(this.Handle);
            inkOverlay.Renderer.PixelToInkSpace(graphics, ref pixelPoint);
            graphics.Dispose();
        }
        #endregion

        #region イベント

        /// <summary>
        /// 窓ハンドルの生成終了
        /// </summary>
        protected override void OnCreateControl()
        {
            // A MaxSize dimension of 0 or less falls back to the control's size at creation; for
            // example, MaxSize (0,6400) on an 800-wide control becomes (800,6400).
            int maxWidth = this.Width;
            int maxHeight = this.Height;
            //最大サイズ
            if (this.MaxSize.Width > 0) {
                maxWidth = MaxSize.Width;
            }
            if (this.MaxSize.Height > 0) {
                maxHeight = MaxSize.Height;
            }
            MaxSize = new Size(maxWidth, maxHeight);

            // Ink and touch input are set up only at runtime; in the designer the control paints
            // through the base PictureBox.
            if (!DesignMode) {
                InitializeInk();
                // The touch component runs in gesture mode with flicks off, and its pan, zoom and
                // two-finger-tap events drive the view. It receives window messages through
                // WndProc only while GestureEnable is set.
                touchEvent = new TouchEventComponent(this);
                touchEvent.Mode = TouchEventComponent.TouchMode.Gesture;
                touchEvent.IsFlickEnable = false;
                // パン
                touchEvent.GesturePan += new EventHandler<TouchEventComponent.GestureEventArgs>(TouchEvent_GesturePan);
                // ズーム開始
                touchEvent.GestureZoomBegin += new EventHandler<TouchEventComponent.GestureEventArgs>(TouchEvent_GestureZoomBegin);
                // ズーム
                touchEvent.GestureZoom += new EventHandler<TouchEventComponent.GestureEventArgs>(TouchEvent_GestureZoom);
                // 2Fタップ
                touchEvent.GestureTwoFingerTap += new EventHandler<TouchEventComponent.GestureEventArgs>(TouchEvent_GestureTwoFingerTap);

                // The wheel handler is attached to the parent only if a parent is present when the
                // control is created; a parent assigned later is not hooked.
                if (this.Parent != null) {
                    // マウスホイール
                    this.Parent.MouseWheel += new MouseEventHandler(Parent_MouseWheel);
                }
            }
            base.OnCreateControl();
        }
        /// <summary>
        /// 画像の移動終了
        /// </summary>
        private void InkOverlay_SelectionMoved(object sender, InkOverlaySelectionMovedEventArgs e) {
            // 移動後の境界ボックス
            Rectangle newSelectionRect = inkOverlay.Selection.GetBoundingBox();
            // Runs after the overlay has moved the selection. newSelectionRect is in ink space and
            // the event's old rectangle is too, so subtracting the two undoes the move.
            bool cancel = false;
            this.isImageDraged = false;
            // ドロップイベント
            if (DropImage != null) {
                // The selection's new top-left is converted to control pixels and then to form
                // client coordinates, and dragPoint adds back the pointer's offset inside the
                // selection. Example: that point maps to screen (350,240), and the form's client
                // origin is at screen (100,80), which gives (250,160); with dragPoint (10,5) the
                // result is (260,165). FindForm must return a form here.
                Graphics graphics = Graphics.FromHwnd(Handle);
                Point point = newSelectionRect.Location;
                inkOverlay.Renderer.InkSpaceToPixel(graphics, ref point);
                graphics.Dispose();

                Form form = this.FindForm();

                Point formPoint = form.PointToScreen(Point.Empty);
                Point controlPoint = this.PointToScreen(point);

                point = new Point(
                    controlPoint.X - formPoint.X + this.dragPoint.X,
                    controlPoint.Y - formPoint.Y + this.dragPoint.Y);
                // The image is built from the selection at its new position, before any strokes
                // are deleted.
                InkImage img = GetSelectedImage();
                DropImageEventArg arg = new DropImageEventArg(img, point);
                DropImage(this, arg);
                // A handler refuses the drop by setting Cancel. Otherwise the drop counts as
                // accepted, including when no handler is attached.
                cancel = arg.Cancel;
            }
            // 拒否時
            if (cancel) {
                // もとの位置に戻す
                inkOverlay.Selection.Move(
                    e.OldSelectionBoundingRect.X - newSelectionRect.X, e.OldSelectionBoundingRect.Y - newSelectionRect.Y);
                // AutoRedraw is switched off for this repaint so that OnPaint draws the moved-back
                // strokes itself through the renderer with the current view transform. It is then
                // switched on again.
                inkOverlay.AutoRedraw = false;
                this.Refresh();
                inkOverlay.AutoRedraw = true;
            } else {
                // 古い選択領域を削除
                this.inkOverlay.Ink.DeleteStrokes(
                    this.inkOverlay.Selection);
                // An accepted drop removes the dragged strokes from this canvas; the handler has
                // already received them as an image.
                this.Refresh();
            }
            // The form cursor swapped in during SelectionMoving is restored once, and the saved
            // value is cleared so that the next drag saves it again.
            if (this.preCursor != null) {
                FindForm().Cursor = this.preCursor;
                this.preCursor = null;
            }
        }
        /// <summary>
        /// 画像の移動中
        /// </summary>
        private void InkOverlay_SelectionMoving(object sender, InkOverlaySelectionMovingEventArgs e) {
            Form form = this.FindForm();
            // On the first moving event of a drag, dragPoint records the pointer's pixel offset
            // from the selection's top-left, using the left-button position saved by OnMouseDown.
            // For example, a press at (60,45) over a selection whose top-left is (50,40) gives
            // (10,5). isImageDraged stops later events of the same drag from recomputing it until
            // SelectionMoved clears it.
            if (!this.isImageDraged) {
                var point = inkOverlay.Selection.GetBoundingBox().Location;
                var graphics = Graphics.FromHwnd(Handle);
                inkOverlay.Renderer.InkSpaceToPixel(graphics, ref point);
                graphics.Dispose();
                this.dragPoint = new Point(this.preMouseDownPoint.X - point.X, this.preMouseDownPoint.Y - point.Y);
                this.isImageDraged = true;
            }
            // The form cursor is swapped for ImageCursor once per drag. A non-null preCursor marks
            // a swap that SelectionMoved still has to undo; FindForm must not be null here.
            if (this.preCursor == null) {
                // カーソルを変更
                this.preCursor = form.Cursor;
                form.Cursor = ImageCursor;
            }
        }

        /// <summary>
        /// サイズ変更
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnResize(System.EventArgs e) {
            // The back buffer is rebuilt to match the client size after the old bitmap is
            // disposed. A zero width or height leaves it null, so OnPaint falls back to base
            // painting.
            if (bufferImage != null) {
                bufferImage.Dispose();
                bufferImage = null;
            }
            if (this.Width > 0 && this.Height > 0) {
                bufferImage = new System.Drawing.Bitmap(this.Width, this.Height);
            }
            base.OnResize(e);
        }

        /// <summary>
        /// 窓ハンドルを破棄
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e) {
            // At runtime the overlay is disabled and disposed with the window handle, and the
            // field is set to null. The property setters and InkEnabled check for that null, while
            // methods that use inkOverlay without a check need it to still exist.
            if (!DesignMode) {
                InkEnabled = false;
                inkOverlay.Dispose();
                inkOverlay = null;
            }
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// 描画メソッド
        /// </summary>
        /// <param name="pe">イベント</param>
        protected override void OnPaint(PaintEventArgs pe) {
            // In the designer, without a handle, or without a back buffer, painting is left to the
            // PictureBox.
            if (DesignMode || !IsHandleCreated || bufferImage == null) {
                base.OnPaint(pe);
                return;
            }

            Pen gridPen = new Pen(GridColor);
            gridPen.DashStyle = GridLineStyle;
            Graphics bufferedGraphics = Graphics.FromImage(bufferImage);
            // 画面クリア
            bufferedGraphics.Clear(BackColor);
            // The grid is drawn under the same mapping as the ink. Each Graphics transform call
            // prepends, so a canvas point p lands at (p - AreaLocation) * ZoomFactor on screen.
            bufferedGraphics.ScaleTransform(ZoomFactor, ZoomFactor);
            // バッファ上に線を引く
            bufferedGraphics.TranslateTransform(-AreaLocation.X, -AreaLocation.Y);

            // 開始線
            int startX = (AreaLocation.X / GridSize) * GridSize;
            // Grid lines cover the visible part of the canvas, widened to whole cells. The start
            // rounds the origin down to a multiple of GridSize, and the end truncates the visible
            // far edge and adds one cell. With AreaLocation.X 130, GridSize 25, Width 800 and zoom
            // 2.0: startX = 125, the far edge is 130 + 400 = 530, 530 / 25 truncates to 21, and
            // endX = 22 * 25 = 550. GridSize must be above zero for these divisions and for the
            // loop steps.
            int endX = ((int)((AreaLocation.X + this.Width * (1 / ZoomFactor)) / GridSize) + 1) * GridSize;
            int startY = (AreaLocation.Y / GridSize) * GridSize;
            int endY = ((int)((AreaLocation.Y + this.Height * (1 / ZoomFactor)) / GridSize) + 1) * GridSize;

            // Lines are cut off at the canvas edge given by MaxSize.
            if (endX > MaxSize.Width) {
                endX = MaxSize.Width;
            }
            if (endY > MaxSize.Height) {
                endY = MaxSize.Height;
            }

            // グリッドを引く
            if (GridStyle == GridDrawStyle.Grid) {
                // Vertical lines are drawn only for Grid, and horizontal lines for RowLine and
                // Grid. None, and its alias Clear, draws no lines and leaves just the background.
                for (int offsetX = startX; offsetX <= endX; offsetX += GridSize) {
                    bufferedGraphics.DrawLine(gridPen, new Point(offsetX, startY), new Point(offsetX, endY));
                }
            }
            if (GridStyle == GridDrawStyle.RowLine || GridStyle == GridDrawStyle.Grid) {
                for (int offsetY = startY; offsetY <= endY; offsetY += GridSize) {

                    bufferedGraphics.DrawLine(gridPen, new Point(startX, offsetY), new Point(endX, offsetY));

                }
            }

            // The buffer is already in screen pixels, so it is copied at its own size without
            // scaling.
            bufferedGraphics.Dispose();
            // パフォーマンス向上のため、バッファされた画像を単に転送する
            pe.Graphics.DrawImageUnscaled(bufferImage, 0, 0);

            // インクを描く
            if (inkOverlay != null && !inkOverlay.AutoRedraw) {
                // With AutoRedraw off the overlay does not paint the ink, so it is drawn here over
                // the grid. The transform is first rebuilt on this paint's Graphics, and with a
                // non-null Graphics InkTransform skips its early return.
                InkTransform(pe.Graphics);
                inkOverlay.Renderer.Draw(pe.Graphics, inkOverlay.Ink.Strokes);
            }
        }
        /// <summary>
        /// ジェスチャまたはタッチによるスケール変更開始
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void TouchEvent_GestureZoomBegin(object sender, TouchEventComponent.GestureEventArgs e) {
            // ジェスチャーが有効でないとき
            if (!this.gestureEnable) {
                return;
            }
            // 拡大速度調整
            OnGestureZoomBegin(e);
        }
        /// <summary>
        /// ジェスチャまたはタッチによるスケール変更開始
        /// </summary>
        /// <param name="e">イベント</param>
        protected void OnGestureZoomBegin(TouchEventComponent.GestureEventArgs e) {
            // 拡大速度調整
            OnGestureZoom(e);
            
            // 移動位置修正
            zoomCenterPoint = GetCenterPoint(e.Center);
            // The zoom step runs first, so Zoom raises ZoomChanged with the previous
            // zoomCenterPoint. The point stored here is computed at the new factor and, together
            // with operatePoint, stays fixed for the following GestureZoom events.
            Centering(zoomCenterPoint, operatePoint);
            Refresh();
        }
        /// <summary>
        /// ジェスチャまたはタッチによるスケール変更
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void TouchEvent_GestureZoom(object sender, TouchEventComponent.GestureEventArgs e) {
            // ジェスチャーが有効でないとき
            if (!this.gestureEnable) {
                // Gesture events are ignored unless gestureEnable is set. Otherwise each zoom
                // event steps the zoom, then re-solves the origin so that the canvas point saved
                // at gesture start stays under the saved screen point.
                return;
            }

            // 拡大速度調整
            OnGestureZoom(e);

            // 移動位置修正
            Centering(zoomCenterPoint, operatePoint);
            Refresh();
        }
        /// <summary>
        /// ジェスチャまたはタッチによるスケール変更
        /// </summary>
        /// <param name="e">イベント</param>
        protected void OnGestureZoom(TouchEventComponent.GestureEventArgs e) {
            // 拡大速度調整
            if (e.ZoomFactor < 1) {
                // The zoom moves by a fixed 0.1 per event, whatever the gesture's own factor is;
                // only the direction comes from that factor, and a factor of exactly 1 changes
                // nothing. Starting at 1.0, three enlarging events give about 1.3, and Zoom still
                // caps the result at MaxZoomFactor.
                Zoom(ZoomFactor - DEFAULT_MIN_ZOOM_FACTOR);
            } else if (e.ZoomFactor > 1) {
                Zoom(ZoomFactor + DEFAULT_MIN_ZOOM_FACTOR);
            }
            Refresh();
        }
        /// <summary>
        /// マウスホイールイベント
        /// </summary>
        private void Parent_MouseWheel(object sender, MouseEventArgs e) {
            // ジェスチャーが有効でないとき
            if (!this.gestureEnable) {
                // Wheel events from the parent reach the zoom logic only while gestures are on.
                return;
            }
            OnMouseWheel(e);
        }
        /// <summary>
        /// マウスホイールイベント
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e) {
            // This override also runs for wheel messages the control receives itself, and those
            // skip the gesture check. Each call with a non-zero Delta changes the zoom by 0.1; a
            // zero Delta leaves the zoom unchanged but still runs the re-centering below.
            if (e.Delta > 0) {
                Zoom(ZoomFactor + DEFAULT_MIN_ZOOM_FACTOR);
            } else if (e.Delta < 0) {
                Zoom(ZoomFactor - DEFAULT_MIN_ZOOM_FACTOR);
            }
            // 移動位置修正
            zoomCenterPoint = GetCenterPoint(e.Location);
            // Zoom has already raised ZoomChanged above, so the point stored in zoomCenterPoint is
            // the one the next ZoomChanged reports.
            Centering(zoomCenterPoint, e.Location);
            Refresh();
        }
        /// <summary>
        /// マウスボタンを押下
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            //滑るスクロール用
            if (GestureEnable) {
                // preMousePoint anchors drag-scrolling and is set only when gestures are on.
                // preMouseDownPoint is recorded for every left press, because SelectionMoving uses
                // it to find the grab offset.
                if (e.Button == MouseButtons.Left) {
                    preMousePoint = new Point(e.X, e.Y);
                }
            }
            if (e.Button == MouseButtons.Left) {
                this.preMouseDownPoint = e.Location;
            }
            base.OnMouseDown(e);
        }
        /// <summary>
        /// マウスボタンを押上
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) {
            // Clearing the anchor makes the next drag start fresh instead of jumping by the
            // distance the pointer moved while the button was up.
            preMousePoint = null;
            base.OnMouseUp(e);
        }
        /// <summary>
        /// マウス移動
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) {
            //滑るスクロール用
            if (GestureEnable) {
                if (e.Button == MouseButtons.Left) {
                    if (preMousePoint != null) {
                        // The pointer delta is negated so that the content follows the pointer:
                        // moving right by 10 pixels calls Scroll(-10, 0), which shifts the origin
                        // left by 10 / ZoomFactor canvas units. The anchor is updated on every
                        // move while the button is held, so each Scroll gets only the latest step.
                        var width = e.X - ((Point)preMousePoint).X;
                        var height = e.Y - ((Point)preMousePoint).Y;

                        if (width != 0 || height != 0) {
                            Scroll(width * -1, height * -1);
                        }
                    }
                    preMousePoint = new Point(e.X, e.Y);
                }
            }
            base.OnMouseMove(e);
        }
        /// <summary>
        /// ジェスチャまたはタッチによるパン
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void TouchEvent_GesturePan(object sender, TouchEventComponent.GestureEventArgs e) {
            // ジェスチャーが有効でないとき
            if (!this.gestureEnable) {
                return;
            }
            OnGesturePan(e);
        }
        /// <summary>
        /// ジェスチャまたはタッチによるパン
        /// </summary>
        /// <param name="e">イベント</param>
        protected void OnGesturePan(TouchEventComponent.GestureEventArgs e) {
            // 左右移動
            int scrollWidth = 0;
            // Both axes are handled alike. Movement of at most 1 pixel either way is ignored,
            // larger movement is negated so the content follows the finger, and the amount is
            // capped at 100 per event. A width of 150 gives -100, -40 gives 40, and 1 gives 0.
            if (e.PanTranslation.Width > 1) {
                if (e.PanTranslation.Width > 100) {
                    scrollWidth = -100;
                } else {
                    scrollWidth = e.PanTranslation.Width * -1;
                }
            } else if (e.PanTranslation.Width < -1) {
                if (e.PanTranslation.Width < -100) {
                    scrollWidth = 100;
                } else {
                    scrollWidth = e.PanTranslation.Width * -1;
                }
            }
            // 上下移動
            int scrollHeight = 0;
            if (e.PanTranslation.Height > 1) {
                if (e.PanTranslation.Height > 100) {
                    scrollHeight = -100;
                } else {
                    scrollHeight = e.PanTranslation.Height * -1;
                }
            } else if (e.PanTranslation.Height < -1) {
                if (e.PanTranslation.Height < -100) {
                    scrollHeight = 100;
                } else {
                    scrollHeight = e.PanTranslation.Height * -1;
                }
            }
            // スクロール
            if (scrollWidth != 0 || scrollHeight != 0) {
                // Scroll is skipped when both axes were filtered to zero, so such tiny pans raise
                // no Moving event.
                Scroll(scrollWidth, scrollHeight);
            }
        }
        
        /// <summary>
        /// WndProc
        /// </summary>
        /// <param name="m">Message構造体</param>
        protected override void WndProc(ref Message m) {
            // マネージドクラスにメッセージを転送します。
            if (touchEvent != null && this.GestureEnable) {
                // Window messages go to the touch component only while gestures are on; otherwise
                // its pan, zoom and tap events do not fire.
                this.touchEvent.WndProc(ref m);
            }
            // A non-zero Result after the touch component marks the message as handled, and
            // default processing is then skipped.
            if (m.Result == IntPtr.Zero) {
                base.WndProc(ref m);
            }
        }
        /// <summary>
        /// 背景描画処理
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent) {
            // At runtime the background is not painted, because OnPaint clears the buffer with
            // BackColor and copies it over the whole client area, so an erase beforehand would
            // only add flicker.
            if (DesignMode) {
                base.OnPaintBackground(pevent);
            }
        }
        /// <summary>
        /// 描画処理
        /// </summary>
        private void InkOverlay_Stroke(object sender, InkCollectorStrokeEventArgs e) {
            // A stroke made while the pen's barrel switch is held is cancelled; the switch is
            // found by its button name string. A stroke of a single packet, such as a tap, is
            // cancelled as well.
            foreach (CursorButton button in e.Cursor.Buttons) {
                if (button.Name == "Barrel Switch" && button.State == CursorButtonState.Down) {
                    e.Cancel = true;
                }
            }
            if (e.Stroke.PacketCount == 1) {
                e.Cancel = true;
            }

            // The cancel decision made so far goes into the event arguments, OnStroke may change
            // it, and the final value is copied back to the overlay's event. OnStroke runs even
            // for strokes already cancelled here.
            InkCanvasStrokeEventArgs args = new InkCanvasStrokeEventArgs(e.Cursor, e.Stroke, e.Cancel);
            OnStroke(args);
            e.Cancel = args.Cancel;
        }
        /// <summary>
        /// ストローク
        /// </summary>
        /// <param name="e">イベント</param>
        protected void OnStroke(InkCanvasStrokeEventArgs e) {
            // In Mark mode the stroke acts as a selection gesture: it is passed to OnMarking and
            // never kept.
            if (PenMode == PenModeType.Mark) {
                OnMarking(e);
                e.Cancel = true;
            } else {
                if (PenMode == PenModeType.ImageDrawEllipse) {
                    // 消しゴム線：なぞった線に触れたストロークを消し、消しゴム線自体は残さない
                    e.Cancel = true;
                    foreach (Point point in e.Stroke.GetPoints()) {
                        // Every point of the eraser line removes the strokes that lie within half
                        // the pen width of it, in ink-space units; with PenSize 3,3 that radius is
                        // 1.5.
                        inkOverlay.Ink.DeleteStrokes(inkOverlay.Ink.HitTest(point, PenSize.Width / 2f));
                    }
                }
                // InkStroke is raised in every mode except Mark, including for the eraser line,
                // with the stroke wrapped for subscribers.
                if (InkStroke != null) {
                    InkStroke(this, new InkStrokeEventArg(new InkStrokeInfo(e.Stroke)));
                }
            }
        }
        /// <summary>
        /// マーキング
        /// </summary>
        /// <param name="e">イベント</param>
        protected void OnMarking(InkCanvasStrokeEventArgs e) {
            // 書いたストロークを削除
            this.inkOverlay.Ink.Strokes.Remove(e.Stroke);
            // The marking stroke is removed and cancelled even when no Marking handler is
            // attached.
            e.Cancel = true; 

            // 通知
            if (this.Marking != null) {
                // Strokes with at least 50 percent of themselves inside the mark's bounding box
                // count as marked, and the mark itself is excluded from the result.
                Strokes strokes = inkOverlay.Ink.HitTest(e.Stroke.GetBoundingBox(), 50);
                strokes.Remove(e.Stroke);

                // Handlers receive null rather than an empty collection when nothing was marked.
                if (strokes.Count == 0) {
                    MarkingEventArgs eventArgs = new MarkingEventArgs(null);
                    Marking(this, eventArgs);
                    return;
                }

                MarkingEventArgs args = new MarkingEventArgs(strokes);
                Marking(this, args);
            }
        }
        /// <summary>
        /// ジェスチャ2Fタップ開始
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント</param>
        private void TouchEvent_GestureTwoFingerTap(object sender, TouchEventComponent.GestureEventArgs e) {
            // ジェスチャーが有効でないとき
            if (!this.gestureEnable) {
                return;
            }
            // 中央にくるように移動位置修正
            Point point = GetCenterPoint(e.Center);
            // The canvas point under the fingers is taken before Zoom(DEFAULT_ZOOM_FACTOR), so it uses the old zoom.
            // Centering then keeps that point under the fingers at 1.0.
            Zoom(DEFAULT_ZOOM_FACTOR);
            Centering(point, e.Center);
            Refresh();
        }
        /// <summary>
        /// ジェスチャ、タッチ情報から、画面の中心となる座標を算出
        /// </summary>
        /// <returns>操作エリアの中心座標</returns>
        private Point GetCenterPoint(Point operatePoint) {
            // Stores operatePoint as a side effect, and later gesture zoom steps use it as the
            // screen anchor. The screen point becomes a canvas point as AreaLocation +
            // operatePoint / ZoomFactor: origin (100,50), point (200,100) and zoom 2.0 give
            // (200,100). The result is clamped to the bounds Scroll uses for the origin, not to
            // the canvas size.
            this.operatePoint = operatePoint;
            int moveX;
            int moveY;

            moveX = this.AreaLocation.X + (int)(this.operatePoint.X / ZoomFactor);
            moveY = this.AreaLocation.Y + (int)(this.operatePoint.Y / ZoomFactor);

            // 範囲内のみスクロール
            if (moveX >= MaxSize.Width - (int)(this.Width * (1 / ZoomFactor))) {
                moveX = MaxSize.Width - (int)(this.Width * (1 / ZoomFactor));
            }
            if (moveX < 0) {
                moveX = 0;
            }
            if (moveY > MaxSize.Height - (int)(this.Height * (1 / ZoomFactor))) {
                moveY = MaxSize.Height - (int)(this.Height * (1 / ZoomFactor));
            }
            if (moveY < 0) {
                moveY = 0;
            }
            // センター位置を更新
            return new Point(moveX, moveY);
        }

        /// <summary>
        /// インク処理コンポーネントを初期化
        /// </summary>
        private void InitializeInk() {
            // Creates the overlay on this control's window and hooks the stroke handler first, so
            // every finished stroke goes through InkOverlay_Stroke.
            inkOverlay = new InkOverlay(this);
            inkOverlay.Stroke += new InkCollectorStrokeEventHandler(this.InkOverlay_Stroke);

            // Collection starts here only when gestures are off, matching the GestureEnable
            // setter.
            if (!GestureEnable) {
                InkEnabled = true;
            }

            // All stored pen settings are copied in, so values set before creation, or on an
            // earlier overlay, carry over to this one.
            inkOverlay.DefaultDrawingAttributes.AntiAliased = AntiAliased;
            inkOverlay.DefaultDrawingAttributes.FitToCurve = FitToCurve;
            inkOverlay.DefaultDrawingAttributes.IgnorePressure = IgnorePressure;
            inkOverlay.DefaultDrawingAttributes.RasterOperation = (Microsoft.Ink.RasterOperation)PenRasterOperation;
            inkOverlay.DefaultDrawingAttributes.Transparency = PenTransparency;
            inkOverlay.DefaultDrawingAttributes.Width = PenSize.Width;
            inkOverlay.DefaultDrawingAttributes.Height = PenSize.Height;
            inkOverlay.DefaultDrawingAttributes.Color = ForeColor;
            inkOverlay.DefaultDrawingAttributes.PenTip = (PenTip)PenShape;
            inkOverlay.Cursor = PenCursor;
            // SetEditMode applies the stored mode now that the overlay exists; it also switches
            // collection off and on again around the change.
            SetEditMode(penMode);

            // イベント処理
            this.inkOverlay.SelectionMoving += new InkOverlaySelectionMovingEventHandler(this.InkOverlay_SelectionMoving);
            // The selection-move handlers turn dragging a selection into a DropImage event and
            // restore the form cursor afterwards.
            this.inkOverlay.SelectionMoved += new InkOverlaySelectionMovedEventHandler(this.InkOverlay_SelectionMoved);
        }
        /// <summary>
        /// 編集モード設定
        /// </summary>
        /// <param name="penMode">モード</param>
        private void SetEditMode(PenModeType penMode)
        {
            // Without an overlay nothing happens, and penMode is not updated either.
            if (this.inkOverlay != null)
            {
                // Collection is turned off while EditingMode and AutoRedraw change, and turned on
                // again at the end.
                InkEnabled = false;
                switch (penMode)
                {
                    case PenModeType.Select:
                        // Select is the only mode with AutoRedraw on, which lets the overlay draw
                        // ink and selection itself. In the other modes OnPaint draws the ink
                        // through the renderer with the zoom and origin applied.
                        inkOverlay.AutoRedraw = true;
                        this.inkOverlay.EditingMode = InkOverlayEditingMode.Select;
                        break;
                    case PenModeType.Mark:
                        this.inkOverlay.EditingMode = InkOverlayEditingMode.Ink;
                        inkOverlay.AutoRedraw = false;
                        preMarkStrokes = inkOverlay.Ink.Strokes;
                        break;
                    case PenModeType.Erase:
                        this.inkOverlay.EditingMode = InkOverlayEditingMode.Delete;
                        inkOverlay.AutoRedraw = false;
                        // The eraser width follows PenSize.Width as it is when the mode is set; a
                        // later PenSize change does not update it.
                        inkOverlay.EraserWidth = PenSize.Width;
                        break;
                    // Draw with its aliases, and ImageDrawEllipse, collect ink normally here; the
                    // special behavior of ImageDrawEllipse is applied in OnStroke.
                    default:
                        this.inkOverlay.EditingMode = InkOverlayEditingMode.Ink;
                        inkOverlay.AutoRedraw = false;
                        break;
                }
                InkEnabled = true;
                this.penMode = penMode;
            }
        }

        /// <summary>
        /// 文字の拡大縮小に伴う、変換処理
        /// </summary>
        /// <param name="g"></param>
        private void InkTransform(Graphics g)
        {
            // Without a Graphics, the matrix is applied only when the overlay redraws itself;
            // otherwise the next OnPaint rebuilds it on its own Graphics.
            if (g == null)
            {
                // 何もしない
                if (!inkOverlay.AutoRedraw)
                {
                    return;
                }
                g = Graphics.FromHwnd(Handle);
            }

            Matrix viewTransform = new Matrix();
            viewTransform.Scale(ZoomFactor, ZoomFactor);
            Point pt1;
            Point pt2;
            Point viewPoint = AreaLocation;
            // Converting both -AreaLocation and (0,0) and subtracting the results gives the origin
            // offset as an ink-space distance. The renderer's current translation cancels out in
            // the difference, while its current scale still applies.
            pt1 = new Point(-viewPoint.X, -AreaLocation.Y);

            pt2 = new Point(0, 0);
            inkOverlay.Renderer.PixelToInkSpace(g, ref pt1);
            inkOverlay.Renderer.PixelToInkSpace(g, ref pt2);

            viewTransform.Translate((pt1.X - pt2.X) * ZoomFactor, (pt1.Y - pt2.Y) * ZoomFactor);

            // NativePen.CreatePenData例外エラー対策
            try
            {
                inkOverlay.Renderer.SetViewTransform(viewTransform);
            }
            catch (Exception) { }
            viewTransform.Dispose();
        }
        #endregion
        #region 各種プロパティ
        /// <summary>
        /// グリッドの描画タイプ
        /// </summary>
        public enum GridDrawStyle {
            /// <summary>
            /// 非表示
            /// </summary>
            None,
            /// <summary>非表示 (None の別名)</summary>
            Clear = None,
            /// <summary>
            /// 行のみ
            /// </summary>
            RowLine,
            /// <summary>
            /// 格子
            /// </summary>
            Grid
        }
        /// <summary>
        /// ペンの動作モード
        /// </summary>
        public enum PenModeType {
            /// <summary>
            /// 書き込み
            /// </summary>
            Draw,
            /// <summary>書き込み (Draw の別名)</summary>
            Ink = Draw,
            /// <summary>移動・拡大縮小 (GestureEnable と合わせて使う。Draw の別名)</summary>
            GESTURE = Draw,
            /// <summary>
            /// マーキング
            /// </summary>
            Mark,
            /// <summary>マーキング (Mark の別名)</summary>
            Marker = Mark,
            /// <summary>
            /// 選択
            /// </summary>
            Select,
            /// <summary>選択 (Select の別名)</summary>
            SELECT = Select,
            /// <summary>
            /// 消しゴム
            /// </summary>
            Erase,
            /// <summary>消しゴム (Erase の別名)</summary>
            Wipe = Erase,
            /// <summary>なぞった線に触れたストロークを消す消しゴム線 (InkStroke イベントが起きる)</summary>
            ImageDrawEllipse
        }
        /// <summary>
        /// ペンの描画処理方式
        /// </summary>
        public enum RasterOperation {
            /// <summary>
            /// 常に黒
            /// </summary>
            Black = 1,
            /// <summary>
            /// toの色をペンの色で上書き
            /// </summary>
            CopyPen = 13,
            /// <summary>
            /// to = (NOT (pen AND to))
            /// </summary>
            MakePenNot = 5,
            /// <summary>
            /// to = ((NOT pen) AND to)
            /// </summary>
            MaskNotPen = 3,
            /// <summary>
            /// to = (pen AND to)
            /// </summary>
            MaskPen = 9,
            /// <summary>
            /// to = ((NOT pen) OR to)
            /// </summary>
            MergeNotPen = 12,
            /// <summary>
            /// to = (pen OR to)
            /// </summary>
            MergePen = 15,
            /// <summary>
            /// to = ((Not pen) OR (Not to))
            /// </summary>
            MergePenNot = 14,
            /// <summary>
            /// toを変えない
            /// </summary>
            NoOperation = 11,
            /// <summary>
            /// to = (NOT to)
            /// </summary>
            Not = 6,
            /// <summary>
            /// to = (NOT (pen OR to))
            /// </summary>
            NotCopyPen = 4,
            /// <summary>
            /// to = ((NOT pen) AND (NOT to))
            /// </summary>
            NotMaskPen = 8,
            /// <summary>
            /// to = ((NOT pen) OR to)
            /// </summary>
            NotMergePen = 2,
            /// <summary>
            /// to = ((Not Pen) XOR to)
            /// </summary>
            NotXOrPen = 10,
            /// <summary>
            /// 常に白
            /// </summary>
            White = 16,
            /// <summary>
            /// to = (pen XOR to)
            /// </summary>
            XOrPen = 7,
        }
        /// <summary>
        /// ペンの形
        /// </summary>
        public enum PenShapeType {
            /// <summary>
            /// 丸
            /// </summary>
            Ball,
            /// <summary>丸 (Ball の別名)</summary>
            Circle = Ball,
            /// <summary>
            /// 四角
            /// </summary>
            Rectangle
        }
        #endregion
        #region プライベート変数
        /// <summary>
        /// インク処理コンポーネント
        /// </summary>
        private InkOverlay inkOverlay;
        /// <summary>
        /// ジェスチャ有効
        /// </summary>
        private bool gestureEnable = false;
        /// <summary>
        /// Created in OnCreateControl at runtime; WndProc forwards messages to it only while
        /// gestures are on.
        /// </summary>
        private TouchEventComponent touchEvent;
        /// <summary>
        /// 二重バッファ
        /// </summary>
        private Image bufferImage;
        /// <summary>
        /// 拡大縮小中央座標
        /// </summary>
        private Point zoomCenterPoint = new Point();
        /// <summary>
        /// 操作中座標
        /// </summary>
        private Point operatePoint = new Point();
        /// <summary>
        /// マウスドラッグ時に使う前回の座標
        /// </summary>
        private Point? preMousePoint = null;
        // ペンの動作
        private PenModeType penMode = PenModeType.Draw;
        /// <summary>
        /// 前に書いた部分
        /// </summary>
        private Strokes preMarkStrokes = null;
        /// <summary>
        /// カーソル変更前のカーソル時
        /// </summary>
        private Cursor preCursor = null;
        /// <summary>
        /// 以前のマウスダウン座標
        /// </summary>
        private Point preMouseDownPoint;
        /// <summary>
        /// 画像をドラッグ中
        /// </summary>
        private bool isImageDraged = false;
        /// <summary>
        /// ドラッグが開始された座標
        /// </summary>
        private Point dragPoint = Point.Empty;

        /// <summary>
        /// These backing fields hold the pen settings while no overlay exists, and InitializeInk
        /// copies them into each new overlay.
        /// </summary>
        private bool antiAliased;

        private bool fitToCurve;

        private bool ignorePressure;

        private RasterOperation penRasterOperation;

        private byte penTransparency;

        private Size penSize;

        private Color foreColor;

        private PenShapeType penShape;

        private Cursor penCursor;
        #endregion

        List<Strokes> selectedStrokesList = new List<Strokes>();
    }
}
