using System.Drawing;
using System.Windows.Forms;
using RaldeRa;

namespace PelriRa.Views
{
    partial class MessagesDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpLayout = new TableLayoutPanel();
            this.btnCancelar = new RoundedButton();
            this.btnOK = new RoundedButton();
            this.lblTitle = new Label();
            this.lblMensagem = new Label();
            this.tlpLayout.SuspendLayout();
            this.SuspendLayout();

            this.tlpLayout.ColumnCount = 2;
            this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tlpLayout.Controls.Add(this.btnCancelar, 0, 2);
            this.tlpLayout.Controls.Add(this.btnOK, 1, 2);
            this.tlpLayout.Controls.Add(this.lblTitle, 0, 0);
            this.tlpLayout.Controls.Add(this.lblMensagem, 0, 1);
            this.tlpLayout.Dock = DockStyle.Fill;
            this.tlpLayout.Location = new Point(0, 0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 3;
            this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 71F));
            this.tlpLayout.Size = new Size(380, 392);
            this.tlpLayout.TabIndex = 1;

            this.btnCancelar.BackColor = Color.Red;
            this.btnCancelar.BackgroundColor = Color.Red;
            this.btnCancelar.BorderColor = Color.Red;
            this.btnCancelar.BorderRadius = 0;
            this.btnCancelar.BorderSize = 0;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.DisabledBackColor = Color.FromArgb(255, 153, 153);
            this.btnCancelar.DisabledBorderColor = Color.FromArgb(255, 153, 153);
            this.btnCancelar.Dock = DockStyle.Fill;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 38, 38);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 64, 64);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Microsoft PhagsPa", 16F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Image = Properties.Resources.CancelWhite;
            this.btnCancelar.ImageAlign = ContentAlignment.MiddleRight;
            this.btnCancelar.Location = new Point(0, 321);
            this.btnCancelar.Margin = new Padding(0);
            this.btnCancelar.MouseDownBackColor = Color.FromArgb(255, 38, 38);
            this.btnCancelar.MouseDownBorderColor = Color.FromArgb(255, 38, 38);
            this.btnCancelar.MouseOverBackColor = Color.FromArgb(255, 64, 64);
            this.btnCancelar.MouseOverBorderColor = Color.FromArgb(255, 64, 64);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(190, 71);
            this.btnCancelar.TabIndex = 0;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextColor = Color.White;
            this.btnCancelar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = false;

            this.btnOK.BackColor = Color.Green;
            this.btnOK.BackgroundColor = Color.Green;
            this.btnOK.BorderColor = Color.Green;
            this.btnOK.BorderRadius = 0;
            this.btnOK.BorderSize = 0;
            this.btnOK.DisabledBackColor = Color.FromArgb(153, 204, 153);
            this.btnOK.DisabledBorderColor = Color.FromArgb(153, 204, 153);
            this.btnOK.Dock = DockStyle.Fill;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = Color.FromArgb(25, 141, 25);
            this.btnOK.FlatAppearance.MouseOverBackColor = Color.FromArgb(38, 147, 38);
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Font = new Font("Microsoft PhagsPa", 16F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Image = Properties.Resources.CheckedWhite;
            this.btnOK.ImageAlign = ContentAlignment.MiddleRight;
            this.btnOK.Location = new Point(190, 321);
            this.btnOK.Margin = new Padding(0);
            this.btnOK.MouseDownBackColor = Color.FromArgb(25, 141, 25);
            this.btnOK.MouseDownBorderColor = Color.FromArgb(25, 141, 25);
            this.btnOK.MouseOverBackColor = Color.FromArgb(38, 147, 38);
            this.btnOK.MouseOverBorderColor = Color.FromArgb(38, 147, 38);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(190, 71);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Tentar Novamente";
            this.btnOK.TextColor = Color.White;
            this.btnOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);

            this.lblTitle.BackColor = Color.FromArgb(93, 38, 38);
            this.tlpLayout.SetColumnSpan(this.lblTitle, 2);
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("Microsoft PhagsPa", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Margin = new Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(3, 0, 3, 0);
            this.lblTitle.Size = new Size(380, 48);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "IFOOD - ElmeVex";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            this.tlpLayout.SetColumnSpan(this.lblMensagem, 2);
            this.lblMensagem.Dock = DockStyle.Fill;
            this.lblMensagem.Font = new Font("Microsoft PhagsPa", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblMensagem.ForeColor = SystemColors.AppWorkspace;
            this.lblMensagem.Location = new Point(3, 48);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new Size(374, 273);
            this.lblMensagem.TabIndex = 3;
            this.lblMensagem.Text = "Carregando...";
            this.lblMensagem.TextAlign = ContentAlignment.MiddleCenter;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = btnCancelar;
            this.ClientSize = new Size(380, 392);
            this.Controls.Add(this.tlpLayout);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Messages";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Messages";
            this.TopMost = true;
            this.tlpLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tlpLayout;
        private Label lblTitle;
        private Label lblMensagem;
        private RoundedButton btnOK;
        private RoundedButton btnCancelar;
    }
}
