/*
 * Owner-drawn dark check box that clears to BackColor on each paint, then draws a gradient box
 * with two outlines, a shadowed check mark when checked, and the caption in silver. A click flips
 * Checked, whose setter raises CheckedChanged and invalidates the control, so the next OnPaint
 * shows the new state. The pens last for the control's lifetime, while the paths and the gradient
 * brush are rebuilt and disposed in every paint.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Text;

namespace vATIS.UI
{
	internal sealed class DarkCheckBox : Control
	{
		public delegate void CheckedChangedEventHandler(object sender);

		public event CheckedChangedEventHandler CheckedChanged;

		public DarkCheckBox()
		{
			// Opaque with AllPaintingInWmPaint means the background is never erased, so OnPaint
			// must clear the whole surface itself; turning Selectable off keeps the control from
			// taking focus.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.outerBorderPen = new Pen(Color.FromArgb(55, 55, 55));
			this.innerBorderPen = new Pen(Color.FromArgb(35, 35, 35));
			this.checkShadowPen = new Pen(Color.Black, 2f);
			this.checkPen = new Pen(Color.Silver, 2f);
		}

		public override bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				// The setter ignores the assigned value and always turns AutoSize on.
				base.AutoSize = true;
			}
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
				// CheckedChanged fires on every assignment, even when the value is unchanged, and
				// it fires before the repaint is queued.
				if (this.CheckedChanged != null)
				{
					this.CheckedChanged(this);
				}
				this.Invalidate();
			}
		}

		public bool DrawBorder { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			this.graphics = e.Graphics;
			this.graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			this.graphics.Clear(this.BackColor);
			this.graphics.SmoothingMode = SmoothingMode.AntiAlias;
			this.outerPath = RoundedRectangle.CreatePath(0, 3, 14, 14, 1);
			this.innerPath = RoundedRectangle.CreatePath(1, 4, 12, 12, 1);
			this.backgroundBrush = new PathGradientBrush(this.outerPath);
			this.backgroundBrush.CenterColor = Color.FromArgb(50, 50, 50);
			this.backgroundBrush.SurroundColors = new Color[] { Color.FromArgb(45, 45, 45) };
			this.backgroundBrush.FocusScales = new PointF(0.3f, 0.3f);
			this.graphics.FillPath(this.backgroundBrush, this.outerPath);
			this.graphics.DrawPath(this.outerBorderPen, this.outerPath);
			this.graphics.DrawPath(this.innerBorderPen, this.innerPath);
			if (this.isChecked)
			{
				// Each shadow stroke sits one pixel right of and below the silver stroke drawn
				// after it, e.g. (5,10) against (4,9).
				this.graphics.DrawLine(this.checkShadowPen, 5, 10, 8, 12);
				this.graphics.DrawLine(this.checkShadowPen, 7, 12, 11, 7);
				this.graphics.DrawLine(this.checkPen, 4, 9, 7, 11);
				this.graphics.DrawLine(this.checkPen, 6, 11, 10, 6);
			}
			this.textSize = this.graphics.MeasureString(this.Text, this.Font);
			// Text starts at x 19 and is centred vertically on y 11, so a string 14 pixels high
			// lands at y 4.
			this.textLocation = new PointF(19f, 11f - this.textSize.Height / 2f);
			this.graphics.DrawString(this.Text, this.Font, Brushes.Silver, this.textLocation);
			if (this.DrawBorder)
			{
				this.graphics.DrawRectangle(this.outerBorderPen, 0, 0, this.Width - 1, this.Height - 1);
			}
			this.backgroundBrush.Dispose();
			this.outerPath.Dispose();
			this.innerPath.Dispose();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Checked = !this.Checked;
		}

		private bool isChecked;

		private GraphicsPath outerPath;

		private GraphicsPath innerPath;

		private SizeF textSize;

		private PointF textLocation;

		private Pen outerBorderPen;

		private Pen innerBorderPen;

		private Pen checkShadowPen;

		private Pen checkPen;

		private PathGradientBrush backgroundBrush;

		private Graphics graphics;
	}
}
