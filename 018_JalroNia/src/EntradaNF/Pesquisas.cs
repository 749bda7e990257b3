using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

// As janelas de pesquisa e de cadastro que as telas fiscais abrem (o programa que as tinha não está no código):
// cada uma lista a sua tabela e devolve o que quem a abriu lê.
namespace EntradaNF
{
    /// <summary>Clientes: idfornec é o código do escolhido ("" quando nenhum).</summary>
    public class clientes : ListaPesquisa
    {
        public string idfornec = "";

        public clientes() : base("Clientes", Configs.banco == "elmevex" ? "SELECT Codigo AS id, Nome AS nome, CGC_CPF AS documento FROM clientes ORDER BY Nome"
            : "SELECT id, nome, documento FROM usuarios ORDER BY nome")
        {
        }

        protected override void Escolher(DataRow linha)
        {
            idfornec = linha["id"].ToString();
        }
    }

    /// <summary>Produtos do banco da loja: idproduto é o id do escolhido ("" quando nenhum).</summary>
    public class Form1 : ListaPesquisa
    {
        public string idproduto = "";

        public Form1() : base("Produtos", "SELECT id, descricao FROM produtos ORDER BY descricao")
        {
        }

        protected override void Escolher(DataRow linha)
        {
            idproduto = linha["id"].ToString();
        }
    }

    /// <summary>Notas de saída: alterar diz se uma foi escolhida, idnf é o seu id.</summary>
    public class pesquisaNFsaida : ListaPesquisa
    {
        public bool alterar = false;
        public string idnf = "";

        public pesquisaNFsaida() : base("Notas fiscais de saída", "SELECT n.id, n.nNF AS numero, n.serie, n.`mod` AS modelo, n.dEmi AS emissao, c.nome AS cliente, n.vNF AS total, "
            + "n.transmitido FROM nfesaida n LEFT JOIN " + (Configs.banco == "elmevex" ? "(SELECT Codigo AS id, Nome AS nome FROM clientes)" : "usuarios") + " c ON c.id = n.emit ORDER BY n.id DESC")
        {
        }

        protected override void Escolher(DataRow linha)
        {
            alterar = true;
            idnf = linha["id"].ToString();
        }
    }

    /// <summary>Naturezas das operações de CFOP 59xx e 69xx: NatOp é a escolhida.</summary>
    public class NaturezaOperacao : ListaPesquisa
    {
        public string NatOp = "";

        public NaturezaOperacao() : base("Natureza da operação", "SELECT numero, descricao FROM cfop WHERE numero BETWEEN 5900 AND 5999 OR numero BETWEEN 6900 AND 6999 ORDER BY numero")
        {
        }

        protected override void Escolher(DataRow linha)
        {
            NatOp = linha["descricao"].ToString();
        }
    }

    /// <summary>Senha de acesso: DialogResult.OK quando a senha digitada é a da configuração senhaAcesso.</summary>
    public class senhaAcesso : Form
    {
        private TextBox txtSenha = new TextBox { Name = "txtSenha", PasswordChar = '*', Dock = DockStyle.Top };
        private Button btnOK = new Button { Name = "btnOK", Text = "OK", Dock = DockStyle.Bottom };

        public senhaAcesso()
        {
            Text = "Senha de acesso";
            ClientSize = new System.Drawing.Size(260, 60);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(txtSenha);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            btnOK.Click += btnOK_Click;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            using (DataAccess db = new DataAccess())
            {
                object senha = db.ConsultarValor("SELECT valor FROM " + (Configs.banco == "elmevex" ? "config" : "configuracoes") + " WHERE variavel = 'senhaAcesso'");
                if (senha != null && senha.ToString() == txtSenha.Text)
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("Senha inválida!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
    }

    /// <summary>Próximo número de nota da série: grava em sequencianota o anterior a novaSequencia.</summary>
    public class alterarSequenciaNota : Form
    {
        public string serie = "";
        public string novaSequencia = "";
        private TextBox txtSequencia = new TextBox { Name = "txtSequencia", Dock = DockStyle.Top };
        private Button btnOK = new Button { Name = "btnOK", Text = "Alterar", Dock = DockStyle.Bottom };

        public alterarSequenciaNota()
        {
            Text = "Alterar sequência";
            ClientSize = new System.Drawing.Size(260, 60);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(txtSequencia);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            btnOK.Click += btnOK_Click;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!int.TryParse(txtSequencia.Text, out int numero) || numero < 1)
            {
                MessageBox.Show("Informe o próximo número da nota!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (DataAccess db = new DataAccess())
            {
                db.AdicionarParametro(MySqlDbType.Int32, serie);
                db.AdicionarParametro(MySqlDbType.Int32, numero - 1);
                db.Insere("DELETE FROM sequencianota WHERE serie = ? AND nota >= ? AND status <> '2'");
                db.Insere("INSERT INTO sequencianota (serie, nota, status) VALUES (?, ?, '1')");
            }
            novaSequencia = numero.ToString();
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>Cupons (COO) referenciados pela nota numNota (CFOP 5929/6929): linhas de refnfe.</summary>
    public class NFref2 : Form
    {
        public string numNota = "";
        protected string coluna = "coo";
        private DataGridView dgvRef = new DataGridView { Name = "dgvRef", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private TextBox txtRef = new TextBox { Name = "txtRef", Dock = DockStyle.Top };
        private Button btnIncluir = new Button { Name = "btnIncluir", Text = "Incluir", Dock = DockStyle.Bottom };
        private Button btnExcluir = new Button { Name = "btnExcluir", Text = "Excluir", Dock = DockStyle.Bottom };

        public NFref2()
        {
            Text = "Documentos referenciados";
            ClientSize = new System.Drawing.Size(420, 260);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(dgvRef);
            Controls.Add(txtRef);
            Controls.Add(btnIncluir);
            Controls.Add(btnExcluir);
            btnIncluir.Click += (s, e) => Gravar("INSERT INTO refnfe (idnfe, " + coluna + ") VALUES (?, ?)", txtRef.Text);
            btnExcluir.Click += (s, e) => Gravar("DELETE FROM refnfe WHERE idnfe = ? AND " + coluna + " = ?", dgvRef.CurrentRow?.Cells[0].Value);
            Load += (s, e) => Gravar(null, null);
        }

        // executa o comando (quando há) e lista de novo as referências da nota
        private void Gravar(string sql, object referencia)
        {
            using (DataAccess db = new DataAccess())
            {
                db.AdicionarParametro(MySqlDbType.Int32, numNota);
                db.AdicionarParametro(MySqlDbType.VarChar, referencia);
                if (sql != null && referencia != null && referencia.ToString() != "")
                {
                    db.Insere(sql);
                }
                dgvRef.DataSource = db.Consultar("SELECT " + coluna + " FROM refnfe WHERE idnfe = ? AND " + coluna + " <> ''");
            }
            txtRef.Text = "";
        }
    }

    /// <summary>Chaves das NF-e devolvidas pela nota numNota (finNFe 4): linhas de refnfe.</summary>
    public class NFeRefDev : NFref2
    {
        public NFeRefDev()
        {
            coluna = "refnfe";
        }
    }
}

namespace Launcher.Cadastros
{
    /// <summary>Cadastro de produtos aberto pela nota (tiponota "SAÍDA"): lista os produtos.</summary>
    public class produtosVALRALIN : EntradaNF.ListaPesquisa
    {
        public string tiponota = "";

        public produtosVALRALIN() : base("Produtos", "SELECT Codigo, descricao, Unidade, ncm, csticms FROM produtos ORDER BY descricao")
        {
        }
    }
}
