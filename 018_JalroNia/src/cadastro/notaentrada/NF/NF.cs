/*
 * Records incoming invoices on a Windows Forms screen, keeping the header, product entry and
 * payment installments in step with MySQL tables. btnOK_Click validates the header, checks that
 * the same model, series, number and supplier document are not already stored, and inserts the
 * header into nfeentrada. In one Configs.banco mode it also writes a log row and landespesas
 * installment rows. btnLocalizarNota_Click works the other way: it loads a stored header, its
 * installments and its items (infeentrada) back into the controls and grids. Both paths set the
 * idnf field and switch which group boxes and buttons are enabled, so product editing opens only
 * after a header exists. The remaining handlers clear ErrorProvider marks as the user corrects
 * fields.
 */
#region Using directives

using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DRADATO.Controles;
using MySql.Data.MySqlClient;

#endregion

namespace EntradaNF
{
    public partial class NF : Form
    {
        #region Funções Dos Produtos

        /// <summary>
        /// Resets every product-entry control to its empty state: no combo selections, blank unit
        /// and NCM, and "0,00" in all numeric fields. It also restores the button caption to
        /// "Incluir produto", re-enables the product combo and clears the error marks left on the
        /// product total, base, other and exempt fields.
        /// </summary>
        void limpaProduto()
        {            
            cmbProdutos.SelectedIndex = -1;
            txtUnidadeProduto.Text = "";
            // Detaches the CFOP selection handler before setting SelectedIndex to -1 and
            // reattaches it afterwards, so clearing the combo does not run
            // txtCFOPProduto_SelectedIndexChanged against an empty selection.
            txtCFOPProduto.SelectedIndexChanged -= new EventHandler(txtCFOPProduto_SelectedIndexChanged);
            txtCFOPProduto.SelectedIndex = -1;
            txtCFOPProduto.SelectedIndexChanged += new EventHandler(txtCFOPProduto_SelectedIndexChanged);
            txtCSTProduto.SelectedIndex = -1;
            txtQuantidadeProdUn.Text = "0,00";
            txtQuantidadeProduto.Text = "0,00";
            txtValProduto.Text = "0,00";
            txtValBaseCalcICMSProduto.Text = "0,00";
            txtValBc_STProduto.Text = "0,00";
            txtValICMSST.Text = "0,00";
            txtAliqICMSProduto.Text = "0,00";            
            txtValIpiProduto.Text = "0,00";
            txtNCM.Text = "";
            txtProdIsento.Text = "0,00";
            txtProdOutros.Text = "0,00";
            txtBaseFCP.Text = "0,00";
            txtPorFCP.Text = "0,00";
            txtValFCP.Text = "0,00";
            lblTotalProd.Text = "R$ 0,00";
            // The product combo and the "Incluir produto" caption are put back here because
            // editing an existing item may have changed them.
            cmbProdutos.Enabled = true;
            btnIncluirProduto.Text = "Incluir produto";
            txtFreteProd.Text = "0,00";
            txtDesconto.Text = "0,00";

            // An empty message removes the ErrorProvider icon from each of these four controls.
            error.SetError(lblTotalProd, "");
            error.SetError(txtValBaseCalcICMSProduto, "");
            error.SetError(txtProdOutros, "");
            error.SetError(txtProdIsento, "");
        }

        private void btnLimpar_Click(object sender, EventArgs e)
        {
            limpaProduto();
        }
        
        #endregion
    
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
           
        }

