/*
 * Paints the whole tab control itself, because UserPaint and AllPaintingInWmPaint leave drawing to
 * OnPaint. OnPaint clears to a dark grey and outlines every tab rectangle. The selected tab is
 * filled with the page colour and its text drawn in teal, while the other tabs get light grey
 * text. Last, a frame is drawn around the page area, inflated by one pixel so it sits just outside
 * it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace vATIS.UI
{
	internal enum TabPalette
	{
		Default
	}

	/// <summary>
	/// Tab control that paints its own dark, flat tab strip and page frame.
	/// </summary>
	internal sealed class FlatTabControl : TabControl
	{
		public FlatTabControl()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public TabPalette Palette { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(Color.FromArgb(32, 32, 32));
			using (Pen border = new Pen(Color.FromArgb(100, 100, 100)))
			using (Brush page = new SolidBrush(Color.FromArgb(21, 21, 21)))
			{
				for (int i = 0; i < this.TabCount; i++)
				{
					Rectangle tab = this.GetTabRect(i);
					bool selected = i == this.SelectedIndex;
					if (selected)
					{
						e.Graphics.FillRectangle(page, tab);
					}
					e.Graphics.DrawRectangle(border, tab);
					TextRenderer.DrawText(e.Graphics, this.TabPages[i].Text, this.Font, tab, selected ? Color.FromArgb(117, 197, 184) : Color.FromArgb(192, 192, 192), TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				}
				Rectangle frame = this.DisplayRectangle;
				frame.Inflate(1, 1);
				e.Graphics.DrawRectangle(border, frame);
			}
		}
	}
}
