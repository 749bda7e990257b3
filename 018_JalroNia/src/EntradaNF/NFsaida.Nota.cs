/*
 * Handles note-level actions for the invoice record in nfesaida whose id is held in idnf. Choosing
 * a note fills the header fields, the carrier fields, the volumes grid and the item grid from
 * nfesaida, nfesvolumes/nfeslacres and infesaida. The stored transmitido code then decides which
 * buttons work. Saving rewrites the whole header with one positional UPDATE and then replaces
 * every volume and seal row. Deleting returns stock, removes the header and items, and unlinks
 * sales. idnf, total, ordem and the trans* fields are form state shared by these handlers, so
 * loading a note gives save and delete their target.
 */
#region using
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using DadosMestre;
using EntradaNF.classes;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using JalroNia;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO.Compression;
using JalroNia_XML;
#endregion
namespace EntradaNF
{
    public partial class NFsaida : Form
    {
        /// <summary>
        /// Opens the search dialog and reloads the form only when the dialog sets alterar. It
        /// resets totals and fields, locks the editing groups, then reads the header, volumes and
        /// items through one DataAccess instance.
        /// </summary>
        void btnLocalizarNota_Click(object sender, EventArgs e)
        {
            pesquisaNFsaida obj = new pesquisaNFsaida();
            obj.ShowDialog();
            if (obj.alterar)
            {
                using (DataAccess db = new DataAccess())
                {
                    barprogresso("iniciar", 0);
                    avisoerroCFOP = true;
                    // total is reset here because the item loop below only adds to it; without
                    // this, loading a second note would show the sum of both notes.
                    total = 0;
                    limpaNF();
                    limpaNFDados();
                    limpaProduto();
                    // The form opens read-only. gbNotaFiscal is enabled here and disabled again a
                    // few lines down, so it stays locked until Alterar is pressed.
                    gbNF.Enabled = false;
                    gbNotaFiscal.Enabled = true;
                    gbProduto.Enabled = false;
                    gbProdutosInseridos.Enabled = false;
                    tabControl1.SelectedIndex = 0;
                    tabControl1.Enabled = true;
                    gbNotaFiscal.Enabled = false;
                    btnIncluirProduto.Enabled = false;
                    // Button captions double as state: btnAlterarNF_Click reads Text to choose
                    // between entering edit mode and saving, so the caption must start as Alterar.
                    btnAlterarNF.Text = "Alterar";
                    btnAlterarProdutoNF.Text = "Alterar produtos";
                    error.SetError(cmbCliente, "");
                    btnOK.Enabled = false;
                    btnConsultarNF.Enabled = true;
                    // idnf is the key that the save and delete handlers act on.
                    idnf = obj.idnf;
                    string sQuery = "";
                    barprogresso("add", 20);
                    // This single id parameter stays in the list. The volume and item queries
                    // below add none of their own and bind it to their one placeholder.
                    db.AdicionarParametro(MySqlDbType.Int32, idnf);
                    sQuery = "SELECT * FROM nfesaida WHERE id = ?";
                    using (DataTable oDataRow = db.Consultar(sQuery))
                    {
                        // Rows[0] assumes the note exists; an id with no row makes this index
                        // throw. Handled codes: 1 shows TRANSMITIDA, 2 CANCELADA, 5 DENEGADA, and
                        // anything else leaves the note editable.
                        string sTransmitido = oDataRow.Rows[0]["transmitido"].ToString();
                        // Code 1 locks all editing and enables the print, PDF and
                        // correction-letter buttons.
                        if (sTransmitido == "1")
                        {
                            atualizastatusnota("TRANSMITIDA");
                            btnAlterarNF.Enabled = false;
                            btnExcluirNota.Enabled = false;
                            btnAlterarProdutoNF.Enabled = false;
                            btnxml.Enabled = false;
                            btnValidarNF.Enabled = false;
                            btnTransmitirNF.Enabled = false;
                            btnPDF.Enabled = true;
                            btnPDF2.Enabled = true;
                            btnImprimir.Enabled = true;
                            btnImprimir2.Enabled = true;
                            btnCCE.Enabled = true;
                            btnImprimiCCE.Enabled = true;
                            btnPDFCCE.Enabled = true;
                            // Models other than 55 show the cancellation checkbox, unchecked
                            // because the note is not cancelled. Model 02, stored as 02 or 2, also
                            // shows the subseries field.
                            if (oDataRow.Rows[0]["mod"].ToString() != "55")
                            {
                                if (oDataRow.Rows[0]["mod"].ToString() == "02" || oDataRow.Rows[0]["mod"].ToString() == "2")
                                {
                                    lbSubserie.Visible = true;
                                    txtSubserie.Text = oDataRow.Rows[0]["subserie"].ToString();
                                    txtSubserie.Visible = true;
                                }
                                else
                                {
                                    lbSubserie.Visible = false;
                                    txtSubserie.Text = "";
                                    txtSubserie.Visible = false;
                                }
                                cbCancelamento.Visible = true;
                                cbCancelamento.Checked = false;
                                lbstatus.Visible = false;
                            }
                        }
                        else if (sTransmitido == "2" || sTransmitido == "5")
                        {
                            // Codes 2 and 5 share this branch. The status text is chosen from the
                            // code, and for models other than 55 the cancellation box is shown
                            // checked. The correction-letter buttons are left as they were.
                            atualizastatusnota(sTransmitido == "2" ? "CANCELADA" : "DENEGADA");
                            btnAlterarNF.Enabled = false;
                            btnExcluirNota.Enabled = false;
                            btnAlterarProdutoNF.Enabled = false;
                            btnxml.Enabled = false;
                            btnValidarNF.Enabled = false;
                            btnTransmitirNF.Enabled = false;
                            btnPDF.Enabled = true;
                            btnPDF2.Enabled = true;
                            btnImprimir.Enabled = true;
                            btnImprimir2.Enabled = true;
                            if (oDataRow.Rows[0]["mod"].ToString() == "02" || oDataRow.Rows[0]["mod"].ToString() == "2")
                            {
                                lbSubserie.Visible = true;
                                txtSubserie.Text = oDataRow.Rows[0]["subserie"].ToString();
                                txtSubserie.Visible = true;
                            }
                            else
                            {
                                lbSubserie.Visible = false;
                                txtSubserie.Text = "";
                                txtSubserie.Visible = false;
                            }
                            if (oDataRow.Rows[0]["mod"].ToString() != "55")
                            {
                                cbCancelamento.Visible = true;
                                cbCancelamento.Checked = true;
                                lbstatus.Visible = false;
                            }
                        }
                        else
                        {
                            // Any other code, blank included, means the note can still be changed.
                            // Edit, validate and transmit are enabled; cancel and the
                            // correction-letter buttons are off.
                            btnAlterarNF.Enabled = true;
                            btnExcluirNota.Enabled = true;
                            btnAlterarProdutoNF.Enabled = true;
                            btnxml.Enabled = true;
                            btnCancelarNF.Enabled = false;
                            btnValidarNF.Enabled = true;
                            btnTransmitirNF.Enabled = true;
                            lbstatus.Visible = false;
                            btnCCE.Enabled = false;
                            btnImprimiCCE.Enabled = false;
                            btnPDFCCE.Enabled = false;
                        }
                        // Text fields take ToString of each column, so a NULL column becomes an
                        // empty box. emit, demi and dSaiEnt are converted and must hold valid
                        // values, or the conversion throws.
                        txtchave.Text = oDataRow.Rows[0]["NFe"].ToString();
                        txtModelo.Text = oDataRow.Rows[0]["mod"].ToString();
                        txtSerie.Text = oDataRow.Rows[0]["serie"].ToString();
                        txtNumeroNota.Text = oDataRow.Rows[0]["nnf"].ToString();
                        txtCFOPNota.Text = oDataRow.Rows[0]["cfop"].ToString();
                        txtIDNF.Text = oDataRow.Rows[0]["NFe"].ToString();
                        cmbCliente.SelectedValue = Convert.ToInt32(oDataRow.Rows[0]["emit"].ToString());
                        txtDataEmissao.Value = Convert.ToDateTime(oDataRow.Rows[0]["demi"]);
                        txtDataSaida.Value = Convert.ToDateTime(oDataRow.Rows[0]["dSaiEnt"]);
                        txtHora.Text = oDataRow.Rows[0]["hSaiEnt"].ToString();
                        txtBaseCalculoICMSNota.Text = oDataRow.Rows[0]["vBC"].ToString();
                        txtValorICMSNota.Text = oDataRow.Rows[0]["vICMS"].ToString();
                        txtBaseCalcICMS_STNota.Text = oDataRow.Rows[0]["vBCST"].ToString();
                        txtValICMS_STNota.Text = oDataRow.Rows[0]["vST"].ToString();
                        txtValorTotalProdutos.Text = oDataRow.Rows[0]["vProd"].ToString();
                        txtValFreteNota.Text = oDataRow.Rows[0]["vFrete"].ToString();
                        txtValSeguroNota.Text = oDataRow.Rows[0]["vSeg"].ToString();
                        txtOutrasDespNota.Text = oDataRow.Rows[0]["vOutro"].ToString();
                        txtValTotalIPINota.Text = oDataRow.Rows[0]["vIPI"].ToString();
                        txtValTotalNota.Text = oDataRow.Rows[0]["vNF"].ToString();
                        txtDescontoNF.Text = oDataRow.Rows[0]["vDesc"].ToString();
                        txtPIS.Text = oDataRow.Rows[0]["vPIS"].ToString();
                        txtOutros.Text = oDataRow.Rows[0]["vOutro_Opc"].ToString();
                        txtIsento.Text = oDataRow.Rows[0]["vIsento"].ToString();
                        txtOBSNota.Text = oDataRow.Rows[0]["obs"].ToString();
                        txtCFOPProduto.Text = txtCFOPNota.Text;
                        // The trans* fields carry the carrier data unchanged into the UPDATE in
                        // btnAlterarNF_Click.
                        transFrete = oDataRow.Rows[0]["modFrete"].ToString();
                        transRazao = oDataRow.Rows[0]["transNome"].ToString();
                        transEndereco = oDataRow.Rows[0]["transEndereco"].ToString();
                        transUF = oDataRow.Rows[0]["transUF"].ToString();
                        transMunicipio = oDataRow.Rows[0]["transMun"].ToString();
                        transCNPJ = oDataRow.Rows[0]["transDocumento"].ToString();
                        transIE = oDataRow.Rows[0]["transIE"].ToString();
                        // A blank modFrete defaults to 9. The other carrier fields only have
                        // whitespace-only values turned into empty strings.
                        if (string.IsNullOrWhiteSpace(transFrete))
                        {
                            transFrete = "9";
                        }
                        if (string.IsNullOrWhiteSpace(transRazao))
                        {
                            transRazao = "";
                        }
                        if (string.IsNullOrWhiteSpace(transEndereco))
                        {
                            transEndereco = "";
                        }
                        if (string.IsNullOrWhiteSpace(transUF))
                        {
                            transUF = "";
                        }
                        if (string.IsNullOrWhiteSpace(transMunicipio))
                        {
                            transMunicipio = "";
                        }
                        if (string.IsNullOrWhiteSpace(transCNPJ))
                        {
                            transCNPJ = "";
                        }
                        if (string.IsNullOrWhiteSpace(transIE))
                        {
                            transIE = "";
                        }
                        // GROUP_CONCAT joins each volume's seal numbers with '~' into the seventh
                        // column, so seals A1 and A2 become A1~A2. The LEFT JOIN keeps volumes
                        // without seals; they get NULL there, which ToString turns into an empty
                        // cell. The save handler splits the same cell on '~'.
                        using (DataTable nfsvolumes = db.Consultar
                            ("SELECT nv.NVol, nv.Marca, nv.Esp, nv.QVol, nv.PesoL, nv.PesoB, GROUP_CONCAT(nl.NLacre SEPARATOR '~') FROM nfesvolumes nv LEFT JOIN nfeslacres nl ON nv.IdVolume = nl.IdVolume WHERE IdNota = ? GROUP BY nv.IdVolume"))
                        {
                            if (nfsvolumes != null)
                            {
                                foreach (DataRow linha in nfsvolumes.Rows)
                                {
                                    // Column order is NVol, Marca, Esp, QVol, PesoL, PesoB, seals.
                                    // It must match the cell indexes read when the volumes are
                                    // saved.
                                    transp.Volumes.dgvVolumes.Rows.Add(
                                        linha.ItemArray[0].ToString(),
                                        linha.ItemArray[1].ToString(),
                                        linha.ItemArray[2].ToString(),
                                        Extensoes.ToDecimal(linha.ItemArray[3]),
                                        Extensoes.ToDecimal(linha.ItemArray[4]),
                                        Extensoes.ToDecimal(linha.ItemArray[5]),
                                        linha.ItemArray[6].ToString());
                                }
                            }
                        }
                        barprogresso("add", 40);
                    }
                    barprogresso("add", 60);
                    barprogresso("add", 80);
                    // The MySQL user variable @rownum, reset to 0 by the derived table r, numbers
                    // the items 1, 2, 3 in result order as Ordem.
                    sQuery = "SELECT i.*, (@`rownum` := @`rownum` + 1) AS 'Ordem' FROM infesaida i, (SELECT @`rownum` := 0) r WHERE i.nfeid = ?";
                    using (DataTable dt = db.Consultar(sQuery))
                    {
                        dgv.Rows.Clear();
                        decimal iTotalItem;
                        iTotalItem = 0;
                        if (dt != null)
                        {
                            // ordem holds the item count, even when it is zero.
                            ordem = dt.Rows.Count;
                            if (dt.Rows.Count > 0)
                            {
                                decimal iValorTotalICMS = 0;
                                decimal iVlUnit, iQtCom, iVlDesc, iBaseCalcICMS, iAliqICMS;
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    iVlUnit = Extensoes.ToDecimal(dt.Rows[i]["vUnCOM"], Configs.enUS);
                                    iQtCom = Extensoes.ToDecimal(dt.Rows[i]["qCOM"], Configs.enUS);
                                    iVlDesc = Extensoes.ToDecimal(dt.Rows[i]["vDesc"], Configs.enUS);
                                    // The item total subtracts the discount, but total does not.
                                    // For example, vUnCOM 10.50, qCOM 3 and vDesc 1.50 give an
                                    // item total of 30.00 while total grows by 31.50.
                                    iTotalItem = iVlUnit * iQtCom - iVlDesc;
                                    total += iVlUnit * iQtCom;
                                    iBaseCalcICMS = Extensoes.ToDecimal(dt.Rows[i]["ICMSvBC"], Configs.enUS);
                                    iAliqICMS = Extensoes.ToDecimal(dt.Rows[i]["ICMSpICMS"], Configs.enUS);
                                    // ICMS is rounded to cents per item before summing; a base of
                                    // 100.00 at 18 percent adds 18.00.
                                    iValorTotalICMS += Math.Round(iBaseCalcICMS * (iAliqICMS / 100), 2);
                                    // Inserting at index 0 puts each later item on top, so the
                                    // grid lists items in reverse and the Ordem cell keeps the
                                    // original number. Decimals are written in enUS format, with a
                                    // dot separator.
                                    dgv.Rows.Insert(0, 
                                        dt.Rows[i]["xProd"].ToString(), 
                                        dt.Rows[i]["uCOM"].ToString(), 
                                        dt.Rows[i]["CFOP"].ToString(),
                                        dt.Rows[i]["ICMSCSOSN"].ToString(), 
                                        iQtCom.ToString(Configs.enUS), 
                                        iVlUnit.ToString(Configs.enUS), 
                                        iTotalItem.ToString(Configs.enUS), 
                                        iVlDesc.ToString(Configs.enUS),
                                        iBaseCalcICMS.ToString(Configs.enUS), 
                                        Extensoes.ToDecimal(dt.Rows[i]["ICMSpRedBC"], Configs.enUS).ToString(Configs.enUS), 
                                        iAliqICMS.ToString(Configs.enUS),
                                        Extensoes.ToDecimal(dt.Rows[i]["ICMSvBCST"], Configs.enUS).ToString(Configs.enUS), 
                                        Extensoes.ToDecimal(dt.Rows[i]["ICMSpICMSST"], Configs.enUS).ToString(Configs.enUS),
                                        Extensoes.ToDecimal(dt.Rows[i]["IPIvIPI"], Configs.enUS).ToString(Configs.enUS), 
                                        dt.Rows[i]["produtoid"].ToString(), 
                                        dt.Rows[i]["NCM"].ToString(), 
                                        Extensoes.ToDecimal(dt.Rows[i]["vOutro"], Configs.enUS).ToString(Configs.enUS),
                                        Extensoes.ToDecimal(dt.Rows[i]["isento"], Configs.enUS).ToString(Configs.enUS), 
                                        Extensoes.ToDecimal(dt.Rows[i]["vFrete"], Configs.enUS).ToString(Configs.enUS), 
                                        dt.Rows[i]["Ordem"].ToString(),
                                        dt.Rows[i]["ICMSorig"].ToString(), 
                                        dt.Rows[i]["IPICST"].ToString());
                                }
                                dgv.AutoResizeColumns();
                                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                                // The label shows the undiscounted sum, formatted by C2 in the
                                // current culture's currency format.
                                lblTotalProduto.Text = total.ToString("C2");
                            }
                        }
                    }
                    barprogresso("parar", 100);
                }
            }
        }
        /// <summary>
        /// Two-phase handler keyed on the button caption. Alterar unlocks the header for editing
        /// and relabels the button Salvar; Salvar confirms, validates and writes the header.
        /// </summary>
        void btnAlterarNF_Click(object sender, EventArgs e)
        {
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
                if (MessageBox.Show("Deseja realmente salvar as alterações feitas na nota fiscal?",
                                 "Atenção",
                                 MessageBoxButtons.YesNo,
                                 MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Both checks run before the test, so each can flag its own fields. A true
                    // result counts as a problem, and saving happens only when both return false.
                    bool verificaclientenota = verificaNFDados();
                    bool verificanota = verificaNF();
                    if (!verificaclientenota && !verificanota)
                    {
                        using (DataAccess db = new DataAccess())
                        {
                            barprogresso("iniciar", 0);
                            string sQuery;
                            string sModFrete = "";
                            string sSubserie = "";
                            string sCancelado = "";
                            // With cbFrete checked, the freight mode comes from the radio buttons:
                            // CIF gives 1, otherwise 2. Unchecked, the value loaded into
                            // transFrete is kept, which is 9 when the column was blank.
                            if (cbFrete.Checked)
                            {
                                sModFrete = rbCIF.Checked ? "1" : "2";
                                sSubserie = txtSubserie.Text;
                            }
                            else
                                sModFrete = transFrete;
                            // For models other than 55, the transmitido column is driven by the
                            // cancellation checkbox: 2 when checked, 1 otherwise. For model 55,
                            // the stored value is read and written back unchanged.
                            if ((txtModelo.Text != "55"))
                            {
                                sCancelado = cbCancelamento.Checked ? "2" : "1";
                            }
                            else
                            {
                                db.AdicionarParametro(MySqlDbType.Int32, idnf);
                                object resultado = db.ConsultarValor("SELECT transmitido FROM nfesaida WHERE id = ?");
                                sCancelado = resultado.ToString();
                                // The id parameter is removed again so that only the UPDATE's own
                                // parameters follow.
                                db.RemoverUltimoParametro();
                            }
                            // finNFe is 4 when the note's CFOP matches regexDevolucao, otherwise
                            // 1.
                            string finNFe = Regex.IsMatch(txtCFOPNota.Text, regexDevolucao) ? "4" : "1";
                            // Parameters are positional. Each AdicionarParametro sits just before
                            // the SQL fragment holding its ?, and the 40 values must stay in
                            // placeholder order, ending with idnf for the WHERE. Columns not
                            // edited here are overwritten with fixed literals such as empty
                            // strings.
                            sQuery = "UPDATE nfesaida SET ";
                            db.AdicionarParametro(MySqlDbType.String, NFChave());
                            db.AdicionarParametro(MySqlDbType.Int32, cmbCliente.SelectedValue);
                            db.AdicionarParametro(MySqlDbType.Int32, txtCFOPNota.Text);
                            db.AdicionarParametro(MySqlDbType.Int32, cmbUF.SelectedValue);
                            // cNF is 1 followed by the note number padded to seven digits; number
                            // 123 gives 10000123.
                            db.AdicionarParametro(MySqlDbType.Int32, "1" + txtNumeroNota.Text.Trim().PadLeft(7, '0'));
                            sQuery += "NFe = ?, emit = ?, CFOP = ?, cUF = ?, cNF = ?,";
                            db.AdicionarParametro(MySqlDbType.String, txtNaturezaOpNota.Text);
                            db.AdicionarParametro(MySqlDbType.Int32, txtModelo.Text);
                            sQuery += "natOP = ?, indPag = '', `mod` = ?, ";
                            db.AdicionarParametro(MySqlDbType.Int32, txtSerie.Text);
                            db.AdicionarParametro(MySqlDbType.Int32, txtNumeroNota.Text);
                            // Dates are sent as yyyy-MM-dd text and the time as HH:mm:ss.
                            db.AdicionarParametro(MySqlDbType.String, txtDataEmissao.Value.ToString("yyyy-MM-dd"));
                            sQuery += "serie = ?, nNF = ?, dEmi = ?,";
                            db.AdicionarParametro(MySqlDbType.String, txtDataSaida.Value.ToString("yyyy-MM-dd"));
                            db.AdicionarParametro(MySqlDbType.String, txtHora.Value.ToString("HH:mm:ss"));
                            sQuery += "dSaiEnt = ?, hSaiEnt = ?, ";
                            db.AdicionarParametro(MySqlDbType.String, cmbMunicipio.SelectedValue);
                            sQuery += "tpNF = '0', idDest = '', cMunFG = ?, NFRef = '', tpImp = '', tpEmis = '', cDV = '', ";
                            db.AdicionarParametro(MySqlDbType.Int32, finNFe);
                            sQuery += "tpAmb = '', finNFe = ?, indFinal = '', indPres = '', procEmi = '', verProc = '', dhCont = '', xJust = '',";
                            // Money fields are parsed as ptBR, with comma decimals, and passed
                            // through convertevalor. vIsento further down is bound as a Decimal
                            // without it.
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtBaseCalculoICMSNota.Text, Configs.ptBR)));
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtValorICMSNota.Text, Configs.ptBR)));
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtBaseCalcICMS_STNota.Text, Configs.ptBR)));
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtValICMS_STNota.Text, Configs.ptBR)));
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtValorTotalProdutos.Text, Configs.ptBR)));
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtValFreteNota.Text, Configs.ptBR)));
                            sQuery += "vBC = ?, vICMS = ?, vBCST = ?, vST = ?, vProd = ?, vFrete = ?,";
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtValSeguroNota.Text, Configs.ptBR)));
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtDescontoNF.Text, Configs.ptBR)));
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtValTotalIPINota.Text, Configs.ptBR)));
                            sQuery += "vSeg = ?, vDesc = ?, vII = '', vIPI = ?,";
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtPIS.Text, Configs.ptBR)));
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtOutrasDespNota.Text, Configs.ptBR)));
                            db.AdicionarParametro(MySqlDbType.Decimal, Extensoes.ToDecimal(txtIsento.Text, Configs.ptBR));
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtValTotalNota.Text, Configs.ptBR)));
                            sQuery += "vPIS = ?, vOutro = ?, vIsento = ?, vNF = ?, ";
                            sQuery += "vTotTrib = '', vICMSDeson = '', vServ_Opc = '', vBC_Opc = '', vISS_Opc = '', vPIS_Opc = '', vCOFINS_Opc = '', ";
                            db.AdicionarParametro(MySqlDbType.Double, convertevalor(Extensoes.ToDecimal(txtOutros.Text, Configs.ptBR)));
                            sQuery += "dCompet = '', vDeducao_Opc = '', vOutro_Opc = ?, vDescIncond_Opc = '', vDescCond_Opc = '', vISSRet_Opc = '', ";
                            sQuery += "vRetPIS = '', vRetCOFINS = '', vRetCSLL = '', vBCIRRF = '', vIRRF = '', vBCRetPrev = '', vRetPrev = '',";
                            db.AdicionarParametro(MySqlDbType.String, sModFrete);
                            db.AdicionarParametro(MySqlDbType.String, txtOBSNota.Text);
                            // sCancelado is the value stored in transmitido.
                            db.AdicionarParametro(MySqlDbType.String, sCancelado);
                            db.AdicionarParametro(MySqlDbType.String, txtSubserie.Text);
                            sQuery += "modFrete = ?, obs = ?, transmitido = ?, subserie = ?, ";
                            db.AdicionarParametro(MySqlDbType.String, transCNPJ);
                            db.AdicionarParametro(MySqlDbType.String, transRazao);
                            db.AdicionarParametro(MySqlDbType.String, transIE);
                            db.AdicionarParametro(MySqlDbType.String, transEndereco);
                            db.AdicionarParametro(MySqlDbType.String, transMunicipio);
                            db.AdicionarParametro(MySqlDbType.String, transUF);
                            db.AdicionarParametro(MySqlDbType.Int16, ckbTerceiros.Checked ? 1 : 0);
                            sQuery += "transDocumento = ?, transNome = ?, transIE = ?, transEndereco = ?, transMun = ?, transUF = ?, terceiro = ?";
                            db.AdicionarParametro(MySqlDbType.Int32, idnf);
                            sQuery += " WHERE id = ? ";
                            barprogresso("add", 30);
                            // Volumes and seals are rewritten only when the header UPDATE
                            // succeeds.
                            if (db.Insere(sQuery))
                            {
                                gbNF.Enabled = false;
                                gbNotaFiscal.Enabled = false;
                                btnAlterarNF.Text = "Alterar";
                                barprogresso("add", 60);
                                // Clears the UPDATE's parameters so the volume statements bind
                                // only their own.
                                db.LimparParametros();
                                // Exclui as quantidades, lacres dos volumes
                                db.AdicionarParametro(MySqlDbType.Int32, idnf);
                                // The multi-table DELETE with a LEFT JOIN removes every volume of
                                // the note along with its seals, including volumes that have none.
                                // The grid rows can then be inserted as the complete set.
                                db.ExecutarComando("DELETE nv, nl FROM nfesvolumes nv LEFT JOIN nfeslacres nl ON nv.IdVolume = nl.IdVolume WHERE nv.IdNota = ?");
                                sQuery = "INSERT INTO nfesvolumes (IdNota, Esp, Marca, NVol, PesoB, PesoL, QVol) VALUES (?, ?, ?, ?, ?, ?, ?)";
                                int idvolume = 0;
                                // Each row maps cells back to columns: 0 NVol, 1 Marca, 2 Esp, 3
                                // QVol, 4 PesoL, 5 PesoB, matching the order used when loading.
                                foreach (DataGridViewRow volume in transp.Volumes.dgvVolumes.Rows)
                                {
                                    db.LimparParametros();
                                    db.AdicionarParametro(MySqlDbType.Int32, idnf);
                                    db.AdicionarParametro(MySqlDbType.VarChar, volume.Cells[2].Value);
                                    db.AdicionarParametro(MySqlDbType.VarChar, volume.Cells[1].Value);
                                    db.AdicionarParametro(MySqlDbType.VarChar, volume.Cells[0].Value);
                                    db.AdicionarParametro(MySqlDbType.Decimal, volume.Cells[5].Value);
                                    db.AdicionarParametro(MySqlDbType.Decimal, volume.Cells[4].Value);
                                    db.AdicionarParametro(MySqlDbType.Decimal, volume.Cells[3].Value);
                                    // InsereGetId returns the new volume's id, which links that
                                    // volume's seals.
                                    idvolume = db.InsereGetId(sQuery);
                                    // Seal text is split on '~' and blank parts are skipped. An
                                    // empty cell inserts nothing, and A1~A2 inserts two seal rows.
                                    string[] lacres = volume.Cells[6].Value.ToString().Split('~');
                                    foreach (string lacre in lacres)
                                    {
                                        if (!string.IsNullOrWhiteSpace(lacre))
                                        {
                                            db.LimparParametros();
                                            db.AdicionarParametro(MySqlDbType.Int32, idvolume);
                                            db.AdicionarParametro(MySqlDbType.VarChar, lacre);
                                            db.Insere("INSERT INTO nfeslacres (IdVolume, NLacre) VALUES (?, ?)");
                                        }
                                    }
                                }
                                barprogresso("parar", 100);
                                MessageBox.Show("Nota fiscal salva com sucesso", "Atenção",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                barprogresso("parar", 100);
                                MessageBox.Show("Erro ao salvar alterações da nota fiscal", "Atenção",
                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        // Validation failed, so the header group reopens for correction and the
                        // caption stays Salvar.
                        gbNotaFiscal.Enabled = true;
                        gbProduto.Enabled = false;
                        gbProdutosInseridos.Enabled = false;
                        tabControl1.SelectedIndex = 0;
                        gbNF.Enabled = true;
                        MessageBox.Show("Preencha os dados da nota fiscal corretamente para salvar", "Atenção",
                                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
        /// <summary>
        /// Switches to product editing. It locks the header groups, opens the product groups on the
        /// second tab and resets btnAlterarNF to Alterar, so an unfinished header edit leaves its
        /// Salvar state. btnAlterarNF ends enabled, because its disable is undone a few lines
        /// later.
        /// </summary>
        void btnAlterarProdutoNF_Click(object sender, EventArgs e)
        {
            gbNF.Enabled = false;
            btnAlterarProdutoNF.Enabled = false;
            gbNotaFiscal.Enabled = false;
            gbProduto.Enabled = true;
            gbProdutosInseridos.Enabled = true;
            tabControl1.SelectedIndex = 1;
            tabControl1.Enabled = true;
            btnAlterarNF.Enabled = false;
            btnIncluirProduto.Enabled = true;
            btnIncluirProduto.Text = "Incluir produto";
            btnAlterarNF.Enabled = true;
            btnAlterarNF.Text = "Alterar";
        }
        /// <summary>
        /// Deletes the note in idnf after confirmation. The named idNota parameter is added first,
        /// and the other values are inserted in front of it or removed, so it stays last in the
        /// list.
        /// </summary>
        void btnExcluirNota_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente excluir a nota fiscal?",
                      "Atenção",
                      MessageBoxButtons.YesNo,
                      MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Boolean success = false;
                using (DataAccess db = new DataAccess())
                {
                    db.AdicionarParametro("idNota", MySqlDbType.Int32, idnf);
                    // The NFe key is read before anything is deleted, because the sales unlink at
                    // the end needs it.
                    object nota = db.ConsultarValor("SELECT NFe FROM nfesaida WHERE id = ?");
                    // Remove estoque
                    if (Configs.banco == "elmevex")
                    {
                        // A log row records the deletion with model, series and number. Its text
                        // is inserted at index 0 and removed right after, leaving idNota alone
                        // again.
                        string insertLog = "INSERT INTO logs (log, datahora, usuario, tipo) VALUES ";
                        insertLog += "(?, NOW(), 'SINTEGRA', 'SINTEGRA')";
                        db.InserirParametro(0, MySqlDbType.VarChar, "Excluiu a NF com o id " + idnf + " modelo:" + txtModelo.Text + " serie:" +
                                     txtSerie.Text + " numero:" + txtNumeroNota.Text);
                        db.Insere(insertLog);
                        db.RemoverParametro(0);
                        // For each item, the product id is inserted in front of idNota to find the
                        // matching infesaida row.
                        foreach (DataGridViewRow produto in dgv.Rows)
                        {
                            db.InserirParametro(0, "idProduto", MySqlDbType.Int32, produto.Cells["idproduto"].Value);
                            insertLog = "SELECT id FROM infesaida WHERE produtoid = ? AND nfeid = ?";
                            object idItemNota = db.ConsultarValor(insertLog);
                            if (idItemNota != null)
                            {
                                // Quantities are converted to dot decimals, so 2,5 becomes 2.5.
                                // They are added back to produtos.ajuste and, through composicao,
                                // to matprima.Qtde and matprima.estoque2.
                                db.InserirParametro(0, MySqlDbType.VarChar, produto.Cells["Quantidade"].Value.ToString().Replace(",", "."));
                                insertLog = "UPDATE produtos SET ajuste = ajuste + ? WHERE Tipo = 'S' AND Codigo = ?";
                                db.Insere(insertLog);
                                // Inserting the quantity again at index 1 supplies the second ? of
                                // the matprima update.
                                db.InserirParametro(1, MySqlDbType.VarChar, produto.Cells["Quantidade"].Value.ToString().Replace(",", "."));
                                insertLog = "UPDATE matprima INNER JOIN composicao ON matprima.Codigo = composicao.Codigom SET matprima.Qtde = matprima.Qtde + ?, matprima.estoque2 = matprima.estoque2 + ? WHERE composicao.Codigop = ?";
                                db.Insere(insertLog);
                                // With the quantities removed, idItemNota is placed in front to
                                // delete that item's estoque rows of type S, then removed again.
                                db.RemoverParametro(0, 2);
                                db.InserirParametro(0, "idItemNota", MySqlDbType.Int32, idItemNota);
                                db.Insere("DELETE FROM estoque WHERE idItemNota = ? AND Tipo = 'S'");
                                db.RemoverParametro(0);
                            }
                            // Runs for every row, whether or not an item was found, so only idNota
                            // is left before the next product.
                            db.RemoverParametro(0);
                        }
                    }
                    else
                    {
                        // For other configurations, estoque2 rows are deleted per product: nota is
                        // matched to the note id and produto to the product id appended after it,
                        // which is then removed.
                        string sQuery;
                        foreach (DataGridViewRow produto in dgv.Rows)
                        {
                            db.AdicionarParametro(MySqlDbType.Int32, produto.Cells["idproduto"].Value);
                            sQuery = "DELETE FROM estoque2 WHERE nota = ? AND produto = ?";
                            db.Insere(sQuery);
                            db.RemoverUltimoParametro();
                        }
                    }
                    // success is set to true when either DELETE reports failure, and the success
                    // message below appears only while it stays false. Both DELETEs run even if
                    // the first one fails.
                    if (!db.Insere("DELETE FROM nfesaida WHERE id = ?"))
                    {
                        success = true;
                    }
                    if (!db.Insere("DELETE FROM infesaida WHERE nfeid = ?"))
                    {
                        success = true;
                    }
                    // Sales pointing at this note's NFe key get their nota cleared. This step is
                    // skipped when the key lookup returned null.
                    if (nota != null)
                    {
                        db.LimparParametros();
                        db.AdicionarParametro(MySqlDbType.String, nota);
                        db.Insere("UPDATE vendas SET nota = NULL WHERE nota = ?");
                    }
                    // On the success path the form is cleared, but idnf itself is not reset here.
                    if (!success)
                    {
                        MessageBox.Show("Nota fiscal excluida com sucesso", "Atenção",
                              MessageBoxButtons.OK, MessageBoxIcon.Information);
                        limpaNF();
                        limpaNFDados();
                        dgv.Rows.Clear();
                    }
                    else
                    {
                        MessageBox.Show("Erro ao excluir a nota fiscal", "Atenção",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
