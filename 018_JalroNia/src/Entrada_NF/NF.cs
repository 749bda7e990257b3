/*
 * Adds, edits and deletes the item rows of a note (infeentrada linked to nfeentrada), keeping the
 * grid, the running total and the note's vProd and vNF in step, and posting matching stock
 * changes. btnIncluirProduto's caption is the mode flag: "Adicionar produtos" opens the item
 * panel, "Incluir produto" inserts, and "Gravar alterações", set by btnAlterarProduto_Click, makes
 * the same click delete and reinsert. dgv_SelectionChanged caches the selected row in form fields
 * that the edit, delete and total adjustments read. Stock is written in one of two layouts chosen
 * by Configs.banco.
 */
using System;
using System.Data;
using System.Net.Http;
using System.Windows.Forms;
using System.Xml.Serialization;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using Newtonsoft.Json;

namespace EntradaNF
{
    public partial class NF : Form
    {
        #region Produtos NF



        /// <summary>
        /// Runs in two modes keyed on the button caption: on the first click it only unlocks the
        /// item panel; afterwards it saves the item, reversing the previously selected row first
        /// when the caption is "Gravar alterações". Quantities are stored in single units: the
        /// entered quantity is multiplied by the units-per-box field, and the unit cost is the item
        /// total divided by that count.
        /// </summary>
        private void btnIncluirProduto_Click(object sender, EventArgs e)
        {
            cmbProdutos.Enabled = true;
            // Initial caption: switches from the note header to item entry and locks the header
            // group while items are added.
            if(btnIncluirProduto.Text == "Adicionar produtos")
            {
                this.btnIncluirProduto.Text = "Incluir produto";
                this.gbNotaFiscal.Enabled = false;
                this.gbProduto.Enabled = true;
                this.gbProdutosInseridos.Enabled = true;
                this.tabControl1.SelectedIndex = 1;
                this.tabControl1.Enabled = true;
            }
            else
            {
                using (DataAccess con = new DataAccess())
                {
                    // The save path runs only when verificaProduto returns false; otherwise
                    // nothing is written and the fields stay as entered.
                    if(!verificaProduto())
                    {
                        // Line value before unit conversion: boxes times price per box, e.g. 2 ×
                        // 24,00 = 48,00.
                        decimal valorliquido = convertevalordecimal(Convert.ToDecimal(txtQuantidadeProduto.Text) * Convert.ToDecimal(txtValProduto.Text));
                        decimal estoque = 0;
                        decimal valor = 0;
                        // estoque is the quantity in single units: 2 boxes with 12 per box gives
                        // 24.
                        estoque = convertevalordecimal(Convert.ToDecimal(txtQuantidadeProduto.Text) * Convert.ToDecimal(txtQuantidadeProdUn.Text));
                        valor = convertevalordecimal(Convert.ToDecimal(lblTotalProd.Text.ToString().Replace("R$", "")));
                        // Unit cost is the total from lblTotalProd, with the currency symbol
                        // stripped, divided by the unit count: 48,00 / 24 = 2,00. A unit count of
                        // zero makes this division throw DivideByZeroException.
                        valor = valor / estoque;
                        this.tabControl1.SelectedIndex = 1;
                        // In edit mode the old row's contribution is taken off the running total
                        // first; this.valor and quantidade are the unit cost and unit count cached
                        // by dgv_SelectionChanged, so 2,00 × 24 removes 48,00 before the new line
                        // value is added.
                        if (btnIncluirProduto.Text == "Gravar alterações")
                        {
                            total -= convertevalordecimal(this.valor * quantidade);
                        }
                        total += convertevalordecimal(Convert.ToDecimal(txtQuantidadeProduto.Text) * Convert.ToDecimal(txtValProduto.Text));
                        // The label shows the total as currency, while txtValorTotalProdutos keeps
                        // the plain number that is later parsed with Configs.ptBR for the note
                        // update.
                        lblTotalProduto.Text = double.Parse(convertevalor(total.ToString())).ToString("C2");
                        txtValorTotalProdutos.Text = convertevalor(total.ToString());
                        // x records where the units go: E when cmbEstAmx shows Estoque, A for
                        // anything else; it is stored in EstAlm and read back when editing or
                        // deleting.
                        string x = "";
                        if (this.cmbEstAmx.Text == "Estoque")
                            x = "E";
                        else
                            x = "A";
                        string query;
                        // Editing deletes the old infeentrada row by the grid row's id and then
                        // inserts a fresh one, so the item receives a new id.
                        if (btnIncluirProduto.Text == "Gravar alterações")
                        {
                            con.AdicionarParametro(MySqlDbType.Int32, dgv.CurrentRow.Cells["id"].Value);
                            query = "DELETE FROM infeentrada WHERE id = ?";
                            con.Insere(query);
                            con.LimparParametros();
                        }

                        // These calls must stay in the same order as the ? placeholders of the
                        // INSERT below, 28 values in all, with columns such as nitem, indTot and
                        // ICMSpMVAST filled by empty literals instead. qCOM and qTrib receive the
                        // unit count and vUnCOM and vUnTrib the unit cost, while vProd gets the
                        // box-based line value.
                        con.AdicionarParametro("IdNota", MySqlDbType.Int32, idnf);
                        con.AdicionarParametro("IdProduto", MySqlDbType.Int32, cmbProdutos.SelectedValue);
                        con.AdicionarParametro("CProd", MySqlDbType.Int32, cmbProdutos.SelectedValue);
                        con.AdicionarParametro("XProd", MySqlDbType.VarChar, cmbProdutos.Text);
                        con.AdicionarParametro("NCM", MySqlDbType.VarChar, txtNCM.Text);
                        con.AdicionarParametro("CFOP", MySqlDbType.VarChar, txtCFOPProduto.Text);
                        con.AdicionarParametro("uCOM", MySqlDbType.VarChar, txtUnidadeProduto.Text);
                        con.AdicionarParametro("qCOM", MySqlDbType.Double, estoque.ToDouble());
                        con.AdicionarParametro("vUnCOM", MySqlDbType.Double, valor.ToDouble());
                        con.AdicionarParametro("vProd", MySqlDbType.Double, valorliquido.ToDouble());
                        con.AdicionarParametro("uTrib", MySqlDbType.VarChar, txtUnidadeProduto.Text);
                        con.AdicionarParametro("qTrib", MySqlDbType.Double, estoque.ToDouble());
                        con.AdicionarParametro("vUnTrib", MySqlDbType.Double, valor.ToDouble());
                        con.AdicionarParametro("ICMSCSOSN", MySqlDbType.Int32, Convert.ToInt32(txtCSTProduto.SelectedItem));
                        // The ICMSCST column is filled from txtValICMSST.
                        con.AdicionarParametro("ICMSCST", MySqlDbType.Decimal, txtValICMSST.Text.ToDecimal(Configs.ptBR));
                        con.AdicionarParametro("ICMSvBC", MySqlDbType.Double, txtValBaseCalcICMSProduto.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("ICMSvBCST", MySqlDbType.Double, txtValBc_STProduto.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("ICMSpICMSST", MySqlDbType.Double, txtAliqICMSProduto.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("IPIvIPI", MySqlDbType.Double, txtValIpiProduto.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("vDesc", MySqlDbType.Double, txtDesconto.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("vOutro", MySqlDbType.Double, txtProdOutros.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("isento", MySqlDbType.Decimal, txtProdIsento.Text.ToDecimal(Configs.ptBR));
                        con.AdicionarParametro("EstAlm", MySqlDbType.VarChar, x);
                        con.AdicionarParametro("qtdCaixa", MySqlDbType.Double, txtQuantidadeProdUn.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("vBCFCPST", MySqlDbType.Double, txtBaseFCP.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("pFCPST", MySqlDbType.Double, txtPorFCP.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("vFCPST", MySqlDbType.Double, txtValFCP.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("vFrete", MySqlDbType.Double, txtFreteProd.Text.ToDouble(Configs.ptBR));
                        query = "INSERT INTO infeentrada ";
                        query += "(nfeid, produtoid, nitem, cProd, xProd, NCM, CFOP, uCOM, qCOM, vUnCOM, ";
                        query += "vProd, uTrib, qTrib, vUnTrib, indTot, vTotTrib, ICMSCSOSN, ICMSCST, ICMSvBC, ICMSpMVAST, ";
                        query += "ICMSvBCST, ICMSpICMSST, ICMSvICMSST, PISCST, COFINSCST, IPIvIPI, vDesc, vOutro, isento, ";
                        query += "EstAlm, qtdCaixa, vBCFCPST, pFCPST, vFCPST, vFrete) ";
                        query += "VALUES ";
                        query += "(?, ?, '', ?, ?, ?, ?, ?, ?, ?, ";
                        query += "?, ?, ?, ?, '', '', ?, ?, ?, '', ";
                        query += "?, ?, '', '', '', ?, ?, ?, ?, ";
                        query += "?, ?, ?, ?, ?, ?)";
                        // InsereGetId returns the new row's id; a null result skips adding the
                        // grid row, but the totals and stock steps below still run.
                        object lastid = con.InsereGetId(query);
                        if (lastid != null)
                        {
                            string itemId = lastid.ToString();
                            // The new row goes to the top of the grid with commas turned into
                            // dots; dgv_SelectionChanged and btnAlterarProduto_Click turn them
                            // back into commas when reading. Values are placed by column index, so
                            // this order has to follow the grid's columns, which those methods
                            // read by name.
                            dgv.Rows.Insert(0, new object[] {
                                itemId, cmbProdutos.Text, txtUnidadeProduto.Text, txtCFOPProduto.Text, txtCSTProduto.SelectedItem, estoque.ToString().Replace(",","."), valor.ToString().Replace(",", "."),
                                convertevalor(valorliquido.ToString()).Replace(",", "."),
                                txtDesconto.Text.Replace(",", "."), txtFreteProd.Text.Replace(",", "."), 
                                txtValBaseCalcICMSProduto.Text.Replace(",", "."), txtValBc_STProduto.Text.Replace(",", "."), txtValICMSST.Text.Replace(",", "."),
                                txtAliqICMSProduto.Text.Replace(",", "."), txtValIpiProduto.Text.Replace(",", "."),
                                cmbProdutos.SelectedValue, txtNCM.Text, txtProdOutros.Text.ToString().Replace(",", "."),
                                txtProdIsento.Text.ToString().Replace(",", "."), txtQuantidadeProdUn.Text.ToString().Replace(",", "."),
                                txtBaseFCP.Text.Replace(",", "."), txtPorFCP.Text.Replace(",", "."), txtValFCP.Text.Replace(",", ".")
                            });
                            dgv.AutoResizeColumns();
                            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                        }
                        // Rewrites the note's product total and total value from the text fields;
                        // the note id parameter is then reused for the SELECT.
                        con.LimparParametros();
                        con.AdicionarParametro("VProd", MySqlDbType.Double, txtValorTotalProdutos.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("VNF", MySqlDbType.Double, txtValTotalNota.Text.ToDouble(Configs.ptBR));
                        con.AdicionarParametro("IdNota", MySqlDbType.Int32, idnf);
                        query = "UPDATE nfeentrada SET vProd = ?, vNF = ? WHERE id = ?";
                        con.Insere(query);
                        // Removing two parameters from position 0 leaves only the note id for the
                        // single placeholder of the SELECT.
                        con.RemoverParametro(0, 2);
                        query = "SELECT nNF, consignados FROM nfeentrada WHERE id = ?";
                        DataTable dt = con.Consultar(query);
                        // Only a note whose consignados value is "0" gets stock movements; an
                        // empty result would make Rows[0] throw.
                        if(dt != null)
                        {
                            if(dt.Rows[0]["consignados"].ToString().Equals("0"))
                            {
                                // Two stock layouts: this branch updates matprima quantities and
                                // writes the estoque ledger linked by item id; the other writes
                                // paired estoque2 and estoque rows keyed by note and product.
                                if (Configs.banco == "elmevex")
                                {
                                    // Audit entry in logs describing the inserted item.
                                    con.LimparParametros();
                                    con.AdicionarParametro(MySqlDbType.VarChar, "Inseriu um produto na NF com o id "+idnf+" modelo: "+ txtModelo.Text+" serie: "+ txtSerie.Text+" numero: "+ txtNumeroNota.Text+".Produto id: "+ cmbProdutos.SelectedValue);
                                    con.AdicionarParametro(MySqlDbType.VarChar, cmbProdutos.Text);
                                    query = "INSERT INTO logs (log, datahora, usuario, tipo) VALUES ";
                                    query += "(?, NOW(), 'SINTEGRA', 'SINTEGRA')";
                                    con.Insere(query);
                                    con.LimparParametros();
                                    // The SET fragment adds the units either to Qtde or to
                                    // qtdealm, and to estoque2 in both cases, and replaces preco
                                    // with the new unit cost. Parameters follow placeholder order:
                                    // units, units, unit cost, product code.
                                    if (this.cmbEstAmx.Text == "Estoque")
                                    {
                                        query = "Qtde = Qtde + ?, estoque2 = estoque2 + ? ";
                                    }
                                    else
                                    {
                                        query = "qtdealm = qtdealm + ?, estoque2 = estoque2 + ? ";
                                    }
                                    con.AdicionarParametro(MySqlDbType.Decimal, estoque);
                                    con.AdicionarParametro(MySqlDbType.Decimal, estoque);
                                    con.AdicionarParametro(MySqlDbType.Decimal, valor);
                                    con.AdicionarParametro(MySqlDbType.Int32, cmbProdutos.SelectedValue);
                                    query = "UPDATE matprima SET " + query + ", preco = ? WHERE Codigo = ?";
                                    con.Insere(query);
                                    // Dropping the second units value and the cost leaves units
                                    // and product code, the two placeholders of the ajuste update,
                                    // which raises ajuste on every product whose composicao
                                    // includes this matprima code.
                                    con.RemoverParametro(1, 2);
                                    query = "UPDATE produtos INNER JOIN composicao ON produtos.Codigo = composicao.Codigop INNER JOIN matprima ON matprima.Codigo = composicao.Codigom SET produtos.ajuste = produtos.ajuste + ? WHERE matprima.Codigo = ?";
                                    con.Insere(query);
                                    // Edit reversal: subtracts the cached unit count quantidade
                                    // from the previously selected product idproduto, in the store
                                    // column chosen by the current cmbEstAmx text.
                                    if (btnIncluirProduto.Text == "Gravar alterações")
                                    {
                                        con.LimparParametros();
                                        con.AdicionarParametro(MySqlDbType.Decimal, quantidade);
                                        con.AdicionarParametro(MySqlDbType.Decimal, quantidade);
                                        con.AdicionarParametro(MySqlDbType.Int32, idproduto);
                                        query = "UPDATE matprima SET ";
                                        if (this.cmbEstAmx.Text == "Estoque")
                                        {
                                            query = query + "Qtde = Qtde - ?, estoque2 = estoque2 - ? ";
                                        }
                                        else
                                        {
                                            query = query + "qtdealm = qtdealm - ?, estoque2 = estoque2 - ?  ";
                                        }
                                        query = query + " WHERE Codigo = ?";
                                        // The boolean result of Insere is only written to the
                                        // console; the flow continues either way.
                                        if (con.Insere(query))
                                        {
                                            Console.WriteLine("Alterou matéria prima");
                                        }
                                        else
                                        {
                                            Console.WriteLine("Não alterou materia prima");
                                        }
                                        // Keeps the first quantity and adds the product code, so
                                        // the ajuste decrease mirrors the increase made above.
                                        con.RemoverParametro(1, 2);
                                        con.AdicionarParametro(MySqlDbType.Int32, idproduto);
                                        query = "UPDATE produtos INNER JOIN composicao ON produtos.Codigo = composicao.Codigop INNER JOIN matprima ON matprima.Codigo = composicao.Codigom SET produtos.ajuste = produtos.ajuste - ? WHERE matprima.Codigo = ?";
                                        if (con.Insere(query))
                                        {
                                            Console.WriteLine("Alterou produtos");
                                        }
                                        else
                                        {
                                            Console.WriteLine("Não alterou produtos");
                                        }
                                        con.LimparParametros();
                                        con.AdicionarParametro(MySqlDbType.Int32, idproduto);
                                        con.AdicionarParametro(MySqlDbType.Int32, idnf);
                                        query = "SELECT id FROM infeentrada WHERE produtoid = ? AND nfeid = ?";
                                        object ide = con.ConsultarValor(query);
                                        con.LimparParametros();
                                        // Removes ledger entries of type E linked to the grid's
                                        // current row id.
                                        con.AdicionarParametro(MySqlDbType.Int32, dgv.CurrentRow.Cells["id"].Value);
                                        con.Insere("DELETE FROM estoque WHERE idItemNota = ? AND Tipo = 'E'");
                                    }
                                    // idItemNota for the new ledger entry is taken as the highest
                                    // id in infeentrada, not from lastid.
                                    query = "SELECT id FROM infeentrada ORDER BY id DESC LIMIT 1";
                                    object idse = con.ConsultarValor(query);
                                    con.LimparParametros();
                                    con.AdicionarParametro(MySqlDbType.Int32, cmbProdutos.SelectedValue);
                                    // custo is the box-based line value and qtde the unit count;
                                    // obs carries the note number read from nfeentrada.
                                    con.AdicionarParametro(MySqlDbType.Decimal, valorliquido);
                                    con.AdicionarParametro(MySqlDbType.VarChar, "Entrada nota " + dt.Rows[0]["nNF"].ToString());
                                    con.AdicionarParametro(MySqlDbType.Decimal, estoque);
                                    con.AdicionarParametro(MySqlDbType.Int32, idnf);
                                    con.AdicionarParametro(MySqlDbType.VarChar, cmbFornecedor.Text);
                                    con.AdicionarParametro(MySqlDbType.Int32, cmbFornecedor.SelectedValue);
                                    con.AdicionarParametro(MySqlDbType.Int32, idse);
                                    con.Insere("INSERT INTO estoque (codigo, data, custo, obs, tipo, qtde, nf, fornecedor, idforn, iditemnota ) VALUES ( ?, NOW(), ?, ?, 'E', ?, ?, ?, ?, ?)");
                                    con.LimparParametros();
                                    // The same ICMS rate fills both placeholders of the IF, so
                                    // pICMS keeps the larger of its stored value and this item's
                                    // rate: stored 12 with item 18 gives 18, stored 12 with item 7
                                    // keeps 12.
                                    con.InserirParametro(0, MySqlDbType.Decimal, txtAliqICMSProduto.Text.ToDecimal(Configs.ptBR));
                                    con.InserirParametro(1, MySqlDbType.Decimal, txtAliqICMSProduto.Text.ToDecimal(Configs.ptBR));
                                    con.AdicionarParametro(MySqlDbType.Int32, idnf);
                                    query = "UPDATE nfeentrada  SET ";
                                    query = query + "`pICMS` = IF(`pICMS` > ?, `pICMS`, ?) ";
                                    query = query + "WHERE id = ?";
                                    con.Insere(query);
                                }
                                else
                                {
                                    // date becomes datacadastro of the new rows; when editing, the
                                    // original registration date is kept if an earlier estoque row
                                    // is found.
                                    DateTime date = DateTime.Now;
                                    if (btnIncluirProduto.Text == "Gravar alterações")
                                    {
                                        // With the note id already in place from the SELECT,
                                        // adding the product id gives the pair used by the lookup
                                        // and both deletes, so the old estoque2 and estoque rows
                                        // are replaced rather than duplicated. The product id is
                                        // then dropped again.
                                        con.AdicionarParametro(MySqlDbType.Int32, idproduto);
                                        query = "SELECT datacadastro FROM estoque WHERE idnota = ? AND produto = ?";
                                        object dc = con.ConsultarValor(query);
                                        if (dc != null)
                                        {
                                            date = Convert.ToDateTime(dc);
                                        }
                                        query = "DELETE FROM estoque2 WHERE idnota = ? AND produto = ?";
                                        con.Insere(query);
                                        query = "DELETE FROM estoque WHERE idnota = ? AND produto = ?";
                                        con.Insere(query);
                                        con.RemoverUltimoParametro();
                                    }
                                    // vencimento is two years after the registration date.
                                    DateTime time = date.AddYears(2);
                                    // Inserting at positions 0 to 5 pushes the note id to position
                                    // 6, and the date goes to 7, giving the order fornecedor,
                                    // nota, estoque, custo, produto, vencimento, idnota,
                                    // datacadastro that both INSERTs expect.
                                    con.InserirParametro(0, MySqlDbType.Int32, cmbFornecedor.SelectedValue);
                                    con.InserirParametro(1, MySqlDbType.VarChar, txtNumeroNota.Text);
                                    con.InserirParametro(2, MySqlDbType.Decimal, estoque);
                                    con.InserirParametro(3, MySqlDbType.Decimal, valor);
                                    con.InserirParametro(4, MySqlDbType.Int32, cmbProdutos.SelectedValue);
                                    con.InserirParametro(5, MySqlDbType.DateTime, time);
                                    con.InserirParametro(7, MySqlDbType.DateTime, date);
                                    query = "INSERT INTO estoque2 (fornecedor, nota, estoque, custo, produto, tipo, vencimento, idnota, usuario, datacadastro) ";
                                    query = query + "VALUES (?, ?, ?, ?, ?, 'E', ?, ?, 'DRADATO FISCAL', ?)";
                                    // The same parameter list is used twice, so estoque2 and
                                    // estoque receive identical rows.
                                    con.Insere(query);
                                    query = "INSERT INTO estoque (fornecedor, nota, estoque, custo, produto, tipo, vencimento, idnota, usuario, datacadastro) ";
                                    query = query + "VALUES (?, ?, ?, ?, ?, 'E', ?, ?, 'DRADATO FISCAL', ?)";
                                    con.Insere(query);
                                    // Removing the date and the first six values leaves the note
                                    // id for WHERE id = ?, ahead of which the two rate values are
                                    // inserted for the same pICMS maximum update as the other
                                    // branch.
                                    con.RemoverParametro(7);
                                    con.RemoverParametro(0, 6);
                                    con.InserirParametro(0, MySqlDbType.Decimal, txtAliqICMSProduto.Text.ToDecimal(Configs.ptBR));
                                    con.InserirParametro(1, MySqlDbType.Decimal, txtAliqICMSProduto.Text.ToDecimal(Configs.ptBR));
                                    query = "UPDATE nfeentrada  SET ";
                                    query = query + "`pICMS` = IF(`pICMS` > ?, `pICMS`, ?) ";
                                    query = query + "WHERE id = ?";
                                    con.Insere(query);
                                }
                            }
                        }
                        // After saving an edit the old grid row is removed and the caption returns
                        // to insert mode.
                        if (btnIncluirProduto.Text == "Gravar alterações")
                        {
                            dgv.Rows.Remove(dgv.CurrentRow);
                            btnIncluirProduto.Text = "Incluir produto";
                        }
                        // Unless cbValor is checked, the CFOP and CST selections are cleared; the
                        // CFOP handler is detached during the reset so
                        // txtCFOPProduto_SelectedIndexChanged does not run for it.
                        if (cbValor.Checked == false)
                        {
                            this.txtCFOPProduto.SelectedIndexChanged -= new System.EventHandler(this.txtCFOPProduto_SelectedIndexChanged);
                            txtCFOPProduto.SelectedIndex = -1;
                            this.txtCFOPProduto.SelectedIndexChanged += new System.EventHandler(this.txtCFOPProduto_SelectedIndexChanged);
                            txtCSTProduto.SelectedIndex = -1;
                        }

                        // limpaProduto runs after every save, including when no stock path ran.
                        limpaProduto();
                    }
                }
            }
            
        }

        /// <summary>
        /// Works on whichever TextBox raised it and clears that box's error mark once it holds any
        /// text.
        /// </summary>
        private void txtUnidadeProduto_TextChanged(object sender, EventArgs e)
        {
            if(((TextBox)sender).Text.Length > 0)
            {
                error.SetError((TextBox)sender, "");
            }
        }

        /// <summary>
        /// Clears the error mark only for a positive number; zero or a negative value leaves it,
        /// and text that is not a number shows the conversion error in a message box on that
        /// keystroke.
        /// </summary>
        private void txtQuantidadeProduto_TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text != "")
            {
                try 
                {
                    if(Convert.ToDecimal(((TextBox)sender).Text) > 0)
                    {
                        error.SetError((TextBox)sender, "");
                    }
                    
                }catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Caches the selected row's values in form fields for the edit, delete and total
        /// adjustments. Grid numbers hold dots and are turned into commas before conversion,
        /// undoing the formatting applied when rows are added.
        /// </summary>
        private void dgv_SelectionChanged(object sender, EventArgs e)
        {
            if (dgv.Rows.Count > 0)
            {
                this.btnAlterarProduto.Enabled = true;
                this.btnExcluirProduto.Enabled = true;
                // An empty units-per-box cell counts as 1, so dividing by it in
                // btnAlterarProduto_Click leaves the quantity unchanged.
                if (dgv.CurrentRow.Cells["qtdCaixa"].Value.ToString() != "")
                {
                    qtdcaixa = Convert.ToDecimal(dgv.CurrentRow.Cells["qtdCaixa"].Value.ToString().Replace(".", ","));
                }
                else 
                {
                    qtdcaixa = 1;
                }
                // quantidade is the unit count and valor the unit cost, as stored when the row was
                // added.
                quantidade = Convert.ToDecimal(dgv.CurrentRow.Cells["Quantidade"].Value.ToString().Replace(".", ","));
                valor = Convert.ToDecimal(dgv.CurrentRow.Cells["Valor"].Value.ToString().Replace(".", ","));
                idproduto = dgv.CurrentRow.Cells["idproduto"].Value.ToString();
                cfop = dgv.CurrentRow.Cells["CFOP"].Value.ToString();
                cst = dgv.CurrentRow.Cells["CST"].Value.ToString();
                ncm = dgv.CurrentRow.Cells["NCM"].Value.ToString();
                icms = dgv.CurrentRow.Cells["Icms"].Value.ToString().Replace(".", ",");
                st = dgv.CurrentRow.Cells["ST"].Value.ToString().Replace(".", ",");
                valicmsst = dgv.CurrentRow.Cells["ICMSCST"].Value.ToString().Replace(".", ",");
                aliqicms = dgv.CurrentRow.Cells["Aliqicms"].Value.ToString().Replace(".", ",");
                ipi = dgv.CurrentRow.Cells["Ipi"].Value.ToString().Replace(".", ",");
                unidade = dgv.CurrentRow.Cells["Unidade"].Value.ToString().Replace(".", ",");
                desconto = dgv.CurrentRow.Cells["Desconto"].Value.ToString().Replace(".", ",");
                outros = dgv.CurrentRow.Cells["Outros"].Value.ToString().Replace(".", ",");
                isento = dgv.CurrentRow.Cells["Isento"].Value.ToString().Replace(".", ",");
            }
        }

        /// <summary>
        /// Deletes the selected item after confirmation, reversing its stock and removing it from
        /// the running total, the note totals and the grid.
        /// </summary>
        private void btnExcluirProduto_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente excluir este produto?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                using (DataAccess con = new DataAccess())
                {
                    string query = "";
                    // idproduto is refreshed from the row here, while quantidade and valor still
                    // come from the last dgv_SelectionChanged.
                    string id = dgv.CurrentRow.Cells["id"].Value.ToString();
                    idproduto = dgv.CurrentRow.Cells["idproduto"].Value.ToString();
                    if (Configs.banco == "elmevex")
                    {
                        con.AdicionarParametro(MySqlDbType.VarChar, "Excluiu um produto na NF com o id "+idnf+" modelo:"+ txtModelo.Text+" serie:" + txtSerie.Text+" numero:" + txtNumeroNota.Text+". Produto id:" + idproduto);
                        query = "INSERT INTO logs (log, datahora, usuario, tipo) VALUES ";
                        query += "(?, NOW(), 'SINTEGRA', 'SINTEGRA')";
                        con.Insere(query);
                        con.LimparParametros();
                        con.AdicionarParametro(MySqlDbType.Int32, id);
                        // EstAlm decides which stock column is decreased: E decreases Qtde and
                        // estoque2, A decreases qtdealm, and any other value leaves only the
                        // ajuste decrease. The parameter count follows the same split: four, three
                        // or two.
                        query = "SELECT id, EstAlm FROM infeentrada WHERE id = ?";
                        DataTable dt = con.Consultar(query);
                        if (dt != null)
                        {
                            query = string.Empty;
                            con.LimparParametros();
                            if (dt.Rows[0]["EstAlm"].ToString() == "E")
                            {
                                con.AdicionarParametro(MySqlDbType.Decimal, quantidade);
                                con.AdicionarParametro(MySqlDbType.Decimal, quantidade);
                                query = "Qtde = Qtde - ?, estoque2 = estoque2  - ?,";
                            }

                            else if (dt.Rows[0]["EstAlm"].ToString() == "A")
                            {
                                con.AdicionarParametro(MySqlDbType.Decimal, quantidade);
                                query = "qtdealm = qtdealm - ?,";
                            }
                            con.AdicionarParametro(MySqlDbType.Decimal, quantidade);
                            con.AdicionarParametro(MySqlDbType.Int32, idproduto);
                            // The LEFT JOINs let the matprima row be updated even when no
                            // composicao links it to a product.
                            query = "UPDATE matprima LEFT JOIN composicao ON matprima.Codigo = composicao.Codigom LEFT JOIN produtos ON produtos.Codigo = composicao.Codigop SET " + query + " produtos.ajuste = produtos.ajuste - ? WHERE matprima.Codigo = ?";
                            con.Insere(query);
                            con.LimparParametros();
                            // Ledger entries are matched by the item's id before the infeentrada
                            // row itself is removed.
                            con.AdicionarParametro(MySqlDbType.Int32, Convert.ToInt32(dt.Rows[0]["id"]));
                            con.Insere("DELETE FROM estoque WHERE idItemNota = ? AND Tipo = 'E'");
                            con.LimparParametros();
                            con.AdicionarParametro(MySqlDbType.Int32, id);
                            query = "DELETE FROM infeentrada WHERE id = ?";
                            con.Insere(query);
                            limpaProduto();
                        }
                    }
                    else
                    {
                        // Other layout: estoque2 rows for this note and product are deleted, while
                        // estoque rows go only if the user confirms the second question.
                        con.LimparParametros();
                        con.AdicionarParametro(MySqlDbType.Int32, idnf);
                        con.AdicionarParametro(MySqlDbType.Int32, idproduto);
                        query = "DELETE FROM estoque2 WHERE idnota = ? AND produto = ?";
                        con.Insere(query);
                        if (MessageBox.Show("Deseja remover este produto do estoque?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            query = "DELETE FROM estoque WHERE idnota = ? AND produto = ? ";
                            con.Insere(query);
                        }
                        con.LimparParametros();
                        con.AdicionarParametro(MySqlDbType.Int32, id);
                        con.Insere("DELETE FROM infeentrada WHERE id = ?");
                    }
                    // Takes the item's unit cost times unit count off the running total, e.g. 2,00
                    // × 24 = 48,00, and saves the new totals to the note.
                    total = total - (valor * quantidade);
                    lblTotalProduto.Text = total.ToString("C2");
                    txtValorTotalProdutos.Text = total.ToString();
                    con.LimparParametros();
                    con.AdicionarParametro(MySqlDbType.Double, txtValorTotalProdutos.Text.ToDouble(Configs.ptBR));
                    con.AdicionarParametro(MySqlDbType.Double, txtValTotalNota.Text.ToDouble(Configs.ptBR));
                    con.AdicionarParametro(MySqlDbType.Int32, idnf);
                    query = "UPDATE nfeentrada SET vProd = ?, vNF = ? WHERE id = ?";
                    con.Insere(query);
                    dgv.Rows.Remove(dgv.CurrentRow);
                    // With the last row gone, the edit and delete buttons are disabled.
                    if (dgv.Rows.Count == 0)
                    {
                        this.btnExcluirProduto.Enabled = false;
                        this.btnAlterarProduto.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Puts the selected item back into the input fields and switches btnIncluirProduto to edit
        /// mode, so its next click deletes and reinserts the item.
        /// </summary>
        private void btnAlterarProduto_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedIndex = 1;
            btnIncluirProduto.Text = "Gravar alterações";
            cmbProdutos.SelectedValue = idproduto;
            using (DataAccess con = new DataAccess())
            {
                con.AdicionarParametro(MySqlDbType.Int32, dgv.CurrentRow.Cells["id"].Value);
                // The store choice is read from the database: A selects Almoxarifado, anything
                // else Estoque.
                cmbEstAmx.SelectedItem = Convert.ToString(con.ConsultarValor("SELECT EstAlm FROM infeentrada WHERE id = ?")) == "A" ? "Almoxarifado" : "Estoque";
            }
            txtUnidadeProduto.Text = unidade;
            txtCFOPProduto.Text = cfop;
            // CST is left-padded to three digits before selection, e.g. 60 becomes 060.
            txtCSTProduto.SelectedItem = cst.PadLeft(3, '0');
            txtNCM.Text = ncm;
            // Converts the cached unit figures back into boxes: 24 units with 12 per box gives
            // quantity 2, and a unit cost of 2,00 gives 24,00 per box. Values go through double
            // and are shown with commas.
            txtQuantidadeProdUn.Text = qtdcaixa.ToString().Replace(".", ",");
            txtQuantidadeProduto.Text = (double.Parse(quantidade.ToString()) / double.Parse(qtdcaixa.ToString())).ToString().Replace(".", ",");
            txtValProduto.Text = (double.Parse(valor.ToString()) * double.Parse(qtdcaixa.ToString())).ToString().Replace(".", ",");
            txtQuantidadeProdUn.Text = qtdcaixa.ToString().Replace(".",",");
            txtQuantidadeProduto.Text = (double.Parse(quantidade.ToString()) / double.Parse(qtdcaixa.ToString())).ToString().Replace(".", ",");
            txtValProduto.Text = (double.Parse(valor.ToString()) * double.Parse(qtdcaixa.ToString())).ToString().Replace(".", ",");
            txtValBaseCalcICMSProduto.Text = icms.Replace(".", ",");
            txtValBc_STProduto.Text = st.Replace(".", ",");
            txtAliqICMSProduto.Text = aliqicms.Replace(".", ",");
            txtValIpiProduto.Text = ipi.Replace(".", ",");
            txtDesconto.Text = desconto.Replace(".", ",");
            txtValICMSST.Text = valicmsst.Replace(".", ",");
            txtProdOutros.Text = outros.Replace(".", ",");
            txtProdIsento.Text = isento.Replace(".", ",");
            txtBaseFCP.Text = dgv.CurrentRow.Cells["vBCFCPST"].Value.ToString().Replace(".", ",");
            txtPorFCP.Text = dgv.CurrentRow.Cells["pFCPST"].Value.ToString().Replace(".", ",");
            txtValFCP.Text = dgv.CurrentRow.Cells["vFCPST"].Value.ToString().Replace(".", ",");
            // An empty freight cell shows as 0.
            if (dgv.CurrentRow.Cells["Frete"].Value.ToString() != "")
                txtFreteProd.Text = dgv.CurrentRow.Cells["Frete"].Value.ToString().Replace(".", ",");
            else
                txtFreteProd.Text = "0";
            // lblTotalProd is recomputed as boxes times price, the figure btnIncluirProduto_Click
            // later divides by the unit count; it is set only when quantity, price and discount
            // are all filled.
            try
            {
                if(txtQuantidadeProduto.Text != "" && txtValProduto.Text != "" && txtDesconto.Text != "")
                {
                    lblTotalProd.Text = convertevalordecimal(Convert.ToDecimal(txtQuantidadeProduto.Text) * Convert.ToDecimal(txtValProduto.Text))
                     .ToString();
                }
            }catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Double-clicking a cell runs the same edit path as the Alterar button.
        /// </summary>
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnAlterarProduto.PerformClick();
        }
        #endregion
    }
}
