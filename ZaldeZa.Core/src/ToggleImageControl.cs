/*
 * Makes a PictureBox behave like an image radio button: it swaps among normal, hover and checked
 * images and, once clicked, is the only checked ToggleImageControl among its parent's controls.
 * Every Checked assignment raises CheckedChanged while Enabled and then refreshes the image
 * through ChangeImage. A left press first checks the control and plays ClickSound, and the click
 * handler that follows unchecks the siblings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Media;

namespace ZaldeZa.Core
{
    /// <summary>
    /// トグル動作イメージコントロール
    /// </summary>
    public class ToggleImageControl : PictureBox
    {
        /// <summary>
        /// Checkedが変化した時に発生するイベント
        /// </summary>
        public event EventHandler CheckedChanged;

        //フォーカス中?
        private bool isFocused = false;
        //クリックした状態であるか?
        private bool checkedProperty = false;

        //ノーマルイメージ
        private Image normalImage = null;
        //クリックされた時のイメージ
        private Image checkedImage = null;
        //カーソルが合わされた時のイメージ
        private Image hoverImage = null;

        /// <summary>
        /// 通常時の画像を指定重複
        /// </summary>
        public Image NormalImage {
            // Each image setter repaints through ChangeImage, so images can be assigned in any
            // order and the right one still shows.
            set {
                normalImage = value;
                ChangeImage();
            }
            get {
                return normalImage;
            }
        }

        /// <summary>
        /// クリック時の画像を指定
        /// </summary>
        public Image CheckedImage {
            set {
                checkedImage = value;
                ChangeImage();
            }
            get {
                return checkedImage;
            }
        }

        /// <summary>
        /// マウスカーソルが合わさった時の画像を指定
        /// </summary>
        public Image HoverImage {
            set {
                hoverImage = value;
                ChangeImage();
            }
            get {
                return hoverImage;
            }
        }

        /// <summary>
        /// チェックするか
        /// </summary>
        public bool Checked {
            // Raises CheckedChanged even when the value is unchanged, and does so before the image
            // is swapped. OnClick assigns every sibling, so each of them gets the event.
            set {
                checkedProperty = value;
                OnCheckedChanged(EventArgs.Empty);
                ChangeImage();
            }
            get {
                return checkedProperty;
            }
        }

        /// <summary>
        /// クリック時再生する音
        /// </summary>
        [Browsable(false)]
        [Bindable(true)]
        [Localizable(true)]
        [Description("クリック時の音")]
        [DefaultValue(null)]
        public SoundPlayer ClickSound { get; set; }

        /// <summary>
        /// チェック時に呼ばれるイベント
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCheckedChanged(EventArgs e) {
            // A disabled control still changes Checked and its image; only the event is
            // suppressed.
            if (!this.Enabled) {
                return;
            }

            if (CheckedChanged != null) {
                CheckedChanged(this, e);
            }
        }

        /// <summary>
        /// All images are still null here, so ChangeImage leaves Image as it was. The transparent
        /// style lets BackColor be Color.Transparent.
        /// </summary>
        public ToggleImageControl()
            : base() {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            ChangeImage();
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            // Only the left button checks the control, and the sound plays on every left press,
            // even on a control that is already checked.
            if (e.Button == MouseButtons.Left) {
                if (!Checked) {
                    Checked = true;
                    Focus();
                }
                if (ClickSound != null) {
                    //音の再生
                    ClickSound.Play();
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e) {
            // Parent must be set. Every sibling ToggleImageControl is reassigned, this one to true
            // and the rest to false, so one stays checked per container. This one gets
            // CheckedChanged again after OnMouseDown.
            foreach (Control control in Parent.Controls) {
                if (control != null && control is ToggleImageControl) {
                    ToggleImageControl otherChecked = control as ToggleImageControl;
                    if (otherChecked == this) {
                        otherChecked.Checked = true;
                    } else {
                        otherChecked.Checked = false;
                    }
                }
            }
            base.OnClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            // isFocused marks mouse hover, not keyboard focus. It is set on the first move, so the
            // hover image is applied once per entry, and a checked control keeps its checked
            // image.
            if (!isFocused) {
                isFocused = true;
                if (!Checked && HoverImage != null) {
                    Image = HoverImage;
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e) {
            // Leaving restores the normal image only when the control is unchecked.
            if (isFocused) {
                isFocused = false;
                if (!Checked && NormalImage != null) {
                    Image = NormalImage;
                }
            }
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Priority is checked, then hover, then normal. A missing image falls through to the next,
        /// and if none applies, Image is left as it was.
        /// </summary>
        private void ChangeImage() {
            if (Checked && CheckedImage != null) {
                Image = CheckedImage;
                return;
            }
            if (isFocused && HoverImage != null) {
                Image = HoverImage;
                return;
            }
            if (NormalImage != null) {
                Image = NormalImage;
            }
        }
    }
}
