/*
 * Edits, deletes and resets an incoming invoice record (nfeentrada) on this form, together with
 * its items, stock movements and payable entries. The btnAlterarNF text acts as a mode flag that
 * switches between "Alterar" and "Salvar". btnAlterarProdutoNF moves the screen to product
 * editing, and btnNovo clears everything. Every query goes through DataAccess with positional "?"
 * parameters, so parameters must be added in the same order as their placeholders. When
 * Configs.banco equals the literal tested throughout, extra steps run: a log row is written,
 * landespesas is rebuilt from dgvLanc, and matprima stock is adjusted.
 */
#define TracE
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using BD;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using DanfeCsharp.Model;
using DanfeCsharp.Service;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Entrada;
using Mail;
using NotaFiscal;
using NotaFiscal.LayoutNFe;
using Sintegra;
using SmallUtils;
using TextoPadrao;
using DRADATO;
using Ecommerce;

namespace EntradaNF
{
    public partial class NF : Form
    {
        /// <summary>
        /// The button text decides the action. "Alterar" unlocks the note header for editing.
        /// "Salvar" asks for confirmation, validates and writes the header back. Any exception ends
        /// in a message box instead of propagating.
        /// </summary>
        private void btnAlterarNF_Click(object sender, EventArgs e)
        {
            try
            {
                // Edit mode locks the product group boxes and product insertion so that only
                // header fields change. The product button text is reset so product editing can be
                // entered later.
                if (btnAlterarNF.Text == "Alterar")
                {
                    btnAlterarNF.Text = "Salvar";
                    gbNF.Enabled = true;
                    tabControl1.Enabled = true;
                    btnAlterarProdutoNF.Enabled = true;
                    gbNotaFiscal.Enabled = true;
                    gbProduto.Enabled = false;
                    gbProdutosInseridos.Enabled = false;
                    tabControl1.SelectedIndex = 0;
                    btnIncluirProduto.Enabled = false;
                    btnAlterarProdutoNF.Text = "Alterar produtos";
                }
                else if (btnAlterarNF.Text == "Salvar")
                {
                    if (MessageBox.Show("Deseja realmente salvar as alterações feitas na nota fiscal?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Both checks must return false for the save to go ahead. A true from
                        // either one leads to the else branch, which reopens the header and asks
                        // for correct data.
                        bool flag = verificaNFDados();
                        bool flag2 = verificaNF();
                        // For the special Configs.banco value, a note that is not a bonus
                        // (cbBonificacao) needs at least one payable row in dgvLanc. A bonus note
                        // may be saved with none.
                        if ((dgvLanc.Rows.Count == 0) && (Configs.banco == "elmevex") && (!cbBonificacao.Checked))
                        {
                            MessageBox.Show("Insira ao menos uma data de vencimento para gravar!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            if (!flag && !flag2)
                            {
                                barprogresso("iniciar", 0);
                                string str = "";
                                string value = "";
                                // modFrete and subserie are only filled for a freight note. rbCIF
                                // gives "1" and anything else gives "2". Both stay empty strings
                                // when cbFrete is unchecked.
                                if (cbFrete.Checked)
                                {
                                    str = rbCIF.Checked ? "1" : "2";
                                    value = txtSubserie.Text;
                                }

                                using (DataAccess database = new DataAccess())
                                {
                                    // The statement is built in pieces. Each AdicionarParametro
                                    // call sits next to the fragment whose "?" it fills. Moving a
                                    // call or a fragment shifts every later value into the wrong
                                    // column. Columns this form does not handle are overwritten
                                    // with empty string literals.
                                    string sqlCmd = "UPDATE nfeentrada SET ";
                                    database.AdicionarParametro(MySqlDbType.VarChar, txtIDNF.Text);
                                    database.AdicionarParametro(MySqlDbType.Int32, cmbFornecedor.SelectedValue);
                                    database.AdicionarParametro(MySqlDbType.Int32, txtCFOPNota.Text);
                                    database.AdicionarParametro(MySqlDbType.Int32, cmbUF.SelectedValue);
                                    sqlCmd += "NFe = ?, emit = ?, CFOP = ?, cUF = ?, cNF='',";
                                    database.AdicionarParametro(MySqlDbType.VarChar, txtNaturezaOpNota.Text);
                                    database.AdicionarParametro(MySqlDbType.Int32, txtModelo.Text);
                                    sqlCmd += "natOP = ?, indPag = '', `mod` = ?, ";
                                    database.AdicionarParametro(MySqlDbType.VarChar, txtSerie.Text);
                                    database.AdicionarParametro(MySqlDbType.Int32, txtNumeroNota.Text);
                                    database.AdicionarParametro(MySqlDbType.VarChar, txtDataEmissao.Value.ToString("yyyy-MM-dd"));
                                    sqlCmd += "serie = ?, nNF = ?, dhEmi = ?,";
                                    database.AdicionarParametro(MySqlDbType.VarChar, txtDataSaida.Value.ToString("yyyy-MM-dd"));
                                    database.AdicionarParametro(MySqlDbType.VarChar, txtHora.Value.ToString("HH:mm:ss"));
                                    sqlCmd += "dhSaiEnt = ?, hSaiEnt = ?, ";
                                    database.AdicionarParametro(MySqlDbType.VarChar, cmbMunicipio.SelectedValue);
                                    sqlCmd += "tpNF='0', idDest='', cMunFG = ?, NFRef='', tpImp='', tpEmis='', cDV='', ";
                                    sqlCmd += "tpAmb='', finNFe='', indFinal='', indPres='', procEmi='', verProc='', dhCont='', xJust='',";
                                    // Amounts are parsed with Configs.ptBR. txtIsento and
                                    // txtAliquota go through ToDecimal and are bound as Decimal;
                                    // the other amounts are bound as Double.
                                    database.AdicionarParametro(MySqlDbType.Double, txtBaseCalculoICMSNota.Text.ToDouble(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Double, txtValorICMSNota.Text.ToDouble(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Double, txtBaseCalcICMS_STNota.Text.ToDouble(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Double, txtValICMS_STNota.Text.ToDouble(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Double, txtValorTotalProdutos.Text.ToDouble(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Double, txtValFreteNota.Text.ToDouble(Configs.ptBR));
                                    sqlCmd += "vBC = ?, vICMS = ?, vBCST = ?, vST = ?, vProd = ?, vFrete = ?,";
                                    database.AdicionarParametro(MySqlDbType.Double, txtValSeguroNota.Text.ToDouble(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Double, txtDescontoNF.Text.ToDouble(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Double, txtValTotalIPINota.Text.ToDouble(Configs.ptBR));
                                    sqlCmd += "vSeg = ?, vDesc = ?, vII='', vIPI = ?,";
                                    database.AdicionarParametro(MySqlDbType.Double, txtPIS.Text.ToDouble(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Double, txtOutrasDespNota.Text.ToDouble(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Decimal, txtIsento.Text.ToDecimal(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Double, txtValTotalNota.Text.ToDouble(Configs.ptBR));
                                    sqlCmd += "vPIS = ?, vOutro = ?, vIsento = ?, vNF = ?, ";
                                    sqlCmd += "vTotTrib='', vICMSDeson='', vServ_Opc='', vBC_Opc='', vISS_Opc='', vPIS_Opc='', vCOFINS_Opc='', ";
                                    database.AdicionarParametro(MySqlDbType.Double, txtOutros.Text.ToDouble(Configs.ptBR));
                                    sqlCmd += "dCompet= '', vDeducao_Opc='', vOutro_Opc = ?, vDescIncond_Opc='', vDescCond_Opc='', vISSRet_Opc='', ";
                                    sqlCmd += "vRetPIS='', vRetCOFINS='', vRetCSLL='', vBCIRRF='', vIRRF='', vBCRetPrev='', vRetPrev='',";
                                    database.AdicionarParametro(MySqlDbType.Int32, cbFrete.Checked ? 1 : 0);
                                    database.AdicionarParametro(MySqlDbType.VarChar, str);
                                    sqlCmd += "nffrete = ?,  modFrete = ?, ";
                                    database.AdicionarParametro(MySqlDbType.VarChar, value);
                                    database.AdicionarParametro(MySqlDbType.Int32, cbEnergia.Checked ? 1 : 0);
                                    database.AdicionarParametro(MySqlDbType.Decimal, txtAliquota.Text.ToDecimal(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Double, txtValorFCP.Text.ToDouble(Configs.ptBR));
                                    database.AdicionarParametro(MySqlDbType.Double, txtRetFCP.Text.ToDouble(Configs.ptBR));
                                    sqlCmd += "subserie = ?, nfenergia = ?, pICMS = ?, vFCPST = ?, vFCPSTRet = ?";
                                    // idnf is the id of the note loaded on the form. It is added
                                    // last because the WHERE placeholder is the last one in the
                                    // text.
                                    database.AdicionarParametro(MySqlDbType.Int32, idnf);
                                    sqlCmd += " WHERE id = ? ";
                                    barprogresso("add", 30);

                                    // Insere runs every non-query statement here. Its boolean
                                    // result decides whether the form leaves edit mode.
                                    if (database.Insere(sqlCmd))
                                    {
                                        gbNF.Enabled = false;
                                        gbNotaFiscal.Enabled = false;
                                        btnAlterarNF.Text = "Alterar";
                                        barprogresso("add", 60);
                                        bool salvo = true;
                                        // Payables are replaced rather than updated. All
                                        // landespesas rows of the note are deleted, a log line is
                                        // written, and the grid rows are inserted again. If the
                                        // delete fails, salvo becomes false, the insert loop never
                                        // runs, and the error message is shown.
                                        if (Configs.banco == "elmevex")
                                        {
                                            database.LimparParametros();
                                            database.AdicionarParametro(MySqlDbType.Int32, idnf);
                                            sqlCmd = "DELETE FROM landespesas WHERE idnota = ?";
                                            salvo = database.Insere(sqlCmd);
                                            database.LimparParametros();
                                            // The result of the log insert is not checked, so it
                                            // never changes salvo.
                                            database.AdicionarParametro(MySqlDbType.VarChar, "Editou a NF com o id " + idnf + " modelo:" + txtModelo.Text + " serie:" + txtSerie.Text + " numero:" + txtNumeroNota.Text);
                                            sqlCmd = "INSERT INTO logs (log, datahora, usuario, tipo) VALUES (?, NOW(), 'SINTEGRA', 'SINTEGRA')";
                                            database.Insere(sqlCmd);
                                            barprogresso("add", 80);
                                            // Rows go out as a multi-row INSERT with seven
                                            // parameters per row. The parameter list is cleared
                                            // after each flush so the next batch starts again at
                                            // the first placeholder.
                                            sqlCmd = "INSERT INTO landespesas (codigo, data, valor, descricao, pago, idfornec, idnota) VALUES ";
                                            string values = string.Empty;
                                            database.LimparParametros();
                                            for (int i = 0; salvo && i < dgvLanc.Rows.Count; i++)
                                            {
                                                // Cells come from btnInserirLanc. "valor" already
                                                // holds a dot as decimal separator, which is why
                                                // Configs.enUS is used here. "pago" holds "S" or
                                                // "N".
                                                var date = Convert.ToDateTime(dgvLanc.Rows[i].Cells["vencimento"].Value.ToString());
                                                database.AdicionarParametro(MySqlDbType.Int32, dgvLanc.Rows[i].Cells["idcentro"].Value);
                                                database.AdicionarParametro(MySqlDbType.Date, date.Date);
                                                database.AdicionarParametro(MySqlDbType.Decimal, dgvLanc.Rows[i].Cells["valor"].Value.ToDecimal(Configs.enUS));
                                                database.AdicionarParametro(MySqlDbType.VarChar, "Nota nº: " + txtNumeroNota.Text + " - Fornecedor " + cmbFornecedor.Text);
                                                database.AdicionarParametro(MySqlDbType.VarChar, dgvLanc.Rows[i].Cells["pago"].Value.ToString());
                                                database.AdicionarParametro(MySqlDbType.Int32, cmbFornecedor.SelectedValue);
                                                database.AdicionarParametro(MySqlDbType.Int32, idnf);
                                                values += "(?, ?, ?, ?, ?, ?, ?)";
                                                // A batch is sent when i is a multiple of 10 or at
                                                // the last row. With 3 rows, i = 0 sends row 0
                                                // alone, i = 1 appends ", ", and i = 2 sends rows 1
                                                // and 2 together. With 12 rows, the sends happen at
                                                // i = 0, 10 and 11. The loop stops at the first
                                                // failed send.
                                                if ((i % 10 == 0) || (i == dgvLanc.Rows.Count - 1))
                                                {
                                                    salvo = database.Insere(sqlCmd + values);
                                                    database.LimparParametros();
                                                    values = string.Empty;
                                                }
                                                else
                                                {
                                                    // The separator only goes between rows of the same
                                                    // batch, because values is emptied after each send.
                                                    values += ", ";
                                                }
                                            }
                                            btnExcluirLanc.Enabled = false;
                                        }
                                        barprogresso("parar", 100);
                                        // For other Configs.banco values salvo stays true, since
                                        // no payable step runs.
                                        if (salvo)
                                            MessageBox.Show("Nota fiscal salva com sucesso", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        else
                                            MessageBox.Show("Erro ao salvar alterações da nota fiscal", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                    else
                                    {
                                        barprogresso("parar", 100);
                                        MessageBox.Show("Erro ao salvar alterações da nota fiscal", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                }
                            }
                            else
                            {
                                // Validation failed. The header is reopened on the first tab and
                                // the button keeps "Salvar" so the user can correct the data and
                                // click again.
                                gbNotaFiscal.Enabled = true;
                                gbProduto.Enabled = false;
                                gbProdutosInseridos.Enabled = false;
                                tabControl1.SelectedIndex = 0;
                                gbNF.Enabled = true;
                                MessageBox.Show("Preencha os dados da nota fiscal corretamente para salvar", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Moves to product editing on the second tab and sets btnAlterarNF back to "Alterar". The
        /// next click on that button then reopens header editing instead of saving.
        /// </summary>
        private void btnAlterarProdutoNF_Click(object sender, EventArgs e)
        {
            this.gbNF.Enabled = false;
            this.btnAlterarProdutoNF.Enabled = false;
            this.gbNotaFiscal.Enabled = false;
            this.gbProduto.Enabled = true;
            this.gbProdutosInseridos.Enabled = true;
            this.tabControl1.SelectedIndex = 1;
            this.tabControl1.Enabled = true;
            this.btnAlterarNF.Enabled = false;
            this.btnIncluirProduto.Enabled = true;
            this.btnIncluirProduto.Text = "Incluir produto";
            this.btnAlterarNF.Enabled = true;
            this.btnAlterarNF.Text = "Alterar";
        }

        

        /// <summary>
        /// Deletes the loaded note after confirmation and reverses its stock effects first. A named
        /// "idnota" parameter holding idnf stays in the list throughout. Per-statement values are
        /// inserted ahead of it at index 0 and removed afterwards, so the note id always fills the
        /// last placeholder.
        /// </summary>
        private void btnExcluirNota_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente excluir a nota fiscal?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                using (DataAccess database = new DataAccess())
                {
                    bool flag = false;
                    database.AdicionarParametro("idnota", MySqlDbType.Int32, idnf);

                    string sqlCmd;
                    if (Configs.banco == "elmevex")
                    {
                        // The log text is put at index 0 so it fills the only placeholder of the
                        // INSERT. It is then removed, leaving the note id alone.
                        database.InserirParametro(0, MySqlDbType.VarChar, "Excluiu a NF com o id " + idnf + " modelo:" + txtModelo.Text + " serie:" + txtSerie.Text + " numero:" + txtNumeroNota.Text);
                        sqlCmd = "INSERT INTO logs (log, datahora, usuario, tipo) VALUES ";
                        sqlCmd += "(?, NOW(), 'SINTEGRA', 'SINTEGRA')";
                        database.Insere(sqlCmd);
                        database.RemoverParametro(0);
                        foreach (DataGridViewRow row in dgv.Rows)
                        {
                            // With the product id at index 0, the list reads product then note,
                            // matching "produtoid = ? AND nfeid = ?".
                            database.InserirParametro(0, "idproduto", MySqlDbType.Int32, row.Cells["idproduto"].Value);
                            sqlCmd = "SELECT id FROM infeentrada WHERE produtoid = ? AND nfeid = ?";
                            object id = database.ConsultarValor(sqlCmd);
                            // A grid product with no matching item row in infeentrada gets no
                            // stock change. Only its product id is removed again at the end of the
                            // iteration.
                            if (id != null)
                            {
                                // EstAlm "A" selects the qtdealm column; any other value selects
                                // Qtde. For example, with "A" and a quantity of 5, the update
                                // becomes "UPDATE matprima SET qtdealm = qtdealm - ?, estoque2 =
                                // estoque2 - ? WHERE Codigo = ?" bound to 5, 5 and the product id.
                                string estoque = Convert.ToString(database.ConsultarValor("SELECT EstAlm FROM infeentrada WHERE produtoid = ? AND nfeid = ?")) == "A" ? "qtdealm = qtdealm" : "Qtde = Qtde";
                                // The two quantity values at indexes 0 and 1 push the product id
                                // to third place, where the Codigo placeholder is.
                                database.InserirParametro(0, MySqlDbType.Decimal, row.Cells["Quantidade"].Value.ToDecimal(Configs.ptBR));
                                database.InserirParametro(1, MySqlDbType.Decimal, row.Cells["Quantidade"].Value.ToDecimal(Configs.ptBR));
                                sqlCmd = "UPDATE matprima SET " + estoque + " - ?, estoque2 = estoque2 - ? WHERE Codigo = ?";
                                database.Insere(sqlCmd);
                                // Clears the quantity and product values at the front. The item id
                                // from infeentrada can then take index 0 for deleting its entry
                                // movement (Tipo 'E') from estoque.
                                database.RemoverParametro(0, 3);
                                
                                database.InserirParametro(0, "idItemNota", MySqlDbType.Int32, id);
                                database.Insere("DELETE FROM estoque WHERE idItemNota = ? AND Tipo = 'E'");
                            }
                            database.RemoverParametro(0);
                        }
                        // After the loop only the note id remains. This delete and the two deletes
                        // below therefore bind idnf.
                        database.Insere("DELETE FROM landespesas WHERE idnota = ?");
                    }
                    else
                    {
                        // Here the product id is appended after the note id, which matches "idnota
                        // = ? AND produto = ?" in both deletes. It is removed at the end of each
                        // row.
                        foreach (DataGridViewRow row in dgv.Rows)
                        {
                            database.AdicionarParametro(MySqlDbType.Int32, row.Cells["idproduto"].Value);
                            sqlCmd = "DELETE FROM estoque2 WHERE idnota = ? AND produto = ? ";
                            database.Insere(sqlCmd);
                            sqlCmd = " DELETE FROM estoque WHERE idnota = ? AND produto = ? ";
                            database.Insere(sqlCmd);
                            database.RemoverUltimoParametro();
                        }
                    }
                    // Both deletes run even if the first one fails. Either failure sets flag, and
                    // the form then keeps its contents.
                    if (!database.Insere("DELETE FROM nfeentrada WHERE id = ?"))
                    {
                        flag = true;
                    }
                    if (!database.Insere("DELETE FROM infeentrada WHERE nfeid = ?"))
                    {
                        flag = true;
                    }
                    if (!flag)
                    {
                        MessageBox.Show("Nota fiscal excluida com sucesso", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        limpaNF();
                        limpaNFDados();
                        dgv.Rows.Clear();
                    }
                    else
                    {
                        MessageBox.Show("Erro ao excluir a nota fiscal", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        

        /// <summary>
        /// Prepares an empty note. It enables the header, clears the header, data, product and
        /// payable fields, and resets the running total and its label to zero.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            this.gbNF.Enabled = true;
            this.gbNotaFiscal.Enabled = true;
            this.gbProduto.Enabled = false;
            this.gbProdutosInseridos.Enabled = false;
            this.tabControl1.Enabled = true;
            this.btnIncluirProduto.Enabled = true;
            this.limpaNF();
            this.limpaNFDados();
            this.dgv.Rows.Clear();
            this.total = 0;
            this.lblTotalProduto.Text = "R$ 0,00";
            this.btnOK.Enabled = true;
            this.limpaProduto();
            this.dgvLanc.Rows.Clear();
            this.btnExcluirLanc.Enabled = false;
        }


        private void cmbUF_SelectedValueChanged(object sender, EventArgs e)
        {
            // Each state change calls PreencheMunicipio, so the municipality list follows cmbUF.
            this.PreencheMunicipio();
        }

        /// <summary>
        /// Opens the supplier dialog modally and then acts on idfornec. "-1" reloads the supplier
        /// list and clears the address fields. Any other non-empty value reloads the list and
        /// selects that supplier. An empty value leaves the form as it was. Both Configs.banco
        /// branches run the same steps.
        /// </summary>
        private void btnFornecedor_Click(object sender, EventArgs e)
        {
            fornecedorVALRALIN valralin = new fornecedorVALRALIN();
            if (Configs.banco == "elmevex")
            {
                valralin.ShowDialog();
                if (valralin.idfornec == "-1")
                {
                    this.PreencheFornecedor();
                    this.txtCNPJFornecedor.Text = "";
                    this.txtEndereco.Text = "";
                    this.txtBairro.Text = "";
                    this.txtCEP.Text = "";
                    this.cmbUF.Text = "";
                    this.cmbMunicipio.Text = "";
                    this.txtIE.Text = "";
                }
                else if (valralin.idfornec != "")
                {
                    this.PreencheFornecedor();
                    // The list is reloaded before selecting, so a supplier created in the dialog
                    // exists in the data source when SelectedValue is set.
                    cmbFornecedor.SelectedValue = (object)valralin.idfornec;

                }
            }
            else
            {
                valralin.ShowDialog();
                if (valralin.idfornec == "-1")
                {
                    this.PreencheFornecedor();
                    this.txtCNPJFornecedor.Text = "";
                    this.txtEndereco.Text = "";
                    this.txtBairro.Text = "";
                    this.txtCEP.Text = "";
                    this.cmbUF.Text = "";
                    this.cmbMunicipio.Text = "";
                    this.txtIE.Text = "";
                }
                else if (valralin.idfornec != "")
                {
                    this.PreencheFornecedor();
                    cmbFornecedor.SelectedValue = (object)valralin.idfornec;

                }
            }

        }


        private void label58_Click(object sender, EventArgs e)
        {
        }

        private void label12_Click(object sender, EventArgs e)
        {
        }

        private void txtCSTProduto_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking any item clears the error provider mark on the combo.
            if (this.txtCSTProduto.SelectedIndex > -1)
            {
                this.error.SetError((Control)(sender as ComboBox), "");
            }
        }

        private void txtCSTProduto_TextChanged(object sender, EventArgs e)
        {
            // Once exactly three characters are typed, the item equal to the text is selected.
            if (this.txtCSTProduto.Text.Length == 3)
            {
                this.txtCSTProduto.SelectedItem = (object)this.txtCSTProduto.Text;
            }
        }

        /// <summary>
        /// The description is read from the bound DataTable at the same index as the selection,
        /// which assumes the combo lists the table rows in their order. A missing data source or an
        /// empty selection is reported as an invalid entry CFOP.
        /// </summary>
        private void txtCFOPProduto_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((this.txtCFOPProduto.DataSource != null) && (this.txtCFOPProduto.SelectedIndex != -1)))
            {
                DataTable datasource = (DataTable)txtCFOPProduto.DataSource;
                this.txtNaturezaOpProduto.Text = datasource.Rows[this.txtCFOPProduto.SelectedIndex]["descricao"].ToString();

            }
            else
            {
                this.error.SetError((Control)this.txtCFOPProduto, "Informe um número de CFOP de entrada");
                MessageBox.Show("CFOP do produto inválida! Informe um número de CFOP de entrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Does the same lookup for the header CFOP. On an invalid value with avisoerroCFOP set,
        /// the edit button is clicked in code and the flag is cleared, so this redirect happens
        /// only once. When the button reads "Alterar", that click opens header editing.
        /// </summary>
        private void txtCFOPNota_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((this.txtCFOPNota.DataSource != null) && (this.txtCFOPNota.SelectedIndex != -1)))
            {
                DataTable datasource = (DataTable)txtCFOPNota.DataSource;
                this.txtNaturezaOpNota.Text = datasource.Rows[this.txtCFOPNota.SelectedIndex]["descricao"].ToString();

            }
            else
            {
                this.error.SetError((Control)this.txtCFOPNota, "Informe um número de CFOP de entrada");
                MessageBox.Show("CFOP inválida! Informe um número de CFOP de entrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (avisoerroCFOP)
                {
                    btnAlterarNF.PerformClick();
                    txtCFOPNota.Focus();
                    avisoerroCFOP = false;
                }

            }
        }

        

        private void gbNF_Enter(object sender, EventArgs e)
        {
        }

        

        private void cmbProdutos_Leave(object sender, EventArgs e)
        {
            // selecionado is false while the product combo has focus and true after the focus
            // leaves it.
            this.selecionado = true;
        }

        private void cmbProdutos_Enter(object sender, EventArgs e)
        {
            this.selecionado = false;
        }

        /// <summary>
        /// Opens product maintenance and reacts to how the dialog closed. For the special
        /// Configs.banco value, CST, NCM and unit are captured beforehand so they can be restored
        /// after the product list is reloaded.
        /// </summary>
        private void btnProduto_Click(object sender, EventArgs e)
        {
            if (Configs.banco == "elmevex")
            {
                string cst = string.Empty;
                string unidade = txtUnidadeProduto.Text;
                string ncm = txtNCM.Text;
                if (txtCSTProduto.SelectedItem != null)
                {
                    cst = txtCSTProduto.SelectedItem.ToString();
                }
                produtosVALRALIN valralin = new produtosVALRALIN();
                valralin.tiponota = "ENTRADA";
                valralin.ShowDialog();
                // "novo" selects the created product. "excluir" reloads the list and clears the
                // product fields. "salvar" keeps the selection only if the saved product is the
                // one selected. Any other acao changes nothing.
                if (valralin.acao.Equals("novo"))
                {
                    this.PreencheProduto();
                    cmbProdutos.SelectedValue = valralin.idproduto;
                }
                else if (valralin.acao.Equals("excluir"))
                {
                    this.PreencheProduto();
                    this.limpaProduto();
                }
                else if (valralin.acao.Equals("salvar"))
                {
                    if (valralin.idproduto == Convert.ToString(cmbProdutos.SelectedValue))
                    {
                        this.PreencheProduto();
                        cmbProdutos.SelectedValue = valralin.idproduto;
                        // Each atualiza flag decides between the dialog's new value and the value
                        // captured before the dialog. For example, with atualizaNCM false the NCM
                        // typed earlier is put back.
                        if (valralin.atualizaCST)
                        {
                            txtCSTProduto.SelectedItem = valralin.cst;
                        }
                        else
                        {
                            txtCSTProduto.SelectedItem = cst;
                        }
                        if (valralin.atualizaNCM)
                        {
                            txtNCM.Text = valralin.ncm;
                        }
                        else
                        {
                            txtNCM.Text = ncm;
                        }
                        if (valralin.atualizaUnidade)
                        {
                            txtUnidadeProduto.Text = valralin.unidade;
                        }
                        else{
                            txtUnidadeProduto.Text = unidade;
                        }
                    }
                    else
                    {
                        // A different product was saved, so the current product fields are cleared
                        // and the list is refreshed.
                        this.limpaProduto();
                        this.PreencheProduto();
                    }

                }
            }
            else
            {
                Form1 form = new Form1();
                form.ShowDialog();
                // Form1 returns "-1" to refresh the list without selecting, or a product id to
                // refresh and select. An empty value changes nothing.
                if (form.idproduto == "-1")
                {
                    this.PreencheProduto();
                }
                else if (form.idproduto != "")
                {
                    this.PreencheProduto();
                    cmbProdutos.SelectedValue = form.idproduto;

                }
            }
        }

        

        private void txtValBaseCalcICMSProduto_KeyPress(object sender, KeyPressEventArgs e)
        {
            n.numero(e, sender);
        }

        private void txtDesconto_KeyPress(object sender, KeyPressEventArgs e)
        {
            n.numero(e, sender);
        }

        private void btnCFOP_NF_Click(object sender, EventArgs e)
        {
            // CFOP.tipo is static and is set to "E" before the dialog opens. A returned number is
            // copied into txtCFOPNota; an empty one leaves the field as it was.
            CFOP.tipo = "E";
            using (CFOP form = new CFOP())
            {
                form.ShowDialog();
                if (form.numeroCFOP != "")
                {
                    this.txtCFOPNota.Text = form.numeroCFOP;
                }
            }
        }

        

        

        

        private void cmbProdutos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uppercases each typed character before the combo receives it. Only the first
            // character of the uppercased string is kept.
            string str = e.KeyChar.ToString().ToUpper();
            char[] chArray = str.ToCharArray();
            e.KeyChar = chArray[0];
        }

        private void txtQuantidadeProduto_Leave(object sender, EventArgs e)
        {
            decimal qtde, valor;
            // Quantity times unit value is shown in lblTotalProd once all three fields have text
            // and both numbers parse with the current culture. For example, 3 and 2.5 give 7.5,
            // which passes through convertevalordecimal and is shown as currency with two
            // decimals. txtDesconto only gates the calculation.
            if (((this.txtQuantidadeProduto.Text != "") && (this.txtValProduto.Text != "")) && (this.txtDesconto.Text != "")
                && decimal.TryParse(this.txtQuantidadeProduto.Text, out qtde) && decimal.TryParse(this.txtValProduto.Text, out valor))
            {
                this.lblTotalProd.Text = ((this.convertevalordecimal((qtde * valor)).ToString("C2")));
            }
        }

        private void cmbGrupoCustoLanc_SelectedValueChanged(object sender, EventArgs e)
        {

            using (DataAccess da = new DataAccess())
            {
                // Loads the cost centers of the selected group and leaves none selected. The user
                // must pick one, because btnInserirLanc rejects index -1.
                da.AdicionarParametro(MySqlDbType.Int32, cmbGrupoCustoLanc.SelectedValue);
                cmbCentroCustoLanc.DataSource = da.Consultar("SELECT codigo,descricao FROM despesas WHERE idGrupo = ? ORDER BY descricao");
                cmbCentroCustoLanc.DisplayMember = "descricao";
                cmbCentroCustoLanc.ValueMember = "codigo";
                cmbCentroCustoLanc.SelectedIndex = -1;
            }
        }

        private void cmbGrupoCustoLanc_TextChanged(object sender, EventArgs e)
        {
            // Clearing the group text drops the selection and unbinds the cost center list, so no
            // center from the previous group can remain chosen.
            if (cmbGrupoCustoLanc.Text == "")
            {
                cmbGrupoCustoLanc.SelectedIndex = -1;
                cmbCentroCustoLanc.DataSource = null;
                cmbGrupoCustoLanc.SelectedIndex = -1;

            }
        }

        private void cmbCentroCustoLanc_TextChanged(object sender, EventArgs e)
        {
            if (cmbCentroCustoLanc.Text == "")
            {
                cmbCentroCustoLanc.SelectedIndex = -1;

            }
        }

        private void txtValorLanc_KeyPress(object sender, KeyPressEventArgs e)
        {
            n.numero(e, sender);
        }

        private void btnInserirLanc_Click(object sender, EventArgs e)
        {
            // Value, group and center are all required. New rows go to the top at index 0. The
            // argument order must match the grid columns, which the save reads by name as
            // idcentro, valor, vencimento and pago. The value is stored with a dot decimal, so
            // "150,75" becomes "150.75". The due date is stored as "dd-MM-yyyy".
            if (txtValorLanc.Text == "" || cmbCentroCustoLanc.SelectedIndex.Equals(-1) || cmbGrupoCustoLanc.SelectedIndex.Equals(-1))
            {
                MessageBox.Show("Preencha os campos corretamente para lançar!");
            }
            else
            {
                dgvLanc.Rows.Insert(0, cmbGrupoCustoLanc.Text, cmbGrupoCustoLanc.SelectedValue, cmbCentroCustoLanc.Text, cmbCentroCustoLanc.SelectedValue, txtValorLanc.Text.Replace(",", "."), dtVencLanc.Value.ToString("dd-MM-yyyy"), cbPagoLanc.Checked ? "S" : "N");
                this.dgvLanc.AutoResizeColumns();
                this.dgvLanc.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                btnExcluirLanc.Enabled = true;
                txtValorLanc.Text = "";
            }
        }

        private void btnExcluirLanc_Click(object sender, EventArgs e)
        {
            // Removes the row under the current cell and disables the button once the grid is
            // empty.
            dgvLanc.Rows.Remove(dgvLanc.CurrentRow);
            if (dgvLanc.Rows.Count == 0)
            {
                btnExcluirLanc.Enabled = false;
            }
        }

        

        private void btnOKLanc_Click(object sender, EventArgs e)
        {
            // Hiding panelLanc leaves the rows in dgvLanc intact; btnPainel shows the panel again.
            panelLanc.Visible = false;
        }

        private void btnPainel_Click(object sender, EventArgs e)
        {
            panelLanc.Visible = true;
        }

        private void cbFrete_CheckedChanged(object sender, EventArgs e)
        {
            // Freight and energy notes exclude each other. Checking cbFrete unchecks cbEnergia,
            // and cbEnergia's handler then hides the rate field. Freight also shows the CIF/FOB
            // choice and subserie, which the save sends only while cbFrete is checked.
            if (cbFrete.Checked)
            {
                gbCofFob.Visible = true;
                txtSubserie.Visible = true;
                lbSubserie.Visible = true;
                cbEnergia.Checked = false;
            }
            else
            {
                gbCofFob.Visible = false;
                txtSubserie.Visible = false;
                lbSubserie.Visible = false;
            }

        }

        private void cbEnergia_CheckedChanged(object sender, EventArgs e)
        {
            // Checking energy unchecks freight, which hides the freight controls. txtAliquota is
            // sent as pICMS by the save whether it is visible or not.
            if (cbEnergia.Checked)
            {
                cbFrete.Checked = false;
                lblAliquota.Visible = true;
                txtAliquota.Visible = true;
            }
            else
            {
                lblAliquota.Visible = false;
                txtAliquota.Visible = false;
            }
        }

        private void cbBonificacao_CheckedChanged(object sender, EventArgs e)
        {
            // A bonus note cannot open the payable panel. This matches the save rule that lets a
            // bonus note be saved without payable rows.
            if (cbBonificacao.Checked)
                btnPainel.Enabled = false;
            else
                btnPainel.Enabled = true;
        }

        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose call, not during
            // finalization. The base form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
