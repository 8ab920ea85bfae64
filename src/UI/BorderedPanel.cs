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
			int x = 0;
			int num = 0;
			Size clientSize = this.ClientSize;
			int num2 = clientSize.Width - 1;
			Size clientSize2 = this.ClientSize;
			// Minus one keeps the right and bottom lines inside the client area, since
			// DrawRectangle spans width+1 pixels.
			graphics.DrawRectangle(pen, x, num, num2, clientSize2.Height - 1);
		}

		/// <summary>
		/// Replacing this pen takes effect on the next paint.
		/// </summary>
		public Pen BorderPen = new Pen(Color.FromArgb(100, 100, 100));
	}
}
