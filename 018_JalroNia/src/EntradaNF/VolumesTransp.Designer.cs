namespace EntradaNF {
    partial class VolumesTrasnp {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvVolumes = new System.Windows.Forms.DataGridView();
            this.txtDgvColNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColMarca = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColEspecie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColQtd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColPesoL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColPesoB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDgvColLacres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gb = new System.Windows.Forms.GroupBox();
            this.dgvLacres = new System.Windows.Forms.DataGridView();
            this.txtDgvColLacre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRemoverLacre = new System.Windows.Forms.Button();
            this.btnLacres = new System.Windows.Forms.Button();
            this.lblPesoB = new System.Windows.Forms.Label();
            this.nudPesoB = new System.Windows.Forms.NumericUpDown();
            this.nudPesoL = new System.Windows.Forms.NumericUpDown();
            this.lblPesoL = new System.Windows.Forms.Label();
            this.nudQtd = new System.Windows.Forms.NumericUpDown();
            this.lblQtd = new System.Windows.Forms.Label();
            this.lblEspecie = new System.Windows.Forms.Label();
            this.txtEspecie = new System.Windows.Forms.TextBox();
            this.lblLacre = new System.Windows.Forms.Label();
            this.txtLacre = new System.Windows.Forms.TextBox();
            this.txtNum = new System.Windows.Forms.TextBox();
            this.lblNum = new System.Windows.Forms.Label();
            this.lblMarca = new System.Windows.Forms.Label();
            this.txtMarca = new System.Windows.Forms.TextBox();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.btnLimpar = new System.Windows.Forms.Button();
            this.btnExcluirVolume = new System.Windows.Forms.Button();
            this.pGrid = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVolumes)).BeginInit();
            this.gb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLacres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPesoB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPesoL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQtd)).BeginInit();
            this.pGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvVolumes
            // 
            this.dgvVolumes.AllowUserToAddRows = false;
            this.dgvVolumes.AllowUserToDeleteRows = false;
            this.dgvVolumes.AllowUserToResizeRows = false;
            this.dgvVolumes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVolumes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.txtDgvColNum,
            this.txtDgvColMarca,
            this.txtDgvColEspecie,
            this.txtDgvColQtd,
            this.txtDgvColPesoL,
            this.txtDgvColPesoB,
            this.txtDgvColLacres});
            this.dgvVolumes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dgvVolumes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvVolumes.Location = new System.Drawing.Point(3, 3);
            this.dgvVolumes.MultiSelect = false;
            this.dgvVolumes.Name = "dgvVolumes";
            this.dgvVolumes.ReadOnly = true;
            this.dgvVolumes.RowHeadersVisible = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvVolumes.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvVolumes.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvVolumes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvVolumes.Size = new System.Drawing.Size(794, 199);
            this.dgvVolumes.TabIndex = 1;
            this.dgvVolumes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvVolumes_CellDoubleClick);
            this.dgvVolumes.SelectionChanged += new System.EventHandler(this.Dgv_SelectionChanged);
            // 
            // txtDgvColNum
            // 
            this.txtDgvColNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.txtDgvColNum.HeaderText = "Numeração";
            this.txtDgvColNum.Name = "txtDgvColNum";
            this.txtDgvColNum.ReadOnly = true;
            this.txtDgvColNum.Width = 87;
            // 
            // txtDgvColMarca
            // 
            this.txtDgvColMarca.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.txtDgvColMarca.HeaderText = "Marca";
            this.txtDgvColMarca.Name = "txtDgvColMarca";
            this.txtDgvColMarca.ReadOnly = true;
            this.txtDgvColMarca.Width = 62;
            // 
            // txtDgvColEspecie
            // 
            this.txtDgvColEspecie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.txtDgvColEspecie.HeaderText = "Espécie";
            this.txtDgvColEspecie.Name = "txtDgvColEspecie";
            this.txtDgvColEspecie.ReadOnly = true;
            this.txtDgvColEspecie.Width = 70;
            // 
            // txtDgvColQtd
            // 
            this.txtDgvColQtd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.txtDgvColQtd.HeaderText = "Quantidade";
            this.txtDgvColQtd.Name = "txtDgvColQtd";
            this.txtDgvColQtd.ReadOnly = true;
            this.txtDgvColQtd.Width = 87;
            // 
            // txtDgvColPesoL
            // 
            this.txtDgvColPesoL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.txtDgvColPesoL.HeaderText = "Peso Líquido (Kg)";
            this.txtDgvColPesoL.Name = "txtDgvColPesoL";
            this.txtDgvColPesoL.ReadOnly = true;
            this.txtDgvColPesoL.Width = 90;
            // 
            // txtDgvColPesoB
            // 
            this.txtDgvColPesoB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.txtDgvColPesoB.HeaderText = "Peso Bruto (Kg)";
            this.txtDgvColPesoB.Name = "txtDgvColPesoB";
            this.txtDgvColPesoB.ReadOnly = true;
            this.txtDgvColPesoB.Width = 80;
            // 
            // txtDgvColLacres
            // 
            this.txtDgvColLacres.HeaderText = "Lacres";
            this.txtDgvColLacres.Name = "txtDgvColLacres";
            this.txtDgvColLacres.ReadOnly = true;
            this.txtDgvColLacres.Visible = false;
            // 
            // gb
            // 
            this.gb.Controls.Add(this.dgvLacres);
            this.gb.Controls.Add(this.btnRemoverLacre);
            this.gb.Controls.Add(this.btnLacres);
            this.gb.Controls.Add(this.lblPesoB);
            this.gb.Controls.Add(this.nudPesoB);
            this.gb.Controls.Add(this.nudPesoL);
            this.gb.Controls.Add(this.lblPesoL);
            this.gb.Controls.Add(this.nudQtd);
            this.gb.Controls.Add(this.lblQtd);
            this.gb.Controls.Add(this.lblEspecie);
            this.gb.Controls.Add(this.txtEspecie);
            this.gb.Controls.Add(this.lblLacre);
            this.gb.Controls.Add(this.txtLacre);
            this.gb.Controls.Add(this.txtNum);
            this.gb.Controls.Add(this.lblNum);
            this.gb.Controls.Add(this.lblMarca);
            this.gb.Controls.Add(this.txtMarca);
            this.gb.Location = new System.Drawing.Point(12, 12);
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(681, 227);
            this.gb.TabIndex = 0;
            this.gb.TabStop = false;
            // 
            // dgvLacres
            // 
            this.dgvLacres.AllowUserToAddRows = false;
            this.dgvLacres.AllowUserToDeleteRows = false;
            this.dgvLacres.AllowUserToResizeRows = false;
            this.dgvLacres.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLacres.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.txtDgvColLacre});
            this.dgvLacres.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dgvLacres.Location = new System.Drawing.Point(459, 19);
            this.dgvLacres.MultiSelect = false;
            this.dgvLacres.Name = "dgvLacres";
            this.dgvLacres.ReadOnly = true;
            this.dgvLacres.RowHeadersVisible = false;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvLacres.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLacres.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvLacres.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLacres.Size = new System.Drawing.Size(216, 202);
            this.dgvLacres.TabIndex = 0;
            this.dgvLacres.SelectionChanged += new System.EventHandler(this.Dgv_SelectionChanged);
            // 
            // txtDgvColLacre
            // 
            this.txtDgvColLacre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.txtDgvColLacre.HeaderText = "Lacres";
            this.txtDgvColLacre.MaxInputLength = 60;
            this.txtDgvColLacre.Name = "txtDgvColLacre";
            this.txtDgvColLacre.ReadOnly = true;
            this.txtDgvColLacre.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // btnRemoverLacre
            // 
            this.btnRemoverLacre.Enabled = false;
            this.btnRemoverLacre.Image = global::EntradaNF.Properties.Resources.delete;
            this.btnRemoverLacre.Location = new System.Drawing.Point(336, 182);
            this.btnRemoverLacre.Name = "btnRemoverLacre";
            this.btnRemoverLacre.Size = new System.Drawing.Size(117, 31);
            this.btnRemoverLacre.TabIndex = 8;
            this.btnRemoverLacre.Text = "Remover Lacre";
            this.btnRemoverLacre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRemoverLacre.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemoverLacre.UseVisualStyleBackColor = true;
            this.btnRemoverLacre.Click += new System.EventHandler(this.BtnRemoverItemGrid_Click);
            // 
            // btnLacres
            // 
            this.btnLacres.Image = global::EntradaNF.Properties.Resources.novo;
            this.btnLacres.Location = new System.Drawing.Point(213, 182);
            this.btnLacres.Name = "btnLacres";
            this.btnLacres.Size = new System.Drawing.Size(117, 31);
            this.btnLacres.TabIndex = 7;
            this.btnLacres.Text = "Incluir Lacre";
            this.btnLacres.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLacres.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLacres.UseVisualStyleBackColor = true;
            this.btnLacres.Click += new System.EventHandler(this.BtnLacres_Click);
            // 
            // lblPesoB
            // 
            this.lblPesoB.AutoSize = true;
            this.lblPesoB.Location = new System.Drawing.Point(309, 19);
            this.lblPesoB.Name = "lblPesoB";
            this.lblPesoB.Size = new System.Drawing.Size(81, 13);
            this.lblPesoB.TabIndex = 9;
            this.lblPesoB.Text = "Peso Bruto (Kg)";
            // 
            // nudPesoB
            // 
            this.nudPesoB.DecimalPlaces = 3;
            this.nudPesoB.Location = new System.Drawing.Point(312, 35);
            this.nudPesoB.Maximum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            196608});
            this.nudPesoB.Name = "nudPesoB";
            this.nudPesoB.Size = new System.Drawing.Size(141, 20);
            this.nudPesoB.TabIndex = 2;
            this.nudPesoB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nudPesoL
            // 
            this.nudPesoL.DecimalPlaces = 3;
            this.nudPesoL.Location = new System.Drawing.Point(164, 35);
            this.nudPesoL.Maximum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            196608});
            this.nudPesoL.Name = "nudPesoL";
            this.nudPesoL.Size = new System.Drawing.Size(142, 20);
            this.nudPesoL.TabIndex = 1;
            this.nudPesoL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPesoL
            // 
            this.lblPesoL.AutoSize = true;
            this.lblPesoL.Location = new System.Drawing.Point(161, 19);
            this.lblPesoL.Name = "lblPesoL";
            this.lblPesoL.Size = new System.Drawing.Size(92, 13);
            this.lblPesoL.TabIndex = 8;
            this.lblPesoL.Text = "Peso Líquido (Kg)";
            // 
            // nudQtd
            // 
            this.nudQtd.Location = new System.Drawing.Point(17, 35);
            this.nudQtd.Maximum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.nudQtd.Name = "nudQtd";
            this.nudQtd.Size = new System.Drawing.Size(141, 20);
            this.nudQtd.TabIndex = 0;
            this.nudQtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblQtd
            // 
            this.lblQtd.AutoSize = true;
            this.lblQtd.Location = new System.Drawing.Point(14, 19);
            this.lblQtd.Name = "lblQtd";
            this.lblQtd.Size = new System.Drawing.Size(62, 13);
            this.lblQtd.TabIndex = 7;
            this.lblQtd.Text = "Quantidade";
            // 
            // lblEspecie
            // 
            this.lblEspecie.AutoSize = true;
            this.lblEspecie.Location = new System.Drawing.Point(14, 59);
            this.lblEspecie.Name = "lblEspecie";
            this.lblEspecie.Size = new System.Drawing.Size(45, 13);
            this.lblEspecie.TabIndex = 10;
            this.lblEspecie.Text = "Espécie";
            // 
            // txtEspecie
            // 
            this.txtEspecie.Location = new System.Drawing.Point(17, 75);
            this.txtEspecie.MaxLength = 60;
            this.txtEspecie.Name = "txtEspecie";
            this.txtEspecie.Size = new System.Drawing.Size(436, 20);
            this.txtEspecie.TabIndex = 3;
            // 
            // lblLacre
            // 
            this.lblLacre.AutoSize = true;
            this.lblLacre.Location = new System.Drawing.Point(14, 177);
            this.lblLacre.Name = "lblLacre";
            this.lblLacre.Size = new System.Drawing.Size(34, 13);
            this.lblLacre.TabIndex = 13;
            this.lblLacre.Text = "Lacre";
            // 
            // txtLacre
            // 
            this.txtLacre.Location = new System.Drawing.Point(17, 193);
            this.txtLacre.MaxLength = 60;
            this.txtLacre.Name = "txtLacre";
            this.txtLacre.Size = new System.Drawing.Size(190, 20);
            this.txtLacre.TabIndex = 6;
            // 
            // txtNum
            // 
            this.txtNum.Location = new System.Drawing.Point(17, 153);
            this.txtNum.MaxLength = 60;
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(436, 20);
            this.txtNum.TabIndex = 5;
            // 
            // lblNum
            // 
            this.lblNum.AutoSize = true;
            this.lblNum.Location = new System.Drawing.Point(14, 137);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(115, 13);
            this.lblNum.TabIndex = 12;
            this.lblNum.Text = "Numeração do Volume";
            // 
            // lblMarca
            // 
            this.lblMarca.AutoSize = true;
            this.lblMarca.Location = new System.Drawing.Point(14, 98);
            this.lblMarca.Name = "lblMarca";
            this.lblMarca.Size = new System.Drawing.Size(37, 13);
            this.lblMarca.TabIndex = 11;
            this.lblMarca.Text = "Marca";
            // 
            // txtMarca
            // 
            this.txtMarca.Location = new System.Drawing.Point(17, 114);
            this.txtMarca.MaxLength = 60;
            this.txtMarca.Name = "txtMarca";
            this.txtMarca.Size = new System.Drawing.Size(436, 20);
            this.txtMarca.TabIndex = 4;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Image = global::EntradaNF.Properties.Resources.novo;
            this.btnSalvar.Location = new System.Drawing.Point(699, 22);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(89, 31);
            this.btnSalvar.TabIndex = 2;
            this.btnSalvar.TabStop = false;
            this.btnSalvar.Text = "Incluir";
            this.btnSalvar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSalvar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.BtnSalvar_Click);
            // 
            // btnLimpar
            // 
            this.btnLimpar.Image = global::EntradaNF.Properties.Resources.limpar;
            this.btnLimpar.Location = new System.Drawing.Point(699, 59);
            this.btnLimpar.Name = "btnLimpar";
            this.btnLimpar.Size = new System.Drawing.Size(89, 31);
            this.btnLimpar.TabIndex = 3;
            this.btnLimpar.TabStop = false;
            this.btnLimpar.Text = "Limpar";
            this.btnLimpar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLimpar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLimpar.UseVisualStyleBackColor = true;
            this.btnLimpar.Click += new System.EventHandler(this.BtnLimpar_Click);
            // 
            // btnExcluirVolume
            // 
            this.btnExcluirVolume.Enabled = false;
            this.btnExcluirVolume.Image = global::EntradaNF.Properties.Resources.excluir;
            this.btnExcluirVolume.Location = new System.Drawing.Point(699, 96);
            this.btnExcluirVolume.Name = "btnExcluirVolume";
            this.btnExcluirVolume.Size = new System.Drawing.Size(89, 31);
            this.btnExcluirVolume.TabIndex = 4;
            this.btnExcluirVolume.Text = "Excluir";
            this.btnExcluirVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExcluirVolume.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExcluirVolume.UseVisualStyleBackColor = true;
            this.btnExcluirVolume.Click += new System.EventHandler(this.BtnRemoverItemGrid_Click);
            // 
            // pGrid
            // 
            this.pGrid.Controls.Add(this.dgvVolumes);
            this.pGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pGrid.Location = new System.Drawing.Point(0, 245);
            this.pGrid.Name = "pGrid";
            this.pGrid.Padding = new System.Windows.Forms.Padding(3);
            this.pGrid.Size = new System.Drawing.Size(800, 205);
            this.pGrid.TabIndex = 5;
            // 
            // VolumesTrasnp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.pGrid);
            this.Controls.Add(this.btnExcluirVolume);
            this.Controls.Add(this.btnLimpar);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.gb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VolumesTrasnp";
            this.ShowIcon = false;
            this.Text = "Volumes";
            ((System.ComponentModel.ISupportInitialize)(this.dgvVolumes)).EndInit();
            this.gb.ResumeLayout(false);
            this.gb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLacres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPesoB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPesoL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudQtd)).EndInit();
            this.pGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
