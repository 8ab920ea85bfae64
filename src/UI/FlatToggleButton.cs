/*
 * Check box shown as a flat, non-focusable push button that stays pressed while checked, with its
 * own one-pixel border drawn over the base rendering.
 */
using System.Windows.Forms;
using System.Drawing;

namespace vATIS.UI
{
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
			// BorderSize is 0, so this BorderColor outline is the only border shown.
			Pen pen = new Pen(this.FlatAppearance.BorderColor, 1f);
			Rectangle rectangle = new Rectangle(0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
			e.Graphics.DrawRectangle(pen, rectangle);
			pen.Dispose();
		}
	}
}
