// Stand-in for the UaiRango API that 014 EvvoVik (VALRALIN UaiRango) calls (base URL = uairangoconfig.link).
// It holds stores and orders (loaded from a JSON file or by a test), issues login tokens, links/unlinks stores,
// lists, confirms, concludes ("pronto") and cancels orders, changing them from what it is sent; it records every request.
// Also the older sync API of EvvoVik/Modulos/Pedidos.cs: /api/v1/{loja}/pedidos[/{id}] and /v1/integracao/pedidos_confirmar.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace Stubs.UaiRango
{
    public class ServidorUaiRango
    {
        readonly HttpListener listener = new HttpListener();
        readonly HashSet<string> tokens = new HashSet<string>();
        readonly Dictionary<string, JObject> lojas = new Dictionary<string, JObject>();
        readonly Dictionary<string, JObject> pedidos = new Dictionary<string, JObject>();
        public List<string> Requisicoes { get; } = new List<string>();

        public ServidorUaiRango(string prefixo)
        {
            listener.Prefixes.Add(prefixo);
        }

        /// <summary>Adds the stores ({id_estabelecimento, token}) and orders of a JSON {"lojas":[...],"pedidos":[...]}.</summary>
        public void Carregar(string json)
        {
            var dados = JObject.Parse(json);
            lock (pedidos)
            {
                foreach (JObject loja in dados["lojas"] ?? new JArray())
                    lojas[(string)loja["id_estabelecimento"]] = loja;
                foreach (JObject pedido in dados["pedidos"] ?? new JArray())
                {
                    if (pedido["data"] == null) pedido["data"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    pedidos[(string)pedido["cod_pedido"]] = pedido;
                }
            }
        }

        public JObject Pedido(string cod) { lock (pedidos) return (JObject)pedidos[cod].DeepClone(); }
        public bool Vinculada(string id) { lock (pedidos) return lojas.TryGetValue(id, out var l) && (bool?)l["vinculada"] == true; }

        public void Iniciar()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    try { Atender(ctx); } catch { try { ctx.Response.Close(); } catch { } }
                }
            }) { IsBackground = true }.Start();
        }

        public void Parar() => listener.Close();

        void Atender(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string corpo = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
            string caminho = req.Url.AbsolutePath.TrimEnd('/');
            lock (Requisicoes) Requisicoes.Add(req.HttpMethod + " " + req.Url.PathAndQuery + " " + corpo);
            var form = HttpUtility.ParseQueryString(corpo);
            string[] p = caminho.Split('/');
            int status;
            JToken resposta;
            lock (pedidos)
            {
                string auth = req.Headers["Authorization"] ?? "";
                if (caminho == "/login" && req.HttpMethod == "POST")
                {
                    if ((form["token"] ?? "") == "") (status, resposta) = Erro(401, "Token do sistema inválido.");
                    else
                    {
                        string novo = Guid.NewGuid().ToString("N");
                        tokens.Add(novo);
                        (status, resposta) = (200, new JObject { ["success"] = true, ["type"] = "bearer", ["token"] = novo });
                    }
                }
                else if (!auth.StartsWith("Bearer ") || !tokens.Contains(auth.Substring(7)))
                    (status, resposta) = Erro(401, "Não autorizado.");
                else
                    (status, resposta) = Rota(req.HttpMethod, p, req.QueryString, form, corpo);
            }
            byte[] saida = Encoding.UTF8.GetBytes(resposta.ToString(Newtonsoft.Json.Formatting.None));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(saida, 0, saida.Length);
            ctx.Response.Close();
        }

        (int, JToken) Rota(string metodo, string[] p, System.Collections.Specialized.NameValueCollection query, System.Collections.Specialized.NameValueCollection form, string corpo)
        {
            string rota = metodo + " " + string.Join("/", p.Take(p.Length - 1));
            string id = p[p.Length - 1];
            pedidos.TryGetValue(id, out JObject pedido);
            switch (rota)
            {
                case "POST /auth/estabelecimento/vincular":
                    var loja = lojas.Values.FirstOrDefault(l => (string)l["token"] == id);
                    if (loja == null) return Erro(404, "Token de vínculo inválido.");
                    var r = new JObject { ["id_estabelecimento"] = Convert.ToInt32(loja["id_estabelecimento"]) };
                    r["success"] = (bool?)loja["vinculada"] != true;
                    r["message"] = (bool)r["success"] ? "Estabelecimento vinculado." : "Estabelecimento já vinculado.";
                    loja["vinculada"] = true;
                    return (200, r);
                case "DELETE /auth/estabelecimento/remover":
                    if (!lojas.TryGetValue(id, out loja) || (bool?)loja["vinculada"] != true) return Erro(404, "Estabelecimento não vinculado.");
                    loja["vinculada"] = false;
                    return (200, new JObject { ["success"] = true, ["message"] = "Estabelecimento removido.", ["id_estabelecimento"] = Convert.ToInt32(id) });
                case "GET /auth/pedidos":
                    if (!lojas.TryGetValue(id, out loja) || (bool?)loja["vinculada"] != true) return Erro(403, "Estabelecimento não vinculado.");
                    var lista = pedidos.Values.Where(x => (string)x["id_estabelecimento"] == id && (query["status"] == null || (string)x["status"]["id"] == query["status"]))
                        .OrderByDescending(x => (string)x["data"]).Skip(int.Parse(query["skip"] ?? "0")).Take(int.Parse(query["limit"] ?? "50"));
                    return (200, new JArray(lista));
                case "GET /auth/pedido":
                    return pedido == null ? Erro(404, "Pedido não encontrado.") : (200, pedido);
                case "POST /auth/pedido/confirma":
                    return MudarStatus(pedido, 0, 1, "Confirmado", "Pedido confirmado.", "Este pedido não está pendente.");
                case "POST /auth/pedido/pronto":
                    if (pedido != null && (bool?)pedido["pronto"] == true) return Erro(400, "Este pedido já foi notificado.");
                    var res = MudarStatus(pedido, 1, 1, "Confirmado", "Cliente notificado: pedido pronto.", "Este pedido não está confirmado.");
                    if (res.Item1 == 200) pedido["pronto"] = true;
                    return res;
                case "POST /auth/pedido/cancela":
                    if ((form["motivo"] ?? "").Trim() == "") return Erro(400, "Informe o motivo do cancelamento.");
                    res = MudarStatus(pedido, 0, 2, "Cancelado", "Pedido cancelado.", "Este pedido já foi cancelado.");
                    if (res.Item1 == 200) pedido["motivo_cancelamento"] = form["motivo"];
                    return res;
                case "POST /v1/integracao":
                    return (200, new JObject { ["success"] = true, ["recebido"] = JToken.Parse(corpo) });
            }
            if (p.Length >= 5 && p[1] == "api" && p[2] == "v1" && p[4] == "pedidos")
            {
                var daLoja = pedidos.Values.Where(x => (string)x["id_estabelecimento"] == p[3]).ToList();
                if (p.Length == 5) return (200, new JObject { ["SNC"] = new JArray(daLoja) });
                return daLoja.Contains(pedido) ? (200, pedido) : Erro(404, "Pedido não encontrado.");
            }
            return Erro(404, "Rota não encontrada.");
        }

        static (int, JToken) MudarStatus(JObject pedido, int de, int para, string nome, string ok, string recusa)
        {
            if (pedido == null) return Erro(404, "Pedido não encontrado.");
            if ((int)pedido["status"]["id"] != de) return Erro(400, recusa);
            pedido["status"] = new JObject { ["id"] = para, ["status"] = nome };
            return (200, new JObject { ["success"] = true, ["message"] = ok });
        }

        static (int, JToken) Erro(int status, string mensagem) => (status, new JObject { ["success"] = false, ["message"] = mensagem });

        static void Main(string[] args)
        {
            var servidor = new ServidorUaiRango(args.Length > 0 ? args[0] : "http://127.0.0.1:18014/");
            if (args.Length > 1) servidor.Carregar(File.ReadAllText(args[1]));
            servidor.Iniciar();
            Console.WriteLine("uairango: ouvindo; Ctrl+C para sair");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
