namespace PelriRa.Views
{
    partial class HomeForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvPedidos = new System.Windows.Forms.DataGridView();
            this.txtDgvColLoja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColNome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tlpDetalhes = new System.Windows.Forms.TableLayoutPanel();
            this.rtxtPedido = new System.Windows.Forms.RichTextBox();
            this.tvItens = new System.Windows.Forms.TreeView();
            this.tlpDetalhesItens = new System.Windows.Forms.TableLayoutPanel();
            this.lblQtd = new System.Windows.Forms.Label();
            this.lblProduto = new System.Windows.Forms.Label();
            this.tlpBotoes = new System.Windows.Forms.TableLayoutPanel();
            this.btnRejeitar = new RaldeRa.RoundedButton();
            this.btnConfirmar = new RaldeRa.RoundedButton();
            this.pbQRCode = new System.Windows.Forms.PictureBox();
            this.tlpDetalhesTitulo = new System.Windows.Forms.TableLayoutPanel();
            this.btnHide = new RaldeRa.RoundedButton();
            this.lblDetalhes = new System.Windows.Forms.Label();
            this.tPedidos = new System.Windows.Forms.Timer(this.components);
            this.tEntregue = new System.Windows.Forms.Timer(this.components);
            this.tToken = new System.Windows.Forms.Timer(this.components);
            this.tVendas = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).BeginInit();
            this.tlpLayout.SuspendLayout();
            this.tlpDetalhes.SuspendLayout();
            this.tlpDetalhesItens.SuspendLayout();
            this.tlpBotoes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQRCode)).BeginInit();
            this.tlpDetalhesTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvPedidos
            // 
            this.dgvPedidos.AllowUserToAddRows = false;
            this.dgvPedidos.AllowUserToDeleteRows = false;
            this.dgvPedidos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvPedidos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPedidos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPedidos.BackgroundColor = System.Drawing.SystemColors.Info;
            this.dgvPedidos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPedidos.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dgvPedidos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPedidos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPedidos.ColumnHeadersHeight = 58;
            this.dgvPedidos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPedidos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.txtDgvColLoja,
            this.txtDgvColNum,
            this.txtDgvColTipo,
            this.txtDgvColNome,
            this.txtDgvColStatus});
            this.dgvPedidos.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft PhagsPa", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPedidos.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPedidos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPedidos.EnableHeadersVisualStyles = false;
            this.dgvPedidos.Location = new System.Drawing.Point(0, 0);
            this.dgvPedidos.Margin = new System.Windows.Forms.Padding(0);
            this.dgvPedidos.MultiSelect = false;
            this.dgvPedidos.Name = "dgvPedidos";
            this.dgvPedidos.ReadOnly = true;
            this.dgvPedidos.RowHeadersVisible = false;
            this.dgvPedidos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPedidos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPedidos.ShowCellErrors = false;
            this.dgvPedidos.ShowEditingIcon = false;
            this.dgvPedidos.ShowRowErrors = false;
            this.dgvPedidos.Size = new System.Drawing.Size(927, 464);
            this.dgvPedidos.TabIndex = 0;
            // 
            // txtDgvColLoja
            // 
            this.txtDgvColLoja.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.txtDgvColLoja.DataPropertyName = "NomeLoja";
            this.txtDgvColLoja.HeaderText = "Loja";
            this.txtDgvColLoja.Name = "txtDgvColLoja";
            this.txtDgvColLoja.ReadOnly = true;
            this.txtDgvColLoja.Width = 52;
            // 
            // txtDgvColNum
            // 
            this.txtDgvColNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.txtDgvColNum.DataPropertyName = "Numero";
            this.txtDgvColNum.HeaderText = "Pedido";
            this.txtDgvColNum.Name = "txtDgvColNum";
            this.txtDgvColNum.ReadOnly = true;
            this.txtDgvColNum.Width = 68;
            // 
            // txtDgvColTipo
            // 
            this.txtDgvColTipo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.txtDgvColTipo.DataPropertyName = "TipoEntrega";
            this.txtDgvColTipo.HeaderText = "Tipo";
            this.txtDgvColTipo.Name = "txtDgvColTipo";
            this.txtDgvColTipo.ReadOnly = true;
            this.txtDgvColTipo.Width = 54;
            // 
            // txtDgvColNome
            // 
            this.txtDgvColNome.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.txtDgvColNome.DataPropertyName = "Nome";
            this.txtDgvColNome.HeaderText = "Nome";
            this.txtDgvColNome.Name = "txtDgvColNome";
            this.txtDgvColNome.ReadOnly = true;
            // 
            // txtDgvColStatus
            // 
            this.txtDgvColStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.txtDgvColStatus.DataPropertyName = "Status";
            this.txtDgvColStatus.HeaderText = "Status";
            this.txtDgvColStatus.Name = "txtDgvColStatus";
            this.txtDgvColStatus.ReadOnly = true;
            this.txtDgvColStatus.Width = 65;
            // 
            // tlpLayout
            // 
            this.tlpLayout.ColumnCount = 2;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tlpLayout.Controls.Add(this.tlpDetalhes, 1, 0);
            this.tlpLayout.Controls.Add(this.dgvPedidos, 0, 0);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 1;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Size = new System.Drawing.Size(927, 464);
            this.tlpLayout.TabIndex = 0;
            // 
            // tlpDetalhes
            // 
            this.tlpDetalhes.ColumnCount = 1;
            this.tlpDetalhes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDetalhes.Controls.Add(this.rtxtPedido, 0, 1);
            this.tlpDetalhes.Controls.Add(this.tvItens, 0, 3);
            this.tlpDetalhes.Controls.Add(this.tlpDetalhesItens, 0, 2);
            this.tlpDetalhes.Controls.Add(this.tlpBotoes, 0, 4);
            this.tlpDetalhes.Controls.Add(this.tlpDetalhesTitulo, 0, 0);
            this.tlpDetalhes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDetalhes.Location = new System.Drawing.Point(927, 0);
            this.tlpDetalhes.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDetalhes.Name = "tlpDetalhes";
            this.tlpDetalhes.RowCount = 5;
            this.tlpDetalhes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpDetalhes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDetalhes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDetalhes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDetalhes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tlpDetalhes.Size = new System.Drawing.Size(1, 464);
            this.tlpDetalhes.TabIndex = 1;
            // 
            // rtxtPedido
            // 
            this.rtxtPedido.BackColor = System.Drawing.SystemColors.Info;
            this.rtxtPedido.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtPedido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtPedido.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rtxtPedido.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.rtxtPedido.Location = new System.Drawing.Point(0, 50);
            this.rtxtPedido.Margin = new System.Windows.Forms.Padding(0);
            this.rtxtPedido.Name = "rtxtPedido";
            this.rtxtPedido.ReadOnly = true;
            this.rtxtPedido.Size = new System.Drawing.Size(1, 161);
            this.rtxtPedido.TabIndex = 0;
            this.rtxtPedido.Text = "";
            // 
            // tvItens
            // 
            this.tvItens.BackColor = System.Drawing.SystemColors.Info;
            this.tvItens.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvItens.Font = new System.Drawing.Font("Courier New", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tvItens.Location = new System.Drawing.Point(0, 231);
            this.tvItens.Margin = new System.Windows.Forms.Padding(0);
            this.tvItens.Name = "tvItens";
            this.tvItens.Size = new System.Drawing.Size(1, 161);
            this.tvItens.TabIndex = 1;
            // 
            // tlpDetalhesItens
            // 
            this.tlpDetalhesItens.BackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.tlpDetalhesItens.ColumnCount = 2;
            this.tlpDetalhesItens.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpDetalhesItens.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpDetalhesItens.Controls.Add(this.lblQtd, 0, 0);
            this.tlpDetalhesItens.Controls.Add(this.lblProduto, 0, 0);
            this.tlpDetalhesItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDetalhesItens.Location = new System.Drawing.Point(0, 211);
            this.tlpDetalhesItens.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDetalhesItens.Name = "tlpDetalhesItens";
            this.tlpDetalhesItens.RowCount = 1;
            this.tlpDetalhesItens.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDetalhesItens.Size = new System.Drawing.Size(1, 20);
            this.tlpDetalhesItens.TabIndex = 4;
            // 
            // lblQtd
            // 
            this.lblQtd.AutoSize = true;
            this.lblQtd.BackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.lblQtd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtd.Font = new System.Drawing.Font("Microsoft PhagsPa", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblQtd.ForeColor = System.Drawing.Color.White;
            this.lblQtd.Location = new System.Drawing.Point(3, 0);
            this.lblQtd.Name = "lblQtd";
            this.lblQtd.Size = new System.Drawing.Size(1, 20);
            this.lblQtd.TabIndex = 5;
            this.lblQtd.Text = "Qtd x Preço (R$)";
            this.lblQtd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblQtd.Visible = false;
            // 
            // lblProduto
            // 
            this.lblProduto.AutoSize = true;
            this.lblProduto.BackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.lblProduto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProduto.Font = new System.Drawing.Font("Microsoft PhagsPa", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblProduto.ForeColor = System.Drawing.Color.White;
            this.lblProduto.Location = new System.Drawing.Point(3, 0);
            this.lblProduto.Name = "lblProduto";
            this.lblProduto.Size = new System.Drawing.Size(1, 20);
            this.lblProduto.TabIndex = 4;
            this.lblProduto.Text = "Produtos";
            this.lblProduto.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tlpBotoes
            // 
            this.tlpBotoes.BackColor = System.Drawing.SystemColors.Info;
            this.tlpBotoes.ColumnCount = 4;
            this.tlpBotoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tlpBotoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tlpBotoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tlpBotoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBotoes.Controls.Add(this.btnRejeitar, 0, 0);
            this.tlpBotoes.Controls.Add(this.btnConfirmar, 1, 0);
            this.tlpBotoes.Controls.Add(this.pbQRCode, 2, 0);
            this.tlpBotoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBotoes.Location = new System.Drawing.Point(0, 392);
            this.tlpBotoes.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBotoes.Name = "tlpBotoes";
            this.tlpBotoes.RowCount = 1;
            this.tlpBotoes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBotoes.Size = new System.Drawing.Size(1, 72);
            this.tlpBotoes.TabIndex = 2;
            // 
            // btnRejeitar
            // 
            this.btnRejeitar.BackColor = System.Drawing.Color.Red;
            this.btnRejeitar.BackgroundColor = System.Drawing.Color.Red;
            this.btnRejeitar.BorderColor = System.Drawing.Color.Red;
            this.btnRejeitar.BorderRadius = 20;
            this.btnRejeitar.BorderSize = 0;
            this.btnRejeitar.DisabledBackColor = System.Drawing.Color.FromArgb(255, 153, 153);
            this.btnRejeitar.DisabledBorderColor = System.Drawing.Color.FromArgb(255, 153, 153);
            this.btnRejeitar.DisabledImage = null;
            this.btnRejeitar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRejeitar.FlatAppearance.BorderSize = 0;
            this.btnRejeitar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 38, 38);
            this.btnRejeitar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 64, 64);
            this.btnRejeitar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRejeitar.Font = new System.Drawing.Font("Microsoft PhagsPa", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnRejeitar.ForeColor = System.Drawing.Color.White;
            this.btnRejeitar.Image = global::PelriRa.Properties.Resources.CancelWhite;
            this.btnRejeitar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRejeitar.Location = new System.Drawing.Point(3, 3);
            this.btnRejeitar.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 38, 38);
            this.btnRejeitar.MouseDownBorderColor = System.Drawing.Color.FromArgb(255, 38, 38);
            this.btnRejeitar.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 64, 64);
            this.btnRejeitar.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 64, 64);
            this.btnRejeitar.Name = "btnRejeitar";
            this.btnRejeitar.Size = new System.Drawing.Size(184, 66);
            this.btnRejeitar.TabIndex = 0;
            this.btnRejeitar.Text = "Rejeitar Pedido";
            this.btnRejeitar.TextColor = System.Drawing.Color.White;
            this.btnRejeitar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRejeitar.UseVisualStyleBackColor = false;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.BackColor = System.Drawing.Color.Green;
            this.btnConfirmar.BackgroundColor = System.Drawing.Color.Green;
            this.btnConfirmar.BorderColor = System.Drawing.Color.Green;
            this.btnConfirmar.BorderRadius = 20;
            this.btnConfirmar.BorderSize = 0;
            this.btnConfirmar.DisabledBackColor = System.Drawing.Color.FromArgb(153, 204, 153);
            this.btnConfirmar.DisabledBorderColor = System.Drawing.Color.FromArgb(153, 204, 153);
            this.btnConfirmar.DisabledImage = null;
            this.btnConfirmar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConfirmar.FlatAppearance.BorderSize = 0;
            this.btnConfirmar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(25, 141, 25);
            this.btnConfirmar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(38, 147, 38);
            this.btnConfirmar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirmar.Font = new System.Drawing.Font("Microsoft PhagsPa", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnConfirmar.ForeColor = System.Drawing.Color.White;
            this.btnConfirmar.Image = global::PelriRa.Properties.Resources.CheckedWhite;
            this.btnConfirmar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfirmar.Location = new System.Drawing.Point(193, 3);
            this.btnConfirmar.MouseDownBackColor = System.Drawing.Color.FromArgb(25, 141, 25);
            this.btnConfirmar.MouseDownBorderColor = System.Drawing.Color.FromArgb(25, 141, 25);
            this.btnConfirmar.MouseOverBackColor = System.Drawing.Color.FromArgb(38, 147, 38);
            this.btnConfirmar.MouseOverBorderColor = System.Drawing.Color.FromArgb(38, 147, 38);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(184, 66);
            this.btnConfirmar.TabIndex = 1;
            this.btnConfirmar.Text = "Confirmar Pedido";
            this.btnConfirmar.TextColor = System.Drawing.Color.White;
            this.btnConfirmar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfirmar.UseVisualStyleBackColor = false;
            // 
            // pbQRCode
            // 
            this.pbQRCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbQRCode.Location = new System.Drawing.Point(383, 3);
            this.pbQRCode.Name = "pbQRCode";
            this.pbQRCode.Size = new System.Drawing.Size(65, 66);
            this.pbQRCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbQRCode.TabIndex = 2;
            this.pbQRCode.TabStop = false;
            // 
            // tlpDetalhesTitulo
            // 
            this.tlpDetalhesTitulo.BackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.tlpDetalhesTitulo.ColumnCount = 2;
            this.tlpDetalhesTitulo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDetalhesTitulo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpDetalhesTitulo.Controls.Add(this.btnHide, 1, 0);
            this.tlpDetalhesTitulo.Controls.Add(this.lblDetalhes, 0, 0);
            this.tlpDetalhesTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDetalhesTitulo.Location = new System.Drawing.Point(0, 0);
            this.tlpDetalhesTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDetalhesTitulo.Name = "tlpDetalhesTitulo";
            this.tlpDetalhesTitulo.RowCount = 1;
            this.tlpDetalhesTitulo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDetalhesTitulo.Size = new System.Drawing.Size(1, 50);
            this.tlpDetalhesTitulo.TabIndex = 5;
            // 
            // btnHide
            // 
            this.btnHide.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnHide.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnHide.BackgroundColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnHide.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnHide.BorderRadius = 0;
            this.btnHide.BorderSize = 0;
            this.btnHide.DisabledBackColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnHide.DisabledBorderColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnHide.DisabledImage = null;
            this.btnHide.FlatAppearance.BorderSize = 0;
            this.btnHide.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnHide.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHide.ForeColor = System.Drawing.Color.White;
            this.btnHide.Image = global::PelriRa.Properties.Resources.Compress;
            this.btnHide.Location = new System.Drawing.Point(-31, 10);
            this.btnHide.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnHide.MouseDownBorderColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnHide.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnHide.MouseOverBorderColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(29, 29);
            this.btnHide.TabIndex = 4;
            this.btnHide.TextColor = System.Drawing.Color.White;
            this.btnHide.UseVisualStyleBackColor = false;
            // 
            // lblDetalhes
            // 
            this.lblDetalhes.AutoSize = true;
            this.lblDetalhes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDetalhes.Font = new System.Drawing.Font("Microsoft PhagsPa", 19F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblDetalhes.ForeColor = System.Drawing.Color.White;
            this.lblDetalhes.Location = new System.Drawing.Point(0, 0);
            this.lblDetalhes.Margin = new System.Windows.Forms.Padding(0);
            this.lblDetalhes.Name = "lblDetalhes";
            this.lblDetalhes.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblDetalhes.Size = new System.Drawing.Size(1, 50);
            this.lblDetalhes.TabIndex = 3;
            this.lblDetalhes.Text = "Pedido Detalhado";
            this.lblDetalhes.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tPedidos
            // 
            this.tPedidos.Enabled = true;
            this.tPedidos.Interval = 30000;
            // 
            // tEntregue
            // 
            this.tEntregue.Enabled = true;
            this.tEntregue.Interval = 60000;
            // 
            // tToken
            // 
            this.tToken.Interval = 300000;
            // 
            // tVendas
            // 
            this.tVendas.Interval = 86400000;
            // 
            // HomeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(927, 464);
            this.Controls.Add(this.tlpLayout);
            this.Name = "HomeForm";
            this.Text = "HomeForm";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).EndInit();
            this.tlpLayout.ResumeLayout(false);
            this.tlpDetalhes.ResumeLayout(false);
            this.tlpDetalhesItens.ResumeLayout(false);
            this.tlpDetalhesItens.PerformLayout();
            this.tlpBotoes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbQRCode)).EndInit();
            this.tlpDetalhesTitulo.ResumeLayout(false);
            this.tlpDetalhesTitulo.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvPedidos;
        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private System.Windows.Forms.TableLayoutPanel tlpDetalhes;
        private System.Windows.Forms.RichTextBox rtxtPedido;
        private System.Windows.Forms.Label lblDetalhes;
        private System.Windows.Forms.TreeView tvItens;
        private System.Windows.Forms.TableLayoutPanel tlpDetalhesItens;
        private System.Windows.Forms.Label lblQtd;
        private System.Windows.Forms.Label lblProduto;
        private System.Windows.Forms.TableLayoutPanel tlpBotoes;
        private RaldeRa.RoundedButton btnRejeitar;
        private RaldeRa.RoundedButton btnConfirmar;
        private System.Windows.Forms.PictureBox pbQRCode;
        private System.Windows.Forms.Timer tPedidos;
        private System.Windows.Forms.Timer tEntregue;
        private System.Windows.Forms.Timer tToken;
        private System.Windows.Forms.TableLayoutPanel tlpDetalhesTitulo;
        private RaldeRa.RoundedButton btnHide;
        private System.Windows.Forms.DataGridViewTextBoxColumn txtDgvColLoja;
        private System.Windows.Forms.DataGridViewTextBoxColumn txtDgvColNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn txtDgvColTipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn txtDgvColNome;
        private System.Windows.Forms.DataGridViewTextBoxColumn txtDgvColStatus;
        private System.Windows.Forms.Timer tVendas;
    }
}
