namespace PelriRa
{
    partial class PausarRow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpItem = new System.Windows.Forms.TableLayoutPanel();
            this.lblContagem = new System.Windows.Forms.Label();
            this.lblLoja = new System.Windows.Forms.Label();
            this.ckbItem = new System.Windows.Forms.CheckBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tlpItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpItem
            // 
            this.tlpItem.ColumnCount = 5;
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tlpItem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpItem.Controls.Add(this.lblContagem, 3, 0);
            this.tlpItem.Controls.Add(this.lblLoja, 1, 0);
            this.tlpItem.Controls.Add(this.ckbItem, 0, 0);
            this.tlpItem.Controls.Add(this.lblStatus, 2, 0);
            this.tlpItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpItem.Location = new System.Drawing.Point(0, 0);
            this.tlpItem.MaximumSize = new System.Drawing.Size(0, 50);
            this.tlpItem.MinimumSize = new System.Drawing.Size(0, 50);
            this.tlpItem.Name = "tlpItem";
            this.tlpItem.RowCount = 1;
            this.tlpItem.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpItem.Size = new System.Drawing.Size(400, 50);
            this.tlpItem.TabIndex = 0;
            // 
            // lblContagem
            // 
            this.lblContagem.AutoSize = true;
            this.lblContagem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblContagem.Location = new System.Drawing.Point(230, 0);
            this.lblContagem.Name = "lblContagem";
            this.lblContagem.Size = new System.Drawing.Size(100, 50);
            this.lblContagem.TabIndex = 3;
            this.lblContagem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLoja
            // 
            this.lblLoja.AutoSize = true;
            this.lblLoja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLoja.Location = new System.Drawing.Point(53, 0);
            this.lblLoja.Name = "lblLoja";
            this.lblLoja.Size = new System.Drawing.Size(61, 50);
            this.lblLoja.TabIndex = 1;
            this.lblLoja.Text = "Loja";
            this.lblLoja.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ckbItem
            // 
            this.ckbItem.AutoSize = true;
            this.ckbItem.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckbItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckbItem.Location = new System.Drawing.Point(3, 3);
            this.ckbItem.Name = "ckbItem";
            this.ckbItem.Size = new System.Drawing.Size(44, 44);
            this.ckbItem.TabIndex = 0;
            this.ckbItem.UseVisualStyleBackColor = true;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Location = new System.Drawing.Point(117, 0);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Padding = new System.Windows.Forms.Padding(46, 0, 0, 0);
            this.lblStatus.Size = new System.Drawing.Size(110, 50);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Offline";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStatus.Paint += new System.Windows.Forms.PaintEventHandler(this.LblStatus_Paint);
            // 
            // PausarRow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tlpItem);
            this.Font = new System.Drawing.Font("Microsoft PhagsPa", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.MinimumSize = new System.Drawing.Size(0, 50);
            this.Name = "PausarRow";
            this.Size = new System.Drawing.Size(400, 50);
            this.Load += new System.EventHandler(this.PausarRow_Load);
            this.tlpItem.ResumeLayout(false);
            this.tlpItem.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpItem;
        private System.Windows.Forms.Label lblContagem;
        private System.Windows.Forms.Label lblLoja;
        private System.Windows.Forms.CheckBox ckbItem;
        private System.Windows.Forms.Label lblStatus;
        private System.ComponentModel.BackgroundWorker bgwRegressiva;
    }
}
