/*
 * Event handlers and helpers of the outgoing-invoice form send text commands over the shared
 * networkStream. Each action looks up the invoice row chosen by idnf and the single empresa row
 * through DataAccess, builds a command string, appends finalcomando and writes it as UTF-8 bytes.
 * Replies are not read in these handlers; several of them set form flags (cancelanfe, abrepdf,
 * abrePDFCCE, inutilizacao) just before writing. XML paths are assembled from nomepasta(), the
 * digits of the company CNPJ and the yyyyMM of the emission date. Other handlers keep combo boxes,
 * the error provider, the series and sequence fields and the carrier data in step, and closing the
 * form sends an exit command and releases the connection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Text;
using MySql.Data.MySqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Security.AccessControl;
using System.Security.Principal;

namespace EntradaNF
{
    public partial class NFsaida : Form
    {
        /// <summary>
        /// Sends a validation command for the selected invoice's XML file. The path is
        /// C:\&lt;nomepasta()&gt;\nfesaida\&lt;CNPJ digits&gt;\NFe\&lt;yyyyMM&gt;\NFe\&lt;NFe
        /// column&gt;-nfe.xml, so the file must already sit in the month folder of its emission
        /// date.
        /// </summary>
        private void btnValidarNF_Click(object sender, EventArgs e)
        {
            // With no invoice selected (idnf empty) only a warning box is shown and nothing is
            // queried or sent.
            if (idnf != "")
            {
                // The stream is checked before any database work, so a closed connection costs no
                // query and only logs a message.
                if (networkStream.CanWrite)
                {
                    try
                    {
                        using (DataAccess dp = new DataAccess())
                        {
                            dp.AdicionarParametro(MySqlDbType.String, idnf);
                            // Rows[0] is read without a row count check; if the id matches no row
                            // the resulting exception is caught below and shown in the log box.
                            using (DataTable consulta = dp.Consultar("SELECT dEmi, NFe FROM nfesaida WHERE id = ?"))
                            {
                                object objcnpj = dp.ConsultarValor("SELECT cnpj FROM empresa LIMIT 1");
                                // dEmi goes through ToString and Convert.ToDateTime, so it is
                                // parsed with the current culture; "yyyyMM" then gives the
                                // four-digit year followed by the two-digit month, for example
                                // month 3 becomes "03".
                                string AnoMes = Convert.ToDateTime(consulta.Rows[0]["dEmi"].ToString()).ToString("yyyyMM");
                                txtRetorno.Text = txtRetorno.Text + Environment.NewLine + Environment.NewLine + "##########VALIDANDO NFE###########";
                                // The doubled backslashes in the C# literal put single backslashes
                                // in the command, and the whole path is wrapped in quotes as the
                                // command's one argument.
                                byte[] outStream = System.Text.Encoding.UTF8.GetBytes("NFE.VALIDARNFE(\"C:\\" + nomepasta() + "\\nfesaida\\" + SomenteNumeros(objcnpj.ToString()) + "\\NFe\\" + AnoMes + "\\NFe\\" + consulta.Rows[0]["NFe"].ToString() + "-nfe.xml\")" + finalcomando);
                                networkStream.Write(outStream, 0, outStream.Length);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the lookup or the write is reported in the log box
                        // instead of escaping the click handler.
                        AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + ex.Message, default(Color));
                    }
                }
                else
                {
                    AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", default(Color));
                }
            }
            else
                MessageBox.Show("Selecione uma nota para validar!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The same panel and button serve two actions: a button text of exactly "Confirmar
        /// Cancelamento" sends a cancellation, and any other text (btnCCE_Click sets "Confirmar
        /// CCE") builds and sends a correction event.
        /// </summary>
        private void btnconfirmacancel_Click(object sender, EventArgs e)
        {
            // The 20-character minimum is checked for both modes, so a correction text also needs
            // at least 20 characters.
            if (txtcancelmotivo.Text.Length < 20)
            {
                MessageBox.Show("Digite um motivo com pelo menos 20 caracteres para cancelar!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtcancelmotivo.Focus();
            }
            else
                using (DataAccess dp = new DataAccess())
                {
                    dp.AdicionarParametro(MySqlDbType.String, idnf);
                    // The NFe column is used as the invoice key in both commands; the idnf
                    // parameter added just before is the one the ? takes.
                    object nfexml = dp.ConsultarValor("SELECT NFe FROM nfesaida WHERE id = ?");
                    var nfe_chave = nfexml.ToString();

                    // The first empresa row supplies the CNPJ for both modes and the state that
                    // becomes cOrgao for the correction event.
                    using (DataTable consulta = dp.Consultar("SELECT cnpj, estado FROM empresa LIMIT 1"))
                    {
                        if (btnconfirmacancel.Text.Equals("Confirmar Cancelamento"))
                        {
                            string cnpj = SomenteNumeros(consulta.Rows[0]["cnpj"].ToString());
                            string motivo = txtcancelmotivo.Text;
                            if (networkStream.CanWrite)
                            {
                                try
                                {
                                    txtRetornoNovo.Text = "Processado cancelamento NF-e " + txtNumeroNota.Text + " ...";
                                    // The flag is raised before the write, so it is already true
                                    // if the write then throws.
                                    cancelanfe = true;
                                    // Three quoted arguments in order: invoice key, the typed
                                    // reason and the CNPJ digits.
                                    byte[] outStream = System.Text.Encoding.UTF8.GetBytes("NFe.CancelarNFe(\"" + nfe_chave + "\",\"" + motivo + "\",\"" + cnpj + "\")" + finalcomando);
                                    networkStream.Write(outStream, 0, outStream.Length);
                                    // The panel is hidden only after a successful write; on an
                                    // exception it stays open with the reason still typed.
                                    pncancelar.Visible = false;
                                }
                                catch (Exception ex)
                                {
                                    AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + ex.Message, default(Color));
                                }
                            }
                            else
                            {
                                AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", default(Color));
                                return;
                            }
                        }
                        else
                        {
                            //carta de correção aqui
                            try
                            {
                                string cnpj = SomenteNumeros(consulta.Rows[0]["cnpj"].ToString());
                                // verificaCodigoUF turns the company's estado value into the
                                // cOrgao line of the event.
                                string cOrga = verificaCodigoUF(consulta.Rows[0]["estado"].ToString());
                                string motivo = txtcancelmotivo.Text;

                                string ultimoID = "0";
                                // No parameter is added here; the ? is filled by the idnf
                                // parameter bound at the top of the using block.
                                using (DataTable tab1 = dp.Consultar("SELECT idcce FROM nfesaida WHERE id = ?"))
                                {
                                    ultimoID = tab1.Rows[0]["idcce"].ToString();
                                }

                                // idcce holds the last correction sequence sent for this invoice,
                                // and the new event takes the next one: 0 becomes 1 for a first
                                // correction, 1 becomes 2 for a second. An empty or non-numeric
                                // idcce makes int.Parse throw, which the outer catch reports.
                                ultimoID = (int.Parse(ultimoID) + 1).ToString();
                                string nfe;
                                nfe = "";
                                // The event is sent as key=value text under [EVENTO] and
                                // [EVENTO001] section headers, each line ending in CRLF.
                                nfe += "[EVENTO]\r\n\r\n";
                                nfe += "idLote=1\r\n";
                                nfe += "[EVENTO001]\r\n\r\n";
                                nfe += "chNFe=" + nfe_chave + "\r\n";
                                nfe += "cOrgao=" + cOrga + "\r\n";
                                nfe += "CNPJ=" + cnpj + "\r\n";
                                // Converting DateTime.Now again changes nothing; the event time is
                                // the local clock formatted as day/month/year with 24-hour time.
                                nfe += "dhEvento=" + Convert.ToDateTime(DateTime.Now).ToString("dd/MM/yyyy HH:mm:ss") + "\r\n";
                                // The fixed tpEvento value is the same 110110 that begins the CCe
                                // file names searched for in btnImprimiCCE_Click and
                                // btnPDFCCE_Click.
                                nfe += "tpEvento=110110\r\n";
                                nfe += "nSeqEvento=" + ultimoID + "\r\n";
                                nfe += "versaoEvento=3.10\r\n";
                                // The keys from here on, except xCorrecao, are sent with empty
                                // values.
                                nfe += "cOrgaoAutor=\r\n";
                                nfe += "tpAutor=\r\n";
                                nfe += "verAplic=3.10\r\n";
                                nfe += "dhEmi=\r\n";
                                nfe += "tpNF=\r\n";
                                nfe += "IE=\r\n";
                                nfe += "xCorrecao=" + txtcancelmotivo.Text + "\r\n";
                                nfe += "xCondUso=\r\n";
                                nfe += "nProt=\r\n";
                                nfe += "xJust=\r\n";
                                nfe += "DestUF=\r\n";
                                nfe += "DestCNPJCPF=\r\n";
                                nfe += "DestIE=\r\n";
                                nfe += "vNF=\r\n";
                                nfe += "vICMS=\r\n";
                                nfe += "vST=\r\n";

                                if (networkStream.CanWrite)
                                {
                                    try
                                    {
                                        // Two commands go in one write, each closed by
                                        // finalcomando: first the document model is set to 55,
                                        // then the event text (with its CRLFs) is passed as one
                                        // quoted argument.
                                        byte[] outStream = System.Text.Encoding.UTF8.GetBytes("NFE.SetModeloDF(55)" + finalcomando + "NFe.EnviarEvento(\"" + nfe + "\")" + finalcomando);
                                        networkStream.Write(outStream, 0, outStream.Length);

                                        // idcce is updated right after the write, whatever the
                                        // later reply is, so the next correction uses ultimoID +
                                        // 1; ultimoID is built from an int, so only digits enter
                                        // the statement, and the ? is still idnf.
                                        dp.ExecutarComando("UPDATE nfesaida SET idcce = " + ultimoID + " WHERE id = ?");
                                        pncancelar.Visible = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + ex.Message, default(Color));
                                    }
                                }
                                else
                                {
                                    AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", default(Color));
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + ex.Message, default(Color));
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Closing the panel also clears the reason, so reopening it in either mode starts empty.
        /// </summary>
        private void btnfechar_Click(object sender, EventArgs e)
        {
            pncancelar.Visible = false;
            txtcancelmotivo.Text = "";
        }

        /// <summary>
        /// Unlike validation, printing does not check idnf first; with no matching row the Rows[0]
        /// access throws and is reported in the log box.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (networkStream.CanWrite)
            {
                try
                {
                    using (DataAccess dp = new DataAccess())
                    {
                        // abrepdf is set before the query, so it stays true even when the lookup
                        // or the write fails.
                        abrepdf = true;
                        dp.AdicionarParametro(MySqlDbType.String, idnf);
                        using (DataTable consulta = dp.Consultar("SELECT dEmi, NFe FROM nfesaida WHERE id = ?"))
                        {
                            object objcnpj = dp.ConsultarValor("SELECT cnpj FROM empresa LIMIT 1");
                            string AnoMes = Convert.ToDateTime(consulta.Rows[0]["dEmi"].ToString()).ToString("yyyyMM");
                            txtRetornoNovo.Text = "IMPRIMINDO NF-e " + txtNumeroNota.Text;
                            // Same XML path as validation; only the command name differs.
                            byte[] outStream = System.Text.Encoding.UTF8.GetBytes("NFe.ImprimirDanfe(\"C:\\" + nomepasta() + "\\nfesaida\\" + SomenteNumeros(objcnpj.ToString()) + "\\NFe\\" + AnoMes + "\\NFe\\" + consulta.Rows[0]["NFe"].ToString() + "-nfe.xml\")" + finalcomando);
                            networkStream.Write(outStream, 0, outStream.Length);
                            // This text reports that the command was written, not that printing
                            // finished.
                            txtRetornoNovo.Text = "Processado impressão da NF-e " + txtNumeroNota.Text + " ...";
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + ex.Message, default(Color));
                }
            }
            else
            {
                AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", default(Color));
                return;
            }
        }

        /// <summary>
        /// Same lookup and path as btnImprimir_Click, but asks for the DANFE as a PDF and also sets
        /// abrepdf.
        /// </summary>
        private void btnPDF_Click(object sender, EventArgs e)
        {
            if (networkStream.CanWrite)
            {
                try
                {
                    using (DataAccess dp = new DataAccess())
                    {
                        dp.AdicionarParametro(MySqlDbType.String, idnf);
                        abrepdf = true;
                        using (DataTable consulta = dp.Consultar("SELECT dEmi, NFe FROM nfesaida WHERE id = ?"))
                        {
                            object objcnpj = dp.ConsultarValor("SELECT cnpj FROM empresa LIMIT 1");
                            string AnoMes = Convert.ToDateTime(consulta.Rows[0]["dEmi"].ToString()).ToString("yyyyMM");
                            txtRetornoNovo.Text = "GERANDO PDF da NF-e " + txtNumeroNota.Text;
                            byte[] outStream = System.Text.Encoding.UTF8.GetBytes("NFe.ImprimirDANFEPDF(\"C:\\" + nomepasta() + "\\nfesaida\\" + SomenteNumeros(objcnpj.ToString()) + "\\NFe\\" + AnoMes + "\\NFe\\" + consulta.Rows[0]["NFe"].ToString() + "-nfe.xml\")" + finalcomando);
                            networkStream.Write(outStream, 0, outStream.Length);
                            txtRetornoNovo.Text = "Processado PDF da NF-e " + txtNumeroNota.Text + " ...";
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + ex.Message, default(Color));
                }
            }
            else
            {
                AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", default(Color));
                return;
            }
        }

        /// <summary>
        /// Opens the shared panel in correction mode, but only for an invoice whose transmitido
        /// value reads as "1".
        /// </summary>
        private void btnCCE_Click(object sender, EventArgs e)
        {
            if (idnf != "")
            {
                using (DataAccess dp = new DataAccess())
                {
                    dp.AdicionarParametro(MySqlDbType.String, idnf);
                    string sqlex = "SELECT transmitido FROM nfesaida WHERE id = ?";
                    object ret = dp.ConsultarValor(sqlex);
                    // The value is compared as text, so only a result whose ToString is exactly
                    // "1" counts as transmitted.
                    if (ret.ToString() == "1")
                    {
                        // This text is what sends btnconfirmacancel_Click down its correction
                        // branch.
                        btnconfirmacancel.Text = "Confirmar CCE";
                        pncancelar.Visible = true;
                        txtcancelmotivo.Focus();
                    }
                    else
                        MessageBox.Show("Esta nota ainda não foi transmitida e não é possível cancelar!");
                }
            }
            else
                MessageBox.Show("Selecione uma nota para cancelar!");
        }

        /// <summary>
        /// Finds the stored XML of the latest correction event for the selected invoice and asks
        /// the server to print it, trying up to four folder layouts in turn.
        /// </summary>
        private void btnImprimiCCE_Click(object sender, EventArgs e)
        {
            if (networkStream.CanWrite)
            {
                try
                {
                    using (DataAccess dp = new DataAccess())
                    {
                        dp.AdicionarParametro(MySqlDbType.String, idnf);
                        using (DataTable consulta = dp.Consultar("SELECT dEmi, NFe, idcce FROM nfesaida WHERE id = ?"))
                        {
                            object objcnpj = dp.ConsultarValor("SELECT cnpj FROM empresa LIMIT 1");
                            DateTime dataEmissao = Convert.ToDateTime(consulta.Rows[0]["dEmi"].ToString());
                            // idcce is the last sequence sent, padded to two digits: 1 becomes
                            // "01", 12 stays "12", and 123 stays "123".
                            string nSeqEvento = consulta.Rows[0]["idcce"].ToString().PadLeft(2, '0');

                            txtRetorno.Text = txtRetorno.Text + Environment.NewLine + Environment.NewLine + "########## IMPRIMIR CCE ###########";
                            txtRetorno.Text = txtRetorno.Text + Environment.NewLine + "Aguarde a impressão";

                            // First candidate: Eventos\<CNPJ digits>\NFe\<yyyyMM of
                            // dEmi>\Evento\CCe\110110<NFe><sequence>-procEventoNFe.xml; {2:yyyyMM}
                            // formats the DateTime argument directly.
                            string caminho = string.Format(@"C:\{0}\nfesaida\Eventos\{1}\NFe\{2:yyyyMM}\Evento\CCe\110110{3}{4}-procEventoNFe.xml",
                                nomepasta(), SomenteNumeros(objcnpj.ToString()), dataEmissao, consulta.Rows[0]["NFe"], nSeqEvento);
                            if (!File.Exists(caminho))
                            {
                                // Second candidate: same layout under the month after emission,
                                // for example an emission in December is looked up under January
                                // of the next year.
                                caminho = string.Format(@"C:\{0}\nfesaida\Eventos\{1}\NFe\{2:yyyyMM}\Evento\CCe\110110{3}{4}-procEventoNFe.xml",
                                nomepasta(), SomenteNumeros(objcnpj.ToString()), dataEmissao.AddMonths(1), consulta.Rows[0]["NFe"], nSeqEvento);
                                if (!File.Exists(caminho))
                                {
                                    // Third and fourth candidates drop the CNPJ folder and use
                                    // nfesaida\arqs instead of nfesaida\Eventos, again for the
                                    // emission month and then the month after.
                                    caminho = string.Format(@"C:\{0}\nfesaida\arqs\NFe\{1:yyyyMM}\Evento\CCe\110110{2}{3}-procEventoNFe.xml",
                                    nomepasta(), dataEmissao, consulta.Rows[0]["NFe"], nSeqEvento);
                                    // The fourth path is assigned without checking it, so when no
                                    // file exists the server still receives that last path.
                                    if (!File.Exists(caminho))
                                        caminho = string.Format(@"C:\{0}\nfesaida\arqs\NFe\{1:yyyyMM}\Evento\CCe\110110{2}{3}-procEventoNFe.xml",
                                        nomepasta(), dataEmissao.AddMonths(1), consulta.Rows[0]["NFe"], nSeqEvento);
                                }
                            }

                            // The path actually sent is logged, which shows which candidate was
                            // chosen.
                            LogToFile.SalvarLog("CCE: " + caminho);

                            byte[] outStream = System.Text.Encoding.UTF8.GetBytes("NFe.ImprimirEvento(\"" + caminho + "\")" + finalcomando);
                            networkStream.Write(outStream, 0, outStream.Length);
                            // Flush after the write, which the other handlers in this form do not
                            // do.
                            networkStream.Flush();
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + ex.Message, default(Color));
                }
            }
            else
            {
                AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", default(Color));
                return;
            }
        }

        /// <summary>
        /// Same four-path search as btnImprimiCCE_Click, but requests a PDF and afterwards opens
        /// the PDF folder when a file was found.
        /// </summary>
        private void btnPDFCCE_Click(object sender, EventArgs e)
        {
            if (networkStream.CanWrite)
            {
                try
                {
                    using (DataAccess dp = new DataAccess())
                    {
                        dp.AdicionarParametro(MySqlDbType.String, idnf);
                        // abrePDFCCE starts true and is cleared only when all four candidates are
                        // missing.
                        abrePDFCCE = true;
                        using (DataTable consulta = dp.Consultar("SELECT dEmi, NFe, idcce FROM nfesaida WHERE id = ?"))
                        {
                            object objcnpj = dp.ConsultarValor("SELECT cnpj FROM empresa LIMIT 1");
                            DateTime dataEmissao = Convert.ToDateTime(consulta.Rows[0]["dEmi"].ToString());
                            string nSeqEvento = consulta.Rows[0]["idcce"].ToString().PadLeft(2, '0');

                            txtRetorno.Text = txtRetorno.Text + Environment.NewLine + "Gerando PDF do xml";


                            string caminho = string.Format(@"C:\{0}\nfesaida\Eventos\{1}\NFe\{2:yyyyMM}\Evento\CCe\110110{3}{4}-procEventoNFe.xml",
                                nomepasta(), SomenteNumeros(objcnpj.ToString()), dataEmissao, consulta.Rows[0]["NFe"], nSeqEvento);
                            if (!File.Exists(caminho))
                            {
                                caminho = string.Format(@"C:\{0}\nfesaida\Eventos\{1}\NFe\{2:yyyyMM}\Evento\CCe\110110{3}{4}-procEventoNFe.xml",
                                nomepasta(), SomenteNumeros(objcnpj.ToString()), dataEmissao.AddMonths(1), consulta.Rows[0]["NFe"], nSeqEvento);
                                if (!File.Exists(caminho))
                                {
                                    caminho = string.Format(@"C:\{0}\nfesaida\arqs\NFe\{1:yyyyMM}\Evento\CCe\110110{2}{3}-procEventoNFe.xml",
                                    nomepasta(), dataEmissao, consulta.Rows[0]["NFe"], nSeqEvento);
                                    if (!File.Exists(caminho))
                                    {
                                        caminho = string.Format(@"C:\{0}\nfesaida\arqs\NFe\{1:yyyyMM}\Evento\CCe\110110{2}{3}-procEventoNFe.xml",
                                        nomepasta(), dataEmissao.AddMonths(1), consulta.Rows[0]["NFe"], nSeqEvento);
                                        if (!File.Exists(caminho))
                                        {
                                            // Even here the command is still sent below with the
                                            // last path; only opening the folder is skipped.
                                            abrePDFCCE = false;
                                        }
                                    }
                                }
                            }

                            LogToFile.SalvarLog("CCE PDF: " + caminho);

                            byte[] outStream = System.Text.Encoding.UTF8.GetBytes("NFe.ImprimirEventoPDF(\"" + caminho + "\")" + finalcomando);
                            networkStream.Write(outStream, 0, outStream.Length);
                            networkStream.Flush();
                            if (abrePDFCCE)
                            {
                                // The folder C:\<nomepasta()>\nfesaida\PDF\ is opened, not the
                                // generated file; Process.Start on a directory path opens it in
                                // the shell.
                                caminho = @"C:\" + nomepasta() + @"\nfesaida\PDF\";
                                System.Diagnostics.Process.Start(caminho);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + ex.Message, default(Color));
                }
            }
            else
            {
                AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", default(Color));
                return;
            }
        }

        /// <summary>
        /// Sends the invoice XML by e-mail to the address linked to the invoice's emit column.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            if (networkStream.CanWrite)
            {
                try
                {
                    using (DataAccess dp = new DataAccess())
                    {
                        txtRetornoNovo.Text = "ENVIO DE EMAIL DA NF-e " + txtNumeroNota.Text;
                        var sql = "";
                        dp.AdicionarParametro(MySqlDbType.String, idnf);
                        // Configs.banco picks the table holding the address: clientes joined on
                        // Codigo, or usuarios joined on id.
                        if (Configs.banco == "elmevex")
                            sql = "SELECT email, nfesaida.NFe, nfesaida.dEmi FROM clientes INNER JOIN nfesaida ON nfesaida.emit = clientes.Codigo WHERE nfesaida.id = ?";
                        else
                            sql = "SELECT email, nfesaida.NFe, nfesaida.dEmi FROM usuarios INNER JOIN nfesaida ON nfesaida.emit = usuarios.id WHERE nfesaida.id = ?";
                        using (DataTable consulta = dp.Consultar(sql))
                        {
                            // The empresa row gives the razao used in the subject and the CNPJ
                            // used in the path.
                            using (DataTable main = dp.Consultar("SELECT razao, cnpj FROM empresa LIMIT 1"))
                            {
                                string AnoMes = Convert.ToDateTime(consulta.Rows[0]["dEmi"].ToString()).ToString("yyyyMM");
                                string razao = main.Rows[0]["razao"].ToString();
                                if (consulta != null)
                                {
                                    // Arguments in order: recipient, the XML path (same layout as
                                    // validation), "1", and a subject of razao, " Nfe e XML - ",
                                    // the NFe value and a trailing space.
                                    byte[] outStream = System.Text.Encoding.UTF8.GetBytes("NFe.EnviarEmail(\"" + consulta.Rows[0]["email"].ToString() + "\",\"C:\\" + nomepasta() + "\\nfesaida\\" + SomenteNumeros(main.Rows[0]["cnpj"].ToString()) + "\\NFe\\" + AnoMes + "\\NFe\\" + consulta.Rows[0]["NFe"].ToString() + "-nfe.xml\",\"1\",\"" + razao + " Nfe e XML - " + consulta.Rows[0]["NFe"].ToString() + " \")" + finalcomando);
                                    networkStream.Write(outStream, 0, outStream.Length);
                                    // As with printing, this only reports that the command was
                                    // sent.
                                    txtRetornoNovo.Text = "Processado envio de e-mail NF-e " + txtNumeroNota.Text + " ...";
                                }
                                else
                                    AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + "E-mail não encontrado!", default(Color));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + ex.Message, default(Color));
                }
            }
            else
            {
                AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", default(Color));
                return;
            }
        }

        /// <summary>
        /// Sends an exit command and then releases the connection and the worker threads.
        /// </summary>
        private void NFsaida_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (binaryWriter != null)
                {
                    // Unlike the other commands, which are written raw to networkStream, this one
                    // goes through binaryWriter, whose Write(string) puts a length prefix before
                    // the text.
                    binaryWriter.Write("NFE.exit" + finalcomando);
                }
                // Resources are closed in order writer, reader, stream, client, then the two
                // threads are aborted; an exception stops the remaining steps of this list and is
                // only logged.
                try
                {
                    if (binaryWriter != null)
                        binaryWriter.Close();
                    if (binaryReader != null)
                        binaryReader.Close();
                    if (networkStream != null)
                        networkStream.Close();
                    if (tcpClient != null)
                        tcpClient.Close();
                    // Thread.Abort ends the threads by raising ThreadAbortException in them.
                    if (threadOutros != null)
                        threadOutros.Abort();
                    if (threadTransmicao != null)
                        threadTransmicao.Abort();
                }
                catch (Exception ex)
                {
                    AppendTextBox(Environment.NewLine + Environment.NewLine + "ERRO:" + Environment.NewLine + ex.Message, default(Color));
                }
            }
            catch (Exception ex)
            {
                AppendTextBox("Erro: >>" + ex.Message, default(Color));
            }
        }

        /// <summary>
        /// Every text change moves the caret to the end and scrolls to it, keeping the newest log
        /// line visible.
        /// </summary>
        private void txtRetorno_TextChanged(object sender, EventArgs e)
        {
            txtRetorno.SelectionStart = txtRetorno.Text.Length;
            txtRetorno.ScrollToCaret();
        }

        /// <summary>
        /// Maps a status string to button states and a coloured label; any other string changes
        /// nothing.
        /// </summary>
        private void atualizastatusnota(string status)
        {
            // DoEvents before and after lets pending window messages run so the new state shows at
            // once.
            Application.DoEvents();
            switch (status)
            {
                // Only a transmitted invoice keeps the cancel button enabled; cancelled and denied
                // ones disable all four buttons.
                case "TRANSMITIDA":
                    btnxml.Enabled = false;
                    btnCancelarNF.Enabled = true;
                    btnValidarNF.Enabled = false;
                    btnTransmitirNF.Enabled = false;
                    lbstatus.Text = "Transmitida";
                    lbstatus.BackColor = Color.Green;
                    lbstatus.ForeColor = Color.White;
                    lbstatus.Visible = true;
                    break;
                case "CANCELADA":
                    btnxml.Enabled = false;
                    btnCancelarNF.Enabled = false;
                    btnValidarNF.Enabled = false;
                    btnTransmitirNF.Enabled = false;
                    lbstatus.Text = "Cancelada";
                    lbstatus.BackColor = Color.Red;
                    lbstatus.ForeColor = Color.White;
                    lbstatus.Visible = true;
                    break;
                case "DENEGADA":
                    btnxml.Enabled = false;
                    btnCancelarNF.Enabled = false;
                    btnValidarNF.Enabled = false;
                    btnTransmitirNF.Enabled = false;
                    lbstatus.Text = "Denegada";
                    lbstatus.BackColor = Color.Red;
                    lbstatus.ForeColor = Color.White;
                    lbstatus.Visible = true;
                    break;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Returns the base folder under C:\ that all XML and PDF paths in this form start with.
        /// </summary>
        private string nomepasta()
        {
            string pasta;
            // Configs.banco selects one of two fixed folder names.
            if (Configs.banco == "elmevex")
            {
                pasta = "elmevex";
            }
            else
            {
                pasta = "wpsloja";
            }

            // The disk is checked on every call: if C:\<name>\nfesaida does not exist, "\DFe" is
            // appended, so paths become C:\<name>\DFe\nfesaida\...
            if (!Directory.Exists("C:\\" + pasta + "\\nfesaida"))
            {
                pasta = pasta + "\\DFe";
            }

            return pasta;
        }

        /// <summary>
        /// Validates the series and range, refuses a range that overlaps numbers with status '2' in
        /// sequencianota, and then sends the voiding command.
        /// </summary>
        private void btninultilizar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSerieInut.Text))
            {
                MessageBox.Show("Preencha a Série a ser Inutilizada");
                return;
            }
            else
            if (string.IsNullOrWhiteSpace(txtInutilizarInicio.Text) || string.IsNullOrWhiteSpace(txtInutilizarFim.Text))
            {
                MessageBox.Show("Preecha o Início e Fim da Sequência a ser Inutilizada");
                return;
            }
            else
            if (Convert.ToInt32(txtInutilizarInicio.Text) > Convert.ToInt32(txtInutilizarFim.Text))
            {
                MessageBox.Show("A Nota Inicial não pode ser maior que a Nota Final");
                return;
            }
            else
            {
                using (DataAccess dp = new DataAccess())
                {
                    // The three parameters are added in the same order as the three ? in the query
                    // below: series, start, end.
                    dp.AdicionarParametro(MySqlDbType.String, txtSerieInut.Text);
                    dp.AdicionarParametro(MySqlDbType.String, txtInutilizarInicio.Text);
                    dp.AdicionarParametro(MySqlDbType.String, txtInutilizarFim.Text);

                    // Both bounds are inclusive, so a single number can be checked with equal
                    // start and end.
                    using (var query = dp.Consultar("SELECT * FROM `sequencianota` WHERE `serie` = ? AND `nota` >= ? AND `nota` <= ? AND status = '2'"))
                    {
                        if (query != null && query.Rows.Count > 0)
                        {
                            MessageBox.Show("Alguma nota do intervalo indicado já foi utilizada/inutilizada");
                            return;
                        }
                    }
                    // Clearing the parameters keeps these three values from being attached to the
                    // parameterless empresa query below.
                    dp.LimparParametros();

                    if (networkStream.CanWrite)
                    {
                        try
                        {
                            // inutilizacao is raised before the send, as cancelanfe is for
                            // cancellation.
                            inutilizacao = true;
                            txtRetorno.Text = txtRetorno.Text + Environment.NewLine + Environment.NewLine + "########## INUTILIZAÇÃO DE NFE ###########";
                            txtRetorno.Text = txtRetorno.Text + Environment.NewLine + "Aguarde o retorno...";
                            object objcnpj = dp.ConsultarValor("SELECT cnpj FROM empresa LIMIT 1");
                            string cnpj = SomenteNumeros(objcnpj.ToString());
                            // Arguments in order: CNPJ digits, typed reason, current year from the
                            // local clock, "55", series, start and end number.
                            byte[] outStream = System.Text.Encoding.UTF8.GetBytes("NFe.InutilizarNFe(\"" + cnpj + "\",\"" + txtmotivoinutilizacao.Text + "\",\"" + DateTime.Now.Year.ToString() + "\",\"55\",\"" + txtSerieInut.Text + "\",\"" + txtInutilizarInicio.Text + "\",\"" + txtInutilizarFim.Text + "\")" + finalcomando);
                            networkStream.Write(outStream, 0, outStream.Length);
                        }
                        catch (Exception ex)
                        {
                            AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + ex.Message, default(Color));
                        }
                    }
                    else
                    {
                        AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", default(Color));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Suppresses the Return key in the reason box by marking it handled.
        /// </summary>
        private void txtcancelmotivo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == (char)Keys.Return))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Copies the form's carrier fields into the dialog, shows it modally and copies the values
        /// back only when the dialog's salvar flag is true, so cancelling keeps the previous
        /// values.
        /// </summary>
        private void btnTransportador_Click(object sender, EventArgs e)
        {
            transp.frete = transFrete;
            transp.razao = transRazao;
            transp.endereco = transEndereco;
            transp.uf = transUF;
            transp.municipio = transMunicipio;
            transp.cnpjcpf = transCNPJ;
            transp.ie = transIE;
            transp.ShowDialog();
            if (transp.salvar)
            {
                transFrete = transp.frete;
                transRazao = transp.razao;
                transEndereco = transp.endereco;
                transUF = transp.uf;
                transMunicipio = transp.municipio;
                transCNPJ = transp.cnpjcpf;
                transIE = transp.ie;
            }
        }

        private void txtProdOutros_KeyPress(object sender, KeyPressEventArgs e)
        {
            n.numero(e, sender);
        }

        /// <summary>
        /// For a positive numeric series, suggests the next note number and refreshes
        /// txtsequencianota; non-numeric or empty text throws in Convert.ToInt32 and the empty
        /// catch ignores it.
        /// </summary>
        private void txtSerie_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int sr = Convert.ToInt32(txtSerie.Text);
                if (sr > 0)
                {
                    var sql = "SELECT nota FROM sequencianota WHERE serie = ? ORDER BY nota DESC LIMIT 1 ";
                    object num;
                    using (DataAccess dp = new DataAccess())
                    {
                        dp.AdicionarParametro(MySqlDbType.String, sr);
                        num = dp.ConsultarValor(sql);
                    }
                    // A series with no rows starts at "1"; otherwise the highest note plus one,
                    // for example 41 gives "42".
                    if (num != null)
                    {
                        int aux = Convert.ToInt32(num);
                        txtNumeroNota.Text = (aux + 1).ToString();
                    }
                    else
                        txtNumeroNota.Text = "1";

                    // atualizarsequencia runs the same top-note query again, filling
                    // txtsequencianota.
                    atualizarsequencia(txtSerie.Text);
                }
            }
            catch
            { }
        }

        private void txtNaturezaOpNota_DoubleClick(object sender, EventArgs e)
        {
            // The dialog is allowed only when a CFOP row is selected and its numero starts with
            // "59" or "69"; the is-pattern binds that row for the checks.
            bool valid = txtCFOPNota.SelectedIndex != -1 && txtCFOPNota.SelectedItem is DataRowView row && (row["numero"].ToString().StartsWith("59") || row["numero"].ToString().StartsWith("69"));

            if (valid)
            {
                // The dialog is disposed by the using block, and a blank NatOp leaves the current
                // text untouched.
                using (var natureza = new NaturezaOperacao())
                {
                    natureza.ShowDialog(this);

                    if (!string.IsNullOrWhiteSpace(natureza.NatOp))
                    {
                        txtNaturezaOpNota.Text = natureza.NatOp;
                    }
                }
            }
        }

        private void txtCSTProduto_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtCSTProduto.SelectedIndex > -1)
            {
                // Any real selection clears the error mark placed on this combo box.
                error.SetError(sender as ComboBox, String.Empty);
            }
        }

        private void txtCSTProduto_TextChanged(object sender, EventArgs e)
        {
            // Once three characters are typed, the combo box tries to select the item equal to the
            // typed text.
            if (txtCSTProduto.Text.Length == 3)
            {
                txtCSTProduto.SelectedItem = txtCSTProduto.Text;
            }
        }

        private void txtCFOPProduto_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtCFOPProduto.DataSource != null && (txtCFOPProduto.SelectedIndex != -1))
            {
                // The selected index is used as a row index into the bound DataTable, which holds
                // only while the list shows the table's rows in their own order.
                var dt = (DataTable)txtCFOPProduto.DataSource;
                txtNaturezaOpProduto.Text = dt.Rows[txtCFOPProduto.SelectedIndex]["descricao"].ToString();
            }
            else
            {
                // No selection or no data source marks the field and shows a message each time it
                // happens.
                error.SetError(txtCFOPProduto, "Informe um número de CFOP de saída");
                MessageBox.Show("CFOP do produto inválida! Informe um número de CFOP de saída!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void txtCFOPNota_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtCFOPNota.DataSource != null && (txtCFOPNota.SelectedIndex != -1))
            {
                var dt = (DataTable)txtCFOPNota.DataSource;
                txtNaturezaOpNota.Text = dt.Rows[txtCFOPNota.SelectedIndex]["descricao"].ToString();
            }
            else
            {
                error.SetError(txtCFOPNota, "Informe um número de CFOP de saída");
                MessageBox.Show("CFOP inválida! Informe um número de CFOP de saída!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // avisoerroCFOP makes the extra steps one-shot: the first invalid selection also
                // clicks btnAlterarNF and refocuses the CFOP box, and the flag is cleared so later
                // ones only show the message.
                if (avisoerroCFOP == true)
                {
                    btnAlterarNF.PerformClick();
                    txtCFOPNota.Focus();
                    avisoerroCFOP = false;
                }
            }
        }

        private void txtNaturezaOpProduto_TextChanged(object sender, EventArgs e)
        {
            // Any change of the product's nature of operation clears the CFOP error, including the
            // change made by txtCFOPProduto_SelectedIndexChanged.
            error.SetError(txtCFOPProduto, String.Empty);
        }

        private void cmbProdutos_Leave(object sender, EventArgs e)
        {
            // selecionado is false while the product combo has focus and true once focus leaves
            // it.
            selecionado = true;
        }

        private void cmbProdutos_Enter(object sender, EventArgs e)
        {
            selecionado = false;
        }

        /// <summary>
        /// Shows the highest note number of the series plus one, or "1" when the series has no
        /// rows; for example a top note of 7 shows "8".
        /// </summary>
        private void atualizarsequencia(string serie)
        {
            using (DataAccess dp = new DataAccess())
            {
                dp.AdicionarParametro(MySqlDbType.String, serie);
                using (var query = dp.Consultar("SELECT * FROM sequencianota WHERE serie = ? ORDER BY nota DESC LIMIT 1"))
                {
                    if (query != null && query.Rows.Count > 0)
                        txtsequencianota.Text = (Convert.ToInt32(query.Rows[0]["nota"]) + 1).ToString();
                    else
                        txtsequencianota.Text = "1";
                }
            }
        }

        private void atualizarinutilizadas()
        {
            using (DataAccess dp = new DataAccess())
            {
                // The returned DataTable stays bound to the grid after dp is disposed; its columns
                // are aliased to the Série and Sequência headers, listing every row with status
                // '2'.
                dgvInutilizadas.DataSource = dp.Consultar("SELECT serie as 'Série', nota as 'Sequência' FROM `sequencianota` WHERE `status` = '2'");
            }
        }

    }
}
