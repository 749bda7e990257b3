/*
 * Borderless splash kept off the taskbar: a dark title strip docked on top over a centered loading
 * text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IFOODIntegration.Views
{
    public class Loading : Form
    {
        private Label lblTitle;
        private Label lblCarregando;

        public Loading()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblTitle = new Label();
            lblCarregando = new Label();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.BackColor = Color.FromArgb(64, 0, 0);
            lblTitle.Dock = DockStyle.Top;
            lblTitle.ForeColor = Color.White;
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(300, 48);
            lblTitle.Text = "IFOOD - ElmeVex";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblCarregando
            // 
            lblCarregando.Dock = DockStyle.Fill;
            lblCarregando.Name = "lblCarregando";
            lblCarregando.Text = "Carregando...";
            lblCarregando.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Loading
            // 
            ClientSize = new Size(300, 120);
            Controls.Add(lblCarregando);
            Controls.Add(lblTitle);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Loading";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
