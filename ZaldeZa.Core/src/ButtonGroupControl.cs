/*
 * Draws a grid of soft keys from ButtonList and raises ButtonClick with the value of the key under
 * a mouse click. GetButtonBounds derives the grid from the buttons themselves, and both painting
 * and hit testing use it, so drawn keys and clickable areas match.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZaldeZa.Core
{
	/// <summary>
	/// ButtonList のボタン (ソフトキーボードのキー) を並べて描画し、
	/// クリックされたボタンの値を ButtonClick で通知するコントロールです。
	/// コントロールを ButtonList の列数・行数で等分した升目にボタンを置きます。
	/// </summary>
	public class ButtonGroupControl : Control
	{
		/// <summary>
		/// ButtonClick イベントのハンドラ
		/// </summary>
		public delegate void ButtonEventHandler(object sender, ButtonClickEventArgs e);

		/// <summary>
		/// ボタンがクリックされたときに発生します。
		/// </summary>
		public event ButtonEventHandler ButtonClick;

		private List<ButtonInfo> buttonList = new List<ButtonInfo>();

		/// <summary>
		/// 表示するボタンの一覧
		/// </summary>
		public List<ButtonInfo> ButtonList
		{
			get { return buttonList; }
			set
			{
				// A null list is stored as an empty one. Editing the returned list in place does
				// not repaint by itself.
				buttonList = value ?? new List<ButtonInfo>();
				Invalidate();
			}
		}

		public ButtonGroupControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;
		}

		/// <summary>
		/// ボタンの表示位置 (ピクセル) を返します。
		/// </summary>
		public Rectangle GetButtonBounds(ButtonInfo info)
		{
			// The grid size is the largest Right and Bottom over all buttons, recomputed on every
			// call; starting at 1 keeps each divisor at least 1.
			int cols = 1, rows = 1;
			foreach (ButtonInfo b in buttonList)
			{
				cols = Math.Max(cols, b.Cell.Right);
				rows = Math.Max(rows, b.Cell.Bottom);
			}
			float w = (float)ClientSize.Width / cols, h = (float)ClientSize.Height / rows;
			// With buttons reaching column 10 and a 500-pixel width, w is 50, so Cell (2,0,1,1)
			// maps to x 100 through 149. The minus one keeps neighbouring borders from
			// overlapping.
			return Rectangle.FromLTRB((int)(info.Cell.Left * w), (int)(info.Cell.Top * h),
				(int)(info.Cell.Right * w) - 1, (int)(info.Cell.Bottom * h) - 1);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			using (Brush back = new SolidBrush(Color.FromArgb(236, 236, 236)))
			using (Brush fore = new SolidBrush(ForeColor))
			{
				foreach (ButtonInfo b in buttonList)
				{
					Rectangle r = GetButtonBounds(b);
					e.Graphics.FillRectangle(back, r);
					e.Graphics.DrawRectangle(Pens.Gray, r);
					e.Graphics.DrawString(b.Text ?? b.Value, Font, fore, r, format);
				}
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			foreach (ButtonInfo b in buttonList)
			{
				// Buttons are tested in list order, and the first one containing the point wins
				// even when later ones overlap it.
				if (GetButtonBounds(b).Contains(e.Location))
				{
					if (ButtonClick != null)
						ButtonClick(this, new ButtonClickEventArgs(b.Value));
					break;
				}
			}
		}
	}
}
