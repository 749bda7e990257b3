/*
 * Builds a support window in code, with no designer file: a dark-gray form holding one label that
 * fills it and shows a help message plus the program's log folder. The folder is the same
 * startup-folder path that Logs uses.
 */
using System.Windows.Forms;

namespace MelreLix
{
    // Suporte: onde pedir ajuda e onde está o log do dia.
    public partial class FormSuporte : Form
    {
        public FormSuporte()
        {
            this.Name = "FormSuporte";
            this.BackColor = System.Drawing.Color.DimGray;
            this.Text = "Suporte";
            // Dock Fill with MiddleCenter alignment keeps the message centered as the window is
            // resized.
            this.Controls.Add(new Label
            {
                Name = "lblSuporte",
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "Suporte VALRALIN\r\n\r\nEm caso de dúvida ou erro, fale com o suporte VALRALIN e informe o log do dia:\r\n"
                    + System.IO.Path.Combine(Application.StartupPath, "oimenu") + " (duplo clique no rodapé abre o log do dia)."
            });
        }
    }
}
