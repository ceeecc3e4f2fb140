/*
 * Runs a touch-oriented web search screen. The user builds a query in SearchWordText by
 * handwriting on ink canvases, with a syllabary keyboard, or with a multi-tap phone-style
 * keyboard. Search() encodes the query into the URL template of the checked engine toggle and
 * navigates the embedded WebBrowser. Keyboard input is first composed in candidateText; every
 * change goes through UpdateCandidateList, which asks TsfReconvComponent for conversions and shows
 * them three at a time, and committing (space, punctuation, a list click) inserts text at the
 * caret and resets the composition through ClearCandidateList. inputMode, keyboardMode and the
 * checked engine decide which of the five right-hand input panels is shown, and the handlers hide
 * the others. The full-screen browser view is animated by ResizeManagerComponent: preRect keeps
 * the bounds from before the animation, and ResizeManager_Finished flips isFullBrowser and places
 * the buttons once each animation ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using ZaldeZa.Core;

namespace ZaldeZa.Senior
{
    /// <summary>
    /// インターネットボードクラス
    /// </summary>
    public partial class InternetBoard : SeniorBaseBoard
    {
        #region 定数定義
        /// <summary>
        /// 濁点変換用文字列（変換元）
        /// </summary>
        private const string CONVERT_FROM_DAKUTEN_MARK =
            "かきくけこさしすせそたちつてとはひふへほぱぴぷぺぽカキクケコサシスセソタチツテトハヒフヘホパピプペポウ";

        /// <summary>
        /// 濁点変換用文字列（変換先）
        /// </summary>
        private const string CONVERT_TO_DAKUTEN_MARK =
            "がぎぐげござじずぜぞだぢづでどばびぶべぼばびぶべぼガギグゲゴザジズゼゾダヂヅデドバビブベボバビブベボヴ";

        /// <summary>
        /// 半濁点変換用文字列（変換元）
        /// </summary>
        private const string CONVERT_FROM_HANDAKUTEN_MARK =
            "はひふへほばびぶべぼハヒフヘホバビブベボ";

        /// <summary>
        /// 半濁点変換用文字列（変換先）
        /// </summary>
        private const string CONVERT_TO_HANDAKUTEN_MARK =
            "ぱぴぷぺぽぱぴぷぺぽパピプペポパピプペポ";

        /// <summary>
        /// モバイルタイプ変換用文字列（変換元）
        /// </summary>
        private const string CONVERT_FROM_MOBILE_MARK =
            "あいうえおつやゆよぁぃぅぇぉっゃゅょかきくけこさしすせそたちつてとはひふへほがぎぐげござじずぜぞだぢづでどばびぶべぼぱぴぷぺぽアイウエオツヤユヨァィゥェォッャュョカキクケコサシスセソタチツテトハヒフヘホヴガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyzＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ";

        /// <summary>
        /// モバイルタイプ変換用文字列（変換先）
        /// </summary>
        private const string CONVERT_TO_MOBILE_MARK =
            "ぁぃぅぇぉっゃゅょあいうえおづやゆよがぎぐげござじずぜぞだぢづでどばびぶべぼかきくけこさしすせそたちつてとぱぴぷぺぽはひふへほァィゥェォッャュョアイヴエオヅヤユヨガギグゲゴザジズゼゾダヂヅデドバビブベボウカキクケコサシスセソタチツテトパピプペポハヒフヘホabcdefghijklmnopqrstuvwxyzＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// キーボードCAPS変換用文字列（変換元）
        /// </summary>
        private const string CONVERT_FROM_KEYBOARD_CAPS =
            "あいうえおつやゆよぁぃぅぇぉっゃゅょアイウエオツヤユヨABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyzＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ";

        /// <summary>
        /// キーボードCAPS変換用文字列（変換先）
        /// </summary>
        private const string CONVERT_TO_KEYBOARD_CAPS =
            "ぁぃぅぇぉっゃゅょあいうえおつやゆよァィゥェォッャュョabcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺ";

        /// <summary>
        /// 入力候補リストの表示件数
        /// </summary>
        private const int CANDIDATE_LIST_COUNT = 3;

        /// <summary>
        /// 入力モードの種類
        /// </summary>
        private enum InputMode
        {
            /// <summary>
            /// 手書き入力
            /// </summary>
            Write = 1,
            /// <summary>
            /// キーボード入力
            /// </summary>
            Keyboard = 2
        }

        /// <summary>
        /// キーボード入力形式の種類
        /// </summary>
        private enum KeyboardMode
        {
            /// <summary>
            /// 五十音
            /// </summary>
            Syllabary = 1,
            /// <summary>
            /// モバイル
            /// </summary>
            Mobile = 2
        }
        #endregion

        #region メンバー変数宣言
        /// <summary>
        /// 検索URL
        /// </summary>
        private string searchUrl = null;

        /// <summary>
        /// 検索ワードのエンコード名
        /// </summary>
        private string searchCharset = null;

        /// <summary>
        /// 全画面モード
        /// </summary>
        private bool isFullBrowser = false;

        /// <summary>
        /// 画面移動タイミング処理
        /// </summary>
        private ResizeManagerComponent resizeManager = null;

        /// <summary>
        /// 入力モード
        /// </summary>
        private InputMode inputMode = InputMode.Write;

        /// <summary>
        /// 移動前のコントロールの位置とサイズ情報
        /// </summary>
        private Dictionary<string, Rectangle> preRect = null;

        /// <summary>
        /// キーボードモード
        /// </summary>
        private KeyboardMode keyboardMode = KeyboardMode.Syllabary;

        /// <summary>
        /// 手書き文字認識
        /// </summary>
        private InkRecognizeComponent recognizer = null;

        /// <summary>
        /// 選択中の文字
        /// </summary>
        private string candidateText = "";

        /// <summary>
        /// 文字候補
        /// </summary>
        private List<string> candidateList = null;

        /// <summary>
        /// 候補表示中
        /// </summary>
        private int candidateIndex = -1;

        /// <summary>
        /// 前回の入力文字
        /// </summary>
        private string preCandidateText = "";

        /// <summary>
        /// 再変換機能
        /// </summary>
        private TsfReconvComponent tsfReconv = null;
        #endregion

        #region InternetBoard(コンストラクタ,デストラクタ)
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InternetBoard()
        {
            // デザイナ用メソッド
            InitializeComponent();

            // 画面切替え処理初期化
            resizeManager = new ResizeManagerComponent();
            // Every finished animation, whether growing or shrinking, ends in
            // ResizeManager_Finished, which flips isFullBrowser, so the flag changes only after
            // the animation completes and not when the button is pressed.
            resizeManager.Finished += ResizeManager_Finished;
            // Length of each resize animation as passed to the resize component; its unit is
            // defined by ResizeManagerComponent.
            resizeManager.TotalTime = 50;

            // 全画面モード
            isFullBrowser = false;

            // 手書き文字認識初期化
            recognizer = new InkRecognizeComponent();

            // 入力モード
            inputMode = InputMode.Write;

            // キーボードモード
            keyboardMode = KeyboardMode.Syllabary;

            // 文字列初期化
            candidateText = "";

            // 文字候補表示リスト初期化
            candidateList = new List<string>();

            // 前回の入力文字
            preCandidateText = "";

            // 再変換必要機能初期化
            tsfReconv = new TsfReconvComponent();

            // コントロールの位置とサイズ情報初期化
            preRect = new Dictionary<string, Rectangle>();

            // Dispose時の処理
            this.Disposed += InternetBoard_Disposed;
        }
        #endregion

        #region OnLoad
        /// <summary>
        /// ロード時に一度だけ行う処理
        /// </summary>
        /// <param name="e">イベント発行時引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // サポートリソース設定
            SupportResourceList.Add(new ButtonGroupConfigLoader());

            // OnLoad
            base.OnLoad(e);

            // The general engine is the default; the session value "SearchType" can choose
            // "Gourmet" or "Travel" instead. Any other value, a missing key or a null Session
            // keeps this default.
            string searchType = "Search";
            if (Session != null)
            {
                string data = Session.GetData("SearchType");
                if (data != null)
                {
                    searchType = data;
                }
            }
            // Checking an engine toggle is what selects the engine: SearchButton_CheckedChanged
            // reads the URL template and charset from that toggle's Tag and moves the shared pen
            // and keyboard-switch controls onto the matching handwriting panel.
            if (searchType == "Gourmet")
            {
                SearchButton2.Checked = true;
            }
            else if (searchType == "Travel")
            {
                SearchButton3.Checked = true;
            }
            else
            {
                // Reached for "Search", for any unrecognised value and when no session data
                // exists.
                SearchButton1.Checked = true;
            }

            // ペンモード
            WriteTypePencilButton.Checked = true;

            // キーボード配列
            HiraganaTypeButton.Checked = true;
            // Marks the syllabary choice on the keyboard panel's own selector, matching the
            // initial keyboardMode of Syllabary.
            KeyboardTypeSelectButton1.Checked = true;
            // Both keyboards start on hiragana. Their CheckedChanged handlers load a button layout
            // named by the toggle's Tag whenever a toggle becomes checked.
            MobileTypeHiraganaButton.Checked = true;

            // フォーカスをあてる
            SearchWordText.Focus();
        }
        #endregion

        #region InternetBoard_Disposed
        /// <summary>
        /// 破棄時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void InternetBoard_Disposed(object sender, EventArgs e)
        {
            // 再変換必要機能
            tsfReconv.Dispose();
        }
        #endregion

        #region KeyboardEvent
        /// <summary>
        /// キーボード入力
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void KeyboardButton_ButtonClick(object sender, ButtonClickEventArgs e)
        {
            // Space commits the composition followed by a space, inserted literally at the caret.
            // For example, candidateText "ねこ" becomes "ねこ " in the search box, and the composition
            // is then cleared.
            if (e.Value == " ")
            {
                AppendKeyboardEditText(candidateText + " ");
                ClearCandidateList();
            }
            else if (e.Value == "\n")
            {
                // Enter commits in two steps: the composed text is inserted literally, then
                // {ENTER} goes through SendKeys as a real keystroke. The search box's own Enter
                // handling then runs as if the key had been pressed.
                AppendKeyboardEditText(candidateText);
                AppendKeyboardEditText("{ENTER}", false);
                ClearCandidateList();
            }
            else if (e.Value == "゛")
            {
                // With nothing composed there is no character to modify. Only focus is restored,
                // here rather than at the end, because the return skips the shared refocus step.
                if (candidateText.Length <= 0)
                {
                    if (!SearchWordText.Focused)
                    {
                        SearchWordText.Focus();
                    }
                    return;
                }

                // pre holds everything before the last composed character. With a single character
                // it stays empty, so the whole composition is replaced.
                string pre = "";
                if (candidateText.Length > 1)
                {
                    pre = candidateText.Substring(0, candidateText.Length - 1);
                }

                string word = candidateText.Substring(candidateText.Length - 1);
                // The character's position in the source table selects the character at the same
                // position in the target table, e.g. か at index 0 becomes が, and ぱ becomes ば. A
                // character that is not in the table leaves the composition and the candidate list
                // unchanged.
                int index = CONVERT_FROM_DAKUTEN_MARK.IndexOf(word);
                if (index >= 0)
                {
                    string dakuten = CONVERT_TO_DAKUTEN_MARK.Substring(index, 1);
                    candidateText = pre + dakuten;

                    // The modified composition gets a fresh set of conversion candidates, starting
                    // from the first page.
                    UpdateCandidateList(candidateText);
                }
            }
            else if (e.Value == "゜")
            {
                if (candidateText.Length <= 0)
                {
                    if (!SearchWordText.Focused)
                    {
                        SearchWordText.Focus();
                    }
                    return;
                }

                string pre = "";
                if (candidateText.Length > 1)
                {
                    pre = candidateText.Substring(0, candidateText.Length - 1);
                }

                string word = candidateText.Substring(candidateText.Length - 1);
                // Same lookup with the semi-voiced tables: は or ば becomes ぱ, and any other last
                // character is left as it is.
                int index = CONVERT_FROM_HANDAKUTEN_MARK.IndexOf(word);
                if (index >= 0)
                {
                    string handakuten = CONVERT_TO_HANDAKUTEN_MARK.Substring(index, 1);
                    candidateText = pre + handakuten;

                    UpdateCandidateList(candidateText);
                }
            }
            else if (e.Value == "{CAPS}")
            {
                if (candidateText.Length <= 0)
                {
                    if (!SearchWordText.Focused)
                    {
                        SearchWordText.Focus();
                    }
                    return;
                }

                string pre = "";
                if (candidateText.Length > 1)
                {
                    pre = candidateText.Substring(0, candidateText.Length - 1);
                }

                string word = candidateText.Substring(candidateText.Length - 1);
                // The caps tables switch the last character between sizes or cases, e.g. あ and ぁ,
                // つ and っ, A and a, full-width Ａ and ａ. Large katakana such as ア only turn into
                // the small form ァ.
                int index = CONVERT_FROM_KEYBOARD_CAPS.IndexOf(word);
                if (index >= 0)
                {
                    string caps = CONVERT_TO_KEYBOARD_CAPS.Substring(index, 1);
                    candidateText = pre + caps;

                    UpdateCandidateList(candidateText);
                }
            }
            else
            {
                // Any other key value, whether one or several characters, is appended to the
                // composition. For example, "ね" then "こ" gives "ねこ", and candidates are queried
                // again after each key.
                candidateText += e.Value;
                UpdateCandidateList(candidateText);
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                // Keeps the caret in the search box, so the next literal insert or SendKeys
                // keystroke lands there.
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// モバイルキーボード入力
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void MobileKeyboardButton_ButtonClick(object sender, ButtonClickEventArgs e)
        {
            // Mobile backspace reuses the syllabary logic: it first shortens the composition, and
            // only deletes from the text box when no candidates are shown.
            if (e.Value == "{BACKSPACE}")
            {
                BackSpaceButton_Click(sender, EventArgs.Empty);
            }
            else if (e.Value == "{CAPS}")
            {
                // As in the syllabary keyboard, an empty composition leaves nothing to convert, so
                // the handler only refocuses and returns.
                if (candidateText.Length <= 0)
                {
                    if (!SearchWordText.Focused)
                    {
                        SearchWordText.Focus();
                    }
                    return;
                }

                string pre = "";
                if (candidateText.Length > 1)
                {
                    pre = candidateText.Substring(0, candidateText.Length - 1);
                }

                string word = candidateText.Substring(candidateText.Length - 1);
                // The mobile tables map characters so that repeated presses cycle: つ → っ → づ → つ,
                // は → ば → ぱ → は, and A → a → Ａ → ａ → A.
                int index = CONVERT_FROM_MOBILE_MARK.IndexOf(word);
                if (index >= 0)
                {
                    string cor = CONVERT_TO_MOBILE_MARK.Substring(index, 1);
                    candidateText = pre + cor;

                    // Candidates are rebuilt for the converted composition.
                    UpdateCandidateList(candidateText);
                }
            }
            else if (e.Value == " ")
            {
                // Commits the composition and then a space as two literal inserts; the result
                // matches the syllabary space.
                AppendKeyboardEditText(candidateText);
                AppendKeyboardEditText(" ");
                ClearCandidateList();
            }
            else if (e.Value == "\n")
            {
                // Same two-step commit as the syllabary Enter: literal text first, then a real
                // Enter keystroke through SendKeys.
                AppendKeyboardEditText(candidateText);
                AppendKeyboardEditText("{ENTER}", false);
                ClearCandidateList();
            }
            else if (preCandidateText != "" && e.Value.Contains(preCandidateText) && e.Value.Length > 1)
            {
                // Repeat-tap branch. If a key's value has more than one character and contains the
                // last tapped character (preCandidateText), the last composed character is
                // replaced by the next one in that value instead of a new character being
                // appended. For a key valued "abc", successive taps give a, b, c, then a again.
                string pre = "";
                if (candidateText.Length > 1)
                {
                    pre = candidateText.Substring(0, candidateText.Length - 1);
                }

                // With "abc" and previous character 'b', index 1 is below the last position 2, so
                // 'c' is taken. With previous 'c', index 2 is the last position, so the cycle
                // wraps to 'a'.
                int index = e.Value.IndexOf(preCandidateText);
                string update = "";
                if (index < e.Value.Length - 1)
                {
                    update = e.Value.Substring(index + 1, 1);
                }
                else
                {
                    update = e.Value.Substring(0, 1);
                }

                candidateText = pre + update;
                // Remembering the newly shown character lets the next tap on the same key advance
                // the cycle again.
                preCandidateText = update;
                UpdateCandidateList(candidateText);
            }
            else
            {
                // A first tap, or a tap on a key whose value lacks the previous character, appends
                // only the value's first character (e.g. 'a' from "abc") and starts a new cycle
                // from it.
                string update = e.Value.Substring(0, 1);
                candidateText += update;
                UpdateCandidateList(candidateText);
                preCandidateText = update;
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// ←入力
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void MobileLeftButton_Click(object sender, EventArgs e)
        {
            // The arrow goes through SendKeys as a real keystroke, so the text box moves its own
            // caret; candidateText is not touched.
            AppendKeyboardEditText("{LEFT}", false);

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// ↑入力
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void MobileUpButton_Click(object sender, EventArgs e)
        {
            // Sent as a real Up keystroke to the focused search box, like the other arrow buttons;
            // the composition is left unchanged.
            AppendKeyboardEditText("{UP}", false);

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// ↓入力
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void MobileDownButton_Click(object sender, EventArgs e)
        {
            // Sent as a real Down keystroke; the syllabary keyboard's down button is wired to this
            // same handler.
            AppendKeyboardEditText("{DOWN}", false);

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// →入力
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void MobileRightButton_Click(object sender, EventArgs e)
        {
            // The first press ends a pending multi-tap cycle without moving the caret, so the next
            // tap on the same key appends a new character instead of cycling. To type "ああ", tap
            // the key giving あ, press →, then tap it again. Only when no cycle is pending does it
            // send {RIGHT}.
            if (preCandidateText != "")
            {
                preCandidateText = "";
            }
            else
            {
                AppendKeyboardEditText("{RIGHT}", false);
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// ␣入力
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void MobileSpaceButton_Click(object sender, EventArgs e)
        {
            // The space goes through the mobile key handler, which commits the composition and
            // then inserts a literal space.
            MobileKeyboardButton_ButtonClick(sender, new ButtonClickEventArgs(" "));

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// ↲入力
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void MobileEnterButton_Click(object sender, EventArgs e)
        {
            // Enter goes through the mobile key handler: the composition is committed, then a real
            // Enter keystroke is sent.
            MobileKeyboardButton_ButtonClick(sender, new ButtonClickEventArgs("\n"));

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }
        #endregion

        #region PenEvent
        /// <summary>
        /// ペン☆クリック時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void PenButton_Click(object sender, EventArgs e)
        {
            // Drawing mode is applied to the canvases on all three handwriting panels, so
            // switching the engine keeps the same pen mode.
            SetPenMode(WriteGeneralPanel, InkCanvasControl.PenModeType.Draw);
            SetPenMode(WriteGourmetPanel, InkCanvasControl.PenModeType.Draw);
            SetPenMode(WriteTravelPanel, InkCanvasControl.PenModeType.Draw);

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// 消しゴム☆クリック時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void EraserButton_Click(object sender, EventArgs e)
        {
            // Wipe mode is applied on all three handwriting panels at once, for the same reason as
            // drawing mode.
            SetPenMode(WriteGeneralPanel, InkCanvasControl.PenModeType.Wipe);
            SetPenMode(WriteGourmetPanel, InkCanvasControl.PenModeType.Wipe);
            SetPenMode(WriteTravelPanel, InkCanvasControl.PenModeType.Wipe);

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }
        #endregion

        #region ResizeEvent
        /// <summary>
        /// 表示域移動処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void ResizeManager_Finished(object sender, EventArgs e)
        {
            // isFullBrowser still holds the state from before the animation, so true here means
            // the shrink animation has just finished.
            if (isFullBrowser)
            {
                // The panel returns to BrowserPanel, after being moved onto the board for the
                // full-screen animation.
                BrowserViewPanel.Parent = BrowserPanel;

                ResizeDownButton.Visible = false;
                ResizeUpButton.Visible = true;
                // The operate panel goes back to the location recorded just before growing.
                InternetOperatePanel.Location = preRect["InternetOperatePanel"].Location;
                InternetOperatePanel.Visible = true;

                // nextBackBottom is the gap between BackButton's bottom and the board's bottom,
                // measured while the button still sits at its full-screen position. It is reused
                // to keep the same gap above the restored panel's bottom. With the designer sizes,
                // Y 660, height 67 and board 727 give a gap of 0, so in the 561-high panel the
                // button goes to Y 494.
                int nextBackBottom = Size.Height - BackButton.Top - BackButton.Height;
                BackButton.Location = new Point(BackButton.Left, BrowserViewPanel.Height - nextBackBottom - BackButton.Height);
                BackButton.Visible = true;

                // Browser back and forward use the same gap, so they stay on one row with
                // BackButton.
                BrowserBackButton.Location = new Point(BrowserBackButton.Left, BrowserViewPanel.Height - nextBackBottom - BrowserBackButton.Height);
                BrowserBackButton.Visible = true;

                BrowserForwardButton.Location = new Point(BrowserForwardButton.Left, BrowserViewPanel.Height - nextBackBottom - BrowserForwardButton.Height);
                BrowserForwardButton.Visible = true;

                isFullBrowser = false;
            }
            else
            {
                // The grow animation has just finished.
                isFullBrowser = true;

                // oldBottom and oldRight are the operate panel's distances to the bottom and right
                // edges of the panel's old bounds, and the same distances are kept against the new
                // client size. With the designer sizes, 561-493-67 = 1 and 578-303-272 = 3, so a
                // 1280×727 client puts the panel at (1005, 659).
                int oldBottom = preRect["BrowserViewPanel"].Height - InternetOperatePanel.Top - InternetOperatePanel.Height;
                int oldRight = preRect["BrowserViewPanel"].Width - InternetOperatePanel.Left - InternetOperatePanel.Width;
                InternetOperatePanel.Location = new Point(
                    BrowserViewPanel.ClientSize.Width - oldRight - InternetOperatePanel.Width,
                    BrowserViewPanel.ClientSize.Height - oldBottom - InternetOperatePanel.Height);

                // The shrink and grow buttons share one spot, so exactly one of them is shown:
                // here it is the shrink button.
                ResizeDownButton.Visible = true;
                ResizeUpButton.Visible = false;
                InternetOperatePanel.Visible = true;

                // Same idea for BackButton. With the designer sizes, 561-494-67 = 0, so the button
                // ends up flush with the bottom of the enlarged panel.
                int oldBackBottom = preRect["BrowserViewPanel"].Height - BackButton.Top - BackButton.Height;
                BackButton.Location = new Point(BackButton.Left, BrowserViewPanel.Height - oldBackBottom - BackButton.Height);
                BackButton.Visible = true;

                BrowserBackButton.Location = new Point(BrowserBackButton.Left, BrowserViewPanel.Height - oldBackBottom - BrowserBackButton.Height);
                BrowserBackButton.Visible = true;

                BrowserForwardButton.Location = new Point(BrowserForwardButton.Left, BrowserViewPanel.Height - oldBackBottom - BrowserForwardButton.Height);
                BrowserForwardButton.Visible = true;
            }
        }
        #endregion

        #region SearchEvent
        /// <summary>
        /// 検索ボタンチェック時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void SearchButton_CheckedChanged(object sender, EventArgs e)
        {
            // 画面情報変更
            if (SearchButton1.Checked)
            {
                // The pen/eraser toggles and the keyboard-switch button exist only once and are
                // reparented onto the handwriting panel of the checked engine. The checks run in
                // the order 1, 2, 3, so the first checked toggle wins.
                ChangeKeyboardButton.Parent = WriteGeneralPanel;
                WriteTypePanel.Parent = WriteGeneralPanel;
            }
            else if (SearchButton2.Checked)
            {
                ChangeKeyboardButton.Parent = WriteGourmetPanel;
                WriteTypePanel.Parent = WriteGourmetPanel;
            }
            else if (SearchButton3.Checked)
            {
                ChangeKeyboardButton.Parent = WriteTravelPanel;
                WriteTypePanel.Parent = WriteTravelPanel;
            }

            // 手書き文字入力
            if (inputMode == InputMode.Write)
            {
                // In handwriting mode, only the handwriting panel for the checked engine stays
                // visible, and the other four input panels are hidden. Visible is written only
                // when it actually changes.
                if (SearchButton1.Checked)
                {
                    if (KeyboardPanel.Visible)
                    {
                        KeyboardPanel.Visible = false;
                    }
                    if (MobilePanel.Visible)
                    {
                        MobilePanel.Visible = false;
                    }
                    if (WriteGourmetPanel.Visible)
                    {
                        WriteGourmetPanel.Visible = false;
                    }
                    if (WriteTravelPanel.Visible)
                    {
                        WriteTravelPanel.Visible = false;
                    }
                    if (!WriteGeneralPanel.Visible)
                    {
                        WriteGeneralPanel.Visible = true;
                    }
                }
                else if (SearchButton2.Checked)
                {
                    if (KeyboardPanel.Visible)
                    {
                        KeyboardPanel.Visible = false;
                    }
                    if (MobilePanel.Visible)
                    {
                        MobilePanel.Visible = false;
                    }
                    if (WriteGeneralPanel.Visible)
                    {
                        WriteGeneralPanel.Visible = false;
                    }
                    if (WriteTravelPanel.Visible)
                    {
                        WriteTravelPanel.Visible = false;
                    }
                    if (!WriteGourmetPanel.Visible)
                    {
                        WriteGourmetPanel.Visible = true;
                    }
                }
                else if (SearchButton3.Checked)
                {
                    if (KeyboardPanel.Visible)
                    {
                        KeyboardPanel.Visible = false;
                    }
                    if (MobilePanel.Visible)
                    {
                        MobilePanel.Visible = false;
                    }
                    if (WriteGeneralPanel.Visible)
                    {
                        WriteGeneralPanel.Visible = false;
                    }
                    if (WriteGourmetPanel.Visible)
                    {
                        WriteGourmetPanel.Visible = false;
                    }
                    if (!WriteTravelPanel.Visible)
                    {
                        WriteTravelPanel.Visible = true;
                    }
                }
            }
            else if (inputMode == InputMode.Keyboard)
            {
                // In keyboard mode every handwriting panel and MobilePanel is hidden and
                // KeyboardPanel is shown, whatever the engine.
                if (WriteGeneralPanel.Visible)
                {
                    WriteGeneralPanel.Visible = false;
                }
                if (WriteGourmetPanel.Visible)
                {
                    WriteGourmetPanel.Visible = false;
                }
                if (WriteTravelPanel.Visible)
                {
                    WriteTravelPanel.Visible = false;
                }
                if (MobilePanel.Visible)
                {
                    MobilePanel.Visible = false;
                }
                if (!KeyboardPanel.Visible)
                {
                    KeyboardPanel.Visible = true;
                }
            }

            // 検索ボタン選択
            ToggleImageControl button = sender as ToggleImageControl;
            // Only a ToggleImageControl sender carries an engine Tag; any other sender stops here
            // without updating the engine or searching.
            if (button == null)
            {
                return;
            }
            // An unchecked sender leaves searchUrl and searchCharset as they are, but still falls
            // through to the search call at the end.
            if (button.Checked)
            {
                // The Tag is split on '|'. The part starting with "http" becomes the URL template
                // containing {searchTerms}, and any other part that names an encoding the runtime
                // knows becomes the charset. Part order does not matter, unknown parts are
                // ignored, and the charset defaults to utf-8.
                string tag = button.Tag.ToString();
                string[] values = tag.Split('|');
                string url = "";
                string cs = "utf-8";
                foreach (string value in values)
                {
                    if (value.StartsWith("http"))
                    {
                        url = value;
                    }
                    else if (CheckCharset(value))
                    {
                        cs = value;
                    }
                }
                // A Tag without a URL part clears the engine, so SearchButton_Click then does
                // nothing.
                if (url.Trim().Length == 0)
                {
                    searchUrl = "";
                    searchCharset = "utf-8";
                    return;
                }
                searchUrl = url;
                searchCharset = cs;
            }

            // Choosing an engine immediately re-runs the current search-box text against it;
            // Search itself ignores an empty box.
            SearchButton_Click(sender, e);
        }

        /// <summary>
        /// 検索テキストボックスのキー入力時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void SearchWordText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter ('\r') starts a search; every other key is left to the text box.
            if (e.KeyChar == '\r')
            {
                if (searchUrl == null)
                {
                    SearchButton_Click(SearchButton1, EventArgs.Empty);
                    return;
                }
                Search();
            }
        }

        /// <summary>
        /// 検索ボタンクリック時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            // An empty or whitespace-only template means there is no engine to search with.
            if (searchUrl.Trim().Length == 0)
            {
                return;
            }

            Search();
        }
        #endregion

        #region ResizeMenu
        /// <summary>
        /// 全画面表示ボタンクリック時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void ResizeUpButton_Click(object sender, EventArgs e)
        {
            // Grows only from the normal layout; further clicks while in full-screen mode only
            // move focus to the browser.
            if (!isFullBrowser)
            {
                // A child control is clipped to its parent, and BrowserPanel is only 640 wide, so
                // the panel moves onto the board itself so it can cover the whole board.
                BrowserViewPanel.Parent = this;
                // 直前のサイズと位置を記憶
                preRect["BrowserViewPanel"] = new Rectangle(BrowserViewPanel.Location, BrowserViewPanel.Size);
                // Raises the panel above the input panels in the board's z-order, so the enlarged
                // browser is drawn on top of them.
                BrowserViewPanel.BringToFront();
                // The panel animates to the board's origin and full size.
                resizeManager.Add(new ResizeManagerComponent.ResizeControlInfo(BrowserViewPanel, new Point(0, 0), Size));
                // next is the height of the strip below the browser inside the panel, where the
                // buttons sit: 561-488-0 = 73 with the designer sizes. The browser's target height
                // is the board height minus this strip, e.g. 727-73 = 654.
                int next = BrowserViewPanel.ClientSize.Height - InternetBrowser.Height - InternetBrowser.Top;
                resizeManager.Add(new ResizeManagerComponent.ResizeControlInfo(
                    InternetBrowser, 
                    InternetBrowser.Location,
                    new Size(Size.Width, Size.Height - next)));
                // 直前のサイズと位置を記憶
                preRect["InternetOperatePanel"] = new Rectangle(InternetOperatePanel.Location, InternetOperatePanel.Size);
                // The operate panel is hidden during the animation; ResizeManager_Finished moves
                // it and shows it again.
                InternetOperatePanel.Visible = false;
                // Starts the animation; the Finished event fires once it completes.
                resizeManager.Start();
            }

            // ブラウザにフォーカスをあてる
            if (!InternetBrowser.Focused)
            {
                // Focus moves to the browser so the enlarged page can be used right away.
                InternetBrowser.Focus();
            }
        }

        /// <summary>
        /// 元に戻すボタンクリック時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void ResizeDownButton_Click(object sender, EventArgs e)
        {
            // Shrinks only from full-screen mode; otherwise the click only refocuses the search
            // box.
            if (isFullBrowser)
            {
                // The panel animates back to the location and size recorded in preRect before
                // growing.
                resizeManager.Add(new ResizeManagerComponent.ResizeControlInfo(BrowserViewPanel, preRect["BrowserViewPanel"].Location, preRect["BrowserViewPanel"].Size));
                // The same strip height is measured again, so the browser's target height is the
                // recorded panel height minus that strip.
                int next = BrowserViewPanel.ClientSize.Height - InternetBrowser.Height - InternetBrowser.Top;
                resizeManager.Add(new ResizeManagerComponent.ResizeControlInfo(InternetBrowser,
                    InternetBrowser.Location,
                    new Size(preRect["BrowserViewPanel"].Width, preRect["BrowserViewPanel"].Height - next)));
                // Hidden while shrinking; ResizeManager_Finished restores its recorded location
                // and shows it.
                InternetOperatePanel.Visible = false;
                resizeManager.Start();
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }
        #endregion

        #region BackEvent
        /// <summary>
        /// 戻る☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void BackButton_Click(object sender, EventArgs e)
        {
            // Leaves this screen for the board named "menu.board" through the base class.
            ChangeBoard("menu.board");
        }
        #endregion

        #region SubmitButtonEvent
        /// <summary>
        /// 検索☆クリック時（汎用手書き）
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void WriteGeneralSubmitButton_Click(object sender, EventArgs e)
        {
            // The text recognised from the three general canvases replaces the search box
            // contents, and the search runs at once. If nothing was recognised the box ends up
            // empty and Search does nothing.
            SearchWordText.Text = GetSearchWordText(new InkCanvasControl[]{
                SearchGeneralWord1,
                SearchGeneralWord2,
                SearchGeneralWord3});
            Search();
        }

        /// <summary>
        /// 検索☆クリック時（グルメ手書き）
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void WriteGourmetSubmitButton_Click(object sender, EventArgs e)
        {
            // Same flow for the two gourmet canvases: recognised words joined with spaces replace
            // the search text, then the search runs.
            SearchWordText.Text = GetSearchWordText(new InkCanvasControl[]{
                SearchGourmetWord1,
                SearchGourmetWord2});
            Search();
        }

        /// <summary>
        /// 検索☆クリック時（トラベル手書き）
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void WriteTravelSubmitButton_Click(object sender, EventArgs e)
        {
            // Same flow for the two travel canvases.
            SearchWordText.Text = GetSearchWordText(new InkCanvasControl[]{
                SearchTravelWord1,
                SearchTravelWord2});
            Search();
        }
        #endregion

        #region ChangeTypeEvent
        /// <summary>
        /// 文字入力☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void ChangeKeyboardButton_Click(object sender, EventArgs e)
        {
            // Recording keyboard mode makes later engine changes show a keyboard instead of a
            // handwriting panel.
            inputMode = InputMode.Keyboard;

            if (WriteGeneralPanel.Visible)
            {
                WriteGeneralPanel.Visible = false;
            }
            if (WriteGourmetPanel.Visible)
            {
                WriteGourmetPanel.Visible = false;
            }
            if (WriteTravelPanel.Visible)
            {
                WriteTravelPanel.Visible = false;
            }

            // keyboardMode remembers the keyboard last chosen, so returning from handwriting
            // reopens that same layout.
            if (keyboardMode == KeyboardMode.Syllabary)
            {
                if (MobilePanel.Visible)
                {
                    MobilePanel.Visible = false;
                }
                if (!KeyboardPanel.Visible)
                {
                    KeyboardPanel.Visible = true;
                }
            }
            else if (keyboardMode == KeyboardMode.Mobile)
            {
                if (KeyboardPanel.Visible)
                {
                    KeyboardPanel.Visible = false;
                }
                if (!MobilePanel.Visible)
                {
                    MobilePanel.Visible = true;
                }
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }
        #endregion

        #region WriteType

        /// <summary>
        /// ペン☆クリック時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void WriteTypeButton_CheckedChanged(object sender, EventArgs e)
        {
            // The pencil is checked first. If neither toggle is checked, the canvases keep their
            // current mode.
            if (WriteTypePencilButton.Checked)
            {
                SetPenMode(WriteGeneralPanel, InkCanvasControl.PenModeType.Draw);
                SetPenMode(WriteGourmetPanel, InkCanvasControl.PenModeType.Draw);
                SetPenMode(WriteTravelPanel, InkCanvasControl.PenModeType.Draw);
            }
            else if (WriteTypeEraserButton.Checked)
            {
                SetPenMode(WriteGeneralPanel, InkCanvasControl.PenModeType.Wipe);
                SetPenMode(WriteGourmetPanel, InkCanvasControl.PenModeType.Wipe);
                SetPenMode(WriteTravelPanel, InkCanvasControl.PenModeType.Wipe);
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        #endregion

        #region ChangeType

        /// <summary>
        /// 入力方式選択☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void MobileTypeSelectButton_Click(object sender, EventArgs e)
        {
            // SuspendLayout batches the visibility changes into one layout pass;
            // ResumeLayout(false) resumes without forcing an immediate layout.
            this.SuspendLayout();
            KeyboardPanel.Visible = false;
            // Updates the selector pair on MobilePanel, which is the panel about to be shown, so
            // it marks mobile as the current keyboard.
            KeyboardTypeSelectButton2.Checked = false;
            MobileTypeSelectButton2.Checked = true;

            WriteGeneralPanel.Visible = false;
            WriteGourmetPanel.Visible = false;
            WriteTravelPanel.Visible = false;

            this.MobilePanel.Visible = true;
            this.ResumeLayout(false);

            // Remembered, so ChangeKeyboardButton_Click later reopens the mobile keyboard.
            keyboardMode = KeyboardMode.Mobile;

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// 入力方式選択☆クリック
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void KeyboardTypeSelectButton_Click(object sender, EventArgs e)
        {
            // Updates the selector pair on KeyboardPanel, the panel about to be shown, so it marks
            // the syllabary keyboard as current.
            KeyboardTypeSelectButton1.Checked = true;
            MobileTypeSelectButton1.Checked = false;
            WriteGeneralPanel.Visible = false;
            WriteGourmetPanel.Visible = false;
            WriteTravelPanel.Visible = false;
            MobilePanel.Visible = false;
            KeyboardPanel.Visible = true;

            // Remembered, so ChangeKeyboardButton_Click later reopens the syllabary keyboard.
            keyboardMode = KeyboardMode.Syllabary;

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// キーボードタイプボタンチェック時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void KeyboardTypeButton_CheckedChanged(object sender, EventArgs e)
        {
            ToggleImageControl button = sender as ToggleImageControl;
            if (button == null)
            {
                return;
            }
            if (button.Checked)
            {
                // The toggle's Tag is used as the resource name for LoadResource. The result is
                // cast with as, so a resource of another type leaves ButtonList null.
                string configName = button.Tag.ToString();
                KeyboradButton.ButtonList = LoadResource(typeof(List<ButtonInfo>), configName)
                    as List<ButtonInfo>;
                // Redraws the button group with the newly loaded layout.
                KeyboradButton.Refresh();
                // The alphabet layout shows comma and period; every other layout shows 、 and 。 in
                // the same spots instead. The alphabet toggle is recognised by its control Name,
                // so renaming the control changes this choice.
                if (button.Name == "AlphabetTypeButton")
                {
                    this.SetVisible(TotenButton, false);
                    this.SetVisible(KutenButton, false);
                    this.SetVisible(CommaButton, true);
                    this.SetVisible(PeriodButton, true);
                }
                else
                {
                    this.SetVisible(CommaButton, false);
                    this.SetVisible(PeriodButton, false);
                    this.SetVisible(TotenButton, true);
                    this.SetVisible(KutenButton, true);
                }
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }
        #endregion

        #region ChangeWrite
        /// <summary>
        /// 手書き入力☆クリック
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void ChangeWriteButton_Click(object sender, EventArgs e)
        {
            // Back to handwriting: both keyboards are hidden, and the handwriting panel for the
            // checked engine is shown.
            inputMode = InputMode.Write;
            KeyboardPanel.Visible = false;
            MobilePanel.Visible = false;
            if (SearchButton1.Checked)
            {
                WriteGourmetPanel.Visible = false;
                WriteTravelPanel.Visible = false;
                WriteGeneralPanel.Visible = true;
            }
            else if (SearchButton2.Checked)
            {
                WriteGeneralPanel.Visible = false;
                WriteTravelPanel.Visible = false;
                WriteGourmetPanel.Visible = true;
            }
            else if (SearchButton3.Checked)
            {
                WriteGeneralPanel.Visible = false;
                WriteGourmetPanel.Visible = false;
                WriteTravelPanel.Visible = true;
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }
        #endregion

        #region CandidateEvent
        /// <summary>
        /// 入力候補次へ☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void NextCandidateButton_Click(object sender, EventArgs e)
        {
            // Moves forward one page of three and wraps to the start. With 7 candidates the index
            // goes 0 → 3 → 6 → 9, and since 9 is at least 7 it resets to 0.
            candidateIndex += CANDIDATE_LIST_COUNT;
            if (candidateIndex >= candidateList.Count)
            {
                candidateIndex = 0;
            }

            // Passing null keeps the candidate list and index and only redraws the current page.
            UpdateCandidateList(null);

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// 入力候補クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void CandidateList_Click(object sender, EventArgs e)
        {
            // Clicking an item commits that candidate at the caret and ends the composition. A
            // click that selects nothing (SelectedIndex -1) only refocuses.
            if (CandidateList.SelectedIndex >= 0)
            {
                string text = CandidateList.Items[CandidateList.SelectedIndex].ToString();
                ClearCandidateList();
                AppendKeyboardEditText(text);
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }
        #endregion

        #region SyllabaryKeyboardButton
        /// <summary>
        /// ゛゜かな入力☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void LowerButton_Click(object sender, EventArgs e)
        {
            // Sends {CAPS} through the syllabary key handler, which switches the size or case of
            // the last composed character.
            KeyboardButton_ButtonClick(sender, new ButtonClickEventArgs("{CAPS}"));
        }

        /// <summary>
        /// ␣☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void SpaceButton_Click(object sender, EventArgs e)
        {
            KeyboardButton_ButtonClick(sender, new ButtonClickEventArgs(" "));
        }

        /// <summary>
        /// ⌫☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void BackSpaceButton_Click(object sender, EventArgs e)
        {
            // While candidates are shown and something is composed, Backspace edits the
            // composition: "ねこ" becomes "ね". preCandidateText is reset, so the next mobile tap
            // starts fresh. Removing the last character calls UpdateCandidateList(""), which
            // clears and hides the list.
            if (CandidateList.Items.Count > 0 && candidateText.Length > 0)
            {
                candidateText = candidateText.Substring(0, candidateText.Length - 1);
                preCandidateText = "";
                UpdateCandidateList(candidateText);
            }
            else
            {
                // Otherwise any leftover list is dropped, and a real Backspace keystroke deletes
                // the character before the caret in the search box.
                if (CandidateList.Items.Count > 0)
                {
                    ClearCandidateList();
                }
                AppendKeyboardEditText("{BACKSPACE}", false);
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// 、☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void TotenButton_Click(object sender, EventArgs e)
        {
            // Commits the composition together with 、 in one literal insert, e.g. "きょう" becomes
            // "きょう、". With nothing composed, only 、 is inserted.
            AppendKeyboardEditText(candidateText + "、");
            ClearCandidateList();

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// 。☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void KutenButton_Click(object sender, EventArgs e)
        {
            // Same as the 、 button, but appends 。 to the committed text.
            AppendKeyboardEditText(candidateText + "。");
            ClearCandidateList();

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// ，☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void CommaButton_Click(object sender, EventArgs e)
        {
            // Appends a half-width comma to the committed text and ends the composition.
            AppendKeyboardEditText(candidateText + ",");
            ClearCandidateList();

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// ．☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void PeriodButton_Click(object sender, EventArgs e)
        {
            // Appends a half-width period to the committed text and ends the composition.
            AppendKeyboardEditText(candidateText + ".");
            ClearCandidateList();

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }
        #endregion

        #region BrowserButton
        /// <summary>
        /// 印刷☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            // WebBrowser.Print prints the current page with the current print and page settings,
            // without showing a dialog.
            InternetBrowser.Print();

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }
        #endregion

        #region WipeButton
        /// <summary>
        /// 消す☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void WipeButton_Click(object sender, EventArgs e)
        {
            Control wipeButton = sender as Control;
            if (wipeButton == null)
            {
                return;
            }

            // The canvas is found from the button's name with every "Button" removed, e.g.
            // "SearchGourmetWord2Button" becomes "SearchGourmetWord2".
            string name = wipeButton.Name.Replace("Button", "");
            // The lookup runs by Name among the button's siblings in the same parent. If nothing
            // matches, or the match is not an ink canvas, nothing is reset.
            InkCanvasControl inkCanvas =
                wipeButton.Parent.Controls[name] as InkCanvasControl;
            if (inkCanvas != null)
            {
                inkCanvas.Reset();
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }
        #endregion

        #region BrowserButton
        /// <summary>
        /// 戻る☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void BrowserBackButton_Click(object sender, EventArgs e)
        {
            // GoBack returns false without throwing when there is no earlier page; the result is
            // ignored.
            InternetBrowser.GoBack();

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// 進む☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void BrowserForwardButton_Click(object sender, EventArgs e)
        {
            // GoForward likewise returns false when there is no later page, and the click only
            // refocuses the search box.
            InternetBrowser.GoForward();

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }
        #endregion

        #region TenKeyEvent
        /// <summary>
        /// 🔍☆クリック時
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void KeyboardSearchButton_Click(object sender, EventArgs e)
        {
            // Shared by both keyboards' search buttons. It searches the search-box text as it
            // stands, so a pending composition that has not been committed is not part of the
            // query.
            Search();
        }

        #endregion

        #region PrivateMethod
        /// <summary>
        /// 検索文字列を入力部品から取得する
        /// </summary>
        /// <param name="canvasControls">入力部品リスト</param>
        /// <returns>検索文字列</returns>
        private string GetSearchWordText(InkCanvasControl[] canvasControls)
        {
            // A null array gives an empty query.
            if (canvasControls == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < canvasControls.Length; i++)
            {
                // InkCanvasから文字認識
                string word = GetWord(canvasControls[i].GetStrokes());
                // Canvases with no recognised text are skipped, so separators never double: "東京",
                // nothing, "ラーメン" gives "東京 ラーメン".
                if (word != null && word.Length > 0)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(word);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// インターネットで検索する
        /// </summary>
        private void Search()
        {
            // 検索窓のテキストを取得
            string searchWord = SearchWordText.Text.Trim();
            // Text that is empty after trimming causes no navigation; focus still returns to the
            // search box.
            if (searchWord.Length > 0)
            {
                // 検索URLを生成
                string targetUrl = GetSearchUrl(searchUrl, searchWord, searchCharset);
                // searchUrl and searchCharset come from the last checked engine toggle's Tag.
                InternetBrowser.Navigate(targetUrl);
                // The browser takes focus, but the closing block below hands it back to the search
                // box whenever the browser took it.
                InternetBrowser.Focus();
                // ボタンエリアを表示
                InternetOperatePanel.Visible = true;
                // After the first successful search, the grow, print and browser history buttons
                // become visible.
                ResizeUpButton.Visible = true;
                PrintButton.Visible = true;
                BrowserBackButton.Visible = true;
                BrowserForwardButton.Visible = true;
            }

            // 検索窓にフォーカスをあてる
            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// 検索URL取得（utf-8エンコード）
        /// </summary>
        /// <param name="baseUrl">URL</param>
        /// <param name="searchWord">検索文字列</param>
        /// <returns>検索URL</returns>
        private string GetSearchUrl(string baseUrl, string searchWord)
        {
            // Same as the three-argument form with utf-8.
            return GetSearchUrl(baseUrl, searchWord, "utf-8");
        }

        /// <summary>
        /// 検索URL取得
        /// </summary>
        /// <param name="baseUrl">URL</param>
        /// <param name="searchWord">検索文字列</param>
        /// <param name="charset">文字コード</param>
        /// <returns>検索URL</returns>
        private string GetSearchUrl(string baseUrl, string searchWord, string charset)
        {
            // GetEncoding throws for an unknown name; charsets read from a Tag have already passed
            // CheckCharset.
            Encoding enc = Encoding.GetEncoding(charset);
            // UrlEncode percent-escapes the word's bytes in the chosen encoding and turns spaces
            // into '+', e.g. "cat food" becomes "cat+food".
            string encWord = HttpUtility.UrlEncode(searchWord, enc);

            // Every occurrence of {searchTerms} is replaced; a template without it comes back
            // unchanged.
            return baseUrl.Replace("{searchTerms}", encWord);
        }

        /// <summary>
        /// 文字コードが実行環境でサポートされているかチェックする
        /// </summary>
        /// <param name="charset">文字コード</param>
        /// <returns>結果</returns>
        private bool CheckCharset(string charset)
        {
            // Any exception from GetEncoding counts as an unsupported charset.
            try
            {
                Encoding.GetEncoding(charset);
            }
            catch
            {
                return false; // 見つからなかったので false を返して抜ける
            }
            return true; // 見つかったのでtrueを返す
        }

        /// <summary>
        /// 手書き文字から文章に変換
        /// </summary>
        /// <param name="strokes">手書き文字リスト</param>
        /// <returns>文字</returns>
        private string GetWord(InkStrokesInfo strokes)
        {
            // Only the first entry of the recognizer's result is used; a null or empty result
            // yields null.
            List<string> w = recognizer.RecognizeWord(strokes);
            if (w != null && w.Count > 0)
            {
                return w[0];
            }
            return null;
        }

        /// <summary>
        /// 各コントロールのペンモードを変更する
        /// </summary>
        /// <param name="panel">パネル</param>
        /// <param name="penMode">ペンモード</param>
        private void SetPenMode(Panel panel, InkCanvasControl.PenModeType penMode)
        {
            // A null panel is ignored. Only the panel's direct children are examined, so a canvas
            // nested in a child panel would not be changed.
            if (panel == null)
            {
                return;
            }
            foreach (var item in panel.Controls)
            {
                InkCanvasControl canvas = item as InkCanvasControl;
                if (canvas != null)
                {
                    canvas.PenMode = penMode;
                }
            }
        }

        /// <summary>
        /// 表示・非表示設定
        /// </summary>
        /// <param name="control">コントロール</param>
        /// <param name="visible">表示/非表示</param>
        private void SetVisible(Control control, bool visible)
        {
            if (control.Visible != visible)
            {
                control.Visible = visible;
            }
        }

        /// <summary>
        /// キーボードタイプボタンチェック時の処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベント発行時引数</param>
        private void MobileTypeButton_CheckedChanged(object sender, EventArgs e)
        {
            // Mobile counterpart of KeyboardTypeButton_CheckedChanged: it loads the layout named
            // by the toggle's Tag into MobileKeyboardButton, with no punctuation swap.
            ToggleImageControl button = sender as ToggleImageControl;
            if (button == null)
            {
                return;
            }
            if (button.Checked)
            {
                string configName = button.Tag.ToString();
                MobileKeyboardButton.ButtonList = LoadResource(typeof(List<ButtonInfo>), configName)
                    as List<ButtonInfo>;
                MobileKeyboardButton.Refresh();
            }

            if (!SearchWordText.Focused)
            {
                SearchWordText.Focus();
            }
        }

        /// <summary>
        /// 入力候補リストを更新
        /// </summary>
        /// <param name="text">変換文字</param>
        private void UpdateCandidateList(string text)
        {
            // 変換候補リストを作成
            if (text != null && text.Length > 0)
            {
                // A non-empty composition rebuilds the list from the reconversion component and
                // restarts at the first page.
                candidateList.Clear();
                candidateIndex = 0;

                List<string> list = tsfReconv.GetCandidateList(text);
                foreach (string candidate in list)
                {
                    candidateList.Add(candidate);
                }
            }
            // An empty composition clears everything; ClearCandidateList also resets
            // candidateText.
            if (text != null && text.Length == 0)
            {
                ClearCandidateList();
            }

            // 候補パネルを表示
            if (!CandidatePanel.Visible)
            {
                // The panel is shown first and hidden again below if there is nothing to list.
                CandidatePanel.Visible = true;
            }
            // The next-page button appears once there are at least three candidates.
            if (candidateList.Count >= CANDIDATE_LIST_COUNT)
            {
                NextCandidateButton.Visible = true;
            }
            else
            {
                NextCandidateButton.Visible = false;
            }

            // 候補リストを更新
            CandidateList.Items.Clear();
            if (candidateList.Count > 0)
            {
                // The page runs from candidateIndex to candidateIndex+2, clipped to the list end.
                // For example, with 7 candidates and index 6, only item 6 is shown.
                int last = candidateIndex + CANDIDATE_LIST_COUNT - 1;
                if (last >= candidateList.Count)
                {
                    last = candidateList.Count - 1;
                }
                for (int i = candidateIndex; i <= last; i++)
                {
                    CandidateList.Items.Add(candidateList[i]);
                }
                // The first shown candidate is selected.
                CandidateList.SelectedIndex = 0;
            }
            else
            {
                // With no candidates, the panel is hidden even though it was just shown above.
                CandidatePanel.Visible = false;
            }
        }

        /// <summary>
        /// 検索窓のカーソル位置に文字列をセットする
        /// </summary>
        /// <param name="text">セットする文字列</param>
        private void AppendKeyboardEditText(string text)
        {
            // Defaults to literal insertion, which is used for committed text.
            AppendKeyboardEditText(text, true);
        }

        /// <summary>
        /// 検索窓のカーソル位置に文字列をセットする
        /// </summary>
        /// <param name="escape">エスケープするかどうか</param>
        /// <param name="text">セットする文字列</param>
        private void AppendKeyboardEditText(string text, bool escape)
        {
            if (escape)
            {
                // SelectedText replaces the current selection or inserts at the caret. No SendKeys
                // parsing happens, so characters such as + ^ % ~ { } in committed text stay
                // literal.
                SearchWordText.SelectedText = text;
            }
            else
            {
                // SendKeys goes to whichever control has focus. Focus is forced here, and when it
                // has not arrived yet DoEvents processes pending messages before the keys are
                // sent.
                SearchWordText.Focus();
                if (!SearchWordText.Focused)
                {
                    Application.DoEvents();
                }
                // SendWait returns only after the keystrokes have been processed, so the code
                // after this call sees their effect.
                SendKeys.SendWait(text);
            }
        }

        /// <summary>
        /// 候補リスト表示をクリアする
        /// </summary>
        private void ClearCandidateList()
        {
            // Ends the composition without touching the text already in the search box.
            candidateText = "";
            // 確定したので、携帯キーの次の押下は初めの字から
            preCandidateText = "";
            candidateList.Clear();
            CandidateList.Items.Clear();
            CandidatePanel.Visible = false;
        }
        #endregion
    }
}
