/*
 * Offers a fixed list of cancellation reasons in two combo boxes that share one list, and after OK
 * exposes the reason picked in cmbMotivo through Motivo. The caller shows the dialog modally and
 * reads Motivo once the result is OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelriRa.Models.iFood;

namespace PelriRa.Views
{
    public partial class RejeitarDialog : Form
    {
        /// <summary>
        /// The code is what sets entries apart. Several descriptions repeat under a 5xx and an 8xx
        /// code: 503 and 803 both read ITEM INDISPONÍVEL. So the text alone does not identify a
        /// reason.
        /// </summary>
        private readonly List<CancelamentoModel> motivos = new List<CancelamentoModel>
        {
            new CancelamentoModel ("501", "PROBLEMAS DE SISTEMA"),
            new CancelamentoModel ("502", "PEDIDO EM DUPLICIDADE"),
            new CancelamentoModel ("503", "ITEM INDISPONÍVEL"),
            new CancelamentoModel ("504", "RESTAURANTE SEM MOTOBOY"),
            new CancelamentoModel ("505", "CARDÁPIO DESATUALIZADO"),
            new CancelamentoModel ("506", "PEDIDO FORA DA ÁREA DE ENTREGA"),
            new CancelamentoModel ("507", "CLIENTE GOLPISTA / TROTE"),
            new CancelamentoModel ("508", "FORA DO HORÁRIO DO DELIVERY"),
            new CancelamentoModel ("509", "DIFICULDADES INTERNAS DO RESTAURANTE"),
            new CancelamentoModel ("511", "ÁREA DE RISCO"),
            new CancelamentoModel ("512", "RESTAURANTE ABRIRÁ MAIS TARDE"),
            new CancelamentoModel ("513", "RESTAURANTE FECHOU MAIS CEDO"),
            new CancelamentoModel ("803", "ITEM INDISPONÍVEL"),
            new CancelamentoModel ("805", "RESTAURANTE SEM MOTOBOY"),
            new CancelamentoModel ("801", "PROBLEMAS DE SISTEMA"),
            new CancelamentoModel ("804", "CADASTRO DO CLIENTE INCOMPLETO - CLIENTE NÃO ATENDE"),
            new CancelamentoModel ("807", "PEDIDO FORA DA ÁREA DE ENTREGA"),
            new CancelamentoModel ("808", "CLIENTE GOLPISTA / TROTE"),
            new CancelamentoModel ("809", "FORA DO HORÁRIO DO DELIVERY"),
            new CancelamentoModel ("815", "DIFICULDADES INTERNAS DO RESTAURANTE"),
            new CancelamentoModel ("818", "TAXA DE ENTREGA INCONSISTENTE"),
            new CancelamentoModel ("820", "ÁREA DE RISCO"),
        };

        public RejeitarDialog()
        {
            InitializeComponent();

            // Both combos get the same list instance, so through the form's binding context they
            // share one current position. Picking a row in either moves the other to the same
            // entry.
            cmbMotivo.DataSource = motivos;
            cmbMotivoText.DataSource = motivos;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Null when nothing is selected; otherwise the entry at the shared position.
        /// </summary>
        public CancelamentoModel Motivo => cmbMotivo.SelectedItem as CancelamentoModel;
    }
}
