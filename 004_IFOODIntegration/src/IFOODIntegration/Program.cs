/*
 * Turns on visual styles and runs Views.Main as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace IFOODIntegration
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Views.Main());
        }
    }
}
