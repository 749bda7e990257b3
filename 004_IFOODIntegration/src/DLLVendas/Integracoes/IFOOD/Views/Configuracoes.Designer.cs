using IFOODIntegration.Presenters;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace IFOODIntegration.Views
{
    public class Configuracoes : UserControl, IConfiguracoesView
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblTitle;
        private TableLayoutPanel tlpConfiguracoes;
        private GroupBox gbSobre;
        private GroupBox gbGerais;
        private TableLayoutPanel tlpSobre;
        private Label lblSistema;
        private Label lblVersao;
        private Label lblEmpresa;
        private Label lblEndereco;
        private Label lblWA;
        private Label lblEmail;
        private TableLayoutPanel tlpWA;
        private TableLayoutPanel tlpEmail;
        private LinkLabel llblWA;
        private LinkLabel llblEmail;
        private Label lblTelefone;
        private TableLayoutPanel tlpGerais;
        private FlowLayoutPanel flpAutomatico;
        private RadioButton rdbAutoY;
        private RadioButton rdbAutoN;
        private FlowLayoutPanel flpNotificacoes;
        private RadioButton rdbNotY;
        private RadioButton rdbNotN;
        private System.Windows.Forms.Button btnSalvar;
        private Label lblAutomatico;
        private Label lblNotificacoes;
        private Label lblSenha;
        private Label lblUsuario;
        private TextBoxBorderless txtUsuario;
        private TextBoxBorderless txtSenha;
        private System.Windows.Forms.Button btnPlay;

        public Configuracoes(Action play)
        {
            this.InitializeComponent();
            lblVersao.Text += FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            flpNotificacoes.DataBindings.Add("Enabled", rdbAutoY, "Checked");
            new ConfiguracoesPresenter(this, play);
        }

        public bool Automatico { get => rdbAutoY.Checked; set => rdbAutoN.Checked = !(rdbAutoY.Checked = value); }
        public bool Notificacoes { get => rdbNotY.Checked; set => rdbNotN.Checked = !(rdbNotY.Checked = value); }
        public Action ResetConfigs { get; set; }
        public string Senha { get => txtSenha.Text; set => txtSenha.Text = value; }
        public Action<bool> ToggleTimerToken { get; set; }
        public string Usuario { get => txtUsuario.Text; set => txtUsuario.Text = value; }
        public event EventHandler AutomaticoCheckedChanged { add { rdbAutoY.CheckedChanged += value; } remove { rdbAutoY.CheckedChanged -= value; } }
        public event LinkLabelLinkClickedEventHandler GoToLinkClick { add { llblEmail.LinkClicked += value; llblWA.LinkClicked += value; } remove { llblEmail.LinkClicked -= value; llblWA.LinkClicked -= value; } }
        public event EventHandler PlayClick { add => btnPlay.Click += value; remove => btnPlay.Click -= value; }
        public event EventHandler SalvarClick { add => btnSalvar.Click += value; remove => btnSalvar.Click -= value; }
        protected override void Dispose(bool disposing)
        { if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing); }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.tlpConfiguracoes = new System.Windows.Forms.TableLayoutPanel();
            this.gbSobre = new System.Windows.Forms.GroupBox();
            this.tlpSobre = new System.Windows.Forms.TableLayoutPanel();
            this.lblTelefone = new System.Windows.Forms.Label();
            this.lblSistema = new System.Windows.Forms.Label();
            this.lblVersao = new System.Windows.Forms.Label();
            this.lblEmpresa = new System.Windows.Forms.Label();
            this.lblEndereco = new System.Windows.Forms.Label();
            this.tlpWA = new System.Windows.Forms.TableLayoutPanel();
            this.lblWA = new System.Windows.Forms.Label();
            this.llblWA = new System.Windows.Forms.LinkLabel();
            this.tlpEmail = new System.Windows.Forms.TableLayoutPanel();
            this.lblEmail = new System.Windows.Forms.Label();
            this.llblEmail = new System.Windows.Forms.LinkLabel();
            this.gbGerais = new System.Windows.Forms.GroupBox();
            this.tlpGerais = new System.Windows.Forms.TableLayoutPanel();
            this.lblSenha = new System.Windows.Forms.Label();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.flpAutomatico = new System.Windows.Forms.FlowLayoutPanel();
            this.rdbAutoY = new System.Windows.Forms.RadioButton();
            this.rdbAutoN = new System.Windows.Forms.RadioButton();
            this.flpNotificacoes = new System.Windows.Forms.FlowLayoutPanel();
            this.rdbNotY = new System.Windows.Forms.RadioButton();
            this.rdbNotN = new System.Windows.Forms.RadioButton();
            this.lblAutomatico = new System.Windows.Forms.Label();
            this.lblNotificacoes = new System.Windows.Forms.Label();
            this.txtUsuario = new IFOODIntegration.Views.TextBoxBorderless();
            this.txtSenha = new IFOODIntegration.Views.TextBoxBorderless();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.tlpConfiguracoes.SuspendLayout();
            this.gbSobre.SuspendLayout();
            this.tlpSobre.SuspendLayout();
            this.tlpWA.SuspendLayout();
            this.tlpEmail.SuspendLayout();
            this.gbGerais.SuspendLayout();
            this.tlpGerais.SuspendLayout();
            this.flpAutomatico.SuspendLayout();
            this.flpNotificacoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblTitle.Size = new System.Drawing.Size(984, 27);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "CONFIGURAÇÕES";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpConfiguracoes
            // 
            this.tlpConfiguracoes.ColumnCount = 2;
            this.tlpConfiguracoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConfiguracoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.tlpConfiguracoes.Controls.Add(this.gbSobre, 1, 0);
            this.tlpConfiguracoes.Controls.Add(this.gbGerais, 0, 0);
            this.tlpConfiguracoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpConfiguracoes.Location = new System.Drawing.Point(0, 27);
            this.tlpConfiguracoes.Name = "tlpConfiguracoes";
            this.tlpConfiguracoes.RowCount = 1;
            this.tlpConfiguracoes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConfiguracoes.Size = new System.Drawing.Size(984, 517);
            this.tlpConfiguracoes.TabIndex = 0;
            // 
            // gbSobre
            // 
            this.gbSobre.Controls.Add(this.tlpSobre);
            this.gbSobre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSobre.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSobre.ForeColor = System.Drawing.Color.DimGray;
            this.gbSobre.Location = new System.Drawing.Point(537, 3);
            this.gbSobre.Name = "gbSobre";
            this.gbSobre.Size = new System.Drawing.Size(444, 511);
            this.gbSobre.TabIndex = 1;
            this.gbSobre.TabStop = false;
            this.gbSobre.Text = "Sobre";
            // 
            // tlpSobre
            // 
            this.tlpSobre.ColumnCount = 1;
            this.tlpSobre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSobre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSobre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSobre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSobre.Controls.Add(this.lblTelefone, 0, 5);
            this.tlpSobre.Controls.Add(this.lblSistema, 0, 0);
            this.tlpSobre.Controls.Add(this.lblVersao, 0, 1);
            this.tlpSobre.Controls.Add(this.lblEmpresa, 0, 3);
            this.tlpSobre.Controls.Add(this.lblEndereco, 0, 4);
            this.tlpSobre.Controls.Add(this.tlpWA, 0, 6);
            this.tlpSobre.Controls.Add(this.tlpEmail, 0, 7);
            this.tlpSobre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSobre.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlpSobre.Location = new System.Drawing.Point(3, 18);
            this.tlpSobre.Name = "tlpSobre";
            this.tlpSobre.RowCount = 8;
            this.tlpSobre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpSobre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpSobre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSobre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpSobre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tlpSobre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpSobre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpSobre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpSobre.Size = new System.Drawing.Size(438, 490);
            this.tlpSobre.TabIndex = 0;
            // 
            // lblTelefone
            // 
            this.lblTelefone.AutoSize = true;
            this.lblTelefone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTelefone.Location = new System.Drawing.Point(3, 418);
            this.lblTelefone.Name = "lblTelefone";
            this.lblTelefone.Size = new System.Drawing.Size(432, 24);
            this.lblTelefone.TabIndex = 4;
            this.lblTelefone.Text = "Telefone: (00) 0000-0000";
            this.lblTelefone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSistema
            // 
            this.lblSistema.AutoSize = true;
            this.lblSistema.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSistema.Location = new System.Drawing.Point(3, 0);
            this.lblSistema.Name = "lblSistema";
            this.lblSistema.Size = new System.Drawing.Size(432, 24);
            this.lblSistema.TabIndex = 0;
            this.lblSistema.Text = "IFOOD para ElmeVex";
            this.lblSistema.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersao
            // 
            this.lblVersao.AutoSize = true;
            this.lblVersao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVersao.Location = new System.Drawing.Point(3, 24);
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(432, 24);
            this.lblVersao.TabIndex = 1;
            this.lblVersao.Text = "Versão ";
            this.lblVersao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEmpresa
            // 
            this.lblEmpresa.AutoSize = true;
            this.lblEmpresa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmpresa.Location = new System.Drawing.Point(3, 346);
            this.lblEmpresa.Name = "lblEmpresa";
            this.lblEmpresa.Size = new System.Drawing.Size(432, 24);
            this.lblEmpresa.TabIndex = 2;
            this.lblEmpresa.Text = "Empresa Exemplo";
            this.lblEmpresa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEndereco
            // 
            this.lblEndereco.AutoSize = true;
            this.lblEndereco.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEndereco.Location = new System.Drawing.Point(3, 370);
            this.lblEndereco.Name = "lblEndereco";
            this.lblEndereco.Size = new System.Drawing.Size(432, 48);
            this.lblEndereco.TabIndex = 3;
            this.lblEndereco.Text = "Rua Exemplo, 100, Sala 1\r\nCentro, Cidade - UF";
            this.lblEndereco.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpWA
            // 
            this.tlpWA.ColumnCount = 4;
            this.tlpWA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpWA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tlpWA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpWA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpWA.Controls.Add(this.lblWA, 1, 0);
            this.tlpWA.Controls.Add(this.llblWA, 2, 0);
            this.tlpWA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpWA.Location = new System.Drawing.Point(0, 442);
            this.tlpWA.Margin = new System.Windows.Forms.Padding(0);
            this.tlpWA.Name = "tlpWA";
            this.tlpWA.RowCount = 1;
            this.tlpWA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWA.Size = new System.Drawing.Size(438, 24);
            this.tlpWA.TabIndex = 5;
            // 
            // lblWA
            // 
            this.lblWA.AutoSize = true;
            this.lblWA.Location = new System.Drawing.Point(95, 0);
            this.lblWA.Name = "lblWA";
            this.lblWA.Size = new System.Drawing.Size(99, 24);
            this.lblWA.TabIndex = 1;
            this.lblWA.Text = "Whatsapp:";
            this.lblWA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // llblWA
            // 
            this.llblWA.AutoSize = true;
            this.llblWA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llblWA.Location = new System.Drawing.Point(200, 0);
            this.llblWA.Name = "llblWA";
            this.llblWA.Size = new System.Drawing.Size(143, 24);
            this.llblWA.TabIndex = 0;
            this.llblWA.TabStop = true;
            this.llblWA.Tag = "https://web.whatsapp.com/send?phone=5500000000000&text";
            this.llblWA.Text = "(00) 00000-0000";
            this.llblWA.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // tlpEmail
            // 
            this.tlpEmail.ColumnCount = 4;
            this.tlpEmail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpEmail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tlpEmail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpEmail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpEmail.Controls.Add(this.lblEmail, 1, 0);
            this.tlpEmail.Controls.Add(this.llblEmail, 2, 0);
            this.tlpEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpEmail.Location = new System.Drawing.Point(0, 466);
            this.tlpEmail.Margin = new System.Windows.Forms.Padding(0);
            this.tlpEmail.Name = "tlpEmail";
            this.tlpEmail.RowCount = 1;
            this.tlpEmail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpEmail.Size = new System.Drawing.Size(438, 24);
            this.tlpEmail.TabIndex = 6;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(52, 0);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(68, 24);
            this.lblEmail.TabIndex = 1;
            this.lblEmail.Text = "E-mail:";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // llblEmail
            // 
            this.llblEmail.AutoSize = true;
            this.llblEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llblEmail.Location = new System.Drawing.Point(126, 0);
            this.llblEmail.Name = "llblEmail";
            this.llblEmail.Size = new System.Drawing.Size(260, 24);
            this.llblEmail.TabIndex = 0;
            this.llblEmail.TabStop = true;
            this.llblEmail.Tag = "mailto:contato@empresa.example";
            this.llblEmail.Text = "contato@empresa.example";
            this.llblEmail.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // gbGerais
            // 
            this.gbGerais.Controls.Add(this.tlpGerais);
            this.gbGerais.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGerais.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.gbGerais.ForeColor = System.Drawing.Color.DimGray;
            this.gbGerais.Location = new System.Drawing.Point(3, 3);
            this.gbGerais.Name = "gbGerais";
            this.gbGerais.Size = new System.Drawing.Size(528, 511);
            this.gbGerais.TabIndex = 0;
            this.gbGerais.TabStop = false;
            this.gbGerais.Text = "Configurações Gerais";
            // 
            // tlpGerais
            // 
            this.tlpGerais.ColumnCount = 3;
            this.tlpGerais.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 142F));
            this.tlpGerais.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGerais.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGerais.Controls.Add(this.lblSenha, 0, 3);
            this.tlpGerais.Controls.Add(this.lblUsuario, 0, 2);
            this.tlpGerais.Controls.Add(this.flpAutomatico, 1, 0);
            this.tlpGerais.Controls.Add(this.flpNotificacoes, 1, 1);
            this.tlpGerais.Controls.Add(this.btnSalvar, 2, 5);
            this.tlpGerais.Controls.Add(this.lblAutomatico, 0, 0);
            this.tlpGerais.Controls.Add(this.lblNotificacoes, 0, 1);
            this.tlpGerais.Controls.Add(this.txtUsuario, 1, 2);
            this.tlpGerais.Controls.Add(this.txtSenha, 1, 3);
            this.tlpGerais.Controls.Add(this.btnPlay, 2, 1);
            this.tlpGerais.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGerais.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlpGerais.Location = new System.Drawing.Point(3, 18);
            this.tlpGerais.Name = "tlpGerais";
            this.tlpGerais.RowCount = 6;
            this.tlpGerais.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpGerais.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpGerais.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpGerais.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpGerais.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGerais.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tlpGerais.Size = new System.Drawing.Size(522, 490);
            this.tlpGerais.TabIndex = 0;
            // 
            // lblSenha
            // 
            this.lblSenha.AutoSize = true;
            this.lblSenha.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSenha.Location = new System.Drawing.Point(3, 82);
            this.lblSenha.Name = "lblSenha";
            this.lblSenha.Size = new System.Drawing.Size(136, 30);
            this.lblSenha.TabIndex = 7;
            this.lblSenha.Text = "Senha";
            this.lblSenha.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUsuario.Location = new System.Drawing.Point(3, 52);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(136, 30);
            this.lblUsuario.TabIndex = 6;
            this.lblUsuario.Text = "Usuário";
            this.lblUsuario.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpAutomatico
            // 
            this.flpAutomatico.Controls.Add(this.rdbAutoY);
            this.flpAutomatico.Controls.Add(this.rdbAutoN);
            this.flpAutomatico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpAutomatico.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flpAutomatico.Location = new System.Drawing.Point(142, 0);
            this.flpAutomatico.Margin = new System.Windows.Forms.Padding(0);
            this.flpAutomatico.Name = "flpAutomatico";
            this.flpAutomatico.Size = new System.Drawing.Size(190, 26);
            this.flpAutomatico.TabIndex = 0;
            this.flpAutomatico.WrapContents = false;
            // 
            // rdbAutoY
            // 
            this.rdbAutoY.AutoSize = true;
            this.rdbAutoY.Location = new System.Drawing.Point(3, 3);
            this.rdbAutoY.Name = "rdbAutoY";
            this.rdbAutoY.Size = new System.Drawing.Size(52, 20);
            this.rdbAutoY.TabIndex = 0;
            this.rdbAutoY.TabStop = true;
            this.rdbAutoY.Text = "SIM";
            this.rdbAutoY.UseVisualStyleBackColor = true;
            // 
            // rdbAutoN
            // 
            this.rdbAutoN.AutoSize = true;
            this.rdbAutoN.Location = new System.Drawing.Point(61, 3);
            this.rdbAutoN.Name = "rdbAutoN";
            this.rdbAutoN.Size = new System.Drawing.Size(58, 20);
            this.rdbAutoN.TabIndex = 1;
            this.rdbAutoN.TabStop = true;
            this.rdbAutoN.Text = "NÃO";
            this.rdbAutoN.UseVisualStyleBackColor = true;
            // 
            // flpNotificacoes
            // 
            this.flpNotificacoes.Controls.Add(this.rdbNotY);
            this.flpNotificacoes.Controls.Add(this.rdbNotN);
            this.flpNotificacoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpNotificacoes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flpNotificacoes.Location = new System.Drawing.Point(142, 26);
            this.flpNotificacoes.Margin = new System.Windows.Forms.Padding(0);
            this.flpNotificacoes.Name = "flpNotificacoes";
            this.flpNotificacoes.Size = new System.Drawing.Size(190, 26);
            this.flpNotificacoes.TabIndex = 1;
            this.flpNotificacoes.WrapContents = false;
            // 
            // rdbNotY
            // 
            this.rdbNotY.AutoSize = true;
            this.rdbNotY.Location = new System.Drawing.Point(3, 3);
            this.rdbNotY.Name = "rdbNotY";
            this.rdbNotY.Size = new System.Drawing.Size(52, 20);
            this.rdbNotY.TabIndex = 0;
            this.rdbNotY.TabStop = true;
            this.rdbNotY.Text = "SIM";
            this.rdbNotY.UseVisualStyleBackColor = true;
            // 
            // rdbNotN
            // 
            this.rdbNotN.AutoSize = true;
            this.rdbNotN.Location = new System.Drawing.Point(61, 3);
            this.rdbNotN.Name = "rdbNotN";
            this.rdbNotN.Size = new System.Drawing.Size(58, 20);
            this.rdbNotN.TabIndex = 1;
            this.rdbNotN.TabStop = true;
            this.rdbNotN.Text = "NÃO";
            this.rdbNotN.UseVisualStyleBackColor = true;
            // 
            // lblAutomatico
            // 
            this.lblAutomatico.AutoSize = true;
            this.lblAutomatico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAutomatico.Location = new System.Drawing.Point(3, 0);
            this.lblAutomatico.Name = "lblAutomatico";
            this.lblAutomatico.Size = new System.Drawing.Size(136, 26);
            this.lblAutomatico.TabIndex = 4;
            this.lblAutomatico.Text = "Pedidos Automáticos";
            this.lblAutomatico.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNotificacoes
            // 
            this.lblNotificacoes.AutoSize = true;
            this.lblNotificacoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotificacoes.Location = new System.Drawing.Point(3, 26);
            this.lblNotificacoes.Name = "lblNotificacoes";
            this.lblNotificacoes.Size = new System.Drawing.Size(136, 26);
            this.lblNotificacoes.TabIndex = 5;
            this.lblNotificacoes.Text = "Notificações";
            this.lblNotificacoes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtUsuario
            // 
            this.txtUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsuario.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtUsuario.Location = new System.Drawing.Point(145, 55);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(184, 24);
            this.txtUsuario.TabIndex = 8;
            // 
            // txtSenha
            // 
            this.txtSenha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSenha.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtSenha.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtSenha.Location = new System.Drawing.Point(145, 85);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.Size = new System.Drawing.Size(184, 24);
            this.txtSenha.TabIndex = 9;
            this.txtSenha.UseSystemPasswordChar = true;
            // 
            // btnPlay
            // 
            this.btnPlay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPlay.Image = global::IFOODIntegration.Properties.Resources.play;
            this.btnPlay.Location = new System.Drawing.Point(332, 26);
            this.btnPlay.Margin = new System.Windows.Forms.Padding(0);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(50, 26);
            this.btnPlay.TabIndex = 10;
            this.btnPlay.UseVisualStyleBackColor = true;
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = System.Drawing.Color.Green;
            this.btnSalvar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSalvar.FlatAppearance.BorderSize = 0;
            this.btnSalvar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalvar.Font = new System.Drawing.Font("Microsoft PhagsPa", 12F, System.Drawing.FontStyle.Bold);
            this.btnSalvar.ForeColor = System.Drawing.Color.White;
            this.btnSalvar.Image = global::IFOODIntegration.Properties.Resources.save_35;
            this.btnSalvar.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSalvar.Location = new System.Drawing.Point(335, 422);
            this.btnSalvar.MaximumSize = new System.Drawing.Size(184, 65);
            this.btnSalvar.MinimumSize = new System.Drawing.Size(184, 65);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(184, 65);
            this.btnSalvar.TabIndex = 3;
            this.btnSalvar.Text = "Salvar\r\nConfigurações";
            this.btnSalvar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSalvar.UseVisualStyleBackColor = false;
            //
            // Configuracoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tlpConfiguracoes);
            this.Controls.Add(this.lblTitle);
            this.Name = "Configuracoes";
            this.Size = new System.Drawing.Size(984, 544);
            this.tlpConfiguracoes.ResumeLayout(false);
            this.gbSobre.ResumeLayout(false);
            this.tlpSobre.ResumeLayout(false);
            this.tlpSobre.PerformLayout();
            this.tlpWA.ResumeLayout(false);
            this.tlpWA.PerformLayout();
            this.tlpEmail.ResumeLayout(false);
            this.tlpEmail.PerformLayout();
            this.gbGerais.ResumeLayout(false);
            this.tlpGerais.ResumeLayout(false);
            this.tlpGerais.PerformLayout();
            this.flpAutomatico.ResumeLayout(false);
            this.flpAutomatico.PerformLayout();
            this.flpNotificacoes.ResumeLayout(false);
            this.flpNotificacoes.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
