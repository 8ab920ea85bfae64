/*
 * Panel that draws a one-pixel BorderPen outline around its client area, double-buffered and
 * repainted on every resize.
 */
using System.Windows.Forms;
using System.Drawing;

namespace vATIS.UI
{
	internal sealed class BorderedPanel : Panel
	{
		public BorderedPanel()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Pen pen = this.BorderPen;
			// Width and height are reduced by one because DrawRectangle covers one extra pixel to
			// the right and below.
			graphics.DrawRectangle(pen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
		}

		public Pen BorderPen = new Pen(Color.FromArgb(100, 100, 100));
	}
}
