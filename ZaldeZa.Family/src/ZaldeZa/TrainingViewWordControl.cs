/*
 * Displays a practice word with its characters spaced evenly across the control, and draws
 * characters already written in a separate font and color. writedPosition counts the written
 * characters. Setting Text resets it to 0, WriteNextWord advances it and repaints, and HasNext
 * tells callers whether any characters remain.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZaldeZa {
    /// <summary>
    /// お手本表示用コンポーネント
    /// </summary>
    public class TrainingViewWordControl : Control {

        /// <summary>
        /// 文字表示用フォント
        /// </summary>
        private const string DEFAULT_WRITED_FONT = "メイリオ,30pt";

        /// <summary>
        /// 書いた文字表示色
        /// </summary>
        private const string DEFAULT_WRITED_COLOR = "MediumAquamarine";

        /// <summary>
        /// 書いた文字の終端n番目を示す
        /// </summary>
        private int writedPosition;

        /// <summary>
        /// These defaults match the values assigned in the constructor, so the designer treats
        /// unchanged values as default.
        /// </summary>
        [DefaultValue(typeof(Color), DEFAULT_WRITED_COLOR)]
        [Browsable(true)]
        public Color WritedColor { get; set; }

        [Browsable(true)]
        [DefaultValue(typeof(Font), DEFAULT_WRITED_FONT)]
        public Font WritedFont { get; set; }

        /// <summary>
        /// 表示する文字列。
        /// 設定すると書いた位置を先頭に戻して再描画する。
        /// </summary>
        public new String Text {
            get {
                return base.Text;
            }
            set {
                // Reset happens before the text changes, so the repaint triggered by Refresh shows
                // every character as unwritten.
                writedPosition = 0;
                base.Text = value;
                this.Refresh();
            }
        }

        public TrainingViewWordControl() {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.WritedColor = Color.MediumAquamarine;

            FontConverter fc = new System.Drawing.FontConverter();
            this.WritedFont = fc.ConvertFromString(DEFAULT_WRITED_FONT) as Font;
        }

        protected override void OnPaint(PaintEventArgs pe) {

            /*
             * リサイズ用の設定
             */
            if (this.DesignMode) {
                // The dashed outline is drawn only at design time, to show the control's bounds.
                Pen p = new Pen(Color.Black);
                p.DashStyle = DashStyle.Dash;
                pe.Graphics.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
            }

            pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // Width is split into Length+1 gaps, with character i centred at textWidth*i. For
            // example, width 500 and "abcd" gives 100, so centres fall at 100, 200, 300 and 400.
            // Empty text divides by 1 and draws nothing.
            int textWidth = ClientSize.Width / (Text.Length + 1);
            for (int i = 1; i <= Text.Length; i++) {

                string s = Text.Substring(i - 1, 1);
                Font f;
                Color c;

                //書いたか否か
                if (i <= writedPosition) {
                    f = WritedFont;
                    c = WritedColor;
                } else {
                    f = Font;
                    c = ForeColor;
                }

                // The measured size centres each character on its slot horizontally and in the
                // control vertically.
                SizeF sz = pe.Graphics.MeasureString(s, f);

                pe.Graphics.DrawString(s, f, new SolidBrush(c), textWidth * i - sz.Width / 2, Height / 2 - sz.Height / 2);
            }

            base.OnPaint(pe);
        }

        /// <summary>
        /// 文字表示を1文字進める
        /// </summary>
        public void WriteNextWord() {
            writedPosition += 1;
            // The counter still grows on calls past the end, but repainting happens only while it
            // is within the text.
            if (Text.Length >= writedPosition) {
                Refresh();
            }
        }

        /// <summary>
        /// 次の文字があるか
        /// 最後に到達していたらfalse、それ以外はtrueを返す
        /// </summary>
        public bool HasNext() {
            // True while at least one character remains unwritten.
            if (Text.Length > writedPosition)
                return true;
            else
                return false;
        }
    }
}
