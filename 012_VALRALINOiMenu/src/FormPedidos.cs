/*
 * Polls the OiMenu order flow every 15 seconds while the screen stays hosted, and lists the latest
 * stored orders. Each cycle runs the three sync actions in sequence, then reloads the grid from
 * the oimenupedidos table.
 */
using MelreLix.Configuracoes;
using MelreLix.Modulos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MelreLix
{
    // Tela de pedidos OiMenu: o timer busca pedidos (confirma e importa na comanda), trata eventos e o fechamento de mesas.
    public partial class FormPedidos : Form
    {
        private DataGridView dgvPedidos;
        private Button btnEnviarProdutos;
        private Timer timerPedidos;

        public FormPedidos()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dgvPedidos = new DataGridView();
            this.btnEnviarProdutos = new Button();
            this.timerPedidos = new Timer();
            this.dgvPedidos.Dock = DockStyle.Fill;
            this.dgvPedidos.ReadOnly = true;
            this.dgvPedidos.AllowUserToAddRows = false;
            this.dgvPedidos.Name = "dgvPedidos";
            this.btnEnviarProdutos.Dock = DockStyle.Bottom;
            this.btnEnviarProdutos.Height = 32;
            this.btnEnviarProdutos.BackColor = Color.Gray;
            this.btnEnviarProdutos.Name = "btnEnviarProdutos";
            this.btnEnviarProdutos.Text = "Enviar produtos ao OiMenu";
            this.btnEnviarProdutos.Click += new EventHandler(this.btnEnviarProdutos_Click);
            this.timerPedidos.Interval = 15000;
            this.timerPedidos.Tick += new EventHandler(this.timerPedidos_Tick);
            this.Controls.Add(this.dgvPedidos);
            this.Controls.Add(this.btnEnviarProdutos);
            this.Name = "FormPedidos";
            this.BackColor = System.Drawing.Color.DimGray;
            this.Text = "Pedidos OiMenu";
            this.Load += new EventHandler(this.FormPedidos_Load);
        }

        private void FormPedidos_Load(object sender, EventArgs e)
        {
            chamPedidos();
        }

        private void timerPedidos_Tick(object sender, EventArgs e)
        {
            if (Parent == null) { timerPedidos.Stop(); return; } // a tela saiu do painel do Form1
            chamPedidos();
        }

        private async void chamPedidos()
        {
            // Stopping first keeps a new tick from starting another cycle while the awaits are
            // still pending.
            timerPedidos.Stop();
            try
            {
                await Acoes.PegarPedidosNaoLidos();
                await Acoes.PegarEventos();
                // If one action throws, the later ones are skipped for this cycle, only the
                // message is logged, and the grid still refreshes.
                await Acoes.FechaConsumoMesa();
            }
            catch (Exception ex)
            {
                Logs.GravarLog(ex.Message, true);
            }
            mostrarPedidoNaTela();
            // Restarting only while the screen is parented lets the polling end once the screen is
            // removed.
            if (Parent != null) timerPedidos.Start();
        }

        private async void btnEnviarProdutos_Click(object sender, EventArgs e)
        {
            await Acoes.EnviarProdutos();
        }

        private void mostrarPedidoNaTela()
        {
            DataTable dt = Banco.ConsultaSegura(new List<Banco.ParameterSQL>(),
                "SELECT id as Pedido, data as Data, mesa as Mesa, comanda as Comanda, status as Status FROM oimenupedidos ORDER BY data DESC LIMIT 100");
            dgvPedidos.DataSource = dt;
            foreach (DataGridViewRow row in dgvPedidos.Rows)
            {
                string status = row.Cells["Status"].Value.ToString().ToLower();
                // importado shows green, confirmado sky blue, and any other status yellow.
                row.DefaultCellStyle.BackColor = status == "importado" ? Color.LightGreen : status == "confirmado" ? Color.SkyBlue : Color.Yellow;
            }
        }
    }
}
