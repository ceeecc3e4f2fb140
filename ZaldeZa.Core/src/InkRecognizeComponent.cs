/*
 * Runs handwriting recognition over ink strokes with Microsoft.Ink recognizers. It returns either
 * a list of alternative strings for a whole stroke set, or a per-character list of RecognizeWord
 * objects that pair each recognized character with the strokes behind it. The constructor looks up
 * two recognizers once and records in IsEnable whether both lookups succeeded. The recognize
 * methods read those recognizer fields directly, so callers are expected to check IsEnable first.
 * RecognizeWord runs three passes over the same strokes and picks between the Japanese and the
 * English alternates. RecognizeLocal runs one Japanese pass, optionally with a row guide derived
 * from the canvas grid.
 */
using System;
using System.Collections.Generic;
using Microsoft.Ink;

namespace ZaldeZa.Core
{
    /// <summary>
    /// 文字認識コンポーネント
    /// </summary>
    public class InkRecognizeComponent
    {
        /// <summary>
        /// デフォルトの認識器を取得または設定します。
        /// </summary>
        /// <value>デフォルトの認識器</value>
        private Recognizer defaultRecognizer;
        /// <summary>
        /// 英語の認識器を取得または設定します。
        /// </summary>
        /// <value>英語の認識器</value>
        private Recognizer englishRecognizer;
        /// <summary>
        /// この認識器が使用可能かどうか取得します。
        /// </summary>
        /// <value><c>true</c> if this instance is enable; otherwise, <c>false</c>.</value>
        public bool IsEnable { get; private set; }

        /// <summary>
        /// <see cref="InkRecognizeComponent"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public InkRecognizeComponent()
        {
            // Recognizers lists the recognizers installed on the system, and both lookups below go
            // through this one instance.
            Recognizers recognizers = new Recognizers();

            // IsEnable starts true and is cleared only when one of the two lookups throws.
            IsEnable = true;

            try
            {
                // If this first lookup throws, both recognizer fields stay null. If only the
                // second lookup throws, defaultRecognizer is set and englishRecognizer stays null.
                // IsEnable ends false in either case.
                defaultRecognizer = recognizers.GetDefaultRecognizer();
                // 1033 is passed to GetDefaultRecognizer as the language identifier. The
                // recognizer it returns serves the Default and SystemDictionary passes in
                // RecognizeWord.
                englishRecognizer = recognizers.GetDefaultRecognizer(1033);
            }
            catch
            {
                // Any exception from either lookup is swallowed, so construction itself never
                // fails because of a missing recognizer.
                IsEnable = false;
                return;
            }
        }

