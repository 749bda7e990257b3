using System.Drawing;
using System.Windows.Forms;

namespace EvvoVik
{
    partial class FormPedidos
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifyIcon1 = new NotifyIcon(this.components);
            this.timerPedidos = new Timer(this.components);
            this.timerBanco = new Timer(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.dgvPedidos = new DataGridView();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.panel2 = new Panel();
            this.label2 = new Label();
            this.txtPedido = new TextBox();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.btnConfirmar = new Button();
            this.btnConcluir = new Button();
            this.btnCancelar = new Button();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.btnImprimir = new Button();
            this.btnRefresh = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = SystemIcons.Information;
            this.notifyIcon1.Text = "VALRALIN UaiRango";
            // 
            // timerPedidos
            // 
            this.timerPedidos.Interval = 60000;
            this.timerPedidos.Tick += new System.EventHandler(this.timerPedidos_Tick);
            // 
            // timerBanco
            // 
            this.timerBanco.Enabled = true;
            this.timerBanco.Interval = 15000;
            this.timerBanco.Tick += new System.EventHandler(this.timerBanco_Tick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.dgvPedidos, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.DarkOrange;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Fill;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
            this.label1.ForeColor = Color.White;
            this.label1.Text = "Pedidos UaiRango";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dgvPedidos
            // 
            this.dgvPedidos.AllowUserToAddRows = false;
            this.dgvPedidos.AllowUserToDeleteRows = false;
            this.dgvPedidos.Dock = DockStyle.Fill;
            this.dgvPedidos.MultiSelect = false;
            this.dgvPedidos.ReadOnly = true;
            this.dgvPedidos.RowHeadersVisible = false;
            this.dgvPedidos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPedidos.CellClick += new DataGridViewCellEventHandler(this.dgvPedidos_CellClick);
            this.dgvPedidos.KeyDown += new KeyEventHandler(this.dgvPedidos_KeyDown);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            this.tableLayoutPanel3.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtPedido, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel5, 0, 3);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.DarkOrange;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = DockStyle.Fill;
            // 
            // label2
            // 
            this.label2.Dock = DockStyle.Fill;
            this.label2.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
            this.label2.ForeColor = Color.White;
            this.label2.Text = "Pedido selecionado";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtPedido
            // 
            this.txtPedido.Dock = DockStyle.Fill;
            this.txtPedido.Font = new Font("Courier New", 9F);
            this.txtPedido.Multiline = true;
            this.txtPedido.ReadOnly = true;
            this.txtPedido.ScrollBars = ScrollBars.Vertical;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.btnConfirmar, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnConcluir, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnCancelar, 2, 0);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Dock = DockStyle.Fill;
            this.btnConfirmar.Enabled = false;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnConcluir
            // 
            this.btnConcluir.Dock = DockStyle.Fill;
            this.btnConcluir.Enabled = false;
            this.btnConcluir.Text = "Concluir";
            this.btnConcluir.Click += new System.EventHandler(this.btnConcluir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Dock = DockStyle.Fill;
            this.btnCancelar.Enabled = false;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.btnImprimir, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnRefresh, 1, 0);
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Dock = DockStyle.Fill;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = DockStyle.Fill;
            this.btnRefresh.Text = "Atualizar";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormPedidos
            // 
            this.ClientSize = new Size(1000, 600);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Text = "VALRALIN UaiRango - Pedidos";
            this.Load += new System.EventHandler(this.FormPedidos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
