using System;
using System.Windows.Forms;

namespace registerKey
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new frmSystemSet());
        }
    }
}
