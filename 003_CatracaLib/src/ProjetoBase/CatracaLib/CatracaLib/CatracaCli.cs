/*
 * Runs a TCP client for a turnstile controller. Cliente.AbrirSocket reads ip and porta from the
 * app settings and passes them to AsynchronousClient.StartClient, whose callbacks keep one receive
 * posted on the socket. Each frame whose first ']'-separated field contains +REON+000+0 has its
 * card number checked against the database through ELMEVEX. Send answers with a release or block
 * frame built by CreatCMD, and the outcome goes to the logs table, the local log file and the
 * static Logs list. StartAutoRecuperation arms a heartbeat timer and a watchdog that reads the
 * shared catracaativa timestamp, and any failure goes through FecharSocket, which shuts the socket
 * and reconnects on a new thread.
 */
using IntegracaoVALRALIN;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;


namespace CatracaCliente
{
    /// <summary>
    /// Holds the frame builders, the file logger and the static state shared by the nested client
    /// classes.
    /// </summary>
    public class CatracaCli
    {
        /// <summary>
        /// Last-activity timestamp stored as text with DateTime.ToString and read back with
        /// DateTime.Parse by the watchdog in Timer_Elapsed1. Both sides use the current culture,
        /// and the value has whole-second precision. A connect, each processed receive and each
        /// heartbeat send refresh it.
        /// </summary>
        public static String catracaativa = DateTime.Now.ToString();
        /// <summary>
        /// Serializes the log-file writes in FunctionWriteLog across the socket callback and timer
        /// threads of this process.
        /// </summary>
        public static readonly object _locker = new object();
        /// <summary>
        /// In-memory event history shared by every client. Entries are only added in this file, and
        /// nothing here removes them.
        /// </summary>
        public static List<string> Logs = new List<string>();
        /// <summary>
        /// Single heartbeat timer shared by every AsynchronousClient. StartAutoRecuperation
        /// replaces it, and FecharSocket stops and disposes it.
        /// </summary>
        private static System.Timers.Timer timer;

        /// <summary>
        /// Wraps a command in the turnstile frame: STX, one char holding the data length, a 0x00
        /// char, the data, a XOR check char and ETX. For "01+RH+00" the length char is 0x08 and the
        /// frame is 12 chars long.
        /// </summary>
        public static string TextFormatCatracaHenry(char[] data)
        {
            string fullCommand = "";

            string buffer = "";
            string dados = "";
            char[] len = { '0', '0' };   // "00
            char STX = (char)0x02;
            char ETX = (char)0x03;
            // The length takes one char. Send encodes frames with Encoding.ASCII, which turns any
            // char above 0x7F into '?', so the length and check chars are sent exactly only up to
            // 0x7F.
            len[0] = Convert.ToChar(data.Length);
            len[1] = Convert.ToChar(0x00);

            buffer += STX;
            buffer += len[0];
            buffer += len[1];
            foreach (char c in data)
            {
                dados += c;
            }



            fullCommand = buffer + dados;
            // The XOR is seeded from index 1, so it covers the length char, the zero char and the
            // data but not STX. Empty data still works because the frame already has three chars.
            char bcc = fullCommand[1];
            for (int i = 2; i < fullCommand.Length; i++)
            {
                bcc ^= fullCommand[i];
            }
            fullCommand += bcc;
            fullCommand += ETX;

            return fullCommand;
        }

        /// <summary>
        /// XORs every char of data as a byte, starting from the first. An empty string makes
        /// ElementAt(0) throw, and a char above 255 makes Convert.ToByte throw OverflowException.
        /// For the chars 0x08, 0x00 and 'A' (0x41) the result is 0x49.
        /// </summary>
        public static Byte CalcCheckSumString(string data)
        {
            Byte LSCS = Convert.ToByte(data.ElementAt(0));

            for (int i = 1; i < data.Length; i++)
            {
                LSCS ^= Convert.ToByte(data.ElementAt(i));
            }

            return LSCS;
        }

