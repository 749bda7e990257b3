/*
 * Drives a text-command socket service that creates, transmits, queries, cancels and voids
 * outgoing electronic invoices, and records each reply in the nfesaida and sequencianota tables.
 * conectar reads host and port from a settings table, opens a TcpClient and starts RunClient on a
 * background thread. RunClient then loops over replies for the life of the connection. The methods
 * and button handlers write commands ending in finalcomando onto the shared networkStream, after
 * raising one of the boolean flags (crianfe, transmitenfe, consultanfe, cancelanfe, statussefaz,
 * inutilizacao, abrepdf, abrePDFCCE). When an "OK" reply arrives, RunClient reads those flags to
 * decide what the reply means, parses it through an INI file and clears the flag, so a flag must
 * be raised before its command is written.
 */
using EntradaNF.buscas;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using JalroNia.auxiliar;

namespace EntradaNF
{
    public partial class NFsaida : Form
    {
        /// <summary>
        /// Writes a CriarNFe command with s inside double quotes. This method does not raise
        /// crianfe; RunClient only passes the reply on to btnTransmitir if crianfe is already true
        /// when the reply arrives.
        /// </summary>
        public void criaNota(string s)
        {
            // networkStream is read before any try, so calling this before conectar has opened the
            // stream throws out of the method instead of showing a message.
            if (networkStream.CanWrite)
            {
                try
                {
                    AppendTextBox("Criando a Nota " + numNF, System.Drawing.Color.Black);

                    // Every command in this class has the same shape: the function text followed
                    // by finalcomando.
                    Byte[] sendBytes = Encoding.UTF8.GetBytes("NFe.CriarNFe(\"" + s + "\")" + finalcomando);
                    // The write returns as soon as the bytes are sent; the reply is handled later
                    // on the RunClient thread, not here.
                    networkStream.Write(sendBytes, 0, sendBytes.Length);
                    tabControl1.SelectedTab = tabXML;
                }
                catch (Exception e)
                {
                    AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + e.Message, Color.Black);
                }

            }
            else
            {
                AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", Color.Black);
            }
        }



        /// <summary>
        /// Replaces the whole text of txtRetornoNovo instead of appending, so each call overwrites
        /// the previous message. It is called from both the UI thread and the reader threads, and
        /// any exception is swallowed.
        /// </summary>
        public void AppendTextBox(string value, Color cor = default(Color))
        {
            try
            {
                if (InvokeRequired)
                {
                    // Invoke blocks the background caller until the UI thread has run this same
                    // method with the same arguments. The return stops the body from also running
                    // on the wrong thread.
                    this.Invoke(new Action<string, Color>(AppendTextBox), new object[] { value, cor });
                    return;
                }

                // default(Color) is the empty colour, so callers that pass no colour get black.
                txtRetornoNovo.ForeColor = (cor == default(Color) ? Color.Black : cor);
                txtRetornoNovo.Text = value;
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Accumulating log of raw replies, marshalled to the UI thread the same way as
        /// AppendTextBox.
        /// </summary>
        public void labelRetorno(string value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(labelRetorno), new object[] { value });
                return;
            }

            // Appends rather than replaces, so txtRetorno keeps every logged reply for the whole
            // session.
            this.txtRetorno.Text += value;
        }


