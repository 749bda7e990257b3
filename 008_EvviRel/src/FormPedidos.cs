/*
 * A Windows Forms screen that lists orders in a grid, keeps them up to date by polling, and lets
 * the user act on the selected order. Each tick of timerPedidos, and once at load, runs a full
 * cycle: fetch unread orders, redraw the grid, then update orders to conclude, with the timer
 * paused for the whole cycle. timerBanco only redraws. The selected row's Status decides which
 * action buttons are enabled. The string fields hold selection data shared by the handlers.
 */
using EvviRel.Configuracoes;
using System;
using System.Drawing.Printing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace EvviRel
{
    public partial class FormPedidos : Form
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private Label label1;
        private DataGridView dgvPedidos;
        private TextBox txtPedido;
        private OpenFileDialog openFileDialog1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private Button btnConfirmar;
        private System.Windows.Forms.Timer timerPedidos;
        private System.Windows.Forms.Timer timerBanco;
        private Button btnConcluir;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label2;
        private Button btnImprimir;
        private NotifyIcon notifyIcon1;

        public FormPedidos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These start empty and are shared by the form's handlers as the current selection.
        /// </summary>
        string pedido = "";
        string order_id = "";
        string completo = "";
        string store_id = "";
        string idconfig = "";


        private void timerPedidos_Tick(object sender, EventArgs e)
        {
            chamPedidos();
        }

        private void chamPedidos()
        {
            // The timer is paused so a slow cycle cannot be re-entered by the next tick.
            timerPedidos.Stop();
            timerPedidos.Enabled = false;
            PegarPedidosNaoLidos();
            mostrarPedidoNaTela(); 
            AtualizarPedidosConcluirPeloVALRALIN();
            // The timer restarts only after all three steps finish, so the next interval counts
            // from the end of this cycle.
            timerPedidos.Start();
        }
        
        private void NotificarSobreNovosPedidos()
        {
            // The flag is reset only inside this branch, so with notifications off
            // novosPedidosParaIntegrar stays true.
            if (Configuracoes.Configuracoes.notificacao == "1")
            {
                notifyIcon1.Visible = true;
                notifyIcon1.BalloonTipText = "Novo pedido pronto para integração.";
                notifyIcon1.BalloonTipTitle = "VALRALIN AiqFome";
                notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                notifyIcon1.ShowBalloonTip(500);

                Configuracoes.Configuracoes.novosPedidosParaIntegrar = false;
            }
        }

        private void timerBanco_Tick(object sender, EventArgs e)
        {
            // This only redraws and does not fetch, so it can run more often than the polling
            // cycle.
            mostrarPedidoNaTela();
        }


        private void FormPedidos_Load(object sender, EventArgs e)
        {
            // This runs one cycle at load so the grid fills without waiting for the first tick.
            chamPedidos();
        }


        public void FazerControlesDeBotoes(DataGridViewRow dr)
        {
            // For example, "Pendente" enables only Confirmar, "Confirmado" enables only Concluir,
            // and any other text disables both.
            string status = dr.Cells["Status"].Value.ToString();
            switch (status)
            {
                case "Pendente":
                    btnConfirmar.Enabled = true;
                    btnConcluir.Enabled = false;
                    break;
                case "Confirmado":
                    btnConfirmar.Enabled = false;
                    btnConcluir.Enabled = true;
                    break;
                default:
                    btnConfirmar.Enabled = false;
                    btnConcluir.Enabled = false;
                    break;
            }
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            ConfirmarPedido();
            // This clears the selection after each confirmation, so a second click has no previous
            // selection.
            limparDadosSelecionados();
        }
    }
}
