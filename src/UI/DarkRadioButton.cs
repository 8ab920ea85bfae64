/*
 * Owner-drawn dark radio button whose circle, dot and text position all scale from Height. Setting
 * Checked to true clears every other DarkRadioButton under the same parent, so buttons sharing a
 * container form one group, and a click only ever checks. Painting follows DarkCheckBox: clear,
 * gradient fill, two outlines, the dot when checked and a silver caption, with the path and brush
 * rebuilt and disposed each time.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace vATIS.UI
{
	internal sealed class DarkRadioButton : Control
	{
		public delegate void CheckedChangedEventHandler(object sender);

		public event CheckedChangedEventHandler CheckedChanged;

		public DarkRadioButton()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.outerBorderPen = new Pen(Color.FromArgb(55, 55, 55));
			this.innerBorderPen = new Pen(Color.FromArgb(35, 35, 35));
		}

		public bool Checked
		{
			get
			{
				return this.isChecked;
			}
			set
			{
				this.isChecked = value;
				if (this.isChecked)
				{
					// Siblings are cleared before CheckedChanged fires, so handlers already see
					// the group's final state; setting them to false does not recurse further.
					this.UncheckSiblings();
				}
				if (this.CheckedChanged != null)
				{
					this.CheckedChanged(this);
				}
				this.Invalidate();
			}
		}

		public bool DrawBorder { get; set; }

		private void UncheckSiblings()
		{
			if (this.Parent == null)
			{
				return;
			}
			foreach (object obj in this.Parent.Controls)
			{
				Control control = (Control)obj;
				// Other kinds of controls in the same container are left alone.
				if (control != this && control is DarkRadioButton)
				{
					((DarkRadioButton)control).Checked = false;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			this.graphics = e.Graphics;
			this.graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			this.graphics.Clear(this.BackColor);
			this.graphics.SmoothingMode = SmoothingMode.AntiAlias;
			this.circlePath = new GraphicsPath();
			// With Height 23 the outer circle is 18 by 18 at (0,2), the inner outline is 16 by 16
			// at (1,3) and the dot is 8 by 8 at (5,7), so all three share the centre (9,11).
			this.circlePath.AddEllipse(0, 2, this.Height - 5, this.Height - 5);
			this.backgroundBrush = new PathGradientBrush(this.circlePath);
			this.backgroundBrush.CenterColor = Color.FromArgb(50, 50, 50);
			this.backgroundBrush.SurroundColors = new Color[] { Color.FromArgb(45, 45, 45) };
			this.backgroundBrush.FocusScales = new PointF(0.3f, 0.3f);
			this.graphics.FillPath(this.backgroundBrush, this.circlePath);
			this.graphics.DrawEllipse(this.outerBorderPen, 0, 2, this.Height - 5, this.Height - 5);
			this.graphics.DrawEllipse(this.innerBorderPen, 1, 3, this.Height - 7, this.Height - 7);
			if (this.isChecked)
			{
				this.graphics.FillEllipse(Brushes.Black, 6, 8, this.Height - 15, this.Height - 15);
				this.graphics.FillEllipse(Brushes.Silver, 5, 7, this.Height - 15, this.Height - 15);
			}
			this.textSize = this.graphics.MeasureString(this.Text, this.Font);
			// Height / 2 uses integer division, so with Height 23 the text starts at x 20 and is
			// centred on y 11.
			this.textLocation = new PointF((float)(this.Height - 3), (float)(this.Height / 2) - this.textSize.Height / 2f);
			this.graphics.DrawString(this.Text, this.Font, Brushes.Silver, this.textLocation);
			if (this.DrawBorder)
			{
				this.graphics.DrawRectangle(this.outerBorderPen, 0, 0, this.Width - 1, this.Height - 1);
			}
			this.backgroundBrush.Dispose();
			this.circlePath.Dispose();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Checked = true;
			// The base call runs after the state change, so MouseDown handlers see the button
			// already checked.
			base.OnMouseDown(e);
		}

		private bool isChecked;

		private GraphicsPath circlePath;

		private SizeF textSize;

		private PointF textLocation;

		private Pen outerBorderPen;

		private Pen innerBorderPen;

		private PathGradientBrush backgroundBrush;

		private Graphics graphics;
	}
}
