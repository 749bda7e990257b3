/*
 * Shows a borderless message box whose buttons depend on the flags: one full-width OK button, or
 * OK and Cancel, relabelled as a yes/no question when asked.
 */
using System;
using System.Windows.Forms;

namespace PelriRa.Views
{
    public partial class MessagesDialog : Form
    {
        bool IsPergunta { get; } = false;
        public MessagesDialog(string message, bool retry = false, bool pergunta = false, bool pausar = false)
        {
            InitializeComponent();
            lblMensagem.Text = message;

            if (!retry)
            {
                btnOK.Text = "OK";

                btnCancelar.Visible = false;
                // Removing Cancel and spanning OK over both columns lets the single button fill
                // the bottom row.
                tlpLayout.Controls.Remove(btnCancelar);
                tlpLayout.SetColumn(btnOK, 0);
                tlpLayout.SetColumnSpan(btnOK, 2);
            }
            else
            {
                if (pergunta)
                {
                    btnOK.Text = pausar ? "Sim" : "Sair";
                    btnCancelar.Text = "Não";
                    IsPergunta = pergunta;
                }
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Plain OK dialogs also return Retry; only questions return Yes.
            DialogResult = IsPergunta ? DialogResult.Yes : DialogResult.Retry;
        }
    }
}
