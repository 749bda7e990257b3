namespace PelriRa.Views
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pMenu = new System.Windows.Forms.Panel();
            this.btnSair = new RaldeRa.RoundedButton();
            this.pClock = new System.Windows.Forms.Panel();
            this.lblClock = new System.Windows.Forms.Label();
            this.pClockMargin = new System.Windows.Forms.Panel();
            this.btnSobre = new RaldeRa.RoundedButton();
            this.btnSupport = new RaldeRa.RoundedButton();
            this.btnConfigs = new RaldeRa.RoundedButton();
            this.btnPausar = new RaldeRa.RoundedButton();
            this.btnHome = new RaldeRa.RoundedButton();
            this.pSpace = new System.Windows.Forms.Panel();
            this.btnToggleMenu = new RaldeRa.RoundedButton();
            this.pConteudo = new System.Windows.Forms.Panel();
            this.flpFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.lblLogGeral = new System.Windows.Forms.Label();
            this.pLayout = new System.Windows.Forms.Panel();
            this.btnFecharMenu = new System.Windows.Forms.Button();
            this.niOpcoes = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsNIMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSair = new System.Windows.Forms.ToolStripMenuItem();
            this.tStatus = new System.Windows.Forms.Timer(this.components);
            this.pMenu.SuspendLayout();
            this.pClock.SuspendLayout();
            this.flpFooter.SuspendLayout();
            this.pLayout.SuspendLayout();
            this.cmsNIMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pMenu
            // 
            this.pMenu.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.pMenu.Controls.Add(this.pClock);
            this.pMenu.Controls.Add(this.btnSair);
            this.pMenu.Controls.Add(this.btnSobre);
            this.pMenu.Controls.Add(this.btnSupport);
            this.pMenu.Controls.Add(this.btnConfigs);
            this.pMenu.Controls.Add(this.btnPausar);
            this.pMenu.Controls.Add(this.btnHome);
            this.pMenu.Controls.Add(this.pSpace);
            this.pMenu.Controls.Add(this.btnToggleMenu);
            this.pMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pMenu.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.pMenu.ForeColor = System.Drawing.Color.White;
            this.pMenu.Location = new System.Drawing.Point(0, 0);
            this.pMenu.MaximumSize = new System.Drawing.Size(220, 0);
            this.pMenu.MinimumSize = new System.Drawing.Size(65, 0);
            this.pMenu.Name = "pMenu";
            this.pMenu.Size = new System.Drawing.Size(220, 537);
            this.pMenu.TabIndex = 1;
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnSair.BackgroundColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnSair.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnSair.BorderRadius = 0;
            this.btnSair.BorderSize = 0;
            this.btnSair.DisabledBackColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnSair.DisabledBorderColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnSair.DisabledImage = null;
            this.btnSair.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSair.FlatAppearance.BorderSize = 0;
            this.btnSair.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnSair.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.ForeColor = System.Drawing.Color.White;
            this.btnSair.Image = global::PelriRa.Properties.Resources.Shutdown;
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.Location = new System.Drawing.Point(0, 298);
            this.btnSair.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnSair.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnSair.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnSair.MouseDownBorderColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnSair.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnSair.MouseOverBorderColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnSair.Name = "btnSair";
            this.btnSair.Padding = new System.Windows.Forms.Padding(14, 0, 80, 0);
            this.btnSair.Size = new System.Drawing.Size(220, 40);
            this.btnSair.TabIndex = 6;
            this.btnSair.Text = "        Sair";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.TextColor = System.Drawing.Color.White;
            this.btnSair.UseVisualStyleBackColor = false;
            // 
            // pClock
            // 
            this.pClock.Controls.Add(this.lblClock);
            this.pClock.Controls.Add(this.pClockMargin);
            this.pClock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pClock.Location = new System.Drawing.Point(0, 502);
            this.pClock.Name = "pClock";
            this.pClock.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.pClock.Size = new System.Drawing.Size(220, 35);
            this.pClock.TabIndex = 7;
            // 
            // lblClock
            // 
            this.lblClock.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.lblClock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblClock.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.lblClock.ForeColor = System.Drawing.Color.White;
            this.lblClock.Location = new System.Drawing.Point(3, 1);
            this.lblClock.MaximumSize = new System.Drawing.Size(214, 34);
            this.lblClock.MinimumSize = new System.Drawing.Size(59, 34);
            this.lblClock.Name = "lblClock";
            this.lblClock.Size = new System.Drawing.Size(214, 34);
            this.lblClock.TabIndex = 1;
            this.lblClock.Text = "23:59:59";
            this.lblClock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pClockMargin
            // 
            this.pClockMargin.BackColor = System.Drawing.Color.White;
            this.pClockMargin.Dock = System.Windows.Forms.DockStyle.Top;
            this.pClockMargin.Location = new System.Drawing.Point(3, 0);
            this.pClockMargin.Name = "pClockMargin";
            this.pClockMargin.Size = new System.Drawing.Size(214, 1);
            this.pClockMargin.TabIndex = 0;
            // 
            // btnSobre
            // 
            this.btnSobre.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnSobre.BackgroundColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnSobre.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnSobre.BorderRadius = 0;
            this.btnSobre.BorderSize = 0;
            this.btnSobre.DisabledBackColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnSobre.DisabledBorderColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnSobre.DisabledImage = null;
            this.btnSobre.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSobre.FlatAppearance.BorderSize = 0;
            this.btnSobre.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnSobre.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnSobre.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSobre.ForeColor = System.Drawing.Color.White;
            this.btnSobre.Image = global::PelriRa.Properties.Resources.About;
            this.btnSobre.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSobre.Location = new System.Drawing.Point(0, 258);
            this.btnSobre.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnSobre.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnSobre.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnSobre.MouseDownBorderColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnSobre.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnSobre.MouseOverBorderColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnSobre.Name = "btnSobre";
            this.btnSobre.Padding = new System.Windows.Forms.Padding(14, 0, 45, 0);
            this.btnSobre.Size = new System.Drawing.Size(220, 40);
            this.btnSobre.TabIndex = 5;
            this.btnSobre.Text = "        Sobre";
            this.btnSobre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSobre.TextColor = System.Drawing.Color.White;
            this.btnSobre.UseVisualStyleBackColor = false;
            // 
            // btnSupport
            // 
            this.btnSupport.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnSupport.BackgroundColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnSupport.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnSupport.BorderRadius = 0;
            this.btnSupport.BorderSize = 0;
            this.btnSupport.DisabledBackColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnSupport.DisabledBorderColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnSupport.DisabledImage = null;
            this.btnSupport.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSupport.FlatAppearance.BorderSize = 0;
            this.btnSupport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnSupport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnSupport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSupport.ForeColor = System.Drawing.Color.White;
            this.btnSupport.Image = global::PelriRa.Properties.Resources.Support;
            this.btnSupport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSupport.Location = new System.Drawing.Point(0, 218);
            this.btnSupport.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnSupport.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnSupport.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnSupport.MouseDownBorderColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnSupport.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnSupport.MouseOverBorderColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Padding = new System.Windows.Forms.Padding(14, 0, 45, 0);
            this.btnSupport.Size = new System.Drawing.Size(220, 40);
            this.btnSupport.TabIndex = 4;
            this.btnSupport.Text = "        Suporte";
            this.btnSupport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSupport.TextColor = System.Drawing.Color.White;
            this.btnSupport.UseVisualStyleBackColor = false;
            // 
            // btnConfigs
            // 
            this.btnConfigs.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnConfigs.BackgroundColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnConfigs.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnConfigs.BorderRadius = 0;
            this.btnConfigs.BorderSize = 0;
            this.btnConfigs.DisabledBackColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnConfigs.DisabledBorderColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnConfigs.DisabledImage = null;
            this.btnConfigs.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnConfigs.FlatAppearance.BorderSize = 0;
            this.btnConfigs.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnConfigs.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnConfigs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigs.ForeColor = System.Drawing.Color.White;
            this.btnConfigs.Image = global::PelriRa.Properties.Resources.Settings;
            this.btnConfigs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfigs.Location = new System.Drawing.Point(0, 178);
            this.btnConfigs.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnConfigs.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnConfigs.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnConfigs.MouseDownBorderColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnConfigs.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnConfigs.MouseOverBorderColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnConfigs.Name = "btnConfigs";
            this.btnConfigs.Padding = new System.Windows.Forms.Padding(14, 0, 45, 0);
            this.btnConfigs.Size = new System.Drawing.Size(220, 40);
            this.btnConfigs.TabIndex = 3;
            this.btnConfigs.Text = "        Ajustes";
            this.btnConfigs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfigs.TextColor = System.Drawing.Color.White;
            this.btnConfigs.UseVisualStyleBackColor = false;
            // 
            // btnPausar
            // 
            this.btnPausar.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnPausar.BackgroundColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnPausar.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnPausar.BorderRadius = 0;
            this.btnPausar.BorderSize = 0;
            this.btnPausar.DisabledBackColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnPausar.DisabledBorderColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnPausar.DisabledImage = null;
            this.btnPausar.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPausar.FlatAppearance.BorderSize = 0;
            this.btnPausar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnPausar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnPausar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPausar.ForeColor = System.Drawing.Color.White;
            this.btnPausar.Image = global::PelriRa.Properties.Resources.Store;
            this.btnPausar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPausar.Location = new System.Drawing.Point(0, 138);
            this.btnPausar.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnPausar.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnPausar.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnPausar.MouseDownBorderColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnPausar.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnPausar.MouseOverBorderColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnPausar.Name = "btnPausar";
            this.btnPausar.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnPausar.Size = new System.Drawing.Size(220, 40);
            this.btnPausar.TabIndex = 2;
            this.btnPausar.Text = "        Lojas";
            this.btnPausar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPausar.TextColor = System.Drawing.Color.White;
            this.btnPausar.UseVisualStyleBackColor = false;
            // 
            // btnHome
            // 
            this.btnHome.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnHome.BackgroundColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnHome.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnHome.BorderRadius = 0;
            this.btnHome.BorderSize = 0;
            this.btnHome.DisabledBackColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnHome.DisabledBorderColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnHome.DisabledImage = null;
            this.btnHome.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnHome.FlatAppearance.BorderSize = 0;
            this.btnHome.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnHome.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHome.ForeColor = System.Drawing.Color.White;
            this.btnHome.Image = global::PelriRa.Properties.Resources.Home;
            this.btnHome.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHome.Location = new System.Drawing.Point(0, 98);
            this.btnHome.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnHome.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnHome.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnHome.MouseDownBorderColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnHome.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnHome.MouseOverBorderColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnHome.Name = "btnHome";
            this.btnHome.Padding = new System.Windows.Forms.Padding(14, 0, 61, 0);
            this.btnHome.Size = new System.Drawing.Size(220, 40);
            this.btnHome.TabIndex = 1;
            this.btnHome.Text = "        Pedidos";
            this.btnHome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHome.TextColor = System.Drawing.Color.White;
            this.btnHome.UseVisualStyleBackColor = false;
            // 
            // pSpace
            // 
            this.pSpace.Dock = System.Windows.Forms.DockStyle.Top;
            this.pSpace.Location = new System.Drawing.Point(0, 58);
            this.pSpace.MaximumSize = new System.Drawing.Size(220, 40);
            this.pSpace.MinimumSize = new System.Drawing.Size(220, 40);
            this.pSpace.Name = "pSpace";
            this.pSpace.Size = new System.Drawing.Size(220, 40);
            this.pSpace.TabIndex = 7;
            // 
            // btnToggleMenu
            // 
            this.btnToggleMenu.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnToggleMenu.BackgroundColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnToggleMenu.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.btnToggleMenu.BorderRadius = 0;
            this.btnToggleMenu.BorderSize = 0;
            this.btnToggleMenu.DisabledBackColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnToggleMenu.DisabledBorderColor = System.Drawing.Color.FromArgb(179, 156, 156);
            this.btnToggleMenu.DisabledImage = null;
            this.btnToggleMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnToggleMenu.FlatAppearance.BorderSize = 0;
            this.btnToggleMenu.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnToggleMenu.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnToggleMenu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToggleMenu.Font = new System.Drawing.Font("Segoe UI Black", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btnToggleMenu.ForeColor = System.Drawing.Color.White;
            this.btnToggleMenu.Image = global::PelriRa.Properties.Resources.Menu;
            this.btnToggleMenu.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnToggleMenu.Location = new System.Drawing.Point(0, 0);
            this.btnToggleMenu.MaximumSize = new System.Drawing.Size(220, 58);
            this.btnToggleMenu.MinimumSize = new System.Drawing.Size(220, 58);
            this.btnToggleMenu.MouseDownBackColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnToggleMenu.MouseDownBorderColor = System.Drawing.Color.FromArgb(83, 25, 25);
            this.btnToggleMenu.MouseOverBackColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnToggleMenu.MouseOverBorderColor = System.Drawing.Color.FromArgb(93, 38, 38);
            this.btnToggleMenu.Name = "btnToggleMenu";
            this.btnToggleMenu.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnToggleMenu.Size = new System.Drawing.Size(220, 58);
            this.btnToggleMenu.TabIndex = 0;
            this.btnToggleMenu.Text = "  M E N U";
            this.btnToggleMenu.TextColor = System.Drawing.Color.White;
            this.btnToggleMenu.UseVisualStyleBackColor = false;
            // 
            // pConteudo
            // 
            this.pConteudo.BackColor = System.Drawing.SystemColors.Window;
            this.pConteudo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pConteudo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.pConteudo.ForeColor = System.Drawing.Color.White;
            this.pConteudo.Location = new System.Drawing.Point(65, 0);
            this.pConteudo.Margin = new System.Windows.Forms.Padding(2);
            this.pConteudo.Name = "pConteudo";
            this.pConteudo.Size = new System.Drawing.Size(943, 503);
            this.pConteudo.TabIndex = 0;
            // 
            // flpFooter
            // 
            this.flpFooter.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.flpFooter.Controls.Add(this.lblLogGeral);
            this.flpFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpFooter.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpFooter.ForeColor = System.Drawing.Color.White;
            this.flpFooter.Location = new System.Drawing.Point(65, 503);
            this.flpFooter.Name = "flpFooter";
            this.flpFooter.Size = new System.Drawing.Size(943, 34);
            this.flpFooter.TabIndex = 1;
            this.flpFooter.WrapContents = false;
            // 
            // lblLogGeral
            // 
            this.lblLogGeral.AutoSize = true;
            this.lblLogGeral.BackColor = System.Drawing.Color.FromArgb(64, 0, 0);
            this.lblLogGeral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLogGeral.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.lblLogGeral.ForeColor = System.Drawing.Color.White;
            this.lblLogGeral.Location = new System.Drawing.Point(881, 0);
            this.lblLogGeral.MinimumSize = new System.Drawing.Size(59, 34);
            this.lblLogGeral.Name = "lblLogGeral";
            this.lblLogGeral.Size = new System.Drawing.Size(59, 34);
            this.lblLogGeral.TabIndex = 0;
            this.lblLogGeral.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pLayout
            // 
            this.pLayout.Controls.Add(this.btnFecharMenu);
            this.pLayout.Controls.Add(this.pConteudo);
            this.pLayout.Controls.Add(this.flpFooter);
            this.pLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pLayout.Location = new System.Drawing.Point(0, 0);
            this.pLayout.Name = "pLayout";
            this.pLayout.Padding = new System.Windows.Forms.Padding(65, 0, 0, 0);
            this.pLayout.Size = new System.Drawing.Size(1008, 537);
            this.pLayout.TabIndex = 0;
            // 
            // btnFecharMenu
            // 
            this.btnFecharMenu.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFecharMenu.Location = new System.Drawing.Point(0, 0);
            this.btnFecharMenu.Name = "btnFecharMenu";
            this.btnFecharMenu.Size = new System.Drawing.Size(0, 0);
            this.btnFecharMenu.TabIndex = 2;
            this.btnFecharMenu.TabStop = false;
            this.btnFecharMenu.UseVisualStyleBackColor = true;
            // 
            // niOpcoes
            // 
            this.niOpcoes.ContextMenuStrip = this.cmsNIMenu;
            this.niOpcoes.Text = "ElmeVex - IFood";
            this.niOpcoes.Visible = true;
            // 
            // cmsNIMenu
            // 
            this.cmsNIMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSair});
            this.cmsNIMenu.Name = "cmsNIMenu";
            this.cmsNIMenu.Size = new System.Drawing.Size(94, 26);
            // 
            // tsmiSair
            // 
            this.tsmiSair.Image = global::PelriRa.Properties.Resources.Close;
            this.tsmiSair.Name = "tsmiSair";
            this.tsmiSair.Size = new System.Drawing.Size(93, 22);
            this.tsmiSair.Text = "Sair";
            // 
            // tStatus
            // 
            this.tStatus.Enabled = true;
            this.tStatus.Interval = 30000;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(103, 58, 183);
            this.CancelButton = this.btnFecharMenu;
            this.ClientSize = new System.Drawing.Size(1008, 537);
            this.Controls.Add(this.pMenu);
            this.Controls.Add(this.pLayout);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(800, 400);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VALRALINIntegrador";
            this.pMenu.ResumeLayout(false);
            this.pClock.ResumeLayout(false);
            this.flpFooter.ResumeLayout(false);
            this.flpFooter.PerformLayout();
            this.pLayout.ResumeLayout(false);
            this.cmsNIMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pMenu;
        private System.Windows.Forms.Panel pConteudo;
        private System.Windows.Forms.FlowLayoutPanel flpFooter;
        private System.Windows.Forms.Label lblClock;
        private System.Windows.Forms.Panel pClock;
        private System.Windows.Forms.Panel pClockMargin;
        private System.Windows.Forms.Panel pLayout;
        private System.Windows.Forms.Panel pSpace;
        private System.Windows.Forms.Button btnFecharMenu;
        private RaldeRa.RoundedButton btnSair;
        private RaldeRa.RoundedButton btnPausar;
        private RaldeRa.RoundedButton btnConfigs;
        private RaldeRa.RoundedButton btnToggleMenu;
        private RaldeRa.RoundedButton btnHome;
        private System.Windows.Forms.NotifyIcon niOpcoes;
        private System.Windows.Forms.ContextMenuStrip cmsNIMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiSair;
        private System.Windows.Forms.Timer tStatus;
        private RaldeRa.RoundedButton btnSobre;
        private RaldeRa.RoundedButton btnSupport;
        private System.Windows.Forms.Label lblLogGeral;
    }
}
