/*
 * Pairs a recognized text fragment with the ink strokes it came from, or with null strokes for the
 * spaces RecognizeLine inserts. Rect and Color are computed from the strokes on each read and
 * return empty values when there are none.
 */
using Microsoft.Ink;
using System.Drawing;

namespace ZaldeZa.Core
{
    /// <summary>
    /// 認識結果の単語情報
    /// </summary>
    public class RecognizeWord
    {
        /// <summary>
        /// 単語を取得または設定します。
        /// </summary>
        /// <value>単語</value>
        public string Word { get; private set; }
        /// <summary>
        /// 単語のインク線群を取得します。
        /// </summary>
        /// <value>インク線群</value>
        public Strokes Strokes { get; private set; }

        /// <summary>
        /// The bounding box is recomputed from the strokes on every read, and a word without
        /// strokes reports an all-zero rectangle.
        /// </summary>
        public Rectangle Rect
        {
            get
            {
                if (Strokes != null)
                {
                    return Strokes.GetBoundingBox();
                }
                return new Rectangle(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// The color is read from the strokes on every read, and Color.Empty stands for a word
        /// without strokes.
        /// </summary>
        public Color Color
        {
            get
            {
                if (Strokes != null)
                {
                    // The color is taken from the first stroke only, so a fragment drawn in
                    // several colors reports the first one.
                    return Strokes[0].DrawingAttributes.Color;
                }
                return Color.Empty;
            }
        }

        /// <summary>
        /// <see cref="RecognizeWord"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="word">認識結果単語</param>
        /// <param name="strokes">インク線群</param>
        public RecognizeWord(string word, Strokes strokes)
        {
            Word = word;
            Strokes = strokes;
        }

        public InkStrokesInfo GetStrokes()
        {
            // The wrapper holds the same Strokes collection, so changes made through it affect
            // this word's strokes. For a space, the wrapper holds null and reports zero strokes.
            return new InkStrokesInfo(Strokes);
        }
    }
}