        /// <summary>
        /// Saves a new invoice header, and in one Configs.banco mode its installments too. Any
        /// exception along the way is caught at the end and shown in a message box.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // In the Configs.banco mode that stores installments, a non-bonus invoice must
                // have at least one row in dgvLanc before it can be saved.
                if (dgvLanc.Rows.Count == 0 && Configs.banco == "elmevex" && cbBonificacao.Checked == false)
                {
                    MessageBox.Show("Insira ao menos uma data de vencimento para gravar!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The two checks are separate statements, so both always run; the save goes ahead
                // only when each of them returns false.
                bool erroNFDados = verificaNFDados();
                bool erroNF = verificaNF();

                if (!erroNFDados && !erroNF)
                {
                    using (DataAccess da = new DataAccess())
                    {
                        barprogresso("iniciar", 0);
                        // These four positional parameters feed the four ? of the duplicate query,
                        // so the order of the calls must match the WHERE clause.
                        da.AdicionarParametro(MySqlDbType.Int32, txtModelo.Text);                        
                        da.AdicionarParametro(MySqlDbType.String, txtSerie.Text);                        
                        da.AdicionarParametro(MySqlDbType.Int32, txtNumeroNota.Text);                        
                        // Strips '-', '.' and '/' from the supplier document, and the SQL strips
                        // the same characters from the stored column, so masked and unmasked forms
                        // compare equal.
                        da.AdicionarParametro(MySqlDbType.String, txtCNPJFornecedor.Text.Replace("-","").Replace(".", "").Replace("/",""));
                        string sql;
                        // The supplier table, its key column and its document column differ by
                        // Configs.banco: fornec joined on Codigo matched by CGC, or fornecedores
                        // joined on id matched by documento.
                        if (Configs.banco == "elmevex")
                        {
                            sql = "SELECT nfeentrada.id FROM nfeentrada ";
                            sql += "INNER JOIN fornec ON fornec.Codigo = nfeentrada.emit ";
                            sql += "WHERE `mod` = ? AND serie = ? AND nNF = ? AND replace(replace(replace(CGC,'-',''),'.',''),'/','') = ?";
                        }
                        else
                        {
                            sql = "SELECT nfeentrada.id FROM nfeentrada ";
                            sql += "INNER JOIN fornecedores ON fornecedores.id = nfeentrada.emit ";
                            sql += "WHERE `mod` = ? AND serie = ? AND nNF = ? AND replace(replace(replace(documento,'-',''),'.',''),'/','') = ?";
                        }
                        barprogresso("add", 30);
                        // A non-null result means an invoice with the same model, series, number
                        // and supplier already exists, and nothing is inserted.
                        object idnf = da.ConsultarValor(sql);
                        if (idnf != null)
                        {
                            MessageBox.Show("Esta nota fiscal ja esta cadastrada", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            string modfrete = "";
                            string subserie = "";
                            // Freight fields are stored only when cbFrete is checked: modFrete
                            // becomes "1" for CIF and "2" otherwise. Without freight, both
                            // modFrete and subserie are saved as empty strings.
                            if (cbFrete.Checked == true)
                            {
                                modfrete = (rbCIF.Checked == true ? "1" : "2");
                                subserie = txtSubserie.Text;
                            }

                            // Clears the four duplicate-check parameters so that the first
                            // parameter added below binds to the first ? of the INSERT.
                            da.LimparParametros();
                            // The column list and the VALUES text are built in parallel. Each
                            // AdicionarParametro call fills the next ? in order, and columns the
                            // screen does not capture receive literal '' or '0' values.
                            sql = "INSERT INTO nfeentrada ( ";
                            sql += "NFe, emit, CFOP, cUF, cNF,";
                            sql += " natOP, indPag, `mod`, ";
                            sql += "serie, nNF, dhEmi,";
                            sql += "dhSaiEnt, hSaiEnt, ";
                            sql += "tpNF, idDest, cMunFG, NFRef, tpImp, tpEmis, cDV, ";
                            sql += "tpAmb, finNFe, indFinal, indPres, procEmi, verProc, dhCont, xJust,";
                            sql += "vBC, vICMS, vBCST, vST, vProd, vFrete,";
                            sql += "vSeg, vDesc, vII, vIPI,";
                            sql += "vPIS, vOutro, vIsento, vNF, ";
                            sql += "vTotTrib, vICMSDeson, vServ_Opc, vBC_Opc, vISS_Opc, vPIS_Opc, vCOFINS_Opc,";
                            sql += "dCompet, vDeducao_Opc, vOutro_Opc, vDescIncond_Opc, vDescCond_Opc, vISSRet_Opc, ";
                            sql += "vRetPIS, vRetCOFINS, vRetCSLL, vBCIRRF, vIRRF, vBCRetPrev, vRetPrev, data,";
                            sql += "nffrete, modFrete, subserie, nfenergia, pICMS, consignados, vFCPST, vFCPSTRet";
                            sql += ") VALUES ";
                            da.AdicionarParametro(MySqlDbType.String, txtIDNF.Text);
                            da.AdicionarParametro(MySqlDbType.Int32, cmbFornecedor.SelectedValue);
                            da.AdicionarParametro(MySqlDbType.Int32, txtCFOPNota.Text);
                            da.AdicionarParametro(MySqlDbType.Int32, cmbUF.SelectedValue);
                            // The literal '' here fills the cNF column, which is not taken from
                            // the form.
                            sql += "(?, ?, ?, ?,'',";

                            da.AdicionarParametro(MySqlDbType.String, txtNaturezaOpNota.Text);
                            da.AdicionarParametro(MySqlDbType.Int32, txtModelo.Text);
                            sql += " ?, '', ?, ";
                            da.AdicionarParametro(MySqlDbType.String, txtSerie.Text);
                            da.AdicionarParametro(MySqlDbType.Int32, txtNumeroNota.Text);
                            // Dates are sent as "yyyy-MM-dd" strings and the exit time as
                            // "HH:mm:ss", all taken from the date and time pickers.
                            da.AdicionarParametro(MySqlDbType.String, txtDataEmissao.Value.ToString("yyyy-MM-dd")); //ADICIONA O VALOR DA DATA DE EMISSAO
                            sql += "?, ?, ?,";
                            da.AdicionarParametro(MySqlDbType.String, txtDataSaida.Value.ToString("yyyy-MM-dd")); //ADICIONA O VALOR DA DATA DE SAIDA
                            da.AdicionarParametro(MySqlDbType.String, txtHora.Value.ToString("HH:mm:ss")); 
                            sql += "?, ?,";
                            da.AdicionarParametro(MySqlDbType.String, cmbMunicipio.SelectedValue); //ADICIONA O VALOR DO MUNICIPIO
                            sql += "'0', '', ?, '', '', '', '',";
                            sql += "'', '', '', '', '', '', '', '',";
                            // Monetary text fields are converted with the Configs.ptBR setting,
                            // matching the comma-decimal "0,00" format the form uses for its
                            // fields.
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtBaseCalculoICMSNota.Text, Configs.ptBR)); //ADICIONA O VALOR DA BASE DE CALCULO DO ICMS                            
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtValorICMSNota.Text, Configs.ptBR)); //ADICIONA O VALOR DO ICMS
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtBaseCalcICMS_STNota.Text, Configs.ptBR)); //ADICIONA O VALOR DA BASE DE CALCULO DO ICMS ST
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtValICMS_STNota.Text, Configs.ptBR)); //ADICIONA O VALOR DO ICMS ST                            
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtValorTotalProdutos.Text, Configs.ptBR)); //ADICIONA O VALOR DO TOTAL DOS PRODUTOS
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtValFreteNota.Text, Configs.ptBR)); //ADICIONA O VALOR DO FRETE
                            sql += "?, ?, ?, ?, ?, ?,";
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtValSeguroNota.Text, Configs.ptBR)); //ADICIONA O VALOR DO SEGURO
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtDescontoNF.Text, Configs.ptBR)); //ADICIONA O VALOR DO DESCONTO
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtValTotalIPINota.Text, Configs.ptBR)); //ADICIONA O VALOR DO TOTAL DO IPI
                            sql += "?, ?, '', ?,";                            
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtPIS.Text, Configs.ptBR));
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtOutrasDespNota.Text, Configs.ptBR));
                            // The exempt amount and, below, the rate (pICMS) are sent as Decimal,
                            // while the other totals are sent as Double.
                            da.AdicionarParametro(MySqlDbType.Decimal, Extensoes.ToDecimal(txtIsento.Text, Configs.ptBR));
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtValTotalNota.Text, Configs.ptBR));
                            sql += "?, ?, ?, ?,";
                            sql += "'', '', '', '', '', '', '', ";
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtOutros.Text, Configs.ptBR));                            
                            sql += "'',  '', ?, '', '', '',";
                            // The data column records when the row was saved, not any date printed
                            // on the invoice.
                            da.AdicionarParametro(MySqlDbType.DateTime, DateTime.Now); //ADICIONA O DIA ATUAL
                            sql += "'', '', '', '', '', '', '', ?,";
                            // nffrete and nfenergia are stored as 1 or 0 from their check boxes,
                            // and consignados as the string "1" or "0". The load path reads these
                            // values back with the same encoding.
                            da.AdicionarParametro(MySqlDbType.Int32, (cbFrete.Checked == true ? 1 : 0));
                            da.AdicionarParametro(MySqlDbType.String, modfrete);
                            da.AdicionarParametro(MySqlDbType.String, subserie);
                            da.AdicionarParametro(MySqlDbType.Int32, (cbEnergia.Checked == true ? 1 : 0));
                            da.AdicionarParametro(MySqlDbType.Decimal, Extensoes.ToDecimal(txtAliquota.Text, Configs.ptBR));
                            da.AdicionarParametro(MySqlDbType.String, (cbConsignados.Checked == true ? "1" : "0"));
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtValorFCP.Text, Configs.ptBR));
                            da.AdicionarParametro(MySqlDbType.Double, Extensoes.ToDouble(txtRetFCP.Text, Configs.ptBR));
                            sql += "?, ?, ?, ?, ?, ?, ?, ?) ";
                            barprogresso("add", 60);
                            // InsereGetId returns the generated id, and only a positive value is
                            // treated as a successful insert.
                            int idingr = da.InsereGetId(sql);
                            if (idingr > 0)
                            {
                                // The new id is kept in idnf, where it becomes the idnota of the
                                // installment rows below.
                                this.idnf = idingr.ToString();
                                // Once saved, the header is locked and OK is disabled, so the same
                                // invoice cannot be inserted twice from this screen. Changes to
                                // the header and product entry are opened up through the buttons
                                // enabled here.
                                gbNF.Enabled = false;
                                gbNotaFiscal.Enabled = false;

                                btnOK.Enabled = false;
                                btnAlterarNF.Enabled = true;                                
                                btnAlterarProdutoNF.Enabled = true;
                                btnIncluirProduto.Enabled = true;
                                btnIncluirProduto.Text = "Adicionar produtos";
                                btnExcluirNota.Enabled = true;

                                barprogresso("add", 90);

                                if (Configs.banco == "elmevex")
                                {
                                    // Writes an audit row describing the new invoice, with a fixed
                                    // user and type value.
                                    da.LimparParametros();
                                    da.AdicionarParametro(MySqlDbType.String, "Cadastrou uma nova NF com o id " + this.idnf + " modelo:" + txtModelo.Text + " serie:" + txtSerie.Text + " numero:" + txtNumeroNota.Text);
                                    sql = "INSERT INTO logs (log, datahora, usuario, tipo) VALUES ";
                                    sql += "(?, NOW(), 'SINTEGRA', 'SINTEGRA')";
                                    da.Insere(sql);

                                    // Installments are inserted as multi-row INSERT statements.
                                    // Each row adds seven parameters and a "(?, ?, ?, ?, ?, ?, ?)"
                                    // group, and after each flush the parameters and the values
                                    // text are reset.
                                    sql = "INSERT INTO landespesas (codigo, data, valor, descricao, pago, idfornec, idnota) VALUES ";
                                    string values = string.Empty;
                                    da.LimparParametros();
                                    DateTime venc;
                                    for (int i = 0; i < dgvLanc.Rows.Count; i++)
                                    {
                                        // The due date is converted from the grid cell, and only
                                        // its date part is stored.
                                        venc = Convert.ToDateTime(dgvLanc.Rows[i].Cells["vencimento"].Value);                                        
                                        da.AdicionarParametro(MySqlDbType.Int32, dgvLanc.Rows[i].Cells["idcentro"].Value);
                                        da.AdicionarParametro(MySqlDbType.DateTime, venc.Date);
                                        // Grid values are parsed with Configs.enUS because the
                                        // load path writes them into the grid with '.' as the
                                        // decimal separator.
                                        da.AdicionarParametro(MySqlDbType.Decimal, Extensoes.ToDecimal(dgvLanc.Rows[i].Cells["valor"].Value, Configs.enUS));
                                        da.AdicionarParametro(MySqlDbType.String, "Nota nº: " + txtNumeroNota.Text + " - Fornecedor " + cmbFornecedor.Text);
                                        da.AdicionarParametro(MySqlDbType.String, dgvLanc.Rows[i].Cells["pago"].Value.ToString());
                                        da.AdicionarParametro(MySqlDbType.Int32, cmbFornecedor.SelectedValue);
                                        da.AdicionarParametro(MySqlDbType.Int32, this.idnf);
                                        values += "(?, ?, ?, ?, ?, ?, ?)";
                                        // A flush happens at row 0, at every tenth index and at
                                        // the last row; otherwise a comma separator is appended.
                                        // For example, with 3 rows: i=0 sends one row, i=1 appends
                                        // ", ", and i=2 sends rows 1 and 2 together.
                                        if (i % 10 == 0 || i == (dgvLanc.Rows.Count - 1))
                                        {
                                            da.Insere(sql + values);
                                            da.LimparParametros();
                                            values = string.Empty;
                                        }
                                        else
                                        {
                                            values += ", ";
                                        }
                                    }
                                    // Installment removal is disabled after they have been written
                                    // with the invoice.
                                    btnExcluirLanc.Enabled = false;
                                }
                                barprogresso("parar", 100);
                                MessageBox.Show("Nota fiscal cadastrada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                barprogresso("parar", 100);
                                MessageBox.Show("Erro ao cadastrar a nota fiscal", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        barprogresso("parar", 100);
                    }
                }
                else
                {
                    // Validation failed: the header group is reopened, the product groups are
                    // disabled and the first tab is shown, so the user corrects the header before
                    // adding products.
                    gbNotaFiscal.Enabled = true;
                    gbProduto.Enabled = false;
                    gbProdutosInseridos.Enabled = false;
                    tabControl1.SelectedIndex = 0;
                    gbNF.Enabled = true;
                    MessageBox.Show("Preencha os dados da nota fiscal corretamente", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared text handler that removes the error mark once the box has text. If the sender is
        /// not a TextBox, the cast yields null and the resulting exception is swallowed by the
        /// empty catch.
        /// </summary>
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

        private void txtHora_TextChanged(object sender, EventArgs e)
        {
            error.SetError(txtHora, "");
        }

        private void txtDataSaida_ValueChanged(object sender, EventArgs e)
        {
            error.SetError(txtDataSaida, "");
        }

        /// <summary>
        /// The error mark is cleared only when the text parses as a decimal greater than zero in
        /// the current culture; zero or unparsable text leaves the mark in place.
        /// </summary>
        private void txtBaseCalculoICMSNota_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text != "")
            {
                decimal valor;
                if (decimal.TryParse((sender as TextBox).Text, out valor) && valor > 0)
                {
                    error.SetError((sender as TextBox), "");
                }
            }            
        }

        private void txtCFOPNota_TextChanged(object sender, EventArgs e)
        {
            // A lookup runs only for exactly four digits. For example, "1234" selects the bound
            // row with numero = 1234, and a value with no matching row clears the selection. The
            // digit check also keeps the text that is joined into the Select filter numeric.
            if (txtCFOPNota.Text.Length == 4 && txtCFOPNota.Text.All(c => c >= '0' && c <= '9'))
            {
                DataRow[] _cfop = (txtCFOPNota.DataSource as DataTable).Select("numero = " + txtCFOPNota.Text);
                if (_cfop.Length > 0)
                {
                    // The matching row's position in the bound DataTable is used as the combo
                    // index.
                    txtCFOPNota.SelectedIndex = _cfop[0].Table.Rows.IndexOf(_cfop[0]);
                }
                else
                {
                    txtCFOPNota.SelectedIndex = -1;
                }
            }
            else
            {
                txtNaturezaOpProduto.Text = "";
            }
        }

        /// <summary>
        /// Editing the operation nature clears the error mark shown on the header CFOP field.
        /// </summary>
        private void txtNaturezaOpNota_TextChanged(object sender, EventArgs e)
        {
            error.SetError(txtCFOPNota, "");
        }

        private void txtCnpjEmitente_TextChanged(object sender, EventArgs e)
        {
            error.SetError((sender as MaskedTextBox), "");
        }

        /// <summary>
        /// Opens the search dialog modally and loads the chosen invoice only when the dialog sets
        /// alterar to true.
        /// </summary>
        private void btnLocalizarNota_Click(object sender, EventArgs e)
        {
            pesquisaNF frmPesquisa = new pesquisaNF();
            frmPesquisa.ShowDialog();

            if (frmPesquisa.alterar == true)
            {
                barprogresso("iniciar", 0);
                // total is reset before the item loop below adds each item's value to it, so
                // totals from a previously loaded invoice are not carried over.
                avisoerroCFOP = true;
                total = 0;
                limpaNF();
                limpaNFDados();
                limpaProduto();
                // Puts the screen in edit mode for a stored invoice: the header is locked, OK is
                // disabled, and Alterar, Excluir and "Alterar produtos" are enabled.
                gbNF.Enabled = false;
                gbNotaFiscal.Enabled = true;
                gbProduto.Enabled = false;
                gbProdutosInseridos.Enabled = false;
                tabControl1.SelectedIndex = 0;
                tabControl1.Enabled = true;
                gbNotaFiscal.Enabled = false;
                btnAlterarNF.Enabled = true;
                btnExcluirNota.Enabled = true;
                btnIncluirProduto.Enabled = false;
                btnAlterarNF.Text = "Alterar";
                btnAlterarProdutoNF.Text = "Alterar produtos";
                btnAlterarProdutoNF.Enabled = true;
                error.SetError(cmbFornecedor,"");
                btnOK.Enabled = false;
                // The selected invoice id from the dialog drives every query below.
                idnf = frmPesquisa.idnf;

                barprogresso("add", 20);

                using (DataAccess da = new DataAccess())
                {

                    da.AdicionarParametro(MySqlDbType.Int32, idnf);
                    string sql = "SELECT * FROM nfeentrada WHERE id = ?";
                    // All header fields are read from the first row returned for that id.
                    using (DataTable tb = da.Consultar(sql))
                    {
                        
                        //INFORMAÇÕES DA NOTA FISCAL
                        txtchave.Text = tb.Rows[0]["NFe"].ToString();
                        txtModelo.Text = tb.Rows[0]["mod"].ToString();
                        txtSerie.Text = tb.Rows[0]["serie"].ToString();
                        txtNumeroNota.Text =tb.Rows[0]["nnf"].ToString();
                        txtCFOPNota.Text = tb.Rows[0]["cfop"].ToString();
                        txtIDNF.Text = tb.Rows[0]["NFe"].ToString();
                        // The supplier combo is positioned by assigning the stored emit value as a
                        // string to SelectedValue.
                        cmbFornecedor.SelectedValue = tb.Rows[0]["emit"].ToString();
                        txtDataEmissao.Text = tb.Rows[0]["dhemi"].ToString();
                        txtDataSaida.Text = tb.Rows[0]["dhSaiEnt"].ToString();
                        txtHora.Text = tb.Rows[0]["hSaiEnt"].ToString();
                        txtBaseCalculoICMSNota.Text = tb.Rows[0]["vBC"].ToString();
                        txtValorICMSNota.Text = tb.Rows[0]["vICMS"].ToString();
                        txtBaseCalcICMS_STNota.Text = tb.Rows[0]["vBCST"].ToString();
                        txtValICMS_STNota.Text = tb.Rows[0]["vST"].ToString();
                        txtValorTotalProdutos.Text = tb.Rows[0]["vProd"].ToString();
                        txtValFreteNota.Text = tb.Rows[0]["vFrete"].ToString();
                        txtValSeguroNota.Text = tb.Rows[0]["vSeg"].ToString();
                        txtOutrasDespNota.Text = tb.Rows[0]["vOutro"].ToString();
                        txtValTotalIPINota.Text = tb.Rows[0]["vIPI"].ToString();
                        txtValTotalNota.Text = tb.Rows[0]["vNF"].ToString();
                        txtDescontoNF.Text = tb.Rows[0]["vDesc"].ToString();
                        txtPIS.Text = tb.Rows[0]["vPIS"].ToString();
                        txtOutros.Text = tb.Rows[0]["vOutro_Opc"].ToString();
                        txtIsento.Text = tb.Rows[0]["vIsento"].ToString();
                        // Empty FCP values fall back to "0" so these text fields are never blank.
                        if (tb.Rows[0]["vFCPST"].ToString() != "") txtValorFCP.Text = tb.Rows[0]["vFCPST"].ToString();
                        else txtValorFCP.Text = "0";
                        if (tb.Rows[0]["vFCPSTRet"].ToString() != "") txtRetFCP.Text = tb.Rows[0]["vFCPSTRet"].ToString();
                        else txtRetFCP.Text = "0";

                        barprogresso("add", 40);

                        if (tb.Rows[0]["nfenergia"].ToString() == "1")
                        {
                            cbEnergia.Checked = true;
                            txtAliquota.Text = tb.Rows[0]["pICMS"].ToString();
                        }

                        // Uses the same encoding as the save path: nffrete "0" means no freight,
                        // and modFrete "1" means CIF while any other value means FOB.
                        if (tb.Rows[0]["nffrete"].ToString() == "0")
                        {
                            cbFrete.Checked = false;
                        }
                        else
                        {
                            cbFrete.Checked = true;
                            txtSubserie.Text = tb.Rows[0]["subserie"].ToString();
                            if (tb.Rows[0]["modFrete"].ToString() == "1")
                            {
                                rbCIF.Checked = true;
                            }
                            else
                            {
                                rbFOB.Checked = true;
                            }
                        }
                        if (tb.Rows[0]["consignados"].ToString() == "1")
                        {
                            cbConsignados.Checked = true;
                        }
                        else
                        {
                            cbConsignados.Checked = false;
                        }

                        barprogresso("add", 60);

                        if (Configs.banco == "elmevex")
                        {
                            // Installments are loaded only in the Configs.banco mode that stores
                            // them. They are matched by idnota to this invoice, using the
                            // parameter already bound to the id.
                            dgvLanc.Rows.Clear();
                            sql = "SELECT despesas.idgrupo, landespesas.codigo, landespesas.pago, landespesas.data, grupodesp.descricao,despesas.descricao AS descDesp, landespesas.valor,landespesas.data, landespesas.pago, grupodesp.id AS idgrupo  FROM landespesas INNER JOIN despesas ON despesas.codigo = landespesas.codigo INNER JOIN grupodesp ON grupodesp.id = despesas.idgrupo WHERE idnota = ?";
                            using (DataTable da3 = da.Consultar(sql))
                            {
                                // When the query returns a table, the invoice is treated as not a
                                // bonus and the installment panel is enabled; a null result marks
                                // it as a bonus instead.
                                if (da3 != null)
                                {
                                    cbBonificacao.Checked = false;
                                    btnPainel.Enabled = true;
                                    for (int i = 0; i < da3.Rows.Count; i++)
                                    {
                                        // Each row is inserted at index 0, so the grid shows
                                        // installments in the reverse order of the query result.
                                        dgvLanc.Rows.Insert(0, new object[] {
                                        da3.Rows[i]["descricao"].ToString(),
                                        da3.Rows[i]["idgrupo"].ToString(),
                                        da3.Rows[i]["descDesp"].ToString(),
                                        da3.Rows[i]["codigo"].ToString(),
                                        da3.Rows[i]["valor"].ToString().Replace(",", "."),
                                        da3.Rows[i]["data"].ToString(),
                                        da3.Rows[i]["pago"].ToString()
                                    });
                                    }
                                    dgvLanc.AutoResizeColumns();
                                    dgvLanc.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                                    btnExcluirLanc.Enabled = true;
                                }
                                else
                                {
                                    cbBonificacao.Checked = true;
                                    btnPainel.Enabled = false;
                                }
                            }
                        }                        

                        barprogresso("add", 80);

                        // This query has no new parameter; its single ? binds the id added
                        // earlier, because the parameter list was never cleared.
                        sql = "SELECT * FROM infeentrada WHERE nfeid = ?";
                        using (DataTable tb2 = da.Consultar(sql))
                        {
                            // The item grid is cleared before filling, so only items whose nfeid
                            // is this invoice are shown.
                            dgv.Rows.Clear();
                            decimal vProd = 0;
                            //INFORMAÇÕES DOS PRODUTOS
                            if (tb2 != null)
                            {
                                if (tb2.Rows.Count > 0)
                                {                                    
                                    for (int i = 0; i < tb2.Rows.Count; i++)
                                    {
                                        // Each item's vProd is converted, added to the running
                                        // total and placed in the row in place of the raw column
                                        // value.
                                        vProd = convertevalordecimal(tb2.Rows[i]["vProd"].ToDecimal());
                                        total += vProd;

                                        // Rows are inserted at index 0, so items appear in the
                                        // reverse of query order. The column order in this array
                                        // must follow the dgv column order.
                                        dgv.Rows.Insert(0, new object[] {
                                            tb2.Rows[i]["id"].ToString(),
                                            tb2.Rows[i]["xProd"].ToString(),
                                            tb2.Rows[i]["uCOM"].ToString(),
                                            tb2.Rows[i]["CFOP"].ToString(),
                                            tb2.Rows[i]["ICMSCSOSN"].ToString(),
                                            tb2.Rows[i]["qCOM"].ToString(),
                                            tb2.Rows[i]["vUnCOM"].ToString(),
                                            vProd,
                                            tb2.Rows[i]["vDesc"].ToString(),
                                            tb2.Rows[i]["vFrete"].ToString(),
                                            tb2.Rows[i]["ICMSvBC"].ToString(),
                                            tb2.Rows[i]["ICMSvBCST"].ToString(),
                                            tb2.Rows[i]["ICMSCST"].ToString(),
                                            tb2.Rows[i]["ICMSpICMSST"].ToString(),
                                            tb2.Rows[i]["IPIvIPI"].ToString(),
                                            tb2.Rows[i]["produtoid"].ToString(),
                                            tb2.Rows[i]["NCM"].ToString(),
                                            tb2.Rows[i]["vOutro"].ToString(),
                                            tb2.Rows[i]["isento"].ToString(),
                                            tb2.Rows[i]["qtdCaixa"].ToString(),
                                            tb2.Rows[i]["vBCFCPST"].ToString(),
                                            tb2.Rows[i]["pFCPST"].ToString(),
                                            tb2.Rows[i]["vFCPST"].ToString()
                                        });
                                    }
                                    dgv.AutoResizeColumns();
                                    dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                                    // The label shows the sum of all loaded item values, formatted
                                    // by decimal.ToString in the current culture.
                                    lblTotalProduto.Text = total.ToString();
                                }
                            }
                        }
                            // Ends the progress bar once the header, installments and items have
                            // all been loaded.
                            barprogresso("parar", 100);
                    }
                }
            }
        }
    }
}
