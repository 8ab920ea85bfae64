/*
 * Runs the QF form as the main window until that form closes.
 */
using System;
using System.Windows.Forms;

namespace A
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs its UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new QF());
        }
    }
}
