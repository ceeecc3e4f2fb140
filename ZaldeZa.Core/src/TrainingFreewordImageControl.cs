/*
 * Keeps an ordered list of character images and draws them into an equal grid of ColumnLength by
 * RowLength cells, filling each row left to right before moving down. Painting and the
 * FreewordImage snapshot share one drawing routine, so both show the same layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZaldeZa.Core
{
	/// <summary>
	/// フリーワード練習でなぞった文字を升目 (ColumnLength × RowLength) に順に並べて表示するコントロール
	/// </summary>
	/// <remarks>
	/// TrainingBoard の呼び出し (ColumnLength, RowLength, Clear, AddImage, FreewordImage) から書いたもの。
	/// 文字は左上から横に並べ、行が埋まると次の行へ進む。
	/// </remarks>
	public class TrainingFreewordImageControl : Control
	{
		/// <summary>
		/// なぞった文字の画像 (追加順)
		/// </summary>
		private List<Image> images = new List<Image>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TrainingFreewordImageControl()
		{
			ColumnLength = 6;
			RowLength = 6;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// 1 行に並べる文字数
		/// </summary>
		[Browsable(true)]
		[DefaultValue(6)]
		[Description("1 行に並べる文字数を設定します。")]
		public int ColumnLength { get; set; }

		/// <summary>
		/// 行数
		/// </summary>
		[Browsable(true)]
		[DefaultValue(6)]
		[Description("行数を設定します。")]
		public int RowLength { get; set; }

		/// <summary>
		/// 並べた文字だけを描いた画像 (背景は透明、コントロールの大きさ)
		/// </summary>
		[Browsable(false)]
		public Image FreewordImage
		{
			get
			{
				// Each read returns a new bitmap of at least 1x1 that the caller owns and must
				// dispose; the control keeps no reference to it.
				Bitmap image = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
				using (Graphics g = Graphics.FromImage(image))
				{
					DrawImages(g);
				}
				return image;
			}
		}

		/// <summary>
		/// 並べた文字をすべて消す
		/// </summary>
		public void Clear()
		{
			// The control owns the images it has accepted; Clear disposes them, so a caller must
			// not use an image after AddImage has stored it.
			foreach (Image image in images)
			{
				image.Dispose();
			}
			images.Clear();
			Invalidate();
		}

		/// <summary>
		/// なぞった文字を次の升に置く (升が埋まっていれば置かない)
		/// </summary>
		/// <param name="image">文字の画像</param>
		public void AddImage(Image image)
		{
			// Once the grid is full (36 cells by default), further images are ignored and stay the
			// caller's, as does null.
			if (image == null || images.Count >= ColumnLength * RowLength)
			{
				return;
			}
			images.Add(image);
			Invalidate();
		}

		/// <summary>
		/// 升目ごとに文字を縮小して描く
		/// </summary>
		private void DrawImages(Graphics g)
		{
			if (ColumnLength <= 0 || RowLength <= 0)
			{
				return;
			}
			float cellWidth = (float)Width / ColumnLength;
			float cellHeight = (float)Height / RowLength;
			for (int i = 0; i < images.Count; i++)
			{
				// In a control 300 pixels wide with 6 columns, each cell is 50 wide, and image 7
				// lands at column 1, row 1.
				RectangleF cell = new RectangleF((i % ColumnLength) * cellWidth, (i / ColumnLength) * cellHeight, cellWidth, cellHeight);
				Image image = images[i];
				// 縦横比を保って升の中央に置く
				float scale = Math.Min(cell.Width / image.Width, cell.Height / image.Height);
				// A 100x200 image in a 50x50 cell scales by 0.25 to 25x50 and is shifted 12.5
				// pixels right to centre it.
				float w = image.Width * scale;
				float h = image.Height * scale;
				g.DrawImage(image, cell.X + (cell.Width - w) / 2, cell.Y + (cell.Height - h) / 2, w, h);
			}
		}

		/// <summary>
		/// 背景の上に文字を描く
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawImages(e.Graphics);
		}
	}
}
