using System;
using System.Windows.Forms;
using RaldeRa;

namespace PelriRa.Views
{
	partial class ConfiguracoesForm : Form, IConfiguracoesFormView
	{
		/// <summary> 
		/// Variável de designer necessária.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		TableLayoutPanel tlpLayout;
		TableLayoutPanel tlpOpcoes;
		SwitchButton sbtnAutomatico;
		SwitchButton sbtnNotificacoes;
		RoundedButton btnSalvar;
		Label lblAutomatico;
		Label lblNotificacoes;
		Panel pOpcoes;
		Label lblOpcoes;
		TableLayoutPanel tlpIfood;
		Label lblIfood;
		RoundedButton btnAddIFood;
		TableLayoutPanel tlpNotificacoes;
		Button btnPlay;
		RoundedButton btnTesteBanco;
		TableLayoutPanel tlpTesteBanco;
		Label lblIpBanco;

		ActionGridView agvRemover;
		DataGridViewTextBoxColumn dgvTxtColNome;
		DataGridViewImageColumn dgvImgColRemover;

		/// <summary> 
		/// Limpar os recursos que estão sendo usados.
		/// </summary>
		/// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Código gerado pelo Windows Form Designer

		/// <summary>
		/// Método necessário para suporte do Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			tlpLayout = new System.Windows.Forms.TableLayoutPanel();
			pOpcoes = new System.Windows.Forms.Panel();
			tlpOpcoes = new System.Windows.Forms.TableLayoutPanel();
			tlpTesteBanco = new System.Windows.Forms.TableLayoutPanel();
			lblIpBanco = new System.Windows.Forms.Label();
			btnTesteBanco = new RaldeRa.RoundedButton();
			sbtnAutomatico = new RaldeRa.SwitchButton();
			lblAutomatico = new System.Windows.Forms.Label();
			sbtnNotificacoes = new RaldeRa.SwitchButton();
			tlpNotificacoes = new System.Windows.Forms.TableLayoutPanel();
			btnPlay = new System.Windows.Forms.Button();
			lblNotificacoes = new System.Windows.Forms.Label();
			tlpIfood = new System.Windows.Forms.TableLayoutPanel();
			agvRemover = new RaldeRa.ActionGridView();
			dgvTxtColNome = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dgvImgColRemover = new System.Windows.Forms.DataGridViewImageColumn();
			lblIfood = new System.Windows.Forms.Label();
			btnAddIFood = new RaldeRa.RoundedButton();
			btnSalvar = new RaldeRa.RoundedButton();
			lblOpcoes = new System.Windows.Forms.Label();
			tlpLayout.SuspendLayout();
			pOpcoes.SuspendLayout();
			tlpOpcoes.SuspendLayout();
			tlpTesteBanco.SuspendLayout();
			tlpNotificacoes.SuspendLayout();
			tlpIfood.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)agvRemover).BeginInit();
			SuspendLayout();
			//
			// tlpLayout
			//
			tlpLayout.ColumnCount = 1;
			tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			tlpLayout.Controls.Add(pOpcoes, 0, 0);
			tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			tlpLayout.Location = new System.Drawing.Point(0, 0);
			tlpLayout.Name = "tlpLayout";
			tlpLayout.RowCount = 1;
			tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tlpLayout.Size = new System.Drawing.Size(927, 464);
			tlpLayout.TabIndex = 0;
			//
			// pOpcoes
			//
			pOpcoes.BackColor = System.Drawing.Color.FromArgb(93, 38, 38);
			pOpcoes.Controls.Add(tlpOpcoes);
			pOpcoes.Controls.Add(lblOpcoes);
			pOpcoes.Dock = System.Windows.Forms.DockStyle.Fill;
			pOpcoes.Location = new System.Drawing.Point(0, 0);
			pOpcoes.Margin = new System.Windows.Forms.Padding(0);
			pOpcoes.Name = "pOpcoes";
			pOpcoes.Padding = new System.Windows.Forms.Padding(2);
			pOpcoes.Size = new System.Drawing.Size(927, 464);
			pOpcoes.TabIndex = 0;
			//
			// tlpOpcoes
			//
			tlpOpcoes.BackColor = System.Drawing.SystemColors.Window;
			tlpOpcoes.ColumnCount = 2;
			tlpOpcoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
			tlpOpcoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tlpOpcoes.Controls.Add(tlpTesteBanco, 1, 0);
			tlpOpcoes.Controls.Add(sbtnAutomatico, 0, 1);
			tlpOpcoes.Controls.Add(lblAutomatico, 1, 1);
			tlpOpcoes.Controls.Add(sbtnNotificacoes, 0, 2);
			tlpOpcoes.Controls.Add(tlpNotificacoes, 1, 2);
			tlpOpcoes.Controls.Add(tlpIfood, 0, 3);
			tlpOpcoes.Controls.Add(btnSalvar, 0, 4);
			tlpOpcoes.Dock = System.Windows.Forms.DockStyle.Fill;
			tlpOpcoes.Font = new System.Drawing.Font("Microsoft PhagsPa", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			tlpOpcoes.ForeColor = System.Drawing.Color.DimGray;
			tlpOpcoes.Location = new System.Drawing.Point(2, 58);
			tlpOpcoes.Name = "tlpOpcoes";
			tlpOpcoes.RowCount = 5;
			tlpOpcoes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
			tlpOpcoes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			tlpOpcoes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			tlpOpcoes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tlpOpcoes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
			tlpOpcoes.Size = new System.Drawing.Size(923, 404);
			tlpOpcoes.TabIndex = 0;
			//
			// tlpTesteBanco
			//
			tlpTesteBanco.ColumnCount = 4;
			tlpTesteBanco.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			tlpTesteBanco.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tlpTesteBanco.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 349F));
			tlpTesteBanco.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tlpTesteBanco.Controls.Add(lblIpBanco, 0, 0);
			tlpTesteBanco.Controls.Add(btnTesteBanco, 2, 0);
			tlpTesteBanco.Dock = System.Windows.Forms.DockStyle.Fill;
			tlpTesteBanco.Location = new System.Drawing.Point(51, 0);
			tlpTesteBanco.Margin = new System.Windows.Forms.Padding(0);
			tlpTesteBanco.Name = "tlpTesteBanco";
			tlpTesteBanco.RowCount = 1;
			tlpTesteBanco.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tlpTesteBanco.Size = new System.Drawing.Size(872, 39);
			tlpTesteBanco.TabIndex = 3;
			//
			// lblIpBanco
			//
			lblIpBanco.AutoSize = true;
			lblIpBanco.Dock = System.Windows.Forms.DockStyle.Fill;
			lblIpBanco.Location = new System.Drawing.Point(3, 0);
			lblIpBanco.Name = "lblIpBanco";
			lblIpBanco.Size = new System.Drawing.Size(194, 39);
			lblIpBanco.TabIndex = 1;
			lblIpBanco.Text = "Ip integração: ";
			lblIpBanco.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// btnTesteBanco
			//
			btnTesteBanco.BackColor = System.Drawing.Color.Gold;
			btnTesteBanco.BackgroundColor = System.Drawing.Color.Gold;
			btnTesteBanco.BorderColor = System.Drawing.Color.Gold;
			btnTesteBanco.BorderRadius = 14;
			btnTesteBanco.BorderSize = 0;
			btnTesteBanco.DisabledBackColor = System.Drawing.Color.FromArgb(255, 239, 156);
			btnTesteBanco.DisabledBorderColor = System.Drawing.Color.FromArgb(255, 239, 156);
			btnTesteBanco.DisabledImage = null;
			btnTesteBanco.Dock = System.Windows.Forms.DockStyle.Fill;
			btnTesteBanco.FlatAppearance.BorderSize = 0;
			btnTesteBanco.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 219, 25);
			btnTesteBanco.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 221, 38);
			btnTesteBanco.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnTesteBanco.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			btnTesteBanco.ForeColor = System.Drawing.Color.Black;
			btnTesteBanco.Image = null;
			btnTesteBanco.Location = new System.Drawing.Point(364, 3);
			btnTesteBanco.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 219, 25);
			btnTesteBanco.MouseDownBorderColor = System.Drawing.Color.FromArgb(255, 219, 25);
			btnTesteBanco.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 221, 38);
			btnTesteBanco.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 221, 38);
			btnTesteBanco.Name = "btnTesteBanco";
			btnTesteBanco.Size = new System.Drawing.Size(343, 33);
			btnTesteBanco.TabIndex = 0;
			btnTesteBanco.Text = "Testar integração com banco de dados";
			btnTesteBanco.TextColor = System.Drawing.Color.Black;
			btnTesteBanco.UseVisualStyleBackColor = false;
			//
			// sbtnAutomatico
			//
			sbtnAutomatico.AutoSize = true;
			sbtnAutomatico.Dock = System.Windows.Forms.DockStyle.Fill;
			sbtnAutomatico.Location = new System.Drawing.Point(3, 42);
			sbtnAutomatico.MinimumSize = new System.Drawing.Size(45, 22);
			sbtnAutomatico.Name = "sbtnAutomatico";
			sbtnAutomatico.OffBackColor = System.Drawing.Color.FromArgb(102, 128, 128, 128);
			sbtnAutomatico.OffSwitchColor = System.Drawing.Color.Gray;
			sbtnAutomatico.OnBackColor = System.Drawing.Color.FromArgb(102, 255, 102, 0);
			sbtnAutomatico.OnSwitchColor = System.Drawing.Color.FromArgb(255, 102, 0);
			sbtnAutomatico.Size = new System.Drawing.Size(45, 22);
			sbtnAutomatico.TabIndex = 0;
			sbtnAutomatico.UseVisualStyleBackColor = true;
			//
			// lblAutomatico
			//
			lblAutomatico.AutoSize = true;
			lblAutomatico.Dock = System.Windows.Forms.DockStyle.Fill;
			lblAutomatico.Location = new System.Drawing.Point(54, 39);
			lblAutomatico.Name = "lblAutomatico";
			lblAutomatico.Size = new System.Drawing.Size(866, 28);
			lblAutomatico.TabIndex = 4;
			lblAutomatico.Text = "Aceitar pedidos automaticamente";
			lblAutomatico.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// sbtnNotificacoes
			//
			sbtnNotificacoes.AutoSize = true;
			sbtnNotificacoes.Dock = System.Windows.Forms.DockStyle.Fill;
			sbtnNotificacoes.Location = new System.Drawing.Point(3, 70);
			sbtnNotificacoes.MinimumSize = new System.Drawing.Size(45, 22);
			sbtnNotificacoes.Name = "sbtnNotificacoes";
			sbtnNotificacoes.OffBackColor = System.Drawing.Color.FromArgb(102, 128, 128, 128);
			sbtnNotificacoes.OffSwitchColor = System.Drawing.Color.Gray;
			sbtnNotificacoes.OnBackColor = System.Drawing.Color.FromArgb(102, 255, 102, 0);
			sbtnNotificacoes.OnSwitchColor = System.Drawing.Color.FromArgb(255, 102, 0);
			sbtnNotificacoes.Size = new System.Drawing.Size(45, 22);
			sbtnNotificacoes.TabIndex = 1;
			sbtnNotificacoes.UseVisualStyleBackColor = true;
			//
			// tlpNotificacoes
			//
			tlpNotificacoes.ColumnCount = 2;
			tlpNotificacoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 348F));
			tlpNotificacoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tlpNotificacoes.Controls.Add(btnPlay, 1, 0);
			tlpNotificacoes.Controls.Add(lblNotificacoes, 0, 0);
			tlpNotificacoes.Dock = System.Windows.Forms.DockStyle.Fill;
			tlpNotificacoes.Location = new System.Drawing.Point(51, 67);
			tlpNotificacoes.Margin = new System.Windows.Forms.Padding(0);
			tlpNotificacoes.Name = "tlpNotificacoes";
			tlpNotificacoes.RowCount = 1;
			tlpNotificacoes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tlpNotificacoes.Size = new System.Drawing.Size(872, 28);
			tlpNotificacoes.TabIndex = 5;
			//
			// btnPlay
			//
			btnPlay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnPlay.Image = global::PelriRa.Properties.Resources.Play;
			btnPlay.Location = new System.Drawing.Point(348, 0);
			btnPlay.Margin = new System.Windows.Forms.Padding(0);
			btnPlay.Name = "btnPlay";
			btnPlay.Size = new System.Drawing.Size(41, 28);
			btnPlay.TabIndex = 0;
			btnPlay.UseVisualStyleBackColor = true;
			//
			// lblNotificacoes
			//
			lblNotificacoes.AutoSize = true;
			lblNotificacoes.Dock = System.Windows.Forms.DockStyle.Fill;
			lblNotificacoes.Location = new System.Drawing.Point(3, 0);
			lblNotificacoes.Name = "lblNotificacoes";
			lblNotificacoes.Size = new System.Drawing.Size(342, 28);
			lblNotificacoes.TabIndex = 1;
			lblNotificacoes.Text = "Notificações de pedidos no relógio do Windows";
			lblNotificacoes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// tlpIfood
			//
			tlpIfood.ColumnCount = 3;
			tlpOpcoes.SetColumnSpan(tlpIfood, 2);
			tlpIfood.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
			tlpIfood.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tlpIfood.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			tlpIfood.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			tlpIfood.Controls.Add(agvRemover, 0, 1);
			tlpIfood.Controls.Add(lblIfood, 0, 0);
			tlpIfood.Controls.Add(btnAddIFood, 2, 0);
			tlpIfood.Dock = System.Windows.Forms.DockStyle.Fill;
			tlpIfood.Location = new System.Drawing.Point(3, 98);
			tlpIfood.Name = "tlpIfood";
			tlpIfood.RowCount = 2;
			tlpIfood.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
			tlpIfood.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tlpIfood.Size = new System.Drawing.Size(917, 247);
			tlpIfood.TabIndex = 2;
			//
			// agvRemover
			//
			agvRemover.ActionStartIndex = 1;
			agvRemover.AllowUserToAddRows = false;
			agvRemover.AllowUserToDeleteRows = false;
			agvRemover.AllowUserToResizeColumns = false;
			agvRemover.AllowUserToResizeRows = false;
			agvRemover.AlternativeCursor = System.Windows.Forms.Cursors.Hand;
			agvRemover.BorderStyle = System.Windows.Forms.BorderStyle.None;
			agvRemover.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			agvRemover.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			agvRemover.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			agvRemover.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgvTxtColNome, dgvImgColRemover });
			tlpIfood.SetColumnSpan(agvRemover, 3);
			agvRemover.Dock = System.Windows.Forms.DockStyle.Fill;
			agvRemover.Location = new System.Drawing.Point(0, 56);
			agvRemover.Margin = new System.Windows.Forms.Padding(0);
			agvRemover.MultiSelect = false;
			agvRemover.Name = "agvRemover";
			agvRemover.ReadOnly = true;
			agvRemover.RowHeadersVisible = false;
			agvRemover.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			agvRemover.Size = new System.Drawing.Size(917, 191);
			agvRemover.TabIndex = 3;
			//
			// dgvTxtColNome
			//
			dgvTxtColNome.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dgvTxtColNome.DataPropertyName = "Nome";
			dgvTxtColNome.HeaderText = "Loja";
			dgvTxtColNome.Name = "dgvTxtColNome";
			dgvTxtColNome.ReadOnly = true;
			//
			// dgvImgColRemover
			//
			dgvImgColRemover.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			dgvImgColRemover.HeaderText = "Remover";
			this.dgvImgColRemover.Image = global::PelriRa.Properties.Resources.CancelRed;
			dgvImgColRemover.Name = "dgvImgColRemover";
			dgvImgColRemover.ReadOnly = true;
			dgvImgColRemover.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			dgvImgColRemover.Width = 78;
			//
			// lblIfood
			//
			lblIfood.AutoSize = true;
			lblIfood.Dock = System.Windows.Forms.DockStyle.Fill;
			lblIfood.Location = new System.Drawing.Point(3, 0);
			lblIfood.Name = "lblIfood";
			lblIfood.Size = new System.Drawing.Size(169, 56);
			lblIfood.TabIndex = 3;
			lblIfood.Text = "Lojas cadastradas:";
			lblIfood.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			//
			// btnAddIFood
			//
			btnAddIFood.BackColor = System.Drawing.Color.Green;
			btnAddIFood.BackgroundColor = System.Drawing.Color.Green;
			btnAddIFood.BorderColor = System.Drawing.Color.Green;
			btnAddIFood.BorderRadius = 14;
			btnAddIFood.BorderSize = 0;
			btnAddIFood.DisabledBackColor = System.Drawing.Color.FromArgb(153, 204, 153);
			btnAddIFood.DisabledBorderColor = System.Drawing.Color.FromArgb(153, 204, 153);
			btnAddIFood.DisabledImage = null;
			btnAddIFood.Dock = System.Windows.Forms.DockStyle.Fill;
			btnAddIFood.FlatAppearance.BorderSize = 0;
			btnAddIFood.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(25, 141, 25);
			btnAddIFood.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(38, 147, 38);
			btnAddIFood.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnAddIFood.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			btnAddIFood.ForeColor = System.Drawing.Color.White;
			btnAddIFood.Image = global::PelriRa.Properties.Resources.CheckedWhite;
			btnAddIFood.Location = new System.Drawing.Point(720, 3);
			btnAddIFood.MouseDownBackColor = System.Drawing.Color.FromArgb(25, 141, 25);
			btnAddIFood.MouseDownBorderColor = System.Drawing.Color.FromArgb(25, 141, 25);
			btnAddIFood.MouseOverBackColor = System.Drawing.Color.FromArgb(38, 147, 38);
			btnAddIFood.MouseOverBorderColor = System.Drawing.Color.FromArgb(38, 147, 38);
			btnAddIFood.Name = "btnAddIFood";
			btnAddIFood.Size = new System.Drawing.Size(194, 50);
			btnAddIFood.TabIndex = 0;
			btnAddIFood.Text = "Adicionar Lojas";
			btnAddIFood.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			btnAddIFood.TextColor = System.Drawing.Color.White;
			btnAddIFood.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			btnAddIFood.UseVisualStyleBackColor = false;
			//
			// btnSalvar
			//
			btnSalvar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnSalvar.BackColor = System.Drawing.Color.Green;
			btnSalvar.BackgroundColor = System.Drawing.Color.Green;
			btnSalvar.BorderColor = System.Drawing.Color.Green;
			btnSalvar.BorderRadius = 14;
			btnSalvar.BorderSize = 0;
			tlpOpcoes.SetColumnSpan(btnSalvar, 2);
			btnSalvar.DisabledBackColor = System.Drawing.Color.FromArgb(153, 204, 153);
			btnSalvar.DisabledBorderColor = System.Drawing.Color.FromArgb(153, 204, 153);
			btnSalvar.DisabledImage = null;
			btnSalvar.FlatAppearance.BorderSize = 0;
			btnSalvar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(25, 141, 25);
			btnSalvar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(38, 147, 38);
			btnSalvar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnSalvar.ForeColor = System.Drawing.Color.White;
			btnSalvar.Image = global::PelriRa.Properties.Resources.Save;
			btnSalvar.Location = new System.Drawing.Point(668, 351);
			btnSalvar.MouseDownBackColor = System.Drawing.Color.FromArgb(25, 141, 25);
			btnSalvar.MouseDownBorderColor = System.Drawing.Color.FromArgb(25, 141, 25);
			btnSalvar.MouseOverBackColor = System.Drawing.Color.FromArgb(38, 147, 38);
			btnSalvar.MouseOverBorderColor = System.Drawing.Color.FromArgb(38, 147, 38);
			btnSalvar.Name = "btnSalvar";
			btnSalvar.Size = new System.Drawing.Size(252, 50);
			btnSalvar.TabIndex = 6;
			btnSalvar.Text = "Salvar Configurações";
			btnSalvar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			btnSalvar.TextColor = System.Drawing.Color.White;
			btnSalvar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			btnSalvar.UseVisualStyleBackColor = false;
			//
			// lblOpcoes
			//
			lblOpcoes.Dock = System.Windows.Forms.DockStyle.Top;
			lblOpcoes.Font = new System.Drawing.Font("Microsoft PhagsPa", 19F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			lblOpcoes.ForeColor = System.Drawing.Color.White;
			lblOpcoes.Location = new System.Drawing.Point(2, 2);
			lblOpcoes.Name = "lblOpcoes";
			lblOpcoes.Size = new System.Drawing.Size(923, 56);
			lblOpcoes.TabIndex = 1;
			lblOpcoes.Text = "Configurações Gerais";
			lblOpcoes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// ConfiguracoesForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.SystemColors.Window;
			ClientSize = new System.Drawing.Size(927, 464);
			Controls.Add(tlpLayout);
			Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			Name = "ConfiguracoesForm";
			Text = "Configurações";
			tlpLayout.ResumeLayout(false);
			pOpcoes.ResumeLayout(false);
			tlpOpcoes.ResumeLayout(false);
			tlpOpcoes.PerformLayout();
			tlpTesteBanco.ResumeLayout(false);
			tlpTesteBanco.PerformLayout();
			tlpNotificacoes.ResumeLayout(false);
			tlpNotificacoes.PerformLayout();
			tlpIfood.ResumeLayout(false);
			tlpIfood.PerformLayout();
			((System.ComponentModel.ISupportInitialize)agvRemover).EndInit();
			ResumeLayout(false);
		}
		#endregion

		Control IConfiguracoesFormView.Parent { get => Parent; set => Parent = value; }
		event EventHandler IConfiguracoesFormView.Load { add => Load += value; remove => Load -= value; }
	}
}
