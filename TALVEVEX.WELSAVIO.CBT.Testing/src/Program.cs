/*
 * Entry point that runs a MainForm window on a single-threaded apartment thread, as Windows Forms
 * requires.
 */
using System;
using System.Windows.Forms;

namespace TALVEVEX.WELSAVIO.CBT.Testing
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
