/*
 * Runs the EvviRel order integrator end to end against the database and a local ServidorAiqFome
 * HTTP server, whose JSON state the tests edit directly. The constructor loads that state, keeps
 * its first order as a template and empties the order list, then resets the integration tables and
 * test rows and sets the static Configuracoes flags. A test shapes estado, calls Iniciar to start
 * the server on a free port and point Configuracoes.link at it, then runs the program, calls Acoes
 * or Pedidos, or opens FormPedidos and pumps it with Esperar. It then asserts on database rows and
 * on the same estado objects the server changed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using EvviRel;
using EvviRel.Configuracoes;
using EvviRel.Modulos;
using Newtonsoft.Json.Linq;
using Stubs.AiqFome;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>008 EvviRel (VALRALIN AiqFome) against MariaDB and the AiqFome stand-in (stubs/aiqfome).</summary>
    public class EvviRelAiqFomeTests : IDisposable
    {
        /// <summary>
        /// Stays null until Iniciar runs, so Dispose uses ?. for tests that never start a server,
        /// such as the one that imports directly.
        /// </summary>
        ServidorAiqFome servidor;
        string url;
        /// <summary>
        /// xUnit creates a new instance for each test, so every test reads aiqfome.json afresh. The
        /// same JObject is handed to ServidorAiqFome, so the server's edits, such as is_read, show
        /// up in objects the test still holds.
        /// </summary>
        readonly JObject estado = JObject.Parse(File.ReadAllText(Processo.Exe("aiqfome.json")));
        /// <summary>
        /// The file's first order, used as a template; Pedido deep-clones it so each order a test
        /// adds starts from the same content.
        /// </summary>
        readonly JObject modelo;

        public EvviRelAiqFomeTests()
        {
            // Must be read before the Clear below; after it, index 0 no longer exists and the
            // template would be lost.
            modelo = (JObject)estado["pedidos"][0];
            ((JArray)estado["pedidos"]).Clear();
            // Child rows go before their parents because the subqueries find them through delivery
            // and enderecos. If delivery were emptied first, the idelivery and dpagamentos
            // subqueries would match nothing and those rows would stay. Every test order id starts
            // with 8800, so LIKE '8800%' reaches rows left by earlier runs. Product 80801 is
            // monitored with a preparation time and 80802 is not, which the idelivery assertions
            // show as PREPARANDO and NÃO MONITORADO.
            Sql("DELETE FROM aiqconfig; DELETE FROM aiqtoken; DELETE FROM aiqlojas; DELETE FROM aiqpedidos;" +
                "INSERT INTO aiqconfig VALUES (1,'loja@exemplo.com','senha123');" +
                "DELETE FROM produtos WHERE Codigo IN (80801,80802);" +
                "INSERT INTO produtos (Codigo,tempopreparo,monitorado,descricao2) VALUES (80801,20,1,'Pizza'),(80802,0,0,'Lata');" +
                "DELETE FROM idelivery WHERE idpedido IN (SELECT idPedido FROM delivery WHERE aiqpedido LIKE '8800%');" +
                "DELETE FROM dpagamentos WHERE Pedido IN (SELECT idPedido FROM delivery WHERE aiqpedido LIKE '8800%');" +
                "DELETE FROM delivery WHERE aiqpedido LIKE '8800%';" +
                "DELETE FROM clientes WHERE Codigo IN (SELECT idCliente FROM enderecos WHERE Fone='34999990008');" +
                "DELETE FROM enderecos WHERE Fone='34999990008'");
            // These settings are static and outlive each test, so the constructor resets them;
            // tests that need automatic mode or notifications turn them on afterwards.
            Configuracoes.automatico = "0";
            Configuracoes.notificacao = "0";
            Configuracoes.clienteIdSecret = "cliente:segredo";
        }

        void Iniciar()
        {
            // Port 0 lets the system choose a free port. The listener is stopped straight away so
            // ServidorAiqFome can bind the same port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/";
            l.Stop();
            servidor = new ServidorAiqFome(url, estado);
            servidor.Iniciar();
            // The first test expects auth requests under /api/v1/auth/, which follows from this
            // base path.
            Configuracoes.link = url + "api/v1";
        }

        public void Dispose() => servidor?.Parar();

        /// <summary>
        /// Asserting success makes a failed reset stop the test instead of leaving old rows to
        /// confuse later assertions.
        /// </summary>
        static void Sql(string sql) => Assert.True(Banco.InserirSeguro(new List<Banco.ParameterSQL>(), sql));
        /// <summary>
        /// The ?. gives null when ConsultaSegura returns null, and the tests read null as "no
        /// matching row yet" in both Esperar and Assert.Null.
        /// </summary>
        static string Valor(string sql) => Banco.ConsultaSegura(new List<Banco.ParameterSQL>(), sql)?.Rows[0][0].ToString();

        /// <summary>
        /// Returns the live object placed in estado's order list, so a test can later check fields
        /// the server changed on it. created_at is stamped with the current local time.
        /// </summary>
        JObject Pedido(string id, bool lido = false)
        {
            var p = (JObject)modelo.DeepClone();
            p["id"] = id;
            p["is_read"] = lido;
            p["created_at"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ((JArray)estado["pedidos"]).Add(p);
            return p;
        }

        // o pedido já confirmado, como o integrador o guardou
        void PedidoLido(string id, string concluir) => Banco.InserirSeguro(new List<Banco.ParameterSQL> {
            new Banco.ParameterSQL("order_id", id, System.Data.DbType.String),
            new Banco.ParameterSQL("concluir", concluir, System.Data.DbType.String),
            new Banco.ParameterSQL("completo", new JObject { ["data"] = Pedido(id, true) }.ToString(), System.Data.DbType.String),
        }, "INSERT INTO aiqpedidos (order_id,user_name,order_is_pickup,created_at,store_name,idconfig,status,concluir,completo,store_id) VALUES (?,'Maria Souza',0,NOW(),'Pizzaria Exemplo',1,'lido',?,?,101)");

        // the continuations of the window's async handlers run here, on the test's thread, while Esperar pumps
        // (Mono's WindowsFormsSynchronizationContext posts to the first thread that used it, which may not be this test's)
        sealed class Fila : SynchronizationContext
        {
            /// <summary>
            /// A concurrent queue, because Post can be called from whichever thread finishes an
            /// awaited task.
            /// </summary>
            public readonly ConcurrentQueue<Action> Acoes = new ConcurrentQueue<Action>();
            /// <summary>
            /// Post only queues the callback; it runs when Esperar drains the queue on the test
            /// thread. Send is not overridden and keeps the base behaviour.
            /// </summary>
            public override void Post(SendOrPostCallback d, object estado) => Acoes.Enqueue(() => d(estado));
        }

        /// <summary>
        /// Each round checks the condition first, so a condition that is already true returns at
        /// once. It then throws after the deadline (25 s by default), pumps window messages, runs
        /// every queued continuation, and sleeps 50 ms.
        /// </summary>
        static void Esperar(Func<bool> condicao, int segundos = 25)
        {
            var fim = DateTime.Now.AddSeconds(segundos);
            while (!condicao())
            {
                if (DateTime.Now > fim) throw new TimeoutException("o integrador não chegou ao estado esperado");
                Application.DoEvents();
                while ((SynchronizationContext.Current as Fila)?.Acoes.TryDequeue(out var acao) == true) acao();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Opens FormPedidos with Fila as the test thread's context, so the form's async handlers
        /// only resume while Esperar pumps.
        /// </summary>
        static FormPedidos AbrirPedidos()
        {
            // Program.Iniciar runs on the thread pool, so its continuations do not queue on this
            // thread's context while .Result blocks it. The test expects "normal", meaning the
            // order screen.
            Assert.Equal("normal", Task.Run(() => Program.Iniciar()).Result);
            var form = new FormPedidos();
            // On dispose the form's icons go to Janelas.SoltarIcones and AutoInstall is restored,
            // so later forms get the default context again.
            form.Disposed += delegate { Janelas.SoltarIcones(form); WindowsFormsSynchronizationContext.AutoInstall = true; };
            // The handle is created before Fila is installed, because creating it while
            // AutoInstall is still true would install the WinForms context over Fila.
            form.CreateControl();
            SynchronizationContext.SetSynchronizationContext(new Fila());
            WindowsFormsSynchronizationContext.AutoInstall = false;   // Mono's tray balloon is a form, whose creation would put its context back
            form.Show();
            // Checks that Show did not replace Fila.
            Assert.IsType<Fila>(SynchronizationContext.Current);
            return form;
        }

        /// <summary>
        /// Searches nested controls too; Single throws when the name is missing or appears more
        /// than once.
        /// </summary>
        static T Controle<T>(Form form, string nome) where T : Control => (T)form.Controls.Find(nome, true).Single();

        static void ClicarPedido(Form form, string id)
        {
            var dgv = Controle<DataGridView>(form, "dgvPedidos");
            // Waits until the order's row exists and its completo cell is filled, which the test
            // takes to mean the full order was fetched. Clicking earlier would show an incomplete
            // detail.
            Esperar(() => dgv.Rows.Cast<DataGridViewRow>().Any(r => r.Cells["Pedido"].Value.ToString() == id && r.Cells["completo"].Value.ToString() != ""));
            var linha = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Pedido"].Value.ToString() == id);
            dgv.CurrentCell = linha.Cells["Pedido"];
            // OnCellClick is protected, so reflection raises the grid's CellClick as a user click
            // would, with the row already made current.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dgv, new object[] { new DataGridViewCellEventArgs(0, linha.Index) });
        }

        static string Impresso(DateTime desde, string trecho)
        {
            string texto = null;
            // The lambda assigns the result as it tests it, so the found text is returned without
            // a second lookup; printing gets 30 s rather than Esperar's default 25.
            Esperar(() => (texto = Impressora.Impresso(desde, trecho)) != null, 30);
            return texto;
        }

        [Fact]
        public void InicioRenovaOTokenVencidoCapturaOTokenDaOutraContaEFicaNasLojasFechadas()
        {
            // The server knows two accounts, both stores start CLOSED, and store 202 belongs to
            // the second account. Only 'rf-antigo' maps to an account in the refresh table.
            estado["contas"] = JArray.Parse("[{usuario:'loja@exemplo.com',senha:'senha123'},{usuario:'outra@exemplo.com',senha:'senha2'}]");
            estado["lojas"][0]["status"] = "CLOSED";
            ((JArray)estado["lojas"]).Add(JObject.Parse("{id:202,name:'Lanches Outra',status:'CLOSED',city_name:'Uberaba',uf:'MG',usuario:'outra@exemplo.com'}"));
            estado["refresh"] = JObject.Parse("{'rf-antigo':'loja@exemplo.com'}");
            Iniciar();
            // Account 1 gets a token that expired an hour ago and account 2 gets none, so start-up
            // has to refresh one token and log in with a password for the other.
            Sql("INSERT INTO aiqconfig VALUES (2,'outra@exemplo.com','senha2');" +
                "INSERT INTO aiqtoken (idconfig,access_token,refresh_token,expiraem) VALUES (1,'tk-antigo','rf-antigo',NOW() - INTERVAL 1 HOUR)");
            string config = Processo.Exe("EvviRel.exe.config");
            // The program runs as its own process and reads the link from its own .config file,
            // not from the static Configuracoes, so the file is rewritten to point at this server.
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "key=\"link\" value=\"[^\"]*\"", "key=\"link\" value=\"" + url + "api/v1\""));

            var (_, saida) = Processo.Rodar(Processo.Exe("EvviRel.exe"), "", Processo.Pasta("aiqfome"));

            Assert.Contains("Tela inicial: lojas", saida);
            // Exactly two auth requests, in this order: a refresh for account 1, whose logged body
            // is empty after the trailing space, and a password login for account 2 with @
            // URL-encoded as %40.
            Assert.Equal(new[] { "POST /api/v1/auth/token/refresh ", "POST /api/v1/auth/token username=outra%40exemplo.com&password=senha2" },
                servidor.Requisicoes.Where(r => r.Contains("/auth/")));
            Assert.Equal("loja@exemplo.com", (string)estado["tokens"][Valor("SELECT access_token FROM aiqtoken WHERE idconfig=1 AND expiraem > NOW()")]);
            Assert.Equal("outra@exemplo.com", (string)estado["tokens"][Valor("SELECT access_token FROM aiqtoken WHERE idconfig=2 AND expiraem > NOW()")]);
            // Each store must be saved with the idconfig of the account that owns it: 101 with 1
            // and 202 with 2.
            Assert.Equal("101 CLOSED 1|202 CLOSED 2", Valor("SELECT GROUP_CONCAT(id,' ',status,' ',idconfig ORDER BY id SEPARATOR '|') FROM aiqlojas"));
        }

        [Fact]
        public async Task AbreFechaEPoeEmEsperaALojaEATelaInicialSegueOStatus()
        {
            estado["lojas"][0]["status"] = "CLOSED";
            Iniciar();
            // Store 101 starts CLOSED, so start-up is expected to go to the stores screen.
            Assert.Equal("lojas", await Program.Iniciar());

            await Acoes.AbreLoja("101", 1);
            await Acoes.PegarLojas();
            Assert.Equal("OPEN", Valor("SELECT status FROM aiqlojas WHERE id=101"));
            // Each store action is followed by PegarLojas, so ControleDeAberturaDoSoftware sees
            // the refreshed status: "normal" while open or on standby, "lojas" once closed.
            Assert.Equal("normal", Acoes.ControleDeAberturaDoSoftware());

            await Acoes.StandyByLoja("101", 1);
            await Acoes.PegarLojas();
            Assert.Equal("normal", Acoes.ControleDeAberturaDoSoftware());

            await Acoes.FecharLoja("101", 1);
            await Acoes.PegarLojas();
            Assert.Equal("CLOSED", Valor("SELECT status FROM aiqlojas WHERE id=101"));
            Assert.Equal("lojas", Acoes.ControleDeAberturaDoSoftware());
        }

        [Fact]
        public void PedidoNovoApareceNaTelaEConfirmarImportaParaODeliveryUmaVezSo()
        {
            // Notifications are on so the tray icon checked below should become visible when the
            // new order arrives.
            Configuracoes.notificacao = "1";
            var pedido = Pedido("880001");
            Iniciar();
            using (var form = AbrirPedidos())
            {
                ClicarPedido(form, "880001");
                var icone = (NotifyIcon)typeof(FormPedidos).GetField("notifyIcon1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.True(icone.Visible);
                string detalhe = Controle<TextBox>(form, "txtPedido").Text;
                Assert.Contains("Pedido: 880001", detalhe);
                Assert.Contains("Status: PENDENTE", detalhe);
                Assert.Contains("Cidade: Uberlândia / MG", detalhe);
                Assert.Contains(" > Borda Catupiry R$ 8,00", detalhe);
                Assert.Contains("Total: R$ 66,00", detalhe);

                Controle<Button>(form, "btnConfirmar").PerformClick();
                // The wait stays inside the using so the form keeps being pumped until the import
                // writes a delivery row.
                Esperar(() => Valor("SELECT idPedido FROM delivery WHERE aiqpedido='880001'") != null);
            }
            // pedido is the same object the server holds, so is_read turning true shows the
            // confirmation reached the server.
            Assert.True((bool)pedido["is_read"]);
            Assert.Equal("lido", Valor("SELECT status FROM aiqpedidos WHERE order_id='880001'"));
            string id = Valor("SELECT idPedido FROM delivery WHERE aiqpedido='880001'");
            // CONCAT_WS joins with single spaces and skips NULL columns, so a column that came
            // back NULL would shift the expected text rather than leave a gap.
            Assert.Equal("101 PEDIDO 5.00 100.00 0 ENTREGAR NO ENDERECO Rua das Flores 100 Sem cebola - Pedido: #880001 - Cupom: R$ 5,00 PROMO5",
                Valor("SELECT CONCAT_WS(' ',aiqloja,status,taxentrega,Troco,Pago,TipoEntrega,Endereco,Numero,Observacao) FROM delivery WHERE aiqpedido='880001'"));
            // CONCAT_WS keeps empty strings, so 80802's empty Obs leaves the trailing space before
            // the closing quote.
            Assert.Equal("80801 1 53.00 PREPARANDO Bem assada/Borda Catupiry/MEIA Mussarela|80802 2 6.50 NÃO MONITORADO ",
                Valor("SELECT GROUP_CONCAT(CONCAT_WS(' ',idProduto,qtde,valor,status,Obs) ORDER BY idProduto SEPARATOR '|') FROM idelivery WHERE idpedido=" + id));
            Assert.Equal("991 AIQFOME 5.00", Valor("SELECT CONCAT_WS(' ',idCond,Tipo,Valor) FROM dpagamentos WHERE Pedido=" + id));
            Assert.Equal("Maria Souza", Valor("SELECT Nome FROM clientes c JOIN delivery d ON d.idCliente=c.Codigo WHERE d.aiqpedido='880001'"));

            // A second import of the same order must not add another delivery row; the count stays
            // at 1.
            Pedidos.ImportarPedidosParaElmeVex("101", "880001", new JObject { ["data"] = pedido }.ToString());
            Assert.Equal("1", Valor("SELECT COUNT(*) FROM delivery WHERE aiqpedido='880001'"));
        }

        [Fact]
        public void NoModoAutomaticoOPedidoNovoEConfirmadoEImportadoSemClique()
        {
            Configuracoes.automatico = "1";
            var pedido = Pedido("880002");
            Iniciar();
            using (var form = AbrirPedidos())
                Esperar(() => Valor("SELECT idPedido FROM delivery WHERE aiqpedido='880002'") != null);

            Assert.True((bool)pedido["is_read"]);
            Assert.Equal("lido", Valor("SELECT status FROM aiqpedidos WHERE order_id='880002'"));
        }

        [Fact]
        public void ConcluiPeloBotaoEOsPedidosQueOElmeVexMarcouParaConcluir()
        {
            // 880003 is saved with concluir 1, as if already marked for completion, and 880004
            // with 0. The test clicks only 880004, yet expects both to finish.
            PedidoLido("880003", "1");
            PedidoLido("880004", "0");
            Iniciar();
            using (var form = AbrirPedidos())
            {
                ClicarPedido(form, "880004");
                Assert.True(Controle<Button>(form, "btnConcluir").Enabled);
                Controle<Button>(form, "btnConcluir").PerformClick();
                // GROUP_CONCAT joins each row's status and concluir with its default comma.
                // "pronto0,pronto0" means both orders became pronto and both flags were reset to
                // 0.
                Esperar(() => Valor("SELECT GROUP_CONCAT(status,concluir) FROM aiqpedidos WHERE status='pronto'") == "pronto0,pronto0");
            }
            Assert.True((bool)servidor.Pedido("880003")["is_ready"]);
            Assert.True((bool)servidor.Pedido("880004")["is_ready"]);
        }

        [Fact]
        public void ImprimirMandaOCupomDoPedidoParaAImpressora()
        {
            PedidoLido("880005", "0");
            Iniciar();
            // Starting one second back keeps a print stamped in the same second as the click
            // inside the search window.
            DateTime inicio = DateTime.Now.AddSeconds(-1);
            using (var form = AbrirPedidos())
            {
                ClicarPedido(form, "880005");
                Controle<Button>(form, "btnImprimir").PerformClick();
            }
            string cupom = Impresso(inicio, "#880005 (ENTREGA)");
            Assert.Contains("(CONFIRMADO)", cupom);
            Assert.Contains("CLIENTE: Maria Souza", cupom);
            Assert.Contains(" > Borda Catupiry R$ 8,00", cupom);
            Assert.Contains("Sub-total do item R$ 13,00", cupom);
            Assert.Contains("Total: R$ 66,00", cupom);
            Assert.Contains("VALRALIN AiqFome 1.0.0", cupom);
        }

        [Fact]
        public void ProdutoSemCadastroNoElmeVexDesfazOPedidoEImprimeOMotivo()
        {
            var pedido = Pedido("880006");
            // The second item gets sku 80899, a code the constructor never inserts into produtos.
            // No server is started, so the import is called directly.
            pedido["items"][1]["sku"] = "80899";
            DateTime inicio = DateTime.Now.AddSeconds(-1);

            Pedidos.ImportarPedidosParaElmeVex("101", "880006", new JObject { ["data"] = pedido }.ToString());

            string cupom = Impresso(inicio, "#880006 (ENTREGA)");
            Assert.Contains("Alguns produtos não estão integrados.", cupom);
            // Searches only from "Itens:" on, so the unintegrated item must appear in the item
            // list, not just elsewhere on the receipt.
            Assert.Contains("Refrigerante Lata", cupom.Substring(cupom.IndexOf("Itens:")));
            Assert.Null(Valor("SELECT idPedido FROM delivery WHERE aiqpedido='880006'"));
            // Checks that no item row is left under the highest seqdelivery value, so items
            // written before the failure were removed too.
            Assert.Null(Valor("SELECT idpedido FROM idelivery WHERE idpedido=(SELECT MAX(seqdelivery) FROM sequencias)"));
        }
    }
}
