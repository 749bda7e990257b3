/*
 * Builds and fills the outgoing invoice form (NFsaida) and saves a new note. The load step binds
 * the combos for clients, products, UFs and CFOPs, then starts the connection work. Handlers keep
 * the error marks in step with what the user types, and copy client and product records into the
 * fields. btnOK_Click checks the fields, builds the access key, inserts the note row and then its
 * sequence, volume and seal rows. Every database call opens its own DataAccess, and parameters are
 * positional, so the order of AdicionarParametro calls must follow the order of the "?" marks in
 * the SQL.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace EntradaNF
{
    public partial class NFsaida : Form
    {
        /// <summary>
        /// Form-wide state flags read and set by several handlers.
        /// </summary>
        private bool abrePDFCCE, abrepdf, cancelanfe, consultanfe, crianfe, entradaAcbr, inutilizacao, liberado, statussefaz, transmitenfe, avisoerroCFOP, selecionado;
        private TcpClient tcpClient;
        private NetworkStream networkStream;
        private BinaryReader binaryReader;
        private BinaryWriter binaryWriter;
        private Thread threadOutros, threadTransmicao;
        // fim de cada comando enviado ao ACBrMonitor
        private string finalcomando = "\r\n.\r\n";
        // CFOP de devolução (5.2xx, 6.2xx, 5.41x, 6.41x): finNFe = 4
        private string regexDevolucao = @"^[56](2|41)";
        private string numNF = "", retorno = "", cstproduto = "";
        private string aliq, aliqST, bc, bcST, cfop, cst, cstipi, desconto, freteProduto, ipi, isento, outros, unidade;
        /// <summary>
        /// Quantity, unit price and old item total of the row being edited, kept as decimals so
        /// btnAlterarProduto_Click can format and multiply them without parsing again.
        /// </summary>
        private decimal quantidade, valor, oldTotalProduto;

        public NFsaida()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Grid columns are added here, at run time, and the "Ordem", "pRedBC" and "NCM" names are
        /// the keys that other code reads cells by.
        /// </summary>
        private void NF_Load(object sender, EventArgs e)
        {
            idnf = "";
            dgv.Columns.Add("xProd", "Produto");
            foreach (string coluna in new[] { "Unidade", "CFOP", "CST", "Quantidade", "Valor", "total", "Desconto", "Icms", "pRedBC", "Aliqicms", "ST",
                "AliquotaST", "Ipi", "idproduto", "NCM", "Outros", "Isento", "Frete", "Ordem", "ICMSorig", "CSTIpi" })
            {
                dgv.Columns.Add(coluna, coluna);
            }
            foreach (string coluna in new[] { "grupo", "idgrupo", "centro", "idcentro", "valor", "vencimento", "pago" })
            {
                dgvLanc.Columns.Add(coluna, coluna);
            }
            PreencheCliente();
            PreencheProduto();
            cmbUF.DataSource = new ufs().retornaCombo();
            cmbUF.DisplayMember = "Display";
            cmbUF.ValueMember = "Value";
            cmbUF.SelectedIndex = -1;
            // The CFOP handlers are detached while DataSource and SelectedIndex are set, so
            // binding does not run selection logic on a half-built combo. They are attached again
            // once both combos are bound.
            txtCFOPNota.SelectedIndexChanged -= txtCFOPNota_SelectedIndexChanged;
            txtCFOPProduto.SelectedIndexChanged -= txtCFOPProduto_SelectedIndexChanged;
            using (DataAccess db = new DataAccess())
            {
                foreach (ComboBox combo in new[] { txtCFOPNota, txtCFOPProduto })
                {
                    // Consultar runs once per combo, so each combo gets its own DataTable and the
                    // two selections do not move together. Only CFOP numbers from 5000 up are
                    // listed. When the query returns no rows, Consultar gives null and the combo
                    // is left without a source.
                    combo.DataSource = db.Consultar("SELECT numero, descricao FROM cfop WHERE numero >= 5000 ORDER BY numero");
                    combo.DisplayMember = "numero";
                    combo.ValueMember = "numero";
                    combo.SelectedIndex = -1;
                }
            }
            txtCFOPNota.SelectedIndexChanged += txtCFOPNota_SelectedIndexChanged;
            txtCFOPProduto.SelectedIndexChanged += txtCFOPProduto_SelectedIndexChanged;
            // These startup calls run in this order after the combos are bound.
            atualizaraliq(false);
            configACBr();
            conectar();
            atualizarsequencia("1");
            atualizarinutilizadas();
        }

        /// <summary>
        /// Any action other than "parar" shows the bar and its label. Refresh repaints at once,
        /// because the work between calls runs on the UI thread and would otherwise block the
        /// paint.
        /// </summary>
        private void barprogresso(string acao, int valor)
        {
            barraprogresso.Value = valor;
            barraprogresso.Visible = acao != "parar";
            lbprogresso.Visible = acao != "parar";
            barraprogresso.Refresh();
        }

        /// <summary>Chave de acesso da NF-e: cUF, AAMM, CNPJ, modelo, série, número, tpEmis, cNF e o dígito (módulo 11).</summary>
        private string NFChave()
        {
            // The key is 43 digits before the check digit: 2 (UF code) + 4 (yyMM) + 14 (CNPJ) + 2
            // (model) + 3 (series) + 9 (number) + 1 + 8 (the "1" plus the number padded to 7). The
            // first row of empresa supplies the CNPJ and state.
            using (DataAccess db = new DataAccess())
            using (DataTable empresa = db.Consultar("SELECT cnpj, estado FROM empresa LIMIT 1"))
            {
                string chave = verificaCodigoUF(empresa.Rows[0]["estado"].ToString()) + txtDataEmissao.Value.ToString("yyMM")
                    + SomenteNumeros(empresa.Rows[0]["cnpj"].ToString()).PadLeft(14, '0') + txtModelo.Text.PadLeft(2, '0')
                    + txtSerie.Text.PadLeft(3, '0') + txtNumeroNota.Text.Trim().PadLeft(9, '0') + "1" + "1" + txtNumeroNota.Text.Trim().PadLeft(7, '0');
                // Weights run 2,3,…,9 from the rightmost digit, then start again at 2 for every 8
                // digits. For example, with a key ending "…35", the 5 gets weight 2 and the 3 gets
                // weight 3, adding 19 to the sum.
                int soma = 0;
                for (int i = 0; i < chave.Length; i++)
                {
                    soma += (chave[chave.Length - 1 - i] - '0') * (2 + i % 8);
                }
                // Remainders 0 and 1 give 11 and 10, and both become the digit 0. A sum of 100
                // gives 100 % 11 = 1, then 11 − 1 = 10, so the digit is 0. A sum of 105 gives 6,
                // then 5.
                int digito = 11 - soma % 11;
                return chave + (digito > 9 ? 0 : digito);
            }
        }

        private void PreencheCliente()
        {
            using (DataAccess db = new DataAccess())
            {
                // Configs.banco picks the schema. The elmevex query renames its columns to id and
                // nome, so the same DisplayMember and ValueMember work on both schemas.
                cmbCliente.DataSource = db.Consultar(Configs.banco == "elmevex" ? "SELECT Codigo AS id, Nome AS nome FROM clientes ORDER BY Nome"
                    : "SELECT id, nome FROM usuarios ORDER BY nome");
                cmbCliente.DisplayMember = "nome";
                cmbCliente.ValueMember = "id";
                cmbCliente.SelectedIndex = -1;
            }
        }

        private void PreencheMunicipio()
        {
            using (DataAccess db = new DataAccess())
            {
                // The UF text is the only positional parameter and feeds the single "?" of either
                // query.
                db.AdicionarParametro(MySqlDbType.String, cmbUF.Text);
                cmbMunicipio.DataSource = db.Consultar(Configs.banco == "elmevex" ? "SELECT codigo, municipio FROM municipio WHERE uf = ? ORDER BY municipio"
                    : "SELECT codigo, cidade AS municipio FROM municipios WHERE uf = ? ORDER BY cidade");
                cmbMunicipio.DisplayMember = "municipio";
                cmbMunicipio.ValueMember = "codigo";
                cmbMunicipio.SelectedIndex = -1;
            }
        }

        private void PreencheProduto()
        {
            using (DataAccess db = new DataAccess())
            {
                // Only the key column name changes between schemas, and it comes from one of two
                // fixed strings. The alias keeps ValueMember "id" in both cases.
                cmbProdutos.DataSource = db.Consultar("SELECT " + (Configs.banco == "elmevex" ? "Codigo" : "id") + " AS id, descricao FROM produtos ORDER BY descricao");
                cmbProdutos.DisplayMember = "descricao";
                cmbProdutos.ValueMember = "id";
                cmbProdutos.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Removes every non-digit. "01.234-5" becomes "012345".
        /// </summary>
        private string SomenteNumeros(string texto)
        {
            return Regex.Replace(texto, @"[^\d]", "");
        }

        private string removerAcentos(string texto)
        {
            return inventario.removerAcentos(texto);
        }

        private string verificaCodigoUF(string uf)
        {
            // The UF is uppercased before the lookup, so "sp" and "SP" give the same code.
            return new ufs().codigoUf(uf.ToUpper()).ToString();
        }

        /// <summary>
        /// Math.Round with two places uses banker's rounding by default: 2.345m becomes 2.34, and
        /// 2.355m becomes 2.36.
        /// </summary>
        private double convertevalor(decimal valor)
        {
            return Convert.ToDouble(Math.Round(valor, 2));
        }

        // dados da nota
        private void limpaNF()
        {
            txtchave.Text = "";
            txtIDNF.Text = "";
            txtNaturezaOpNota.Text = "";
            txtCFOPNota.SelectedIndexChanged -= txtCFOPNota_SelectedIndexChanged;
            txtCFOPNota.SelectedIndex = -1;
            txtCFOPNota.SelectedIndex = -1;   // a primeira vez o combo ligado a dados volta ao primeiro item
            txtCFOPNota.SelectedIndexChanged += txtCFOPNota_SelectedIndexChanged;
            txtDataEmissao.Value = DateTime.Now;
            txtDataSaida.Value = DateTime.Now;
            txtHora.Value = DateTime.Now;
            // The note totals are reset to "0,00" in pt-BR form, which is the format that
            // ToDecimal with Configs.ptBR reads back when the note is saved.
            foreach (TextBox valorNota in new[] { txtBaseCalculoICMSNota, txtValorICMSNota, txtBaseCalcICMS_STNota, txtValICMS_STNota, txtValorTotalProdutos,
                txtValFreteNota, txtValSeguroNota, txtDescontoNF, txtOutrasDespNota, txtValTotalIPINota, txtPIS, txtOutros, txtIsento, txtValTotalNota })
            {
                valorNota.Text = "0,00";
            }
            txtOBSNota.Text = "";
            txtSubserie.Text = "";
            ckbTerceiros.Checked = false;
            cbCancelamento.Checked = false;
            lbstatus.Visible = false;
            btnAlterarNF.Text = "Alterar";
        }

        // dados do cliente
        private void limpaNFDados()
        {
            cmbCliente.SelectedIndex = -1;
            txtDocCliente.Text = "";
            txtIE.Text = "";
            txtEndereco.Text = "";
            txtBairro.Text = "";
            txtCEP.Text = "";
            cmbUF.SelectedIndex = -1;
            // The municipality list depends on the UF, so its source is dropped instead of only
            // clearing the selection.
            cmbMunicipio.DataSource = null;
            error.Clear();
        }

        private void limpaProduto()
        {
            cmbProdutos.SelectedIndex = -1;
            txtUnidadeProduto.Text = "";
            txtCFOPProduto.SelectedIndexChanged -= txtCFOPProduto_SelectedIndexChanged;
            txtCFOPProduto.SelectedIndex = -1;
            txtCFOPProduto.SelectedIndexChanged += txtCFOPProduto_SelectedIndexChanged;
            txtNaturezaOpProduto.Text = "";
            txtCSTProduto.SelectedIndex = -1;
            txtCSTProdutoIpi.SelectedIndex = -1;
            // Each product amount field is reset to pt-BR zero, so verificaProduto sees 0 and
            // flags the quantity and price.
            foreach (TextBox valorProduto in new[] { txtQuantidadeProduto, txtValProduto, txtBCICMSProd, txtPRedBC, txtAliqICMSProd, txtBCICMSSTProd,
                txtAliqICMSSTProd, txtValIpiProduto, txtDesconto, txtProdOutros, txtProdIsento, txtFreteProd })
            {
                valorProduto.Text = "0,00";
            }
            txtNCM.Text = "";
            txtCEST.Text = "";
            lblTotalProd.Text = "R$ 0,00";
            lblTotalItem.Text = "R$ 0,00";
            cmbProdutos.Enabled = true;
            // The button text also acts as the mode flag. cmbProdutos_SelectedValueChanged checks
            // for "Gravar alterações", so resetting it here puts the form back into include mode.
            btnIncluirProduto.Text = "Incluir produto";
            ordemAtual = "";
            error.SetError(cmbProdutos, "");
            error.SetError(txtQuantidadeProduto, "");
            error.SetError(txtValProduto, "");
        }

        // true quando falta algum dado do cliente
        private bool verificaNFDados()
        {
            bool erro = cmbCliente.SelectedIndex == -1;
            error.SetError(cmbCliente, erro ? "Informe o cliente" : "");
            return erro;
        }

        // true quando falta algum dado da nota
        private bool verificaNF()
        {
            bool erro = false;
            // Every field is checked and marked. The |= keeps looping after the first blank one,
            // so all empty fields show their error at once.
            foreach (Control campo in new Control[] { txtModelo, txtSerie, txtNumeroNota, txtCFOPNota, txtNaturezaOpNota })
            {
                error.SetError(campo, campo.Text.Trim() == "" ? "Campo obrigatório" : "");
                erro |= campo.Text.Trim() == "";
            }
            return erro;
        }

        // true quando falta algum dado do produto
        private bool verificaProduto()
        {
            error.SetError(cmbProdutos, cmbProdutos.SelectedIndex == -1 ? "Informe o produto" : "");
            error.SetError(txtQuantidadeProduto, txtQuantidadeProduto.Text.ToDecimal(Configs.ptBR) <= 0 ? "Informe a quantidade" : "");
            error.SetError(txtValProduto, txtValProduto.Text.ToDecimal(Configs.ptBR) <= 0 ? "Informe o valor" : "");
            error.SetError(txtCFOPProduto, txtCFOPProduto.SelectedIndex == -1 ? "Informe um número de CFOP de saída" : "");
            error.SetError(txtCSTProduto, txtCSTProduto.SelectedIndex == -1 ? "Informe o CST" : "");
            // The conditions are evaluated again instead of reading the error marks back. Any one
            // of them makes the result true.
            return cmbProdutos.SelectedIndex == -1 || txtQuantidadeProduto.Text.ToDecimal(Configs.ptBR) <= 0 || txtValProduto.Text.ToDecimal(Configs.ptBR) <= 0
                || txtCFOPProduto.SelectedIndex == -1 || txtCSTProduto.SelectedIndex == -1;
        }

        // o cliente escolhido preenche o documento e o endereço
        private void cmbFornecedor_SelectedValueChanged(object sender, EventArgs e)
        {
            // Runs only for a real selection. A DataRowView as SelectedValue means the value
            // member is not yet in effect, so there is no id to query by.
            if (cmbCliente.SelectedIndex == -1 || cmbCliente.SelectedValue is DataRowView)
            {
                return;
            }
            using (DataAccess db = new DataAccess())
            {
                db.AdicionarParametro(MySqlDbType.Int32, cmbCliente.SelectedValue);
                // Both queries alias their columns to the same names, so the copy below does not
                // depend on the schema. Consultar returns null when no client matches, and the
                // fields are then left as they were.
                using (DataTable cliente = db.Consultar(Configs.banco == "elmevex"
                    ? "SELECT CGC_CPF AS documento, IE_RG AS ie, Endereco AS endereco, Numero AS numero, Bairro AS bairro, CEP AS cep, Estado AS estado, Cidade AS cidade FROM clientes WHERE Codigo = ?"
                    : "SELECT documento, ie, endereco, numero, bairro, cep, estado, cidade FROM usuarios WHERE id = ?"))
                {
                    if (cliente != null)
                    {
                        txtDocCliente.Text = cliente.Rows[0]["documento"].ToString();
                        txtIE.Text = cliente.Rows[0]["ie"].ToString();
                        // Street and number are joined into one field, e.g. "Rua A" and 12 become
                        // "Rua A, 12".
                        txtEndereco.Text = cliente.Rows[0]["endereco"] + ", " + cliente.Rows[0]["numero"];
                        txtBairro.Text = cliente.Rows[0]["bairro"].ToString();
                        txtCEP.Text = cliente.Rows[0]["cep"].ToString();
                        cmbUF.Text = cliente.Rows[0]["estado"].ToString();
                        cmbMunicipio.Text = cliente.Rows[0]["cidade"].ToString();
                    }
                }
            }
            error.SetError(cmbCliente, "");
        }

        // o produto escolhido traz unidade, NCM, CST, CEST e preço do cadastro
        private void cmbProdutos_SelectedValueChanged(object sender, EventArgs e)
        {
            // While editing a grid item (button text "Gravar alterações"), a change of product
            // must not overwrite the saved values with catalog data.
            if (cmbProdutos.SelectedIndex == -1 || cmbProdutos.SelectedValue is DataRowView || btnIncluirProduto.Text == "Gravar alterações")
            {
                return;
            }
            using (DataAccess db = new DataAccess())
            {
                db.AdicionarParametro(MySqlDbType.Int32, cmbProdutos.SelectedValue);
                using (DataTable produto = db.Consultar("SELECT Unidade, ncm, csticms, cest, Preco_v FROM produtos WHERE " + (Configs.banco == "elmevex" ? "Codigo" : "id") + " = ?"))
                {
                    txtUnidadeProduto.Text = produto.Rows[0]["Unidade"].ToString();
                    txtNCM.Text = produto.Rows[0]["ncm"].ToString();
                    cstproduto = produto.Rows[0]["csticms"].ToString().Trim();
                    // Selecting by item only takes effect when the stored CST text, after
                    // trimming, equals one of the combo items.
                    txtCSTProduto.SelectedItem = cstproduto;
                    txtCEST.Text = produto.Rows[0]["cest"].ToString();
                    // The catalog price is shown in pt-BR with two decimals, e.g. 1234.5 becomes
                    // "1.234,50".
                    txtValProduto.Text = produto.Rows[0]["Preco_v"].ToDecimal().ToString("N2", Configs.ptBR);
                }
            }
            // The item starts with the note's CFOP.
            txtCFOPProduto.Text = txtCFOPNota.Text;
            error.SetError(cmbProdutos, "");
        }

        private void cmbProdutos_TextChanged(object sender, EventArgs e)
        {
            if (cmbProdutos.Text == "")
            {
                cmbProdutos.SelectedIndex = -1;
            }
        }

        private void CFOPProduto_TextChanged(object sender, EventArgs e)
        {
            // A lookup runs only for exactly four digits, which also keeps the DataTable.Select
            // filter a plain number. Index -1 clears the selection when the number is not in the
            // list.
            if (txtCFOPProduto.Text.Length == 4 && txtCFOPProduto.Text.All(c => c >= '0' && c <= '9') && txtCFOPProduto.DataSource != null)
            {
                DataRow[] _cfop = (txtCFOPProduto.DataSource as DataTable).Select("numero = " + txtCFOPProduto.Text);
                // The row index in the table is the combo index because the combo is bound to that
                // same table in its original order.
                txtCFOPProduto.SelectedIndex = _cfop.Length > 0 ? _cfop[0].Table.Rows.IndexOf(_cfop[0]) : -1;
            }
        }

        private void btnCFOP_Produto_Click(object sender, EventArgs e)
        {
            // The static CFOP.tipo is set before the dialog is created. An empty numeroCFOP leaves
            // the current text as it is.
            CFOP.tipo = "S";
            using (CFOP cfp = new CFOP())
            {
                cfp.ShowDialog();
                if (cfp.numeroCFOP != "")
                {
                    txtCFOPProduto.Text = cfp.numeroCFOP;
                }
            }
        }

        private void txtBaseCalculoICMSNota_KeyPress(object sender, KeyPressEventArgs e)
        {
            n.numero(e, sender);
        }

        // só dígitos
        private void txtModelo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters stay allowed, so Backspace still works.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void btnLimpar_Click(object sender, EventArgs e)
        {
            limpaProduto();
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click goes through the same code as the button.
            btnAlterarProduto.PerformClick();
        }

        private void txtBaseCalculoICMSNota_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text != "")
            {
                decimal valor;
                // Parsing uses the current culture, and the error mark is cleared only for a
                // positive value. Zero or text that does not parse keeps any existing mark.
                if (decimal.TryParse((sender as TextBox).Text, out valor) && valor > 0)
                {
                    error.SetError((sender as TextBox), "");
                }
            }
        }

        private void txtCFOPNota_TextChanged(object sender, EventArgs e)
        {
            if (txtCFOPNota.Text.Length == 4 && txtCFOPNota.Text.All(c => c >= '0' && c <= '9'))
            {
                // Same four-digit lookup as the product CFOP. An unknown number clears the
                // selection.
                DataRow[] _cfop = (txtCFOPNota.DataSource as DataTable).Select("numero = " + txtCFOPNota.Text);
                if (_cfop.Length > 0)
                {
                    txtCFOPNota.SelectedIndex = _cfop[0].Table.Rows.IndexOf(_cfop[0]);
                }
                else
                {
                    txtCFOPNota.SelectedIndex = -1;
                }
            }
            else
            {
                // Any other text, including partial typing, clears the natureza field of the
                // product panel.
                txtNaturezaOpProduto.Text = "";
            }
        }

        private void txtCnpjEmitente_TextChanged(object sender, EventArgs e)
        {
            error.SetError((sender as MaskedTextBox), "");
        }

        private void txtModelo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if ((sender as TextBox).Text.Length > 0)
                {
                    error.SetError((sender as TextBox), "");
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtNaturezaOpNota_TextChanged(object sender, EventArgs e)
        {
            error.SetError(txtCFOPNota, "");
        }

        // grava a nota nova em nfesaida (e o número usado em sequencianota)
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both checks run before they are combined, so client and note errors are all marked
            // in one pass.
            bool erroNFDados = verificaNFDados();
            bool erroNF = verificaNF();
            if (erroNFDados || erroNF)
            {
                MessageBox.Show("Preencha os dados da nota fiscal corretamente", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            using (DataAccess da = new DataAccess())
            {
                // Model, series and number stay in the parameter list after this SELECT.
                // DataAccess keeps parameters until they are removed, so these three also become
                // the first three values of the INSERT below.
                da.AdicionarParametro(MySqlDbType.Int32, txtModelo.Text);
                da.AdicionarParametro(MySqlDbType.Int32, txtSerie.Text);
                da.AdicionarParametro(MySqlDbType.Int32, txtNumeroNota.Text);
                if (da.ConsultarValor("SELECT id FROM nfesaida WHERE `mod` = ? AND serie = ? AND nNF = ?") != null)
                {
                    MessageBox.Show("Esta nota fiscal ja esta cadastrada", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                barprogresso("iniciar", 0);
                // The key must be built before the parameters that follow, because it fills the
                // fourth placeholder (NFe).
                string chave = NFChave();
                da.AdicionarParametro(MySqlDbType.String, chave);
                da.AdicionarParametro(MySqlDbType.Int32, cmbCliente.SelectedValue);
                da.AdicionarParametro(MySqlDbType.Int32, txtCFOPNota.Text);
                da.AdicionarParametro(MySqlDbType.Int32, cmbUF.SelectedValue);
                // cNF is "1" plus the number padded to 7, e.g. note 345 gives 10000345. This
                // matches the last part of the key from NFChave.
                da.AdicionarParametro(MySqlDbType.Int32, "1" + txtNumeroNota.Text.Trim().PadLeft(7, '0'));
                da.AdicionarParametro(MySqlDbType.String, txtNaturezaOpNota.Text);
                da.AdicionarParametro(MySqlDbType.String, txtDataEmissao.Value.ToString("yyyy-MM-dd"));
                da.AdicionarParametro(MySqlDbType.String, txtDataSaida.Value.ToString("yyyy-MM-dd"));
                da.AdicionarParametro(MySqlDbType.String, txtHora.Value.ToString("HH:mm:ss"));
                da.AdicionarParametro(MySqlDbType.String, cmbMunicipio.SelectedValue);
                // For example, CFOP 5202 or 6411 gives finNFe 4, while 5102 gives 1.
                da.AdicionarParametro(MySqlDbType.Int32, Regex.IsMatch(txtCFOPNota.Text, regexDevolucao) ? "4" : "1");
                // The 14 totals go in the same order as vBC … vOutro_Opc in the column list.
                // txtOutros is last and fills vOutro_Opc, while txtOutrasDespNota fills vOutro.
                foreach (TextBox valorNota in new[] { txtBaseCalculoICMSNota, txtValorICMSNota, txtBaseCalcICMS_STNota, txtValICMS_STNota, txtValorTotalProdutos,
                    txtValFreteNota, txtValSeguroNota, txtDescontoNF, txtValTotalIPINota, txtPIS, txtOutrasDespNota, txtIsento, txtValTotalNota, txtOutros })
                {
                    da.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(valorNota.Text, Configs.ptBR)));
                }
                // With cbFrete checked, CIF gives "1" and FOB gives "2". Otherwise the value comes
                // from transFrete.
                da.AdicionarParametro(MySqlDbType.String, cbFrete.Checked ? (rbCIF.Checked ? "1" : "2") : transFrete);
                da.AdicionarParametro(MySqlDbType.String, txtOBSNota.Text);
                // A model 55 note starts as "0". Other models are stored as "1", or as "2" when
                // cbCancelamento is checked.
                da.AdicionarParametro(MySqlDbType.String, txtModelo.Text != "55" && cbCancelamento.Checked ? "2" : txtModelo.Text != "55" ? "1" : "0");
                da.AdicionarParametro(MySqlDbType.String, txtSubserie.Text);
                foreach (string dadoTransportador in new[] { transCNPJ, transRazao, transIE, transEndereco, transMunicipio, transUF })
                {
                    da.AdicionarParametro(MySqlDbType.String, dadoTransportador);
                }
                da.AdicionarParametro(MySqlDbType.Int16, ckbTerceiros.Checked ? 1 : 0);
                // tpNF and idcce are literals in the SQL, so they take no parameter. The other
                // placeholders follow the order in which the parameters were added.
                int id = da.InsereGetId("INSERT INTO nfesaida (`mod`, serie, nNF, NFe, emit, CFOP, cUF, cNF, natOp, dEmi, dSaiEnt, hSaiEnt, tpNF, cMunFG, finNFe, "
                    + "vBC, vICMS, vBCST, vST, vProd, vFrete, vSeg, vDesc, vIPI, vPIS, vOutro, vIsento, vNF, vOutro_Opc, "
                    + "modFrete, obs, transmitido, subserie, transDocumento, transNome, transIE, transEndereco, transMun, transUF, terceiro, idcce) "
                    + "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, '0', ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, 0)");
                barprogresso("add", 50);
                idnf = id.ToString();
                if (txtModelo.Text == "55")
                {
                    // The list still holds every INSERT parameter, so it must be cleared before
                    // the two-value sequence insert. Insere logs a rejected command and returns
                    // false instead of throwing.
                    da.LimparParametros();
                    da.AdicionarParametro(MySqlDbType.Int32, txtSerie.Text);
                    da.AdicionarParametro(MySqlDbType.Int32, txtNumeroNota.Text);
                    da.Insere("INSERT INTO sequencianota (serie, nota, status) VALUES (?, ?, '1')");
                }
                // Each volume row becomes one nfesvolumes row. Cells 0–2 are bound as VarChar and
                // cells 3–5 as Decimal, after the note id.
                foreach (DataGridViewRow volume in transp.Volumes.dgvVolumes.Rows)
                {
                    da.LimparParametros();
                    da.AdicionarParametro(MySqlDbType.Int32, idnf);
                    for (int i = 0; i < 6; i++)
                    {
                        da.AdicionarParametro(i < 3 ? MySqlDbType.VarChar : MySqlDbType.Decimal, volume.Cells[i].Value);
                    }
                    int idvolume = da.InsereGetId("INSERT INTO nfesvolumes (IdNota, NVol, Marca, Esp, QVol, PesoL, PesoB) VALUES (?, ?, ?, ?, ?, ?, ?)");
                    // Cell 6 holds the seals joined by '~'. Empty pieces are dropped, so "A~~B"
                    // inserts A and B. Each seal insert clears the list first, so its two values
                    // are the only ones sent.
                    foreach (string lacre in volume.Cells[6].Value.ToString().Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        da.LimparParametros();
                        da.AdicionarParametro(MySqlDbType.Int32, idvolume);
                        da.AdicionarParametro(MySqlDbType.VarChar, lacre);
                        da.Insere("INSERT INTO nfeslacres (IdVolume, NLacre) VALUES (?, ?)");
                    }
                }
                // After saving, the note header is locked and the product buttons become
                // available. The include button is relabelled, but not to "Gravar alterações", so
                // product lookups still fill from the catalog.
                txtchave.Text = chave;
                txtIDNF.Text = chave;
                gbNF.Enabled = false;
                gbNotaFiscal.Enabled = false;
                btnOK.Enabled = false;
                btnAlterarNF.Enabled = true;
                btnAlterarProdutoNF.Enabled = true;
                btnIncluirProduto.Enabled = true;
                btnIncluirProduto.Text = "Adicionar produtos";
                btnExcluirNota.Enabled = true;
                atualizarsequencia(txtSerie.Text);
                barprogresso("parar", 100);
                MessageBox.Show("Nota fiscal cadastrada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // traz o item escolhido na grade para o quadro do produto: "Gravar alterações" o regrava
        private void btnAlterarProduto_Click(object sender, EventArgs e)
        {
            // The mode text is set before cmbProdutos.SelectedValue changes, so the product
            // handler returns early and keeps the values copied from the row.
            tabControl1.SelectedIndex = 1;
            btnIncluirProduto.Text = "Gravar alterações";
            gbProduto.Enabled = true;
            cmbProdutos.SelectedValue = Convert.ToInt32(idproduto);
            txtUnidadeProduto.Text = unidade;
            txtCFOPProduto.Text = cfop;
            txtCSTProduto.SelectedItem = cst;
            txtCSTProdutoIpi.SelectedItem = cstipi;
            txtNCM.Text = dgv.CurrentRow.Cells["NCM"].Value.ToString();
            txtQuantidadeProduto.Text = quantidade.ToString("N2", Configs.ptBR);
            txtValProduto.Text = valor.ToString("N2", Configs.ptBR);
            txtDesconto.Text = desconto;
            txtProdOutros.Text = outros;
            txtProdIsento.Text = isento;
            txtValIpiProduto.Text = ipi;
            txtBCICMSProd.Text = bc;
            // The stored reduction percentage uses a dot, which is replaced with a comma for pt-BR
            // entry, e.g. "33.33" becomes "33,33".
            txtPRedBC.Text = dgv.CurrentRow.Cells["pRedBC"].Value.ToString().Replace(".", ",");
            txtAliqICMSProd.Text = aliq;
            txtBCICMSSTProd.Text = bcST;
            txtAliqICMSSTProd.Text = aliqST;
            txtFreteProd.Text = freteProduto;
            // The total is shown in pt-BR currency, e.g. 3 × 12,50 gives "R$ 37,50".
            lblTotalProd.Text = (quantidade * valor).ToString("C2", Configs.ptBR);
        }
    }
}
