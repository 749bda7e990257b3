// Stand-in for the OiMenu API (table and comanda ordering) that 012 VALRALIN OiMenu (MelreLix) calls with its Bearer token:
// GET /api/v2/orders, PUT /api/v1/order/{id}/received, GET /api/v1/events, PUT /api/v1/event/{id}/received,
// PUT /api/v1/table/{code}/close, PUT /api/v1/table/{code}/requestbill, POST /api/v1/products.
// It holds the orders and events the customers place (POST /api/v2/orders and POST /api/v1/events stand in for the
// customers' OiMenu app, or NovoPedido/NovoEvento from a test), the open tables, and the catalogue it is sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.OiMenu
{
    public class ServidorOiMenu
    {
        readonly HttpListener listener = new HttpListener();
        readonly List<JObject> pedidos = new List<JObject>(), eventos = new List<JObject>();
        readonly HashSet<string> recebidos = new HashSet<string>();
        long proximoId = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();   // ids unique across restarts, as OiMenu's are
        /// <summary>Every call: "METHOD path token body".</summary>
        public List<string> Chamadas { get; } = new List<string>();
        /// <summary>Open tables and cards by code: "aberta", or "conta" once the bill was asked for.</summary>
        public Dictionary<string, string> Mesas { get; } = new Dictionary<string, string>();
        /// <summary>The catalogue by code, as the integrator sent it.</summary>
        public Dictionary<string, JObject> Produtos { get; } = new Dictionary<string, JObject>();

        public ServidorOiMenu(string prefixo) { listener.Prefixes.Add(prefixo); }

        public void Iniciar()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    lock (this) Atender(ctx);
                }
            }) { IsBackground = true }.Start();
        }

        public void Parar() => listener.Close();

        /// <summary>A customer orders at a table or card: the order is kept until the integrator confirms it.</summary>
        public string NovoPedido(JObject pedido)
        {
            lock (this)
            {
                string id = (string)pedido["id"] ?? (proximoId++).ToString();
                pedido["id"] = id;
                pedido["date"] = pedido["date"] ?? DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
                pedidos.Add(pedido);
                foreach (string codigo in new[] { (string)pedido["table"], (string)pedido["card"] })
                    if (!string.IsNullOrEmpty(codigo) && !Mesas.ContainsKey(codigo)) Mesas[codigo] = "aberta";
                return id;
            }
        }

        /// <summary>A customer acts at the table (type "the-check" asks for the bill, "call-waiter" calls the waiter).</summary>
        public string NovoEvento(string tipo, string mesa, string comanda)
        {
            lock (this)
            {
                string id = (proximoId++).ToString();
                eventos.Add(new JObject
                {
                    ["id"] = id, ["date"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"), ["type"] = tipo,
                    ["data"] = new JObject { ["table"] = mesa ?? "", ["card"] = comanda ?? "", ["waiter"] = "", ["document"] = "", ["split_with"] = "", ["options"] = new JArray() }
                });
                if (tipo == "the-check") foreach (string c in new[] { mesa, comanda }) if (Mesas.ContainsKey(c ?? "")) Mesas[c] = "conta";
                return id;
            }
        }

        void Atender(HttpListenerContext ctx)
        {
            string corpo = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string metodo = ctx.Request.HttpMethod, caminho = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            string token = (ctx.Request.Headers["Authorization"] ?? "").Replace("Bearer", "").Trim();
            Chamadas.Add(metodo + " " + caminho + " " + token + " " + corpo);
            Console.WriteLine(metodo + " " + caminho + " " + corpo);
            string[] p = caminho.Split('/');   // "", "api", "v1", recurso, código, ação
            int status = 200;
            JObject resposta;
            try
            {
                if (metodo == "POST" && caminho == "/api/v2/orders")
                    resposta = Ok(new JArray(NovoPedido(JObject.Parse(corpo))));
                else if (metodo == "POST" && caminho == "/api/v1/events")
                {
                    var ev = JObject.Parse(corpo);
                    resposta = Ok(new JArray(NovoEvento((string)ev["type"], (string)ev["data"]?["table"], (string)ev["data"]?["card"])));
                }
                else if (token == "") { status = 401; resposta = Erro("Token de acesso inválido"); }
                else if (metodo == "GET" && caminho == "/api/v2/orders") resposta = Lista(pedidos);
                else if (metodo == "GET" && caminho == "/api/v1/events") resposta = Lista(eventos);
                else if (metodo == "PUT" && p.Length == 6 && (p[3] == "order" || p[3] == "event") && p[5] == "received")
                {
                    if ((p[3] == "order" ? pedidos : eventos).Any(x => (string)x["id"] == p[4])) { recebidos.Add(p[4]); resposta = Ok(new JArray(p[4])); }
                    else { status = 404; resposta = Erro((p[3] == "order" ? "Pedido" : "Evento") + " não encontrado: " + p[4]); }
                }
                else if (metodo == "PUT" && p.Length == 6 && p[3] == "table" && (p[5] == "close" || p[5] == "requestbill"))
                {
                    string codigo = Uri.UnescapeDataString(p[4]);
                    if (!Mesas.ContainsKey(codigo)) resposta = Erro("Não foi possível localizar a mesa para o código: " + codigo);
                    else
                    {
                        if (p[5] == "close") Mesas.Remove(codigo); else Mesas[codigo] = "conta";
                        resposta = new JObject { ["success"] = true, ["data"] = new JObject { ["message"] = codigo } };
                    }
                }
                else if (metodo == "POST" && caminho == "/api/v1/products")
                {
                    var faltas = new JObject();
                    var lista = JArray.Parse(corpo);
                    foreach (JObject prod in lista)
                        foreach (string campo in new[] { "code", "name", "price" })
                            if (string.IsNullOrEmpty((string)prod[campo])) faltas[campo] = "\"" + campo + "\" is required";
                    if (faltas.Count > 0) { status = 400; resposta = Erro(faltas.ToString(Formatting.None)); }
                    else
                    {
                        foreach (JObject prod in lista) Produtos[(string)prod["code"]] = prod;
                        resposta = Ok(new JArray(lista.Select(x => (string)x["code"])));
                    }
                }
                else { status = 404; resposta = Erro("Rota não encontrada: " + metodo + " " + caminho); }
            }
            catch (JsonException e) { status = 400; resposta = Erro(e.Message); }
            byte[] saida = Encoding.UTF8.GetBytes(resposta.ToString(Formatting.None));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(saida, 0, saida.Length);
            ctx.Response.Close();
        }

        JObject Lista(List<JObject> itens)
        {
            var pendentes = new JArray(itens.Where(x => !recebidos.Contains((string)x["id"])));
            return new JObject { ["success"] = true, ["data"] = pendentes, ["count"] = pendentes.Count };
        }

        static JObject Ok(JArray dados) => new JObject { ["success"] = true, ["data"] = dados };
        static JObject Erro(string mensagem) => new JObject { ["success"] = false, ["message"] = mensagem };

        static void Main(string[] args)
        {
            var servidor = new ServidorOiMenu(args.Length > 0 ? args[0] : "http://127.0.0.1:18012/");
            servidor.Iniciar();
            Console.WriteLine("oimenu: ouvindo; Ctrl+C para sair");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
