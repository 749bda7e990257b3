// Stand-in for the serial-validation (licence) server that 015 Sistemas reports to (POST /api/v1/sistemasserial/).
// It is a licence server: it records every request and ALWAYS refuses, answering a refusing status for each serial sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.Validacao
{
    public class ServidorValidacao
    {
        public const string Recusado = "SERIAL NAO AUTORIZADO";
        readonly HttpListener listener = new HttpListener();
        public List<string> Pedidos { get; } = new List<string>();

        public ServidorValidacao(string prefixo)
        {
            listener.Prefixes.Add(prefixo);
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
            string corpo = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            lock (Pedidos) Pedidos.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + corpo);
            Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + corpo);
            var respostas = new JArray();
            int status = 200;
            try
            {
                foreach (var item in JArray.Parse(corpo))
                    respostas.Add(new JObject { ["status"] = Recusado, ["serial"] = item["serial"] });
            }
            catch (JsonException) { status = 400; }
            byte[] saida = Encoding.UTF8.GetBytes(respostas.ToString(Formatting.None));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(saida, 0, saida.Length);
            ctx.Response.Close();
        }

        static void Main(string[] args)
        {
            var servidor = new ServidorValidacao(args.Length > 0 ? args[0] : "http://127.0.0.1:18015/");
            servidor.Iniciar();
            Console.WriteLine("validacao: ouvindo; Ctrl+C para sair");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
