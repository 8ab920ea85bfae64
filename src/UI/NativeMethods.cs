/*
 * Declares Win32 window and device-context functions from user32 and gdi32 for P/Invoke, along
 * with message, GetWindow and ShowWindow constants and the structures that non-client sizing and
 * window-position messages pass by pointer in lParam.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace vATIS.UI
{
	internal sealed class NativeMethods
	{
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr dc);

		[DllImport("Gdi32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

		/// <summary>
		/// nMaxCount is the length of lpClassName including the terminating null; the return value
		/// is the number of characters copied, not counting it.
		/// </summary>
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern int GetClassName(IntPtr hwnd, char[] lpClassName, int nMaxCount);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr GetWindow(IntPtr hwnd, int wFlag);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern bool IsWindowVisible(IntPtr hWnd);

		[DllImport("user32", CharSet = CharSet.Auto)]
		public static extern int GetClientRect(IntPtr hWnd, ref NativeMethods.RECT lpWindowRect);

		/// <summary>
		/// The native call writes left, top, right and bottom into Rectangle's four ints, so Width
		/// and Height receive the right and bottom edges rather than sizes.
		/// </summary>
		[DllImport("user32", CharSet = CharSet.Auto)]
		public static extern int GetClientRect(IntPtr hWnd, [In] [Out] ref Rectangle lpRect);

		[DllImport("user32", CharSet = CharSet.Auto)]
		public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool bRePaint);

		[DllImport("user32", CharSet = CharSet.Auto)]
		public static extern bool UpdateWindow(IntPtr hWnd);

		[DllImport("user32", CharSet = CharSet.Auto)]
		public static extern bool InvalidateRect(IntPtr hWnd, ref Rectangle rect, bool bErase);

		[DllImport("user32", CharSet = CharSet.Auto)]
		public static extern bool ValidateRect(IntPtr hWnd, ref Rectangle rect);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern bool GetWindowRect(IntPtr hWnd, [In] [Out] ref Rectangle rect);

		/// <summary>
		/// These are relationship codes for GetWindow's wFlag: GW_CHILD yields the first child and
		/// GW_HWNDNEXT the next sibling in Z order.
		/// </summary>
		public const int GW_HWNDFIRST = 0;

		public const int GW_HWNDLAST = 1;

		public const int GW_HWNDNEXT = 2;

		public const int GW_HWNDPREV = 3;

		public const int GW_OWNER = 4;

		public const int GW_CHILD = 5;

		public const int WM_NCCALCSIZE = 131;

		public const int WM_WINDOWPOSCHANGING = 70;

		public const int WM_PAINT = 15;

		public const int WM_CREATE = 1;

		public const int WM_NCCREATE = 129;

		public const int WM_NCPAINT = 133;

		public const int WM_PRINTCLIENT = 792;

		public const int WM_DESTROY = 2;

		public const int WM_SHOWWINDOW = 24;

		public const int WM_UNDOCUMENTED_1E2 = 482;

		public const int SW_HIDE = 0;

		public const int SW_SHOWNOACTIVATE = 4;

		public const int GWL_WNDPROC = -4;

		/// <summary>
		/// Fields follow native RECT order, and C# structs default to sequential layout, so this
		/// struct marshals without a layout attribute.
		/// </summary>
		public struct RECT
		{
			public int left;

			public int top;

			public int right;

			public int bottom;
		}

		/// <summary>
		/// Mirrors native WINDOWPOS, which WM_WINDOWPOSCHANGING passes by pointer in lParam.
		/// </summary>
		public struct WINDOWPOS
		{
			public IntPtr hwnd;

			public IntPtr hwndInsertAfter;

			public int x;

			public int y;

			public int cx;

			public int cy;

			public uint flags;
		}

		/// <summary>
		/// Field order must match native NCCALCSIZE_PARAMS: three rectangles, then a pointer to a
		/// WINDOWPOS.
		/// </summary>
		public struct NCCALCSIZE_PARAMS
		{
			public RECT rect;

			public RECT oldRect;

			public RECT oldClientRect;

			public IntPtr windowPos;
		}
	}
}
