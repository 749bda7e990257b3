// Stand-in for the WhatsApp messaging API 010 FenraRex posts to (POST https://api.mensageria.example/api/messages/send,
// Authorization: Bearer <token>): a JSON text message {number, body}, or multipart/form-data with "number" and the file "medias".
// It keeps every message it gets (token, number, text or file), saves files as <n>-<name> in its folder, and answers with the
// message's id and number; a post without a number is refused (400).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.Mensageria
{
    public class ServidorMensageria
    {
        public class Mensagem
        {
            public string Token, Caminho, Numero, Texto, NomeArquivo;
            public byte[] Arquivo;
        }

        readonly HttpListener listener = new HttpListener();
        readonly string pasta;
        public List<Mensagem> Mensagens { get; } = new List<Mensagem>();

        public ServidorMensageria(string prefixo, string pasta = null)
        {
            listener.Prefixes.Add(prefixo);
            this.pasta = pasta;
        }

        public void Iniciar()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    Atender(ctx);
                }
            }) { IsBackground = true }.Start();
        }

        public void Parar() => listener.Close();

        void Atender(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var corpo = new MemoryStream();
            req.InputStream.CopyTo(corpo);
            var m = new Mensagem { Token = (req.Headers["Authorization"] ?? "").Replace("Bearer", "").Trim(), Caminho = req.Url.AbsolutePath };
            if ((req.ContentType ?? "").StartsWith("multipart/form-data"))
            {
                string limite = "--" + req.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
                // Latin-1 keeps each byte as one char, so the file comes back byte for byte
                foreach (string parte in Encoding.GetEncoding("ISO-8859-1").GetString(corpo.ToArray()).Split(new[] { limite }, StringSplitOptions.None))
                {
                    int fim = parte.IndexOf("\r\n\r\n");
                    if (fim < 0) continue;
                    string cabecalho = parte.Substring(0, fim), valor = parte.Substring(fim + 4, parte.Length - fim - 6);
                    string nome = Atributo(cabecalho, "name"), arquivo = Atributo(cabecalho, "filename");
                    if (nome == "number") m.Numero = valor;
                    else if (arquivo != null) { m.NomeArquivo = arquivo; m.Arquivo = Encoding.GetEncoding("ISO-8859-1").GetBytes(valor); }
                }
            }
            else
            {
                try
                {
                    var json = JObject.Parse(Encoding.UTF8.GetString(corpo.ToArray()));
                    m.Numero = (string)json["number"];
                    m.Texto = (string)json["body"];
                }
                catch (JsonException) { }
            }

            JObject resposta;
            if (string.IsNullOrEmpty(m.Numero))
            {
                ctx.Response.StatusCode = 400;
                resposta = new JObject { ["error"] = "number is required" };
            }
            else
            {
                int n;
                lock (Mensagens) { Mensagens.Add(m); n = Mensagens.Count; }
                Console.WriteLine("mensagem " + n + " para " + m.Numero + ": " + (m.Texto ?? m.NomeArquivo + " (" + (m.Arquivo?.Length ?? 0) + " bytes)"));
                if (pasta != null && m.Arquivo != null) File.WriteAllBytes(Path.Combine(pasta, n + "-" + m.NomeArquivo), m.Arquivo);
                resposta = new JObject { ["id"] = n, ["number"] = m.Numero, ["status"] = "sent" };
            }
            byte[] saida = Encoding.UTF8.GetBytes(resposta.ToString(Formatting.None));
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(saida, 0, saida.Length);
            ctx.Response.Close();
        }

        static string Atributo(string cabecalho, string nome)
        {
            string chave = " " + nome + "=";
            int i = cabecalho.IndexOf(chave);
            return i < 0 ? null : cabecalho.Substring(i + chave.Length).Split(';', '\r')[0].Trim('"');
        }

        static void Main(string[] args)
        {
            var servidor = new ServidorMensageria(args.Length > 0 ? args[0] : "http://127.0.0.1:18010/", args.Length > 1 ? args[1] : ".");
            servidor.Iniciar();
            Console.WriteLine("mensageria: ouvindo; Ctrl+C para sair");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
