namespace IFOODIntegration.Views
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pMenu = new System.Windows.Forms.Panel();
            this.pLinePausar = new System.Windows.Forms.Panel();
            this.tlpPausar = new System.Windows.Forms.TableLayoutPanel();
            this.btnPausar = new System.Windows.Forms.Button();
            this.lblMinutos = new System.Windows.Forms.Label();
            this.txtPausar = new NumericTextBox();
            this.pLineStatus = new System.Windows.Forms.Panel();
            this.lblStatusLoja = new System.Windows.Forms.Label();
            this.pLineClock = new System.Windows.Forms.Panel();
            this.lblClock = new System.Windows.Forms.Label();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnHome = new System.Windows.Forms.Button();
            this.pConteudo = new System.Windows.Forms.Panel();
            this.tlpPedido = new System.Windows.Forms.TableLayoutPanel();
            this.dgvPedido = new System.Windows.Forms.DataGridView();
            this.txtDgvColPedido = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColIntgr = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tlpDetalhes = new System.Windows.Forms.TableLayoutPanel();
            this.tvItens = new System.Windows.Forms.TreeView();
            this.rtxtPedido = new System.Windows.Forms.RichTextBox();
            this.lblDetalhes = new System.Windows.Forms.Label();
            this.tlpBotoes = new System.Windows.Forms.TableLayoutPanel();
            this.pbQRCode = new System.Windows.Forms.PictureBox();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.btnRejeitar = new System.Windows.Forms.Button();
            this.tlpDetalhesItens = new System.Windows.Forms.TableLayoutPanel();
            this.lblQtd = new System.Windows.Forms.Label();
            this.lblProduto = new System.Windows.Forms.Label();
            this.niOpcoes = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsNIMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSair = new System.Windows.Forms.ToolStripMenuItem();
            this.tClock = new System.Windows.Forms.Timer(this.components);
            this.tPedidos = new System.Windows.Forms.Timer(this.components);
            this.pSelected = new System.Windows.Forms.Panel();
            this.tEntregue = new System.Windows.Forms.Timer(this.components);
            this.tStatus = new System.Windows.Forms.Timer(this.components);
            this.tToken = new System.Windows.Forms.Timer(this.components);
            this.lblstatusGeral = new System.Windows.Forms.Label();
            this.btnSupport = new System.Windows.Forms.Button();
            this.tlpLayout.SuspendLayout();
            this.pMenu.SuspendLayout();
            this.tlpPausar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPausar)).BeginInit();
            this.pConteudo.SuspendLayout();
            this.tlpPedido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedido)).BeginInit();
            this.tlpDetalhes.SuspendLayout();
            this.tlpBotoes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQRCode)).BeginInit();
            this.tlpDetalhesItens.SuspendLayout();
            this.cmsNIMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpLayout
            // 
            this.tlpLayout.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.tlpLayout.ColumnCount = 2;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Controls.Add(this.lblstatusGeral, 0, 1);
            this.tlpLayout.Controls.Add(this.pMenu, 0, 0);
            this.tlpLayout.Controls.Add(this.pConteudo, 1, 0);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 2;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpLayout.Size = new System.Drawing.Size(1134, 544);
            this.tlpLayout.TabIndex = 0;
            // 
            // pMenu
            // 
            this.pMenu.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.pMenu.Controls.Add(this.pLinePausar);
            this.pMenu.Controls.Add(this.tlpPausar);
            this.pMenu.Controls.Add(this.pLineStatus);
            this.pMenu.Controls.Add(this.lblStatusLoja);
            this.pMenu.Controls.Add(this.pLineClock);
            this.pMenu.Controls.Add(this.lblClock);
            this.pMenu.Controls.Add(this.btnSair);
            this.pMenu.Controls.Add(this.btnSupport);
            this.pMenu.Controls.Add(this.btnSettings);
            this.pMenu.Controls.Add(this.btnHome);
            this.pMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMenu.Location = new System.Drawing.Point(0, 0);
            this.pMenu.Margin = new System.Windows.Forms.Padding(0);
            this.pMenu.Name = "pMenu";
            this.pMenu.Size = new System.Drawing.Size(150, 514);
            this.pMenu.TabIndex = 1;
            // 
            // pLinePausar
            // 
            this.pLinePausar.BackColor = System.Drawing.Color.White;
            this.pLinePausar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pLinePausar.Location = new System.Drawing.Point(0, 314);
            this.pLinePausar.MaximumSize = new System.Drawing.Size(150, 1);
            this.pLinePausar.MinimumSize = new System.Drawing.Size(150, 1);
            this.pLinePausar.Name = "pLinePausar";
            this.pLinePausar.Size = new System.Drawing.Size(150, 1);
            this.pLinePausar.TabIndex = 6;
            // 
            // tlpPausar
            // 
            this.tlpPausar.ColumnCount = 4;
            this.tlpPausar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this.tlpPausar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpPausar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tlpPausar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
            this.tlpPausar.Controls.Add(this.btnPausar, 0, 0);
            this.tlpPausar.Controls.Add(this.lblMinutos, 2, 1);
            this.tlpPausar.Controls.Add(this.txtPausar, 1, 1);
            this.tlpPausar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpPausar.Location = new System.Drawing.Point(0, 315);
            this.tlpPausar.Name = "tlpPausar";
            this.tlpPausar.RowCount = 2;
            this.tlpPausar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPausar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPausar.Size = new System.Drawing.Size(150, 112);
            this.tlpPausar.TabIndex = 3;
            // 
            // btnPausar
            // 
            this.btnPausar.BackColor = System.Drawing.Color.Green;
            this.tlpPausar.SetColumnSpan(this.btnPausar, 4);
            this.btnPausar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPausar.FlatAppearance.BorderSize = 0;
            this.btnPausar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPausar.Font = new System.Drawing.Font("Microsoft PhagsPa", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPausar.ForeColor = System.Drawing.Color.White;
            this.btnPausar.Location = new System.Drawing.Point(3, 3);
            this.btnPausar.Name = "btnPausar";
            this.btnPausar.Size = new System.Drawing.Size(144, 50);
            this.btnPausar.TabIndex = 1;
            this.btnPausar.Text = "PAUSAR\r\nLOJA POR:";
            this.btnPausar.UseVisualStyleBackColor = false;
            // 
            // lblMinutos
            // 
            this.lblMinutos.AutoSize = true;
            this.lblMinutos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMinutos.Font = new System.Drawing.Font("Microsoft PhagsPa", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblMinutos.ForeColor = System.Drawing.Color.White;
            this.lblMinutos.Location = new System.Drawing.Point(74, 56);
            this.lblMinutos.Name = "lblMinutos";
            this.lblMinutos.Size = new System.Drawing.Size(36, 56);
            this.lblMinutos.TabIndex = 2;
            this.lblMinutos.Text = "min";
            this.lblMinutos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPausar
            // 
            this.txtPausar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPausar.Location = new System.Drawing.Point(39, 74);
            this.txtPausar.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.txtPausar.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtPausar.Name = "txtPausar";
            this.txtPausar.Size = new System.Drawing.Size(29, 20);
            this.txtPausar.TabIndex = 0;
            this.txtPausar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPausar.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // pLineStatus
            // 
            this.pLineStatus.BackColor = System.Drawing.Color.White;
            this.pLineStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pLineStatus.Location = new System.Drawing.Point(0, 427);
            this.pLineStatus.MaximumSize = new System.Drawing.Size(150, 1);
            this.pLineStatus.MinimumSize = new System.Drawing.Size(150, 1);
            this.pLineStatus.Name = "pLineStatus";
            this.pLineStatus.Size = new System.Drawing.Size(150, 1);
            this.pLineStatus.TabIndex = 7;
            // 
            // lblStatusLoja
            // 
            this.lblStatusLoja.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblStatusLoja.Font = new System.Drawing.Font("Microsoft PhagsPa", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusLoja.ForeColor = System.Drawing.Color.Red;
            this.lblStatusLoja.Location = new System.Drawing.Point(0, 428);
            this.lblStatusLoja.Name = "lblStatusLoja";
            this.lblStatusLoja.Size = new System.Drawing.Size(150, 35);
            this.lblStatusLoja.TabIndex = 4;
            this.lblStatusLoja.Text = "OFFLINE";
            this.lblStatusLoja.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pLineClock
            // 
            this.pLineClock.BackColor = System.Drawing.Color.White;
            this.pLineClock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pLineClock.Location = new System.Drawing.Point(0, 463);
            this.pLineClock.MaximumSize = new System.Drawing.Size(150, 1);
            this.pLineClock.MinimumSize = new System.Drawing.Size(150, 1);
            this.pLineClock.Name = "pLineClock";
            this.pLineClock.Size = new System.Drawing.Size(150, 1);
            this.pLineClock.TabIndex = 8;
            // 
            // lblClock
            // 
            this.lblClock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblClock.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold);
            this.lblClock.ForeColor = System.Drawing.Color.White;
            this.lblClock.Location = new System.Drawing.Point(0, 464);
            this.lblClock.Name = "lblClock";
            this.lblClock.Size = new System.Drawing.Size(150, 50);
            this.lblClock.TabIndex = 5;
            this.lblClock.Text = "00/00/0000\r\n23:59:59";
            this.lblClock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSair
            // 
            this.btnSair.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSair.FlatAppearance.BorderSize = 0;
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSair.ForeColor = System.Drawing.Color.White;
            this.btnSair.Image = global::IFOODIntegration.Properties.Resources.shutdown_35;
            this.btnSair.Location = new System.Drawing.Point(0, 195);
            this.btnSair.Margin = new System.Windows.Forms.Padding(0);
            this.btnSair.Name = "btnSair";
            this.btnSair.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnSair.Size = new System.Drawing.Size(150, 65);
            this.btnSair.TabIndex = 2;
            this.btnSair.Text = "Sair";
            this.btnSair.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSair.UseVisualStyleBackColor = true;
            // 
            // btnSettings
            // 
            this.btnSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSettings.FlatAppearance.BorderSize = 0;
            this.btnSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 102, 0);
            this.btnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSettings.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold);
            this.btnSettings.ForeColor = System.Drawing.Color.White;
            this.btnSettings.Image = global::IFOODIntegration.Properties.Resources.settings_35;
            this.btnSettings.Location = new System.Drawing.Point(0, 65);
            this.btnSettings.Margin = new System.Windows.Forms.Padding(0);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnSettings.Size = new System.Drawing.Size(150, 65);
            this.btnSettings.TabIndex = 1;
            this.btnSettings.Text = "Opções";
            this.btnSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSettings.UseVisualStyleBackColor = true;
            // 
            // btnHome
            // 
            this.btnHome.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnHome.FlatAppearance.BorderSize = 0;
            this.btnHome.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 102, 0);
            this.btnHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHome.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold);
            this.btnHome.ForeColor = System.Drawing.Color.White;
            this.btnHome.Image = global::IFOODIntegration.Properties.Resources.logo;
            this.btnHome.Location = new System.Drawing.Point(0, 0);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(150, 65);
            this.btnHome.TabIndex = 0;
            this.btnHome.Text = "Home";
            this.btnHome.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnHome.UseVisualStyleBackColor = true;
            // 
            // pConteudo
            // 
            this.pConteudo.BackColor = System.Drawing.SystemColors.Control;
            this.pConteudo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pConteudo.Controls.Add(this.tlpPedido);
            this.pConteudo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pConteudo.Location = new System.Drawing.Point(150, 0);
            this.pConteudo.Margin = new System.Windows.Forms.Padding(0);
            this.pConteudo.Name = "pConteudo";
            this.pConteudo.Size = new System.Drawing.Size(984, 514);
            this.pConteudo.TabIndex = 0;
            // 
            // tlpPedido
            // 
            this.tlpPedido.ColumnCount = 2;
            this.tlpPedido.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpPedido.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tlpPedido.Controls.Add(this.dgvPedido, 0, 0);
            this.tlpPedido.Controls.Add(this.tlpDetalhes, 1, 0);
            this.tlpPedido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPedido.Location = new System.Drawing.Point(0, 0);
            this.tlpPedido.Name = "tlpPedido";
            this.tlpPedido.RowCount = 1;
            this.tlpPedido.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPedido.Size = new System.Drawing.Size(980, 510);
            this.tlpPedido.TabIndex = 0;
            // 
            // dgvPedido
            // 
            this.dgvPedido.AllowUserToAddRows = false;
            this.dgvPedido.AllowUserToDeleteRows = false;
            this.dgvPedido.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.Desktop;
            this.dgvPedido.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPedido.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPedido.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvPedido.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPedido.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPedido.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dgvPedido.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPedido.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPedido.ColumnHeadersHeight = 27;
            this.dgvPedido.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.txtDgvColPedido,
            this.txtDgvColStatus,
            this.txtDgvColIntgr});
            this.dgvPedido.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft PhagsPa", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPedido.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPedido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPedido.EnableHeadersVisualStyles = false;
            this.dgvPedido.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPedido.Location = new System.Drawing.Point(0, 0);
            this.dgvPedido.Margin = new System.Windows.Forms.Padding(0);
            this.dgvPedido.MultiSelect = false;
            this.dgvPedido.Name = "dgvPedido";
            this.dgvPedido.ReadOnly = true;
            this.dgvPedido.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvPedido.RowHeadersVisible = false;
            this.dgvPedido.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPedido.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPedido.ShowCellErrors = false;
            this.dgvPedido.ShowCellToolTips = false;
            this.dgvPedido.ShowEditingIcon = false;
            this.dgvPedido.ShowRowErrors = false;
            this.dgvPedido.Size = new System.Drawing.Size(343, 510);
            this.dgvPedido.TabIndex = 0;
            // 
            // txtDgvColPedido
            // 
            this.txtDgvColPedido.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.txtDgvColPedido.HeaderText = "PEDIDO";
            this.txtDgvColPedido.Name = "txtDgvColPedido";
            this.txtDgvColPedido.ReadOnly = true;
            this.txtDgvColPedido.Width = 93;
            // 
            // txtDgvColStatus
            // 
            this.txtDgvColStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.txtDgvColStatus.HeaderText = "STATUS";
            this.txtDgvColStatus.Name = "txtDgvColStatus";
            this.txtDgvColStatus.ReadOnly = true;
            // 
            // txtDgvColIntgr
            // 
            this.txtDgvColIntgr.HeaderText = "Integrado";
            this.txtDgvColIntgr.Name = "txtDgvColIntgr";
            this.txtDgvColIntgr.ReadOnly = true;
            this.txtDgvColIntgr.Visible = false;
            // 
            // tlpDetalhes
            // 
            this.tlpDetalhes.BackColor = System.Drawing.SystemColors.Control;
            this.tlpDetalhes.ColumnCount = 1;
            this.tlpDetalhes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDetalhes.Controls.Add(this.tvItens, 0, 3);
            this.tlpDetalhes.Controls.Add(this.rtxtPedido, 0, 1);
            this.tlpDetalhes.Controls.Add(this.lblDetalhes, 0, 0);
            this.tlpDetalhes.Controls.Add(this.tlpBotoes, 0, 4);
            this.tlpDetalhes.Controls.Add(this.tlpDetalhesItens, 0, 2);
            this.tlpDetalhes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDetalhes.Location = new System.Drawing.Point(343, 0);
            this.tlpDetalhes.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDetalhes.Name = "tlpDetalhes";
            this.tlpDetalhes.RowCount = 5;
            this.tlpDetalhes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpDetalhes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDetalhes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpDetalhes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDetalhes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tlpDetalhes.Size = new System.Drawing.Size(637, 510);
            this.tlpDetalhes.TabIndex = 1;
            // 
            // tvItens
            // 
            this.tvItens.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.tvItens.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvItens.Font = new System.Drawing.Font("Courier New", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvItens.Location = new System.Drawing.Point(0, 246);
            this.tvItens.Margin = new System.Windows.Forms.Padding(0);
            this.tvItens.Name = "tvItens";
            this.tvItens.Size = new System.Drawing.Size(637, 192);
            this.tvItens.TabIndex = 1;
            // 
            // rtxtPedido
            // 
            this.rtxtPedido.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.rtxtPedido.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtPedido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtPedido.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.rtxtPedido.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.rtxtPedido.Location = new System.Drawing.Point(0, 27);
            this.rtxtPedido.Margin = new System.Windows.Forms.Padding(0);
            this.rtxtPedido.Name = "rtxtPedido";
            this.rtxtPedido.ReadOnly = true;
            this.rtxtPedido.Size = new System.Drawing.Size(637, 192);
            this.rtxtPedido.TabIndex = 0;
            this.rtxtPedido.Text = "";
            // 
            // lblDetalhes
            // 
            this.lblDetalhes.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.lblDetalhes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDetalhes.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetalhes.ForeColor = System.Drawing.Color.White;
            this.lblDetalhes.Location = new System.Drawing.Point(0, 0);
            this.lblDetalhes.Margin = new System.Windows.Forms.Padding(0);
            this.lblDetalhes.Name = "lblDetalhes";
            this.lblDetalhes.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblDetalhes.Size = new System.Drawing.Size(637, 27);
            this.lblDetalhes.TabIndex = 3;
            this.lblDetalhes.Text = "DETALHAMENTO DO PEDIDO";
            this.lblDetalhes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpBotoes
            // 
            this.tlpBotoes.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.tlpBotoes.ColumnCount = 4;
            this.tlpBotoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpBotoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpBotoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tlpBotoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBotoes.Controls.Add(this.pbQRCode, 0, 0);
            this.tlpBotoes.Controls.Add(this.btnConfirmar, 0, 0);
            this.tlpBotoes.Controls.Add(this.btnRejeitar, 0, 0);
            this.tlpBotoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBotoes.Location = new System.Drawing.Point(0, 438);
            this.tlpBotoes.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBotoes.Name = "tlpBotoes";
            this.tlpBotoes.RowCount = 1;
            this.tlpBotoes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBotoes.Size = new System.Drawing.Size(637, 72);
            this.tlpBotoes.TabIndex = 2;
            // 
            // pbQRCode
            // 
            this.pbQRCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbQRCode.Location = new System.Drawing.Point(403, 3);
            this.pbQRCode.Name = "pbQRCode";
            this.pbQRCode.Size = new System.Drawing.Size(65, 66);
            this.pbQRCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbQRCode.TabIndex = 23;
            this.pbQRCode.TabStop = false;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.BackColor = System.Drawing.Color.Green;
            this.btnConfirmar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirmar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConfirmar.Enabled = false;
            this.btnConfirmar.FlatAppearance.BorderSize = 0;
            this.btnConfirmar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirmar.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfirmar.ForeColor = System.Drawing.Color.White;
            this.btnConfirmar.Image = global::IFOODIntegration.Properties.Resources.checked_35;
            this.btnConfirmar.Location = new System.Drawing.Point(203, 3);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(194, 66);
            this.btnConfirmar.TabIndex = 1;
            this.btnConfirmar.Text = "Confirmar Pedido";
            this.btnConfirmar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirmar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfirmar.UseVisualStyleBackColor = false;
            // 
            // btnRejeitar
            // 
            this.btnRejeitar.BackColor = System.Drawing.Color.Red;
            this.btnRejeitar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRejeitar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRejeitar.Enabled = false;
            this.btnRejeitar.FlatAppearance.BorderSize = 0;
            this.btnRejeitar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRejeitar.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRejeitar.ForeColor = System.Drawing.Color.White;
            this.btnRejeitar.Image = global::IFOODIntegration.Properties.Resources.cancel_35;
            this.btnRejeitar.Location = new System.Drawing.Point(3, 3);
            this.btnRejeitar.Name = "btnRejeitar";
            this.btnRejeitar.Size = new System.Drawing.Size(194, 66);
            this.btnRejeitar.TabIndex = 0;
            this.btnRejeitar.Text = "Rejeitar Pedido";
            this.btnRejeitar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRejeitar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRejeitar.UseVisualStyleBackColor = false;
            // 
            // tlpDetalhesItens
            // 
            this.tlpDetalhesItens.ColumnCount = 2;
            this.tlpDetalhesItens.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpDetalhesItens.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpDetalhesItens.Controls.Add(this.lblQtd, 1, 0);
            this.tlpDetalhesItens.Controls.Add(this.lblProduto, 0, 0);
            this.tlpDetalhesItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDetalhesItens.Location = new System.Drawing.Point(0, 219);
            this.tlpDetalhesItens.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDetalhesItens.Name = "tlpDetalhesItens";
            this.tlpDetalhesItens.RowCount = 1;
            this.tlpDetalhesItens.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDetalhesItens.Size = new System.Drawing.Size(637, 27);
            this.tlpDetalhesItens.TabIndex = 4;
            // 
            // lblQtd
            // 
            this.lblQtd.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.lblQtd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtd.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQtd.ForeColor = System.Drawing.Color.White;
            this.lblQtd.Location = new System.Drawing.Point(382, 0);
            this.lblQtd.Margin = new System.Windows.Forms.Padding(0);
            this.lblQtd.Name = "lblQtd";
            this.lblQtd.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblQtd.Size = new System.Drawing.Size(255, 27);
            this.lblQtd.TabIndex = 1;
            this.lblQtd.Text = "QTD x PREÇO (R$)";
            this.lblQtd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProduto
            // 
            this.lblProduto.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.lblProduto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProduto.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduto.ForeColor = System.Drawing.Color.White;
            this.lblProduto.Location = new System.Drawing.Point(0, 0);
            this.lblProduto.Margin = new System.Windows.Forms.Padding(0);
            this.lblProduto.Name = "lblProduto";
            this.lblProduto.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblProduto.Size = new System.Drawing.Size(382, 27);
            this.lblProduto.TabIndex = 0;
            this.lblProduto.Text = "PRODUTO";
            this.lblProduto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // niOpcoes
            // 
            this.niOpcoes.ContextMenuStrip = this.cmsNIMenu;
            this.niOpcoes.Text = "ElmeVex - IFood";
            this.niOpcoes.Visible = true;
            // 
            // cmsNIMenu
            // 
            this.cmsNIMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSair});
            this.cmsNIMenu.Name = "cmsNIMenu";
            this.cmsNIMenu.Size = new System.Drawing.Size(94, 26);
            // 
            // tsmiSair
            // 
            this.tsmiSair.Image = global::IFOODIntegration.Properties.Resources.close_35;
            this.tsmiSair.Name = "tsmiSair";
            this.tsmiSair.Size = new System.Drawing.Size(93, 22);
            this.tsmiSair.Text = "Sair";
            // 
            // tClock
            // 
            this.tClock.Enabled = true;
            this.tClock.Interval = 1000;
            // 
            // tPedidos
            // 
            this.tPedidos.Enabled = true;
            this.tPedidos.Interval = 30000;
            // 
            // pSelected
            // 
            this.pSelected.BackColor = System.Drawing.Color.FromArgb(255, 102, 0);
            this.pSelected.Location = new System.Drawing.Point(0, 0);
            this.pSelected.Margin = new System.Windows.Forms.Padding(0);
            this.pSelected.Name = "pSelected";
            this.pSelected.Size = new System.Drawing.Size(13, 65);
            this.pSelected.TabIndex = 9;
            // 
            // tEntregue
            // 
            this.tEntregue.Enabled = true;
            this.tEntregue.Interval = 60000;
            // 
            // tStatus
            // 
            this.tStatus.Enabled = true;
            this.tStatus.Interval = 10000;
            // 
            // tToken
            // 
            this.tToken.Enabled = true;
            this.tToken.Interval = 300000;
            // 
            // lblstatusGeral
            // 
            this.lblstatusGeral.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.tlpLayout.SetColumnSpan(this.lblstatusGeral, 2);
            this.lblstatusGeral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblstatusGeral.Font = new System.Drawing.Font("Microsoft PhagsPa", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblstatusGeral.ForeColor = System.Drawing.Color.White;
            this.lblstatusGeral.Location = new System.Drawing.Point(0, 514);
            this.lblstatusGeral.Margin = new System.Windows.Forms.Padding(0);
            this.lblstatusGeral.Name = "lblstatusGeral";
            this.lblstatusGeral.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblstatusGeral.Size = new System.Drawing.Size(1134, 30);
            this.lblstatusGeral.TabIndex = 4;
            this.lblstatusGeral.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSupport
            // 
            this.btnSupport.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSupport.FlatAppearance.BorderSize = 0;
            this.btnSupport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSupport.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSupport.ForeColor = System.Drawing.Color.White;
            this.btnSupport.Image = global::IFOODIntegration.Properties.Resources.online_support_35px;
            this.btnSupport.Location = new System.Drawing.Point(0, 130);
            this.btnSupport.Margin = new System.Windows.Forms.Padding(0);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnSupport.Size = new System.Drawing.Size(150, 65);
            this.btnSupport.TabIndex = 9;
            this.btnSupport.Text = "Suporte";
            this.btnSupport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSupport.UseVisualStyleBackColor = true;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(32, 0, 0);
            this.ClientSize = new System.Drawing.Size(1134, 544);
            this.Controls.Add(this.pSelected);
            this.Controls.Add(this.tlpLayout);
            this.KeyPreview = true;
            this.Name = "Main";
            this.ShowIcon = false;
            this.Text = "ElmeVex - IFood Gerenciador";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.tlpLayout.ResumeLayout(false);
            this.pMenu.ResumeLayout(false);
            this.tlpPausar.ResumeLayout(false);
            this.tlpPausar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPausar)).EndInit();
            this.pConteudo.ResumeLayout(false);
            this.tlpPedido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedido)).EndInit();
            this.tlpDetalhes.ResumeLayout(false);
            this.tlpBotoes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbQRCode)).EndInit();
            this.tlpDetalhesItens.ResumeLayout(false);
            this.cmsNIMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private System.Windows.Forms.Panel pMenu;
        private System.Windows.Forms.Panel pConteudo;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Label lblClock;
        private System.Windows.Forms.Panel pLineClock;
        private System.Windows.Forms.Label lblStatusLoja;
        private System.Windows.Forms.Panel pLineStatus;
        private System.Windows.Forms.Panel pLinePausar;
        private System.Windows.Forms.TableLayoutPanel tlpPausar;
        private System.Windows.Forms.Button btnPausar;
        private System.Windows.Forms.Label lblMinutos;
        private NumericTextBox txtPausar;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.TableLayoutPanel tlpPedido;
        private System.Windows.Forms.DataGridView dgvPedido;
        private System.Windows.Forms.TableLayoutPanel tlpDetalhes;
        private System.Windows.Forms.TableLayoutPanel tlpBotoes;
        private System.Windows.Forms.Label lblProduto;
        private System.Windows.Forms.Label lblDetalhes;
        private System.Windows.Forms.RichTextBox rtxtPedido;
        private System.Windows.Forms.TreeView tvItens;
        private System.Windows.Forms.Button btnRejeitar;
        private System.Windows.Forms.Button btnConfirmar;
        private System.Windows.Forms.PictureBox pbQRCode;
        private System.Windows.Forms.TableLayoutPanel tlpDetalhesItens;
        private System.Windows.Forms.Label lblQtd;
        private System.Windows.Forms.NotifyIcon niOpcoes;
        private System.Windows.Forms.ContextMenuStrip cmsNIMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiSair;
        private System.Windows.Forms.Timer tClock;
        private System.Windows.Forms.Timer tPedidos;
        private System.Windows.Forms.Panel pSelected;
        private System.Windows.Forms.Timer tEntregue;
        private System.Windows.Forms.Timer tStatus;
        private System.Windows.Forms.Timer tToken;
        private System.Windows.Forms.DataGridViewTextBoxColumn txtDgvColPedido;
        private System.Windows.Forms.DataGridViewTextBoxColumn txtDgvColStatus;
        private System.Windows.Forms.DataGridViewCheckBoxColumn txtDgvColIntgr;
        private System.Windows.Forms.Label lblstatusGeral;
        private System.Windows.Forms.Button btnSupport;
    }
}
