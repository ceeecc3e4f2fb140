/*
 * Wraps a single Microsoft.Ink Stroke, which may be null, and exposes its points, color and
 * bounding box. When there is no stroke, each member returns an empty or zero value instead of
 * touching it. InkStrokesInfo hands out these wrappers from GetStroke and reads their Stroke when
 * adding, removing or checking containment.
 */
using Microsoft.Ink;
using System.Drawing;

namespace ZaldeZa.Core
{
    /// <summary>
    /// インク線情報
    /// </summary>
    public class InkStrokeInfo
    {
        /// <summary>
        /// インク線を取得します。
        /// </summary>
        /// <value>インク線</value>
        public Stroke Stroke
        {
            // The stroke is set only by the constructor, so a wrapper keeps referring to the same
            // stroke for its whole life.
            get;private set;
        }

        /// <summary>
        /// 入力点数を取得します。
        /// 入力点数が取得できない場合には<c>0</c>を取得します。
        /// </summary>
        /// <value>入力点数</value>
        public int PointCount
        {
            get
            {
                // Each read calls GetPoints again and builds a new array, so a loop that needs the
                // count repeatedly should read it once.
                if (Stroke != null)
                {
                    // 入力点数を取得
                    return Stroke.GetPoints().Length;
                }

                // 入力点数が取得できない時
                return 0;
            }
        }

        /// <summary>
        /// 線色を取得します。
        /// 線色を取得できない場合には<c>Color.Empty</c>を取得します。
        /// </summary>
        public Color Color
        {
            get
            {
                if (Stroke != null)
                {
                    // 線色を取得
                    return Stroke.DrawingAttributes.Color;
                }

                // 線色が取得できない時
                return Color.Empty;
            }
        }

        /// <summary>
        /// <see cref="InkStrokeInfo"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="stroke">設定するインク線</param>
        public InkStrokeInfo(Stroke stroke)
        {
            Stroke = stroke;
        }

        /// <summary>
        /// すべての入力点を取得します。
        /// </summary>
        /// <returns>入力点列</returns>
        public Point[] GetPoints()
        {
            if (Stroke != null)
            {
                // Each call returns a newly built point array from the stroke.
                return Stroke.GetPoints();
            }
            // With no stroke the result is null rather than an empty array, and InkStrokesInfo.Add
            // passes this result straight to CreateStroke.
            return null;
        }

        /// <summary>
        /// 指定した位置の入力点を取得します。
        /// </summary>
        /// <param name="index">取得する入力点の位置</param>
        /// <returns>入力点</returns>
        public Point GetPoint(int index)
        {
            if (Stroke != null)
            {
                // The index is passed through unchecked, so range handling is left to
                // Stroke.GetPoint.
                return Stroke.GetPoint(index);
            }

            return Point.Empty;
        }

        /// <summary>
        /// 線を囲む四角形を取得します。
        /// </summary>
        /// <returns>線を囲む四角形</returns>
        public Rectangle GetBoundBox()
        {
            if (Stroke != null)
            {
                return Stroke.GetBoundingBox();
            }

            // An empty rectangle stands for "no stroke", with all four values zero.
            return Rectangle.Empty;
        }
    }
}
