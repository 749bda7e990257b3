/*
 * Entry point: enables visual styles and runs the configBanco window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace Sync_Db_Online_ElmeVex
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new configBanco());
        }
    }
}
