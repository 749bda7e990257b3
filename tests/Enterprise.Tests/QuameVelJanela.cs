using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using PelriRa.Views;
using Stubs.IFoodMerchant;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// 011 PelriRa/QuameVel: the window MainForm run as a user runs it, against MariaDB and the iFood Merchant API stand-in.
    /// The program takes its folder (and ..\config.ini, ..\versao.txt beside it) from Application.StartupPath, which Mono takes
    /// from the process's exe: so each test runs again in a child test runner copied into a fresh install folder
    /// (sistema/QuameVel), where the program starts from its own settings, with its own terminal and its own stand-in.
    /// </summary>
    public abstract class QuameVelJanela : IDisposable
    {
        protected const string Loja = "merchant-011";
        /// <summary>
        /// This is true only when the exe's folder is named QuameVel, that is, in the child runner
        /// that Rodar sets up.
        /// </summary>
        protected static readonly bool NoFilho = Path.GetFileName(Application.StartupPath) == "QuameVel";
        protected static string Sistema => Directory.GetParent(Application.StartupPath).FullName;
        /// <summary>
        /// Every row a test writes carries this terminal, so tests sharing the database don't mix,
        /// and Dispose deletes by it.
        /// </summary>
        protected readonly string Terminal = "T11-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        protected ServidorIFoodMerchant Servidor;
        protected string Url, AuthCode;
        protected MainForm Janela;
        Thread ui;

        /// <summary>Outside the child: runs the calling test in a child runner inside a new install folder. Inside: runs it.</summary>
        protected void Rodar(Action teste, [CallerMemberName] string nome = null)
        {
            if (NoFilho)
            {
                teste();
                return;
            }
            string pasta = Processo.Pasta("quamevel"), instalacao = Path.Combine(pasta, "sistema", "QuameVel");
            Directory.CreateDirectory(instalacao);
            foreach (string f in Directory.GetFiles(Path.GetDirectoryName(Environment.GetCommandLineArgs()[0])))
                File.Copy(f, Path.Combine(instalacao, Path.GetFileName(f)));
            // Only the calling method runs. -noshadow runs the copied assembly in place, so
            // StartupPath is the install folder. The limit is 300 s.
            var (codigo, saida) = Processo.Rodar(Path.Combine(instalacao, "xunit.console.exe"),
                $"\"{GetType().Assembly.Location}\" -noshadow -method \"{GetType().FullName}.{nome}\"", pasta, 300);
            // The test passes only if exactly one test ran without errors; the child's output
            // becomes the failure message.
            Assert.True(codigo == 0 && saida.Contains("Total: 1, Errors: 0, Failed: 0"), saida);
        }

        public void Dispose()
        {
            // The window and the rows exist only in the child, so the parent has nothing to clean
            // up.
            if (!NoFilho) return;
            if (Janela != null)
            {
                try
                {
                    // Closing asks for confirmation, which Responder answers. Responder's
                    // TimeoutException is swallowed when no such dialog appears within its 30 s.
                    Janela.BeginInvoke(new MethodInvoker(Janela.Close));
                    Responder("Tem certeza que deseja fechar?");
                    ui.Join(10000);
                }
                catch (TimeoutException) { }
            }
            // the stand-in is left to the child process's end: Mono's HttpListener, closed while a poll of the program's
            // timers comes in, throws on its own thread and fails the run
            string loja = AuthCode?.Replace("-", "");
            // loja is null when no store was linked; "= NULL" matches no row in SQL, so only the
            // terminal deletes take effect then.
            Sql("DELETE FROM lojaifood WHERE Terminal = @Terminal; DELETE FROM configlojas WHERE Terminal = @Terminal;" +
                "DELETE FROM ifoodtokens WHERE loja = @loja; DELETE FROM ifoodpedidos WHERE loja = @loja; DELETE FROM ifoodvendas WHERE loja = @loja",
                new { Terminal, loja });
        }

        protected static int Sql(string sql, object parametros = null)
        {
            using (var c = new MySqlConnection("Server=127.0.0.1;User=root;Database=elmevex;CharSet=utf8"))
                return c.Execute(sql, parametros);
        }

        protected static T Consultar<T>(string sql, object parametros = null)
        {
            using (var c = new MySqlConnection("Server=127.0.0.1;User=root;Database=elmevex;CharSet=utf8"))
                return c.QueryFirstOrDefault<T>(sql, parametros);
        }

        /// <summary>The store owner's steps outside the program: a user code from the API, then the partner portal's authorization.</summary>
        protected (string userCode, string verifier) NovoUserCode()
        {
            var resposta = JObject.Parse(new WebClient().UploadString(Url + "/authentication/v1.0/oauth/userCode", "clientId=x"));
            return ((string)resposta["userCode"], (string)resposta["authorizationCodeVerifier"]);
        }

        /// <summary>Writes the program's settings beside its folder, links a store (or not) and starts MainForm as the program's start does.</summary>
        protected void Abrir(bool vinculada = true, bool automatico = false, int validadeToken = 21600)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Servidor = new ServidorIFoodMerchant(Url) { ValidadeToken = validadeToken };
            Servidor.Iniciar();
            File.WriteAllText(Sistema + @"\config.ini", "[ElmeVex]\r\nIPServidor=127.0.0.1\r\nUrlIFood=" + Url + "\r\n");
            // The terminal follows the ';' in versao.txt.
            File.WriteAllText(Sistema + @"\versao.txt", "1.0.0;" + Terminal + "\r\n");
            // Each run starts with automatico from the parameter and notificacoes set to 1.
            Sql("INSERT INTO configlojas (Loja, Terminal, Variavel, Valor) VALUES ('Todas', @Terminal, 'automatico', @a), ('Todas', @Terminal, 'notificacoes', '1')",
                new { Terminal, a = automatico ? "1" : "0" });
            if (vinculada)
            {
                var (userCode, verifier) = NovoUserCode();
                AuthCode = Servidor.Autorizar(userCode, Loja);
                Sql("INSERT INTO lojaifood (AuthCode, Verifier, MerchantId, Nome, Terminal) VALUES (@AuthCode, @verifier, @Loja, 'PIZZARIA 011', @Terminal)",
                    new { AuthCode, verifier, Loja, Terminal });
            }
            // The test thread waits until the handle exists; Invoke and BeginInvoke on the window
            // fail before that.
            var pronta = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                Janela = new MainForm();
                Janela.HandleCreated += (s, e) => pronta.Set();
                Application.Run(Janela);
            }) { IsBackground = true };
            // WinForms needs its UI thread in STA, and this must be set before Start.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;   // a window that stays open must not keep the test run alive
            ui.Start();
            pronta.Wait();
        }

        /// <summary>
        /// Reads a private instance field by name. If the field is renamed, GetField returns null
        /// and the call throws at run time.
        /// </summary>
        protected static T Campo<T>(object objeto, string nome) =>
            (T)objeto.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);

        /// <summary>
        /// Runs the read (or the assignment) on the window's UI thread and blocks until it returns.
        /// </summary>
        protected T Ler<T>(Func<T> leitura) => (T)Janela.Invoke(leitura);

        /// <summary>
        /// Polls every 200 ms. On timeout the message names the calling file and line.
        /// </summary>
        protected static void Esperar(Func<bool> condicao, int segundos = 30, [CallerFilePath] string arquivo = null, [CallerLineNumber] int linha = 0)
        {
            var relogio = Stopwatch.StartNew();
            while (!condicao())
            {
                if (relogio.Elapsed.TotalSeconds > segundos) throw new TimeoutException(Path.GetFileName(arquivo) + ":" + linha);
                Thread.Sleep(200);
            }
        }

        /// <summary>The open window or dialog of type T (a MessagesDialog whose message holds the text).</summary>
        protected static T Dialogo<T>(string texto = null) where T : Form
        {
            T dialogo = null;
            // OpenForms is copied with ToList because the UI thread may open or close forms during
            // the scan. The label is read on the dialog's own thread.
            Esperar(() => (dialogo = Application.OpenForms.Cast<Form>().ToList().OfType<T>().FirstOrDefault(f => f.Visible &&
                (texto == null || (bool)f.Invoke(new Func<bool>(() => Campo<Label>(f, "lblMensagem").Text.Contains(texto)))))) != null);
            return dialogo;
        }

        /// <summary>Clicks a button of a form, as the user does.</summary>
        protected static void Clicar(Form form, string botao) =>
            form.BeginInvoke(new MethodInvoker(() => Campo<Button>(form, botao).PerformClick()));

        /// <summary>
        /// The dialog must be showing the given text before its button is clicked.
        /// </summary>
        protected static void Responder(string texto, string botao = "btnOK") => Clicar(Dialogo<MessagesDialog>(texto), botao);

        /// <summary>Raises a control's event as the user's action does (e.g. "OnClick" of a label, "OnCellClick" of a grid).</summary>
        protected static void Acionar(Control controle, string evento, EventArgs e = null) =>
            controle.GetType().GetMethod(evento, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { (e ?? EventArgs.Empty).GetType() }, null)
                .Invoke(controle, new object[] { e ?? EventArgs.Empty });

        /// <summary>An order as a customer places it at the store: the items' PDV codes as given, a new id, customer and localizer.</summary>
        protected JObject NovoPedido(string codigoItem2 = "P110002")
        {
            var pedido = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../QuameVelPedido.json")));
            // The one suffix makes both the customer id and the localizer new on every order.
            string sufixo = Guid.NewGuid().ToString("N").Substring(0, 8);
            pedido["items"][1]["externalCode"] = codigoItem2;
            pedido["customer"]["id"] = "cli-" + sufixo;
            pedido["customer"]["phone"]["localizer"] = sufixo;
            pedido["createdAt"] = pedido["preparationStartDateTime"] = DateTime.Now;
            Servidor.NovoPedido(Loja, pedido);
            return pedido;
        }

        /// <summary>The ElmeVex rows an integration reads: the products 110001/110002, the iFood credit card payment, the sequence, the company.</summary>
        protected static void CadastrosDoElmeVex() => Sql(
            "REPLACE INTO produtos (codigo, TempoPreparo, Monitorado, Descricao2) VALUES (110001, 20, 1, 'PIZZA G'), (110002, 0, 0, 'REFRI');" +
            "REPLACE INTO condpgto (idCond, Descricao) VALUES (110, 'CREDITO IFOOD');" +
            "INSERT INTO ifoodpgto (idifood, idpgto, tipo) SELECT 'CREDIT', 110, 'PAG. ONLINE' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM ifoodpgto WHERE idifood = 'CREDIT');" +
            "INSERT INTO sequencias (seqdelivery) SELECT 0 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM sequencias);" +
            "INSERT INTO empresa (fantasia, endereco, numero, cidade, estado) SELECT 'PIZZARIA 011', 'RUA DA LOJA', '11', 'UBERABA', 'MG' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM empresa);" +
            // the slip prints the first company row: other parts' tests may have made it with fewer columns
            "UPDATE empresa SET fantasia = IFNULL(fantasia, 'PIZZARIA 011'), endereco = IFNULL(endereco, 'RUA DA LOJA'), numero = IFNULL(numero, '11')," +
            " cidade = IFNULL(cidade, 'UBERABA'), estado = IFNULL(estado, 'MG') ORDER BY id LIMIT 1");

        /// <summary>The orders screen's grid row of an order.</summary>
        protected DataGridViewRow Linha(HomeForm home, string idPedido) => Ler(() => Campo<DataGridView>(home, "dgvPedidos").Rows.Cast<DataGridViewRow>()
            .FirstOrDefault(r => (r.DataBoundItem as Equin.ApplicationFramework.ObjectView<PelriRa.Models.PedidoGridModel>)?.Object.IdPedido == idPedido));

        /// <summary>
        /// This is null until the order's row is in the grid.
        /// </summary>
        protected string Status(HomeForm home, string idPedido) =>
            Ler(() => (Linha(home, idPedido)?.DataBoundItem as Equin.ApplicationFramework.ObjectView<PelriRa.Models.PedidoGridModel>)?.Object.Status);

        /// <summary>Clicks (or double-clicks) the order's row in the grid.</summary>
        protected void ClicarNaLinha(HomeForm home, string idPedido, string evento = "OnCellClick")
        {
            Esperar(() => Linha(home, idPedido) != null);
            // The row index is looked up inside the UI callback, at the moment the click runs.
            home.BeginInvoke(new MethodInvoker(() => Acionar(Campo<DataGridView>(home, "dgvPedidos"), evento,
                new DataGridViewCellEventArgs(0, Linha(home, idPedido).Index))));
        }

        /// <summary>Clicks the order's row and waits for its details, as the user reads them before a button.</summary>
        protected void AbrirPedido(HomeForm home, string idPedido)
        {
            ClicarNaLinha(home, idPedido);
            Esperar(() => Ler(() => Campo<RichTextBox>(home, "rtxtPedido").Text).Contains(idPedido));
        }

        /// <summary>Waits for the store's token, then one tick of the orders polling.</summary>
        protected HomeForm ReceberPedidos()
        {
            var home = Tela<HomeForm>();
            // The tick must come after the token search has finished, or the polling may run
            // without a token.
            Esperar(() => Consultar<string>("SELECT accessToken FROM ifoodtokens WHERE loja = @l", new { l = AuthCode.Replace("-", "") }) != null
                && Ler(() => !home.IsSearchingToken));
            Disparar(home, "tPedidos");
            return home;
        }

        /// <summary>The screen shown in the main window's content panel.</summary>
        protected T Tela<T>() where T : Form
        {
            T tela = null;
            // Only screens inside pConteudo count, and only visible ones.
            Esperar(() => (tela = Ler(() => Campo<Panel>(Janela, "pConteudo").Controls.OfType<T>().FirstOrDefault(f => f.Visible))) != null);
            return tela;
        }

        /// <summary>One tick of a window's timer (they run every 30 s to 24 h).</summary>
        protected static void Disparar(Form form, string timer) => form.BeginInvoke(new MethodInvoker(() =>
            typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Campo<System.Windows.Forms.Timer>(form, timer), new object[] { EventArgs.Empty })));
    }
}