        /// <summary>
        /// Builds the same frame layout as TextFormatCatracaHenry but computes the check value with
        /// CalcCheckSumString over the length char, the zero char and the command, leaving STX and
        /// ETX out. Send uses it for the release and block replies.
        /// </summary>
        public static string CreatCMD(string initCMD)
        {
            string stCMD = string.Empty;
            string data = string.Empty;
            byte chkSum = 0;

            stCMD += "\x02";//STX
            // The length counts only initCMD, not the length and error chars placed before it.
            data += ((char)initCMD.Length);//LEN
            data += "\x00";//LENERROR

            data += initCMD; // CMD + LEN


            chkSum = CalcCheckSumString(data);//BCC

            stCMD += data;
            stCMD += Convert.ToChar(chkSum); //BCC
            stCMD += "\x03";

            return stCMD;
        }

        /// <summary>
        /// Returns false when the file opens, and creates the file if it is absent. On IOException
        /// it opens the file once more and returns true if that succeeds. An exception from the
        /// second open reaches the caller.
        /// </summary>
        public static Boolean FileInUse(string path)
        {
            try
            {
                using (new FileStream(path, FileMode.OpenOrCreate)) { return false; }
            }
            catch (IOException)
            {

                FileStream f = new FileStream(path, FileMode.OpenOrCreate);
                f.Dispose();
                return true;
            }
        }

