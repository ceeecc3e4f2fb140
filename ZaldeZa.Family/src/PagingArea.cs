/*
 * Turns touch flicks on a PictureBox into FlickLeft and FlickRight events and draws a dimmed page
 * image. The constructor creates a TouchEventComponent over this control. WndProc passes it each
 * window message before normal handling, and its Flick callback raises the event that matches the
 * direction. DrawBaseImage builds a new bitmap from the base image, the optional NoteTurnUp
 * picture and a translucent LockColor layer whose alpha comes from Opacity. ClearBaseImage
 * replaces the image with a plain white bitmap.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using ZaldeZa.Core;
using System.Resources;

namespace ZaldeZa.Family
{
    /// <summary>
    /// ペイジングエリア
    /// フリック動作、ペイジング調整を行います。デフォルトスタイルではお子様ノートに振ってページめくりを調整、暗くします。
    /// </summary>
    public class PagingArea : PictureBox
    {
        /// <summary>
        /// LockColorのデフォルト値
        /// </summary>
        private const string DEFAULT_LOCK_COLOR = "Black";

        /// <summary>
        /// Opacityのデフォルト値
        /// </summary>
        private const double DEFAULT_OPACITY = 0.25;

                /// <summary>
        /// 左フリック時イベント用デリゲート
        /// </summary>
        EventHandler flickLeft;

        /// <summary>
        /// 右フリック時イベント用デリゲート
        /// </summary>
        EventHandler flickRight;

        /// <summary>
        /// タッチイベント
        /// </summary>
        private TouchEventComponent touchEvent;

        #region プロパティ

        /// <summary>
        ///　ペイジング処理のためのロック時に使用するイメージ
        /// </summary>
        [DefaultValue(typeof(Color), DEFAULT_LOCK_COLOR)]
        [Description("ロックの際に使用する色")]
        [Category("Appearance")]
        public Color LockColor
        {
            get;
            set;
        }
        /// <summary>
        /// ページング処理のためのロック時に使用するイメージの不透過率
        /// </summary>
        [DefaultValue(DEFAULT_OPACITY)]
        [Description("ロックの際の不透過率")]
        [Category("Appearance")]
        public double Opacity
        {
            get;
            set;
        }

        /// <summary>
        /// 左フリック時
        /// </summary>
        [Category("Appearance")]
        [Description("フリックイベント(右")]
        public event EventHandler FlickLeft
        {
            add { flickLeft += value; }
            remove { flickLeft -= value; }
        }

        /// <summary>
        /// 右フリック時
        /// </summary>
        [Category("Appearance")]
        [Description("フリックイベント(右")]
        public event EventHandler FlickRight
        {
            add { flickRight += value; }
            remove { flickRight -= value; }
        }

        /// <summary>
        /// めくり画像
        /// </summary>
        [Description("めくり画像")]
        [DefaultValue("null")]
        [Category("Appearance")]
        public PictureBox NoteTurnUp
        {
            get;
            set;
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PagingArea()
        {
            //// タッチ＠フリック処理の初期設定
            touchEvent = new TouchEventComponent(this);
            // This subscription is what links flick recognition to the two public events;
            // TouchEvent_Flick turns each flick into at most one of them.
            touchEvent.Flick += new EventHandler<TouchEventComponent.FlickEventArgs>(TouchEvent_Flick);

            //// デフォルトプロパティを設定
            SetDefaultValue();
        }

        #endregion
          
        #region pubilc Method
        
        /// <summary>
        /// 指定した画像を初期の背景画像に指定してペイジング画像を作成
        /// </summary>
        /// <param name="baseImage">基本画像</param>
        public void DrawBaseImage(System.Drawing.Image baseImage)
        {
            // The new bitmap takes the base image's size, not the control's, and the base image is
            // copied at its top-left corner.
            this.Image = new System.Drawing.Bitmap(baseImage.Width, baseImage.Height);
           
            Graphics graphics = Graphics.FromImage(this.Image);
            graphics.DrawImage(baseImage, 0, 0);

            // おこさまノートに振りを付ける
            if (NoteTurnUp != null)
            {
                // NoteTurnUp's Left and Top serve as coordinates inside the bitmap, and its Image
                // must be non-null or DrawImage throws.
                graphics.DrawImage(NoteTurnUp.Image, NoteTurnUp.Left, NoteTurnUp.Top);
            }

            // ロック時に暗く
            System.Drawing.Brush brush = new SolidBrush(Color.FromArgb((int) (255*this.Opacity),this.LockColor));
            // Alpha is 255 × Opacity truncated to an integer, so the default 0.25 gives (int)63.75
            // = 63. Color.FromArgb throws when the alpha falls outside 0–255, so Opacity must stay
            // between 0 and 1. The fill covers the whole image, overlay included.
            graphics.FillRectangle(brush, 0, 0, baseImage.Width, baseImage.Height);

            graphics.Dispose();
            this.Refresh();
        }

        /// <summary>
        /// 背景画像をクリアします
        /// </summary>
        public void ClearBaseImage()
        {
            // The bitmap is sized to the control's current Width and Height; a zero width or
            // height makes the Bitmap constructor throw.
            this.Image = new Bitmap(this.Width, this.Height);
            Graphics graphics = Graphics.FromImage(this.Image);
            graphics.Clear(Color.White);
            graphics.Dispose();
        }

        #endregion
        #region event Method

        /// <summary>
        /// フリックイベントを運営
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TouchEvent_Flick(object sender, TouchEventComponent.FlickEventArgs e)
        {
            // A direction other than Left or Right, or an event with no subscribers, raises
            // nothing.
            if (e.Direction.Equals(TouchEventComponent.FlickDirection.Left))
            {
                if (flickLeft != null)
                {
                    flickLeft(this, EventArgs.Empty);
                }
            }
            else if (e.Direction.Equals(TouchEventComponent.FlickDirection.Right))
            {
                if (flickRight != null)
                {
                    flickRight(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// WndProc() のオーバーライド
        /// Windowsからのメッセージを受け取り、タッチイベントの処理を振り分けます。
        /// </summary>
        /// <param name="m">システムイベント情報</param>
        protected override void WndProc(ref Message m)
        {
            if (touchEvent != null)
            {
                // The touch component sees each message first, and base.WndProc still runs for
                // every message, so the normal PictureBox handling stays in place.
                touchEvent.WndProc(ref m);
            }

            base.WndProc(ref m);
        }
        #endregion

        #region private Method
        /// <summary>
        /// プロパティのデフォルトを設定する
        /// </summary>
        private void SetDefaultValue()
        {
            // Using the same constant that the DefaultValue attribute names keeps the runtime
            // default equal to the value the designer treats as the default.
            LockColor = ColorTranslator.FromHtml(DEFAULT_LOCK_COLOR);
            Opacity = DEFAULT_OPACITY;
        }

        #endregion
   
    }
}
