using System.Windows.Forms;
using System.Drawing;

namespace vATIS.UI
{
	/// <summary>
	/// Check box shown as a flat push button. The border size is zero, so OnPaint draws the frame
	/// itself.
	/// </summary>
	public sealed class FlatToggleButton : CheckBox
	{
		public FlatToggleButton()
		{
			this.FlatAppearance.BorderSize = 0;
			this.FlatStyle = FlatStyle.Flat;
			this.Appearance = Appearance.Button;
			this.SetStyle(ControlStyles.Selectable, false);
		}

		protected override bool ShowFocusCues
		{
			get
			{
				return false;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Pen pen = new Pen(this.FlatAppearance.BorderColor, 1f);
			int x = 0;
			int num = 0;
			Rectangle rectangle = default(Rectangle);
			Size clientSize = this.ClientSize;
			int num2 = clientSize.Width - 1;
			Size clientSize2 = this.ClientSize;
			// Minus one because DrawRectangle with a 1-pixel pen covers width+1 pixels. This keeps
			// the right and bottom edges visible.
			rectangle = new Rectangle(x, num, num2, clientSize2.Height - 1);
			e.Graphics.DrawRectangle(pen, rectangle);
			pen.Dispose();
		}
	}
}
