using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using Stubs.OiMenu;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>012 VALRALIN OiMenu (MelreLix): the main window Form1 runs as Program.Main starts it (see Janela), against
    /// MariaDB and the OiMenu stand-in (reached through [OiMenu] link in C:\ElmeVex\config.ini).</summary>
    public class OiMenuTests
    {
        const string Token = "TOKEN-OIMENU-TESTE";

        /// <summary>Form1 started as Program.Main starts it, in an AppDomain of its own: under Mono, WinForms posts every
        /// await continuation to the first UI thread of the domain, so each run gets a fresh domain (and fresh statics).</summary>
        public class Janela : MarshalByRefObject
        {
            /// <summary>
            /// The form belongs to the ui thread and is only touched through Na.
            /// </summary>
            Form form;
            Thread ui;

            public void Iniciar()
            {
                var criado = new ManualResetEvent(false);
                // Form1 is created on the new thread, so its handle and message loop belong to
                // that thread. Shown fires once the window is up, which releases Iniciar.
                ui = new Thread(() => { form = new MelreLix.Form1(); form.Shown += (o, e) => criado.Set(); Application.Run(form); });
                // WinForms needs a single-threaded apartment for its UI thread.
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;   // a window that stays open must not keep the test run alive
                ui.Start();
                if (!criado.WaitOne(30000)) throw new TimeoutException("Form1");
            }

            /// <summary>
            /// Invoke runs the delegate on the UI thread, waits for it, and returns its result.
            /// Actions are written as functions that return 0 so that they fit this one helper.
            /// </summary>
            T Na<T>(Func<T> f) => (T)form.Invoke(f);
            /// <summary>
            /// A missing control gives null, so Texto, Escrever and Clicar on a wrong name fail
            /// with a NullReferenceException.
            /// </summary>
            Control Controle(string nome) => form.Controls.Find(nome, true).FirstOrDefault();
            /// <summary>
            /// The current screen is the first Form embedded in the pConteudo panel, or null before
            /// any is shown.
            /// </summary>
            Form Tela() => Controle("pConteudo").Controls.OfType<Form>().FirstOrDefault();
            public string NomeDaTela() => Na(() => Tela()?.Name);
            public string Texto(string nome) => Na(() => Controle(nome).Text);
            public void Escrever(string nome, string texto) => Na(() => Controle(nome).Text = texto);
            public void Clicar(string nome) => Na(() => { ((Button)Controle(nome)).PerformClick(); return 0; });
            /// <summary>
            /// OnDoubleClick is protected, so it is called by reflection and raises DoubleClick as
            /// a real double click would.
            /// </summary>
            public void DuploClique(string nome) => Na(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Controle(nome), new object[] { EventArgs.Empty }));

            /// <summary>False while the orders screen's timer cycle runs.</summary>
            public bool Ocioso() => Na(() => !(Tela() is MelreLix.FormPedidos p)
                || ((System.Windows.Forms.Timer)typeof(MelreLix.FormPedidos).GetField("timerPedidos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p)).Enabled);

            /// <summary>Stops the clock: its tick calls Application.DoEvents, and under Mono a window closed inside DoEvents leaves
            /// Application.Run running (DoEvents takes the loop's quit message, which .NET posts again). Returns once a call
            /// runs outside a tick's DoEvents, so the next one (a click on Sair) is not handled inside it.</summary>
            public void PararRelogio()
            {
                // Each attempt stops timerHora on the UI thread and reports whether DoEvents is on
                // the stack. If the call ran inside a tick's DoEvents, it waits 100 ms and tries
                // again until a call runs in the plain message loop.
                while (!Na(() => { ((System.Windows.Forms.Timer)typeof(MelreLix.Form1)
                    .GetField("timerHora", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Stop();
                    return !new System.Diagnostics.StackTrace().ToString().Contains("DoEvents"); })) Thread.Sleep(100);
            }

            public bool Fechar()
            {
                // Invoke throws InvalidOperationException once the form's handle is gone, which
                // means the window is already closed; Join then reports whether the thread ended
                // within 20 seconds.
                if (ui.IsAlive) try { PararRelogio(); Na(() => { form.Close(); return 0; }); } catch (InvalidOperationException) { }
                return ui.Join(20000);
            }
        }

        /// <summary>The running program and the OiMenu stand-in it talks to.</summary>
        sealed class Programa : IDisposable
        {
            public readonly ServidorOiMenu OiMenu;
            public readonly Janela Janela;
            readonly AppDomain dominio;
            /// <summary>
            /// This is captured before the constructor changes the directory, and Dispose puts it
            /// back.
            /// </summary>
            readonly string pastaAnterior = Environment.CurrentDirectory;

            public Programa(ServidorOiMenu oimenu, string url, string token)
            {
                OiMenu = oimenu;
                string pasta = Processo.Pasta("oimenu");
                File.WriteAllText(Path.Combine(pasta, @"C:\ElmeVex\config.ini"), "[OiMenu]\r\nlink=" + url.TrimEnd('/') + "\r\n");
                Environment.CurrentDirectory = pasta;
                // A null token leaves oimenuconfig empty, which the first test expects to open the
                // settings screen instead of the orders screen.
                Sql("DELETE FROM oimenuconfig");
                if (token != null) Sql("INSERT INTO oimenuconfig(id,token) VALUES (1,'" + token + "'),(2,'')");
                OiMenu.Iniciar();
                // The new domain copies the current setup information, so it resolves the same
                // assemblies and gets fresh statics.
                dominio = AppDomain.CreateDomain("MelreLix", null, AppDomain.CurrentDomain.SetupInformation);
                // Janela is a MarshalByRefObject, so this is a proxy; each call on it runs inside
                // the new domain.
                Janela = (Janela)dominio.CreateInstanceAndUnwrap(typeof(Janela).Assembly.FullName, typeof(Janela).FullName);
                Janela.Iniciar();
            }

            public string Tela => Janela.NomeDaTela();

            /// <summary>Waits for the condition and for the orders screen's timer cycle to end.</summary>
            public void Esperar(Func<bool> condicao, int segundos = 40)
            {
                var fim = DateTime.Now.AddSeconds(segundos);
                // The wait lasts until both the condition holds and Ocioso is true, so assertions
                // never run in the middle of an orders cycle.
                while (!(condicao() && Janela.Ocioso()))
                {
                    // On timeout the failure message carries the footer label's text.
                    Assert.True(DateTime.Now < fim, "tempo esgotado; rodapé: " + Janela.Texto("lblLogGeral"));
                    Thread.Sleep(300);
                }
            }

            public void Dispose()
            {
                bool fechou = Janela.Fechar();
                OiMenu.Parar();
                Environment.CurrentDirectory = pastaAnterior;
                // Unloading is skipped when the UI thread is still alive, and the domain is then
                // left loaded.
                if (fechou) AppDomain.Unload(dominio);
            }
        }

        static Programa Iniciar(string token, Action<ServidorOiMenu> antes = null)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/";
            l.Stop();
            var oimenu = new ServidorOiMenu(url);
            antes?.Invoke(oimenu);
            return new Programa(oimenu, url, token);
        }

        static DataTable Sql(string sql)
        {
            using (var c = new MySqlConnection("server=127.0.0.1;database=elmevex;user=root;password=x"))
            using (var cmd = new MySqlCommand(sql, c))
            {
                c.Open();
                var dt = new DataTable();
                // Statements without a result set, such as DELETE or INSERT, give an empty table.
                using (var r = cmd.ExecuteReader()) dt.Load(r);
                return dt;
            }
        }

        static bool Chamou(Programa p, string inicio)
        {
            lock (p.OiMenu) return p.OiMenu.Chamadas.Any(c => c.StartsWith(inicio));
        }

        /// <summary>
        /// Deleting before inserting lets the rows be set up again on every run. Product 9103 has
        /// ativo 'N', so it is the one that must not be sent.
        /// </summary>
        static void Produtos() => Sql("DELETE FROM produtos WHERE Codigo IN (9101,9102,9103);"
            + "INSERT INTO produtos (Codigo,descricao,Preco_v,ativo,tempopreparo,monitorado,descricao2) VALUES "
            + "(9101,'X-Burguer OiMenu',12.50,'S',15,1,'X-BURGUER'),(9102,'Pizza Calabresa OiMenu',40.00,'S',30,0,'PIZZA CALABRESA'),"
            + "(9103,'Suco inativo OiMenu',5.00,'N',0,0,'SUCO')");

        [Fact]
        public void SemTokenAbreAjustesESalvarOTokenAbreOsPedidos()
        {
            using (var p = Iniciar(null))
            {
                p.Esperar(() => p.Tela == "FormConfiguracoes");
                p.Janela.Escrever("txtToken", Token);
                p.Janela.Clicar("btnSalvar");
                // Save must write the token to row 1 at once, before any screen change.
                Assert.Equal(Token, Sql("SELECT token FROM oimenuconfig WHERE id=1").Rows[0][0]);

                p.Janela.Clicar("btnPedidos");
                p.Esperar(() => p.Tela == "FormPedidos" && Chamou(p, "GET /api/v2/orders " + Token));
            }
        }

        [Fact]
        public void PedidosSaoConfirmadosEImportadosNaComandaComOPrecoUnitario()
        {
            Produtos();
            Sql("DELETE FROM itemcomanda WHERE Comanda=9151; DELETE FROM comanda WHERE Comanda=9151; DELETE FROM oimenupedidos WHERE comanda='9151'");
            // The sequence is read before the program runs, so the import is expected to use
            // exactly seq + 1.
            int seq = Convert.ToInt32(Sql("SELECT MAX(SeqComanda) FROM sequencias").Rows[0][0]);
            string a = null, b = null;
            using (var p = Iniciar(Token, s =>
            {
                // 2 X-Burguer (25,00 no total) com bacon; depois, na mesma comanda, uma pizza meio a meio (código "0")
                a = s.NovoPedido(JObject.Parse("{table:'',card:'9151',items:[{id:'1',code:'9101',name:'X-Burguer',quantity:'2',"
                    + "price:'12.50',priceFinal:'25.00',notes:['sem cebola'],options:[{code:'x',name:'Bacon',quantity:'1',notes:[]}]}]}"));
                // Code 0 marks a half-and-half item whose options carry the real products: 9102
                // becomes the item and 9101 goes to idmeia.
                b = s.NovoPedido(JObject.Parse("{table:'',card:'9151',items:[{id:'2',code:'0',name:'Pizza meio a meio',quantity:'1',"
                    + "price:'41.90',priceFinal:'41.90',notes:[],options:[{code:'9102',name:'Calabresa',quantity:'1',notes:[]},"
                    + "{code:'9101',name:'Mussarela',quantity:'1',notes:['bem passada']}]}]}"));
            }))
            {
                p.Esperar(() => Sql("SELECT * FROM oimenupedidos WHERE comanda='9151' AND status='importado'").Rows.Count == 2);
                Assert.True(Chamou(p, "PUT /api/v1/order/" + a + "/received " + Token));
                Assert.True(Chamou(p, "PUT /api/v1/order/" + b + "/received " + Token));
            }
            var comanda = Sql("SELECT idPedido, Garcon, Mesa, Status FROM comanda WHERE Comanda=9151");
            Assert.Equal(1, comanda.Rows.Count);
            // Non-string columns are converted to int so that they compare equal to the expected
            // ints. The expected values are the new sequence, waiter OiMenu, table 9151 and status
            // 2.
            Assert.Equal(new object[] { seq + 1, "OiMenu", 9151, 2 }, comanda.Rows[0].ItemArray.Select(v => v is string ? v : (object)Convert.ToInt32(v)));
            Assert.Equal(seq + 1, Convert.ToInt32(Sql("SELECT MAX(SeqComanda) FROM sequencias").Rows[0][0]));
            var itens = Sql("SELECT idProduto, qtde, Valor, Obs, Status, tempoPreparo, idmeia, Descricao2, Lancado FROM itemcomanda WHERE Comanda=9151 ORDER BY oimenuid");
            // Valor is the unit price: 25.00 for quantity 2 gives 12.50. Obs puts each option as
            // /1x Bacon before the item's notes, as /sem cebola.
            Assert.Equal(new object[] { "9101", 2m, 12.50m, "/1x Bacon/sem cebola", "PREPARANDO", "15", "", "X-BURGUER", "OiMenu" }, itens.Rows[0].ItemArray);
            // The half-and-half keeps its full 41.90 as the price of one unit, and only the
            // option's note, bem passada, reaches Obs.
            Assert.Equal(new object[] { "9102", 1m, 41.90m, "/bem passada", "NÃO MONITORADO", "30", "9101", "PIZZA CALABRESA", "OiMenu" }, itens.Rows[1].ItemArray);
        }

        [Fact]
        public void ContaPedidaNaMesaMarcaAComandaEOEventoEConfirmado()
        {
            // Status 2 is the starting state; the check-request event must change it to 3.
            Sql("DELETE FROM comanda WHERE Comanda=9152; INSERT INTO comanda (Comanda, Status) VALUES (9152, 2)");
            string conta = null, garcom = null;
            using (var p = Iniciar(Token, s => { conta = s.NovoEvento("the-check", "", "9152"); garcom = s.NovoEvento("call-waiter", "", "9152"); }))
            {
                p.Esperar(() => Convert.ToInt32(Sql("SELECT Status FROM comanda WHERE Comanda=9152").Rows[0][0]) == 3);
                p.Esperar(() => Chamou(p, "PUT /api/v1/event/" + conta + "/received " + Token));
                // The call-waiter event must not be confirmed.
                Assert.False(Chamou(p, "PUT /api/v1/event/" + garcom + "/"));
            }
        }

        [Fact]
        public void FilaDeEventosFechaMesaPedeContaERemoveMesaQueOOiMenuNaoConhece()
        {
            Sql("DELETE FROM oimenueventos; INSERT INTO oimenueventos (mesa, tipo) VALUES ('9154','CONTA'),('9155','ENCERRAR'),('9999','ENCERRAR')");
            using (var p = Iniciar(Token, s => { s.Mesas["9154"] = "aberta"; s.Mesas["9155"] = "aberta"; }))
            {
                p.Esperar(() => Sql("SELECT * FROM oimenueventos").Rows.Count == 0);
                Assert.Equal("conta", p.OiMenu.Mesas["9154"]);
                Assert.False(p.OiMenu.Mesas.ContainsKey("9155"));
                Assert.True(Chamou(p, "PUT /api/v1/table/9999/close " + Token));
            }
        }

        [Fact]
        public void EnviaOsProdutosAtivosAoOiMenu()
        {
            Produtos();
            using (var p = Iniciar(Token))
            {
                p.Esperar(() => p.Tela == "FormPedidos");
                p.Janela.Clicar("btnEnviarProdutos");
                p.Esperar(() => p.OiMenu.Produtos.ContainsKey("9101"));
                Assert.Equal("X-Burguer OiMenu", (string)p.OiMenu.Produtos["9101"]["name"]);
                Assert.Equal(12.50m, (decimal)p.OiMenu.Produtos["9101"]["price"]);
                Assert.Equal(40m, (decimal)p.OiMenu.Produtos["9102"]["price"]);
                Assert.False(p.OiMenu.Produtos.ContainsKey("9103"));

                // a product without a name: OiMenu refuses the list, and the log says so and no more
                Sql("UPDATE produtos SET descricao = '' WHERE Codigo = 9102");
                // The daily log is named logs_geral_ followed by the day, month and year joined by
                // dashes.
                string log = Path.Combine(Application.StartupPath, "oimenu", $"logs_geral_{DateTime.Now:dd-MM-yyyy}.txt");
                p.Janela.Clicar("btnEnviarProdutos");
                p.Esperar(() => File.ReadAllText(log).Contains("Enviar Produtos: False"));
                // The pause lets any later lines reach the log, and the check covers only the text
                // after the last failure line.
                Thread.Sleep(1000);
                string texto = File.ReadAllText(log);
                Assert.DoesNotContain("Produtos enviados.", texto.Substring(texto.LastIndexOf("Enviar Produtos: False")));
                // The name is restored for the tests that follow.
                Sql("UPDATE produtos SET descricao = 'Pizza Calabresa OiMenu' WHERE Codigo = 9102");
            }
        }

        [Fact]
        public void JanelaMostraRelogioERodapeGravaOLogDoDiaAbreSuporteSobreESai()
        {
            string pasta = Path.Combine(Application.StartupPath, "oimenu"), antigo = Path.Combine(pasta, "logs_geral_01-01-2000.txt");
            Directory.CreateDirectory(pasta);
            File.WriteAllText(antigo, "");
            // Six days old is past the five-day limit, so the start must delete this file.
            File.SetLastWriteTime(antigo, DateTime.Now.AddDays(-6));
            using (var p = Iniciar(Token))
            {
                Assert.False(File.Exists(antigo));   // the start removes logs older than 5 days
                // A clock that equals the current time shows that the timer ticks, and a footer
                // that is no longer MelreLix shows that something was logged to it.
                p.Esperar(() => p.Tela == "FormPedidos" && p.Janela.Texto("lblClock") == DateTime.Now.ToString("HH:mm:ss")
                    && p.Janela.Texto("lblLogGeral") != "MelreLix");
                string log = Path.Combine(pasta, $"logs_geral_{DateTime.Now:dd-MM-yyyy}.txt");
                Assert.Contains("Seja bem vindo ao integrador VALRALIN OiMenu", File.ReadAllText(log));
                p.Janela.DuploClique("lblLogGeral");

                p.Janela.Clicar("btnSuporte");
                Assert.Equal("FormSuporte", p.Tela);
                p.Janela.Clicar("btnSobre");
                Assert.Contains("Versão 1.0.0.0", p.Janela.Texto("lblSobre"));
                // The clock is stopped first so that Sair's close is not handled inside a tick's
                // DoEvents, which would leave Application.Run running.
                p.Janela.PararRelogio();
                p.Janela.Clicar("btnSair");
                // True means the UI thread ended after Sair, so the domain can be unloaded.
                Assert.True(p.Janela.Fechar());
            }
        }
    }
}
