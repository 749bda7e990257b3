// Stand-in for the AiqFome integrator API that 008 EvviRel (VALRALIN AiqFome) calls at its setting `link`:
// POST auth/token and auth/token/refresh, GET store, POST store/open|close|stand-by, GET orders/unread, GET orders/{id},
// POST orders/mark-as-read and orders/mark-as-ready. It holds its state as JSON (contas, lojas, pedidos, tokens, refresh),
// records every request, and answers from and into that state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.AiqFome
{
    public class ServidorAiqFome
    {
        readonly HttpListener listener = new HttpListener();
        public JObject Estado { get; }
        public List<string> Requisicoes { get; } = new List<string>();

        public ServidorAiqFome(string prefixo, JObject estado)
        {
            listener.Prefixes.Add(prefixo);
            Estado = estado;
            foreach (var chave in new[] { "contas", "lojas", "pedidos" }) if (Estado[chave] == null) Estado[chave] = new JArray();
            foreach (var chave in new[] { "tokens", "refresh" }) if (Estado[chave] == null) Estado[chave] = new JObject();
            foreach (JObject p in Estado["pedidos"]) if (p["created_at"] == null) p["created_at"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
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

        public JObject Pedido(string id) => Estado["pedidos"].Cast<JObject>().FirstOrDefault(p => (string)p["id"] == id);

        void Atender(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string corpo = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
            string caminho = req.Url.AbsolutePath;
            lock (Requisicoes) Requisicoes.Add(req.HttpMethod + " " + caminho + " " + corpo);
            Console.WriteLine(req.HttpMethod + " " + caminho + " " + corpo);
            var form = corpo.Split('&').Select(c => c.Split('=')).Where(c => c.Length == 2)
                .ToDictionary(c => WebUtility.UrlDecode(c[0]), c => WebUtility.UrlDecode(c[1]));
            int status = 200;
            JObject resposta;
            lock (Estado)
            {
                try { resposta = new JObject { ["success"] = true, ["data"] = Responder(req, caminho, form) }; }
                catch (Exception e)
                {
                    status = e is UnauthorizedAccessException ? 401 : 404;
                    resposta = new JObject { ["success"] = false, ["data"] = new JObject { ["message"] = e.Message } };
                }
            }
            byte[] saida = Encoding.UTF8.GetBytes(resposta.ToString(Formatting.None));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(saida, 0, saida.Length);
            ctx.Response.Close();
        }

        JToken Responder(HttpListenerRequest req, string caminho, Dictionary<string, string> form)
        {
            if (caminho.EndsWith("/auth/token"))
            {
                if (req.Headers["Authorization"]?.StartsWith("Basic ") != true) throw new UnauthorizedAccessException("cliente não informado");
                var conta = Estado["contas"].FirstOrDefault(c => (string)c["usuario"] == Valor(form, "username") && (string)c["senha"] == Valor(form, "password"));
                if (conta == null) throw new UnauthorizedAccessException("usuário ou senha inválidos");
                return Emitir((string)conta["usuario"]);
            }
            if (caminho.EndsWith("/auth/token/refresh"))
            {
                string usuarioRefresh = (string)Estado["refresh"][req.Headers["RefreshToken"] ?? ""];
                if (usuarioRefresh == null) throw new UnauthorizedAccessException("refresh token inválido");
                ((JObject)Estado["refresh"]).Remove(req.Headers["RefreshToken"]);
                return Emitir(usuarioRefresh);
            }
            string usuario = (string)Estado["tokens"][(req.Headers["Authorization"] ?? "").Replace("Bearer ", "")];
            if (usuario == null) throw new UnauthorizedAccessException("token inválido");
            var lojas = Estado["lojas"].Where(l => (string)l["usuario"] == usuario).ToList();
            if (caminho.EndsWith("/store"))
                return new JArray(lojas.Select(l => new JObject { ["id"] = l["id"], ["name"] = l["name"], ["status"] = l["status"], ["city_name"] = l["city_name"], ["uf"] = l["uf"] }));
            if (caminho.Contains("/store/"))
            {
                var loja = lojas.First(l => (string)l["id"] == Valor(form, "store_id"));
                loja["status"] = caminho.EndsWith("/open") ? "OPEN" : caminho.EndsWith("/close") ? "CLOSED" : "STANDBY";
                return new JObject { ["store_id"] = loja["id"], ["status"] = loja["status"] };
            }
            var pedidos = Estado["pedidos"].Cast<JObject>().Where(p => lojas.Any(l => (string)l["id"] == (string)p["store"]["id"])).ToList();
            if (caminho.EndsWith("/orders/unread"))
                return new JArray(pedidos.Where(p => !(bool)p["is_read"] && !(bool)p["is_cancelled"]).Select(p => new JObject
                {
                    ["order_id"] = p["id"], ["user_name"] = p["user"]["name"], ["order_is_pickup"] = (bool)p["is_pickup"] ? 1 : 0,
                    ["created_at"] = p["created_at"], ["store_name"] = lojas.First(l => (string)l["id"] == (string)p["store"]["id"])["name"]
                }));
            if (req.HttpMethod == "POST")
            {
                var pedido = pedidos.First(p => (string)p["id"] == Valor(form, "order_id"));
                pedido[caminho.EndsWith("/mark-as-read") ? "is_read" : "is_ready"] = true;
                return new JObject { ["order_id"] = pedido["id"] };
            }
            return pedidos.First(p => caminho.EndsWith("/orders/" + (string)p["id"]));
        }

        static string Valor(Dictionary<string, string> form, string nome) => form.TryGetValue(nome, out var v) ? v : null;

        JObject Emitir(string usuario)
        {
            string token = "tk-" + Guid.NewGuid().ToString("N"), refresh = "rf-" + Guid.NewGuid().ToString("N");
            Estado["tokens"][token] = usuario;
            Estado["refresh"][refresh] = usuario;
            return new JObject
            {
                ["access_token"] = token, ["refresh_token"] = refresh, ["token_type"] = "Bearer", ["user_token"] = usuario,
                ["expires_in"] = 3600, ["refresh_expires_in"] = 86400
            };
        }

        static void Main(string[] args)
        {
            string arquivo = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "aiqfome.json");
            var servidor = new ServidorAiqFome(args.Length > 0 ? args[0] : "http://127.0.0.1:18008/", JObject.Parse(File.ReadAllText(arquivo)));
            servidor.Iniciar();
            Console.WriteLine("aiqfome: ouvindo; Ctrl+C para sair");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
