/*
 * Label that applies its TextRenderingHint property to the Graphics before the base label paints,
 * so text uses that hint.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace ZaldeZa.Core
{
	public class LabelControl : Label
	{
		TextRenderingHint textRenderingHint;
		public TextRenderingHint TextRenderingHint
		{
			get
			{
				return this.textRenderingHint;
			}
			set
			{
				this.textRenderingHint = value;
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.TextRenderingHint = this.textRenderingHint;
			base.OnPaint(e);
		}
	}
}
