/*
 * Extends RichTextBox with two features: a shaded panel that fills the client area below the last
 * line of text, and a DualFont switch for the control's language options. The constructor creates
 * the panel hidden. Creating the handle, resizing and every text change call SetEofLocation, which
 * moves and sizes the panel from the pixel position of the end of the text. DualFont sends native
 * messages straight to the window procedure and changes only its own bit. The WordWrap,
 * HideSelection and ScrollBars setters send the stored DualFont value again after changing the
 * base property.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ZaldeZa.Senior
{
    public class MailTextboxControl : RichTextBox
    {
        #region 定数

        /// <summary>
        /// Base value for private window messages; the language-option message codes below equal it
        /// plus 120 and plus 121.
        /// </summary>
        private const int WM_USER = 0x400;

        /// <summary>
        /// コントロールの行数を取得します。
        /// パラメータ：なし
        /// 戻り値    ：行数
        /// </summary>
        private const int EM_GETLINECOUNT = 0x00BA;
        
        /// <summary>
        /// コントロールの言語オプションを設定します。
        /// W値：0、L値：設定するオプション
        /// </summary>
        private const int EM_SETLANGOPTIONS = 0x0478; // (WM_USER+120)

        /// <summary>
        /// コントロールの言語オプションを取得します。
        /// W値：0(NULL)、L値：0(NULL)
        /// 戻り値：現在の言語オプション。
        /// </summary>
        private const int EM_GETLANGOPTIONS = 0x0479; // (WM_USER+121)

        /// <summary>
        /// 一行にある文字列を取得します。
        /// W値：wParamワード。行番号
        /// L値：lParamワード。格納先バッファーのアドレス
        /// 戻り値：コピーされた文字数を返します。
        /// </summary>
        private const int EM_GETLINE = 0x00C4;

        /// <summary>
        /// 指定された行の最初の文字のインデックスを取得します。
        /// W値：行番号
        /// L値：0（未使用）
        /// 戻り値：指定された行の最初の文字のゼロベースのインデックス。
        /// </summary>
        private const int EM_LINEINDEX = 0x00BB;

        /// <summary>
        /// 指定した文字位置のある行の文字の長さを取得します。
        /// W値：文字のインデックス
        /// L値：0（未使用）
        /// 戻り値：指定された文字位置のある行の文字の長さを返します。
        /// </summary>
        private const int EM_LINELENGTH = 0x00C1;

        #endregion

        #region EM_SETLANGOPTIONS/EM_GETLANGOPTIONS 定数(flags)

        /// <summary>
        /// 二重フォント(DualFont)機能を有効にします。
        /// </summary>
        private const uint IMF_DUALFONT = 0x0080;

        #endregion

        /// <summary>
        /// 行数を取得します。
        /// </summary>
        public int LineCount
        {
            get
            {
                // 表示上の行数 (Windows では EM_GETLINECOUNT と同じ値。Mono は EM_ メッセージに答えないため管理コードで数える)
                return GetLineFromCharIndex(TextLength) + 1;
            }
        }

        /// <summary>
        /// Holds the last requested setting so the setters below can send it again. The constructor
        /// does not send it to the control; the control only receives it when DualFont or one of
        /// those setters is assigned.
        /// </summary>
        private bool dualFont = true;

        /// <summary>
        /// 二重フォント(DualFont)機能を使用するかどうかを示す値を取得または設定します。
        /// <para><see cref="EM_SETLANGOPTIONS"/></para>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        public bool DualFont
        {
            get
            {
                // Reading Handle needs a window handle. base.DefWndProc passes the message
                // straight to the native window procedure, and the returned option bitmask is
                // placed in result.Result.
                var result = Message.Create(Handle, EM_GETLANGOPTIONS, IntPtr.Zero, IntPtr.Zero);

                base.DefWndProc(ref result);
                uint n = (uint)result.Result.ToInt32();

                // Only the IMF_DUALFONT bit counts; other option bits are ignored.
                if ((n & IMF_DUALFONT) > 0)
                    return true;
                else
                    return false;
            }
            set
            {
                // 設定済みのlangoption値を取得
                var result = Message.Create(Handle, EM_GETLANGOPTIONS, IntPtr.Zero, IntPtr.Zero);
                base.DefWndProc(ref result);
                uint n = (uint)result.Result.ToInt32();

                uint flag = 0;
                if (value)
                    flag = n | IMF_DUALFONT;
                else
                    flag = n & (~IMF_DUALFONT);

                // The new option mask goes in lParam, and wParam stays zero.
                var result2 = Message.Create(Handle, EM_SETLANGOPTIONS, IntPtr.Zero, new IntPtr(flag));
                base.DefWndProc(ref result2);

                //プロパティ更新
                dualFont = value;
            }

        }

        /// <summary>
        /// 自動折り返しを示す値を取得または設定します。
        /// </summary>
        /// <remarks>設定後、二重フォント(DualFont)の設定を再適用します。</remarks>
        public new bool WordWrap
        {
            get { return base.WordWrap; }
            set
            {
                base.WordWrap = value;
                // Assigning the stored value runs the DualFont setter, which reads the options
                // again after the base change and writes the requested bit back.
                DualFont = dualFont;
            }
        }

        /// <summary>
        /// HideSelection プロパティを取得または設定します。
        /// </summary>
        /// <remarks>
        /// 設定後、二重フォント(DualFont)の設定を再適用します。
        /// </remarks>
        public new bool HideSelection
        {
            get { return base.HideSelection; }
            set
            {
                base.HideSelection = value;
                DualFont = dualFont;
            }
        }

        /// <summary>
        /// 表示される ScrollBar のタイプを取得または設定します。
        /// </summary>
        /// <remarks>
        /// 設定後、二重フォント(DualFont)の設定を再適用します。
        /// </remarks>
        public new RichTextBoxScrollBars ScrollBars
        {
            get { return base.ScrollBars; }
            set
            {
                base.ScrollBars = value;
                DualFont = dualFont;
            }
        }

        /// <summary>
        /// 読み取り専用の範囲の背景色を取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Color), DEFAULT_END_AREA_COLOR)]
        public Color EndAreaColor { get; set; }
        /// <summary>
        /// A const string, so it can serve as the attribute argument and also be converted to a
        /// Color in the constructor.
        /// </summary>
        private const string DEFAULT_END_AREA_COLOR = "WhiteSmoke";

        /// <summary>
        /// Child panel that covers the area from just below the last text line down to the bottom
        /// of the client area.
        /// </summary>
        private Panel eofMaker;

        /// <summary>
        /// <see cref="MailTextboxControl"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MailTextboxControl()
            : base()
        {
            // ColorConvでSystem.Drawing.Color型に変換
            ColorConverter cv = new ColorConverter();
            this.EndAreaColor = (Color)cv.ConvertFromString(DEFAULT_END_AREA_COLOR);

            // Any text edit can move the end of the text, so the panel is repositioned on every
            // change.
            this.TextChanged += MailTextboxControl_TextChanged;

            eofMaker = new Panel();
            eofMaker.BackColor = EndAreaColor;
            // Stays hidden until OnHandleCreated has given it a real position.
            eofMaker.Visible = false;
            eofMaker.Width = this.ClientRectangle.Width;
            this.Controls.Add(eofMaker);
        }

        /// <summary>ハンドルが作成されるときに、コントロールに対して行われる処理を行います。
        /// </summary>
        /// <param name="e">イベント データを格納している System.EventArgs。 </param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The panel is positioned before it is shown, so it never appears at its default
            // location.
            SetEofLocation();
            eofMaker.Visible = true;
        }

        /// <summary>子コントロールが加わったとき、ファイルの終わりを示すパネルをその後ろへ送ります。
        /// </summary>
        /// <param name="e">イベント データを格納している ControlEventArgs。 </param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Mono ではスクロールバーも子ウィンドウで、BringToFront した子はその直下に置かれるため、
            // スクロールバーより上にあるこのパネルに隠れる
            if (e.Control != eofMaker)
            {
                // Each other child that is added pushes the panel to the back of the z-order. The
                // panel itself is skipped when it is added in the constructor.
                eofMaker.SendToBack();
            }
        }

        /// <summary>コントロールのサイズ変更時に、ファイルの終わりを示すパネルの位置を更新します。
        /// </summary>
        /// <param name="e">イベント データを格納しているEventArgs。 </param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetEofLocation();
        }

        private void MailTextboxControl_TextChanged(object sender, EventArgs e)
        {
            SetEofLocation();
        }

        /// <summary>
        /// 行を取得します。
        /// </summary>
        /// <param name="rowIndex">行のインデックス。</param>
        /// <returns>行中の文字列。</returns>
        public string GetLine(int rowIndex)
        {
            // 表示上の行の先頭から次の行の先頭まで (改行は除く)。EM_LINEINDEX と同じ位置を管理コードで求める
            int start = GetFirstCharIndexFromLine(rowIndex);
            int next = GetFirstCharIndexFromLine(rowIndex + 1);
            // Takes the text from the start of this display line up to the start of the next, then
            // trims line breaks. For "ab\ncd", row 0 gives start 0 and next 3, so "ab\n" becomes
            // "ab". For row 1, next is -1, so TextLength is used: 5 - 3 = 2, giving "cd".
            return Text.Substring(start, (next < 0 ? TextLength : next) - start).TrimEnd('\r', '\n');
        }

        /// <summary>
        /// 指定した行の最初の文字のゼロベースのインデックス。
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <returns>指定された行の最初の文字のゼロベースのインデックス。</returns>
        private int GetLineIndex(int rowIndex)
        {
            // EM_LINEINDEX takes the row number in wParam and returns the character index where
            // that line begins.
            var ret = Message.Create(Handle, EM_LINEINDEX, new IntPtr(rowIndex), IntPtr.Zero);
            DefWndProc(ref ret);
            return ret.Result.ToInt32();
        }
        /// <summary>
        /// 指定した文字位置のある行の文字の長さを取得します。
        /// </summary>
        /// <param name="wordIndex">文字のインデックス</param>
        /// <returns>指定された文字位置のある行の文字の長さを返します。</returns>
        private int GetLineLength(int wordIndex)
        {
            // EM_LINELENGTH takes a character index, not a row, and returns the length of the line
            // that contains it.
            var ret = Message.Create(Handle, EM_LINELENGTH, new IntPtr(wordIndex), IntPtr.Zero);
            DefWndProc(ref ret);
            return ret.Result.ToInt32();
        }

        /// <summary>
        /// ファイルの終わりを示すパネルの位置を決定します。
        /// </summary>
        private void SetEofLocation()
        {
            // Point at the position just after the last character, in client coordinates. Its Y is
            // the top of the last line.
            var sp = this.GetPositionFromCharIndex(this.Text.Length);
            // One font height plus 3 pixels below the top of the last line, starting at the left
            // edge of the client area.
            var ep = new Point(this.ClientRectangle.X, sp.Y + Font.Height + 3);
            int remainHeight = this.ClientSize.Height - ep.Y;
            // When the text reaches the bottom, the height is clamped to zero. For example, with a
            // client height of 200, Y 190 and a font height of 15, the panel top is 208, which
            // gives -8, so the height becomes 0.
            if (remainHeight < 0) remainHeight = 0;
            //描画処理が競合しちらつかないよう、レイアウトロジックを一時停止します。
            SuspendLayout();
            eofMaker.Location = ep;
            // The width follows the current client width, so it replaces the width set in the
            // constructor.
            eofMaker.Size = new Size(this.ClientSize.Width, remainHeight);
            //描画処理を再開します。
            ResumeLayout();
        }
    }
}
