// Stand-in for the iFood Merchant API v1.0 (https://merchant-api.ifood.com.br) that 011 PelriRa/QuameVel calls.
// It holds the stores linked through user codes, their tokens, orders, order events, interruptions, and answers from that state:
// user code -> authorization code (the partner portal's step: Autorizar or GET on verificationUrlComplete) -> tokens;
// orders placed (NovoPedido or POST /teste/merchants/{id}/orders) give events, acknowledged events are not polled again,
// confirm/dispatch/readyToPickup/requestCancellation change the order and add an event, interruptions pause the store,
// the store status comes from its last polling and its interruptions, the financial sales from its orders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.IFoodMerchant
{
    /// <summary>
    /// Takes requests on a background thread that loops on the HttpListener, hands each one to a
    /// thread-pool worker, and handles it under a single lock, so the shared store, token and order
    /// state changes one request at a time. The user-code, token, portal and test-order routes need
    /// no credentials. Every other route needs an unexpired bearer access token, gets 401 without
    /// one, and is limited to the one store that token was issued for. Replies are serialized with
    /// Json.NET, and a body that fails JSON parsing gets 400.
    /// </summary>
    public class ServidorIFoodMerchant
    {
        class Evento { public string Id, Code, FullCode, OrderId, Loja; public DateTime CreatedAt; }
        class Autorizacao { public string UserCode, Verifier, Codigo, Loja; }

        static readonly Dictionary<string, string> Codigos = new Dictionary<string, string>
        {
            ["PLACED"] = "PLC", ["CONFIRMED"] = "CFM", ["DISPATCHED"] = "DSP", ["READY_TO_PICKUP"] = "RTP", ["CANCELLED"] = "CAN"
        };

        readonly HttpListener listener = new HttpListener();
        readonly string url;
        readonly object trava = new object();
        readonly List<Autorizacao> autorizacoes = new List<Autorizacao>();
        readonly Dictionary<string, (string loja, DateTime expira)> tokens = new Dictionary<string, (string, DateTime)>();
        readonly Dictionary<string, string> refreshTokens = new Dictionary<string, string>();
        readonly Dictionary<string, DateTime> ultimoPolling = new Dictionary<string, DateTime>();
        readonly List<Evento> eventos = new List<Evento>();

        /// <summary>Every request received: "METHOD path?query body".</summary>
        public List<string> Recebidos { get; } = new List<string>();
        /// <summary>Orders by id (the JSON the API serves), their status in "status".</summary>
        public Dictionary<string, JObject> Pedidos { get; } = new Dictionary<string, JObject>();
        /// <summary>Open interruptions by id: merchant, description, start and end.</summary>
        public Dictionary<string, JObject> Interrupcoes { get; } = new Dictionary<string, JObject>();
        public int ValidadeToken { get; set; } = 21600;

        public ServidorIFoodMerchant(string prefixo)
        {
            url = prefixo.TrimEnd('/');
            listener.Prefixes.Add(url + "/");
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
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try { Atender(ctx); }
                        catch (Exception e) when (e is ObjectDisposedException || e is HttpListenerException) { } // stopped meanwhile
                    });
                }
            }) { IsBackground = true }.Start();
        }

        public void Parar() => listener.Close();

        /// <summary>The partner portal: the store owner enters the user code and authorizes the app for a store; gives the authorization code.</summary>
        public string Autorizar(string userCode, string merchantId)
        {
            lock (trava)
            {
                var a = autorizacoes.FirstOrDefault(x => x.UserCode == userCode);
                if (a == null) return null;
                a.Loja = merchantId;
                return a.Codigo = a.Codigo ?? Guid.NewGuid().ToString().ToUpper();
            }
        }

        /// <summary>A customer places an order at a store: it is kept and a PLACED event waits for the store's polling.</summary>
        public string NovoPedido(string merchantId, JObject pedido)
        {
            lock (trava)
            {
                string id = (string)pedido["id"] ?? Guid.NewGuid().ToString();
                pedido["id"] = id;
                pedido["merchant"] = new JObject { ["id"] = merchantId, ["name"] = pedido["merchant"]?["name"] ?? merchantId };
                pedido["createdAt"] = pedido["createdAt"] ?? DateTime.UtcNow;
                Pedidos[id] = pedido;
                MudarStatus(pedido, "PLACED");
                return id;
            }
        }

        void MudarStatus(JObject pedido, string status)
        {
            if ((string)pedido["status"] == status) return;
            pedido["status"] = status;
            eventos.Add(new Evento
            {
                Id = Guid.NewGuid().ToString(), Code = Codigos[status], FullCode = status, OrderId = (string)pedido["id"],
                Loja = (string)pedido["merchant"]["id"], CreatedAt = DateTime.UtcNow
            });
        }

        void Atender(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string corpo = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
            string caminho = req.Url.AbsolutePath.TrimEnd('/');
            lock (Recebidos) Recebidos.Add(req.HttpMethod + " " + req.Url.PathAndQuery + " " + corpo);
            int status = 200;
            object resposta = null;
            try
            {
                lock (trava)
                {
                    string[] p = caminho.Trim('/').Split('/');
                    if (req.HttpMethod == "POST" && caminho == "/authentication/v1.0/oauth/userCode")
                        resposta = NovoUserCode();
                    else if (req.HttpMethod == "POST" && caminho == "/authentication/v1.0/oauth/token")
                        (status, resposta) = Token(Formulario(corpo));
                    else if (req.HttpMethod == "GET" && caminho == "/portal")
                        (status, resposta) = Portal(req.QueryString["userCode"], req.QueryString["merchantId"]);
                    else if (req.HttpMethod == "POST" && p.Length == 4 && p[0] == "teste")
                        resposta = new { id = NovoPedido(p[2], JObject.Parse(corpo)) };
                    else
                    {
                        string auth = req.Headers["Authorization"] ?? "";
                        string token = auth.StartsWith("bearer ", StringComparison.OrdinalIgnoreCase) ? auth.Substring(7) : "";
                        if (!tokens.TryGetValue(token, out var dono) || dono.expira < DateTime.Now)
                            status = 401;
                        else
                            (status, resposta) = Api(req.HttpMethod, caminho, p, req, corpo, dono.loja);
                    }
                }
            }
            catch (JsonException) { status = 400; }
            Responder(ctx, status, resposta);
        }

        (int, object) Api(string metodo, string caminho, string[] p, HttpListenerRequest req, string corpo, string loja)
        {
            if (metodo == "GET" && caminho == "/order/v1.0/events:polling")
            {
                ultimoPolling[loja] = DateTime.Now;
                var lista = eventos.Where(e => e.Loja == loja).Select(e => new { id = e.Id, code = e.Code, fullCode = e.FullCode, orderId = e.OrderId, createdAt = e.CreatedAt }).ToList();
                return lista.Count == 0 ? (204, null) : (200, lista);
            }
            if (metodo == "POST" && caminho == "/order/v1.0/events/acknowledgment")
            {
                var ids = JArray.Parse(corpo).Select(e => (string)((JObject)e).GetValue("id", StringComparison.OrdinalIgnoreCase)).ToList();
                eventos.RemoveAll(e => e.Loja == loja && ids.Contains(e.Id));
                return (202, null);
            }
            if (p.Length >= 4 && p[0] == "order" && p[2] == "orders")
            {
                if (!Pedidos.TryGetValue(p[3], out JObject pedido) || (string)pedido["merchant"]["id"] != loja) return (404, null);
                if (metodo == "GET" && p.Length == 4) return (200, pedido);
                string atual = (string)pedido["status"], novo = null;
                if (metodo == "POST" && p.Length == 5)
                {
                    if (atual == "CANCELLED") return (400, new { message = "Pedido cancelado" });
                    switch (p[4])
                    {
                        case "confirm": novo = "CONFIRMED"; break;
                        case "dispatch": novo = "DISPATCHED"; break;
                        case "readyToPickup": novo = "READY_TO_PICKUP"; break;
                        case "requestCancellation":
                            pedido["cancellation"] = JObject.Parse(corpo);
                            novo = "CANCELLED";
                            break;
                    }
                }
                if (novo == null) return (404, null);
                MudarStatus(pedido, novo);
                return (202, null);
            }
            if (p.Length >= 4 && p[0] == "merchant" && p[2] == "merchants" && p[3] == loja)
            {
                if (metodo == "GET" && p.Length == 6 && p[4] == "status") return (200, new[] { Status(loja, p[5]) });
                if (metodo == "POST" && p.Length == 5 && p[4] == "interruptions")
                {
                    var i = JObject.Parse(corpo);
                    i["id"] = Guid.NewGuid().ToString();
                    i["merchantId"] = loja;
                    Interrupcoes[(string)i["id"]] = i;
                    return (201, i);
                }
                if (metodo == "DELETE" && p.Length == 6 && p[4] == "interruptions")
                    return Interrupcoes.Remove(p[5]) ? (204, null) : (404, (object)null);
            }
            if (metodo == "GET" && p.Length == 5 && p[0] == "financial" && p[3] == loja && p[4] == "sales")
                return (200, Vendas(loja, req.QueryString["beginOrderDate"], req.QueryString["endOrderDate"]));
            return (404, null);
        }

        object NovoUserCode()
        {
            var a = new Autorizacao { UserCode = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), Verifier = Guid.NewGuid().ToString("N") };
            autorizacoes.Add(a);
            return new
            {
                userCode = a.UserCode, authorizationCodeVerifier = a.Verifier, expiresIn = 600,
                verificationUrl = url + "/portal", verificationUrlComplete = url + "/portal?userCode=" + a.UserCode
            };
        }

        (int, object) Portal(string userCode, string merchantId)
        {
            if (string.IsNullOrEmpty(merchantId)) return (400, new { message = "Informe merchantId" });
            string codigo = Autorizar(userCode, merchantId);
            return codigo == null ? (404, null) : (200, new { authorizationCode = codigo });
        }

        (int, object) Token(Dictionary<string, string> f)
        {
            string loja = null;
            f.TryGetValue("grantType", out string tipo);
            if (tipo == "authorization_code")
                loja = autorizacoes.FirstOrDefault(a => a.Codigo != null && a.Codigo == f["authorizationCode"] && a.Verifier == f["authorizationCodeVerifier"])?.Loja;
            else if (tipo == "refresh_token" && refreshTokens.TryGetValue(f["refreshToken"], out loja))
                refreshTokens.Remove(f["refreshToken"]);
            if (loja == null) return (401, new { error = new { code = "Unauthorized", message = "invalid grant" } });
            string acesso = Guid.NewGuid().ToString("N"), refresh = Guid.NewGuid().ToString("N");
            tokens[acesso] = (loja, DateTime.Now.AddSeconds(ValidadeToken));
            refreshTokens[refresh] = loja;
            return (200, new { accessToken = acesso, refreshToken = refresh, type = "bearer", expiresIn = ValidadeToken });
        }

        object Status(string loja, string operacao)
        {
            var pausa = Interrupcoes.Values.FirstOrDefault(i => (string)i["merchantId"] == loja && ((DateTime)i["start"]).ToLocalTime() <= DateTime.Now && DateTime.Now < ((DateTime)i["end"]).ToLocalTime());
            bool conectada = ultimoPolling.TryGetValue(loja, out DateTime ultimo) && (DateTime.Now - ultimo).TotalMinutes < 2;
            var validacoes = new List<object>
            {
                new { id = "is-connected", code = conectada ? "connected" : "disconnected", state = conectada ? "OK" : "CLOSED" }
            };
            if (pausa != null) validacoes.Add(new { id = "unavailabilities", code = "active.interruption", state = "CLOSED", message = new { description = (string)pausa["description"] } });
            string estado = pausa == null && conectada ? "OK" : "CLOSED";
            return new
            {
                operation = operacao, salesChannel = "IFOOD", available = estado == "OK", state = estado, validations = validacoes,
                message = new { title = estado == "OK" ? "Loja aberta" : "Loja fechada", description = pausa != null ? (string)pausa["description"] : conectada ? "" : "Loja desconectada" }
            };
        }

        object Vendas(string loja, string inicio, string fim)
        {
            DateTime de = inicio == null ? DateTime.MinValue : DateTime.Parse(inicio), ate = fim == null ? DateTime.MaxValue : DateTime.Parse(fim);
            return Pedidos.Values.Where(p => (string)p["merchant"]["id"] == loja && ((DateTime)p["createdAt"]).Date >= de && ((DateTime)p["createdAt"]).Date <= ate)
                .Select(p => new
                {
                    orderId = (string)p["id"], orderStatus = (string)p["status"], orderDateTime = (DateTime)p["createdAt"],
                    payment = new { method = (string)p["payments"]?["methods"]?[0]?["method"], type = (string)p["payments"]?["methods"]?[0]?["type"] },
                    billing = new
                    {
                        gmv = (decimal?)p["total"]?["orderAmount"] ?? 0, totalBag = (decimal?)p["total"]?["subTotal"] ?? 0,
                        deliveryFee = (decimal?)p["total"]?["deliveryFee"] ?? 0,
                        benefitIfood = Patrocinio(p, true), benefitMerchant = Patrocinio(p, false)
                    },
                    transfer = new { expectedTransferDate = ((DateTime)p["createdAt"]).Date.AddDays(30) }
                }).ToList();
        }

        static decimal Patrocinio(JObject pedido, bool ifood) =>
            (pedido["benefits"] as JArray ?? new JArray()).SelectMany(b => b["sponsorshipValues"] ?? new JArray())
                .Where(s => ((string)s["name"] == "IFOOD") == ifood).Sum(s => (decimal?)s["value"] ?? 0);

        static Dictionary<string, string> Formulario(string corpo) =>
            corpo.Split('&').Where(s => s.Contains("=")).Select(s => s.Split(new[] { '=' }, 2))
                .ToDictionary(s => WebUtility.UrlDecode(s[0]), s => WebUtility.UrlDecode(s[1]));

        static void Responder(HttpListenerContext ctx, int status, object resposta)
        {
            ctx.Response.StatusCode = status;
            if (resposta != null)
            {
                byte[] saida = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(resposta));
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(saida, 0, saida.Length);
            }
            ctx.Response.Close();
        }

        static void Main(string[] args)
        {
            var servidor = new ServidorIFoodMerchant(args.Length > 0 ? args[0] : "http://127.0.0.1:18011/");
            servidor.Iniciar();
            Console.WriteLine("ifoodmerchant: ouvindo; Ctrl+C para sair");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
