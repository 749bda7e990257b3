using System.Windows.Forms;

namespace MelreLix
{
    // Sobre: o integrador e a sua versão.
    public partial class FormSobre : Form
    {
        /// <summary>
        /// The text is built once here, so the label keeps the version as it was when the form was
        /// created.
        /// </summary>
        public FormSobre()
        {
            this.Name = "FormSobre";
            this.BackColor = System.Drawing.Color.DimGray;
            this.Text = "Sobre";
            this.Controls.Add(new Label
            {
                Name = "lblSobre",
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = $"VALRALIN OiMenu\r\nIntegrador de pedidos de mesa e comanda OiMenu com o ElmeVex\r\n\r\nVersão {Configuracoes.Configuracoes.versao}"
            });
        }
    }
}