        /// <summary>
        /// Appends a timestamped line to logscatraca.logcatraca in the current directory and
        /// swallows every error. The line count is read before the lock is taken, so concurrent
        /// callers can count the same size. Both branches below are identical, so the FileInUse
        /// result only decides which try block the write runs in.
        /// </summary>
        public static void FunctionWriteLog(string textos)
        {
            int contLinhas;
            try
            {
                contLinhas = File.ReadAllLines(Directory.GetCurrentDirectory() + "\\logscatraca.logcatraca").Count();
            }
            catch (Exception)
            {
                // A missing or unreadable file counts as empty.
                contLinhas = 0;
            }

            lock (_locker)
            {
                try
                {
                    if (FileInUse(Directory.GetCurrentDirectory() + "\\logscatraca.logcatraca") == false)
                    {
                        contLinhas += 1;
                        // The StreamWriter's second argument is append. It is true normally and
                        // false once the count passes 10,000,000, which truncates the file and
                        // restarts it with this one line.
                        bool resetLogs = true;
                        if (contLinhas > 10000000)
                        {
                            contLinhas = 0;
                            resetLogs = false;
                        }

                        using (StreamWriter writer = new StreamWriter(Directory.GetCurrentDirectory() + "\\logscatraca.logcatraca", resetLogs))
                        {
                            writer.WriteLine(DateTime.Now.ToString() + " --- " + textos);
                        }
                    }
                    else
                    {
                        try
                        {
                            contLinhas += 1;
                            bool resetLogs = true;
                            if (contLinhas > 10000000)
                            {
                                contLinhas = 0;
                                resetLogs = false;
                            }
                            using (StreamWriter writer = new StreamWriter(Directory.GetCurrentDirectory() + "\\logscatraca.logcatraca", resetLogs))
                            {
                                writer.WriteLine(DateTime.Now.ToString() + " --- " + textos);

                            }
                        }
                        catch (IOException)
                        { }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Per-read state for BeginReceive. Receive and ReceiveCallback each create a fresh
        /// instance, so two pending reads never share a buffer.
        /// </summary>
        public class StateObject
        {
            // Client socket.
            public Socket workSocket = null;
            // Size of receive buffer.
            public const int BufferSize = 256;
            // Receive buffer.
            public byte[] buffer = new byte[BufferSize];
            // Received data string.
            public StringBuilder sb = new StringBuilder();
            public StateObject()
            {
            }
        }

        //O AsynchronousClient é o codigo que possui os metodos para enviar e receber dados para a catraca
        public class AsynchronousClient
        {
            private readonly Cliente cliente;
            private readonly int port = 11000; //porta padrão
            /// <summary>
            /// This field is static, so every client instance writes the last decoded text into the
            /// same field.
            /// </summary>
            private static String response = String.Empty;
            /// <summary>
            /// ConnectCallback sets this event on success and on failure, which is what lets
            /// StartClient's WaitOne return.
            /// </summary>
            private ManualResetEvent connectDone = new ManualResetEvent(false);

            private ManualResetEvent sendDone = new ManualResetEvent(false);

            private ManualResetEvent receiveDone = new ManualResetEvent(false);

            public AsynchronousClient()
            {
                cliente = new Cliente();
            }

            public AsynchronousClient(int port)
            {
                this.port = port;
                cliente = new Cliente();
            }

            /// <summary>
            /// Connects to ip and the port argument (not the field) and blocks the calling thread
            /// until ConnectCallback signals connectDone. On success it posts the first receive and
            /// returns, and later reads are chained inside ReceiveCallback. Every exception is
            /// swallowed.
            /// </summary>
            public void StartClient(string ip, int port)
            {

                try //capturando erros de tentativa de conexão
                {
                    // Estabelece o endereço de acesso
                    IPHostEntry ipHostInfo = Dns.GetHostEntry(Dns.GetHostName());
                    // Obtem o IP
                    IPAddress ipAddress = IPAddress.Parse(ip);
                    // Cria um endpoint object
                    IPEndPoint remoteEP = new IPEndPoint(ipAddress, port);

                    //Cria a socket objeto do cliente
                    Socket client = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp)
                    {
                        SendTimeout = 10000,
                        ReceiveTimeout = 10000
                    };

                    // Conecta no endpoint remoto
                    client.BeginConnect(remoteEP,
                        new AsyncCallback(ConnectCallback), client);

                    client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

                    connectDone.WaitOne();
                    // After a failed connect, the callback has already shut the socket and started
                    // a reconnect thread, so this call just ends.
                    if (!client.Connected) return; //falhou: o ConnectCallback já reconecta em outra thread

                    //Recebe resposta do server
                    Receive(client);

                    // Receive only posts an asynchronous read, so this line logs the static
                    // response left by an earlier callback, not the data of this read.
                    FunctionWriteLog("Resposta Recebida: " + response);

                }
                catch (Exception)
                {
                }

            }

            //Vericar se a conexão foi feita, caso não, trate o erro e tente novamente
            private void ConnectCallback(IAsyncResult ar)
            {
                // EndConnect throws when the connect failed, so the catch handles every failed
                // attempt. It shuts the socket and reconnects through FecharSocket, then sets
                // connectDone so StartClient stops waiting.
                try
                {
                    // Reutilizando o client do sokect para estabelecer conexão
                    Socket client = (Socket)ar.AsyncState;
                    // Chama um metodo que termina a conexão pendente.
                    client.EndConnect(ar);//PRESENTE MAS DISPENSA LOG

                    Logs.Add(DateTime.Now.ToString() + " Catraca Conectada " + client.RemoteEndPoint.ToString());
                    FunctionWriteLog("Catraca Conectada " + client.RemoteEndPoint.ToString());

                    //Setando o evento de conectado
                    connectDone.Set();
                    // The timestamp is refreshed before StartAutoRecuperation arms the timers, so
                    // the first watchdog check measures from the connect.
                    catracaativa = DateTime.Now.ToString();

                    StartAutoRecuperation(client);

                }
                catch (Exception e)
                {
                    Logs.Add(DateTime.Now.ToString() + " --- Falha ao conectar, reconectando...");
                    FunctionWriteLog(e.ToString());

                    Socket client = (Socket)ar.AsyncState;
                    FecharSocket(client);
                    connectDone.Set(); //libera o StartClient que espera, a reconexão segue em outra thread
                }
            }

            //Método responsável por escutar eventos do socket
            public void Receive(Socket client)
            {
                try
                {
                    // Create the state object.
                    StateObject state = new StateObject
                    {
                        workSocket = client
                    };

                    // Begin receiving the data from the remote device.
                    client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                        new AsyncCallback(ReceiveCallback), state);

                }
                catch (Exception)
                {
                }
            }

            //Método que trata o recebimento dos dados da catraca e libera ou bloqueia a saída da comanda
            public void ReceiveCallback(IAsyncResult ar)
            {
                // Completes one read, posts the next at once, then parses the text. A frame whose
                // first ']'-delimited field contains +REON+000+0 carries the card number in its
                // second field: "...+REON+000+0]00123]..." gives comanda "123". A database lookup
                // decides release or block, Send replies, and the decision is recorded.
                StateObject state = new StateObject();
                state = (StateObject)ar.AsyncState;

                // Retrieve the state object and the client socket 
                // from the asynchronous state object.

                Socket client = state.workSocket;

                try
                {
                    // Read data from the remote device.
                    state.sb.Length = 0;
                    // EndReceive throws on a broken connection. The outer catch then logs the
                    // error and reconnects through FecharSocket.
                    int bytesRead = client.EndReceive(ar);

                    if (bytesRead > 0)
                    {
                        // There might be more data, so store the data received so far.
                        state.sb.Append(Encoding.Default.GetString(state.buffer, 0, bytesRead));

                        //evita perda de eventos em uma catraca lenta
                        StateObject proximo = new StateObject { workSocket = client };
                        // Giving the next read its own StateObject leaves this read's buffer and
                        // text untouched while the next read fills its own.
                        client.BeginReceive(proximo.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReceiveCallback), proximo);

                        FunctionWriteLog(state.sb.ToString());
                    }
                    else if (state.sb.Length > 1)
                    {
                        response = state.sb.ToString();
                    }
                    else FecharSocket(client); //retorno de 0 bytes implica que a catraca desconectou
                    // After a zero-byte read, reconnection has already started, but processing
                    // continues with an empty string. That string matches no event and only sets
                    // receiveDone and refreshes catracaativa.
                    response = ""; //limpa buffer antes de preencher novamente.
                    response = state.sb.ToString();
                    try
                    {
                        // A frame without ']' leaves splitTexto with one element. Indexing [1]
                        // then throws, and the inner catch logs it without closing the socket.
                        String[] splitTexto = response.Split(']');

                        if (splitTexto[0].Contains("+REON+000+0"))
                        {
                            List<ELMEVEX.ParameterSQL> cci = new List<ELMEVEX.ParameterSQL>();
                            cci.Add(new ELMEVEX.ParameterSQL("Comanda", splitTexto[1].TrimStart('0'), System.Data.DbType.String));
                            string sqlConsulta;
                            // When semConsumo is "1", the rule flips and the comanda is released
                            // only when it has no row in comanda. Otherwise it is released only
                            // when cadcomanda has the number and its catraca column is not
                            // BLOQUEADO.
                            bool semConsumo = Cliente.ReadSetting("semConsumo").Trim().Equals("1");

                            if (semConsumo)
                            {
                                sqlConsulta = "Select 1 From comanda Where comanda = ? ";
                            }
                            else
                            {
                                sqlConsulta = "Select 1 From cadcomanda Where Numero = ? AND catraca != 'BLOQUEADO'";
                            }

                            object resultadoSQL = ELMEVEX.ConsultaSegura(cci, sqlConsulta);
                            // With semConsumo off, a returned row makes liberado true. With it on,
                            // a null result makes liberado true.
                            bool liberado = semConsumo ? resultadoSQL == null : resultadoSQL != null;

                            if (liberado)
                            {
                                // The turnstile gets its reply before any database write, so a
                                // failing insert or update below does not change what it was told.
                                Send(client, true);
                                var parameterSQL = new List<ELMEVEX.ParameterSQL>();
                                parameterSQL.Add(new ELMEVEX.ParameterSQL("Log", "Catraca: Liberado saida comanda: " + splitTexto[1].TrimStart('0'), System.Data.DbType.String));
                                parameterSQL.Add(new ELMEVEX.ParameterSQL("DataHora", DateTime.Now, System.Data.DbType.DateTime));

                                if (ELMEVEX.InserirSeguro(parameterSQL, "Insert into logs Values('null',?,?,'CATRACA','SISTEMA')"))
                                {
                                    // Marking the comanda BLOQUEADO makes the cadcomanda query
                                    // miss next time, so one comanda opens the exit once. This
                                    // update runs only if the log insert succeeded.
                                    if (ELMEVEX.InserirSeguro(cci, "Update cadcomanda SET catraca = 'BLOQUEADO' Where numero = ?"))
                                    {
                                        // Gerar um Log de Liberacao
                                        FunctionWriteLog("Log Gerado: Catraca: Liberado saida comanda:" + splitTexto[1].TrimStart('0'));
                                        Logs.Add(DateTime.Now.ToString() + " Catraca: Liberado saida comanda: " + splitTexto[1].TrimStart('0'));


                                    }
                                    else
                                    {
                                        FunctionWriteLog("Erro Banco LOG");

                                    }
                                }
                                else
                                {
                                    FunctionWriteLog("Erro Atualizar o Log do Banco");

                                }
                            }
                            else
                            {
                                Send(client, false);
                                var parameterSQL = new List<ELMEVEX.ParameterSQL>();
                                parameterSQL.Add(new ELMEVEX.ParameterSQL("Log", "Catraca: Bloqueado a saida comanda: " + splitTexto[1].TrimStart('0'), System.Data.DbType.String));
                                parameterSQL.Add(new ELMEVEX.ParameterSQL("DataHora", DateTime.Now, System.Data.DbType.DateTime));
                                if (ELMEVEX.InserirSeguro(parameterSQL, "Insert into logs Values('null',?,?,'CATRACA','SISTEMA')"))
                                {
                                    FunctionWriteLog("Catraca: Bloqueado a saida comanda: " + splitTexto[1].TrimStart('0'));
                                    Logs.Add(DateTime.Now.ToString() + " Catraca: Bloqueado a saida comanda: " + splitTexto[1].TrimStart('0'));

                                }
                                else
                                {
                                    FunctionWriteLog("Erro Atualizar o Log do Banco");

                                }
                            }
                            // Re-arms the heartbeat and watchdog after each handled card event.
                            StartAutoRecuperation(client);
                        }
                        receiveDone.Set();
                        // Any completed read, card event or not, counts as activity for the
                        // watchdog.
                        catracaativa = DateTime.Now.ToString();
                    }
                    catch (Exception e)
                    {
                        // Parse and database errors keep the connection open. Only the outer catch
                        // reconnects.
                        receiveDone.Set();
                        Logs.Add(DateTime.Now.ToString() + " ----------- ");
                        FunctionWriteLog(e.ToString());
                    }
                }
                catch (Exception e)
                {
                    Logs.Add(DateTime.Now.ToString() + "Falha na entregas dos pacotes, pois o componente conectado falhou ao entregar a resposta. Estabelecendo uma nova conexão....");
                    FunctionWriteLog(e.ToString());
                    receiveDone.Set();
                    FecharSocket(client);
                }
            }
            //Método responsável pelo envio de informações, onde já deve ser colocado o checksum e comando desejado conforme catraca
            public void Send(Socket client, Boolean data = true)
            {
                // Builds the release reply (data true) or the block reply. The display text is the
                // default pair or the mensagemliberar/mensagembloqueado settings, with '}'
                // separating the two lines and ']' closing the text. A second-line setting is used
                // only when the first-line setting is non-empty. With mensagemliberar=OBRIGADO and
                // no mensagemliberar1, the payload is 01+REON+00+6]8]OBRIGADO], which is 24 chars.
                string fullCommand = "";


                string cmd_Liberar = "ACESSO LIBERADO}VOLTE SEMPRE]";
                string cmd_Liberar1 = "";
                string cmd_Bloqueio = "COMANDA NAO LIBERADA}PROCURE O CAIXA]";
                string cmd_Bloqueio1 = "";

                if (!Cliente.ReadSetting("mensagemliberar").Trim().Equals(""))
                {
                    cmd_Liberar = Cliente.ReadSetting("mensagemliberar");
                    if (!Cliente.ReadSetting("mensagemliberar1").Trim().Equals(""))
                    {

                        cmd_Liberar += "}";
                        cmd_Liberar1 = Cliente.ReadSetting("mensagemliberar1") + "]";
                    }
                    else
                    {
                        cmd_Liberar += "]";
                    }
                }

                if (!Cliente.ReadSetting("mensagembloqueado").Trim().Equals(""))
                {
                    cmd_Bloqueio = Cliente.ReadSetting("mensagembloqueado");
                    if (!Cliente.ReadSetting("mensagembloqueado1").Trim().Equals(""))
                    {

                        cmd_Bloqueio += "}";
                        cmd_Bloqueio1 = Cliente.ReadSetting("mensagembloqueado1") + "]";
                    }
                    else
                    {
                        cmd_Bloqueio += "]";
                    }
                }

                // The release and block replies differ only in the field after +REON+00+ and in
                // the text. Both go through CreatCMD for framing.
                fullCommand = data ? CreatCMD("01+REON+00+6]8]" + cmd_Liberar + cmd_Liberar1) :
                    CreatCMD("01+REON+00+30]8]" + cmd_Bloqueio + cmd_Bloqueio1);

                // Convert the string data to byte data using ASCII encoding.
                byte[] byteData = Encoding.ASCII.GetBytes(fullCommand);


                // SendCallback handles completion and errors, and on failure it shuts the socket
                // and reconnects.
                client.BeginSend(byteData, 0, byteData.Length, 0, new AsyncCallback(SendCallback), client);

            }

            /// <summary>
            /// Heartbeat: sends 01+RH+00 framed by TextFormatCatracaHenry. catracaativa is
            /// refreshed before sending, so a heartbeat counts as activity for the watchdog even if
            /// the turnstile does not answer.
            /// </summary>
            public void Send(Socket client)
            {
                catracaativa = DateTime.Now.ToString();
                string fullCommand = "";
                fullCommand = TextFormatCatracaHenry("01+RH+00".ToCharArray());
                byte[] byteData = Encoding.ASCII.GetBytes(fullCommand);

                client.BeginSend(byteData, 0, byteData.Length, 0, new AsyncCallback(SendCallback), client);
            }


            //Metodo que verifica se o que foi enviado não é nulo,, e se a conexão ainda está estabelecida caso contrário, finaliza qualquer recurso ligado
            private void SendCallback(IAsyncResult ar)
            {
                // EndSend throws if the send failed, and the catch then shuts the socket and
                // reconnects. On success, StartAutoRecuperation re-arms both timers, so every
                // reply and heartbeat restarts the countdowns.
                try
                {
                    // Recupera o Socket do objeto async.
                    Socket client = (Socket)ar.AsyncState;

                    // Termina de enviar e manda o número de Bytes;
                    int byteRespEnv = client.EndSend(ar);

                    if (ar == null)
                    {
                        //retorno de 0 bytes implica que foi desconectado
                        FecharSocket(client);
                    }

                    // Assinalando o evento de expedição
                    sendDone.Set();

                    StartAutoRecuperation(client);

                }
                catch (Exception e)
                {
                    Socket client = (Socket)ar.AsyncState;

                    FecharSocket(client);

                    Logs.Add(DateTime.Now.ToString() + " ");//PRESENTE MAS DISPENSA LOG
                    FunctionWriteLog(e.ToString());
                }
            }

            /// <summary>
            /// Stops the shared heartbeat timer and shuts the socket down in both directions,
            /// ignoring errors. It then starts a thread that builds a fresh Cliente and runs
            /// AbrirSocket, whose StartClient blocks on that thread. Watchdog timers from
            /// StartAutoRecuperation are not stopped here, and each still fires once.
            /// </summary>
            public void FecharSocket(Socket socket)
            {
                try
                {
                    //Para o temporizador para encerrar os recursos designados para ele
                    if (timer != null)
                    {
                        timer.Stop();
                        timer.Dispose();
                    }

                    try
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }
                    catch (Exception)
                    {

                    }

                    //Reconecta na catraca novamente
                    new Thread(() =>
                    {
                        Cliente updateCLient = new Cliente();
                        updateCLient.AbrirSocket();
                    }).Start();

                }
                catch (Exception e)
                {
                    FunctionWriteLog(e.ToString());
                }
            }

            /// <summary>
            /// Replaces the shared heartbeat timer with a one-shot timer due after GetInterval()
            /// ms. It also arms a separate one-shot watchdog due after (200 + current second) s,
            /// which is 200 to 259 s. Called at second 30, the heartbeat fires after 210 s and the
            /// watchdog after 230 s. The watchdog is a local, so watchdogs from earlier calls keep
            /// running.
            /// </summary>
            public void StartAutoRecuperation(Socket socket)
            {
                try
                {
                    //Para o temporizador para encerrar os recursos designados para ele
                    if (timer != null)
                    {
                        timer.Stop();
                        timer.Dispose();
                    }

                    timer = new System.Timers.Timer { AutoReset = false };
                    timer.Elapsed += (sender, e) => Timer_Elapsed(sender, e, socket);
                    timer.Interval = GetInterval();
                    timer.Start();

                    System.Timers.Timer timer1 = new System.Timers.Timer { AutoReset = false };
                    timer1.Elapsed += (sender, e) => Timer_Elapsed1(sender, e, socket);
                    timer1.Interval = ((200 + DateTime.Now.Second) * 1000);
                    timer1.Start();


                }
                catch (Exception)
                {

                }
            }

            /// <summary>
            /// Returns 180 to 239 seconds in milliseconds, offset by the current second. At
            /// 12:00:45 it returns 225000.
            /// </summary>
            private Double GetInterval()
            {
                DateTime now = DateTime.Now;
                return ((180 + now.Second) * 1000);
            }

            /// <summary>
            /// Sends the heartbeat and re-arms whichever timer the static field holds at that
            /// moment, which may be newer than the one that fired.
            /// </summary>
            private void Timer_Elapsed(object sender, ElapsedEventArgs e, Socket socket)
            {
                Send(socket);
                timer.Interval = GetInterval();
                timer.Start();
            }

            private void Timer_Elapsed1(object sender, ElapsedEventArgs e, Socket socket)
            {

                // Reconnects when no activity was recorded for at least this watchdog's own
                // interval. With an interval of 230000 ms and a catracaativa 240 s old, 240 s ≥
                // 230 s, so FecharSocket runs.
                if (DateTime.Now - DateTime.Parse(catracaativa) >= TimeSpan.FromMilliseconds(((System.Timers.Timer)sender).Interval))
                {
                    FecharSocket(socket);
                }
            }
        }


