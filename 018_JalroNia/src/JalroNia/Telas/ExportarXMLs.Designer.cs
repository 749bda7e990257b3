namespace EntradaNF
{
    partial class ExportarXMLs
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
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.btnExportar = new System.Windows.Forms.Button();
            this.lblDtInicio = new System.Windows.Forms.Label();
            this.lblDtFim = new System.Windows.Forms.Label();
            this.pbProgresso = new System.Windows.Forms.ProgressBar();
            this.dtpDtInicio = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chknfeautorizadas = new System.Windows.Forms.CheckBox();
            this.chknfceautorizadas = new System.Windows.Forms.CheckBox();
            this.chknfecanceladas = new System.Windows.Forms.CheckBox();
            this.chknfcecanceladas = new System.Windows.Forms.CheckBox();
            this.chknfeInutilizadas = new System.Windows.Forms.CheckBox();
            this.chknfceinutilizadas = new System.Windows.Forms.CheckBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.bgwExportar = new System.ComponentModel.BackgroundWorker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tlpLayout.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpLayout
            // 
            this.tlpLayout.ColumnCount = 3;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Controls.Add(this.btnExportar, 2, 3);
            this.tlpLayout.Controls.Add(this.lblDtInicio, 0, 0);
            this.tlpLayout.Controls.Add(this.lblDtFim, 0, 1);
            this.tlpLayout.Controls.Add(this.pbProgresso, 0, 3);
            this.tlpLayout.Controls.Add(this.dtpDtInicio, 2, 1);
            this.tlpLayout.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 4;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Size = new System.Drawing.Size(911, 307);
            this.tlpLayout.TabIndex = 0;
            // 
            // btnExportar
            // 
            this.btnExportar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnExportar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportar.Location = new System.Drawing.Point(303, 253);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Size = new System.Drawing.Size(605, 51);
            this.btnExportar.TabIndex = 0;
            this.btnExportar.Text = "Exportar";
            this.btnExportar.UseVisualStyleBackColor = true;
            this.btnExportar.Click += new System.EventHandler(this.BtnExportar_Click);
            // 
            // lblDtInicio
            // 
            this.lblDtInicio.AutoSize = true;
            this.lblDtInicio.BackColor = System.Drawing.Color.Maroon;
            this.tlpLayout.SetColumnSpan(this.lblDtInicio, 3);
            this.lblDtInicio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDtInicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDtInicio.ForeColor = System.Drawing.Color.White;
            this.lblDtInicio.Location = new System.Drawing.Point(3, 0);
            this.lblDtInicio.Name = "lblDtInicio";
            this.lblDtInicio.Size = new System.Drawing.Size(905, 50);
            this.lblDtInicio.TabIndex = 3;
            this.lblDtInicio.Text = "Exportação de Arquivos Fiscais";
            this.lblDtInicio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDtFim
            // 
            this.lblDtFim.AutoSize = true;
            this.tlpLayout.SetColumnSpan(this.lblDtFim, 2);
            this.lblDtFim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDtFim.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDtFim.Location = new System.Drawing.Point(3, 50);
            this.lblDtFim.Name = "lblDtFim";
            this.lblDtFim.Size = new System.Drawing.Size(294, 50);
            this.lblDtFim.TabIndex = 4;
            this.lblDtFim.Text = "Data de Referência: ";
            this.lblDtFim.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbProgresso
            // 
            this.tlpLayout.SetColumnSpan(this.pbProgresso, 2);
            this.pbProgresso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbProgresso.Location = new System.Drawing.Point(3, 253);
            this.pbProgresso.Name = "pbProgresso";
            this.pbProgresso.Size = new System.Drawing.Size(294, 51);
            this.pbProgresso.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbProgresso.TabIndex = 5;
            // 
            // dtpDtInicio
            // 
            this.dtpDtInicio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtpDtInicio.CustomFormat = "MM/yyyy";
            this.dtpDtInicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDtInicio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDtInicio.Location = new System.Drawing.Point(303, 62);
            this.dtpDtInicio.Name = "dtpDtInicio";
            this.dtpDtInicio.Size = new System.Drawing.Size(277, 26);
            this.dtpDtInicio.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tlpLayout.SetColumnSpan(this.tableLayoutPanel1, 3);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chknfeautorizadas, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chknfceautorizadas, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chknfecanceladas, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chknfcecanceladas, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.chknfeInutilizadas, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chknfceinutilizadas, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.listBox1, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 103);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33444F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33445F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33112F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(905, 144);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // chknfeautorizadas
            // 
            this.chknfeautorizadas.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.chknfeautorizadas.AutoSize = true;
            this.chknfeautorizadas.Checked = true;
            this.chknfeautorizadas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chknfeautorizadas.Location = new System.Drawing.Point(46, 48);
            this.chknfeautorizadas.Name = "chknfeautorizadas";
            this.chknfeautorizadas.Size = new System.Drawing.Size(107, 17);
            this.chknfeautorizadas.TabIndex = 0;
            this.chknfeautorizadas.Text = "NF-e Autorizadas";
            this.chknfeautorizadas.UseVisualStyleBackColor = true;
            // 
            // chknfceautorizadas
            // 
            this.chknfceautorizadas.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.chknfceautorizadas.AutoSize = true;
            this.chknfceautorizadas.Checked = true;
            this.chknfceautorizadas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chknfceautorizadas.Location = new System.Drawing.Point(243, 48);
            this.chknfceautorizadas.Name = "chknfceautorizadas";
            this.chknfceautorizadas.Size = new System.Drawing.Size(114, 17);
            this.chknfceautorizadas.TabIndex = 1;
            this.chknfceautorizadas.Text = "NFC-e Autorizadas";
            this.chknfceautorizadas.UseVisualStyleBackColor = true;
            // 
            // chknfecanceladas
            // 
            this.chknfecanceladas.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.chknfecanceladas.AutoSize = true;
            this.chknfecanceladas.Checked = true;
            this.chknfecanceladas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chknfecanceladas.Location = new System.Drawing.Point(46, 86);
            this.chknfecanceladas.Name = "chknfecanceladas";
            this.chknfecanceladas.Size = new System.Drawing.Size(108, 17);
            this.chknfecanceladas.TabIndex = 2;
            this.chknfecanceladas.Text = "NF-e Canceladas";
            this.chknfecanceladas.UseVisualStyleBackColor = true;
            // 
            // chknfcecanceladas
            // 
            this.chknfcecanceladas.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.chknfcecanceladas.AutoSize = true;
            this.chknfcecanceladas.Checked = true;
            this.chknfcecanceladas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chknfcecanceladas.Location = new System.Drawing.Point(242, 86);
            this.chknfcecanceladas.Name = "chknfcecanceladas";
            this.chknfcecanceladas.Size = new System.Drawing.Size(115, 17);
            this.chknfcecanceladas.TabIndex = 3;
            this.chknfcecanceladas.Text = "NFC-e Canceladas";
            this.chknfcecanceladas.UseVisualStyleBackColor = true;
            // 
            // chknfeInutilizadas
            // 
            this.chknfeInutilizadas.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.chknfeInutilizadas.AutoSize = true;
            this.chknfeInutilizadas.Checked = true;
            this.chknfeInutilizadas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chknfeInutilizadas.Location = new System.Drawing.Point(48, 124);
            this.chknfeInutilizadas.Name = "chknfeInutilizadas";
            this.chknfeInutilizadas.Size = new System.Drawing.Size(104, 17);
            this.chknfeInutilizadas.TabIndex = 4;
            this.chknfeInutilizadas.Text = "NF-e Inutilizadas";
            this.chknfeInutilizadas.UseVisualStyleBackColor = true;
            // 
            // chknfceinutilizadas
            // 
            this.chknfceinutilizadas.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.chknfceinutilizadas.AutoSize = true;
            this.chknfceinutilizadas.Checked = true;
            this.chknfceinutilizadas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chknfceinutilizadas.Location = new System.Drawing.Point(244, 124);
            this.chknfceinutilizadas.Name = "chknfceinutilizadas";
            this.chknfceinutilizadas.Size = new System.Drawing.Size(111, 17);
            this.chknfceinutilizadas.TabIndex = 5;
            this.chknfceinutilizadas.Text = "NFC-e Inutilizadas";
            this.chknfceinutilizadas.UseVisualStyleBackColor = true;
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(403, 33);
            this.listBox1.Name = "listBox1";
            this.tableLayoutPanel1.SetRowSpan(this.listBox1, 3);
            this.listBox1.Size = new System.Drawing.Size(499, 108);
            this.listBox1.TabIndex = 6;
            // 
            // bgwExportar
            // 
            this.bgwExportar.WorkerReportsProgress = true;
            this.bgwExportar.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwExportar_DoWork);
            this.bgwExportar.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BgwExportar_ProgressChanged);
            this.bgwExportar.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgwExportar_RunWorkerCompleted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(394, 30);
            this.label1.TabIndex = 7;
            this.label1.Text = "Opções de exportação";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(403, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(499, 30);
            this.label2.TabIndex = 8;
            this.label2.Text = "Logs: ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ExportarXMLs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 307);
            this.Controls.Add(this.tlpLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportarXMLs";
            this.Text = "ExportarXMLs";
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private System.Windows.Forms.Label lblDtInicio;
        private System.Windows.Forms.Label lblDtFim;
        private System.Windows.Forms.DateTimePicker dtpDtInicio;
        private System.Windows.Forms.Button btnExportar;
        private System.ComponentModel.BackgroundWorker bgwExportar;
        private System.Windows.Forms.ProgressBar pbProgresso;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox chknfeautorizadas;
        private System.Windows.Forms.CheckBox chknfceautorizadas;
        private System.Windows.Forms.CheckBox chknfecanceladas;
        private System.Windows.Forms.CheckBox chknfcecanceladas;
        private System.Windows.Forms.CheckBox chknfeInutilizadas;
        private System.Windows.Forms.CheckBox chknfceinutilizadas;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
