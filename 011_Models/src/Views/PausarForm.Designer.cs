namespace PelriRa.Views
{
    partial class PausarForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox ckbTodas;
        private System.Windows.Forms.Panel pLojas;
        private System.Windows.Forms.Panel pRodape;
        private System.Windows.Forms.Label lblMinutos;
        private System.Windows.Forms.TextBox txtMinutos;
        private RaldeRa.RoundedButton btnPausar;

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
            this.ckbTodas = new System.Windows.Forms.CheckBox();
            this.pLojas = new System.Windows.Forms.Panel();
            this.pRodape = new System.Windows.Forms.Panel();
            this.lblMinutos = new System.Windows.Forms.Label();
            this.txtMinutos = new System.Windows.Forms.TextBox();
            this.btnPausar = new RaldeRa.RoundedButton();
            this.pRodape.SuspendLayout();
            this.SuspendLayout();
            //
            // ckbTodas
            //
            this.ckbTodas.Checked = true;
            this.ckbTodas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbTodas.Dock = System.Windows.Forms.DockStyle.Top;
            this.ckbTodas.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.ckbTodas.Name = "ckbTodas";
            this.ckbTodas.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.ckbTodas.Size = new System.Drawing.Size(600, 40);
            this.ckbTodas.Text = "Todas as lojas";
            //
            // pLojas
            //
            this.pLojas.AutoScroll = true;
            this.pLojas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pLojas.Name = "pLojas";
            //
            // pRodape
            //
            this.pRodape.Controls.Add(this.btnPausar);
            this.pRodape.Controls.Add(this.txtMinutos);
            this.pRodape.Controls.Add(this.lblMinutos);
            this.pRodape.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pRodape.Name = "pRodape";
            this.pRodape.Size = new System.Drawing.Size(600, 70);
            //
            // lblMinutos
            //
            this.lblMinutos.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.lblMinutos.Location = new System.Drawing.Point(10, 22);
            this.lblMinutos.Name = "lblMinutos";
            this.lblMinutos.Size = new System.Drawing.Size(100, 26);
            this.lblMinutos.Text = "Minutos:";
            //
            // txtMinutos
            //
            this.txtMinutos.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.txtMinutos.Location = new System.Drawing.Point(110, 20);
            this.txtMinutos.Name = "txtMinutos";
            this.txtMinutos.Size = new System.Drawing.Size(60, 26);
            //
            // btnPausar
            //
            this.btnPausar.BackgroundColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnPausar.BorderRadius = 20;
            this.btnPausar.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.btnPausar.Image = global::PelriRa.Properties.Resources.Pause;
            this.btnPausar.Location = new System.Drawing.Point(200, 7);
            this.btnPausar.MouseDownBackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            this.btnPausar.MouseOverBackColor = System.Drawing.Color.FromArgb(128, 0, 0);
            this.btnPausar.Name = "btnPausar";
            this.btnPausar.Size = new System.Drawing.Size(240, 56);
            this.btnPausar.Text = "Pausar / Retomar";
            this.btnPausar.TextColor = System.Drawing.Color.White;
            //
            // PausarForm
            //
            this.BackColor = System.Drawing.Color.White;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.pLojas);
            this.Controls.Add(this.pRodape);
            this.Controls.Add(this.ckbTodas);
            this.Name = "PausarForm";
            this.Text = "Pausar";
            this.pRodape.ResumeLayout(false);
            this.pRodape.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
