/*
 * Extends AnimationControl into an image button that reacts to the mouse only over opaque pixels.
 * Two flags, isHover and isClicked, choose which of three images plays: the normal and hover
 * images loop, and the click image plays once. A left click on an opaque pixel plays the click
 * sound and the click image, and MouseClick is held back until AnimationStop fires; with no click
 * image it is raised at once. Hit testing reads the alpha of the current frame, copied into a
 * Bitmap that is cached by image name and frame index.
 */
using System;

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZaldeZa.Core
{
	/// <summary>
	/// クリックされるとアニメーションするボタンを表すコントロールです。
	/// </summary>
	public class AnimationButtonControl : AnimationControl
	{
		/// <summary>
		/// 通常時の画像を取得します。
		/// </summary>
		public AnimationImage NormalImage
		{
			get
			{
				return normalImage;
			}
			set
			{
				normalImage = value;
				// The shown image changes only in the normal state, so setting a new normal image
				// while hovered or mid-click doesn't interrupt what is playing.
				if (!isHover && !isClicked)
				{
					Image = normalImage;
					IsLoop = true;
				}
			}
		}

		/// <summary>
		/// マウスオン時の画像を取得します。
		/// </summary>
		public AnimationImage HoverImage
		{
			get
			{
				return hoverImage;
			}
			set
			{
				hoverImage = value;
				// Takes effect at once only while hovered and not clicked; otherwise it is used on
				// the next hover.
				if (isHover && !isClicked)
				{
					Image = hoverImage;
					IsLoop = true;
				}
			}
		}

		public AnimationImage ClickImage
		{
			get {
				return clickImage;
			}
			set {
				clickImage = value;
				// The click image is set to play once, as in OnMouseClick, so the held-back click
				// can be delivered from AnimationStop.
				if (isClicked)
				{
					Image = clickImage;
					IsLoop = false;
				}
			}
		}

		/// <summary>
		/// クリック時の音声を取得または設定します。
		/// </summary>
		public System.Media.SoundPlayer ClickSound { get; set; }

		/// <summary>
		/// isClicked stays true from an accepted left click until that click is delivered; while it
		/// is set, hover and leave don't change the image and further left clicks are ignored.
		/// </summary>
		private bool isClicked = false;
		private bool isHover = false;

		private AnimationImage normalImage;
		private AnimationImage hoverImage;
		private AnimationImage clickImage;

		/// <summary>
		/// The click held back while the click image plays; AnimationButtonControl_AnimationStop
		/// passes it to the base class and then clears it.
		/// </summary>
		private System.Windows.Forms.MouseEventArgs mouseClickEvent;

		/// <summary>
		/// Hit-test bitmaps keyed by image name and frame index, e.g. "btn|3"; a frame is copied on
		/// first use and the copy is reused after that.
		/// </summary>
		private Dictionary<string, Bitmap> hitBitmapCache = new Dictionary<string, Bitmap>();

		/// <summary>
		/// AnimationButtonControlクラスのインスタンスを初期化します。
		/// </summary>
		public AnimationButtonControl()
		{
		}

		/// <summary>
		/// Controlの作成時に起動するイベントハンドラです。
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		}

		/// <summary>
		/// マウスカーソルの座標が切り替わったときのイベントハンドラです。
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Outside the drawn shape (a transparent pixel or a point past the frame bitmap), the
			// move counts as a leave even though the cursor is still over the control's rectangle,
			// and the base MouseMove is not raised.
			if (!HitTest(e.X, e.Y))
			{
				if (isHover)
				{
					OnMouseLeave(e);
				}
				return;
			}

			// Hover is entered only on the first move over an opaque pixel; later moves just pass
			// through to the base class.
			if (!isClicked && !isHover)
			{
				isHover = true;
				this.Cursor = Cursors.Hand;

				if (!isClicked)
				{
					if (HoverImage != null)
					{
						Image = HoverImage;
						IsLoop = true;
						Start();
					}
				}
			}
			
			base.OnMouseMove(e);
		}

		/// <summary>
		/// マウスカーソルがコントロールから外れたときのイベントハンドラです。
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			// OnMouseLeave is also called from OnMouseMove; the isHover check makes the later real
			// leave only pass through to the base class.
			if (isHover)
			{
				isHover = false;
				this.Cursor = Cursors.Default;

				if (!isClicked)
				{
					if (NormalImage != null)
					{
						Image = NormalImage;
						IsLoop = true;
						Start();
					}
				}
			}
			base.OnMouseLeave (e);
		}

		/// <summary>
		/// マウスでクリックされた時のイベントハンドラです。
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			// Buttons other than left go straight to the base class; a left click while a click
			// animation is unfinished is dropped.
			if (e.Button == MouseButtons.Left)
			{
				if (!isClicked)
				{
					// A click on a transparent pixel raises no MouseClick at all.
					if (!HitTest(e.X, e.Y))
					{
						return;
					}

					isClicked = true;
					Focus();
					if (ClickSound != null)
					{
						ClickSound.Play();
					}
					if (ClickImage != null)
					{
						Image = ClickImage;
						IsLoop = false;
						// The MouseClick event is deferred: the stored arguments are raised from
						// AnimationStop.
						AnimationStop += new EventHandler(AnimationButtonControl_AnimationStop);
						mouseClickEvent = e;
						Start();
					}
					else
					{
						// With no click image the click is passed on at once and isClicked is
						// cleared again afterwards.
						base.OnMouseClick(e);
						isClicked = false;
						return;
					}
				}
			}
			else
			{
				base.OnMouseClick(e);
			}
		}

		/// <summary>
		/// Does nothing when no click is pending; otherwise raises the stored click and returns the
		/// button to its unclicked state.
		/// </summary>
		private void AnimationButtonControl_AnimationStop(object sender, EventArgs e)
		{
			if (mouseClickEvent != null)
			{
				base.OnMouseClick(mouseClickEvent);
				isClicked = false;
				mouseClickEvent = null;
			}
		}

		/// <summary>
		/// Returns true when no frame is available, so a button without images is clickable
		/// everywhere; otherwise the point must lie inside the frame bitmap and hit a pixel with
		/// non-zero alpha. E.g. on a 100×40 frame, (100, 5) misses because valid X runs from 0 to
		/// 99.
		/// </summary>
		private bool HitTest(int X, int Y)
		{
			Bitmap b = GetBitmap();
			if (b == null)
			{
				return true;
			}

			if (X < 0 || X >= b.Width)
			{
				return false;
			}

			if (Y < 0 || Y >= b.Height)
			{
				return false;
			}

			if (b.GetPixel(X, Y).A != 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns null when CurrentIndex is negative or no image is set; otherwise copies frame
		/// CurrentIndex into a new Bitmap so GetPixel can read it, and caches that copy.
		/// </summary>
		private Bitmap GetBitmap()
		{
			if (CurrentIndex < 0)
			{
				return null;
			}

			if (Image == null)
			{
				return null;
			}

			string key = Image.Name + "|" + CurrentIndex;
			if (hitBitmapCache.ContainsKey(key))
			{
				return hitBitmapCache[key];
			}

			Bitmap createBitmap = new Bitmap(Image.GetImage(CurrentIndex));
			if (createBitmap == null)
			{
				return null;
			}

			hitBitmapCache[key] = createBitmap;
			return createBitmap;
		}
	}
}
