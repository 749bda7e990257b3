namespace MelreLix
{
    partial class Form1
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.pMenu = new System.Windows.Forms.Panel();
            this.pClock = new System.Windows.Forms.Panel();
            this.lblClock = new System.Windows.Forms.Label();
            this.pClockMargin = new System.Windows.Forms.Panel();
            this.pSpace = new System.Windows.Forms.Panel();
            this.tToken = new System.Windows.Forms.Timer(this.components);
            this.btnFecharMenu = new System.Windows.Forms.Button();
            this.pLayout = new System.Windows.Forms.Panel();
            this.pConteudo = new System.Windows.Forms.Panel();
            this.flpFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.lblLogGeral = new System.Windows.Forms.Label();
            this.niOpcoes = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsNIMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSair = new System.Windows.Forms.ToolStripMenuItem();
            this.timerHora = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSobre = new System.Windows.Forms.Button();
            this.btnSuporte = new System.Windows.Forms.Button();
            this.btnAjustes = new System.Windows.Forms.Button();
            this.btnLojas = new System.Windows.Forms.Button();
            this.btnPedidos = new System.Windows.Forms.Button();
            this.btnMenu = new System.Windows.Forms.Button();
            this.pMenu.SuspendLayout();
            this.pClock.SuspendLayout();
            this.pLayout.SuspendLayout();
            this.flpFooter.SuspendLayout();
            this.cmsNIMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pMenu
            // 
            this.pMenu.BackColor = System.Drawing.Color.Gray;
            this.pMenu.Controls.Add(this.pictureBox1);
            this.pMenu.Controls.Add(this.pClock);
            this.pMenu.Controls.Add(this.btnSair);
            this.pMenu.Controls.Add(this.btnSobre);
            this.pMenu.Controls.Add(this.btnSuporte);
            this.pMenu.Controls.Add(this.btnAjustes);
            this.pMenu.Controls.Add(this.btnLojas);
            this.pMenu.Controls.Add(this.btnPedidos);
            this.pMenu.Controls.Add(this.pSpace);
            this.pMenu.Controls.Add(this.btnMenu);
            this.pMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pMenu.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.pMenu.ForeColor = System.Drawing.Color.White;
            this.pMenu.Location = new System.Drawing.Point(0, 0);
            this.pMenu.MaximumSize = new System.Drawing.Size(220, 0);
            this.pMenu.MinimumSize = new System.Drawing.Size(65, 0);
            this.pMenu.Name = "pMenu";
            this.pMenu.Size = new System.Drawing.Size(220, 537);
            this.pMenu.TabIndex = 6;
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
            this.lblClock.BackColor = System.Drawing.Color.Gray;
            this.lblClock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblClock.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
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
            // pSpace
            // 
            this.pSpace.BackColor = System.Drawing.Color.Gray;
            this.pSpace.Dock = System.Windows.Forms.DockStyle.Top;
            this.pSpace.Location = new System.Drawing.Point(0, 40);
            this.pSpace.MaximumSize = new System.Drawing.Size(220, 40);
            this.pSpace.MinimumSize = new System.Drawing.Size(220, 40);
            this.pSpace.Name = "pSpace";
            this.pSpace.Size = new System.Drawing.Size(220, 40);
            this.pSpace.TabIndex = 7;
            // 
            // tToken
            // 
            this.tToken.Enabled = true;
            this.tToken.Interval = 300000;
            this.tToken.Tick += new System.EventHandler(this.tToken_Tick);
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
            this.pLayout.TabIndex = 7;
            // 
            // pConteudo
            // 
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
            this.flpFooter.BackColor = System.Drawing.Color.Gray;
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
            this.lblLogGeral.BackColor = System.Drawing.Color.Gray;
            this.lblLogGeral.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLogGeral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLogGeral.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblLogGeral.ForeColor = System.Drawing.Color.White;
            this.lblLogGeral.Location = new System.Drawing.Point(850, 0);
            this.lblLogGeral.MinimumSize = new System.Drawing.Size(59, 34);
            this.lblLogGeral.Name = "lblLogGeral";
            this.lblLogGeral.Size = new System.Drawing.Size(90, 34);
            this.lblLogGeral.TabIndex = 0;
            this.lblLogGeral.Text = "MelreLix";
            this.lblLogGeral.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLogGeral.DoubleClick += new System.EventHandler(this.lblLogGeral_DoubleClick);
            // 
            // niOpcoes
            // 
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
            this.tsmiSair.Name = "tsmiSair";
            this.tsmiSair.Size = new System.Drawing.Size(93, 22);
            this.tsmiSair.Text = "Sair";
            // 
            // timerHora
            // 
            this.timerHora.Enabled = true;
            this.timerHora.Interval = 1000;
            this.timerHora.Tick += new System.EventHandler(this.timerHora_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox1.Image = global::MelreLix.Properties.Resources.welvabex;
            this.pictureBox1.Location = new System.Drawing.Point(0, 432);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Padding = new System.Windows.Forms.Padding(10);
            this.pictureBox1.Size = new System.Drawing.Size(220, 70);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.Color.Gray;
            this.btnSair.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSair.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSair.FlatAppearance.BorderSize = 0;
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.Image = global::MelreLix.Properties.Resources.Shutdown;
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.Location = new System.Drawing.Point(0, 280);
            this.btnSair.Margin = new System.Windows.Forms.Padding(0);
            this.btnSair.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnSair.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnSair.Name = "btnSair";
            this.btnSair.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnSair.Size = new System.Drawing.Size(220, 40);
            this.btnSair.TabIndex = 13;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnSobre
            // 
            this.btnSobre.BackColor = System.Drawing.Color.Gray;
            this.btnSobre.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSobre.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSobre.FlatAppearance.BorderSize = 0;
            this.btnSobre.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSobre.Image = global::MelreLix.Properties.Resources.About;
            this.btnSobre.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSobre.Location = new System.Drawing.Point(0, 240);
            this.btnSobre.Margin = new System.Windows.Forms.Padding(0);
            this.btnSobre.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnSobre.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnSobre.Name = "btnSobre";
            this.btnSobre.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnSobre.Size = new System.Drawing.Size(220, 40);
            this.btnSobre.TabIndex = 14;
            this.btnSobre.Text = "Sobre";
            this.btnSobre.UseVisualStyleBackColor = false;
            this.btnSobre.Click += new System.EventHandler(this.btnSobre_Click);
            // 
            // btnSuporte
            // 
            this.btnSuporte.BackColor = System.Drawing.Color.Gray;
            this.btnSuporte.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSuporte.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSuporte.FlatAppearance.BorderSize = 0;
            this.btnSuporte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSuporte.Image = global::MelreLix.Properties.Resources.Support;
            this.btnSuporte.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSuporte.Location = new System.Drawing.Point(0, 200);
            this.btnSuporte.Margin = new System.Windows.Forms.Padding(0);
            this.btnSuporte.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnSuporte.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnSuporte.Name = "btnSuporte";
            this.btnSuporte.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnSuporte.Size = new System.Drawing.Size(220, 40);
            this.btnSuporte.TabIndex = 12;
            this.btnSuporte.Text = "Suporte";
            this.btnSuporte.UseVisualStyleBackColor = false;
            this.btnSuporte.Click += new System.EventHandler(this.btnSuporte_Click);
            // 
            // btnAjustes
            // 
            this.btnAjustes.BackColor = System.Drawing.Color.Gray;
            this.btnAjustes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAjustes.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAjustes.FlatAppearance.BorderSize = 0;
            this.btnAjustes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjustes.Image = global::MelreLix.Properties.Resources.Settings;
            this.btnAjustes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAjustes.Location = new System.Drawing.Point(0, 160);
            this.btnAjustes.Margin = new System.Windows.Forms.Padding(0);
            this.btnAjustes.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnAjustes.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnAjustes.Name = "btnAjustes";
            this.btnAjustes.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnAjustes.Size = new System.Drawing.Size(220, 40);
            this.btnAjustes.TabIndex = 11;
            this.btnAjustes.Text = "Ajustes";
            this.btnAjustes.UseVisualStyleBackColor = false;
            this.btnAjustes.Click += new System.EventHandler(this.btnAjustes_Click);
            // 
            // btnLojas
            // 
            this.btnLojas.BackColor = System.Drawing.Color.Gray;
            this.btnLojas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLojas.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnLojas.FlatAppearance.BorderSize = 0;
            this.btnLojas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLojas.Image = global::MelreLix.Properties.Resources.Store;
            this.btnLojas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLojas.Location = new System.Drawing.Point(0, 120);
            this.btnLojas.Margin = new System.Windows.Forms.Padding(0);
            this.btnLojas.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnLojas.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnLojas.Name = "btnLojas";
            this.btnLojas.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnLojas.Size = new System.Drawing.Size(220, 40);
            this.btnLojas.TabIndex = 10;
            this.btnLojas.Text = "Lojas";
            this.btnLojas.UseVisualStyleBackColor = false;
            this.btnLojas.Click += new System.EventHandler(this.btnLojas_Click);
            // 
            // btnPedidos
            // 
            this.btnPedidos.BackColor = System.Drawing.Color.Gray;
            this.btnPedidos.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnPedidos.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPedidos.FlatAppearance.BorderSize = 0;
            this.btnPedidos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPedidos.Image = global::MelreLix.Properties.Resources.Home;
            this.btnPedidos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPedidos.Location = new System.Drawing.Point(0, 80);
            this.btnPedidos.Margin = new System.Windows.Forms.Padding(0);
            this.btnPedidos.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnPedidos.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnPedidos.Name = "btnPedidos";
            this.btnPedidos.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnPedidos.Size = new System.Drawing.Size(220, 40);
            this.btnPedidos.TabIndex = 9;
            this.btnPedidos.Text = "Pedidos";
            this.btnPedidos.UseVisualStyleBackColor = false;
            this.btnPedidos.Click += new System.EventHandler(this.btnPedidos_Click);
            // 
            // btnMenu
            // 
            this.btnMenu.BackColor = System.Drawing.Color.Gray;
            this.btnMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMenu.FlatAppearance.BorderSize = 0;
            this.btnMenu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMenu.Image = global::MelreLix.Properties.Resources.Menu;
            this.btnMenu.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMenu.Location = new System.Drawing.Point(0, 0);
            this.btnMenu.Margin = new System.Windows.Forms.Padding(0);
            this.btnMenu.MaximumSize = new System.Drawing.Size(220, 40);
            this.btnMenu.MinimumSize = new System.Drawing.Size(220, 40);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnMenu.Size = new System.Drawing.Size(220, 40);
            this.btnMenu.TabIndex = 15;
            this.btnMenu.Text = "MENU";
            this.btnMenu.UseVisualStyleBackColor = false;
            this.btnMenu.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 537);
            this.Controls.Add(this.pMenu);
            this.Controls.Add(this.pLayout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.pMenu.ResumeLayout(false);
            this.pClock.ResumeLayout(false);
            this.pLayout.ResumeLayout(false);
            this.flpFooter.ResumeLayout(false);
            this.flpFooter.PerformLayout();
            this.cmsNIMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnSobre;
        private System.Windows.Forms.Button btnSuporte;
        private System.Windows.Forms.Button btnAjustes;
        private System.Windows.Forms.Button btnLojas;
        private System.Windows.Forms.Button btnMenu;
        private System.Windows.Forms.Panel pMenu;
        private System.Windows.Forms.Panel pClock;
        private System.Windows.Forms.Label lblClock;
        private System.Windows.Forms.Panel pClockMargin;
        private System.Windows.Forms.Button btnPedidos;
        private System.Windows.Forms.Panel pSpace;
        private System.Windows.Forms.Timer tToken;
        private System.Windows.Forms.Button btnFecharMenu;
        private System.Windows.Forms.Panel pLayout;
        private System.Windows.Forms.Panel pConteudo;
        private System.Windows.Forms.FlowLayoutPanel flpFooter;
        private System.Windows.Forms.Label lblLogGeral;
        private System.Windows.Forms.NotifyIcon niOpcoes;
        private System.Windows.Forms.ContextMenuStrip cmsNIMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiSair;
        private System.Windows.Forms.Timer timerHora;
    }
}
