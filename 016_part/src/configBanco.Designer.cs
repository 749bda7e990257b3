namespace Sync_Db_Online_ElmeVex
{
    partial class configBanco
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
            this.btnSalvar = new System.Windows.Forms.Button();
            this.txtIpServidor = new System.Windows.Forms.TextBox();
            this.txtBancoOnline = new System.Windows.Forms.TextBox();
            this.txtUsuarioOnline = new System.Windows.Forms.TextBox();
            this.txtIpOnline = new System.Windows.Forms.TextBox();
            this.txtSenhaOnline = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(103, 41);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(129, 45);
            this.btnSalvar.TabIndex = 5;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // txtIpServidor
            // 
            this.txtIpServidor.Location = new System.Drawing.Point(90, 28);
            this.txtIpServidor.Name = "txtIpServidor";
            this.txtIpServidor.Size = new System.Drawing.Size(129, 20);
            this.txtIpServidor.TabIndex = 0;
            // 
            // txtBancoOnline
            // 
            this.txtBancoOnline.Location = new System.Drawing.Point(90, 82);
            this.txtBancoOnline.Name = "txtBancoOnline";
            this.txtBancoOnline.Size = new System.Drawing.Size(129, 20);
            this.txtBancoOnline.TabIndex = 2;
            // 
            // txtUsuarioOnline
            // 
            this.txtUsuarioOnline.Location = new System.Drawing.Point(90, 108);
            this.txtUsuarioOnline.Name = "txtUsuarioOnline";
            this.txtUsuarioOnline.Size = new System.Drawing.Size(129, 20);
            this.txtUsuarioOnline.TabIndex = 3;
            // 
            // txtIpOnline
            // 
            this.txtIpOnline.Location = new System.Drawing.Point(90, 54);
            this.txtIpOnline.Name = "txtIpOnline";
            this.txtIpOnline.Size = new System.Drawing.Size(129, 20);
            this.txtIpOnline.TabIndex = 1;
            // 
            // txtSenhaOnline
            // 
            this.txtSenhaOnline.Location = new System.Drawing.Point(90, 134);
            this.txtSenhaOnline.Name = "txtSenhaOnline";
            this.txtSenhaOnline.PasswordChar = '*';
            this.txtSenhaOnline.Size = new System.Drawing.Size(129, 20);
            this.txtSenhaOnline.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "IP servidor:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "IP Online:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(-21, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Nome Banco Online:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Senha Online:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Usuario Online:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(12, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(323, 25);
            this.label6.TabIndex = 11;
            this.label6.Text = "Configurar Exportação de dados";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(45, 59);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(265, 86);
            this.button1.TabIndex = 12;
            this.button1.Text = "Importar Configurações Automaticas";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtIpServidor);
            this.groupBox1.Controls.Add(this.btnSalvar);
            this.groupBox1.Controls.Add(this.txtBancoOnline);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtUsuarioOnline);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtIpOnline);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtSenhaOnline);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(17, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(238, 178);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            this.groupBox1.Visible = false;
            // 
            // configBanco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 161);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "configBanco";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar Banco de Dados";
            this.Load += new System.EventHandler(this.configBanco_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.TextBox txtIpServidor;
        private System.Windows.Forms.TextBox txtBancoOnline;
        private System.Windows.Forms.TextBox txtUsuarioOnline;
        private System.Windows.Forms.TextBox txtIpOnline;
        private System.Windows.Forms.TextBox txtSenhaOnline;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
