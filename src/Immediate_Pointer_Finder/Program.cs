/*
 * Entry point: enables visual styles, then runs Form1 on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace Immediate_Pointer_Finder
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
