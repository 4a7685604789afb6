/*
 * Turns on visual styles, then runs the main editor form until it is closed.
 */
using System;
using System.Windows.Forms;

namespace DSMapEditor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmMain());
        }
    }
}
