/*
 * A panel that visually locks its parent by covering it with a tinted snapshot. Lock captures the
 * parent with DrawToBitmap, crops the capture to the client area, and keeps an untinted copy in
 * formImage. It then paints LockColor at Opacity over the crop and shows the result full-size on
 * top of the siblings. While isLock is set, the resize handler rebuilds the snapshot when the
 * parent grows, and the click handler forwards clicks as the panel's own Click. Unlock clears the
 * flag, disposes child controls and hides the panel. OnPaintBackground draws only the snapshot at
 * runtime.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace ZaldeZa.Core
{
	/// <summary>
	/// フォームに配置して利用するロックコントロール
	/// </summary>
	public class LockFormControl : Panel
	{
		#region 定数
		/// <summary>
		/// ロックの際に使用する色(初期値)
		/// </summary>
		private const string DEFAULT_LOCK_COLOR = "Black";

		/// <summary>
		/// ロックの際の不透過率(初期値)
		/// </summary>
		private const double DEFAULT_OPACITY = 0.25d;

		#endregion

		/// <summary>
		/// デザイン情報を保持するためのコンテナ
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// ロックする前のフォームの画像
		/// </summary>
		private Bitmap formImage = null;

		/// <summary>
		/// ロック状態を保持するフラグ 
		/// </summary>
		private bool isLock;

		/// <summary>
		/// 使用されているリソースに、アンマネージ リソースを解放します
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; background images are released by
			// Lock, the resize handler and Unlock.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// Creates the component container that Dispose later releases.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// ロックの際に使用する色
		/// </summary>
		[Description("ロックの際に使用する色")]
		[DefaultValue(typeof(Color), DEFAULT_LOCK_COLOR)]
		[Category("Appearance")]
		public Color LockColor
		{
			// Starts as Black through SetDefaultValue, which matches the DefaultValue attribute,
			// so the designer does not serialize an unchanged color.
			get;
			set;
		}

		/// <summary>
		/// ロックの際の不透過率
		/// </summary>
		[Description("ロックの際の不透過率")]
		[DefaultValue(DEFAULT_OPACITY)]
		[Category("Appearance")]
		public double Opacity
		{
			// This value is scaled to an alpha value as (int)(255 * Opacity); the default 0.25
			// gives 63. Values outside 0 to 1 give an alpha outside 0 to 255, which Color.FromArgb
			// rejects with an exception.
			get;
			set;
		}
		#endregion

		/// <summary>
		/// 新しいLockFormControlインスタンスを初期化する
		/// </summary>
		public LockFormControl()
		{
			// Defaults are set before InitializeComponent, so the color and opacity are valid even
			// for an instance that never goes through the designer.
			SetDefaultValue();
			InitializeComponent();
		}

		/// <summary>
		/// 新しいLockFormControlインスタンスを初期化する
		/// </summary>
		/// <param name="container">コンテナ</param>
		public LockFormControl(IContainer container)
		{
			SetDefaultValue();
			// Adding itself to the container ties this panel's disposal to the container's
			// lifetime.
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// 初期値を設定する
		/// </summary>
		private void SetDefaultValue()
		{
			LockColor = ColorTranslator.FromHtml(DEFAULT_LOCK_COLOR);
			Opacity = DEFAULT_OPACITY;
		}

		/// <summary>
		/// フォームをロックする。
		/// </summary>
		public void Lock()
		{
			// Without a parent there is nothing to cover, so the method returns before isLock is
			// set.
			if (this.Parent == null)
			{
				return;
			}
			isLock = true;
			Image inputImage = GetInputImage();
			if (inputImage == null)
			{
				return;
			}

			// The panel is moved to the origin and sized to the parent's client area; the previous
			// background is disposed before it is replaced.
			this.Location = new Point(0, 0);
			this.Size = this.Parent.ClientSize;
			if (this.BackgroundImage != null)
			{
				this.BackgroundImage.Dispose();
				this.BackgroundImage = null;
			}
			this.BackgroundImage = inputImage;

			// Bringing the panel to the front places it above sibling controls, so they are hidden
			// behind the snapshot and cannot be reached by the mouse.
			this.BringToFront();
			this.Visible = true;
		}

		/// <summary>
		/// ロック用のイメージを取得
		/// </summary>
		/// <returns>イメージ</returns>
		private Image GetInputImage()
		{
			if (this.Parent == null)
			{
				return null;
			}

			// DrawToBitmap renders the parent at its outer size, which for a form includes the
			// title bar and borders.
			Bitmap formInputImage = new Bitmap(this.Parent.Width, this.Parent.Height);
			this.Parent.DrawToBitmap(formInputImage, new Rectangle(new Point(0, 0), this.Parent.Size));

			//入力イメージを元に実際の表示局所を取り出し
			Bitmap lockFormInputImage = new Bitmap(this.Parent.ClientSize.Width, this.Parent.ClientSize.Height);
			using (Graphics g = Graphics.FromImage(lockFormInputImage))
			{
				// For a top-level form, Left and Top are screen coordinates. PointToClient
				// therefore returns the negative offset of the client origin, and negating it
				// gives the source rectangle. Example: a client area 8 px right of and 31 px below
				// the window corner gives (-8, -31), so copying starts at (8, 31).
				Point ptImageClient = this.Parent.PointToClient(new Point(this.Parent.Left, this.Parent.Top));
				Rectangle recImageFormParam = new Rectangle(
					ptImageClient.X * -1,
					ptImageClient.Y * -1,
					this.Parent.ClientSize.Width,
					this.Parent.ClientSize.Height);
				g.DrawImage(formInputImage, 0, 0, recImageFormParam, GraphicsUnit.Pixel);
				formInputImage.Dispose();
				formInputImage = null;
				// The untinted clone is kept before the overlay is painted, so formImage holds the
				// plain view.
				formImage = lockFormInputImage.Clone() as Bitmap;

				// The same color at the scaled alpha is filled over the whole crop, which dims the
				// parent's image.
				Brush b = new SolidBrush(Color.FromArgb((int)(255 * Opacity), LockColor));
				g.FillRectangle(b, new Rectangle(new Point(0, 0), this.Parent.ClientSize));
			}

			//ロック用イメージ取得処理
			return lockFormInputImage;
		}

		/// <summary>
		/// フォームがリサイズされたときのイベントハンドラ
		/// </summary>
		/// <param name="sender">イベントをリリースするオブジェクト</param>
		/// <param name="e">イベントのプロパティ</param>
		private void TargetForm_Resize(object sender, EventArgs e)
		{
			// This handler acts only while locked with a snapshot, and skips the minimized state.
			if (!isLock)
			{
				return;
			}
			if (this.BackgroundImage == null)
			{
				return;
			}
			Form target = this.Parent as Form;
			if (target.WindowState == FormWindowState.Minimized)
			{
				return;
			}
			// The snapshot is rebuilt only when the parent outgrows the panel; after shrinking,
			// the larger image stays and is clipped. Hiding first keeps the old overlay out of the
			// new DrawToBitmap capture.
			if (this.Parent.ClientSize.Width > this.Width ||
				this.Parent.ClientSize.Height > this.Height)
			{
				Hide();
				this.BackgroundImage.Dispose();
				this.BackgroundImage = null;

				Image fixedImage = GetInputImage();
				if (fixedImage == null)
				{
					return;
				}
				this.Size = this.Parent.ClientSize;
				this.BackgroundImage = fixedImage;
				Show();
			}
		}

		/// <summary>
		/// 背景ペイントイベントをオーバーライドする
		/// </summary>
		/// <param name="e">描画に使用するグラフィック オブジェクトが含まれている PaintEventArgs</param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// In the designer the normal background is drawn. At runtime only the snapshot is
			// drawn, unscaled at the origin, and the usual background fill is skipped.
			if (this.DesignMode)
			{
				base.OnPaintBackground(e);
				return;
			}
			if (this.BackgroundImage != null)
			{
				e.Graphics.DrawImage(this.BackgroundImage, new Point(0, 0));
			}
		}

		/// <summary>
		/// ロックを解除する
		/// </summary>
		public void Unlock()
		{
			// The flag is cleared first, so the resize and click handlers stop acting even if no
			// snapshot exists.
			isLock = false;
			if (this.BackgroundImage == null)
			{
				return;
			}

			this.BackgroundImage = formImage;
			foreach (Control c in this.Controls)
			{
				c.Visible = false;
				c.Dispose();
			}
			this.Controls.Clear();
			// The panel is hidden after its children are removed, which uncovers the parent's own
			// controls again.
			this.Visible = false;
			if (this.BackgroundImage != null)
			{
				this.BackgroundImage.Dispose();
				this.BackgroundImage = null;
			}
		}

		/// <summary>
		/// ロックコントロール内のイメージボタンが押下された際のイベントハンドラ
		/// </summary>
		/// <param name="sender">イベントのリリース元</param>
		/// <param name="e">イベントのプロパティ</param>
		private void lockImage_Click(object sender, EventArgs e)
		{
			// Clicks are forwarded as the panel's Click only while locked; after Unlock they are
			// ignored.
			if (!isLock)
			{
				return;
			}
			this.OnClick(e);
		}
	}
}
