/*
 * Runs the entry-invoice window. On load it fills the state, supplier, product, CFOP and
 * cost-group combos, then resets the form. Choosing a supplier or product pulls its details from
 * the database, and the verifica methods mark missing fields on the ErrorProvider. Every table and
 * column name switches on Configs.banco. Each lookup opens its own DataAccess and disposes it at
 * once, so no connection is held between events, and selection handlers are detached while combos
 * are rebound or cleared.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace EntradaNF
{
    /// <summary>
    /// Nota fiscal de entrada (nfeentrada/infeentrada): construtor, carga da janela, estado e as funções que os
    /// três pedaços da classe chamam.
    /// </summary>
    public partial class NF : Form
    {
        Numeros n = new Numeros();
        decimal total, quantidade, valor, qtdcaixa;
        string idnf, idproduto, cst, cfop, ncm, icms, st, valicmsst, aliqicms, ipi, unidade, desconto, outros, isento;
        bool avisoerroCFOP, selecionado;

        public NF()
        {
            InitializeComponent();
        }

        private void NF_Load(object sender, EventArgs e)
        {
            cmbUF.DisplayMember = "Display";
            cmbUF.ValueMember = "Value";
            // The states are sorted by their Value and wrapped in SourceComboBox items, whose
            // Display and Value properties the two members name.
            cmbUF.DataSource = new ufs().RetornaUfs().OrderBy(u => u.Value).Select(u => new SourceComboBox(u.Key, u.Value)).ToList();
            PreencheFornecedor();
            PreencheProduto();
            using (DataAccess da = new DataAccess())
            {
                // Binding a table selects its first row, which would raise these handlers too
                // early. They are hooked back once both combos are set to no selection.
                txtCFOPNota.SelectedIndexChanged -= txtCFOPNota_SelectedIndexChanged;
                txtCFOPProduto.SelectedIndexChanged -= txtCFOPProduto_SelectedIndexChanged;
                foreach (ComboBox combo in new[] { txtCFOPNota, txtCFOPProduto })
                {
                    combo.DisplayMember = "numero";
                    combo.ValueMember = "numero";
                    // CFOP numbers have four digits, so "under 4000" keeps those starting with 1,
                    // 2 or 3. Only the product combo gets the extra NULL row: MySQL sorts it first
                    // in ascending order, and Convert.ToString reads its value as "", so
                    // verificaProduto rejects it.
                    combo.DataSource = da.Consultar("SELECT numero, descricao FROM cfop WHERE numero < 4000"
                        + (combo == txtCFOPProduto ? " UNION ALL SELECT NULL, ''" : "") + " ORDER BY numero");
                    combo.SelectedIndex = -1;
                }
                txtCFOPNota.SelectedIndexChanged += txtCFOPNota_SelectedIndexChanged;
                txtCFOPProduto.SelectedIndexChanged += txtCFOPProduto_SelectedIndexChanged;
                cmbGrupoCustoLanc.DisplayMember = "descricao";
                cmbGrupoCustoLanc.ValueMember = "id";
                cmbGrupoCustoLanc.DataSource = da.Consultar("SELECT id, descricao FROM grupodesp ORDER BY descricao");
                cmbGrupoCustoLanc.SelectedIndex = -1;
            }
            cmbEstAmx.SelectedIndex = 0;
            // Clearing runs after every list is bound, so the -1 selections apply to bound combos.
            limpaNF();
            limpaNFDados();
            limpaProduto();
        }

        void barprogresso(string acao, int progresso)
        {
            // Any action other than "parar" shows the bar. Refresh repaints it at once, because
            // work running on the UI thread would otherwise hold back the paint. The value must
            // stay within the bar's Minimum and Maximum or ProgressBar throws.
            barraprogresso.Visible = acao != "parar";
            barraprogresso.Value = progresso;
            barraprogresso.Refresh();
        }

        // Os códigos vão como texto: a janela e os cadastros os escolhem pelo texto (idfornec, idproduto).
        // Produtos e CFOP do produto começam por uma linha em branco: limpaProduto os põe em -1, e o combo ligado a dados
        // do Mono então volta à primeira linha.
        void PreencheFornecedor()
        {
            using (DataAccess da = new DataAccess())
            {
                cmbFornecedor.DisplayMember = "Nome";
                cmbFornecedor.ValueMember = "Codigo";
                cmbFornecedor.DataSource = da.Consultar(Configs.banco == "elmevex"
                    ? "SELECT CAST(Codigo AS CHAR) AS Codigo, Nome FROM fornec ORDER BY Nome"
                    : "SELECT CAST(id AS CHAR) AS Codigo, nome AS Nome FROM fornecedores ORDER BY nome");
                cmbFornecedor.SelectedIndex = -1;
            }
        }

        private void cmbFornecedor_SelectedValueChanged(object sender, EventArgs e)
        {
            // Resets set the index to -1, and this guard keeps them from running a lookup.
            if (cmbFornecedor.SelectedIndex == -1)
            {
                return;
            }
            using (DataAccess da = new DataAccess())
            {
                da.AdicionarParametro(MySqlDbType.Int32, cmbFornecedor.SelectedValue);
                DataTable dt = da.Consultar(Configs.banco == "elmevex"
                    ? "SELECT CGC AS documento, IE, Endereco, Bairro, CEP, Estado, cMun FROM fornec WHERE Codigo = ?"
                    : "SELECT documento, ie, endereco, bairro, cep, estado, cMun FROM fornecedores WHERE id = ?");
                // When no row is found, the fields keep what the previous supplier left.
                if (dt != null)
                {
                    txtCNPJFornecedor.Text = dt.Rows[0]["documento"].ToString();
                    txtIE.Text = dt.Rows[0]["IE"].ToString();
                    txtEndereco.Text = dt.Rows[0]["Endereco"].ToString();
                    txtBairro.Text = dt.Rows[0]["Bairro"].ToString();
                    txtCEP.Text = dt.Rows[0]["CEP"].ToString();
                    // The state is set by its text; the municipality is set through SelectedValue
                    // by its code.
                    cmbUF.Text = dt.Rows[0]["Estado"].ToString();
                    cmbMunicipio.SelectedValue = dt.Rows[0]["cMun"];
                    // Only a found supplier clears the mark verificaNFDados put on the combo.
                    error.SetError(cmbFornecedor, "");
                }
            }
        }

        void PreencheMunicipio()
        {
            using (DataAccess da = new DataAccess())
            {
                // The cities are filtered by the state text currently shown in cmbUF.
                da.AdicionarParametro(MySqlDbType.String, cmbUF.Text);
                cmbMunicipio.DisplayMember = "Display";
                cmbMunicipio.ValueMember = "Value";
                cmbMunicipio.DataSource = da.Consultar("SELECT codigo AS Value, " + (Configs.banco == "elmevex"
                    ? "municipio AS Display FROM municipio" : "cidade AS Display FROM municipios") + " WHERE uf = ? ORDER BY Display");
                // Index and text are both cleared, so no city appears chosen and verificaNFDados
                // flags cmbMunicipio until one is picked.
                cmbMunicipio.SelectedIndex = -1;
                cmbMunicipio.Text = "";
            }
        }

        void PreencheProduto()
        {
            using (DataAccess da = new DataAccess())
            {
                cmbProdutos.DisplayMember = "Descricao";
                cmbProdutos.ValueMember = "Codigo";
                // The blank row's empty Descricao sorts ahead of every non-empty name.
                cmbProdutos.DataSource = da.Consultar(Configs.banco == "elmevex"
                    ? "SELECT CAST(Codigo AS CHAR) AS Codigo, Descricao FROM matprima UNION ALL SELECT '', '' ORDER BY Descricao"
                    : "SELECT CAST(id AS CHAR) AS Codigo, descricao AS Descricao FROM produtos UNION ALL SELECT '', '' ORDER BY Descricao");
                cmbProdutos.SelectedIndex = -1;
            }
        }

        private void cmbProdutos_SelectedValueChanged(object sender, EventArgs e)
        {
            // Convert.ToString gives "" both for a null SelectedValue and for the blank row, so
            // neither runs the query.
            if (Convert.ToString(cmbProdutos.SelectedValue) == "")
            {
                return;
            }
            using (DataAccess da = new DataAccess())
            {
                da.AdicionarParametro(MySqlDbType.Int32, cmbProdutos.SelectedValue);
                DataTable dt = da.Consultar(Configs.banco == "elmevex"
                    ? "SELECT Unidade, ncm FROM matprima WHERE Codigo = ?" : "SELECT unidade, ncm FROM produtos WHERE id = ?");
                if (dt != null)
                {
                    // Read by position, unit then NCM, matching the column order of both SELECTs.
                    txtUnidadeProduto.Text = dt.Rows[0][0].ToString();
                    txtNCM.Text = dt.Rows[0][1].ToString();
                    error.SetError(cmbProdutos, "");
                }
            }
        }

        void limpaNF()
        {
            txtModelo.Text = "";
            txtSerie.Text = "";
            txtNumeroNota.Text = "";
            txtIDNF.Text = "";
            txtchave.Text = "";
            // Detached so that clearing the CFOP does not run txtCFOPNota_SelectedIndexChanged.
            txtCFOPNota.SelectedIndexChanged -= txtCFOPNota_SelectedIndexChanged;
            txtCFOPNota.SelectedIndex = -1;
            txtCFOPNota.SelectedIndex = -1;   // a primeira vez o combo ligado a dados volta ao primeiro item
            txtCFOPNota.Text = "";
            txtCFOPNota.SelectedIndexChanged += txtCFOPNota_SelectedIndexChanged;
            txtNaturezaOpNota.Text = "";
            txtDataEmissao.Value = DateTime.Now;
            txtDataSaida.Value = DateTime.Now;
            txtHora.Value = DateTime.Now;
            foreach (TextBox caixa in gbNotaFiscal.Controls.OfType<TextBox>())
            {
                // "0,00" is pt-BR text that verificaNF reads back as 0, so the total stays flagged
                // until a value is typed.
                caixa.Text = "0,00";
            }
            cbFrete.Checked = false;
            cbEnergia.Checked = false;
            cbBonificacao.Checked = false;
            cbConsignados.Checked = false;
            rbCIF.Checked = true;
            txtSubserie.Text = "";
            txtAliquota.Text = "0,00";
            // Controls is not recursive: only the direct children of gbNF and gbNotaFiscal lose
            // their error marks.
            foreach (Control controle in gbNF.Controls.Cast<Control>().Concat(gbNotaFiscal.Controls.Cast<Control>()).ToArray())
            {
                error.SetError(controle, "");
            }
        }

        void limpaNFDados()
        {
            // The selection handler returns on -1, so the supplier's fields are cleared by hand
            // below.
            cmbFornecedor.SelectedIndex = -1;
            cmbFornecedor.SelectedIndex = -1;
            txtCNPJFornecedor.Text = "";
            txtIE.Text = "";
            txtEndereco.Text = "";
            txtBairro.Text = "";
            txtCEP.Text = "";
            cmbUF.SelectedIndex = -1;
            cmbUF.SelectedIndex = -1;   // a primeira vez o combo ligado a dados volta ao primeiro item
        }

        /// <summary>Marca os dados do fornecedor que faltam; true quando falta algum.</summary>
        bool verificaNFDados()
        {
            // Every check runs without stopping, so all missing fields are marked in one pass.
            // This method only sets marks and never clears them.
            bool erro = false;
            foreach (Control controle in new Control[] { cmbFornecedor, cmbUF, cmbMunicipio })
            {
                if (((ComboBox)controle).SelectedIndex == -1)
                {
                    error.SetError(controle, "Selecione um item da lista");
                    erro = true;
                }
            }
            foreach (Control controle in new Control[] { txtEndereco, txtBairro })
            {
                if (controle.Text.Trim() == "")
                {
                    error.SetError(controle, "Campo obrigatório");
                    erro = true;
                }
            }
            // MaskCompleted is true only when every required position of the CNPJ mask is filled.
            if (!txtCNPJFornecedor.MaskCompleted)
            {
                error.SetError(txtCNPJFornecedor, "Informe o CNPJ do fornecedor");
                erro = true;
            }
            return erro;
        }

        /// <summary>Marca os dados da nota que faltam; true quando falta algum.</summary>
        bool verificaNF()
        {
            bool erro = false;
            foreach (TextBox caixa in new[] { txtModelo, txtSerie, txtNumeroNota })
            {
                if (caixa.Text.Trim() == "")
                {
                    error.SetError(caixa, "Campo obrigatório");
                    erro = true;
                }
            }
            if (txtCFOPNota.SelectedIndex == -1)
            {
                error.SetError(txtCFOPNota, "Informe um número de CFOP de entrada");
                erro = true;
            }
            // Parsed as pt-BR: "1.500,00" gives 1500 and passes, while blank or non-numeric text
            // gives 0 and is flagged.
            if (txtValTotalNota.Text.ToDecimal(Configs.ptBR) <= 0)
            {
                error.SetError(txtValTotalNota, "Informe o valor total da nota");
                erro = true;
            }
            return erro;
        }

        /// <summary>Marca os dados do produto que faltam; true quando falta algum.</summary>
        bool verificaProduto()
        {
            bool erro = false;
            foreach (ComboBox combo in new[] { cmbProdutos, txtCFOPProduto, txtCSTProduto })
            {
                // The CST combo only needs a selection. The product and product-CFOP combos also
                // refuse their blank row, whose value reads as "".
                if (combo.SelectedIndex == -1 || (combo != txtCSTProduto && Convert.ToString(combo.SelectedValue) == ""))
                {
                    error.SetError(combo, "Selecione um item da lista");
                    erro = true;
                }
            }
            if (txtUnidadeProduto.Text.Trim() == "")
            {
                error.SetError(txtUnidadeProduto, "Informe a unidade");
                erro = true;
            }
            foreach (TextBox caixa in new[] { txtQuantidadeProduto, txtQuantidadeProdUn, txtValProduto, lblTotalProd })
            {
                // "R$" is removed because the pt-BR parse refuses a currency symbol. "R$ 12,50"
                // becomes " 12,50", which gives 12.50, since leading spaces are allowed.
                if (caixa.Text.Replace("R$", "").ToDecimal(Configs.ptBR) <= 0)
                {
                    error.SetError(caixa, "Informe um valor maior que zero");
                    erro = true;
                }
            }
            // These three may be zero but not empty.
            foreach (TextBox caixa in new[] { txtValBaseCalcICMSProduto, txtProdOutros, txtProdIsento })
            {
                if (caixa.Text.Trim() == "")
                {
                    error.SetError(caixa, "Informe um valor");
                    erro = true;
                }
            }
            return erro;
        }

        string convertevalor(string valor)
        {
            // Unlike ToDecimal, Convert.ToDecimal parses with the current culture and throws on
            // empty or non-numeric text. Math.Round rounds half to even, so under pt-BR "2,345"
            // gives 2.34 and returns "2,34".
            return Math.Round(Convert.ToDecimal(valor), 2).ToString("F2");
        }

        decimal convertevalordecimal(decimal valor)
        {
            // Also rounds half to even: 2.345 gives 2.34 and 2.355 gives 2.36.
            return Math.Round(valor, 2);
        }
    }
}
