using System;
using System.Windows.Forms;

namespace FenraRex
{
    static class Program
    {
        /// <summary>
        /// Windows Forms and its message boxes require a single-threaded apartment on the UI
        /// thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Instanciar o formulário principal
            Email mainForm = new Email();

            // Executar o formulário - o evento Load será chamado automaticamente
            Application.Run(mainForm);
        }
    }
}