        /// <summary>
        /// Entry point for opening a connection, and the settings reader used by
        /// AsynchronousClient.
        /// </summary>
        public class Cliente
        {
            private AsynchronousClient asynchronousClient;

            /// <summary>
            /// Returns the appSettings value for key, or "" when the key is missing or the
            /// configuration cannot be read. Callers therefore compare the trimmed value with ""
            /// instead of checking for null.
            /// </summary>
            public static string ReadSetting(string key)
            {
                 
                    try
                    {
                        return ConfigurationManager.AppSettings[key] ?? "";
                    }
                    catch (ConfigurationErrorsException)
                    {
                        return "";
                    }

               
            }

            /// <summary>
            /// Opens a new client on ip and porta from the settings. A missing or non-numeric porta
            /// makes int.Parse throw, which is logged, and no retry is started from here.
            /// </summary>
            public void AbrirSocket()
            {
                try
                {
                    asynchronousClient = new AsynchronousClient();
                    asynchronousClient.StartClient(ReadSetting("ip"), int.Parse(ReadSetting("porta")));
                }
                catch (Exception e)
                {
                    Logs.Add(DateTime.Now.ToString() + " ");//PRESENTE MAS DISPENSA LOG
                    FunctionWriteLog("Erro: " + e.Message);
                }
            }
        }
    }
}
