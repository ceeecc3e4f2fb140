/*
 * A picture box that acts as a form button, switching between normal, hover and pressed images.
 * The isHover and isPressed flags are set by the mouse overrides and decide which image is shown:
 * pressed beats hover, and hover beats normal. The image setters repaint only when the current
 * state matches, so an image set at other times appears on the next state change. A left press
 * plays ClickSound and focuses the control. A click copies DialogResult to the owning form, and
 * PerformClick routes through the same path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace ZaldeZa.Core
{
	/// <summary>
	/// ボタンの役割と、様々な状態に応じた画像や、クリックの際の音を鳴らす機能を持つコントロール
	/// </summary>
	public class ImageButtonControl : PictureBox , IButtonControl
	{
		/// <summary>
		/// ボタンが押下されているかを示す
		/// </summary>
		private bool isPressed;

		/// <summary>
		/// マウスカーソルが上に合っているかを示す
		/// </summary>
		private bool isHover;

		/// <summary>
		/// ボタンの通常時の画像
		/// </summary>
		private Image normalImage;

		/// <summary>
		/// ボタンの押下時の画像
		/// </summary>
		private Image pressedImage;

		/// <summary>
		/// マウスカーソルが当たっている時の画像
		/// </summary>
		private Image hoverImage;

		/// <summary>
		/// ボタンがフォームの既定のボタンかを示すBool値
		/// </summary>
		private bool isDefault;

		#region プロパティ
		/// <summary>
		/// 通常時に表示する画像
		/// </summary>
		[Category("Appearance")]
		[Description("通常時に表示する画像")]
		[Bindable(true)]
		[DefaultValue(null)]
		[Localizable(true)]
		public Image NormalImage
		{
			get
			{
				return normalImage;
			}
			set
			{
				normalImage = value;
				// The new image is shown at once only in the resting state; otherwise it appears
				// when the mouse leaves or is released.
				if (!isPressed && !isHover)
				{
					Image = value;
				}
			}
		}

		/// <summary>
		/// 押下され時に表示する画像
		/// </summary>
		[Category("Appearance")]
		[Description("押下された時に表示する画像")]
		[Bindable(true)]
		[DefaultValue(null)]
		[Localizable(true)]
		public Image PressedImage
		{
			get
			{
				return pressedImage;
			}
			set
			{
				pressedImage = value;
				// While not pressed, the new image is only stored, and OnMouseDown shows it on the
				// next left press.
				if (isPressed)
				{
					Image = value;
				}
			}
		}

		/// <summary>
		/// カーソルが上にに滞在している時に表示する画像
		/// </summary>
		[Category("Appearance")]
		[Description("カーソルが当たった時に表示する画像")]
		[Bindable(true)]
		[DefaultValue(null)]
		[Localizable(true)]
		public Image HoverImage
		{
			get
			{
				return hoverImage;
			}
			set
			{
				hoverImage = value;
				// The pressed image has priority, so hovering during a press does not switch to
				// this image until release.
				if (isHover && !isPressed)
				{
					Image = value;
				}
			}
		}

		/// <summary>
		/// クリックの際の音
		/// </summary>
		[Bindable(true)]
		[Description("クリック時の音")]
		[DefaultValue(null)]
		[Localizable(true)]
		[Browsable(false)]
		public SoundPlayer ClickSound
		{
			// A null value means clicks make no sound; Play is called on each left press.
			get;
			set;
		}

		#region override
		/// <summary>
		/// コントロールを表示する画像
		/// </summary>
		[Bindable(false)]
		[Browsable(false)]
		[DefaultValue(null)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Image Image
		{
			// This member hides PictureBox.Image from the designer and the editor list, so the
			// state images drive the display; reads and writes pass straight to the base.
			get
			{
				return base.Image;
			}
			set
			{
				base.Image = value;
			}
		}

		/// <summary>
		/// コントロールイメージ配置とサイズ変更について説明
		/// </summary>
		[Browsable(true)]
		[Description("イメージの配置とコントロールサイズの変更をどのように扱うかを制御します。")]
		[Localizable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(PictureBoxSizeMode.Normal)]
		public new PictureBoxSizeMode SizeMode
		{
			// This member is re-declared to give the designer a default of Normal; the value is
			// forwarded unchanged to PictureBox.
			get
			{
				return base.SizeMode;
			}
			set
			{
				base.SizeMode = value;
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// 新しいImageButtonControlインスタンスを初期化する
		/// </summary>
		public ImageButtonControl()
		{
			this.Cursor = Cursors.Hand;
			SizeMode = PictureBoxSizeMode.Normal;
		}

		#region イベントオーバーライド
		/// <summary>
		/// マウスカーソルが移動した時のイベント処理
		/// </summary>
		/// <param name="e">マウスイベントのプロパティ</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Only the first move after entering swaps the image; later moves inside the control
			// skip the work. A null HoverImage keeps whatever is displayed.
			if (!isHover)
			{
				isHover = true;
				if (HoverImage != null)
				{
					Image = HoverImage;
				}
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Leaving during a press also shows the normal image, while isPressed stays set until
			// the mouse button is released.
			if (isHover)
			{
				isHover = false;
				if (NormalImage != null)
				{
					Image = NormalImage;
				}
			}
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only an unpressed left press counts. Right or middle presses do not play the sound
			// or show the pressed image.
			if (e != null && e.Button == MouseButtons.Left && !isPressed)
			{
				isPressed = true;
				this.Focus();
				if (ClickSound != null)
				{
					ClickSound.Play();
				}
				if (PressedImage != null)
				{
					Image = PressedImage;
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// A release of any button clears the press. The hover image returns if the cursor is
			// still over the control; otherwise the normal image returns.
			if (isPressed)
			{
				isPressed = false;
				if (isHover && HoverImage != null)
				{
					Image = HoverImage;
				}
				else if (NormalImage != null)
				{
					Image = NormalImage;
				}
			}
			base.OnMouseUp(e);
		}

		/// <summary>
		/// クリックされた時のイベント処理 (DialogResult をフォームに渡す)
		/// </summary>
		/// <param name="e">イベントのプロパティ</param>
		protected override void OnClick(EventArgs e)
		{
			// On a form shown modally, setting Form.DialogResult closes it. DialogResult.None is
			// skipped so the form's current result is left alone.
			Form form = FindForm();
			if (form != null && DialogResult != DialogResult.None)
			{
				form.DialogResult = DialogResult;
			}
			base.OnClick(e);
		}
		#endregion

		#region IbuttonControlパターン固有メソッド

		/// <summary>
		/// ボタンがフォームの既定のボタンかを示す
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsDefault
		{
			// The value is only what NotifyDefault last stored; nothing in this class changes
			// appearance from it.
			get
			{
				return this.isDefault;
			}
		}

		/// <summary>
		/// Marked Hidden for designer serialization, so a value set in the property grid is not
		/// written to the form's generated code.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(DialogResult.None)]
		[Description("ボタンをクリックすることにより、モーダル形式で作成されるダイアログ ボックスの結果です。")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DialogResult DialogResult
		{
			get;
			set;
		}

		/// <summary>
		/// Only the flag changes, and a repeated value is ignored.
		/// </summary>
		public void NotifyDefault(bool value)
		{
			if (this.IsDefault != value)
			{
				this.isDefault = value;
			}
		}

		/// <summary>
		/// 外部からのクリックイベントを受ける
		/// </summary>
		public void PerformClick()
		{
			// A hidden or disabled button ignores programmatic clicks. CanSelect is not used,
			// because a picture box is never selectable.
			if (this.Visible && this.Enabled)
			{
				// Calling OnClick directly reuses the DialogResult handling and raises Click, just
				// as a mouse click would.
				this.OnClick(EventArgs.Empty);
			}
		}

		#endregion
	}
}
