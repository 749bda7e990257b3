using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelriRa.Views
{
    partial class RejeitarDialog
    {
        private IContainer components;
        private TableLayoutPanel tlpLayout;
        private Label lblTitle;
        private TableLayoutPanel tlpBotoes;
        private Button btnCancelar;
        private Button btnOK;
        private Label lblMotivo;
        private ComboBox cmbMotivo;
        private TableLayoutPanel tlpMotivo;
        private ComboBox cmbMotivoText;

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
            lblMotivo = new Label();
            lblTitle = new Label();
            tlpBotoes = new TableLayoutPanel();
            btnOK = new Button();
            btnCancelar = new Button();
            tlpMotivo = new TableLayoutPanel();
            cmbMotivoText = new ComboBox();
            cmbMotivo = new ComboBox();
            tlpLayout.SuspendLayout();
            tlpBotoes.SuspendLayout();
            tlpMotivo.SuspendLayout();
            SuspendLayout();
            // 
            // tlpLayout
            // 
            tlpLayout.ColumnCount = 1;
            tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpLayout.Controls.Add(lblMotivo, 0, 1);
            tlpLayout.Controls.Add(lblTitle, 0, 0);
            tlpLayout.Controls.Add(tlpBotoes, 0, 3);
            tlpLayout.Controls.Add(tlpMotivo, 0, 2);
            tlpLayout.Dock = DockStyle.Fill;
            tlpLayout.Location = new Point(0, 0);
            tlpLayout.Name = "tlpLayout";
            tlpLayout.RowCount = 4;
            tlpLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            tlpLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tlpLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 71F));
            tlpLayout.Size = new Size(484, 209);
            tlpLayout.TabIndex = 0;
            // 
            // lblMotivo
            // 
            lblMotivo.AutoSize = true;
            lblMotivo.Dock = DockStyle.Fill;
            lblMotivo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblMotivo.ForeColor = Color.DimGray;
            lblMotivo.Location = new Point(3, 48);
            lblMotivo.Name = "lblMotivo";
            lblMotivo.Size = new Size(478, 50);
            lblMotivo.TabIndex = 3;
            lblMotivo.Text = "Selecione o Motivo:";
            lblMotivo.TextAlign = ContentAlignment.BottomLeft;
            // 
            // lblTitle
            // 
            lblTitle.BackColor = Color.FromArgb(64, 0, 0);
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(0, 0);
            lblTitle.Margin = new Padding(0);
            lblTitle.Name = "lblTitle";
            lblTitle.Padding = new Padding(3, 0, 3, 0);
            lblTitle.Size = new Size(484, 48);
            lblTitle.TabIndex = 2;
            lblTitle.Text = "Cancelamento do Pedido";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tlpBotoes
            // 
            tlpBotoes.ColumnCount = 3;
            tlpBotoes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBotoes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tlpBotoes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tlpBotoes.Controls.Add(btnOK, 2, 0);
            tlpBotoes.Controls.Add(btnCancelar, 1, 0);
            tlpBotoes.Dock = DockStyle.Fill;
            tlpBotoes.Location = new Point(0, 138);
            tlpBotoes.Margin = new Padding(0);
            tlpBotoes.Name = "tlpBotoes";
            tlpBotoes.RowCount = 1;
            tlpBotoes.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpBotoes.Size = new Size(484, 71);
            tlpBotoes.TabIndex = 1;
            // 
            // btnOK
            // 
            btnOK.BackColor = Color.Green;
            btnOK.Dock = DockStyle.Fill;
            btnOK.FlatAppearance.BorderSize = 0;
            btnOK.FlatStyle = FlatStyle.Flat;
            btnOK.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOK.ForeColor = SystemColors.ButtonHighlight;
            btnOK.Location = new Point(284, 0);
            btnOK.Margin = new Padding(0);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(200, 71);
            btnOK.TabIndex = 1;
            btnOK.Text = "Rejeitar Pedido";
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
            btnCancelar.Location = new Point(84, 0);
            btnCancelar.Margin = new Padding(0);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(200, 71);
            btnCancelar.TabIndex = 0;
            btnCancelar.Text = "Sair";
            btnCancelar.UseVisualStyleBackColor = false;
            // 
            // tlpMotivo
            // 
            tlpMotivo.ColumnCount = 2;
            tlpMotivo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tlpMotivo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMotivo.Controls.Add(cmbMotivoText, 1, 0);
            tlpMotivo.Controls.Add(cmbMotivo, 0, 0);
            tlpMotivo.Dock = DockStyle.Fill;
            tlpMotivo.Location = new Point(0, 98);
            tlpMotivo.Margin = new Padding(0);
            tlpMotivo.Name = "tlpMotivo";
            tlpMotivo.RowCount = 1;
            tlpMotivo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMotivo.Size = new Size(484, 40);
            tlpMotivo.TabIndex = 0;
            // 
            // cmbMotivoText
            // 
            cmbMotivoText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbMotivoText.DisplayMember = "Motivo";
            cmbMotivoText.FormattingEnabled = true;
            cmbMotivoText.Location = new Point(83, 3);
            cmbMotivoText.Name = "cmbMotivoText";
            cmbMotivoText.Size = new Size(398, 24);
            cmbMotivoText.TabIndex = 1;
            cmbMotivoText.ValueMember = "Motivo";
            // 
            // cmbMotivo
            // 
            cmbMotivo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbMotivo.DisplayMember = "Codigo";
            cmbMotivo.FormattingEnabled = true;
            cmbMotivo.Location = new Point(3, 3);
            cmbMotivo.Name = "cmbMotivo";
            cmbMotivo.Size = new Size(74, 24);
            cmbMotivo.TabIndex = 0;
            cmbMotivo.ValueMember = "Codigo";
            // 
            // Rejeitar
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            CancelButton = btnCancelar;
            ClientSize = new Size(484, 209);
            ControlBox = false;
            Controls.Add(tlpLayout);
            Font = new Font("Microsoft Sans Serif", 9.75F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            Name = "Rejeitar";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = " ";
            tlpLayout.ResumeLayout(false);
            tlpLayout.PerformLayout();
            tlpBotoes.ResumeLayout(false);
            tlpMotivo.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