        /// <summary>
        /// 単語を認識します。
        /// </summary>
        /// <param name="infoStrokes">線群情報</param>
        /// <returns>認識結果</returns>
        public List<string> RecognizeWord(InkStrokesInfo infoStrokes)
        {
            List<string> results = new List<string>();

            // StrokesCount reports 0 for a null collection, so both an empty and a null stroke set
            // return the empty list before any recognizer is used.
            if (infoStrokes.StrokesCount <= 0)
            {
                return results;
            }

            RecognitionResult recognizeResult;                        // 認識した日本語の語句の結果
            RecognitionResult enResult;                         // 認識した英文字の語句の結果
            RecognitionResult enMailResult;                     // 辞書で認識した英文字の語句の結果
            RecognitionStatus status;                           // 日本語認識終了後の状態
            RecognitionStatus statusEnd;                        // 英文字認識終了後の状態
            RecognitionStatus statusMail;                       // 辞書認識終了後の状態

            #region 認識・結果取得
            // Each pass locks the collection's SyncRoot so that other code locking the same object
            // cannot change the strokes while a context is bound and recognizing. The lock is
            // taken and released separately for each of the three passes.
            lock (infoStrokes.Strokes.SyncRoot)
            {

                RecognizerContext defaultContext = defaultRecognizer.CreateRecognizerContext();         // ジェスチャー認識
                defaultContext.Factoid = Factoid.JapaneseCommon;                                        // 認識形式の設定 [常用日本語]
                // Binding the collection to the context is what Recognize works on; the context is
                // created fresh for each call and not reused.
                defaultContext.Strokes = infoStrokes.Strokes;

                // 線群が存在していない場合
                if (defaultContext.Strokes == null || defaultContext.Strokes.Count == 0)
                {
                    // Returning here leaves the list empty, and the two English passes below run
                    // only when this pass found strokes.
                    return results;
                }
                recognizeResult = defaultContext.Recognize(out status);                                       // 認識
            }

            lock (infoStrokes.Strokes.SyncRoot)
            {
                RecognizerContext englishWordContext = englishRecognizer.CreateRecognizerContext();     // 単語認識
                englishWordContext.Factoid = Factoid.Default;                                           // 認識形式の設定 [既定]
                englishWordContext.Strokes = infoStrokes.Strokes;
                enResult = englishWordContext.Recognize(out statusEnd);                                 // 認識
            }

            lock (infoStrokes.Strokes.SyncRoot)
            {

                RecognizerContext englishMailContext = englishRecognizer.CreateRecognizerContext();     // 単語認識
                // SystemDictionary limits this second English pass to dictionary words, while the
                // pass above uses the unconstrained Default factoid on the same strokes.
                englishMailContext.Factoid = Factoid.SystemDictionary;                   // 認識形式の設定 [システム辞書]
                englishMailContext.Strokes = infoStrokes.Strokes;
                enMailResult = englishMailContext.Recognize(out statusMail);                            // 認識
            }
            #endregion

            // The English dictionary alternates are used only when both English passes agree on
            // the top string and IsJapanese returns false for the Japanese top string. For
            // example, if both English passes read "hello" and the Japanese pass reads "he11o",
            // the English list is returned. Any disagreement between the English passes returns
            // the Japanese alternates.
            if (enResult.TopString == enMailResult.TopString && !IsJapanese(recognizeResult.TopString))
            {
                // With no arguments, GetAlternatesFromSelection returns alternates for the whole
                // result, and they are added in the order the recognizer gives them.
                foreach (RecognitionAlternate part in enMailResult.GetAlternatesFromSelection())
                {
                    results.Add(part.ToString());
                }
            }
            else
            {
                foreach (RecognitionAlternate part in recognizeResult.GetAlternatesFromSelection())
                {
                    results.Add(part.ToString());
                }
            }

            return results;
        }

        /// <summary>
        /// 文字を認識します。
        /// </summary>
        /// <param name="infoStrokes">線群情報</param>
        /// <returns>認識結果</returns>
        public List<RecognizeWord> RecognizeLocal(InkStrokesInfo infoStrokes)
        {
            List<RecognizeWord> results = new List<RecognizeWord>();

            // This overload runs a single Japanese pass and keeps, for each character, the strokes
            // that produced it.
            RecognizerContext defaultContext = defaultRecognizer.CreateRecognizerContext();     // ジェスチャー認識
            defaultContext.Factoid = Factoid.JapaneseCommon;                                    // 認識形式の設定 [常用日本語]
            defaultContext.Strokes = infoStrokes.Strokes;

            // 線群が存在していない場合
            if (defaultContext.Strokes == null || defaultContext.Strokes.Count == 0)
            {
                return results;                                                                 // 空のリストを返す
            }
            RecognitionStatus status;                                                           // 認識の状態
            RecognitionResult recognizeResult = defaultContext.Recognize(out status);                 // 認識
            // Indexing [0] relies on at least one alternate existing once strokes are present.
            RecognitionAlternate part = recognizeResult.GetAlternatesFromSelection()[0];              // 認識結果中で上位の結果を採用
            string line = part.ToString();

            // 認識結果を文字ごとで取得
            for (int i = 0; i < line.Length; i++)
            {
                int firstCharacterIndex = i;        // スタート位置
                int characterCount = 1;             // 文字数

                string text = line.Substring(i, characterCount);                                // 認識文字

                // The range is passed by ref through the copies firstCharacterIndex and
                // characterCount. Any adjustment the call makes to the range therefore leaves the
                // loop index i and the one-character Substring above unchanged.
                Strokes strokes = part.GetStrokesFromTextRange(ref firstCharacterIndex, ref characterCount);    // 認識したサジェスト結果文字に対応する線群
                results.Add(new RecognizeWord(text, strokes));
            }

            return results;
        }

