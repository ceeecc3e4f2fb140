/*
 * Groups recognized characters that lie on one text line and keeps a bounding rectangle that grows
 * to cover every added character's strokes. IsContain decides, from vertical position and height,
 * whether a character belongs to this line, and AddWord adds it and enlarges Rect. GetSortedWords
 * orders the characters left to right and inserts spaces for wide horizontal gaps. ToString joins
 * that ordered result into text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace ZaldeZa.Core
{
    /// <summary>
    /// 認識ラインのクラス
    /// </summary>
    public class RecognizeLine
    {
        /// <summary>
        /// 返識単語リストを取得または設定します。
        /// </summary>
        /// <value>返識単語リスト</value>
        private List<RecognizeWord> wordList;

        /// <summary>
        /// 返識単語リストの個数を取得します。
        /// </summary>
        /// <value>整列の個数</value>
        public int Count
        {
            get
            {
                return wordList.Count;
            }
        }

        /// <summary>
        /// 文字を囲む長方形を取得します。
        /// </summary>
        /// <value>文字を囲む長方形</value>
        public Rectangle Rect { get; private set; }

        /// <summary>
        /// <see cref="RecognizeLine"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public RecognizeLine()
        {
            wordList = new List<RecognizeWord>();
            // Rectangle.Empty marks a line with no characters yet, so AddWord takes the first
            // character's box as it is.
            Rect = Rectangle.Empty;
        }

        /// <summary>
        /// 指定した文字を追加します。
        /// </summary>
        /// <param name="word">追加する文字</param>
        public void AddWord(RecognizeWord word)
        {
            // word.Strokes must be non-null, because its bounding box is read directly below.
            wordList.Add(word);

            // 追加した文字が最初に追加した文字だった場合
            if (Rect == Rectangle.Empty)
            {
                Rect = word.Strokes.GetBoundingBox();
                return;
            }

            Rectangle wordRect = word.Strokes.GetBoundingBox();
            // Each of the four checks moves one edge outward only, so Rect becomes the union of
            // itself and wordRect. For example, Rect (100,50,200,40) and wordRect (80,60,30,50)
            // give X 80 and width 220. The right edge at 300 already covers 110, the top stays at
            // 50, and the bottom moves from 90 to 110, giving height 60.
            if (Rect.X > wordRect.X)
            {
                Rect = new Rectangle(new Point(wordRect.X, Rect.Y), new Size(Rect.X + Rect.Width - wordRect.X, Rect.Height));
            }

            if (Rect.X + Rect.Width < wordRect.X + wordRect.Width)
            {
                Rect = new Rectangle(
                    Rect.Location,
                    new Size(wordRect.X + wordRect.Width - Rect.X, Rect.Height));
            }

            if (Rect.Y > wordRect.Y)
            {
                Rect = new Rectangle(new Point(Rect.X, wordRect.Y), new Size(Rect.Width, Rect.Y + Rect.Height - wordRect.Y));
            }

            if (Rect.Y + Rect.Height < wordRect.Y + wordRect.Height)
            {
                Rect = new Rectangle(Rect.Location, new Size(Rect.Width, wordRect.Y + wordRect.Height - Rect.Y));
            }
        }

        /// <summary>
        /// 指定した文字がこのラインに含まれているかどうか取得します。
        /// </summary>
        /// <param name="word">確認する文字。</param>
        /// <returns>指定した文字がこのラインに含まれているか</returns>
        public bool IsContain(RecognizeWord word)
        {
            // A character belongs when its vertical midpoint, computed with integer halving, lies
            // between Rect's top and bottom inclusive. For example, with Rect Y 100 and Height 60,
            // a character at Y 120 with height 30 has midpoint 135, which is within 100 to 160.
            Rectangle wordRect = word.Strokes.GetBoundingBox();

            if (wordRect.Y + wordRect.Height / 2 >= Rect.Y)
            {
                if (wordRect.Y + wordRect.Height / 2 <= Rect.Y + Rect.Height)
                {
                    // A character shorter than a fifth of the line height is rejected even when it
                    // is centred. For example, height 10 in a line of height 60 fails because 60 >
                    // 50.
                    if (Rect.Height <= wordRect.Height * 5)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 整列された文字のソート順を取得します。
        /// </summary>
        /// <returns>整列された文字のリスト</returns>
        public List<RecognizeWord> GetSortedWords()
        {
            // 左の接続位置のリストを取得
            Dictionary<int, int> data = new Dictionary<int, int>();
            int charSize = 0;
            int i;
            // data maps each list index to its character's left edge, and charSize sums the widths
            // to be averaged below.
            for (i = 0; i < wordList.Count; i++)
            {
                // 接続位置をリストに格納
                data[i] = wordList[i].Rect.X;

                // 文字幅をすべて足す
                charSize += wordList[i].Rect.Width;
            }
            if (wordList.Count > 0)
            {
                // charSize becomes the average width by integer division. With no words it stays
                // 0, and the loop below then has no pairs to compare.
                charSize /= wordList.Count;
            }

            // 値でソートするリストに格納
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>(data);
            // Subtracting the X values orders characters left to right. List.Sort is not stable,
            // so characters with the same X may come out in either order.
            list.Sort((kvp1, kvp2) =>
            {
                return kvp1.Value - kvp2.Value;
            });

            // ソートされた結果を返す
            List<RecognizeWord> ret = new List<RecognizeWord>();
            RecognizeWord beforCharacter = null;
            foreach (KeyValuePair<int, int> pair in list)
            {
                RecognizeWord character = wordList[pair.Key];

                if (beforCharacter != null)
                {
                    Rectangle rect = character.Rect;
                    // space is the gap from the previous character's right edge, and each full
                    // average width of gap adds one space. For example, with charSize 20, a gap of
                    // 45 inserts 45 / 20 = 2 spaces, while a gap of 19 inserts none.
                    int space = rect.X - (beforCharacter.Rect.X + beforCharacter.Rect.Width);
                    if (space >= charSize)
                    {
                        // The inserted spaces carry null strokes, so their Rect is all zeros and
                        // their Color is Color.Empty.
                        for (int j = 0; j < space / charSize; j++)
                        {
                            // スペースを追加
                            ret.Add(new RecognizeWord(" ", null));
                        }
                    }
                }

                ret.Add(character);
                beforCharacter = character;
            }
            return ret;
        }

        /// <summary>
        /// このインスタンスの状態を<文字列>形態で取得します。
        /// </summary>
        /// <returns>このインスタンスを表す<文字列>。</returns>
        public override string ToString()
        {
            StringBuilder ret = new StringBuilder();

            // The words are re-sorted on every call, so the text reflects any AddWord calls made
            // since the last call.
            List<RecognizeWord> list = GetSortedWords();
            foreach (RecognizeWord word in list)
            {
                ret.Append(word.Word);
            }

            return ret.ToString();
        }
    }
}
