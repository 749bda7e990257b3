/*
 * Manages the product lines of an outgoing invoice form: it adds, edits and deletes items in the
 * grid dgv, mirrors each change into the infesaida table and the note header in nfesaida, and,
 * after the user confirms, records stock movements. The add button's caption works as a mode
 * switch between 'Adicionar produtos', 'Incluir produto' and 'Gravar alterações'. The edit and
 * delete paths read fields that dgv_SelectionChanged fills from the selected row: quantity, price,
 * order, product id and others. Grid cells hold numbers in en-US form and the input boxes use
 * pt-BR form, so values are converted each time they move between the two. When Configs.banco is
 * 'elmevex', stock changes go to estoque, produtos and matprima; otherwise they go to estoque2.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text.RegularExpressions;

namespace EntradaNF
{
    public partial class NFsaida : Form
    {
        /// <summary>
        /// Saves one product line to the grid and the database and refreshes the note totals. In
        /// the first caption state the click only switches the form from header entry to product
        /// entry.
        /// </summary>
        private void btnIncluirProduto_Click(object sender, EventArgs e)
        {
            cmbProdutos.Enabled = true;
            // In this state the click only locks the header group and opens the product groups. No
            // item is saved until the next click.
            if (btnIncluirProduto.Text == "Adicionar produtos")
            {
                btnIncluirProduto.Text = "Incluir produto";
                gbNotaFiscal.Enabled = false;
                gbProduto.Enabled = true;
                gbProdutosInseridos.Enabled = true;
            }
            else
            {
                // When verificaProduto returns false the save goes ahead. When it returns true
                // nothing is saved, but the note action buttons at the end are still enabled.
                if (!verificaProduto())
                {
                    decimal desc = 0;
                    decimal outrassaida = 0;
                    bool error = false;
                    // Walks every grid row to total the discounts and other expenses of the rows
                    // that remain, and to detect whether the selected product is already on the
                    // note.
                    foreach (DataGridViewRow row in dgv.Rows)
                    {
                        // A row is exempt only when both its Ordem equals ordemAtual and its
                        // product equals the selected one, which is the row being edited. Its
                        // discount and other values are left out here because the new values are
                        // added after the insert. Any other row with the same product marks a
                        // duplicate.
                        if (ordemAtual != row.Cells["Ordem"].Value.ToString() || cmbProdutos.SelectedValue?.ToString() != row.Cells["idproduto"].Value?.ToString())
                        {
                            desc += row.Cells["Desconto"].Value.ToDecimal(Configs.enUS);
                            outrassaida += row.Cells["Outros"].Value.ToDecimal(Configs.enUS);
                            if (cmbProdutos.SelectedValue?.ToString() == row.Cells["idproduto"].Value?.ToString())
                                error = true;
                        }
                        else
                        {
                            // The row that matches both order and product also sets the flag.
                            // Outside edit mode this means the same product is being added again.
                            error = true;
                        }
                    }
                    // In edit mode duplicates are ignored, and idproduto keeps the old product id
                    // loaded on selection, so the DELETE below removes the old line.
                    if (btnIncluirProduto.Text == "Gravar alterações")
                    {
                        error = false;
                    }
                    else
                    {
                        // In add mode idproduto comes from the combo, so the DELETE below clears
                        // any existing database line for this product on this note.
                        idproduto= cmbProdutos.SelectedValue.ToString();
                    }
                    if (error)
                    {
                        MessageBox.Show("Este produto ja foi inserido nesta nota fiscal!");
                    }
                    else
                    {
                        decimal desconto = txtDesconto.Text.ToDecimal(Configs.ptBR);
                        decimal outros = txtProdOutros.Text.ToDecimal(Configs.ptBR);
                        // The label holds a currency string such as 'R$ 1.234,50'. The regex
                        // strips the characters R, $ and space, so the pt-BR parse of '1.234,50'
                        // gives 1234.50.
                        decimal totalProd = Regex.Replace(lblTotalProd.Text, @"[R\$ ]", "").ToDecimal(Configs.ptBR);

                        // New rows go to the top. Numbers are written in en-US form (dot decimal)
                        // because dgv_SelectionChanged swaps dots for commas when it reads them
                        // back. The line total is totalProd + outros - desconto, e.g. 100 + 5 - 10
                        // = 95. ordem is incremented and its new value becomes this row's Ordem
                        // key.
                        dgv.Rows.Insert(0, cmbProdutos.Text,
                                           txtUnidadeProduto.Text,
                                           txtCFOPProduto.Text,
                                           txtCSTProduto.SelectedItem,
                                           txtQuantidadeProduto.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           txtValProduto.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           (totalProd + outros - desconto).ToString(Configs.enUS),
                                           txtDesconto.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           txtBCICMSProd.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           txtPRedBC.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           txtAliqICMSProd.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           txtBCICMSSTProd.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           txtAliqICMSSTProd.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           txtValIpiProduto.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           cmbProdutos.SelectedValue,
                                           txtNCM.Text,
                                           txtProdOutros.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           txtProdIsento.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           txtFreteProd.Text.ToDecimal(Configs.ptBR).ToString(Configs.enUS),
                                           (ordem+=1).ToString(),
                                           cmbOrigem.Text,
                                           txtCSTProdutoIpi.SelectedItem);

                        dgv.AutoResizeColumns();
                        dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                        //total NF
                        if (btnIncluirProduto.Text != "Gravar alterações")
                        {
                            // A new item adds its gross value, e.g. a running total of 200 plus an
                            // item of 80 gives 280.
                            total += totalProd; // valor total da NF
                        }
                        else
                        {
                            // An edit adds only the difference from the old quantity times price
                            // loaded on selection, e.g. an old line of 2 x 30 = 60 saved as 80
                            // adds 20.
                            total += totalProd - (quantidade * valor); // gravando alterações
                        }
                        
                        txtValorTotalProdutos.Text = total.ToString(Configs.ptBR);
                        // desc and outrassaida now hold the sums over the other rows from the scan
                        // plus this item's own values.
                        desc += desconto; // desconto total da NF
                        outrassaida += outros; // valor outros total da NF
                        // This label combines the running products total with only this item's
                        // other expenses and discount, formatted as currency in the current
                        // culture.
                        lblTotalProduto.Text = (total + outros - desconto).ToString("C2");
                        txtDescontoNF.Text = desc.ToString("N2", Configs.ptBR);
                        txtOutrasDespNota.Text = outrassaida.ToString("N2", Configs.ptBR);
                        // The note total is products plus all other expenses minus all discounts,
                        // e.g. 280 + 5 - 10 = 275.
                        txtValTotalNota.Text = (total + outrassaida - desc).ToString(Configs.ptBR);


                        using (DataAccess conn = new DataAccess())
                        {
                            // Parameters are positional and bind in order to the '?' marks. Every
                            // add, insert and removal below must keep the list aligned with the
                            // next statement.
                            conn.AdicionarParametro(MySqlDbType.Int32, idnf);
                            conn.AdicionarParametro(MySqlDbType.Int32, idproduto);

                            // Deleting first makes the INSERT work as a replace, so saving the
                            // same product again replaces its line instead of adding a second one.
                            string sql = "DELETE FROM infesaida WHERE nfeid = ? AND produtoid = ?";
                            conn.Insere(sql);
                            sql = "INSERT INTO infesaida ";
                                sql += "(nfeid, produtoid, ";
                                    sql += "nitem, cProd, xProd, ";
                                    sql += "NCM, CFOP, uCOM, ";
                                    sql += "qCOM, vUnCOM, ";
                                    sql += "vProd, uTrib, ";
                                    sql += "qTrib, vUnTrib, ";
                                        sql += "indTot, vTotTrib, ICMSCSOSN, ICMSCST, ICMSpMVAST, ";
                                        sql += "ICMSvBC, ICMSpICMS, ICMSpRedBC,";
                                        sql += "ICMSvBCST, ICMSpICMSST, ";
                                    sql += "IPIvIPI, vDesc, vOutro, isento, vFrete, cest,ICMSorig, IPICST) ";
                                sql += "VALUES ";
                                        sql += "(?, ?, ";
                                        // Drops idproduto but keeps idnf, which becomes the first
                                        // INSERT value (nfeid).
                                        conn.RemoverUltimoParametro();
                                    // The product id fills both produtoid and cProd, the combo
                                    // text fills xProd, and nitem is stored as an empty string.
                                    conn.AdicionarParametro(MySqlDbType.Int32, cmbProdutos.SelectedValue);
                                    conn.AdicionarParametro(MySqlDbType.Int32, cmbProdutos.SelectedValue);
                                    conn.AdicionarParametro(MySqlDbType.VarChar, cmbProdutos.Text);
                                    sql += "'', ?, ?, "; // nitem, cProd, xProd
                                    conn.AdicionarParametro(MySqlDbType.VarChar, txtNCM.Text);
                                    conn.AdicionarParametro(MySqlDbType.Int32, txtCFOPProduto.Text);
                                    conn.AdicionarParametro(MySqlDbType.VarChar, txtUnidadeProduto.Text);
                                    sql += "?, ?, ?, "; // NCM, CFOP, uCOM
                                        // Quantity and unit price feed qCOM and vUnCOM. The same
                                        // inputs are bound again below for qTrib and vUnTrib, and
                                        // the unit is repeated as uTrib.
                                        conn.AdicionarParametro(MySqlDbType.Double, txtQuantidadeProduto.Text.ToDouble(Configs.ptBR));
                                        conn.AdicionarParametro(MySqlDbType.Double, txtValProduto.Text.ToDecimal(Configs.ptBR));
                                        sql += "?,?, ";
                                    // vProd stores the gross line value from the label, without
                                    // this item's discount or other expenses, which have their own
                                    // columns.
                                    conn.AdicionarParametro(MySqlDbType.Double, convertevalor(totalProd));
                                    conn.AdicionarParametro(MySqlDbType.VarChar, txtUnidadeProduto.Text);
                                    sql += "?, ?, "; // vProd, uTrib
                                    conn.AdicionarParametro(MySqlDbType.Double, txtQuantidadeProduto.Text.ToDecimal(Configs.ptBR));
                                    conn.AdicionarParametro(MySqlDbType.Double, txtValProduto.Text.ToDecimal(Configs.ptBR));
                                    sql += "?, ?, "; // qTrib, vUnTrib
                                    // Of these five columns only the third, ICMSCSOSN, receives
                                    // the selected CST. The other four get empty strings.
                                    conn.AdicionarParametro(MySqlDbType.VarChar, txtCSTProduto.SelectedItem);
                                    sql += "'', '', ?, '', '', "; // indTot, vtotTrib, ICMSCSOSN, ICMSCST, ICMSpMVAST
                                    conn.AdicionarParametro(MySqlDbType.Double, convertevalor(txtBCICMSProd.Text.ToDecimal(Configs.ptBR))); // ICMSvBC
                                    conn.AdicionarParametro(MySqlDbType.Double, convertevalor(txtAliqICMSProd.Text.ToDecimal(Configs.ptBR)));
                                    conn.AdicionarParametro(MySqlDbType.Double, convertevalor(txtPRedBC.Text.ToDecimal(Configs.ptBR)));
                                    sql += "?, ?, ?,"; // ICMSvBC, ICMSpICMS, ICMSpRedBC
                                    conn.AdicionarParametro(MySqlDbType.Double, convertevalor(txtBCICMSSTProd.Text.ToDecimal(Configs.ptBR)));
                                    conn.AdicionarParametro(MySqlDbType.Double, convertevalor(txtAliqICMSSTProd.Text.ToDecimal(Configs.ptBR)));
                                    sql += "?, ?,"; // ICMSvBCST, ICMSpICMSST
                                    conn.AdicionarParametro(MySqlDbType.Double, convertevalor(txtValIpiProduto.Text.ToDecimal(Configs.ptBR)));
                                    conn.AdicionarParametro(MySqlDbType.Double, convertevalor(txtDesconto.Text.ToDecimal(Configs.ptBR)));
                                    conn.AdicionarParametro(MySqlDbType.Double, convertevalor(txtProdOutros.Text.ToDecimal(Configs.ptBR)));
                                    // The exempt value is bound as Decimal and does not pass
                                    // through convertevalor, unlike the values around it.
                                    conn.AdicionarParametro(MySqlDbType.Decimal, txtProdIsento.Text.ToDecimal(Configs.ptBR));
                                    conn.AdicionarParametro(MySqlDbType.Double, convertevalor(txtFreteProd.Text.ToDecimal(Configs.ptBR)));
                                    conn.AdicionarParametro(MySqlDbType.VarChar, txtCEST.Text);
                                    conn.AdicionarParametro(MySqlDbType.VarChar, cmbOrigem.Text);
                                // An unselected IPI CST is stored as an empty string.
                                conn.AdicionarParametro(MySqlDbType.VarChar, txtCSTProdutoIpi.SelectedItem!=null?txtCSTProdutoIpi.SelectedItem:"");
                                // These eight marks map in order to IPIvIPI, vDesc, vOutro,
                                // isento, vFrete, cest, ICMSorig and IPICST.
                                sql += "?, ?, ?, ?, ?, ?, ?, ?";
                                sql += ")";
                            conn.Insere(sql);
                            // Rebuilds the list with only idnf, which stays in place for both the
                            // ICMS sums query and the header update after it.
                            conn.LimparParametros();
                            conn.AdicionarParametro(MySqlDbType.Int32, idnf);
                            // Recomputes note-level ICMS figures from all saved lines. Bases are
                            // summed, and each tax value is the sum over the lines of base times
                            // stored rate.
                            sql = "SELECT SUM(ICMSvBC) AS 'vBC', SUM(ICMSvBC * ICMSpICMS) AS 'valor', SUM(ICMSvBCST) AS 'vBCST', SUM(ICMSvBCST * ICMSpICMSST) AS 'valorST' FROM infesaida WHERE nfeid = ?";
                            using (DataTable dt = conn.Consultar(sql))
                            {
                                // With no result row, the four ICMS totals keep their previous
                                // text.
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    txtBaseCalculoICMSNota.Text = Convert.ToDecimal(dt.Rows[0]["vBC"]).ToString(Configs.ptBR);
                                    txtValorICMSNota.Text = Convert.ToDecimal(dt.Rows[0]["valor"]).ToString(Configs.ptBR);
                                    txtBaseCalcICMS_STNota.Text = Convert.ToDecimal(dt.Rows[0]["vBCST"]).ToString(Configs.ptBR);
                                    txtValICMS_STNota.Text = Convert.ToDecimal(dt.Rows[0]["valorST"]).ToString(Configs.ptBR);
                                }
                            }

                            // Copies the summed line values into the note header, with vNF = vProd
                            // + vOutro - vDesc. Because of the INNER JOIN, a note with no lines is
                            // left unchanged.
                            sql = "UPDATE nfesaida n INNER JOIN (SELECT nfeid, SUM(vProd) AS 'vProd', SUM(vOutro) AS 'vOutro', SUM(vDesc) AS 'vDesc' FROM infesaida GROUP BY nfeid) i ON n.id = i.nfeid SET n.vProd = i.vProd, n.vNF = (i.vProd + i.vOutro - i.vDesc), n.vDesc = i.vDesc, n.vOutro = i.vOutro WHERE n.id = ?";
                            conn.Insere(sql);

                            // When cstproduto is empty, the chosen CST is written to the product
                            // record, but only if that record has no CST yet. The field is then
                            // reset for the next item.
                            if (cstproduto == "")
                            {
                                conn.LimparParametros();
                                string lf = "";
                                // The product key column is Codigo on the elmevex database and id
                                // elsewhere. lf is padded with spaces because it is concatenated
                                // straight into the WHERE clause.
                                if (Configs.banco == "elmevex")
                                    lf = " Codigo ";
                                else lf = " id "; 
                                conn.AdicionarParametro(MySqlDbType.VarChar, txtCSTProduto.SelectedItem);
                                conn.AdicionarParametro(MySqlDbType.Int32, cmbProdutos.SelectedValue);
                                sql = "UPDATE produtos SET csticms = ? WHERE"+ lf +"= ? AND (csticms IS NULL OR TRIM(csticms) = '')";
                                conn.Insere(sql);
                            }
                            cstproduto = "";
                            // A typed CEST is copied to the product the same way, and it only
                            // fills an empty or null value.
                            if (!string.IsNullOrWhiteSpace(txtCEST.Text))
                            {
                                conn.LimparParametros();
                                string lf = "";
                                if (Configs.banco == "elmevex")
                                    lf = " Codigo ";
                                else lf = " id "; 
                                conn.AdicionarParametro(MySqlDbType.VarChar, txtCEST.Text);
                                conn.AdicionarParametro(MySqlDbType.Int32, cmbProdutos.SelectedValue);
                                sql = "UPDATE produtos SET cest = ? WHERE"+ lf +"= ? AND (cest IS NULL OR TRIM(cest) = '')";
                                conn.Insere(sql);
                            }

                            conn.LimparParametros();
                           
                            // On elmevex each insert is logged, and stock lives in
                            // produtos.ajuste, matprima and estoque. Other databases record stock
                            // movements in estoque2.
                            if (Configs.banco == "elmevex")
                            {
                                // The log text records the note id, model, series and number, plus
                                // the product's id and name.
                                conn.AdicionarParametro(MySqlDbType.VarChar, "Inseriu um produto na NFSaída com o id " + idnf + " modelo:" + txtModelo.Text + " serie:" + txtSerie.Text + " numero:" + txtNumeroNota.Text + ". Produto id:" + cmbProdutos.SelectedValue?.ToString() + ", " + cmbProdutos.Text);
                                sql = "INSERT INTO logs (log, datahora, usuario, tipo) VALUES ";
                                    sql += "(?, NOW(), 'SINTEGRA', 'SINTEGRA')";
                                conn.Insere(sql);

                                // Stock is only touched if the user answers Yes. Answering No
                                // leaves every stock table unchanged, and in edit mode the old
                                // quantity is not restored either.
                                if (MessageBox.Show("Deseja retirar o produto do estoque?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    //REMOVE DO ESTOQUE
                                    conn.LimparParametros();
                                    conn.AdicionarParametro(MySqlDbType.Decimal, txtQuantidadeProduto.Text.ToDecimal(Configs.ptBR));
                                    conn.AdicionarParametro("idProduto", MySqlDbType.Int32, cmbProdutos.SelectedValue);
                                    // Subtracts the sold quantity from the product's ajuste field,
                                    // limited to rows with Tipo 'S'.
                                    sql = "UPDATE produtos SET ajuste = ajuste - ? WHERE Tipo = 'S' AND Codigo = ?";
                                    conn.Insere(sql);

                                    // Inserting the quantity at index 1 turns the list into
                                    // quantity, quantity, product id, which matches the three
                                    // marks of the raw material update.
                                    conn.InserirParametro(1, MySqlDbType.Decimal, txtQuantidadeProduto.Text.ToDecimal(Configs.ptBR));
                                    // Each raw material linked to this product through composicao
                                    // loses the bound quantity from both Qtde and estoque2.
                                    sql = "UPDATE matprima INNER JOIN composicao ON matprima.Codigo = composicao.Codigom SET matprima.Qtde = matprima.Qtde - ?, matprima.estoque2 = matprima.estoque2 - ? WHERE composicao.Codigop = ?";
                                    conn.Insere(sql);

                                    conn.LimparParametros();

                                    //REMOVER DO ESTOQUE SE FOR EDITADO
                                    if (btnIncluirProduto.Text == "Gravar alterações")
                                    {
                                        // In edit mode the old quantity is added back to the old
                                        // product, idproduto from the selection, and its stock
                                        // record is deleted. The net effect is old out, new in.
                                        conn.AdicionarParametro(MySqlDbType.Decimal, quantidade);
                                        conn.AdicionarParametro("idProduto", MySqlDbType.Int32, idproduto);
                                        sql = "UPDATE produtos SET ajuste = ajuste + ? WHERE Tipo = 'S' AND Codigo = ?";
                                        conn.Insere(sql);
                                        conn.InserirParametro(1, MySqlDbType.Decimal, quantidade);
                                        sql = "UPDATE matprima INNER JOIN composicao ON matprima.Codigo = composicao.Codigom SET matprima.Qtde = matprima.Qtde + ?, matprima.estoque2 = matprima.estoque2 + ? WHERE composicao.Codigop = ?";
                                        conn.Insere(sql);

                                        // Clears the two quantity entries so the product id leads
                                        // the list, then appends idnf for the DELETE's codigo and
                                        // nf marks.
                                        conn.RemoverParametro(0, 2);
                                        conn.AdicionarParametro(MySqlDbType.Int32, idnf); // Código da NF
                                        sql = "DELETE FROM estoque WHERE codigo = ? AND nf = ? AND Tipo = 'S'";
                                        conn.Insere(sql);
                                        conn.LimparParametros();
                                    }

                                    // Takes the highest id in the whole infesaida table, not
                                    // filtered by note, as the item id to link to the stock
                                    // record.
                                    sql = "SELECT id FROM infesaida ORDER BY id DESC LIMIT 1";
                                    object x = conn.ConsultarValor(sql);

                                    conn.AdicionarParametro(MySqlDbType.Int32, cmbProdutos.SelectedValue);
                                    // custo receives the line's gross value, and the client's name
                                    // and id fill the fornecedor and idforn columns.
                                    conn.AdicionarParametro(MySqlDbType.Decimal, totalProd);
                                    conn.AdicionarParametro(MySqlDbType.VarChar, "Entrada nota " + txtNumeroNota.Text);
                                    conn.AdicionarParametro(MySqlDbType.Decimal, txtQuantidadeProduto.Text.ToDecimal(Configs.ptBR));
                                    conn.AdicionarParametro(MySqlDbType.Int32, idnf);
                                    conn.AdicionarParametro(MySqlDbType.VarChar, cmbCliente.Text);
                                    conn.AdicionarParametro(MySqlDbType.Int32, cmbCliente.SelectedValue);
                                    conn.AdicionarParametro(MySqlDbType.Int32, x);
                                    conn.Insere("INSERT INTO estoque (codigo, data, custo, obs, tipo, qtde, nf, fornecedor, idforn, iditemnota) VALUES ( ?, NOW(), ?, ?, 'S', ?, ?, ?, ?, ?)");
                                }
                            }
                            else
                            {
                                // idnf stays first in the list for both the estoque2 delete and
                                // the insert below.
                                conn.AdicionarParametro(MySqlDbType.Int32, idnf);
                                // In edit mode the old product's estoque2 rows for this note are
                                // deleted before the prompt, so they are removed even if the user
                                // then declines to remove stock.
                                if (btnIncluirProduto.Text == "Gravar alterações")
                                {
                                    conn.AdicionarParametro(MySqlDbType.Int32, idproduto);
                                    sql = "DELETE FROM estoque2 WHERE idnota = ? AND produto = ?";
                                    conn.Insere(sql);
                                    // Drops the old product id so only idnf remains.
                                    conn.RemoverUltimoParametro();
                                }
                                {
                                    if (MessageBox.Show("Deseja retirar o produto do estoque?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        // The row stores the note id, client id, note number,
                                        // quantity, unit price and product, with tipo 'S'.
                                        sql = "INSERT INTO estoque2 (idnota, fornecedor, nota, estoque, custo, produto, tipo) VALUES ";

                                        conn.AdicionarParametro(MySqlDbType.Int32, cmbCliente.SelectedValue);
                                        conn.AdicionarParametro(MySqlDbType.VarChar, txtNumeroNota.Text);
                                        conn.AdicionarParametro(MySqlDbType.Decimal, txtQuantidadeProduto.Text.ToDecimal(Configs.ptBR));
                                        conn.AdicionarParametro(MySqlDbType.Decimal, txtValProduto.Text.ToDecimal(Configs.ptBR));
                                        conn.AdicionarParametro(MySqlDbType.Int32, cmbProdutos.SelectedValue);
                                            sql += "(?, ?, ?, ?, ?, ?, 'S')";
                                        conn.Insere(sql);
                                    }
                                }
                            }
                        }

                        // In edit mode the grid's current row is removed, because its replacement
                        // was already inserted at the top, and the button returns to add mode.
                        if (btnIncluirProduto.Text == "Gravar alterações")
                        {
                            dgv.Rows.Remove(dgv.CurrentRow);
                            btnIncluirProduto.Text = "Incluir produto";
                        }

                        // LIMPA PRODUTO
                        cmbProdutos.SelectedIndex = -1;
                        // Resets the product inputs to pt-BR zero strings so the next item starts
                        // from empty.
                        txtUnidadeProduto.Text = "";
                        txtQuantidadeProduto.Text = "0,00";
                        txtValProduto.Text = "0,00";
                        txtBCICMSProd.Text = "0,00";
                        txtDesconto.Text = "0,00";
                        txtProdIsento.Text = "0,00";
                        txtProdOutros.Text = "0,00";
                        txtCSTProduto.SelectedIndex = -1;
                        txtCSTProdutoIpi.SelectedIndex = -1;
                        txtNCM.Text = "";
                        txtValIpiProduto.Text = "0,00";
                        txtAliqICMSProd.Text = "0,00";
                        txtBCICMSSTProd.Text = "0,00";
                        lblTotalProd.Text = "R$ 0,00";
                        lblTotalItem.Text = "R$ 0,00";
                        // Clearing ordemAtual leaves no row exempt from the duplicate scan on the
                        // next add.
                        ordemAtual = "";
                    }
                }
                // These note actions are enabled on every click after the first caption state,
                // whether or not an item was saved.
                btnxml.Enabled = true;
                btnConsultarNF.Enabled = true;
                btnCancelarNF.Enabled = true;
                btnValidarNF.Enabled = true;
                btnTransmitirNF.Enabled = true;
            }
        }
        /// <summary>
        /// Clears the error provider's message on the sending box as soon as it has any text.
        /// </summary>
        private void txtUnidadeProduto_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text.Length > 0)
            {
                error.SetError((Control)(sender as TextBox), "");
            }
        }

        private void txtQuantidadeProduto_TextChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text != "")
            {
                decimal valor;
                // The message is cleared only when the text parses as a positive decimal in the
                // current thread culture. Zero, negative or unparsable text keeps the error.
                if (decimal.TryParse((sender as TextBox).Text, out valor) && valor > 0)
                {
                    error.SetError((Control)(sender as TextBox), "");
                }
            }
        }

        /// <summary>
        /// Copies the current row's values into form fields that the edit and delete handlers rely
        /// on.
        /// </summary>
        private void dgv_SelectionChanged(object sender, EventArgs e)
        {
            // Runs only when the grid has rows; with an empty grid the fields keep their last
            // values.
            if (dgv.Rows.Count > 0)
            {
                btnAlterarProduto.Enabled = true;
                btnExcluirProduto.Enabled = true;

                // Cells hold en-US numbers, so dots become commas before Convert.ToDecimal reads
                // them with the current culture, e.g. '2.5' becomes '2,5'.
                quantidade = Convert.ToDecimal(dgv.CurrentRow.Cells["Quantidade"].Value.ToString().Replace(".", ","));
                valor = Convert.ToDecimal(dgv.CurrentRow.Cells["Valor"].Value.ToString().Replace(".", ","));
                // Apart from quantity and price, the values are kept as comma-decimal strings
                // rather than converted.
                desconto = dgv.CurrentRow.Cells["Desconto"].Value.ToString().Replace(".", ",");
                ordemAtual = dgv.CurrentRow.Cells["Ordem"].Value.ToString();
                idproduto = dgv.CurrentRow.Cells["idproduto"].Value.ToString();
                cfop = dgv.CurrentRow.Cells["CFOP"].Value.ToString();
                cst = dgv.CurrentRow.Cells["CST"].Value.ToString();
                // A row saved without an IPI CST gives an empty string here instead of calling
                // ToString on null.
                cstipi = dgv.CurrentRow.Cells["CSTIpi"].Value!=null ? dgv.CurrentRow.Cells["CSTIpi"].Value.ToString() : "";
                ipi = dgv.CurrentRow.Cells["Ipi"].Value.ToString().Replace(".", ",");
                unidade= dgv.CurrentRow.Cells["Unidade"].Value.ToString().Replace(".", ",");
                outros = dgv.CurrentRow.Cells["Outros"].Value.ToString().Replace(".", ",");
                isento = dgv.CurrentRow.Cells["Isento"].Value.ToString().Replace(".", ",");
                bc = dgv.CurrentRow.Cells["Icms"].Value.ToString().Replace(".", ",");
                aliq = dgv.CurrentRow.Cells["Aliqicms"].Value.ToString().Replace(".", ",");
                bcST = dgv.CurrentRow.Cells["ST"].Value.ToString().Replace(".", ",");
                aliqST = dgv.CurrentRow.Cells["AliquotaST"].Value.ToString().Replace(".", ",");
                freteProduto= dgv.CurrentRow.Cells["Frete"].Value.ToString().Replace(".", ",");
                cmbOrigem.Text= dgv.CurrentRow.Cells["ICMSorig"].Value.ToString();
                // The old line total is quantity times price minus discount plus other expenses,
                // e.g. 2 x 30 - 5 + 1 = 56.
                oldTotalProduto= (quantidade * valor)-desconto.ToDecimal(Configs.ptBR)+ outros.ToDecimal(Configs.ptBR);
            }
        }

        /// <summary>
        /// Removes the current grid row's item from the database, optionally returns its stock, and
        /// recalculates the note totals.
        /// </summary>
        private void btnExcluirProduto_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente excluir este produto?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                using (DataAccess conn = new DataAccess())
                {
                    string sql = "";
                    // The list starts as product id then note id, matching 'produtoid = ? AND
                    // nfeid = ?' in the lookups and deletes below.
                    idproduto = dgv.CurrentRow.Cells["idproduto"].Value.ToString();
                    conn.AdicionarParametro("idProduto", MySqlDbType.Int32, idproduto);
                    conn.AdicionarParametro("idNota", MySqlDbType.Int32, idnf);

                    if (Configs.banco == "elmevex")
                    {
                        // The log text goes in at index 0 so the log insert's single mark takes
                        // it, and it is removed straight afterwards.
                        conn.InserirParametro(0, MySqlDbType.VarChar, "Excluiu um produto na NFSaida com o id " + idnf + " modelo:" + txtModelo.Text + " serie:" + txtSerie.Text + " numero:" + txtNumeroNota.Text + ". Produto id:" + idproduto);

                        sql = "INSERT INTO logs (log, datahora, usuario, tipo) VALUES ";
                            sql += "(?, NOW(), 'SINTEGRA', 'SINTEGRA')";
                        conn.Insere(sql);
                        conn.RemoverParametro(0);

                        if (MessageBox.Show("Deseja voltar o produto ao estoque?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The infesaida line id is needed to find the estoque record linked to
                            // it through idItemNota.
                            sql = "SELECT id FROM infesaida WHERE produtoid = ? AND nfeid = ?";
                            object idnfesaida = conn.ConsultarValor(sql);
                            if (idnfesaida != null)
                            {
                                // With the quantity at index 0 the list reads quantity, product
                                // id, note id, and the produtos update adds the quantity back.
                                conn.InserirParametro(0, MySqlDbType.Decimal, quantidade);
                                sql = "UPDATE produtos SET ajuste = ajuste + ? WHERE Tipo = 'S' AND Codigo = ?";
                                conn.Insere(sql);

                                // A second quantity at index 1 gives quantity, quantity, product
                                // id for the raw material update, which reverses the subtraction
                                // made when the item was added.
                                conn.InserirParametro(1, MySqlDbType.Decimal, quantidade);
                                sql = "UPDATE matprima INNER JOIN composicao ON matprima.Codigo = composicao.Codigom SET matprima.Qtde = matprima.Qtde + ?, matprima.estoque2 = matprima.estoque2 + ? WHERE composicao.Codigop = ?";
                                conn.Insere(sql);
                                // Clears both quantity entries so the product id and note id lead
                                // the list again.
                                conn.RemoverParametro(0,2);

                                // The line id goes first for the estoque delete and is removed
                                // afterwards.
                                conn.InserirParametro(0, MySqlDbType.Int32, idnfesaida);

                                // Excluir o registro de estoque pelo ID da infesaida
                                conn.Insere("DELETE FROM estoque WHERE idItemNota = ? AND Tipo = 'S'");
                                conn.RemoverParametro(0);
                            }
                        }

                        // On elmevex the infesaida line is deleted whether or not stock was
                        // returned.
                        sql = "DELETE FROM infesaida WHERE produtoid = ? AND nfeid = ?";
                        conn.Insere(sql);
                        limpaProduto();
                        txtCFOPProduto.Text = txtCFOPNota.Text;
                    }
                    else
                    {
                        // On other databases nothing is changed unless the line exists in
                        // infesaida, but the grid row is still removed and the running total still
                        // drops.
                        sql = "SELECT id FROM infesaida WHERE produtoid = ? AND nfeid = ?";
                        object idnfesaida = conn.ConsultarValor(sql);
                        if (idnfesaida != null)
                        {
                            if (MessageBox.Show("Deseja voltar o produto ao estoque?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Returning stock here means deleting this note's estoque2 rows
                                // for the product.
                                sql = "DELETE FROM estoque2 WHERE produto = ? AND  idnota = ?";
                                conn.Insere(sql);
                            }

                            sql = "DELETE FROM infesaida WHERE produtoid = ? AND nfeid = ?";
                            conn.Insere(sql);
                            limpaProduto();
                            txtCFOPProduto.Text = txtCFOPNota.Text;
                        }
                    }
                    // The running total drops by the selected row's price times quantity, both
                    // loaded by dgv_SelectionChanged.
                    total -= valor * quantidade;
                    lblTotalProduto.Text = total.ToString("C2");
                    txtValorTotalProdutos.Text = total.ToString();

                    // Drops the product id so only the note id remains for the header update and
                    // the total query.
                    conn.RemoverParametro(0);
                    // The LEFT JOIN with IFNULL sets the header to zero once the note's last line
                    // is gone, which the INNER JOIN used on insert would not do.
                    sql = "UPDATE nfesaida n LEFT JOIN (SELECT nfeid, SUM(vProd) AS 'vProd', SUM(vOutro) AS 'vOutro', SUM(vDesc) AS 'vDesc' FROM infesaida GROUP BY nfeid) i ON n.id = i.nfeid SET n.vProd = IFNULL(i.vProd, 0), n.vNF = IFNULL(i.vProd + i.vOutro - i.vDesc, 0), n.vDesc = IFNULL(i.vDesc, 0), n.vOutro = IFNULL(i.vOutro, 0) WHERE n.id = ?";
                    conn.Insere(sql);
                    // The displayed note total is read back from the database as the sum of vProd
                    // + vOutro - vDesc over the note's lines, or 0 when it has none.
                    txtValTotalNota.Text = Convert.ToDecimal(conn.ConsultarValor("SELECT IFNULL(SUM(vProd + vOutro - vDesc), 0) FROM infesaida WHERE nfeid = ?")).ToString("N2", Configs.ptBR);
                }
                
                // The grid row is removed after the database work. An empty grid disables edit,
                // delete and every note action.
                dgv.Rows.Remove(dgv.CurrentRow);
                if (dgv.Rows.Count == 0)
                {
                    btnExcluirProduto.Enabled = false;
                    btnAlterarProduto.Enabled = false;
                    btnxml.Enabled = false;
                    btnConsultarNF.Enabled = false;
                    btnCancelarNF.Enabled = false;
                    btnValidarNF.Enabled = false;
                    btnTransmitirNF.Enabled = false;
                }
            }
        }
    }
}