        /// <summary>
        /// Enables btnServico up front and disables it again if any step throws. Once the socket is
        /// open it hands off to monitorarTCP, which starts the reply loop.
        /// </summary>
        public void conectar()
        {
            try
            {
                btnServico.Enabled = true;
                String sql = "";
                // Configs.banco selects which settings table name goes into the query. The
                // surrounding spaces let it be concatenated straight into the SQL.
                if (Configs.banco == "elmevex")
                {
                    sql = " config ";
                }
                else
                {
                    sql = " configuracoes ";
                }
                // With banco "elmevex" this becomes "SELECT * FROM (SELECT valor AS ip FROM config
                // WHERE variavel = 'IPACBr') ipAcbrTemp,(SELECT valor AS porta FROM config WHERE
                // ...) portaAcbrTemp". The cross join gives one row with ip and porta when both
                // settings exist, and zero rows if either is missing.
                sql = "SELECT * FROM (SELECT valor AS ip FROM" + sql + "WHERE variavel = 'IPACBr') ipAcbrTemp,(SELECT valor AS porta FROM" + sql + "WHERE variavel = 'PortaACBr') portaAcbrTemp";
                using (DataAccess dao = new DataAccess())
                {
                    using (DataTable retorno = dao.Consultar(sql))
                    {
                        // Only null is tested here. A zero-row result reaches Rows[0], throws, and
                        // lands in the catch below, which shows the error and disables btnServico.
                        if (retorno != null)
                        {
                            string ip = retorno.Rows[0]["ip"].ToString();
                            // A port that is not an integer makes Convert.ToInt32 throw, which is
                            // handled by the same catch.
                            int porta = Convert.ToInt32(retorno.Rows[0]["porta"].ToString());

                            tcpClient = new TcpClient();
                            // Connect blocks the calling thread until the connection succeeds or
                            // throws.
                            tcpClient.Connect(ip, porta);
                            networkStream = tcpClient.GetStream();
                            // Both wrappers sit on the same stream; the commands in this class
                            // write to networkStream directly.
                            binaryWriter = new System.IO.BinaryWriter(networkStream);
                            binaryReader = new BinaryReader(networkStream);
                            // The reader thread is started only after networkStream is assigned,
                            // because RunClient reads it at once.
                            monitorarTCP();
                        }
                        else
                        {
                            MessageBox.Show("Necessario configurar o ip e a porta do serviços de NFE!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Closing the form is the only outcome when the settings query returns
                            // null.
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppendTextBox("ERRO:" + exception.Message, Color.Black);
                btnServico.Enabled = false;
            }
        }

        /// <summary>
        /// Each call starts another reader thread and replaces the reference in threadOutros;
        /// conectar calls it once per connection.
        /// </summary>
        public void monitorarTCP()
        {
            threadOutros = new Thread(new ThreadStart(RunClient)) { IsBackground = true }; // a leitura de uma conexão trocada não segura o programa aberto
            threadOutros.Start();
        }

        /// <summary>
        /// Runs RetornoTransmissao on a foreground thread, since IsBackground keeps its default of
        /// false, so the process stays alive until that loop ends. It reads the same networkStream
        /// as RunClient.
        /// </summary>
        public void monitorarTransmissao()
        {
            threadTransmicao = new Thread(new ThreadStart(RetornoTransmissao));
            threadTransmicao.Start();
        }

        /// <summary>
        /// Reply loop that runs until status becomes "FIM". Each successful Read is treated as one
        /// whole reply. A reply starting with OK is handed to every handler whose flag is set,
        /// checked in this order: crianfe, abrepdf, abrePDFCCE, inutilizacao, transmitenfe,
        /// consultanfe, cancelanfe, statussefaz.
        /// </summary>
        public void RunClient()
        {
            try
            {
                string status = "";

                do
                {
                    try
                    {

                        if (networkStream.CanRead)
                        {
                            // A new buffer the size of the socket receive buffer is allocated for
                            // every read.
                            byte[] endRec = new byte[tcpClient.ReceiveBufferSize];
                            int lidos = networkStream.Read(endRec, 0, tcpClient.ReceiveBufferSize);
                            // Read returns 0 when the remote side closes the connection. In a
                            // do-while, continue jumps to the condition, so setting status to FIM
                            // ends the loop.
                            if (lidos <= 0)
                            {
                                status = "FIM";
                                continue;
                            }
                            string retValor = Encoding.UTF8.GetString(endRec, 0, lidos).Trim();
                            if (!retValor.Trim().Equals("") && !Equals(retValor, null))
                            {
                                // entradaAcbr latches after the first non-empty reply, so only
                                // that first reply is logged unconditionally. Later replies reach
                                // txtRetorno only through the OK branch or the ERRO branch.
                                if (!entradaAcbr)
                                    this.labelRetorno(retValor);

                                entradaAcbr = true;

                                // liberado becomes true on any non-empty reply, whatever its
                                // content.
                                liberado = true;
                                try
                                {
                                    // retorno is reset for every reply, so a reply that is not OK
                                    // never leaves a stale value behind.
                                    retorno = "";
                                    // A reply of three characters or fewer is only logged.
                                    // Requiring at least four characters also makes the
                                    // Substring(0, 4) in the ERRO test safe.
                                    if (retValor.Length > 3)
                                    {
                                        string remainingString = retValor.Substring(3);
                                        if (!remainingString.Trim().Equals("") && (retValor.Substring(0, 2).Equals("OK") || retValor.Substring(0, 3).Equals("\u0003OK")))
                                        {
                                            retorno = remainingString.Trim();
                                            this.labelRetorno(Environment.NewLine + Environment.NewLine + this.retorno);
                                            // After CriarNFe succeeds, btnTransmitir is queued on
                                            // the UI thread with BeginInvoke, so this reader is
                                            // not blocked. btnTransmitir reaches transmitir, which
                                            // raises transmitenfe and sends EnviarNFe; that reply
                                            // is handled on a later pass of this loop.
                                            if (crianfe)
                                            {
                                                crianfe = false;

                                                AppendTextBox("XML Criado", Color.Black);
                                                MethodInvoker inv = new MethodInvoker(btnTransmitir);
                                                this.BeginInvoke(inv);
                                                continue; // a resposta do CriarNFe não é a da transmissão que acabou de ser pedida

                                            }

                                            // One DataAccess serves every handler for this reply.
                                            // Parameters stay on it from one query to the next, so
                                            // the later branches call LimparParametros before
                                            // adding their own.
                                            using (DataAccess objDados = new DataAccess())
                                            {

                                                // Looks up the NFe column for idnf and tries two
                                                // fixed folders for "<NFe>-nfe.pdf". It selects the
                                                // file in Explorer and opens it with its default
                                                // program. If the PDF is in neither folder, nothing
                                                // is shown.
                                                if (abrepdf)
                                                {
                                                    abrepdf = false;

                                                    objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                                                    String cxml = "SELECT NFe FROM nfesaida WHERE id = ?";
                                                    // A null result makes valor.ToString() throw, and
                                                    // the catch near the end of this try clears every
                                                    // flag.
                                                    object valor = objDados.ConsultarValor(cxml);
                                                    string localizaX = @"C:\ACBrMonitorPLUS\PDF\" + valor.ToString() + "-nfe.pdf";
                                                    if (File.Exists(localizaX))
                                                    {
                                                        string argument = "/select, \"" + localizaX + "\"";
                                                        Process.Start("explorer.exe", argument);
                                                        Process.Start(localizaX);
                                                        AppendTextBox("PDF GERADO COM SUCESSO!", Color.Black);
                                                    }
                                                    else
                                                    {
                                                        // Second folder, tried only when the PDF is not in
                                                        // the first one.
                                                        localizaX = @"C:\ElmeVex\DFe\nfesaida\PDF\" + valor.ToString() + "-nfe.pdf";
                                                        if (File.Exists(localizaX))
                                                        {
                                                            string argument = "/select, \"" + localizaX + "\"";
                                                            Process.Start("explorer.exe", argument);
                                                            Process.Start(localizaX);
                                                            AppendTextBox("PDF GERADO COM SUCESSO!", Color.Black);
                                                        }
                                                    }
                                                }

                                                // Builds the event PDF name as "110110" + NFe +
                                                // idcce, padded to two digits. For example, idcce
                                                // "3" becomes "03", giving
                                                // "110110<NFe>03-procEventoNFe.pdf". Only one folder
                                                // is checked, and the file is selected in Explorer
                                                // without being opened.
                                                if (abrePDFCCE)
                                                {
                                                    abrePDFCCE = false;

                                                    objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                                                    String cxml = "SELECT NFe, idcce FROM nfesaida WHERE id = ?";
                                                    string nfe = "";
                                                    string idcce = "";
                                                    string localizaX = "";
                                                    using (DataTable retorno = objDados.Consultar(cxml))
                                                    {
                                                        // Rows[0] throws when idnf has no row; the shared
                                                        // catch handles it.
                                                        nfe = retorno.Rows[0]["NFe"].ToString();
                                                        idcce = retorno.Rows[0]["idcce"].ToString().PadLeft(2, '0');
                                                    }

                                                    localizaX = @"C:\ACBrMonitorPLUS\PDF\110110" + nfe + idcce + "-procEventoNFe.pdf";
                                                    if (File.Exists(localizaX))
                                                    {
                                                        string argument = "/select, \"" + localizaX + "\"";
                                                        Process.Start("explorer.exe", argument);
                                                    }
                                                }

                                                // The reply is saved as inutilizar.ini in the
                                                // working directory so Configs.INIGetKeyValue can
                                                // read Cstat and XMotivo from its INUTILIZACAO
                                                // section.
                                                if (inutilizacao)
                                                {
                                                    if (File.Exists(Directory.GetCurrentDirectory() + "\\" + "inutilizar.ini"))
                                                        File.Delete(Directory.GetCurrentDirectory() + "\\" + "inutilizar.ini");
                                                    using (StreamWriter streamw = new StreamWriter(Directory.GetCurrentDirectory() + "\\" + "inutilizar.ini"))
                                                    {
                                                        streamw.Write(retValor);
                                                    }
                                                    string cstat = Configs.INIGetKeyValue("INUTILIZACAO", "Cstat", Directory.GetCurrentDirectory() + "\\" + "inutilizar.ini");
                                                    string xmoti = Configs.INIGetKeyValue("INUTILIZACAO", "XMotivo", Directory.GetCurrentDirectory() + "\\" + "inutilizar.ini");

                                                    // Only Cstat "102" marks numbers as voided. The loop
                                                    // covers start to end inclusive: a start of 10 and
                                                    // an end of 12 processes 10, 11 and 12. If start is
                                                    // greater than end, no rows change but the success
                                                    // message still appears.
                                                    if (cstat.Equals("102"))
                                                    {
                                                        // Non-numeric text in either box makes
                                                        // Convert.ToInt32 throw, and the shared catch clears
                                                        // all flags.
                                                        for (int i = Convert.ToInt32(txtInutilizarInicio.Text); i <= Convert.ToInt32(txtInutilizarFim.Text); i++)
                                                        {
                                                            // Parameters are cleared once per number and not
                                                            // between the SELECT and the write. The UPDATE or
                                                            // INSERT therefore binds the same serie and nota, in
                                                            // the same order, to its two placeholders.
                                                            objDados.LimparParametros();
                                                            objDados.AdicionarParametro(MySqlDbType.Int32, txtSerieInut.Text);
                                                            objDados.AdicionarParametro(MySqlDbType.Int32, i);
                                                            // A null result means there is no row for that serie
                                                            // and nota, so a new row with status 2 is inserted
                                                            // instead.
                                                            if (objDados.ConsultarValor("SELECT nota FROM sequencianota WHERE serie = ? AND nota = ?") != null)
                                                            {
                                                                if (!objDados.Insere("UPDATE sequencianota SET status='2' WHERE serie = ? AND nota = ?"))
                                                                {
                                                                    MessageBox.Show("Falha ao inutilzar a Nota " + i.ToString());
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (!objDados.Insere("INSERT INTO sequencianota (serie, nota,status) VALUES (?, ?, '2') "))
                                                                {
                                                                    MessageBox.Show("Falha ao inutilzar a Nota " + i.ToString());
                                                                }
                                                            }
                                                        }
                                                        // MessageBox.Show is modal on this reader thread, so
                                                        // no further replies are read until the user closes
                                                        // the box.
                                                        MessageBox.Show("Notas Inutilizadas com Sucesso!");
                                                        // Both refreshes are queued on the UI thread with
                                                        // the serie typed for the voiding.
                                                        this.BeginInvoke((Action)(() => atualizarinutilizadas()));
                                                        this.BeginInvoke((Action)(() => atualizarsequencia(txtSerieInut.Text)));
                                                    }

                                                    // XMotivo is shown whatever Cstat is, so rejected
                                                    // voiding attempts are reported here too.
                                                    if (!xmoti.Equals(""))
                                                    {
                                                        MessageBox.Show(xmoti);
                                                        AppendTextBox(Environment.NewLine + Environment.NewLine + "##########INUTILIZACAO CONCLUIDO###########", Color.Black);
                                                        AppendTextBox(Environment.NewLine + xmoti, Color.Black);
                                                    }
                                                    // The flag is cleared only after the whole handler.
                                                    // If something throws earlier, it is cleared by the
                                                    // catch instead.
                                                    tabControl1.BeginInvoke((Action)(() => tabControl1.SelectedTab = tabXML));
                                                    inutilizacao = false;
                                                }

                                                // Parses the transmission reply from
                                                // transmissao.ini. The RETORNO section is read
                                                // first; if the reply also has a section for this
                                                // note, its values win.
                                                if (transmitenfe)
                                                {
                                                    if (File.Exists(Directory.GetCurrentDirectory() + "\\" + "transmissao.ini"))
                                                        File.Delete(Directory.GetCurrentDirectory() + "\\" + "transmissao.ini");
                                                    using (StreamWriter streamw = new StreamWriter(Directory.GetCurrentDirectory() + "\\" + "transmissao.ini"))
                                                    {
                                                        streamw.Write(retValor);
                                                    }
                                                    string cstat = Configs.INIGetKeyValue("RETORNO", "Cstat", Directory.GetCurrentDirectory() + "\\" + "transmissao.ini");
                                                    string xmoti = Configs.INIGetKeyValue("RETORNO", "XMotivo", Directory.GetCurrentDirectory() + "\\" + "transmissao.ini");
                                                    // With numNF "123", the pattern matches "[NFE123]"
                                                    // in any letter case, and CStat and XMotivo are then
                                                    // read from section "NFE123".
                                                    if (Regex.IsMatch(retValor, @"\[NFE" + numNF + @"\]", RegexOptions.IgnoreCase))
                                                    {
                                                        cstat = Configs.INIGetKeyValue("NFE" + numNF, "CStat", Directory.GetCurrentDirectory() + "\\" + "transmissao.ini");
                                                        xmoti = Configs.INIGetKeyValue("NFE" + numNF, "XMotivo", Directory.GetCurrentDirectory() + "\\" + "transmissao.ini");
                                                    }

                                                    // Maps Cstat to nfesaida.transmitido: 110, 301 or
                                                    // 302 give 5, and 100 or 204 give 1 and enable the
                                                    // PDF and print buttons. 105 or 218 skip the
                                                    // database and go to the loop condition. Any other
                                                    // code leaves the row unchanged.
                                                    if (cstat.Equals("110") || cstat.Equals("301") || cstat.Equals("302"))
                                                    {
                                                        objDados.LimparParametros();
                                                        objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                                                        String check = "UPDATE nfesaida SET transmitido = 5 WHERE id = ?";
                                                        objDados.Insere(check);
                                                    }
                                                    else if (cstat.Equals("100") || cstat.Equals("204"))
                                                    {
                                                        objDados.LimparParametros();
                                                        objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                                                        String check = "UPDATE nfesaida SET transmitido = 1 WHERE id = ?";
                                                        objDados.Insere(check);
                                                        // Each control update is queued with BeginInvoke on
                                                        // that control, so the reader thread never waits for
                                                        // the UI.
                                                        btnPDF.BeginInvoke((Action)(() => btnPDF.Enabled = true));
                                                        btnImprimir.BeginInvoke((Action)(() => btnImprimir.Enabled = true));

                                                        btnPDF2.BeginInvoke((Action)(() => btnPDF2.Enabled = true));
                                                        btnImprimir2.BeginInvoke((Action)(() => btnImprimir2.Enabled = true));

                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.Text = "Transmitida"));
                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.BackColor = Color.Green));
                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.Visible = true));
                                                    }
                                                    else if (cstat.Equals("105") || cstat.Equals("218"))
                                                    {
                                                        try
                                                        {
                                                            AppendTextBox(cstat + ": " + xmoti, Color.Red);
                                                            MessageBox.Show(xmoti, "ATENÇÃO NFe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                                            // The flag is cleared before continue because
                                                            // continue skips the transmitenfe = false further
                                                            // down and every handler after this one for this
                                                            // reply.
                                                            transmitenfe = false;
                                                            continue;
                                                        }
                                                        catch (Exception ex)
                                                        {

                                                        }
                                                    }

                                                    // A rejection is recognised by the text "Rejeicao:"
                                                    // in XMotivo, ignoring case, not by Cstat. For
                                                    // example, "Rejeicao: Duplicidade" is shown in red
                                                    // with a stop box, and any other non-empty motive is
                                                    // reported as a completed transmission.
                                                    if (!xmoti.Equals(""))
                                                    {
                                                        if (xmoti.IndexOf("Rejeicao:", StringComparison.OrdinalIgnoreCase) >= 0)
                                                        {
                                                            AppendTextBox("REJEIÇÃO\n" + xmoti, Color.Red);
                                                            MessageBox.Show(xmoti, "ATENÇÃO NFe - REJEITADA", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                                        }
                                                        else
                                                        {
                                                            AppendTextBox("TRANSMISSÃO CONCLUIDA\n" + xmoti, Color.Black);
                                                        }
                                                    }

                                                    transmitenfe = false;
                                                }
                                                // Query replies are parsed from the CONSULTA section
                                                // of consulta.ini. Unlike cancellation, every
                                                // outcome rewrites transmitido: 101, 135 or 218 give
                                                // 2, 100 gives 1, and 110, 301 or 302 give 5. Any
                                                // other value, including an empty Cstat, gives 0.
                                                if (consultanfe)
                                                {
                                                    if (File.Exists(Directory.GetCurrentDirectory() + "\\" + "consulta.ini"))
                                                        File.Delete(Directory.GetCurrentDirectory() + "\\" + "consulta.ini");
                                                    using (StreamWriter streamw = new StreamWriter(Directory.GetCurrentDirectory() + "\\" + "consulta.ini"))
                                                    {
                                                        streamw.Write(retValor);
                                                    }
                                                    string cstat = Configs.INIGetKeyValue("CONSULTA", "Cstat", Directory.GetCurrentDirectory() + "\\" + "consulta.ini");
                                                    string xmoti = Configs.INIGetKeyValue("CONSULTA", "XMotivo", Directory.GetCurrentDirectory() + "\\" + "consulta.ini");

                                                    if (cstat.Equals("101") || cstat.Equals("135") || cstat.Equals("218"))
                                                    {
                                                        objDados.LimparParametros();
                                                        objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                                                        String check = "UPDATE nfesaida SET transmitido = 2 WHERE id = ?";
                                                        objDados.Insere(check);
                                                        btnPDF.BeginInvoke((Action)(() => btnPDF.Enabled = true));
                                                        btnImprimir.BeginInvoke((Action)(() => btnImprimir.Enabled = true));

                                                        btnPDF2.BeginInvoke((Action)(() => btnPDF2.Enabled = true));
                                                        btnImprimir2.BeginInvoke((Action)(() => btnImprimir2.Enabled = true));

                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.Text = "Cancelada"));
                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.BackColor = Color.Tomato));
                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.Visible = true));
                                                    }
                                                    else if (cstat.Equals("100"))
                                                    {
                                                        objDados.LimparParametros();
                                                        objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                                                        String check = "UPDATE nfesaida SET transmitido = 1 WHERE id = ?";
                                                        objDados.Insere(check);
                                                        btnPDF.BeginInvoke((Action)(() => btnPDF.Enabled = true));
                                                        btnImprimir.BeginInvoke((Action)(() => btnImprimir.Enabled = true));

                                                        btnPDF2.BeginInvoke((Action)(() => btnPDF2.Enabled = true));
                                                        btnImprimir2.BeginInvoke((Action)(() => btnImprimir2.Enabled = true));

                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.Text = "Transmitida"));
                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.BackColor = Color.Green));
                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.Visible = true));
                                                    }
                                                    else if (cstat.Equals("110") || cstat.Equals("301") || cstat.Equals("302"))
                                                    {
                                                        objDados.LimparParametros();
                                                        objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                                                        String check = "UPDATE nfesaida SET transmitido = 5 WHERE id = ?";
                                                        objDados.Insere(check);
                                                    }

