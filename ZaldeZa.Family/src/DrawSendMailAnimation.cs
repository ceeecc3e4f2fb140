/*
 * Plays a frame animation in a PictureBox. Once StartAnimation runs, a 20 ms WinForms timer
 * assigns the next frame from NormalImage to Image on every tick. When the frame index reaches
 * MaxFrameIndex, or IsSkipAnimation is true at a tick, the timer is stopped and disposed and the
 * Stop event is raised.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using ZaldeZa.Core;
using System.Resources;
using System.Media;

namespace ZaldeZa.Family
{
    public class DrawSendMailAnimation : PictureBox
    {
        /// <summary>
        /// コンポーネントコンテナ
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and disposed only on the disposing
            // path; the base call is made either way.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        #region プロパティ

        /// <summary>
        /// 通常アニメーション
        /// </summary>
        [Description("通常アニメーション")]
        [Category("Appearance")]
        [DefaultValue(null)]
        public AnimationImage NormalImage
        {
            get;
            set;
        }

        /// <summary>
        /// アニメーションをスキップするか
        /// </summary>
        [Description("通常アニメーション")]
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool IsSkipAnimation
        {
            get;
            set;
        }
        /// <summary>
        /// アクションレイヤーの停止時イベント用デリゲート
        /// </summary>
        EventHandler stop;

        /// <summary>
        /// アクションレイヤーの停止時のイベント
        /// </summary>
        [DefaultValue(null)]
        [Description("アクションレイヤーの停止時のイベント")]
        [Category("Appearance")]
        public event EventHandler Stop
        {
            add { stop += value; }
            remove { stop -= value; }
        }

        #endregion




        /// <summary>
        /// アニメーションタイマー
        /// 送信メール中の動きを実現する
        /// </summary>
        private Timer animationTimer = new Timer();

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DrawSendMailAnimation()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// アニメーションを開始する
        /// </summary>
        public void StartAnimation()
        {

            // Ticks come 20 ms apart, so the animation's speed depends on this interval and on how
            // many frames NormalImage holds.
            this.animationTimer.Interval = 20;
            this.animationTimer.Start();
            this.animationTimer.Enabled = false;

            // アニメーション処理を開始
            animationTimer.Tick += new EventHandler(AnimationTimer_Tick);
            // The handler is attached while the timer is disabled, and the timer is enabled only
            // afterwards, so the first tick already finds the handler registered.
            this.animationTimer.Enabled = true;

        }

        /// <summary>
        /// 描画時
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
 	        base.OnPaint(pe);
        }
        #endregion

        #region eventメソッド
        /// <summary>
        /// アネメーションタイマーの切り替わり時に画像を切り替える
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            // NormalImage must be set before StartAnimation. The frame is assigned before the end
            // check, so a skip request still shows one more frame.
            this.Image = this.NormalImage.NextImage();

            // アニメーションキャンセル。このフレームで終了する。
                if (IsSkipAnimation || this.NormalImage.CurrentFrameIndex == this.NormalImage.MaxFrameIndex)
                {
                    // 終了する
                    if (this.animationTimer.Enabled)
                    {
                        // The Enabled check above lets only one tick run this shutdown, so Stop is
                        // raised a single time for the run.
                        this.animationTimer.Enabled = false;
                        this.animationTimer.Stop();
                        this.animationTimer.Dispose();
                        if (stop != null)
                        {
                            // Subscribers run on the UI thread inside the tick handler, after the
                            // last frame has already been assigned to Image.
                            stop(this, EventArgs.Empty);
                        }

                    }
                }
        }
        #endregion

    }
}
