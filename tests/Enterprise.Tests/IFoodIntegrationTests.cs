/*
 * Runs the IFOODIntegration Main window on its own STA thread inside the test process, against the
 * database reached through Integration and a ServidorIFood HTTP server on a free local port. The
 * constructor moves into a scratch folder, writes versao.txt with a random terminal and config.ini
 * pointing at the server, and seeds products, a payment condition and its ifoodpgto mapping.
 * Dispose ends the UI thread and deletes this terminal's pos_ifood row and this reference's
 * ifoodstatus rows. Each test queues an order built from IFoodPedido.json, opens the window with
 * Abrir, and fires private timers and buttons through reflection. It reads the results back on the
 * UI thread with Ler and answers dialogs found among Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IFOODIntegration.Views;
using IFOODIntegrator;
using Newtonsoft.Json.Linq;
using Stubs.IFood;
using Xunit;
using ZXing;

namespace Enterprise.Tests
{
    /// <summary>004/005: the window Views.Main (with MainPresenter) run in this process as a user runs it, against MariaDB and the iFood stand-in.</summary>
    public class IFoodIntegrationTests : IDisposable
    {
        /// <summary>
        /// The credentials the server accepts; Abrir stores them in pos_ifood.
        /// </summary>
        const string Usuario = "loja5", Senha = "segredo5";
        readonly string antes = Directory.GetCurrentDirectory(), pasta = Processo.Pasta("ifood");
        /// <summary>
        /// A new terminal per test instance, so rows from other runs do not collide; Dispose
        /// deletes by it.
        /// </summary>
        readonly string terminal = "I5-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// "5" followed by the ticks minus their first three digits: ticks 638500000000000000 give
        /// "5500000000000000".
        /// </summary>
        readonly string referencia = "5" + DateTime.Now.Ticks.ToString().Substring(3);
        readonly string url;
        readonly ServidorIFood servidor;
        Main janela;
        Thread ui;
        Control posto;

        public IFoodIntegrationTests()
        {
            // This must come first: the relative "C:\..." files written next land in pasta.
            Directory.SetCurrentDirectory(pasta);
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/";
            l.Stop();
            File.WriteAllText(@"C:\ElmeVex\versao.txt", "1.0.0;" + terminal + "\r\n");
            File.WriteAllText(@"C:\\ElmeVex\\config.ini", "[ElmeVex]\r\nUrlIFood=" + url + "\r\n");
            // ExecutarComando returns whether the commands succeeded. 95001 is monitored with a
            // preparation time and 95002 is not, which is why their items later get different
            // statuses. REPLACE and DELETE-then-INSERT let reruns seed again, and sequencias gets
            // a row only when it is empty.
            Assert.True(Integration.ExecutarComando("REPLACE INTO produtos (codigo, tempopreparo, monitorado, descricao2) VALUES (95001, 20, 1, 'PIZZA G'), (95002, 0, 0, 'REFRI');" +
                "REPLACE INTO condpgto (idCond, Descricao) VALUES (9501, 'CARTAO IFOOD'); DELETE FROM ifoodpgto WHERE idifood = 'I5ONLINE';" +
                "INSERT INTO ifoodpgto (idifood, idpgto, tipo) VALUES ('I5ONLINE', 9501, 'PAG. ONLINE');" +
                "INSERT INTO sequencias (seqdelivery) SELECT 0 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM sequencias)"));
            servidor = new ServidorIFood(url, Usuario, Senha);
            servidor.Iniciar();
        }

        public void Dispose()
        {
            // ends the window's thread: a UI thread left running takes the X events other windows of the process wait for
            if (ui != null) Janelas.Encerrar(posto, ui);
            servidor.Parar();
            Directory.SetCurrentDirectory(antes);
            // The ? placeholders are bound in order from P's p0 and p1.
            Integration.ExecutarComando("DELETE FROM pos_ifood WHERE terminal = ?; DELETE FROM ifoodstatus WHERE idifood = ?", P(terminal, referencia));
        }

        /// <summary>How many requests to the stand-in hold the text (the stand-in answers on its own thread).</summary>
        static int Chamadas(ServidorIFood s, string texto)
        {
            // The server appends requests on its own thread, so they are counted under a lock on
            // the server; texto matches request lines such as "GET v2.0/orders/".
            lock (s) return s.Requisicoes.Count(r => r.Contains(texto));
        }

        /// <summary>
        /// Parameters are named p0, p1 and so on, in the order given, all typed as DbType.String.
        /// </summary>
        static List<Integration.ParameterSQL> P(params object[] valores) =>
            valores.Select((v, i) => new Integration.ParameterSQL("p" + i, v, DbType.String)).ToList();

        JObject Pedido(string codigoItem2 = "P95002")
        {
            // The fixture is read three folders above the test binaries. Each call gives the order
            // this test's reference and customer id; tests pass "P95999" for a second item the
            // program shows in red.
            var pedido = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../IFoodPedido.json")));
            pedido["reference"] = referencia;
            pedido["customer"]["id"] = "cli-" + referencia;
            pedido["items"][1]["externalCode"] = codigoItem2;
            return pedido;
        }

        /// <summary>Starts the program's window for this terminal (its pos_ifood row as given, none when user is null) and answers the start-up notice.</summary>
        void Abrir(bool automatico, string usuario = Usuario)
        {
            // With a null user no pos_ifood row is written, and the window starts on its settings
            // panel after a welcome notice.
            if (usuario != null)
                Assert.True(Integration.ExecutarComando("INSERT INTO pos_ifood VALUES (?, ?, ?, ?, 1)", P(terminal, usuario, Senha, automatico ? 1 : 0)));
            // pronta is set once the Main object exists, so dialogs can be looked for; mostrada is
            // set when Shown fires.
            ManualResetEventSlim pronta = new ManualResetEventSlim(), mostrada = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                posto = Janelas.NestaThread();
                janela = new Main();
                janela.Shown += delegate { mostrada.Set(); };
                pronta.Set();
                Application.Run(janela);
            });
            ui.SetApartmentState(ApartmentState.STA);
            // The existing comment gives the reason for the background thread.
            ui.IsBackground = true;   // a window that stays open must not keep the test run alive
            ui.Start();
            // The notices are answered in this order before waiting up to 20 s for Shown.
            pronta.Wait();
            if (usuario == null) Responder("Bem vindo");
            Responder("desatualizada");
            Assert.True(mostrada.Wait(20000));
        }

        /// <summary>
        /// Reads a private instance field by name, such as a control or timer of the window.
        /// </summary>
        static T Campo<T>(object objeto, string nome) =>
            (T)objeto.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);

        /// <summary>
        /// Invoke runs the read on the window's thread and blocks until the value is back.
        /// </summary>
        T Ler<T>(Func<T> leitura) => (T)janela.Invoke(new Func<T>(leitura));

        /// <summary>
        /// Checks every 200 ms and throws TimeoutException after segundos seconds, 20 by default.
        /// </summary>
        static void Esperar(Func<bool> condicao, int segundos = 20)
        {
            var relogio = Stopwatch.StartNew();
            while (!condicao())
            {
                if (relogio.Elapsed.TotalSeconds > segundos) throw new TimeoutException();
                Thread.Sleep(200);
            }
        }

        static Form Dialogo<T>(string texto = "") where T : Form
        {
            Form dialogo = null;
            // OpenForms is copied with ToList before filtering. Each label is read on its form's
            // thread. A form without lblMensagem matches any text, and the default "" matches any
            // message.
            Esperar(() => (dialogo = Application.OpenForms.Cast<Form>().ToList().OfType<T>().FirstOrDefault(f =>
                f.Visible && (bool)f.Invoke(new Func<bool>(() => f.Controls.Find("lblMensagem", true).FirstOrDefault()?.Text.Contains(texto) ?? true)))) != null);
            return dialogo;
        }

        /// <summary>Clicks a button of the window or of an open dialog, as the user does.</summary>
        static void Clicar(Form form, string botao) =>
            form.BeginInvoke(new MethodInvoker(() => Campo<Button>(form, botao).PerformClick()));

        /// <summary>
        /// Waits for a Messages dialog whose text contains texto, then clicks btnOK unless another
        /// button is named.
        /// </summary>
        static void Responder(string texto, string botao = "btnOK") => Clicar(Dialogo<Messages>(texto), botao);

        /// <summary>One tick of one of the window's timers (they run every 1 s to 5 min).</summary>
        void Disparar(string timer) => janela.BeginInvoke(new MethodInvoker(() =>
            typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Campo<System.Windows.Forms.Timer>(janela, timer), new object[] { EventArgs.Empty })));

        /// <summary>
        /// Gives the second and third cells of this order's row, such as "PENDENTE|False", or null
        /// while the order is not listed.
        /// </summary>
        string Status() => Ler(() => Campo<DataGridView>(janela, "dgvPedido").Rows.Cast<DataGridViewRow>()
            .Where(r => referencia.Equals(r.Cells[0].Value)).Select(r => r.Cells[1].Value + "|" + r.Cells[2].Value).FirstOrDefault());

        void ClicarNoPedido() => janela.BeginInvoke(new MethodInvoker(() =>
        {
            var grid = Campo<DataGridView>(janela, "dgvPedido");
            int linha = grid.Rows.Cast<DataGridViewRow>().First(r => referencia.Equals(r.Cells[0].Value)).Index;
            // Raises the grid's cell click for column 0 of the order's row, as a mouse click
            // would.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, linha) });
        }));

        /// <summary>
        /// Null while no delivery row has this reference; the tests rely on Consultar giving null
        /// when nothing matches.
        /// </summary>
        DataRow Delivery() => Integration.Consultar("SELECT * FROM delivery WHERE Integracao = ?",
            P(referencia))?.Rows[0];

        [Fact]
        public void ListaOsEventosDoIFoodComOStatusDoPedido()
        {
            servidor.NovoPedido(Pedido());
            Abrir(automatico: false);

            Esperar(() => Status() == "PENDENTE|False");
            servidor.Mudar(referencia, "CANCELLED");
            // One tick of tPedidos fetches the change without waiting for the timer.
            Disparar("tPedidos");
            Esperar(() => Status() == "CANCELADO|False");
        }

        [Fact]
        public void MostraOPedidoComItemSemVinculoEmVermelhoEOQRCodeDoLocalizador()
        {
            servidor.NovoPedido(Pedido(codigoItem2: "P95999"));
            Abrir(automatico: false);
            Esperar(() => Status() == "PENDENTE|False");

            ClicarNoPedido();
            Responder("Itens em vermelho");

            Assert.Contains(referencia + " #4321", Ler(() => Campo<RichTextBox>(janela, "rtxtPedido").Text));
            Assert.Contains("https://www.google.com/maps/search/?api=1&query=-22.9,-47.06", Ler(() => Campo<RichTextBox>(janela, "rtxtPedido").Text));
            Assert.Contains("CARTAO DE CREDITO R$ 67,00 (PAGO ONLINE)", Ler(() => Campo<RichTextBox>(janela, "rtxtPedido").Text));
            // Each item node's colour in order: the unlinked second item is red.
            Assert.Equal(new[] { SystemColors.WindowText, Color.Red }, Ler(() => Campo<TreeView>(janela, "tvItens").Nodes.Cast<TreeNode>().Select(n => n.ForeColor).ToArray()));
            Esperar(() => Ler(() => Campo<Button>(janela, "btnConfirmar").Enabled));
            // The relative path resolves in pasta; decoding the QR image must give back the
            // localizer.
            using (var imagem = new Bitmap(@"C:\elmevex\qrcode\55443322.jpg"))
                Assert.Equal("55443322", new BarcodeReader().Decode(imagem).Text);
        }

        [Fact]
        public void TentarNovamenteRepeteAConsultaDoPedidoQueFalhou()
        {
            servidor.NovoPedido(Pedido());
            Abrir(automatico: false);
            Esperar(() => Status() == "PENDENTE|False");
            // Once the server forgets the order, fetching its details fails.
            lock (servidor) servidor.Pedidos.Remove(referencia);

            ClicarNoPedido();
            Responder("Erro ao consultar o Pedido");
            // Clicking OK retries, so a second order GET proves the fetch was repeated.
            Esperar(() => Chamadas(servidor, "GET v2.0/orders/") == 2);
            Responder("Erro ao consultar o Pedido", "btnCancelar");
            // Cancelling leaves the order without details, so Confirm stays disabled.
            Assert.False(Ler(() => Campo<Button>(janela, "btnConfirmar").Enabled));
        }

        [Fact]
        public void ConfirmaNoIFoodImportaParaODeliveryEReconfirmaSeOPedidoSumir()
        {
            servidor.NovoPedido(Pedido());
            Abrir(automatico: false);
            Esperar(() => Status() == "PENDENTE|False");
            ClicarNoPedido();
            Esperar(() => Ler(() => Campo<Button>(janela, "btnConfirmar").Enabled));

            Clicar(janela, "btnConfirmar");
            Esperar(() => Status() == "ATUALIZANDO|True");

            Assert.Equal("CONFIRMED", servidor.Status[referencia]);
            Assert.DoesNotContain("PLACED " + referencia, servidor.EventosPendentes());
            DataRow d = Delivery();
            Assert.Equal(new object[] { "PEDIDO", "iFood", "IFOOD", 1, "CARTAO IFOOD", "ENTREGAR NO ENDERECO", "55443322", 67m, "Rua Azul", "4321" },
                new[] { "status", "Lancado", "Origem", "Pago", "Pagamento", "TipoEntrega", "LocalizerIfood", "TotalIfood", "Endereco", "PedidoIfood" }.Select(c => d[c]).ToArray());
            var pedido = P(d["idPedido"]);
            // Each item line lists the product, its status, the value and the note; the monitored
            // 95001 is PREPARANDO and 95002 is NÃO MONITORADO.
            Assert.Equal(new[] { "95001 PREPARANDO 54,00 sem cebola \\1 Borda recheada", "95002 NÃO MONITORADO 8,00 " },
                Integration.Consultar("SELECT idProduto, status, valor, Obs FROM idelivery WHERE idpedido = ? ORDER BY idProduto", pedido).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
            Assert.Equal("9501 67,00", string.Join(" ", Integration.Consultar("SELECT idCond, Valor FROM dpagamentos WHERE Pedido = ?", pedido).Rows[0].ItemArray));
            Assert.Equal("Maria Souza", Integration.Consultar("SELECT Nome FROM clientes WHERE Codigo = ?", P(d["idCliente"])).Rows[0][0]);

            // With the imported row deleted, the next tick shows the order as CONFIRMADO, and its
            // button turns into "Reconfirmar Pedido".
            Integration.ExecutarComando("DELETE FROM delivery WHERE Integracao = ?", P(referencia));
            Disparar("tPedidos");
            Esperar(() => Status() == "CONFIRMADO|True");
            ClicarNoPedido();
            Esperar(() => Ler(() => Campo<Button>(janela, "btnConfirmar").Text) == "Reconfirmar Pedido");
            int chamadas = Chamadas(servidor, "/statuses/");
            Clicar(janela, "btnConfirmar");
            Esperar(() => Delivery() != null);
            // Reconfirming imports again without calling the status endpoint again.
            Assert.Equal(chamadas, Chamadas(servidor, "/statuses/"));
        }

        [Fact]
        public void ModoAutomaticoConfirmaEImportaOsPedidosNovos()
        {
            JObject pedido = Pedido();
            pedido["deliveryDateTime"] = "2024-05-11T02:30:00.000Z";   // 23:30 of the day before in Brasília
            servidor.NovoPedido(pedido);
            Abrir(automatico: true);

            Esperar(() => Delivery() != null);
            Assert.Equal("CONFIRMED", servidor.Status[referencia]);
            Assert.DoesNotContain("PLACED " + referencia, servidor.EventosPendentes());
            Assert.Equal(new DateTime(2024, 5, 10, 22, 30, 0), Delivery()["DataHoraEntrega"]);
        }

        [Fact]
        public void ProdutoSemVinculoAceitaComErrosEImprimeOCupomNaoIntegrado()
        {
            // Starting a second early ensures a slip printed right after the window opens still
            // counts as after inicio.
            DateTime inicio = DateTime.Now.AddSeconds(-1);
            servidor.NovoPedido(Pedido(codigoItem2: "P95999"));
            Abrir(automatico: true);

            // The unlinked item still gets the order confirmed, but only a "not integrated" slip
            // is printed, and no delivery row is made.
            string pdf = Impresso(inicio, referencia);
            Assert.Equal("CONFIRMED", servidor.Status[referencia]);
            Assert.Null(Delivery());
            Assert.Contains("PEDIDO NÃO INTEGRADO", pdf);
            Assert.Contains("MOTIVO : PRODUTO SEM VÍNCULO COM O IFOOD!", pdf);
            Assert.Contains("1x Refrigerante = 8,00", pdf);
        }

        [Fact]
        public void SemImpressoraOPedidoAceitoComErrosTambemEConfirmado()
        {
            using (var config = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\VB and VBA Program Settings\ElmeVex\Config"))
            {
                object impressora = config.GetValue("ImpCupom");
                // The old printer value is restored in the finally; when there was none, "PDF" is
                // written.
                config.SetValue("ImpCupom", "Não Imprimir");
                try
                {
                    servidor.NovoPedido(Pedido(codigoItem2: "P95999"));
                    Abrir(automatico: true);

                    Esperar(() => servidor.Status[referencia] == "CONFIRMED", 60);
                    Assert.Null(Delivery());
                }
                finally { config.SetValue("ImpCupom", impressora ?? "PDF"); }
            }
        }

        /// <summary>The text of the slip printed to the CUPS-PDF queue (~/PDF) after the given time that holds the given text.</summary>
        static string Impresso(DateTime depois, string contendo)
        {
            string texto = null;
            // Waits up to 60 s for the slip, since printing goes through the print queue.
            Esperar(() => (texto = Impressora.Impresso(depois, contendo)) != null, 60);
            return texto;
        }

        [Fact]
        public void RejeitaOPedidoComOMotivoEscolhido()
        {
            servidor.NovoPedido(Pedido());
            Abrir(automatico: false);
            Esperar(() => Status() == "PENDENTE|False");
            ClicarNoPedido();
            Esperar(() => Ler(() => Campo<Button>(janela, "btnRejeitar").Enabled));

            Clicar(janela, "btnRejeitar");
            Form rejeitar = Dialogo<Rejeitar>();
            // The reason at index 2 is expected to reach the server as code 503 with its text.
            rejeitar.Invoke(new MethodInvoker(() => Campo<ComboBox>(rejeitar, "cmbMotivo").SelectedIndex = 2));
            Clicar(rejeitar, "btnOK");
            Responder("cancelamento enviada");

            Assert.Equal("CANCELLED", servidor.Status[referencia]);
            Assert.Equal("503 ITEM INDISPONÍVEL", servidor.Cancelamentos[referencia]["cancellationCode"] + " " + servidor.Cancelamentos[referencia]["details"]);
            Esperar(() => Status() == "ATUALIZANDO|False");
        }

        [Fact]
        public void AvisaDespachoEEntregaDasLinhasDoIfoodstatus()
        {
            servidor.NovoPedido(Pedido());
            servidor.Mudar(referencia, "CONFIRMED");
            Abrir(automatico: false);

            // For each pair, a status row with status 0 is inserted, one tEntregue tick sends it,
            // and the row is expected to flip to status 1, with the server showing the matching
            // status.
            foreach (var (descricao, status) in new[] { ("ENTREGANDO", "DISPATCHED"), ("ENTREGUE", "DELIVERED") })
            {
                Assert.True(Integration.ExecutarComando("INSERT INTO ifoodstatus (idifood, descricao, status, dataCadastro) VALUES (?, ?, 0, NOW())",
                    P(referencia, descricao)));
                Disparar("tEntregue");
                Esperar(() => Integration.Consultar("SELECT 1 FROM ifoodstatus WHERE idifood = ? AND descricao = ? AND status = 1",
                    P(referencia, descricao)) != null, 60);
                Assert.Equal(status, servidor.Status[referencia]);
            }
        }

        [Fact]
        public void PausaALojaPorMinutosSemBuscarPedidosEReabre()
        {
            Abrir(automatico: false);
            Esperar(() => Chamadas(servidor, "polling") > 0);
            // 99 is typed, but the confirmation names 60 minutes, so the pause is capped at 60.
            janela.Invoke(new MethodInvoker(() => Campo<NumericTextBox>(janela, "txtPausar").Text = "99"));

            Clicar(janela, "btnPausar");
            Responder("pausar a loja por 60 minuto(s)");
            Responder("Loja pausada");
            Esperar(() => Ler(() => Campo<Button>(janela, "btnPausar").Text) == "ABERTURA\r\nEM");
            // While paused, a tPedidos tick must not poll, and a tClock tick counts the minutes
            // down from 60 to 59.
            int buscas = Chamadas(servidor, "polling");
            Disparar("tPedidos");
            Disparar("tClock");
            Esperar(() => Ler(() => Campo<NumericTextBox>(janela, "txtPausar").Value) == 59);
            Assert.Equal(buscas, Chamadas(servidor, "polling"));

            Clicar(janela, "btnPausar");
            // Reopening the store restores the button text, and the next tick polls again.
            Responder("abrir novamente a loja");
            Esperar(() => Ler(() => Campo<Button>(janela, "btnPausar").Text) == "PAUSAR\r\nLOJA POR:");
            Disparar("tPedidos");
            Esperar(() => Chamadas(servidor, "polling") > buscas);
        }

        /// <summary>The status bar after one tick of its timer.</summary>
        string StatusLoja()
        {
            // The tick is queued with BeginInvoke before Ler's Invoke on the same thread, so the
            // label is read after the tick has run.
            Disparar("tStatus");
            return Ler(() => Campo<Label>(janela, "lblStatusLoja").Text);
        }

        [Fact]
        public void StatusOnlineComTokenOfflineSemAPIERenovaOToken()
        {
            Abrir(automatico: false);
            Esperar(() => StatusLoja() == "ONLINE");

            servidor.Parar();
            // With the server down, a token refresh fails and the status turns OFFLINE; a new
            // server on the same URL brings it back and must receive a token request.
            Disparar("tToken");
            Esperar(() => StatusLoja() == "OFFLINE");

            var novo = new ServidorIFood(url, Usuario, Senha);
            novo.Iniciar();
            try { Esperar(() => StatusLoja() == "ONLINE"); }
            finally { novo.Parar(); }
            Assert.True(Chamadas(novo, "POST oauth/token") > 0);
        }

        [Fact]
        public void ConfiguracoesSalvaUsuarioSenhaEFlagsDoTerminal()
        {
            Abrir(automatico: false, usuario: null);
            Esperar(() => Ler(() => Campo<Control>(janela, "pConteudo").Controls.ContainsKey("Configuracoes")));
            var config = Ler(() => (Configuracoes)Campo<Control>(janela, "pConteudo").Controls["Configuracoes"]);
            janela.Invoke(new MethodInvoker(() =>
            {
                Campo<TextBox>(config, "txtUsuario").Text = Usuario;
                Campo<TextBox>(config, "txtSenha").Text = Senha;
                // rdbAutoN is expected to save automatico as False.
                Campo<RadioButton>(config, "rdbAutoN").Checked = true;
            }));
            // Both clicks are queued on the panel's thread, so btnPlay runs before btnSalvar.
            config.BeginInvoke(new MethodInvoker(() => Campo<Button>(config, "btnPlay").PerformClick()));

            config.BeginInvoke(new MethodInvoker(() => Campo<Button>(config, "btnSalvar").PerformClick()));
            // Saving removes the settings panel from pConteudo.
            Esperar(() => !Ler(() => Campo<Control>(janela, "pConteudo").Controls.ContainsKey("Configuracoes")));

            Assert.Equal(Usuario + " " + Senha + " False True", string.Join(" ", Integration.Consultar("SELECT pos_ifood, pos_senha, automatico, notificacoes FROM pos_ifood WHERE terminal = ?",
                P(terminal)).Rows[0].ItemArray));
            Esperar(() => StatusLoja() == "ONLINE");
        }
    }
}
