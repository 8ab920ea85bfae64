using System.Windows.Forms;
using System.Drawing;

namespace vATIS.UI
{
	/// <summary>
	/// Flat push button. The border size is zero, so OnPaint draws the 1-pixel frame itself in
	/// FlatAppearance.BorderColor.
	/// </summary>
	public sealed class FlatButton : Button
	{
		public FlatButton()
		{
			this.FlatAppearance.BorderSize = 0;
			this.FlatStyle = FlatStyle.Flat;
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
			using (Pen pen = new Pen(this.FlatAppearance.BorderColor, 1f))
			{
				e.Graphics.DrawRectangle(pen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
			}
		}
	}
}
