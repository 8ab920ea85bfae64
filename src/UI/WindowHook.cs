/*
 * Subclasses an existing window handle and offers each message to MessageReceived while
 * HandleReflectedMessages is on. A non-zero result swallows the message, while zero lets the
 * original window procedure run; handlers can call CallBaseWndProc first to get default handling.
 */
using System;
using System.Windows.Forms;

namespace vATIS.UI
{
	internal sealed class WindowHook : NativeWindow
	{
		public delegate int WndProcEventHandler(ref Message m);

		public event WndProcEventHandler MessageReceived;

		public WindowHook(IntPtr hwnd, bool handleReflectedMessages)
		{
			this.AssignHandle(hwnd);
			this.handleReflectedMessages = handleReflectedMessages;
		}

		public bool HandleReflectedMessages
		{
			get
			{
				return this.handleReflectedMessages;
			}
			set
			{
				this.handleReflectedMessages = value;
			}
		}

		protected override void WndProc(ref Message m)
		{
			if (this.handleReflectedMessages && this.OnMessageReceived(ref m) != 0)
			{
				return;
			}
			base.WndProc(ref m);
		}

		public void CallBaseWndProc(ref Message m)
		{
			base.WndProc(ref m);
		}

		public int HiWord(int value)
		{
			return value >> 16 & 65535;
		}

		public int LoWord(int value)
		{
			return value & 65535;
		}

		public int MakeLong(int low, int high)
		{
			// Low is masked to 16 bits so a negative value cannot spill into the high word:
			// MakeLong(100, 200) is 13107300, and HiWord and LoWord give back 200 and 100.
			return high << 16 | low & 65535;
		}

		public IntPtr MakeLParam(int low, int high)
		{
			return new IntPtr(high << 16 | low & 65535);
		}

		private int OnMessageReceived(ref Message m)
		{
			if (this.MessageReceived != null)
			{
				// With several subscribers, only the last one's return value counts.
				return this.MessageReceived(ref m);
			}
			return 0;
		}

		private bool handleReflectedMessages;
	}
}
