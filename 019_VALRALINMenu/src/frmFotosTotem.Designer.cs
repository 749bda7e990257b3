namespace LorlaRa
{
    partial class frmFotosTotem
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
            this.lstView = new System.Windows.Forms.ListView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.button2 = new System.Windows.Forms.Button();
            this.btRemover = new System.Windows.Forms.Button();
            this.pctImg = new System.Windows.Forms.PictureBox();
            this.btProcurar = new System.Windows.Forms.Button();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctImg)).BeginInit();
            this.SuspendLayout();
            // 
            // lstView
            // 
            this.lstView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstView.HideSelection = false;
            this.lstView.Location = new System.Drawing.Point(4, 4);
            this.lstView.Margin = new System.Windows.Forms.Padding(4);
            this.lstView.Name = "lstView";
            this.tableLayoutPanel2.SetRowSpan(this.lstView, 4);
            this.lstView.Size = new System.Drawing.Size(924, 806);
            this.lstView.TabIndex = 116;
            this.lstView.UseCompatibleStateImageBehavior = false;
            this.lstView.SelectedIndexChanged += new System.EventHandler(this.lstView_SelectedIndexChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel2.Controls.Add(this.button2, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.btRemover, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.pctImg, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lstView, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btProcurar, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1332, 814);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // button2
            // 
            this.button2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button2.Image = global::LorlaRa.Properties.Resources.Home;
            this.button2.Location = new System.Drawing.Point(1135, 695);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(193, 115);
            this.button2.TabIndex = 119;
            this.button2.Text = "Fechar";
            this.button2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btRemover
            // 
            this.btRemover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btRemover.Image = global::LorlaRa.Properties.Resources.delete;
            this.btRemover.Location = new System.Drawing.Point(1135, 547);
            this.btRemover.Margin = new System.Windows.Forms.Padding(4);
            this.btRemover.Name = "btRemover";
            this.btRemover.Size = new System.Drawing.Size(193, 115);
            this.btRemover.TabIndex = 118;
            this.btRemover.Text = "Remover Imagem";
            this.btRemover.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btRemover.UseVisualStyleBackColor = true;
            this.btRemover.Click += new System.EventHandler(this.btRemover_Click);
            // 
            // pctImg
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.pctImg, 2);
            this.pctImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pctImg.Location = new System.Drawing.Point(936, 4);
            this.pctImg.Margin = new System.Windows.Forms.Padding(4);
            this.pctImg.Name = "pctImg";
            this.pctImg.Size = new System.Drawing.Size(392, 535);
            this.pctImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctImg.TabIndex = 115;
            this.pctImg.TabStop = false;
            this.pctImg.Click += new System.EventHandler(this.pctImg_Click);
            // 
            // btProcurar
            // 
            this.btProcurar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btProcurar.Image = global::LorlaRa.Properties.Resources.confirmar;
            this.btProcurar.Location = new System.Drawing.Point(936, 547);
            this.btProcurar.Margin = new System.Windows.Forms.Padding(4);
            this.btProcurar.Name = "btProcurar";
            this.btProcurar.Size = new System.Drawing.Size(191, 115);
            this.btProcurar.TabIndex = 117;
            this.btProcurar.Text = "Adicionar Imagem";
            this.btProcurar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btProcurar.UseVisualStyleBackColor = true;
            this.btProcurar.Click += new System.EventHandler(this.btProcurar_Click);
            // 
            // frmFotosTotem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1332, 814);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "frmFotosTotem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fotos Totem de Auto-Atendimento";
            this.Load += new System.EventHandler(this.frmFotosSenha_Load);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctImg)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lstView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btRemover;
        private System.Windows.Forms.PictureBox pctImg;
        private System.Windows.Forms.Button btProcurar;
    }
}
