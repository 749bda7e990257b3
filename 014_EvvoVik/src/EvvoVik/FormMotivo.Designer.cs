using System.Drawing;
using System.Windows.Forms;

namespace EvvoVik
{
    partial class FormMotivo
    {
        private Label label1;
        private TextBox txtMotivo;
        private Button btnConfirmar;
        private Button btnVoltar;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtMotivo = new TextBox();
            this.btnConfirmar = new Button();
            this.btnVoltar = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Text = "Motivo do cancelamento:";
            // 
            // txtMotivo
            // 
            this.txtMotivo.Location = new Point(12, 30);
            this.txtMotivo.Multiline = true;
            this.txtMotivo.Size = new Size(360, 80);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new Point(216, 120);
            this.btnConfirmar.Size = new Size(75, 28);
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnVoltar
            // 
            this.btnVoltar.Location = new Point(297, 120);
            this.btnVoltar.Size = new Size(75, 28);
            this.btnVoltar.Text = "Voltar";
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click);
            // 
            // FormMotivo
            // 
            this.CancelButton = this.btnVoltar;
            this.ClientSize = new Size(384, 160);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMotivo);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.btnVoltar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cancelar pedido";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
