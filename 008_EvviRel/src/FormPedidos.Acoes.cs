/*
 * Order actions for the orders form, which shows the last 24 hours of orders stored in aiqpedidos.
 * PegarPedidosNaoLidos fetches unread orders, refreshes the grid, then walks the incomplete or
 * stale orders, pausing seven seconds before fetching each one's full data. mostrarPedidoNaTela
 * rebinds the grid and turns each raw status into a label and a row colour. Confirm, conclude and
 * print act on the selection held in the form fields pedido, order_id, completo, store_id and
 * idconfig, and a successful confirmation also imports the order into the delivery tables.
 */
using EvviRel.Configuracoes;
using EvviRel.Modulos;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EvviRel
{
    public partial class FormPedidos : Form
    {
        /// <summary>
        /// Re-entry guard: a second call while one is still awaiting returns at once. The finally
        /// block clears it even when an exception escapes.
        /// </summary>
        bool buscandoPedidos = false;

        /// <summary>
        /// Pega os pedidos no AiqFome que ainda não foram lidos e completa os dados de cada um
        /// </summary>
        private async void PegarPedidosNaoLidos()
        {
            if (buscandoPedidos)
                return;
            buscandoPedidos = true;
            try
            {
                if (await Acoes.PegarPedidosNaoLidos())
                {
                    // The notification fires only when the fetch reports new orders.
                    NotificarSobreNovosPedidos();
                }

                // The grid is refreshed before the slow per-order loop, so new orders show up at
                // once.
                mostrarPedidoNaTela();

                // Picks orders from the last 24 hours that are neither ready nor cancelled and
                // that either lack full data, are still processing, or were registered at least
                // five minutes ago, newest first. Because of the last condition, an order that
                // already has its data is fetched again on every run once it is five minutes old,
                // until it leaves the 24-hour window.
                DataTable dt = Banco.ConsultaSegura(new List<Banco.ParameterSQL>(), "SELECT order_id, idconfig FROM aiqpedidos WHERE (IFNULL(completo,'')='' OR status='processando' OR datacadastro <= NOW() - INTERVAL 5 MINUTE) AND created_at >= NOW() - INTERVAL 24 HOUR AND IFNULL(status,'') NOT IN ('pronto','cancelado') ORDER BY created_at DESC");
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        try
                        {
                            // The pause comes before every fetch, including the first, so 10 rows
                            // take at least 70 seconds, with buscandoPedidos set the whole time.
                            await Task.Delay(7000);
                            await Acoes.PegarPedidoCompleto(row["order_id"].ToString(), Convert.ToInt32(row["idconfig"]));
                        }
                        catch (Exception ex)
                        {
                            // A failure for one order is logged and the loop moves on to the next.
                            Logs.GravarLog(ex.Message, true);
                        }
                    }
                }
            }
            finally
            {
                buscandoPedidos = false;
            }
        }

        private void mostrarPedidoNaTela()
        {
            // The grid lists every status in the window. completo, store_id and idconfig are
            // fetched for the selection and hidden below.
            DataTable dt = Banco.ConsultaSegura(new List<Banco.ParameterSQL>(), @"SELECT order_id AS Pedido, user_name AS Cliente, IF(order_is_pickup=1,'RETIRADA','ENTREGA') AS Tipo,
created_at AS Data, store_name AS Loja, status AS Status, completo, store_id, idconfig FROM aiqpedidos WHERE created_at >= NOW() - INTERVAL 24 HOUR ORDER BY created_at DESC");
            // A failed or empty query gives null, which clears the grid.
            dgvPedidos.DataSource = dt;
            if (dt != null)
            {
                foreach (DataGridViewRow row in dgvPedidos.Rows)
                {
                    // The raw status is lowercased before matching and the cell is replaced by its
                    // display label. Pendente and Confirmado are the strings ConfirmarPedido and
                    // ConcluirPedido later test in pedido. A NULL status reads as an empty string
                    // and falls to the "??" default.
                    switch (row.Cells["Status"].Value.ToString().ToLower())
                    {
                        case "pendente":
                            row.Cells["Status"].Value = "Pendente";
                            row.DefaultCellStyle.BackColor = Color.Yellow;
                            break;
                        case "lido":
                            row.Cells["Status"].Value = "Confirmado";
                            row.DefaultCellStyle.BackColor = Color.LightGreen;
                            break;
                        case "pronto":
                            row.Cells["Status"].Value = "Concluido";
                            row.DefaultCellStyle.BackColor = Color.SkyBlue;
                            break;
                        case "cancelado":
                            row.Cells["Status"].Value = "Cancelado";
                            row.DefaultCellStyle.BackColor = Color.Red;
                            break;
                        // Processing rows use the same red as cancelled ones.
                        case "processando":
                            row.Cells["Status"].Value = "Processando";
                            row.DefaultCellStyle.BackColor = Color.Red;
                            break;
                        default:
                            row.Cells["Status"].Value = "??";
                            row.DefaultCellStyle.BackColor = Color.White;
                            break;
                    }
                }
                // These columns exist only after a table is bound, which is why this runs inside
                // the null check.
                dgvPedidos.Columns["completo"].Visible = false;
                dgvPedidos.Columns["store_id"].Visible = false;
                dgvPedidos.Columns["idconfig"].Visible = false;
                dgvPedidos.AutoResizeColumns();
                dgvPedidos.ClearSelection();
            }
        }

        /// <summary>
        /// Atualiza status no AiqFome dos pedidos já concluídos no sistema VALRALIN
        /// </summary>
        private async void AtualizarPedidosConcluirPeloVALRALIN()
        {
            // Rows marked concluir='1' while still 'lido' are sent to the service one by one. Each
            // result is only logged, and nothing here updates the rows.
            DataTable pedidos = Banco.ConsultaSegura(new List<Banco.ParameterSQL>(), "SELECT order_id, idconfig FROM aiqpedidos WHERE status='lido' AND concluir='1'");
            if (pedidos != null)
            {
                Logs.GravarLog("Atualizando concluídos para AiqFome", true);
                foreach (DataRow row in pedidos.Rows)
                {
                    string order_id = row["order_id"].ToString();
                    if (await Acoes.ConcluirPedido(order_id, Convert.ToInt32(row["idconfig"])))
                    {
                        Logs.GravarLog("Pedido " + order_id + " concluído e atualizado com sucesso!", true);
                    }
                    else
                    {
                        Logs.GravarLog("Pedido " + order_id + " não concluído, não autorizado pelo AiqFome!", true);
                    }
                }
                Logs.GravarLog("Fim do processo de conclusão de pedidos.", true);
            }
        }

        private async void ConfirmarPedido()
        {
            // Proceeds only for a selection labelled Pendente that has order data. Anything else,
            // including no selection, logs the "already confirmed" message.
            if (pedido == "Pendente" && completo != "")
            {
                // The selection is copied into locals before the await, because the fields can be
                // cleared while it is pending; btnConcluir_Click, for instance, clears them right
                // after starting ConcluirPedido.
                string store_id = this.store_id;
                string completo = this.completo;
                string order_id = this.order_id;
                Logs.GravarLog("Processando confirmação do pedido " + order_id + ".", true);
                // int.Parse(idconfig) is evaluated before the await, so it reads the field while
                // it is still set.
                if (await Acoes.ConfirmarPedido(order_id, int.Parse(idconfig)))
                {
                    Logs.GravarLog("Pedido " + order_id + " confirmado.", true);
                    // The grid is refreshed before the import, and the import runs only after a
                    // successful confirmation, using the copied values.
                    mostrarPedidoNaTela();
                    Modulos.Pedidos.ImportarPedidosParaElmeVex(store_id, order_id, completo);
                }
                else
                {
                    Logs.GravarLog("Erro ao confirmar pedido " + order_id + ".", true);
                }
                return;
            }
            Logs.GravarLog("Este pedido ja foi confirmado!", true);
        }

        private void btnConcluir_Click(object sender, EventArgs e)
        {
            // ConcluirPedido returns at its first await, so the clear below runs while the request
            // is in flight. order_id and idconfig have already been read by then.
            ConcluirPedido();
            limparDadosSelecionados();
        }

        private async void ConcluirPedido()
        {
            // Only rows shown as Confirmado can be concluded. The grid is refreshed whether the
            // request succeeds or fails.
            if (pedido == "Confirmado")
            {
                string order_id = this.order_id;
                Logs.GravarLog("Processando conclusão do pedido " + order_id + ".", true);
                if (await Acoes.ConcluirPedido(order_id, int.Parse(idconfig)))
                {
                    Logs.GravarLog("Pedido " + order_id + " concluído.", true);
                }
                else
                {
                    Logs.GravarLog("Erro ao concluir pedido " + order_id + ".", true);
                }
                mostrarPedidoNaTela();
                return;
            }
            Logs.GravarLog("Este pedido ja foi concluído!", true);
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (completo != "")
            {
                // completo holds the order JSON, parsed dynamically and handed to printing. An
                // empty string means no order is selected.
                Impressao.imprimir(JsonConvert.DeserializeObject<dynamic>(completo));
            }
            else
            {
                Logs.GravarLog("Selecione um pedido para imprimir.", false);
            }
        }

        /// <summary>
        /// After this, an empty completo and a pedido matching neither label make confirm, conclude
        /// and print refuse to act.
        /// </summary>
        private void limparDadosSelecionados()
        {
            pedido = "";
            order_id = "";
            completo = "";
            store_id = "";
            idconfig = "";
        }
    }
}
