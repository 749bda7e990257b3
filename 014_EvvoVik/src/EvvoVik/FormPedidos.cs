/*
 * Lists recent orders in a grid and keeps them in step on a timer. The form's Load and each tick
 * of timerPedidos both run chamPedidos, which fetches unread orders, redraws the grid and pushes
 * completion for orders marked concluir='1'. Order rows live in the uairangopedidos table, read
 * through Banco.ConsultaSegura, while Acoes carries out the fetch and conclude actions. The
 * buscandoPedidos flag stops two fetch passes from overlapping, and IntervaloHoras supplies the
 * hour window shared by the grid query and the query that picks orders needing full data.
 */
using EvvoVik.Configuracoes;
using EvvoVik.Modulos;
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EvvoVik
{
    public partial class FormPedidos : Form
    {
        private IContainer components;
        private NotifyIcon notifyIcon1;
        private Timer timerPedidos;
        private DataGridView dgvPedidos;
        private Panel panel2;
        private TableLayoutPanel tableLayoutPanel4;
        private Button btnImprimir;
        private Label label2;
        private OpenFileDialog openFileDialog1;
        private Button btnConcluir;
        private Button btnConfirmar;
        private Panel panel1;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel2;
        private TextBox txtPedido;
        private Timer timerBanco;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnCancelar;
        private TableLayoutPanel tableLayoutPanel5;
        private Button btnRefresh;

        string pedido = "";
        string cod_pedido = "";
        string completo = "";
        string id_estabelecimento = "";
        /// <summary>
        /// Set while PegarPedidosNaoLidos runs, including its awaited delays, so a timer tick that
        /// arrives mid-pass returns at once instead of starting a second fetch.
        /// </summary>
        bool buscandoPedidos = false;

        public FormPedidos()
        {
            InitializeComponent();
        }

        private void timerPedidos_Tick(object sender, EventArgs e)
        {
            chamPedidos();
        }

        private void FormPedidos_Load(object sender, EventArgs e)
        {
            chamPedidos();
        }

        private void chamPedidos()
        {
            // The timer is halted while the three steps start. Two of them are async void, so
            // control comes back here at their first await and the timer restarts before their
            // remote work has finished.
            timerPedidos.Stop();
            timerPedidos.Enabled = false;

            PegarPedidosNaoLidos();
            mostrarPedidoNaTela();
            AtualizarPedidosConcluirPeloVALRALIN();

            timerPedidos.Start();
        }

        /// <summary>
        /// Atualiza status no UaiRango dos pedidos já concluídos no sistema VALRALIN
        /// </summary>
        private async void AtualizarPedidosConcluirPeloVALRALIN()
        {
            // Null means the query returned nothing usable, and the whole pass, including its log
            // lines, is skipped.
            DataTable pedidos = PegarPedidosProntosParaConcluir();
            if (pedidos != null)
            {
                Logs.GravarLog("Atualizando concluídos para UaiRango", true);
                foreach (DataRow row in pedidos.Rows)
                {
                    try
                    {
                        string cod_pedido = row["cod_pedido"].ToString();
                        // The second argument is passed empty. A false result only logs the
                        // refusal, and the loop moves on to the next row.
                        if (await Acoes.ConcluirPedido(cod_pedido, ""))
                        {
                            Logs.GravarLog("Pedido "+cod_pedido+" concluído e atualizado com sucesso!", true);
                        }
                        else
                        {
                            Logs.GravarLog("Pedido " + cod_pedido + " não concluído, não autorizado pelo UaiRango!", true);
                            continue;
                        }
                    }
                    catch { }
                }

                Logs.GravarLog("Fim do processo de conclusão de pedidos.", true);
            }
        }

        private DataTable PegarPedidosProntosParaConcluir()
        {
            List<Banco.ParameterSQL> parametersSql = new List<Banco.ParameterSQL>();
            // Picks orders already read or confirmed whose concluir flag is '1', newest first,
            // with no parameters bound.
            return Banco.ConsultaSegura(parametersSql, "SELECT * FROM uairangopedidos where status in ('lido','confirmado') and concluir='1' ORDER BY data DESC");
        }

        /// <summary>
        /// Pega os pedidos no UaiRango que ainda não foram lidos
        /// </summary>
        private async void PegarPedidosNaoLidos()
        {
            if (buscandoPedidos)
                return;
            buscandoPedidos = true;
            try
            {
                // The notification appears only when the fetch reports true. The grid is redrawn
                // either way.
                if (await Acoes.PegarPedidosNaoLidos())
                {
                    //notificando o códigoem tela sobre novos pedidos
                    NotificarSobreNovosPedidos();
                }

                mostrarPedidoNaTela();

                //Chamando api completa a cada 7 segundos para pegar dados do usuário
                //e informações da loja
                DataTable dt = CompletarDadosDePedidosCompleto();
                if (dt != null)
                {
                    // Rows are fetched one at a time, and each fetch waits 7 seconds first. Three
                    // rows keep the pass busy for about 21 seconds, and the guard flag stays set
                    // the whole time.
                    foreach (DataRow row in dt.Rows)
                    {
                        try
                        {
                            string cod_pedido = row["cod_pedido"].ToString();
                            await Task.Delay(7000);
                            await Acoes.PegarPedidoCompleto(cod_pedido);
                        }
                        catch { }
                    }
                }
            }
            finally
            {
                // Cleared in finally so a thrown fetch cannot leave the guard stuck and block
                // every later tick.
                buscandoPedidos = false;
            }
        }

        /// <summary>
        /// Completa os dados de pedidos que ainda não tiveram as informações dos clientes registradas
        /// </summary>
        private DataTable CompletarDadosDePedidosCompleto()
        {
            List<Banco.ParameterSQL> parametersSql = new List<Banco.ParameterSQL>();
            // Selects orders within the hour window that are not 'pronto' or 'cancelado', and that
            // either lack data in completo, are still 'processando', or were registered more than
            // 5 minutes ago. The || operators act as OR here.
            return Banco.ConsultaSegura(parametersSql, @"SELECT * FROM uairangopedidos where ( (completo='' || (completo<>'' AND status='processando')) || datacadastro <=NOW() - Interval 5 MINUTE ) and data >=  NOW()- Interval "+ IntervaloHoras() + @" hour and status<>'pronto' and status<>'cancelado' ORDER BY data DESC");
        }

        /// <summary>
        /// Tempo de busca de pedidos em horas, apenas como número inteiro
        /// </summary>
        private static string IntervaloHoras()
        {
            int horas;
            // If tempoPuxaPedidos does not parse as a whole number, horas stays 0. For example,
            // "3" gives "3", but "2.5" gives "0", which shrinks the window to zero hours.
            int.TryParse(Convert.ToString(Configuracoes.Configuracoes.tempoPuxaPedidos), out horas);
            return horas.ToString();
        }

        private void NotificarSobreNovosPedidos()
        {
            if (Configuracoes.Configuracoes.notificacao == "1")
            {
                this.notifyIcon1.Visible = true;
                this.notifyIcon1.BalloonTipText = "Novo pedido pronto para integração.";
                this.notifyIcon1.BalloonTipTitle = "VALRALIN UaiRango";
                this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                this.notifyIcon1.ShowBalloonTip(500);
                // The pending-integration flag is reset only when notifications are enabled. With
                // notifications off, it keeps its value.
                Configuracoes.Configuracoes.novosPedidosParaIntegrar = false;
            }
        }

        private void mostrarPedidoNaTela()
        {
            // Lists orders inside the hour window, newest first. The aliases Pedido, Cliente,
            // Tipo, Data and Status become the grid's column names, and the code below relies on
            // them.
            DataTable dt = Configuracoes.Banco.ConsultaSegura(new List<Configuracoes.Banco.ParameterSQL>(), @"SELECT cod_pedido as Pedido, user_name as Cliente, tipo_entrega as Tipo,
data as Data, status as Status, completo,cabecalho,datacadastro, id_estabelecimento FROM uairangopedidos where data >=  NOW()- Interval " + IntervaloHoras() + @" hour ORDER BY data DESC");
            dgvPedidos.DataSource = dt;
            if (dt != null)
            {
                foreach (DataGridViewRow row in dgvPedidos.Rows)
                {
                    string status = row.Cells["Status"].Value.ToString();
                    // Matching ignores case. Both 'lido' and 'confirmado' show as Confirmado,
                    // 'processando' shares red with 'cancelado', and any other status shows as ??
                    // on white.
                    if (status.ToLower() == "pendente")
                    {
                        row.Cells["Status"].Value = "Pendente";
                        row.DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    else if (status.ToLower() == "lido" || status.ToLower() == "confirmado")
                    {
                        row.Cells["Status"].Value = "Confirmado";
                        row.DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                    else if (status.ToLower() == "pronto")
                    {
                        row.Cells["Status"].Value = "Concluido";
                        row.DefaultCellStyle.BackColor = Color.SkyBlue;
                    }
                    else if (status.ToLower() == "cancelado")
                    {
                        row.Cells["Status"].Value = "Cancelado";
                        row.DefaultCellStyle.BackColor = Color.Red;
                    }
                    else if (status.ToLower() == "processando")
                    {
                        row.Cells["Status"].Value = "Processando";
                        row.DefaultCellStyle.BackColor = Color.Red;
                    }
                    else
                    {
                        row.Cells["Status"].Value = "??";
                        row.DefaultCellStyle.BackColor = Color.White;
                    }
                }

                // These columns are fetched for internal use and hidden from view. They are
                // reached only inside the null check because a null table creates no columns.
                dgvPedidos.Columns["datacadastro"].Visible = false;
                dgvPedidos.Columns["completo"].Visible = false;
                dgvPedidos.Columns["cabecalho"].Visible = false;
                dgvPedidos.Columns["id_estabelecimento"].Visible = false;
                dgvPedidos.AutoResizeColumns();
                dgvPedidos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgvPedidos.ClearSelection();
                this.dgvPedidos.Refresh();
                // Pumps pending window messages so the recoloured grid repaints before the timer
                // logic continues.
                Application.DoEvents();
            }
        }
    }
}
