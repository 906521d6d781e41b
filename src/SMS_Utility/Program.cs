/*
 * Starts frmMain as the main window, with visual styles on, and runs it until it closes.
 */
using System;
using System.Windows.Forms;

namespace SMS_Utility
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
