/*
 * Asks for a cancellation reason and leaves the trimmed text in justificativa.
 */
using System;
using System.Windows.Forms;

namespace EvvoVik
{
    // Motivo do cancelamento do pedido (FormPedidos.CancelarPedidos): vazio quando o usuário desiste
    public partial class FormMotivo : Form
    {
        public string justificativa = "";

        public FormMotivo()
        {
            InitializeComponent();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // Blank text confirms as "", the same value left when Voltar or the window's close
            // button ends the dialog.
            justificativa = txtMotivo.Text.Trim();
            Close();
        }

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
