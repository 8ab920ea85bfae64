/*
 * Builds a closed path from four quarter arcs of diameter 2r, clockwise from the top-left. The
 * path joins each arc to the next with a line and CloseFigure joins the last to the first. The
 * caller owns the returned GraphicsPath.
 */
using System.Drawing.Drawing2D;

namespace vATIS.UI
{
	/// <summary>
	/// Rounded rectangle with corner radius r.
	/// </summary>
	internal static class RoundedRectangle
	{
		internal static GraphicsPath CreatePath(int x, int y, int w, int h, int r)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddArc(x, y, r * 2, r * 2, 180f, 90f);
			path.AddArc(x + w - r * 2, y, r * 2, r * 2, 270f, 90f);
			path.AddArc(x + w - r * 2, y + h - r * 2, r * 2, r * 2, 0f, 90f);
			path.AddArc(x, y + h - r * 2, r * 2, r * 2, 90f, 90f);
			path.CloseFigure();
			return path;
		}
	}
}
