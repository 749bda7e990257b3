// Stand-in for the legacy iFood POS API (https://pos-api.ifood.com.br/) that 004/005's IFOODIntegratorClass calls.
// It holds one merchant's login, the tokens it issued, the orders it was given (v2 order JSON) and their event queue:
// POST oauth/token, GET v1.0/events:polling, POST v1.0/events/acknowledgment, GET v2.0/orders/{ref} and
// POST v1.0/orders/{ref}/statuses/{integration|confirmation|dispatch|delivery|cancellationRequested}, each changing its state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.IFood
{
    public class ServidorIFood
    {
        // the order's way, and the status each step needs at least
        static readonly string[] Estados = { "PLACED", "INTEGRATED", "CONFIRMED", "DISPATCHED", "DELIVERED" };
        static readonly Dictionary<string, (string novo, string requer)> Passos = new Dictionary<string, (string, string)>
        {
            ["integration"] = ("INTEGRATED", "PLACED"),
            ["confirmation"] = ("CONFIRMED", "PLACED"),
            ["dispatch"] = ("DISPATCHED", "CONFIRMED"),
            ["delivery"] = ("DELIVERED", "DISPATCHED"),
        };

        static bool eco;
        readonly HttpListener listener = new HttpListener();
        readonly string usuario, senha;
        readonly HashSet<string> tokens = new HashSet<string>();
        readonly List<JObject> eventos = new List<JObject>();
        public Dictionary<string, JObject> Pedidos { get; } = new Dictionary<string, JObject>();
        public Dictionary<string, string> Status { get; } = new Dictionary<string, string>();
        public Dictionary<string, JObject> Cancelamentos { get; } = new Dictionary<string, JObject>();
        public List<string> Requisicoes { get; } = new List<string>();

        public ServidorIFood(string prefixo, string usuario, string senha)
        {
            listener.Prefixes.Add(prefixo);
            this.usuario = usuario;
            this.senha = senha;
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
                    try { lock (this) Atender(ctx); }
                    catch (Exception) { }   // stopped, or the client went away, while answering
                }
            }) { IsBackground = true }.Start();
        }

        public void Parar() => listener.Close();

        /// <summary>An order placed by a customer: kept, and a PLACED event queued for it.</summary>
        public void NovoPedido(JObject pedido)
        {
            lock (this)
            {
                string referencia = (string)pedido["reference"];
                Pedidos[referencia] = pedido;
                Mudar(referencia, "PLACED");
            }
        }

        public List<string> EventosPendentes() { lock (this) return eventos.Select(e => e["code"] + " " + e["correlationId"]).ToList(); }

        /// <summary>The order's new status at iFood (by the store's calls, or by the customer or iFood itself), with its event.</summary>
        public void Mudar(string referencia, string status)
        {
            lock (this)
            {
                Status[referencia] = status;
                eventos.Add(new JObject
                {
                    ["id"] = Guid.NewGuid().ToString(),
                    ["code"] = status,
                    ["correlationId"] = referencia,
                    ["createdAt"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
                });
            }
        }

        void Atender(HttpListenerContext ctx)
        {
            string corpo = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string caminho = ctx.Request.Url.AbsolutePath.TrimStart('/');
            Requisicoes.Add(ctx.Request.HttpMethod + " " + caminho + " " + corpo);
            if (eco) Console.WriteLine(ctx.Request.HttpMethod + " " + caminho + " " + corpo);
            int codigo = 200;
            JToken resposta = null;
            string[] partes = caminho.Split('/');
            if (caminho == "oauth/token")
            {
                var form = HttpUtility.ParseQueryString(corpo);
                if (form["grant_type"] == "password" && form["username"] == usuario && form["password"] == senha)
                {
                    string token = Guid.NewGuid().ToString("N");
                    tokens.Add(token);
                    // Each token stays in the set for the life of the server, so a token keeps
                    // being accepted after the 3600 seconds sent as expires_in have passed; under
                    // OAuth 2.0 that field is the token's lifetime, and a real server refuses the
                    // token once it runs out.
                    resposta = new JObject { ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = 3600 };
                }
                else codigo = 401;
            }
            else if (!tokens.Contains((ctx.Request.Headers["Authorization"] ?? "").Replace("Bearer ", "")))
                codigo = 401;
            else if (caminho == "v1.0/events:polling")
            {
                if (eventos.Count > 0) resposta = new JArray(eventos);
                else codigo = 204;
            }
            else if (caminho == "v1.0/events/acknowledgment")
            {
                var ids = JArray.Parse(corpo).Select(e => (string)e["id"]).ToList();
                eventos.RemoveAll(e => ids.Contains((string)e["id"]));
                codigo = 202;
            }
            else if (partes.Length == 3 && caminho.StartsWith("v2.0/orders/"))
            {
                if (Pedidos.TryGetValue(partes[2], out JObject pedido)) resposta = pedido;
                else codigo = 404;
            }
            else if (partes.Length == 5 && caminho.StartsWith("v1.0/orders/") && partes[3] == "statuses")
                codigo = MudarStatus(partes[2], partes[4], corpo);
            else codigo = 404;

            byte[] saida = Encoding.UTF8.GetBytes(resposta?.ToString(Formatting.None) ?? "");
            ctx.Response.StatusCode = codigo;
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(saida, 0, saida.Length);
            ctx.Response.Close();
        }

        int MudarStatus(string referencia, string passo, string corpo)
        {
            if (!Status.TryGetValue(referencia, out string atual)) return 404;
            if (atual == "CANCELLED") return 409;
            int posicao = Array.IndexOf(Estados, atual);
            if (passo == "cancellationRequested")
            {
                if (posicao >= Array.IndexOf(Estados, "DISPATCHED")) return 409;
                Cancelamentos[referencia] = JObject.Parse(corpo);
                Mudar(referencia, "CANCELLED");
                return 202;
            }
            if (!Passos.TryGetValue(passo, out var p)) return 404;
            if (posicao < Array.IndexOf(Estados, p.requer)) return 409;
            if (posicao < Array.IndexOf(Estados, p.novo)) Mudar(referencia, p.novo);
            return 202;
        }

        // ifood.exe [prefix] [user] [password] [order.json ...]
        static void Main(string[] args)
        {
            var servidor = new ServidorIFood(args.Length > 0 ? args[0] : "http://127.0.0.1:18004/",
                args.Length > 1 ? args[1] : "usuario", args.Length > 2 ? args[2] : "senha");
            servidor.Iniciar();
            eco = true;
            foreach (string arquivo in args.Skip(3))
                servidor.NovoPedido(JObject.Parse(File.ReadAllText(arquivo)));
            Console.WriteLine("ifood: ouvindo; Ctrl+C para sair");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
