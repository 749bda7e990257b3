using MelreLix.Configuracoes;
using MelreLix.Modulos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace MelreLix
{
    // Ajustes: o token da API OiMenu (1ª linha de oimenuconfig) e a porta (2ª linha), que o Form1 lê ao validar.
    public partial class FormConfiguracoes : Form
    {
        private Label lblToken;
        private TextBox txtToken;
        private Label lblPorta;
        private TextBox txtPorta;
        private Button btnSalvar;

        public FormConfiguracoes()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblToken = new Label { Text = "Token OiMenu", Location = new System.Drawing.Point(20, 20), AutoSize = true };
            this.txtToken = new TextBox { Name = "txtToken", Location = new System.Drawing.Point(20, 40), Width = 400 };
            this.lblPorta = new Label { Text = "Porta", Location = new System.Drawing.Point(20, 75), AutoSize = true };
            this.txtPorta = new TextBox { Name = "txtPorta", Location = new System.Drawing.Point(20, 95), Width = 100 };
            this.btnSalvar = new Button { Name = "btnSalvar", Text = "Salvar", Location = new System.Drawing.Point(20, 130), Width = 100 };
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            this.Controls.AddRange(new Control[] { lblToken, txtToken, lblPorta, txtPorta, btnSalvar });
            this.Name = "FormConfiguracoes";
            this.BackColor = System.Drawing.Color.DimGray;
            this.Text = "Ajustes";
            this.Load += new EventHandler(this.FormConfiguracoes_Load);
        }

        private void FormConfiguracoes_Load(object sender, EventArgs e)
        {
            // A null table means nothing is saved yet, and both boxes stay empty.
            DataTable config = Acoes.VerificarConfiguracoes();
            if (config == null) return;
            // Rows are taken in order. The first fills the token and the second the port, both
            // read from the token column.
            txtToken.Text = config.Rows[0]["token"].ToString();
            if (config.Rows.Count > 1) txtPorta.Text = config.Rows[1]["token"].ToString();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // && stops at the first failure, so a failed token save skips the port.
            bool salvo = Salvar(1, txtToken.Text.Trim()) && Salvar(2, txtPorta.Text.Trim());
            Logs.GravarLog(salvo ? "Configuração salva." : "Erro ao salvar a configuração.", true);
        }

        private static bool Salvar(int id, string valor)
        {
            // Placeholders are positional and Comando ignores names, so the value is passed twice:
            // once for VALUES and once for the UPDATE on an existing id.
            return Banco.InserirSeguro(new List<Banco.ParameterSQL>()
            {
                new Banco.ParameterSQL("id", id, DbType.Int32),
                new Banco.ParameterSQL("token", valor, DbType.String),
                new Banco.ParameterSQL("token", valor, DbType.String)
            }, "INSERT INTO oimenuconfig(id,token) VALUES(?,?) ON DUPLICATE KEY UPDATE token=?");
        }
    }
}
