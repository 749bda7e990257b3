using System.Drawing;
using System.Windows.Forms;
using RaldeRa;

namespace PelriRa.Views
{
    partial class AddIFoodDialog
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

        private ColoredTextBox txtLoja;
        private Label lblCode;
        private TableLayoutPanel tlpLayout;
        private LinkLabel llblUrl;
        private LinkLabel llblCompleteUrl;
        private RoundedButton btnVincular;
        private TableLayoutPanel tlpUrl;
        private Label lblUrl;
        private TableLayoutPanel tlpLink;
        private TableLayoutPanel tlpCompleteUrl;
        private Label lblCompleteUrl;
        private TableLayoutPanel tlpLinkComplete;
        private ColoredTextBox txtMerchant;
        private Label lblMerchant;
        private Label lblVinculo;
        private ColoredTextBox txtNome;
        private Label lblNome;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCode = new System.Windows.Forms.Label();
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblVinculo = new System.Windows.Forms.Label();
            this.lblMerchant = new System.Windows.Forms.Label();
            this.lblNome = new System.Windows.Forms.Label();
            this.tlpLinkComplete = new System.Windows.Forms.TableLayoutPanel();
            this.tlpCompleteUrl = new System.Windows.Forms.TableLayoutPanel();
            this.lblCompleteUrl = new System.Windows.Forms.Label();
            this.llblCompleteUrl = new System.Windows.Forms.LinkLabel();
            this.tlpLink = new System.Windows.Forms.TableLayoutPanel();
            this.tlpUrl = new System.Windows.Forms.TableLayoutPanel();
            this.llblUrl = new System.Windows.Forms.LinkLabel();
            this.lblUrl = new System.Windows.Forms.Label();
            this.txtNome = new RaldeRa.ColoredTextBox();
            this.txtMerchant = new RaldeRa.ColoredTextBox();
            this.txtLoja = new RaldeRa.ColoredTextBox();
            this.btnVincular = new RaldeRa.RoundedButton();
            this.tlpLayout.SuspendLayout();
            this.tlpLinkComplete.SuspendLayout();
            this.tlpCompleteUrl.SuspendLayout();
            this.tlpLink.SuspendLayout();
            this.tlpUrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLoja
            // 
            this.txtLoja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtLoja.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtLoja.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtLoja.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.txtLoja.BorderFocusColor = System.Drawing.Color.FromArgb(255, 102, 0);
            this.txtLoja.Font = new System.Drawing.Font("Microsoft PhagsPa", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtLoja.Location = new System.Drawing.Point(20, 159);
            this.txtLoja.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.txtLoja.Name = "txtLoja";
            this.txtLoja.Padding = new System.Windows.Forms.Padding(7, 2, 7, 2);
            this.txtLoja.PasswordChar = '\0';
            this.txtLoja.SelectedText = "";
            this.txtLoja.SelectionLength = 0;
            this.txtLoja.SelectionStart = 0;
            this.txtLoja.Size = new System.Drawing.Size(444, 22);
            this.txtLoja.TabIndex = 2;
            this.txtLoja.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLoja.UnderlinedStyle = true;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.BackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.lblCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCode.Font = new System.Drawing.Font("Segoe UI Black", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCode.ForeColor = System.Drawing.Color.White;
            this.lblCode.Location = new System.Drawing.Point(0, 0);
            this.lblCode.Margin = new System.Windows.Forms.Padding(0);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(484, 100);
            this.lblCode.TabIndex = 6;
            this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpLayout
            // 
            this.tlpLayout.ColumnCount = 1;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 484F));
            this.tlpLayout.Controls.Add(this.txtNome, 0, 8);
            this.tlpLayout.Controls.Add(this.lblVinculo, 0, 3);
            this.tlpLayout.Controls.Add(this.txtMerchant, 0, 6);
            this.tlpLayout.Controls.Add(this.lblMerchant, 0, 5);
            this.tlpLayout.Controls.Add(this.lblCode, 0, 0);
            this.tlpLayout.Controls.Add(this.lblNome, 0, 7);
            this.tlpLayout.Controls.Add(this.tlpLinkComplete, 0, 2);
            this.tlpLayout.Controls.Add(this.txtLoja, 0, 4);
            this.tlpLayout.Controls.Add(this.btnVincular, 0, 9);
            this.tlpLayout.Controls.Add(this.tlpLink, 0, 1);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 10;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLayout.Size = new System.Drawing.Size(484, 396);
            this.tlpLayout.TabIndex = 0;
            // 
            // lblVinculo
            // 
            this.lblVinculo.AutoSize = true;
            this.lblVinculo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVinculo.Font = new System.Drawing.Font("Microsoft PhagsPa", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblVinculo.Location = new System.Drawing.Point(3, 128);
            this.lblVinculo.Name = "lblVinculo";
            this.lblVinculo.Size = new System.Drawing.Size(478, 28);
            this.lblVinculo.TabIndex = 7;
            this.lblVinculo.Text = "Código de autorização do aplicativo";
            this.lblVinculo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMerchant
            // 
            this.lblMerchant.AutoSize = true;
            this.lblMerchant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMerchant.Font = new System.Drawing.Font("Microsoft PhagsPa", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblMerchant.Location = new System.Drawing.Point(3, 184);
            this.lblMerchant.Name = "lblMerchant";
            this.lblMerchant.Size = new System.Drawing.Size(478, 28);
            this.lblMerchant.TabIndex = 9;
            this.lblMerchant.Text = "ID da loja (Portal do Parceiro > Perfil > ID da loja)";
            this.lblMerchant.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNome
            // 
            this.lblNome.AutoSize = true;
            this.lblNome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNome.Font = new System.Drawing.Font("Microsoft PhagsPa", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblNome.Location = new System.Drawing.Point(3, 240);
            this.lblNome.Name = "lblNome";
            this.lblNome.Size = new System.Drawing.Size(478, 28);
            this.lblNome.TabIndex = 8;
            this.lblNome.Text = "Digite um nome para sua loja";
            this.lblNome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpLinkComplete
            // 
            this.tlpLinkComplete.ColumnCount = 1;
            this.tlpLinkComplete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLinkComplete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLinkComplete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLinkComplete.Controls.Add(this.tlpCompleteUrl, 0, 0);
            this.tlpLinkComplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLinkComplete.Location = new System.Drawing.Point(0, 100);
            this.tlpLinkComplete.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLinkComplete.Name = "tlpLinkComplete";
            this.tlpLinkComplete.RowCount = 1;
            this.tlpLinkComplete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLinkComplete.Size = new System.Drawing.Size(484, 28);
            this.tlpLinkComplete.TabIndex = 1;
            this.tlpLinkComplete.Visible = false;
            // 
            // tlpCompleteUrl
            // 
            this.tlpCompleteUrl.AutoSize = true;
            this.tlpCompleteUrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpCompleteUrl.ColumnCount = 2;
            this.tlpCompleteUrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tlpCompleteUrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCompleteUrl.Controls.Add(this.lblCompleteUrl, 0, 0);
            this.tlpCompleteUrl.Controls.Add(this.llblCompleteUrl, 1, 0);
            this.tlpCompleteUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCompleteUrl.Location = new System.Drawing.Point(0, 0);
            this.tlpCompleteUrl.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCompleteUrl.Name = "tlpCompleteUrl";
            this.tlpCompleteUrl.RowCount = 1;
            this.tlpCompleteUrl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCompleteUrl.Size = new System.Drawing.Size(484, 28);
            this.tlpCompleteUrl.TabIndex = 0;
            // 
            // lblCompleteUrl
            // 
            this.lblCompleteUrl.AutoSize = true;
            this.lblCompleteUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompleteUrl.Font = new System.Drawing.Font("Microsoft PhagsPa", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCompleteUrl.Location = new System.Drawing.Point(3, 0);
            this.lblCompleteUrl.Name = "lblCompleteUrl";
            this.lblCompleteUrl.Size = new System.Drawing.Size(98, 28);
            this.lblCompleteUrl.TabIndex = 1;
            this.lblCompleteUrl.Text = "Enviar código:";
            this.lblCompleteUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // llblCompleteUrl
            // 
            this.llblCompleteUrl.AutoSize = true;
            this.llblCompleteUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llblCompleteUrl.Font = new System.Drawing.Font("Microsoft PhagsPa", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.llblCompleteUrl.Location = new System.Drawing.Point(107, 0);
            this.llblCompleteUrl.Name = "llblCompleteUrl";
            this.llblCompleteUrl.Size = new System.Drawing.Size(1, 28);
            this.llblCompleteUrl.TabIndex = 0;
            this.llblCompleteUrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpLink
            // 
            this.tlpLink.ColumnCount = 1;
            this.tlpLink.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLink.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLink.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLink.Controls.Add(this.tlpUrl, 0, 0);
            this.tlpLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLink.Location = new System.Drawing.Point(0, 100);
            this.tlpLink.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLink.Name = "tlpLink";
            this.tlpLink.RowCount = 1;
            this.tlpLink.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLink.Size = new System.Drawing.Size(484, 1);
            this.tlpLink.TabIndex = 0;
            this.tlpLink.Visible = false;
            // 
            // tlpUrl
            // 
            this.tlpUrl.AutoSize = true;
            this.tlpUrl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpUrl.ColumnCount = 2;
            this.tlpUrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 79F));
            this.tlpUrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpUrl.Controls.Add(this.llblUrl, 1, 0);
            this.tlpUrl.Controls.Add(this.lblUrl, 0, 0);
            this.tlpUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpUrl.Location = new System.Drawing.Point(0, 0);
            this.tlpUrl.Margin = new System.Windows.Forms.Padding(0);
            this.tlpUrl.Name = "tlpUrl";
            this.tlpUrl.RowCount = 1;
            this.tlpUrl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpUrl.Size = new System.Drawing.Size(484, 1);
            this.tlpUrl.TabIndex = 0;
            // 
            // llblUrl
            // 
            this.llblUrl.AutoSize = true;
            this.llblUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llblUrl.Font = new System.Drawing.Font("Microsoft PhagsPa", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.llblUrl.Location = new System.Drawing.Point(82, 0);
            this.llblUrl.Name = "llblUrl";
            this.llblUrl.Size = new System.Drawing.Size(399, 1);
            this.llblUrl.TabIndex = 0;
            this.llblUrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUrl.Font = new System.Drawing.Font("Microsoft PhagsPa", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblUrl.Location = new System.Drawing.Point(3, 0);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(73, 1);
            this.lblUrl.TabIndex = 1;
            this.lblUrl.Text = "Abrir loja:";
            this.lblUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNome
            // 
            this.txtNome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtNome.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtNome.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtNome.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.txtNome.BorderFocusColor = System.Drawing.Color.FromArgb(255, 102, 0);
            this.txtNome.Font = new System.Drawing.Font("Microsoft PhagsPa", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtNome.Location = new System.Drawing.Point(20, 271);
            this.txtNome.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.txtNome.MaxLength = 100;
            this.txtNome.Name = "txtNome";
            this.txtNome.Padding = new System.Windows.Forms.Padding(7, 2, 7, 2);
            this.txtNome.PasswordChar = '\0';
            this.txtNome.SelectedText = "";
            this.txtNome.SelectionLength = 0;
            this.txtNome.SelectionStart = 0;
            this.txtNome.Size = new System.Drawing.Size(444, 22);
            this.txtNome.TabIndex = 3;
            this.txtNome.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNome.UnderlinedStyle = true;
            // 
            // txtMerchant
            // 
            this.txtMerchant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtMerchant.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.txtMerchant.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.txtMerchant.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.txtMerchant.BorderFocusColor = System.Drawing.Color.FromArgb(255, 102, 0);
            this.txtMerchant.Font = new System.Drawing.Font("Microsoft PhagsPa", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtMerchant.Location = new System.Drawing.Point(20, 215);
            this.txtMerchant.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.txtMerchant.Name = "txtMerchant";
            this.txtMerchant.Padding = new System.Windows.Forms.Padding(7, 2, 7, 2);
            this.txtMerchant.PasswordChar = '\0';
            this.txtMerchant.SelectedText = "";
            this.txtMerchant.SelectionLength = 0;
            this.txtMerchant.SelectionStart = 0;
            this.txtMerchant.Size = new System.Drawing.Size(444, 22);
            this.txtMerchant.TabIndex = 4;
            this.txtMerchant.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMerchant.UnderlinedStyle = true;
            // 
            // btnVincular
            // 
            this.btnVincular.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnVincular.BackColor = System.Drawing.Color.Green;
            this.btnVincular.BackgroundColor = System.Drawing.Color.Green;
            this.btnVincular.BorderColor = System.Drawing.Color.Green;
            this.btnVincular.BorderRadius = 14;
            this.btnVincular.BorderSize = 0;
            this.btnVincular.DisabledBackColor = System.Drawing.Color.FromArgb(153, 204, 153);
            this.btnVincular.DisabledBorderColor = System.Drawing.Color.FromArgb(153, 204, 153);
            this.btnVincular.DisabledImage = null;
            this.btnVincular.FlatAppearance.BorderSize = 0;
            this.btnVincular.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(25, 141, 25);
            this.btnVincular.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(38, 147, 38);
            this.btnVincular.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVincular.Font = new System.Drawing.Font("Microsoft PhagsPa", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnVincular.ForeColor = System.Drawing.Color.White;
            this.btnVincular.Image = null;
            this.btnVincular.Location = new System.Drawing.Point(167, 299);
            this.btnVincular.MouseDownBackColor = System.Drawing.Color.FromArgb(25, 141, 25);
            this.btnVincular.MouseDownBorderColor = System.Drawing.Color.FromArgb(25, 141, 25);
            this.btnVincular.MouseOverBackColor = System.Drawing.Color.FromArgb(38, 147, 38);
            this.btnVincular.MouseOverBorderColor = System.Drawing.Color.FromArgb(38, 147, 38);
            this.btnVincular.Name = "btnVincular";
            this.btnVincular.Size = new System.Drawing.Size(150, 50);
            this.btnVincular.TabIndex = 5;
            this.btnVincular.Text = "Vincular Loja";
            this.btnVincular.TextColor = System.Drawing.Color.White;
            this.btnVincular.UseVisualStyleBackColor = false;
            // 
            // AddIFoodDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(484, 396);
            this.Controls.Add(this.tlpLayout);
            this.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddIFoodDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Adicionar Loja";
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            this.tlpLinkComplete.ResumeLayout(false);
            this.tlpLinkComplete.PerformLayout();
            this.tlpCompleteUrl.ResumeLayout(false);
            this.tlpCompleteUrl.PerformLayout();
            this.tlpLink.ResumeLayout(false);
            this.tlpLink.PerformLayout();
            this.tlpUrl.ResumeLayout(false);
            this.tlpUrl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