                                                    else
                                                    {
                                                        objDados.LimparParametros();
                                                        objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                                                        String check = "UPDATE nfesaida SET transmitido = 0 WHERE id = ?";
                                                        objDados.Insere(check);
                                                    }

                                                    if (!xmoti.Equals(""))
                                                    {
                                                        AppendTextBox("CONSULTA CONCLUIDA\n" + xmoti, Color.Black);
                                                    }

                                                    consultanfe = false;
                                                }

                                                // Cancellation replies are parsed from the
                                                // CANCELAMENTO section of cancelar.ini. Only 101 or
                                                // 135 mark the note as 2 and show "Cancelada"; any
                                                // other code leaves the database unchanged and only
                                                // reports XMotivo.
                                                if (cancelanfe)
                                                {
                                                    if (File.Exists(Directory.GetCurrentDirectory() + "\\cancelar.ini"))
                                                        File.Delete(Directory.GetCurrentDirectory() + "\\cancelar.ini");
                                                    using (StreamWriter streamw = new StreamWriter(Directory.GetCurrentDirectory() + "\\cancelar.ini"))
                                                    {
                                                        streamw.Write(retValor);
                                                    }
                                                    string cstat = Configs.INIGetKeyValue("CANCELAMENTO", "Cstat", Directory.GetCurrentDirectory() + "\\cancelar.ini");
                                                    string xmoti = Configs.INIGetKeyValue("CANCELAMENTO", "XMotivo", Directory.GetCurrentDirectory() + "\\cancelar.ini");

                                                    if (cstat.Equals("101") || cstat.Equals("135"))
                                                    {
                                                        objDados.LimparParametros();
                                                        objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                                                        String check = "UPDATE nfesaida SET transmitido = 2 WHERE id = ?";
                                                        objDados.Insere(check);
                                                        btnPDF.BeginInvoke((Action)(() => btnPDF.Enabled = true));
                                                        btnImprimir.BeginInvoke((Action)(() => btnImprimir.Enabled = true));

                                                        btnPDF2.BeginInvoke((Action)(() => btnPDF2.Enabled = true));
                                                        btnImprimir2.BeginInvoke((Action)(() => btnImprimir2.Enabled = true));

                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.Text = "Cancelada"));
                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.BackColor = Color.Tomato));
                                                        lbstatus.BeginInvoke((Action)(() => lbstatus.Visible = true));
                                                    }

                                                    if (!xmoti.Equals(""))
                                                    {
                                                        AppendTextBox("CANCELAMENTO CONCLUIDO\n" + xmoti, Color.Black);
                                                    }
                                                    cancelanfe = false;
                                                }
                                                // Service status replies only update the message.
                                                // The text is shown in light green when Cstat is 107
                                                // and in red otherwise, and nothing is written to
                                                // the database.
                                                if (statussefaz)
                                                {
                                                    if (File.Exists(Directory.GetCurrentDirectory() + "\\" + "status.ini"))
                                                        File.Delete(Directory.GetCurrentDirectory() + "\\" + "status.ini");
                                                    using (StreamWriter streamw = new StreamWriter(Directory.GetCurrentDirectory() + "\\" + "status.ini"))
                                                    {
                                                        streamw.Write(retValor);
                                                    }
                                                    string cstat = Configs.INIGetKeyValue("STATUS", "Cstat", Directory.GetCurrentDirectory() + "\\" + "status.ini");
                                                    string xmoti = Configs.INIGetKeyValue("STATUS", "XMotivo", Directory.GetCurrentDirectory() + "\\" + "status.ini");

                                                    if (!xmoti.Equals(""))
                                                    {
                                                        AppendTextBox("CONSULTA CONCLUIDA\n" + xmoti, cstat.Equals("107")?Color.LightGreen: Color.Red);
                                                    }
                                                    statussefaz = false;
                                                }
                                            }
                                        }
                                        else if (retValor.Substring(0, 4).Equals("ERRO"))
                                        {
                                            // An ERRO reply clears no flag. Whatever operation was
                                            // pending stays raised, so the next OK reply is still
                                            // handled as that operation.
                                            AppendTextBox("Erro ao processar NF-e.\nVerifique se sua Nf-e já foi transmitida.", Color.Red);
                                            this.labelRetorno(Environment.NewLine + Environment.NewLine + remainingString);
                                        }
                                    }

                                }
                                catch (Exception e)
                                {
                                    // Any exception while handling a reply lowers every flag, so
                                    // the next reply is not read as a pending operation. The loop
                                    // keeps running.
                                    crianfe = false;
                                    abrepdf = false;
                                    abrePDFCCE = false;
                                    inutilizacao = false;
                                    transmitenfe = false;
                                    consultanfe = false;
                                    cancelanfe = false;
                                    statussefaz = false;
                                    AppendTextBox("ERRO: >>" + e.Message, Color.Red);
                                }
                            }
                        }
                        else
                        {
                            // An unreadable stream disables the note buttons, clears liberado and
                            // ends the loop.
                            btnxml.BeginInvoke((Action)(() => btnxml.Enabled = false));
                            btnConsultarNF.BeginInvoke((Action)(() => btnConsultarNF.Enabled = false));
                            btnCancelarNF.BeginInvoke((Action)(() => btnCancelarNF.Enabled = false));
                            btnValidarNF.BeginInvoke((Action)(() => btnValidarNF.Enabled = false));
                            btnTransmitirNF.BeginInvoke((Action)(() => btnTransmitirNF.Enabled = false));
                            liberado = false;
                            AppendTextBox("Erro: >> Sem permissão para leitura do socket", Color.Black);
                            status = "FIM";
                        }
                    }
                    catch (Exception e)
                    {
                        // Read throws when the connection is reset or the stream is closed. The
                        // buttons are disabled and the loop ends, but liberado is left as it was.
                        btnxml.BeginInvoke((Action)(() => btnxml.Enabled = false));
                        btnConsultarNF.BeginInvoke((Action)(() => btnConsultarNF.Enabled = false));
                        btnCancelarNF.BeginInvoke((Action)(() => btnCancelarNF.Enabled = false));
                        btnValidarNF.BeginInvoke((Action)(() => btnValidarNF.Enabled = false));
                        btnTransmitirNF.BeginInvoke((Action)(() => btnTransmitirNF.Enabled = false));
                        AppendTextBox("ERRO: >>" + e.Message, Color.Black);
                        status = "FIM";
                    }
                } while (status != "FIM");

            }
            catch (Exception e)
            {
                AppendTextBox("ERRO: >>" + e.Message, Color.Black);
            }
        }

        /// <summary>
        /// Waits three seconds before each read, saves the first non-empty reply to
        /// transmissao.ini, shows its RETORNO Cstat in a message box, and then stops. It shares
        /// networkStream with RunClient.
        /// </summary>
        public void RetornoTransmissao()
        {
            try
            {
                string status = "";

                do
                {
                    try
                    {

                        if (networkStream.CanRead)
                        {
                            // The three-second delay comes before every read attempt, including
                            // retries after an empty read.
                            System.Threading.Thread.Sleep(3000);
                            byte[] endRec = new byte[tcpClient.ReceiveBufferSize];
                            networkStream.Read(endRec, 0, tcpClient.ReceiveBufferSize);
                            string retValor = Encoding.UTF8.GetString(endRec).Trim();

                            if (!retValor.Trim().Equals("") && !Equals(retValor, null) && status != "FIM")
                            {
                                try
                                {
                                    // File.Delete does not throw for a missing file. Any failure
                                    // while writing the file is swallowed, and the Cstat is then
                                    // read from whatever file is there.
                                    File.Delete(Directory.GetCurrentDirectory() + "\\" + "transmissao.ini");
                                    using (StreamWriter streamw = new StreamWriter(Directory.GetCurrentDirectory() + "\\" + "transmissao.ini"))
                                    {
                                        streamw.Write(retValor);
                                    }
                                }
                                catch (Exception exi)
                                {

                                }
                                // status is set to FIM before the INI read, so this loop runs only
                                // once more at most. If the read throws, the catch below also sets
                                // FIM.
                                status = "FIM";

                                string cstat = cstat = Configs.INIGetKeyValue("RETORNO", "Cstat", Directory.GetCurrentDirectory() + "\\" + "transmissao.ini");

                                MessageBox.Show("CSAT=" + cstat);
                            }
                            else
                            {
                                // An empty read repeats the loop, with another three-second wait.
                                AppendTextBox("Erro: >> Nenhuma informação retornada.", Color.Black);
                            }
                        }
                        else
                        {
                            AppendTextBox("Erro: >> Sem permissão para leitura do socket", Color.Black);
                        }
                    }

                    catch (Exception e)
                    {
                        AppendTextBox("ERRO: >>" + e.Message, Color.Black);
                        status = "FIM";
                    }




                } while (status != "FIM");

            }
            catch (Exception e)
            {
                AppendTextBox("ERRO: >>" + e.Message, Color.Black);
            }

        }
        /// <summary>
        /// Sends EnviarNFe for the note idnf, pointing at the XML under
        /// C:\&lt;nomepasta()&gt;\nfesaida\&lt;SomenteNumeros(cnpj)&gt;\NFe\&lt;yyyyMM of
        /// dEmi&gt;\NFe\&lt;NFe&gt;-nfe.xml. The cnpj comes from the first empresa row. RunClient
        /// parses the reply under transmitenfe.
        /// </summary>
        public void transmitir()
        {
            if (networkStream.CanWrite)
            {
                try
                {
                    using (DataAccess objDados = new DataAccess())
                    {
                        // The flag is raised before the query. If any later step throws, it stays
                        // true, and the next OK reply is treated as a transmission.
                        transmitenfe = true;
                        objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                        using (DataTable xml = objDados.Consultar("SELECT dEmi, NFe FROM nfesaida WHERE id = ?"))
                        {
                            object cnpj = objDados.ConsultarValor("SELECT cnpj FROM empresa LIMIT 1");
                            // dEmi is turned to text and parsed back with the current culture,
                            // then formatted as the four-digit year followed by the two-digit
                            // month for the folder name.
                            String data = Convert.ToDateTime(xml.Rows[0]["dEmi"].ToString()).ToString("yyyyMM");
                            // When RunClient triggers this method, it arrives through BeginInvoke,
                            // so these direct control writes run on the UI thread.
                            txtRetornoNovo.Text = "Transmitindo NF-e ... ";
                            Byte[] sendBytes = Encoding.UTF8.GetBytes("NFe.EnviarNFe(\"C:\\" + nomepasta() + "\\nfesaida\\" + SomenteNumeros(cnpj.ToString()) + "\\NFe\\" + data + "\\NFe\\" + xml.Rows[0]["NFe"].ToString() + "-nfe.xml\",1,0,1,1)" + finalcomando);
                            networkStream.Write(sendBytes, 0, sendBytes.Length);
                            // Overwrites the previous line straight after the write. The final
                            // result text comes later from RunClient.
                            txtRetornoNovo.Text = "Processando NFe ...";
                        }
                    }
                }
                catch (Exception e)
                {
                    AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + e.Message, Color.Black);
                }

            }
            else
            {
                AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", Color.Black);
            }
        }

        /// <summary>
        /// Raises statussefaz and then sends StatusServico; RunClient shows the result from the
        /// STATUS section.
        /// </summary>
        private void btnServico_Click(object sender, EventArgs e)
        {
            if (networkStream.CanWrite)
            {
                try
                {

                    statussefaz = true;
                    txtRetornoNovo.Text = "VERIFICANDO O STATUS DO SERVIÇO DA SEFAZ ... ";

                    Byte[] sendBytes = Encoding.UTF8.GetBytes("NFE.StatusServico" + finalcomando);
                    networkStream.Write(sendBytes, 0, sendBytes.Length);

                }
                catch (Exception ex)
                {
                    AppendTextBox(Environment.NewLine + Environment.NewLine + "Erro:" + Environment.NewLine + ex.Message, Color.Black);
                }
            }
            else
            {
                AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", Color.Black);
            }
        }

        private void btnConsultarNF_Click(object sender, EventArgs e)
        {
            // An empty idnf means no note is selected, so nothing is sent.
            if (idnf != "")
            {
                if (networkStream.CanWrite)
                {
                    try
                    {
                        using (DataAccess objDados = new DataAccess())
                        {
                            objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                            // consultanfe is raised before the lookup, so it stays set if the
                            // query or the write throws.
                            consultanfe = true;
                            using (DataTable xml = objDados.Consultar("SELECT dEmi, NFe FROM nfesaida WHERE id = ?"))
                            {
                                object cnpj = objDados.ConsultarValor("SELECT cnpj FROM empresa LIMIT 1");
                                String data = Convert.ToDateTime(xml.Rows[0]["dEmi"].ToString()).ToString("yyyyMM");
                                txtRetornoNovo.Text = "CONSULTANDO NFe " + txtNumeroNota.Text + " ...";
                                // Uses the same XML path layout as transmitir, with ConsultarNFe
                                // and a single argument.
                                Byte[] sendBytes = Encoding.UTF8.GetBytes("NFe.ConsultarNFe(\"C:\\" + nomepasta() + "\\nfesaida\\" + SomenteNumeros(cnpj.ToString()) + "\\NFe\\" + data + "\\NFe\\" + xml.Rows[0]["NFe"].ToString() + "-nfe.xml\")" + finalcomando);
                                networkStream.Write(sendBytes, 0, sendBytes.Length);
                                txtRetornoNovo.Text = "Processado consulta NF-e " + txtNumeroNota.Text + " ...";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppendTextBox("Erro:" + ex.Message, Color.Black);
                    }
                }
                else
                {
                    AppendTextBox("NÃO POSSIVEL EXECUTAR ESTA TAREFA.", Color.Black);
                }
            }
            else
                MessageBox.Show("Selecione uma nota para consultar!");
        }

        /// <summary>
        /// Checks nfesaida.transmitido for the selected note. Only "1" opens the cancellation
        /// panel, and this method sends nothing over the socket. "2" means it is already cancelled,
        /// and every other value is treated as not transmitted. A null result makes
        /// transm.ToString() throw, and nothing here catches it.
        /// </summary>
        private void btnCancelarNF_Click(object sender, EventArgs e)
        {
            if (idnf != "")
            {
                AppendTextBox("CANCELANDO NF-e " + txtNumeroNota.Text, Color.Black);
                using (DataAccess objDados = new DataAccess())
                {

                    objDados.AdicionarParametro(MySqlDbType.Int32, idnf);
                    object transm = objDados.ConsultarValor("SELECT transmitido FROM nfesaida WHERE id = ?");
                    if (transm.ToString() == "1")
                    {
                        btnconfirmacancel.Text = "Confirmar Cancelamento";
                        pncancelar.Visible = true;
                        txtcancelmotivo.Focus();
                    }
                    else if (transm.ToString() == "2")
                    {
                        AppendTextBox("NF-e " + txtNumeroNota.Text + " JÁ FOI CANCELADA.", Color.Black);
                        MessageBox.Show("Esta nota já foi cancelada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        AppendTextBox("NF-e " + txtNumeroNota.Text + " NÃO FOI TRANSMITIDA.\nNÃO É POSSÍVEL CANCELAR.", Color.Black);
                        MessageBox.Show("Esta nota ainda não foi transmitida e não é possível cancelar!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
                MessageBox.Show("Selecione uma nota para cancelar!");
        }

        /// <summary>
        /// Shares btnTransmitir with RunClient, which calls it after the XML has been created.
        /// </summary>
        private void btnTransmitirNF_Click(object sender, EventArgs e)
        {
            btnTransmitir();
        }

        /// <summary>
        /// Guards transmitir against an empty idnf, for both the button and the automatic call
        /// after CriarNFe.
        /// </summary>
        public void btnTransmitir()
        {
            if (idnf != "")
                transmitir();
            else
                MessageBox.Show("Selecione uma nota para transmitir!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
