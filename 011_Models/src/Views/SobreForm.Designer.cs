namespace PelriRa.Views
{
    partial class SobreForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Label lblVersao;
        private RaldeRa.RoundedButton btnSuporte;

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
            this.lblTitulo = new System.Windows.Forms.Label();
            this.lblVersao = new System.Windows.Forms.Label();
            this.btnSuporte = new RaldeRa.RoundedButton();
            this.SuspendLayout();
            //
            // lblTitulo
            //
            this.lblTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI Black", 28F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.lblTitulo.Image = global::PelriRa.Properties.Resources.Icone;
            this.lblTitulo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(600, 80);
            this.lblTitulo.Text = "QuameVel - ElmeVex iFood";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblVersao
            //
            this.lblVersao.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblVersao.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(600, 40);
            this.lblVersao.Text = "Versão: ";
            this.lblVersao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnSuporte
            //
            this.btnSuporte.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSuporte.BackgroundColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnSuporte.BorderRadius = 20;
            this.btnSuporte.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.btnSuporte.Image = global::PelriRa.Properties.Resources.Support_44;
            this.btnSuporte.Location = new System.Drawing.Point(200, 140);
            this.btnSuporte.MouseDownBackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            this.btnSuporte.MouseOverBackColor = System.Drawing.Color.FromArgb(128, 0, 0);
            this.btnSuporte.Name = "btnSuporte";
            this.btnSuporte.Size = new System.Drawing.Size(200, 56);
            this.btnSuporte.Text = "Suporte";
            this.btnSuporte.TextColor = System.Drawing.Color.White;
            //
            // SobreForm
            //
            this.BackColor = System.Drawing.Color.White;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ClientSize = new System.Drawing.Size(600, 240);
            this.Controls.Add(this.btnSuporte);
            this.Controls.Add(this.lblVersao);
            this.Controls.Add(this.lblTitulo);
            this.Name = "SobreForm";
            this.Text = "Sobre";
            this.ResumeLayout(false);
        }
    }
}
