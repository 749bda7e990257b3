// Stand-in for the SMTP server 010 FenraRex sends its reports through (smtp.gmail.com or the server of the config rows).
// A plain SMTP server on 127.0.0.1: takes EHLO, AUTH LOGIN (any user, recorded), MAIL, RCPT, DATA and QUIT,
// and keeps every message it accepts (sender, recipients, the whole MIME text), also saved as <n>.eml in its folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.Smtp
{
    public class ServidorSmtp
    {
        public class Mensagem
        {
            public string Usuario, De, Texto;
            public List<string> Para = new List<string>();
        }

        readonly TcpListener listener;
        readonly string pasta;
        public List<Mensagem> Mensagens { get; } = new List<Mensagem>();
        public int Porta => ((IPEndPoint)listener.LocalEndpoint).Port;

        public ServidorSmtp(int porta, string pasta = null)
        {
            listener = new TcpListener(IPAddress.Loopback, porta);
            this.pasta = pasta;
        }

        public void Iniciar()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient cliente;
                    try { cliente = listener.AcceptTcpClient(); } catch { return; }
                    new Thread(() => Atender(cliente)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Parar() => listener.Stop();

        void Atender(TcpClient cliente)
        {
            using (cliente)
            using (var stream = cliente.GetStream())
            {
                var ler = new StreamReader(stream, Encoding.ASCII);
                // The listener is plain TCP on loopback and EHLO never offers STARTTLS, so clients
                // must not require TLS; smtp.gmail.com only accepts AUTH after TLS.
                var escrever = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                escrever.WriteLine("220 127.0.0.1 ESMTP stand-in");
                var atual = new Mensagem();
                string usuario = null, linha;
                while ((linha = ler.ReadLine()) != null)
                {
                    string comando = linha.Split(' ')[0].ToUpperInvariant();
                    string resto = linha.Length > comando.Length ? linha.Substring(comando.Length + 1) : "";
                    // Commands outside this switch, such as HELO, RSET and NOOP, get 502 here,
                    // though RFC 5321 asks every server to accept them.
                    switch (comando)
                    {
                        case "EHLO":
                            escrever.WriteLine("250-127.0.0.1");
                            escrever.WriteLine("250 AUTH LOGIN");
                            break;
                        case "AUTH":
                            // The mechanism and any initial response on the AUTH line are ignored:
                            // the stub always prompts for the user name, then reads and discards
                            // the password and accepts the login, where a real server checks the
                            // credentials and refuses bad ones.
                            escrever.WriteLine("334 VXNlcm5hbWU6");
                            usuario = Base64(ler.ReadLine());
                            escrever.WriteLine("334 UGFzc3dvcmQ6");
                            ler.ReadLine();
                            escrever.WriteLine("235 2.7.0 Authentication successful");
                            break;
                        case "MAIL":
                            atual = new Mensagem { Usuario = usuario, De = Endereco(resto) };
                            escrever.WriteLine("250 2.1.0 OK");
                            break;
                        case "RCPT":
                            if (atual.De == null) { escrever.WriteLine("503 5.5.1 MAIL first"); break; }
                            atual.Para.Add(Endereco(resto));
                            escrever.WriteLine("250 2.1.5 OK");
                            break;
                        case "DATA":
                            if (atual.Para.Count == 0) { escrever.WriteLine("503 5.5.1 RCPT first"); break; }
                            escrever.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            var texto = new StringBuilder();
                            while ((linha = ler.ReadLine()) != null && linha != ".")
                                texto.Append(linha.StartsWith(".") ? linha.Substring(1) : linha).Append("\r\n");
                            atual.Texto = texto.ToString();
                            Guardar(atual);
                            atual = new Mensagem();
                            escrever.WriteLine("250 2.0.0 OK queued");
                            break;
                        case "QUIT": escrever.WriteLine("221 2.0.0 Bye"); return;
                        default: escrever.WriteLine("502 5.5.2 Command not recognized"); break;
                    }
                }
            }
        }

        void Guardar(Mensagem m)
        {
            int n;
            lock (Mensagens) { Mensagens.Add(m); n = Mensagens.Count; }
            Console.WriteLine("mensagem " + n + ": de " + m.De + " para " + string.Join(", ", m.Para));
            if (pasta != null) File.WriteAllText(Path.Combine(pasta, n + ".eml"), m.Texto);
        }

        static string Base64(string s) => Encoding.UTF8.GetString(Convert.FromBase64String(s.Trim()));

        static string Endereco(string s) => s.Substring(s.IndexOf('<') + 1, s.IndexOf('>') - s.IndexOf('<') - 1);

        static void Main(string[] args)
        {
            var servidor = new ServidorSmtp(args.Length > 0 ? int.Parse(args[0]) : 2525, args.Length > 1 ? args[1] : ".");
            servidor.Iniciar();
            Console.WriteLine("smtp: ouvindo em 127.0.0.1:" + servidor.Porta + "; Ctrl+C para sair");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
