/*
 * Builds round brush tip bitmaps in the pen color. The pen kinds share one circle mask and differ
 * in tip size and in how each pixel's alpha is picked. Callers set PenColor and PenSize, then call
 * CreatePenBitmapList, which appends to the instance's penBitmapList and returns that same list.
 * ImageInfo only holds a bitmap with its placement and angle values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


namespace ZaldeZa.Core {
    /// <summary>
    /// 画像インフォ
    /// </summary>
    public class ImageInfo {
        /// <summary>画像 </summary>
        public Bitmap Img { get; set; }
        /// <summary>上座標 </summary>
        public int Top { get; set; }
        /// <summary>左座標 </summary>
        public int Left { get; set; }
        /// <summary>幅 </summary>
        public int Width { get; set; }
        /// <summary>高さ </summary>
        public int Height { get; set; }
        /// <summary>中心座標からの距離 </summary>
        public float CenterDist { get; set; }
        /// <summary>ラジアン </summary>
        public Double Radian { get; set; }
        /// <summary>ラジアン反対側</summary>
        public Double OtherRadian { get; set; }
        /// <summary>頂点(円の中心側)</summary>
        public Point Point1 = new Point();
        /// <summary>頂点(円の外側)</summary>
        public Point Point2 = new Point();
        /// <summary>頂点(鈍角)</summary>
        public Point Point3 = new Point();
        /// <summary>中心点</summary>
        public Point CenterPoint = new Point();
    }

    /// <summary>
    /// Each pen instance owns its own Random and list, and the list is never cleared, so repeated
    /// calls keep the earlier tips.
    /// </summary>
    public abstract class PenType {
        /// <summary>ペンの色</summary>
        public Color PenColor { set; get; }
        /// <summary>ペンの大きさ</summary>
        public int PenSize { set; get; }

        /// <summary>ランダムな値を生成</summary>
        protected Random random = new Random();
        /// <summary>ペンのビットマップ</summary>
        protected List<Bitmap> penBitmapList = new List<Bitmap>();
        /// <summary>ペンビットマップリスト作成</summary>
        public abstract List<Bitmap> CreatePenBitmapList();
        /// <summary>ペン色をaデータのみ変更したもの</summary>
        protected Color alphaColor;
    }

    /// <summary>クレヨン</summary>
    public class CrayonType : PenType {
        /// <summary>
        /// Exclusive bound for crayon alpha: Random.Next(40) gives 0 to 39 out of 255, which makes
        /// a faint, speckled stroke.
        /// </summary>
        private int CRAYON_RANDOM_MOUNT = 40;
        /// <summary>ペンビットマップリスト作成</summary>
        public override List<Bitmap> CreatePenBitmapList() {
            // Each call makes ten independently speckled variants, so successive stamps can vary.
            for (int i = 0; i < 10; i++) {
                Bitmap penBitmap;
                penBitmap = new Bitmap(PenSize, PenSize);
                int size = penBitmap.Width / 2;
                for (int y = 0; y < penBitmap.Width; y++) { //'y座標固定
                    // start is the row's left circle edge, radius minus half-chord, and x then
                    // runs from start to 2*size - start. With PenSize 10 (size 5), row 0 gives
                    // start 5, so one pixel is filled. Row 9 gives 5 - sqrt(25 - 16) = 2, so x 2
                    // to 8 is filled.
                    int start = (size - (int)Math.Sqrt(size * size - ((size - y) * (size - y))));
                    for (int x = 0; x < penBitmap.Width; x++) {
                        //始まり
                        if (x >= start && x <= start + ((size - start) * 2)) {
                            alphaColor = new Color();
                            // Only alpha is random; RGB come from PenColor, and PenColor's own
                            // alpha is dropped.
                            alphaColor = Color.FromArgb(random.Next(CRAYON_RANDOM_MOUNT), PenColor.R, PenColor.G, PenColor.B);
                            penBitmap.SetPixel(x, y, alphaColor);
                        }
                    }
                }
                penBitmapList.Add(penBitmap);
            }
            return penBitmapList;
        }
    }

    /// <summary>鉛筆</summary>
    public class PencilType : PenType {
        /// <summary>ペンビットマップリスト作成</summary>
        public override List<Bitmap> CreatePenBitmapList() {
            // The pencil tip is drawn at 80% of PenSize, so a size of 20 gives a 16 pixel tip on
            // every call. PenSize itself stays as set.
            int pencilSize = (int)(PenSize * 0.8);
            Bitmap penBitmap;
            // new Bitmap throws when the width is 0, which happens for a PenSize of 1.
            penBitmap = new Bitmap(pencilSize, pencilSize);
            int size = penBitmap.Width / 2;
            for (int y = 0; y < penBitmap.Width; y++) { //'y座標固定
                int start = (size - (int)Math.Sqrt(size * size - ((size - y) * (size - y))));
                for (int x = 0; x < penBitmap.Width; x++) {
                    //始まり
                    if (x >= start && x <= start + ((size - start) * 2)) {
                        alphaColor = new Color();
                        // The pencil keeps PenColor's alpha, so its tip is a solid disc.
                        alphaColor = PenColor;
                        penBitmap.SetPixel(x, y, alphaColor);
                    }
                }
            }
            penBitmapList.Add(penBitmap);
            return penBitmapList;
        }
    }

    /// <summary>水彩</summary>
    public class WaterPenType : PenType {
        private int WATER_RANDOM_MOUNT = 30;
        /// <summary>ペンビットマップリスト作成</summary>
        public override List<Bitmap> CreatePenBitmapList() {
            Bitmap penBitmap;
            // Uses PenSize directly, unlike the pencil's 80% tip.
            penBitmap = new Bitmap(PenSize, PenSize);
            int size = penBitmap.Width / 2;
            for (int y = 0; y < penBitmap.Width; y++) {
                int start = (size - (int)Math.Sqrt(size * size - ((size - y) * (size - y))));
                for (int x = 0; x < penBitmap.Width; x++) {
                    //始まり
                    if (x >= start && x <= start + ((size - start) * 2)) {
                        // The alpha bound is 60 - start - |size - x|, so it fades toward the top,
                        // bottom and sides. With PenSize 20 (size 10), the middle row has start 0,
                        // so x 10 gives 60 and x 0 gives 50.
                        int mount = WATER_RANDOM_MOUNT - start + ((WATER_RANDOM_MOUNT - Math.Abs(size - x)));
                        // Large tips push the bound below zero near the rim. Clamping it to 0
                        // makes Random.Next return 0, a transparent pixel, instead of throwing on
                        // a negative argument.
                        if (mount <= 0) {
                            mount = 0;
                        }
                        alphaColor = new Color();
                        alphaColor = Color.FromArgb(random.Next(mount), PenColor.R, PenColor.G, PenColor.B);
                        penBitmap.SetPixel(x, y, alphaColor);
                    }
                }
            }
            penBitmapList.Add(penBitmap);
            return penBitmapList;
        }
    }
}
