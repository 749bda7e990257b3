/*
 * Tests EvvoVik's order window and its Acoes, Pedidos and Autenticacao calls against the database
 * and a local ServidorUaiRango. The constructor picks a free loopback port, starts the server with
 * one store token, wipes the integration tables and this store's delivery rows, upserts two
 * products, and points the static Cfg settings at the server. Helpers load orders into the server,
 * log in, prefetch orders, open and pump the form, and drive its grid and buttons through
 * reflection on private members. Async program calls run through Rodar, which blocks the test
 * thread without resuming on it. Dispose stops the server and frees the tray icons that Abrir
 * collected.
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
using System.Threading.Tasks;
using System.Windows.Forms;
using EvvoVik;
using EvvoVik.Configuracoes;
using EvvoVik.Modulos;
using Newtonsoft.Json.Linq;
using Stubs.UaiRango;
using Xunit;
using Cfg = EvvoVik.Configuracoes.Configuracoes;

namespace Enterprise.Tests
{
    /// <summary>014 EvvoVik (VALRALIN UaiRango): each job of FormPedidos and Acoes against MariaDB and stubs/uairango.</summary>
    public class EvvoVikPedidosTests : IDisposable
    {
        const string Loja = "91401";
        /// <summary>
        /// Read once as text and parsed again on every Pedido call, so edits to one order never
        /// leak into the next.
        /// </summary>
        static readonly string Dados = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../uairango_pedidos.json"));
        readonly ServidorUaiRango uai;
        readonly string url;
        /// <summary>
        /// Filled by Abrir and disposed in Dispose.
        /// </summary>
        readonly List<NotifyIcon> avisos = new List<NotifyIcon>();

        public EvvoVikPedidosTests()
        {
            // Port 0 makes the system pick a free port. The listener is stopped so
            // ServidorUaiRango can bind it.
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)livre.LocalEndpoint).Port + "/";
            livre.Stop();
            uai = new ServidorUaiRango(url);
            // Seeds the store with its token but not as linked; Vincular later loads the same
            // store with vinculada true.
            uai.Carregar("{\"lojas\":[{\"id_estabelecimento\":\"91401\",\"token\":\"VINCULO-91401\"}]}");
            uai.Iniciar();
            // Items and payments are deleted before delivery because their subqueries find rows
            // through delivery. ON DUPLICATE KEY UPDATE lets products kept from earlier runs be
            // reset instead of failing on the key: 914001 monitored with 15, 914002 not monitored
            // with 0.
            Banco.InserirSeguro(null, @"DELETE FROM uairangopedidos; DELETE FROM uairangolojas; DELETE FROM uairangotoken; DELETE FROM uairangoconfig;
DELETE FROM uai_rango_pedidos; DELETE FROM uai_rango_pedidos_itens;
DELETE FROM idelivery WHERE idpedido IN (SELECT idPedido FROM delivery WHERE uairangoloja='91401');
DELETE FROM dpagamentos WHERE Pedido IN (SELECT idPedido FROM delivery WHERE uairangoloja='91401');
DELETE FROM delivery WHERE uairangoloja='91401';
INSERT INTO produtos (Codigo, tempopreparo, monitorado, descricao2) VALUES (914001, 15, 1, 'X-TUDO'), (914002, 0, 0, 'REFRI')
  ON DUPLICATE KEY UPDATE tempopreparo=VALUES(tempopreparo), monitorado=VALUES(monitorado), descricao2=VALUES(descricao2)");
            // The link has no trailing slash; the server logs requests with leading-slash paths
            // such as "/login".
            Cfg.link = url.TrimEnd('/');
            Cfg.tokensys = "SISTEMA-914";
            // Starts empty; tests that need a logged-in program call Logar first.
            Cfg.token = "";
            Cfg.id_estabelecimento = Loja;
            Cfg.tempoPuxaPedidos = "24";
            Cfg.automatico = "0";
            // Notifications are on so the tray icon test can expect a visible icon.
            Cfg.notificacao = "1";
        }

        public void Dispose()
        {
            uai.Parar();
            foreach (var aviso in avisos) aviso.Dispose();   // Mono's NotifyIcon(container) stays out of the form's container
        }

        [Fact]
        public void ProgramaEntraNoUaiRangoGuardaOTokenEBuscaOsPedidos()
        {
            Vincular();
            Pedido("9140011");
            // The program runs as a separate process and does not share these static Cfg values,
            // so its settings and the store link are written to the tables.
            Banco.InserirSeguro(new List<Banco.ParameterSQL> { new Banco.ParameterSQL("link", Cfg.link, DbType.String) },
                "INSERT INTO uairangoconfig (tokensys, automatico, notificacao, statusPuxaPedidos, tempoPuxaPedidos, link) VALUES ('SISTEMA-914', '0', '1', '', '24', ?)");
            Banco.InserirSeguro(null, "INSERT INTO uairangolojas (id_estabelecimento, token) VALUES ('91401', 'VINCULO-91401')");

            // The constructor emptied uairangotoken, so no valid token exists before the program
            // starts.
            Assert.False(Autenticacao.VerificarSeTemTokenValido());
            var psi = new ProcessStartInfo("mono", "\"" + Processo.Exe("EvvoVik.exe") + "\"")
                { WorkingDirectory = Processo.Pasta("evvovik"), UseShellExecute = false, RedirectStandardOutput = true };
            using (var programa = Process.Start(psi))
            {
                programa.BeginOutputReadLine();
                // Polls the database for up to 60 s for the order the program fetched. The finally
                // block kills the process even after a timeout, so it never outlives the test.
                try { Esperar(() => Valor("SELECT user_name FROM uairangopedidos WHERE cod_pedido='9140011'") == "(914777) Maria Teste", 60); }
                finally { programa.Kill(); programa.WaitForExit(); }
            }

            Assert.Contains(Requisicoes(), r => r == "POST /login token=SISTEMA-914");
            var tokens = Banco.ConsultaSegura(null, "SELECT token FROM uairangotoken");
            // Exactly one token row must remain, and it must be 32 characters long.
            Assert.Equal(32, tokens.Rows.Cast<DataRow>().Single()[0].ToString().Length);
            Assert.True(Autenticacao.VerificarSeTemTokenValido());
        }

        [Fact]
        public void VinculaEDesvinculaLoja()
        {
            Logar();
            // VincularLoja returns 1 on the first link, 2 when the same token is linked again, and
            // 0 for a token the server does not know.
            Assert.Equal(1, Rodar(() => Acoes.VincularLoja("VINCULO-91401")));
            Assert.True(uai.Vinculada(Loja));
            Assert.Equal("VINCULO-91401", Valor("SELECT token FROM uairangolojas WHERE id_estabelecimento='91401'"));
            Assert.Equal(2, Rodar(() => Acoes.VincularLoja("VINCULO-91401")));
            Assert.Equal(0, Rodar(() => Acoes.VincularLoja("OUTRO")));

            // RemoverLoja returns 1 when it unlinks and 0 when the store is already gone; the
            // token row is removed too.
            Assert.Equal(1, Rodar(() => Acoes.RemoverLoja(Loja)));
            Assert.False(uai.Vinculada(Loja));
            Assert.Null(Valor("SELECT token FROM uairangolojas"));
            Assert.Equal(0, Rodar(() => Acoes.RemoverLoja(Loja)));
        }

        [Fact]
        public void BuscaPedidoNovoAvisaNaBandejaEMostraNaGradeComODetalhe()
        {
            Logar();
            Vincular();
            Pedido("9140021");
            using (var f = Abrir())
            {
                // The form has finished its own fetch once completo is no longer empty; this test
                // does not call Preparar.
                Esperar(() => Valor("SELECT completo FROM uairangopedidos WHERE cod_pedido='9140021'") != "", 40);
                var aviso = Campo<NotifyIcon>(f, "notifyIcon1");
                Assert.True(aviso.Visible);
                Assert.Equal("VALRALIN UaiRango", aviso.BalloonTipTitle);

                Clicar(f, "btnRefresh");
                // After a refresh a pending order reads Pendente on a yellow row. Confirm is
                // enabled and Conclude disabled for it.
                Assert.Equal("Pendente", Linha(f, "9140021").Cells["Status"].Value);
                Assert.Equal(Color.Yellow, Linha(f, "9140021").DefaultCellStyle.BackColor);
                Selecionar(f, "9140021");
                string detalhe = Campo<TextBox>(f, "txtPedido").Text;
                foreach (var linha in new[] { "Pedido: 9140021", "Status: PENDENTE", "Cliente: (914777) Maria Teste", "Endereço: Rua das Flores, 100",
                    "2 X-Tudo R$ 25,90", " > Bacon R$ 3,50", "JÁ FOI PAGO", "Cupom: BEMVINDO (-R$ 5,00)", "Total: R$ 64,80" })
                    Assert.Contains(linha, detalhe);
                Assert.True(Campo<Button>(f, "btnConfirmar").Enabled);
                Assert.False(Campo<Button>(f, "btnConcluir").Enabled);
            }
        }

        [Fact]
        public void ConfirmaEImportaNoDeliverySemImportarDuasVezes()
        {
            Preparar("9140031");
            using (var f = Abrir())
            {
                Selecionar(f, "9140031");
                Clicar(f, "btnConfirmar");
                // 40 s allows for the confirmation request and the import that follows it.
                Esperar(() => Valor("SELECT idPedido FROM delivery WHERE uairangopedido='9140031'") != null, 40);
                Assert.Equal("Confirmado", Linha(f, "9140031").Cells["Status"].Value);
                Assert.Equal(Color.LightGreen, Linha(f, "9140031").DefaultCellStyle.BackColor);
            }
            // Status id 1 on the server means the confirmation reached it; the cancel test expects
            // 2.
            Assert.Equal(1, (int)uai.Pedido("9140031")["status"]["id"]);
            string id = Valor("SELECT idPedido FROM delivery WHERE uairangopedido='9140031'");
            Assert.Equal("PEDIDO|UaiRango|5.00|1|ENTREGAR NO ENDERECO|Rua das Flores|100|Belo Horizonte",
                Valor("SELECT CONCAT_WS('|', status, Origem, taxentrega, Pago, TipoEntrega, Endereco, Numero, Cidade) FROM delivery WHERE idPedido=" + id));
            // CONCAT_WS keeps empty strings, so 914002's empty Obs ends its entry with a trailing
            // space.
            Assert.Equal("914001 2 29.40 PREPARANDO 15 bem passado/Bacon;914002 1 6.00 NÃO MONITORADO 0 ",
                Valor("SELECT GROUP_CONCAT(CONCAT_WS(' ', idProduto, qtde, valor, status, tempoPreparo, Obs) ORDER BY idProduto SEPARATOR ';') FROM idelivery WHERE idpedido=" + id));
            Assert.Equal("991 UAIRANGO 69.80", Valor("SELECT CONCAT_WS(' ', idCond, Tipo, Valor) FROM dpagamentos WHERE Pedido=" + id));

            // Re-imports with the full JSON already stored for the order; the delivery count must
            // stay at 1.
            Rodar(() => Pedidos.ImportarPedidosParaElmeVex(Loja, "9140031", Valor("SELECT completo FROM uairangopedidos WHERE cod_pedido='9140031'")));
            Assert.Equal("1", Valor("SELECT COUNT(*) FROM delivery WHERE uairangopedido='9140031'"));
        }

        [Fact]
        public void ConcluiPeloBotaoEOsMarcadosPeloErp()
        {
            Preparar("9140041", "9140042");
            Rodar(() => Acoes.ConfirmarPedido("9140041"));
            Rodar(() => Acoes.ConfirmarPedido("9140042"));
            // Marks 9140042 for completion directly in the table, so the form must finish it
            // without any click.
            Banco.InserirSeguro(null, "UPDATE uairangopedidos SET concluir='1' WHERE cod_pedido='9140042'");
            using (var f = Abrir())
            {
                Selecionar(f, "9140041");
                Assert.True(Campo<Button>(f, "btnConcluir").Enabled);
                Clicar(f, "btnConcluir");
                Esperar(() => (string)Linha(f, "9140041").Cells["Status"].Value == "Concluido", 40);
                Assert.Equal(Color.SkyBlue, Linha(f, "9140041").DefaultCellStyle.BackColor);
                // pronto0 means status became pronto and the concluir flag was reset to 0.
                Esperar(() => Valor("SELECT CONCAT(status, concluir) FROM uairangopedidos WHERE cod_pedido='9140042'") == "pronto0", 40);
            }
            Assert.True((bool)uai.Pedido("9140041")["pronto"]);
            Assert.True((bool)uai.Pedido("9140042")["pronto"]);
            // Concluding an order that is already done returns false and leaves its status at
            // pronto.
            Assert.True(Rodar(() => Acoes.ConcluirPedido("9140041", "lido")) == false && Valor("SELECT status FROM uairangopedidos WHERE cod_pedido='9140041'") == "pronto");
        }

        [Fact]
        public void CancelaComMotivoERecusaMotivoVazio()
        {
            Preparar("9140051");
            using (var f = Abrir())
            {
                string motivo = "";
                // A WinForms timer ticks on the UI thread. The modal dialog opened by the cancel
                // click keeps pumping messages, so the timer can answer the dialog while
                // PerformClick is still blocked.
                var respondedor = new System.Windows.Forms.Timer { Interval = 200 };
                respondedor.Tick += (s, e) =>
                {
                    // The list is copied because answering a dialog closes it and changes
                    // OpenForms while it is read. FormMotivo gets the current motivo text; any
                    // other modal dialog gets Yes.
                    foreach (Form aberta in Application.OpenForms.Cast<Form>().ToList())
                        if (aberta is FormMotivo m) { Campo<TextBox>(m, "txtMotivo").Text = motivo; Campo<Button>(m, "btnConfirmar").PerformClick(); }
                        else if (aberta.Modal) aberta.DialogResult = DialogResult.Yes;
                };
                respondedor.Start();

                Selecionar(f, "9140051");
                Clicar(f, "btnCancelar");
                // With an empty reason no cancel request may reach the server, and the order stays
                // pendente.
                Assert.DoesNotContain(Requisicoes(), r => r.Contains("/cancela/"));
                Assert.Equal("pendente", Valor("SELECT status FROM uairangopedidos WHERE cod_pedido='9140051'"));

                // The lambda captures motivo, so the next dialog it answers uses the new text.
                motivo = "Cliente desistiu";
                Selecionar(f, "9140051");
                Clicar(f, "btnCancelar");
                Esperar(() => (string)Linha(f, "9140051").Cells["Status"].Value == "Cancelado", 40);
                respondedor.Stop();
                Assert.Equal(Color.Red, Linha(f, "9140051").DefaultCellStyle.BackColor);
            }
            Assert.Equal(2, (int)uai.Pedido("9140051")["status"]["id"]);
            Assert.Equal("Cliente desistiu", (string)uai.Pedido("9140051")["motivo_cancelamento"]);
        }

        [Fact]
        public void ImprimeOCupomDoPedido()
        {
            Preparar("9140061");
            // Starting two seconds back keeps a print stamped near the click inside the search
            // window.
            DateTime inicio = DateTime.Now.AddSeconds(-2);
            string texto = null;
            using (var f = Abrir())
            {
                Selecionar(f, "9140061");
                Clicar(f, "btnImprimir");
                Esperar(() => (texto = Impressora.Impresso(inicio, "#9140061")) != null, 60);
            }
            foreach (var linha in new[] { "#9140061 (Delivery)", "CLIENTE: (914777) Maria Teste", "2x X-Tudo", "> Bacon", "Cupom: BEMVINDO", "R$ 64,80", "JÁ FOI PAGO", "VALRALIN UaiRango " + Application.ProductVersion })
                Assert.Contains(linha, texto);
        }

        [Fact]
        public void CtrlJGravaOJsonDoPedido()
        {
            Preparar("9140071");
            // The file is written to the program's startup folder.
            string arquivo = Application.StartupPath + "\\json_pedido.txt";
            File.Delete(arquivo);
            using (var f = Abrir())
            {
                Selecionar(f, "9140071");
                var grade = Campo<DataGridView>(f, "dgvPedidos");
                grade.Focus();
                // Sends a real Ctrl+J key event to the form's window through an external command,
                // so the form's own key handling runs.
                Process.Start("xdotool", "windowfocus " + f.Handle + " key ctrl+j").WaitForExit();
                Esperar(() => File.Exists(arquivo), 20);
            }
            // The saved file must equal the server's order as compact JSON, with no indentation.
            Assert.Equal(uai.Pedido("9140071").ToString(Newtonsoft.Json.Formatting.None), File.ReadAllText(arquivo));
            File.Delete(arquivo);
        }

        [Fact]
        public void SincronizacaoDaApiV1GravaPedidoItensEStatus()
        {
            Logar();
            // Status 1 also sets the status text to Confirmado, which the stored row is expected
            // to show.
            Pedido("9140081", 1);
            var pedidos = new Pedidos();
            Rodar(() => pedidos.EventoTask("{\"pedido_id\":\"9140081\"}", null, Cfg.link, Loja, Cfg.token, "AUT-914"));
            Assert.Equal("9140081|Maria Teste|12345678900|Rua das Flores|1|Confirmado|BEMVINDO",
                Valor("SELECT CONCAT_WS('|', cod_pedido, cliente_nome, cliente_cpf, endereco_rua, status, status_description, cupom_codigo) FROM uai_rango_pedidos WHERE idpedido='9140081'"));
            // ORDER BY tipo DESC puts "produto" before "adicional".
            Assert.Equal("produto X-Tudo 914001 2;adicional Bacon 914900 1",
                Valor("SELECT GROUP_CONCAT(CONCAT_WS(' ', tipo, nome, codigo, quantidade) ORDER BY tipo DESC SEPARATOR ';') FROM uai_rango_pedidos_itens WHERE idpedido='9140081'"));

            Rodar(() => new Pedidos.EventoPedidoUpdaterTask().EventoTask("{\"pedido_id\":\"9140081\",\"status\":\"2\"}"));
            Assert.Equal("2", Valor("SELECT status FROM uai_rango_pedidos WHERE idpedido='9140081'"));

            // After the updater set status 2, ValidarProcesso is expected to send
            // pedidos_confirmar with the order id and set the stored status back to 1.
            pedidos.ValidarProcesso(Cfg.link, Loja, Cfg.token, "AUT-914");
            Esperar(() => Requisicoes().Any(r => r.StartsWith("POST /v1/integracao/pedidos_confirmar")), 20);
            Assert.Contains("9140081", Requisicoes().First(r => r.StartsWith("POST /v1/integracao/pedidos_confirmar")));
            Assert.Equal("1", Valor("SELECT status FROM uai_rango_pedidos WHERE idpedido='9140081'"));
        }

        // the order of the test data with its own code and status, held by the stand-in
        void Pedido(string cod, int status = 0)
        {
            var pedido = (JObject)JObject.Parse(Dados)["pedidos"][0];
            pedido["cod_pedido"] = cod;
            // Only status 1 changes the status text; other values keep the text from the data
            // file.
            pedido["status"]["id"] = status;
            if (status == 1) pedido["status"]["status"] = "Confirmado";
            // Hands the server a one-order list.
            uai.Carregar(new JObject { ["pedidos"] = new JArray(pedido) }.ToString());
        }

        // the stand-in adds requests on its own thread
        string[] Requisicoes() { lock (uai.Requisicoes) return uai.Requisicoes.ToArray(); }

        /// <summary>
        /// Same store and token as the constructor, now with vinculada true.
        /// </summary>
        void Vincular() => uai.Carregar("{\"lojas\":[{\"id_estabelecimento\":\"91401\",\"token\":\"VINCULO-91401\",\"vinculada\":true}]}");

        /// <summary>
        /// Fails the test at once if login does not succeed.
        /// </summary>
        void Logar() => Assert.True(Rodar(() => Acoes.PegarToken()));

        // what FormPedidos does before a user acts: logged in, orders listed and fetched in full
        void Preparar(params string[] cods)
        {
            Logar();
            Vincular();
            foreach (var cod in cods) Pedido(cod);
            // Unread orders are listed first, then each order is fetched in full, so completo is
            // filled before the form opens.
            Rodar(() => Acoes.PegarPedidosNaoLidos());
            foreach (var cod in cods) Rodar(() => Acoes.PegarPedidoCompleto(cod));
        }

        /// <summary>
        /// Task.Run keeps the async code off the test thread. GetAwaiter().GetResult() rethrows the
        /// original exception rather than an AggregateException.
        /// </summary>
        static T Rodar<T>(Func<Task<T>> acao) => Task.Run(acao).GetAwaiter().GetResult();
        static void Rodar(Func<Task> acao) => Task.Run(acao).GetAwaiter().GetResult();

        FormPedidos Abrir()
        {
            // Counts order fetches made before the form exists, so the wait below only passes on a
            // fetch the new form made.
            int buscas = Requisicoes().Count(r => r.StartsWith("GET /auth/pedidos/"));
            Janelas.NestaThread();
            var f = new FormPedidos();
            // The icon is collected before Show so Dispose can free it even if the test fails
            // later.
            avisos.Add(Campo<NotifyIcon>(f, "notifyIcon1"));
            f.Show();
            // Waits until the form has made a new fetch and the grid has at least one row.
            Esperar(() => Requisicoes().Count(r => r.StartsWith("GET /auth/pedidos/")) > buscas && Campo<DataGridView>(f, "dgvPedidos").Rows.Count > 0, 20);
            // A condition that is never true with falhar off just pumps messages for one second,
            // so handlers still pending can finish.
            Esperar(() => false, 1, false);
            return f;
        }

        /// <summary>
        /// First throws when no row has that order code.
        /// </summary>
        static DataGridViewRow Linha(Form f, string cod) =>
            Campo<DataGridView>(f, "dgvPedidos").Rows.Cast<DataGridViewRow>().First(r => r.Cells["Pedido"].Value.ToString() == cod);

        static void Selecionar(Form f, string cod)
        {
            var grade = Campo<DataGridView>(f, "dgvPedidos");
            var linha = Linha(f, cod);
            grade.CurrentCell = linha.Cells["Pedido"];
            // Calls the form's private CellClick handler directly with the grid as sender, after
            // making the row current.
            f.GetType().GetMethod("dgvPedidos_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { grade, new DataGridViewCellEventArgs(0, linha.Index) });
        }

        static void Clicar(Form f, string botao)
        {
            Campo<Button>(f, botao).PerformClick();
            // A single pump lets messages posted by the click run before the test checks anything.
            Application.DoEvents();
        }

        /// <summary>
        /// Reads a private instance field by reflection; a wrong name makes GetField return null
        /// and GetValue throw.
        /// </summary>
        static T Campo<T>(object o, string nome) => (T)o.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static string Valor(string sql)
        {
            var dt = Banco.ConsultaSegura(null, sql);
            // Returns null when ConsultaSegura returns null, and the tests read that as no
            // matching row.
            return dt == null ? null : dt.Rows[0][0].ToString();
        }

        // pumps the window's messages (the program's awaits come back through them) until the condition holds
        static void Esperar(Func<bool> condicao, int segundos, bool falhar = true)
        {
            var fim = DateTime.Now.AddSeconds(segundos);
            while (!condicao())
            {
                // With falhar off, the deadline ends the wait quietly instead of throwing.
                if (DateTime.Now > fim) { if (falhar) throw new TimeoutException(); return; }
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }
    }
}
