/*
 * Windows Forms order screen that enables or disables the confirm, complete and cancel buttons
 * from the selected grid row's status. It runs each action against the selection held in the form
 * fields pedido (status), cod_pedido, completo (order JSON) and id_estabelecimento. Each action
 * calls an async method in Modulos.Acoes, logs the outcome and reloads the grid through
 * mostrarPedidoNaTela. The selection is then cleared, so another row must be picked before the
 * next action. A timer and a refresh button also reload the grid, and Ctrl+J exports the selected
 * row's JSON.
 */
using EvvoVik.Configuracoes;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EvvoVik
{
    public partial class FormPedidos : Form
    {
        /// <summary>
        /// Only a "Pendente" order can be confirmed or cancelled, and only a "Confirmado" order can
        /// be completed. Any other status, such as a completed or cancelled one, disables all three
        /// buttons. The match is exact and case-sensitive.
        /// </summary>
        public void FazerControlesDeBotoes(DataGridViewRow dr)
        {
            switch (dr.Cells["Status"].Value.ToString())
            {
                case "Pendente":
                    btnConfirmar.Enabled = true;
                    btnConcluir.Enabled = false;
                    btnCancelar.Enabled = true;
                    break;
                case "Confirmado":
                    btnConfirmar.Enabled = false;
                    btnConcluir.Enabled = true;
                    btnCancelar.Enabled = false;
                    break;
                default:
                    btnConfirmar.Enabled = false;
                    btnConcluir.Enabled = false;
                    btnCancelar.Enabled = false;
                    break;
            }
        }
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // completo holds the selected order's JSON. It is deserialized to a dynamic object
            // only when it is not empty, because an empty selection has nothing to print.
            if (completo != "")
            {
                Modulos.Impressao.imprimir(JsonConvert.DeserializeObject<dynamic>(this.completo));
            }
            else
            {
                Logs.GravarLog("Selecione um pedido para imprimir.");
            }
        }
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // ConfirmarPedido is not awaited. It reads the selection fields before its first
            // await, so clearing them on the next line does not affect the confirmation already
            // under way.
            ConfirmarPedido();
            limparDadosSelecionados();
        }
        private async Task ConfirmarPedido()
        {
            if (dgvPedidos != null)
            {
                if (pedido == "Pendente")
                {
                    if (this.completo != "")
                    {
                        // The fields are copied into locals because the caller clears them while
                        // this method is still awaiting. The import after confirmation must still
                        // see the original values.
                        string id_estabelecimento = this.id_estabelecimento;
                        string completo = this.completo;
                        string cod_pedido = this.cod_pedido;
                        Logs.GravarLog("Processando confirmação do pedido " + cod_pedido + ".", true);
                        if (await Modulos.Acoes.ConfirmarPedido(cod_pedido, pedido))
                        {
                            Logs.GravarLog("Pedido " + cod_pedido + " confirmado.", true);
                            mostrarPedidoNaTela();
                            // The import runs only after the remote confirmation succeeds and the
                            // grid has been reloaded.
                            await Modulos.Pedidos.ImportarPedidosParaElmeVex(id_estabelecimento, cod_pedido, completo);

                        }
                        else
                        {
                            Logs.GravarLog("Erro ao confirmar pedido " + cod_pedido + ".", true);
                        }
                        return;
                    }
                }
                // This line is reached when the status is not "Pendente", or when the status is
                // "Pendente" but completo is empty.
                Logs.GravarLog("Este pedido ja foi confirmado!", true);
            }
        }
        private void limparDadosSelecionados()
        {
            // All four fields are reset to empty strings rather than null. The checks above
            // compare them against "" and specific status strings.
            this.pedido = "";
            this.cod_pedido = "";
            this.completo = "";
            this.id_estabelecimento = "";
        }
        private void btnConcluir_Click(object sender, EventArgs e)
        {
            ConcluirPedido();
        }
        private async Task ConcluirPedido()
        {
            if (dgvPedidos != null)
            {
                // Only an order whose stored status is "Confirmado" can be completed. The grid is
                // reloaded on both success and failure so that it shows the server's current
                // state.
                if (pedido == "Confirmado")
                {
                    Logs.GravarLog("Processando conclusão do pedido " + cod_pedido + ".");
                    if (await Modulos.Acoes.ConcluirPedido(cod_pedido, pedido))
                    {
                        Logs.GravarLog("Pedido " + cod_pedido + " concluído.");
                        mostrarPedidoNaTela();
                    }
                    else
                    {
                        Logs.GravarLog("Erro ao confirmar pedido " + cod_pedido + ".", true);
                        mostrarPedidoNaTela();
                    }
                }
                else
                {
                    Logs.GravarLog("Este pedido ja foi concluído!", true);
                }
            }
            // The selection is cleared on every path through the method, including when dgvPedidos
            // is null.
            limparDadosSelecionados();
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            mostrarPedidoNaTela();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente inciar o prcedimento de cancelamento de pedido? Esta operação é irreversilve!", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CancelarPedidos();
            }
        }
        private async Task CancelarPedidos()
        {
            if (dgvPedidos != null)
            {
                if (pedido == "Pendente")
                {
                    FormMotivo frm = new FormMotivo();
                    frm.ShowDialog();
                    // The cancellation request is sent only if FormMotivo returns a non-empty
                    // justificativa. Closing the dialog with none simply clears the selection
                    // below.
                    if (!frm.justificativa.Equals(""))
                    {
                        Logs.GravarLog("Processando cancelamento do pedido " + cod_pedido + ".");
                        if (await Modulos.Acoes.CancelarPedido(cod_pedido, pedido, frm.justificativa))
                        {
                            Logs.GravarLog("Pedido " + cod_pedido + " cancelado.");
                            mostrarPedidoNaTela();
                        }
                        else
                        {
                            Logs.GravarLog("Erro ao cancelar pedido " + cod_pedido + ".", true);
                            mostrarPedidoNaTela();
                        }
                    }
                }
                else
                {
                    Logs.GravarLog("Este pedido ja foi concluído!", true);
                }
            }
            limparDadosSelecionados();
        }
        private void dgvPedidos_KeyDown(object sender, KeyEventArgs e)
        {
            // ModifierKeys must equal Control exactly, so Ctrl+Shift+J does not trigger the
            // export.
            if (ModifierKeys == Keys.Control && e.KeyCode == Keys.J)
            {
                try
                {

                    // The completo cell of the current row is written to json_pedido.txt in the
                    // application folder and opened with the default program. It is also copied to
                    // the clipboard. Any exception, such as having no current row, is silently
                    // ignored.
                    System.IO.File.WriteAllText(Application.StartupPath + "\\json_pedido.txt", $"{dgvPedidos.CurrentRow.Cells["completo"].Value}");
                    Process.Start(Application.StartupPath + "\\json_pedido.txt");
                    Clipboard.SetText($"{dgvPedidos.CurrentRow.Cells["completo"].Value}");

                }
                catch { }

            }

        }
        private void timerBanco_Tick(object sender, EventArgs e)
        {
            mostrarPedidoNaTela();
        }

        /// <summary>
        /// Designer-generated components are released only when disposing is true, before the base
        /// Form disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