        /// <summary>
        /// 文字を認識します。
        /// </summary>
        /// <param name="infoStrokes">線群情報</param>
        /// <param name="control">キャンバス</param>
        /// <returns>認識結果</returns>
        public List<RecognizeWord> RecognizeLocal(InkStrokesInfo infoStrokes, InkCanvasControl control)
        {
            List<RecognizeWord> results = new List<RecognizeWord>();

            // Apart from the guide set when the canvas draws row lines, this overload works the
            // same way as the one above.
            RecognizerContext defaultContext = defaultRecognizer.CreateRecognizerContext();     // ジェスチャー認識
            defaultContext.Factoid = Factoid.JapaneseCommon;                                    // 認識形式の設定 [常用日本語]
            defaultContext.Strokes = infoStrokes.Strokes;
            // ガイドの設定
            if (control.GridStyle == InkCanvasControl.GridDrawStyle.RowLine)
            {
                // PixelToInkSpace converts pixel coordinates to ink-space units using the canvas
                // Graphics, so the guide rectangles below are in the same units as the strokes.
                Renderer r = new Renderer();
                System.Drawing.Graphics g = control.CreateGraphics();
                System.Drawing.Point drawingSpaceMaxSize = new System.Drawing.Point(control.MaxSize.Width, control.MaxSize.Height);
                r.PixelToInkSpace(g, ref drawingSpaceMaxSize);

                System.Drawing.Point margin = new System.Drawing.Point(control.Margin.Left, control.Margin.Bottom);
                r.PixelToInkSpace(g, ref margin);

                int x = margin.X;                           // 線の左端の位置
                int bottomSpaceHeight = margin.Y;           // 線下側のスペース高さ
                // The left margin x also serves as the top inset, so gridInterval is half of the
                // height left after removing x and the bottom margin. For example, an ink height
                // of 10000 with x = 500 and bottomSpaceHeight = 1000 gives (10000 - 500 - 1000) /
                // 2 = 4250.
                int gridInterval = (drawingSpaceMaxSize.Y - x - bottomSpaceHeight) / 2;

                // The Graphics is needed only for the two conversions above, so it is disposed
                // before the guide is built.
                g.Dispose();
                // The row count uses pixel units and integer division. For example, 600 / 40 gives
                // 15 rows, and a GridSize of 0 throws DivideByZeroException.
                int row = control.MaxSize.Height / control.GridSize;
                // The guide passes row rows, 0 columns and gridInterval as the midline. The first
                // rectangle covers the whole ink area. The second is inset by x on the left, top
                // and right, and by bottomSpaceHeight at the bottom.
                defaultContext.Guide = new RecognizerGuide(row, 0, gridInterval, new System.Drawing.Rectangle(0, 0, drawingSpaceMaxSize.X, drawingSpaceMaxSize.Y), new System.Drawing.Rectangle(x, x, drawingSpaceMaxSize.X - (2 * x), drawingSpaceMaxSize.Y - x - bottomSpaceHeight));
            }

            // 線群が存在していない場合
            if (defaultContext.Strokes == null || defaultContext.Strokes.Count == 0)
            {
                return results;                                                                 // 空のリストを返す
            }
            RecognitionStatus status;                                                           // 認識の状態
            RecognitionResult recognizeResult = defaultContext.Recognize(out status);                 // 認識
            RecognitionAlternate part = recognizeResult.GetAlternatesFromSelection()[0];              // 認識結果中で上位の結果を採用
            string line = part.ToString();

            // 認識結果を文字ごとで取得
            for (int i = 0; i < line.Length; i++)
            {
                int firstCharacterIndex = i;        // スタート位置
                int characterCount = 1;             // 文字数

                string text = line.Substring(i, characterCount);                                // 認識文字

                // The range copies are passed by ref for the same reason as in the overload above,
                // keeping i and the extracted character unaffected.
                Strokes strokes = part.GetStrokesFromTextRange(ref firstCharacterIndex, ref characterCount);    // サジェスト結果文字に対応する入力点群
                results.Add(new RecognizeWord(text, strokes));
            }

            return results;
        }

        #region privateメソッド

        /// <summary>
        /// 日本語の識別を行います。
        /// </summary>
        /// <param name="text">教師</param>
        /// <returns>識別結果</returns>
        private bool IsJapanese(string text)
        {
            // "。"を含む場合は日本語としない
            if (text.Contains("。"))
            {
                // Text containing the ideographic full stop is treated as not Japanese, which lets
                // RecognizeWord choose the English alternates.
                return false;
            }

            // "1"を含む場合は日本語としない
            if (text.Contains("1"))
            {
                return false;
            }

            // Any text without those two characters yields true, including empty text and Latin
            // text such as "abc", and this sends RecognizeWord to the Japanese alternates.
            return true;
        }

        #endregion
    }
}
