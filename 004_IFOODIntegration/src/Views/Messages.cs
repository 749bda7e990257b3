/*
 * A fixed-size, always-on-top message box with a title bar, a message and one or two buttons. The
 * constructor flags choose the button labels and layout. They also decide which DialogResult the
 * green button returns when clicked. The red button returns Cancel through its own DialogResult
 * and is also the form's CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IFOODIntegration.Views
{
    public class Messages : Form
    {
        private IContainer components;
        private TableLayoutPanel tlpLayout;
        private Button btnCancelar;
        private Button btnOK;
        private Label lblTitle;
        private Label lblMensagem;

        private bool IsPergunta { get; }
        private bool IsRetry { get; }

        public Messages(string message, bool retry = false, bool pergunta = false, bool pausar = false)
        {
            InitializeComponent();

            lblMensagem.Text = message;
            IsRetry = retry;

            // Without retry, the cancel button is removed and OK moves to column 0 spanning both
            // columns, so it fills the bottom row. In this case pergunta and pausar are ignored.
            if (!retry)
            {
                btnOK.Text = "OK";
                btnCancelar.Visible = false;
                tlpLayout.Controls.Remove(btnCancelar);
                tlpLayout.SetColumn(btnOK, 0);
                tlpLayout.SetColumnSpan(btnOK, 2);
            }
            else if (pergunta)
            {
                btnOK.Text = pausar ? "Sim" : "Sair";
                btnCancelar.Text = "Não";
                IsPergunta = pergunta;
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Yes wins over Retry: retry=true with pergunta=true gives Yes, retry=true alone gives
            // Retry, and anything else gives OK.
            DialogResult = IsPergunta ? DialogResult.Yes : IsRetry ? DialogResult.Retry : DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tlpLayout = new TableLayoutPanel();
            btnOK = new Button();
            btnCancelar = new Button();
            lblTitle = new Label();
            lblMensagem = new Label();
            tlpLayout.SuspendLayout();
            SuspendLayout();
            // 
            // tlpLayout
            // 
            tlpLayout.ColumnCount = 2;
            tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpLayout.Controls.Add(btnOK, 1, 2);
            tlpLayout.Controls.Add(btnCancelar, 0, 2);
            tlpLayout.Controls.Add(lblTitle, 0, 0);
            tlpLayout.Controls.Add(lblMensagem, 0, 1);
            tlpLayout.Dock = DockStyle.Fill;
            tlpLayout.Location = new Point(0, 0);
            tlpLayout.Name = "tlpLayout";
            tlpLayout.RowCount = 3;
            tlpLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 71F));
            tlpLayout.Size = new Size(336, 347);
            tlpLayout.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.BackColor = Color.Green;
            btnOK.Dock = DockStyle.Fill;
            btnOK.FlatAppearance.BorderSize = 0;
            btnOK.FlatStyle = FlatStyle.Flat;
            btnOK.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOK.ForeColor = SystemColors.ButtonHighlight;
            btnOK.Location = new Point(168, 276);
            btnOK.Margin = new Padding(0);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(168, 71);
            btnOK.TabIndex = 1;
            btnOK.Text = "Tentar Novamente";
            btnOK.UseVisualStyleBackColor = false;
            btnOK.Click += BtnOK_Click;
            // 
            // btnCancelar
            // 
            btnCancelar.BackColor = Color.Red;
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Dock = DockStyle.Fill;
            btnCancelar.FlatAppearance.BorderSize = 0;
            btnCancelar.FlatStyle = FlatStyle.Flat;
            btnCancelar.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancelar.ForeColor = SystemColors.ButtonHighlight;
            btnCancelar.Location = new Point(0, 276);
            btnCancelar.Margin = new Padding(0);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(168, 71);
            btnCancelar.TabIndex = 0;
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = false;
            // 
            // lblTitle
            // 
            lblTitle.BackColor = Color.FromArgb(64, 0, 0);
            tlpLayout.SetColumnSpan(lblTitle, 2);
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(0, 0);
            lblTitle.Margin = new Padding(0);
            lblTitle.Name = "lblTitle";
            lblTitle.Padding = new Padding(3, 0, 3, 0);
            lblTitle.Size = new Size(336, 48);
            lblTitle.TabIndex = 2;
            lblTitle.Text = "IFOOD - ElmeVex";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMensagem
            // 
            tlpLayout.SetColumnSpan(lblMensagem, 2);
            lblMensagem.Dock = DockStyle.Fill;
            lblMensagem.ForeColor = SystemColors.AppWorkspace;
            lblMensagem.Location = new Point(3, 48);
            lblMensagem.Name = "lblMensagem";
            lblMensagem.Size = new Size(330, 228);
            lblMensagem.TabIndex = 3;
            lblMensagem.Text = "Carregando...";
            lblMensagem.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Messages
            // 
            AutoScaleDimensions = new SizeF(10F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            CancelButton = btnCancelar;
            ClientSize = new Size(336, 347);
            ControlBox = false;
            Controls.Add(tlpLayout);
            Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(5);
            Name = "Messages";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = " ";
            TopMost = true;
            tlpLayout.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
