/*
 * Plays a frame animation inside a WinForms control by compositing each frame over a snapshot of
 * the parent behind it. AnimationImage supplies the frames, either one image file or a text file
 * that lists frame paths. On the first pass, each timer tick loads the next frame, draws it onto a
 * bitmap over that snapshot, caches the bitmap and shows it. When no further frame loads, later
 * ticks cycle through the cache. The animation stops at the end unless IsLoop is set. Reset,
 * hiding the control, and assigning Image all dispose the cache, so the next Start rebuilds it
 * from the files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Media;

namespace ZaldeZa.Core
{
	public class AnimationControl : Control
	{
		#region 定数

		/// <summary>
		/// At 20 fps the timer interval works out to 1000 / 20 = 50 ms.
		/// </summary>
		private const int DEFAULT_FRAME_PER_SEC = 20;
		private const bool DEFAULT_IS_LOOP = false;

		#endregion

		#region イベント

		/// <summary>
		/// アニメーションの終了したときに発行します。
		/// </summary>
		public event EventHandler AnimationStop;


		#endregion

		#region プロパティ

		/// <summary>
		/// アニメーション画像
		/// </summary>
		[Description("アニメーション画像ファイル")]
		[DefaultValue(null)]
		[Browsable(true)]
		public AnimationImage Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
				// Assigning an image stops playback, rewinds the new image and disposes frames
				// cached from the previous one.
				Reset();
			}
		}
		private AnimationImage image;
		/// <summary>
		/// 画像のアニメーションの速度です（単位：fps）
		/// </summary>
		[Description("秒間のフレーム数")]
		[DefaultValue(DEFAULT_FRAME_PER_SEC)]
		[Browsable(true)]
		public int FramePerSec
		{
			get
			{
				return framePerSec;
			}
			set
			{
				framePerSec = value;
				// Integer division, so 3 fps gives 333 ms. A value of 0 throws
				// DivideByZeroException, and values above 1000 give an interval of 0, which Timer
				// rejects.
				animationTimer.Interval = 1000 / framePerSec;
			}
		}
		private int framePerSec;
		/// <summary>
		/// ループ設定。Trueでループします。
		/// </summary>
		[DefaultValue(DEFAULT_IS_LOOP)]
		[Description("ループ設定")]
		[Browsable(true)]
		public bool IsLoop
		{
			get;
			set;
		}
		/// <summary>
		/// アニメーション再生中に再生する Sound オブジェクト
		/// </summary>
		public SoundPlayer Sound
		{
			get;
			set;
		}
		/// <summary>
		/// テキストは使用しない
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		[Localizable(false)]
		public override string Text
		{
			set
			{
				// Text:だめ!ぜったい!
			}
		}
		// 表示する画像
		private Image currentImage;
		// 背景
		private Image backgroundImage;
		// Tickで呼ばれるTimer
		private Timer animationTimer;
		// Animationが終了するフレームインデックス
		private int maxIndex = -1;
		[Browsable(false)]
		[Bindable(false)]
		[Localizable(false)]
		public int CurrentIndex
		{
			get;
			set;
		}
		//キャッシュされたイメージ
		private List<Image> cacheImages;
		//キャッシュイメージを使うか？
		private bool useCacheImage;

		/// <summary>
		/// 表示設定
		/// </summary>
		public bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				// The background is recaptured only on a change from hidden to visible, and the
				// cached snapshot is disposed first because GetBackgroundImage does nothing while
				// one exists.
				if (!base.Visible)
				{
					if (value)
					{
						if (backgroundImage != null)
						{
							backgroundImage.Dispose();
							backgroundImage = null;
						}
						// The capture runs before base.Visible changes, so it is taken while the
						// control is still hidden.
						GetBackgroundImage();
					}
				}
				base.Visible = value;
			}
		}

		#endregion

		#region メソッド(public)

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AnimationControl()
		{
			animationTimer = new System.Windows.Forms.Timer();
			animationTimer.Tick += new EventHandler(AnimationTimer_Tick);
			Disposed += new EventHandler(AnimationControl_Disposed);
			FramePerSec = DEFAULT_FRAME_PER_SEC;
			IsLoop = DEFAULT_IS_LOOP;
			cacheImages = new List<Image>();
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~AnimationControl()
		{
			if (animationTimer != null)
			{
				// This can raise AnimationStop from the finalizer thread if the timer was still
				// enabled.
				Stop();
			}
		}
		/// <summary>
		/// アニメーションを開始します
		/// </summary>
		public void Start()
		{
			if (animationTimer.Enabled)
			{
				Stop();
			}
			// The interval is recomputed here as well, so Start always uses the current
			// FramePerSec.
			animationTimer.Interval = 1000 / FramePerSec;
			animationTimer.Enabled = true;
			if (Sound != null)
			{
				// A looping sound is stopped again by Stop and when the control is disposed.
				if (IsLoop) Sound.PlayLooping();
				else Sound.Play();
			}
		}
		/// <summary>
		/// アニメーションを停止します
		/// </summary>
		public void Stop()
		{
			if (animationTimer == null) return;
			// The event is raised only when the timer was running, so repeated Stop calls raise
			// AnimationStop at most once.
			if (animationTimer.Enabled)
			{
				animationTimer.Enabled = false;
				// ループ再生の音を止める
				if (IsLoop && Sound != null) Sound.Stop();
				// Animationが終わったことを知らせる
				OnAnimationStop(EventArgs.Empty);
			}
		}
		/// <summary>
		/// アニメーションが終わったならばリセットする
		/// 終わっていなければStop+リセットです。
		/// </summary>
		public void Reset()
		{
			if (animationTimer.Enabled)
			{
				Stop();
			}
			if (Image != null) Image.Reset();
			useCacheImage = false;

			// Cached bitmaps are disposed and the list replaced; the next tick finds useCacheImage
			// false and rebuilds frames from the files.
			foreach (Image image in cacheImages)
			{
				image.Dispose();
			}
			cacheImages = null;
			cacheImages = new List<Image>();
			CurrentIndex = -1;
		}
		/// <summary>
		/// 描画
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (IsDisposed) return;
			if (currentImage != null)
			{
				try
				{
					// The frame is stretched to the current size, and drawing errors (for example
					// on an image disposed elsewhere) are swallowed.
					e.Graphics.DrawImage(currentImage, new Rectangle(0, 0, Width, Height));
				}
				catch
				{}
			}

			base.OnPaint(e);
		}

		/// <summary>
		/// コントロールが作成された
		/// </summary>
		/// <param name="e"></param>
		protected override void OnCreateControl()
		{
			// design時にover ridesされたOnCreateControlが呼び出さて処理が落ちるのでDesignModeならば無視
			if (DesignMode) return;
			// Snapshots the parent the first time the control is created, since cached frames are
			// composited over it.
			GetBackgroundImage();
			base.OnCreateControl();
		}

		/// <summary>
		/// 解放時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AnimationControl_Disposed(object sender, EventArgs e)
		{
			if (animationTimer.Enabled && IsLoop && Sound != null) Sound.Stop();
			animationTimer.Enabled = false;
			if (cacheImages != null)
			{
				foreach (Image image in cacheImages)
				{
					image.Dispose();
				}
			}
			cacheImages.Clear();
			currentImage = null;
		}
		#endregion

		#region メソッド(protected)

		/// <summary>
		/// 背景描画
		/// </summary>
		/// <param name="pevent"></param>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// DesignModeならば特別に Base処理+枠
			if (DesignMode)
			{
				base.OnPaintBackground(pevent);
				ControlPaint.DrawBorder(pevent.Graphics,this.ClientRectangle,Color.Black,ButtonBorderStyle.Dashed);
				return;
			}
			// Animationがなければ、通常の背景描画
			if (Image == null)
			{
				base.OnPaintBackground(pevent);
				return;
			}
		}

		/// <summary>
		/// 表示されるようになったら、アニメーションリセット
		/// </summary>
		/// <param name="e"></param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (DesignMode) return;
			// Hiding discards the cache and rewinds the source, so the frames are rebuilt against
			// a fresh background when shown again.
			if (!Visible)
			{
				if (animationTimer.Enabled)
				{
					Stop();
				}
				useCacheImage = false;

				foreach (Image image in cacheImages)
				{
					image.Dispose();
				}
				cacheImages = null;
				cacheImages = new List<Image>();
				if (Image != null) Image.Reset();
				CurrentIndex = -1;
			}
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// タイマーイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AnimationTimer_Tick(object sender, EventArgs e)
		{
			// キャッシュが消えていた
			if (!useCacheImage)
			{
				// The build pass loads and composites one frame per tick; a null result means the
				// source has no further frame that loads.
				currentImage = CreateCahceImage();
				// nullだったら次もキャシュイメージではない
				if (currentImage == null)
				{
					// With 3 frames, ticks 1–3 build indexes 0–2. Tick 4 sets CurrentIndex to 0,
					// and if looping, the block below advances it to 1. Cached playback therefore
					// resumes at frame 1 and wraps to 0 after frame 2.
					useCacheImage = true;
					maxIndex = cacheImages.Count - 1;
					CurrentIndex = 0;
					// Loop=falseならばStop
					if (!IsLoop)
					{
						// currentImage is null at this point, so later paints draw no frame.
						Stop();
						return;
					}
				}
			}
			// キャッシュイメージを使う
			if (useCacheImage)
			{
				CurrentIndex++;
				if (CurrentIndex > maxIndex)
				{
					CurrentIndex = 0;
					// ループじゃなかったら停止
					if (!IsLoop)
					{
						Stop();
						return;
					}
				}
				// With no cached frames at all, maxIndex is -1, so the index wraps to 0 every tick
				// and nothing is shown.
				if (cacheImages.Count > 0)
				{
					currentImage = cacheImages[CurrentIndex];
				}
			}
			// 表示するイメージがある&Disposedでなければ、表示する
			if (currentImage != null && !IsDisposed)
			{
				// 再描画させる (OnPrint は Mono では OnPaint を呼ばず何も描かない)
				Invalidate();
			}
		}

		/// <summary>
		/// キャッシュイメージを作成する
		/// </summary>
		/// <returns></returns>
		private Image CreateCahceImage()
		{
			if (Image == null) return null;
			Image image = Image.NextImage();
			if (image == null)
			{
				return null;
			}
			Bitmap bitmap;
			Graphics g;
			// The bitmap matches the current control size, so resizing after the cache is built
			// leaves frames scaled in OnPaint.
			bitmap = new Bitmap(Width, Height);
			g = Graphics.FromImage(bitmap);
			g.DrawImage(backgroundImage, Point.Empty);
			// アニメーションのイメージより背景である事を優先します
			if (BackgroundImage != null)
			{
				PaintEventArgs pe = new PaintEventArgs(g, new Rectangle(0, 0, Width, Height));
				// The control's own BackgroundImage is painted over the parent snapshot but under
				// the frame.
				base.OnPaintBackground(pe);
			}
			// The frame is drawn last, unscaled, at the top-left, so its transparent pixels show
			// the background drawn before it.
			g.DrawImage(image,Point.Empty);
			g.Dispose();
			g = null;
			// ファイルから読んだフレームは合成したら不要
			image.Dispose();
			cacheImages.Add(bitmap);
			// Tracks how many frames have been built, since cache index and frame index advance
			// together.
			CurrentIndex++;
			return bitmap;
		}

		/// <summary>
		/// ペイントしている部分と同じ背景を取ってくる
		/// 親がいる場合に、親からイメージを持ってくる
		/// </summary>
		private void GetBackgroundImage()
		{
			Image bk = null;
			if (Parent != null)
			{
				// Once a snapshot exists it is kept; only the Visible setter disposes it to force
				// a recapture.
				if (backgroundImage != null) return;
				Bitmap buf = new Bitmap(Parent.Width, Parent.Height);
				// 親をBitmapにする
				Parent.DrawToBitmap(buf,new Rectangle(new Point(0,0),Parent.Size));
				bk = new Bitmap(Width, Height);
				if (Parent != null)
				{
					// 背景部分の書き込みを行う
					Graphics g = Graphics.FromImage(bk);
					// The parent's non-client area is assumed to be equal side borders plus a
					// title bar. For example, an 816×639 parent with an 800×600 client area gives
					// border 8 and title 31.
					int styleBorder = (Parent.Width - Parent.ClientSize.Width) / 2;
					int styleTitle = (Parent.Height - Parent.ClientSize.Height - styleBorder);
					// Drawing the parent bitmap at negative offsets leaves only the part under
					// this control inside bk.
					g.DrawImage(buf, new Point((Left + styleBorder) * -1, (Top + styleTitle) * -1));
					g.Dispose();
				}
				// BitmapはもういらないのでDispose
				buf.Dispose();
				backgroundImage = bk;
			}
		}

		/// <summary>
		/// アニメーション終了時の処理
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAnimationStop(EventArgs e)
		{
			if (AnimationStop != null)
			{
				AnimationStop(this, e);
			}
		}
		#endregion
	}

	/// <summary>
	/// 連続した画像による動画のデータクラス
	/// </summary>
	public class AnimationImage
	{
		private List<string> animationFrames;
		/// <summary>
		/// 表示する現在のフレームインデックスを取得し、取得と、設定ができます
		/// </summary>
		public int CurrentFrameIndex
		{
			get;
			set;
		}
		/// <summary>
		/// 最大フレーム数を取得します
		/// </summary>
		public int MaxFrameIndex
		{
			get
			{
				return animationFrames.Count - 1;
			}
		}
		/// <summary>
		/// アニメーションの名前を取得します
		/// </summary>
		public string Name
		{
			get;
			set;
		}
		/// <summary>
		/// アニメーションが作成されているフォルダ
		/// </summary>
		private string baseDir;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private AnimationImage(string baseDir)
		{
			animationFrames = new List<string>();
			CurrentFrameIndex = -1;
			this.baseDir = baseDir;
		}

		/// <summary>
		/// ファイル名からアニメーションデータを作成します。
		/// </summary>
		/// <param name="filename">作成されるアニメーションファイル名</param>
		public static AnimationImage FromFile(string filename)
		{
			// A null filename throws before any file access.
			if (filename == null) throw new ArgumentException();
			if (!File.Exists(filename)) throw new FileNotFoundException("ファイルが存在しません。",filename);
			string baseDir = Path.GetDirectoryName(filename);
			// The extension comparison is case-insensitive; any other extension is read as a list
			// of frame paths.
			string ext = Path.GetExtension(filename).ToLower();
			bool isImageFile = false;
			switch (ext)
			{
				case ".png":
				case ".jpg":
				case ".jpeg":
				case ".gif":
				case ".bmp":
				case ".tiff":
					isImageFile = true;
					break;
			}
			AnimationImage animationImage = new AnimationImage(baseDir);
			animationImage.Name = System.IO.Path.GetFileName(filename);
			if (!isImageFile)
			{
				using (StreamReader sr = File.OpenText(filename))
				{
					string line = "";
					// Each line becomes one frame path, in order, including empty lines.
					while ((line = sr.ReadLine()) != null)
					{
						string data = line;
						animationImage.AddFrame(data);
					}
				}
			}
			else
			{
				// An image file becomes a one-frame animation whose path is the full filename.
				animationImage.AddFrame(filename);
			}
			return animationImage;
		}

		/// <summary>
		/// アニメーションフレームを追加
		/// </summary>
		/// <param name="imagePath"></param>
		private void AddFrame(string imagePath)
		{
			if (imagePath == null) return;
			animationFrames.Add(imagePath);
		}

		/// <summary>
		/// 指定したインデックスのフレーム画像を返します
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Image GetImage(int index)
		{
			if (index < 0 || index >= animationFrames.Count)
			{
				return null;
			}
			Image image = null;
			try
			{
				// Relative entries resolve against the list file's folder; Path.Combine returns a
				// rooted entry unchanged.
				image = Image.FromFile(Path.Combine(baseDir, animationFrames[index]));
			}
			catch
			{ }
			// Load failures return null, which the control treats as the end of the animation, so
			// a missing frame file ends the build pass early.
			return image;
		}
		/// <summary>
		/// 次のフレーム画像を返します
		/// </summary>
		/// <returns></returns>
		public Image NextImage()
		{
			// The index starts at -1, so the first call returns frame 0; once past the end, every
			// call returns null until Reset.
			CurrentFrameIndex++;
			return GetImage(CurrentFrameIndex);
		}
		/// <summary>
		/// インデクスを初期状態に戻します。
		/// </summary>
		public void Reset()
		{
			CurrentFrameIndex = -1;
		}
	}
}
