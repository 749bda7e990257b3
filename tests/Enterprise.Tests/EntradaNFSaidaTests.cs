/*
 * Drives the NFsaida window through its buttons and boxes the way a user would. It works against a
 * database, nfsaida_testes, that is rebuilt for every test from elmevex's table definitions, and
 * against a MonitorAcbr server whose port is written into config. The constructor creates the
 * tables, starts the monitor, seeds company, clients, products and settings, and points Configs
 * and the working directory at the folder Processo.Pasta gives; Dispose undoes this. Each test
 * opens the window with Abrir or NotaAutorizada and acts through Clicar, Incluir and the
 * NaJanela/Escolher pair for modal dialogs. Results are checked through Valor queries, the
 * messages Janelas collects and the commands the monitor received. A WinForms timer closes message
 * boxes raised on the program's reader thread, so that thread does not stay blocked.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EntradaNF;
using MySql.Data.MySqlClient;
using Stubs.Acbr;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// 018 JalroNia, the outgoing NF-e window NFsaida driven as a user drives it, against MariaDB (a database of its own, with
    /// elmevex's tables) and the ACBrMonitorPLUS stand-in.
    /// </summary>
    public class EntradaNFSaidaTests : IDisposable
    {
        /// <summary>
        /// The database name is appended per call: Sql passes the name it is given, empty for
        /// server-level commands, and Valor always appends nfsaida_testes.
        /// </summary>
        const string Conexao = "Server=127.0.0.1;Uid=root;Pwd=x;SslMode=None;AllowUserVariables=true;Database=";
        /// <summary>
        /// A concatenated key prefix. The note NotaAutorizada creates must show a key starting with
        /// it, and with one more digit it becomes the 44-character reference the search test
        /// stores.
        /// </summary>
        const string Chave1 = "35" + "2512" + "11222333000181" + "55" + "001" + "000000001" + "1" + "10000001";
        /// <summary>
        /// Each of these is dropped and recreated with LIKE elmevex.&lt;name&gt;, so every test
        /// starts with empty tables that have the template's columns and keys; only cfop is then
        /// copied with its rows.
        /// </summary>
        static readonly string[] Tabelas = { "nfesaida", "infesaida", "nfesvolumes", "nfeslacres", "refnfe", "sequencianota", "config", "empresa",
            "clientes", "produtos", "matprima", "composicao", "estoque", "vendas", "logs", "municipio", "cfop" };
        /// <summary>
        /// The tests read its Comandos list to see what the window sent, and its Porta goes into
        /// config so the window connects to this server.
        /// </summary>
        readonly MonitorAcbr acbr = new MonitorAcbr(0);
        readonly Janelas janelas = new Janelas();
        // the message boxes the program's ACBr reader thread opens are answered on that thread
        readonly Timer caixasDoLeitor = new Timer { Interval = 200 };
        /// <summary>
        /// antes keeps the working directory so Dispose can restore it; pasta becomes both the
        /// working directory and Configs.dirPadrao.
        /// </summary>
        readonly string antes = Environment.CurrentDirectory, pasta = Processo.Pasta("nfsaida");
        /// <summary>
        /// Null until Abrir runs; Dispose checks it before disconnecting and closing.
        /// </summary>
        NFsaida nota;

        public EntradaNFSaidaTests()
        {
            // Connects without selecting a database, because nfsaida_testes may not exist yet.
            Sql("", "CREATE DATABASE IF NOT EXISTS nfsaida_testes");
            // A DROP and a CREATE ... LIKE for each table, flattened into one list and run in
            // order on one connection.
            Sql("nfsaida_testes", Tabelas.SelectMany(t => new[] { "DROP TABLE IF EXISTS " + t, "CREATE TABLE " + t + " LIKE elmevex." + t }).ToArray());
            // Started before the inserts because the PortaACBr config row is built from
            // acbr.Porta.
            acbr.Iniciar();
            // Seed rows: the issuing company, client 1 in São Paulo with an e-mail and client 2 in
            // Porto Alegre, products 10 and 11 with ajuste stock of 100 and 50, the three
            // municipalities the tests use, and config with the monitor's address, rate '2,5' and
            // password 1234.
            Sql("nfsaida_testes", "INSERT INTO cfop SELECT * FROM elmevex.cfop",
                "INSERT INTO empresa (cnpj, ie, razao, endereco, numero, complemento, bairro, cidade, estado, cep, telefone, simples) VALUES "
                + "('11222333000181', '123456789', 'Comércio Zuzu Ltda', 'Rua A', '12', 'Sala 2', 'Centro', 'Campinas', 'SP', '13010000', '1933334444', '1')",
                "INSERT INTO municipio VALUES (3509502, 'Campinas', 'SP'), (3550308, 'São Paulo', 'SP'), (4314902, 'Porto Alegre', 'RS')",
                "INSERT INTO clientes (Codigo, Nome, CGC_CPF, IE_RG, Endereco, Numero, Complemento, Bairro, Cidade, Estado, CEP, Telefone, email) VALUES "
                + "(1, 'Cliente Paulista Ltda', '44555666000177', '987654321', 'Av. B', '100', 'Loja 1', 'Sé', 'São Paulo', 'SP', '01001000', '1130304040', 'compras@cliente.com.br'), "
                + "(2, 'Gaúcho da Silva', '12345678909', '', 'Rua C', '5', '', 'Centro', 'Porto Alegre', 'RS', '90010000', '', '')",
                "INSERT INTO produtos (Codigo, descricao, Preco_v, Unidade, ncm, Tipo, ajuste, csticms, cstpis, cstcofins) VALUES "
                + "(10, 'Açúcar cristal 1kg', 4.50, 'UN', '17019900', 'S', 100, '102', '01', '01'), (11, 'Café torrado 500g', 12.90, 'UN', '09012100', 'S', 50, '', '01', '01')",
                "INSERT INTO config VALUES ('IPACBr', '127.0.0.1'), ('PortaACBr', '" + acbr.Porta + "'), ('aliquotaNFe', '2,5'), ('senhaAcesso', '1234')");
            Environment.CurrentDirectory = pasta;   // the C:\... files of the program and of ACBr are names in the working folder
            // banco stays elmevex while bancodedados points the window's queries at the test
            // database.
            Configs.banco = "elmevex";
            Configs.bancodedados = Conexao + "nfsaida_testes";
            Configs.dirPadrao = pasta;
            caixasDoLeitor.Tick += (s, e) =>
            {
                // Only message boxes created on another thread (InvokeRequired) are picked.
                // BeginInvoke runs Close on their own thread, and ToList copies OpenForms before
                // any of them closes.
                foreach (Form caixa in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated && f.InvokeRequired).ToList())
                    caixa.BeginInvoke(new Action(caixa.Close));
            };
            caixasDoLeitor.Start();
        }

        public void Dispose()
        {
            // Only while the window is still open, because Desconectar reads the reader thread and
            // socket from its private fields.
            if (nota != null && !nota.IsDisposed) Desconectar();
            nota?.Close();
            caixasDoLeitor.Dispose();
            janelas.Dispose();
            // Stopped after the window has closed; then the working directory returns to what it
            // was before the constructor ran.
            acbr.Parar();
            Environment.CurrentDirectory = antes;
        }

        /// <summary>
        /// Runs each command in order on one connection; an empty banco selects no database. There
        /// is no transaction, so a failing command leaves the earlier ones applied.
        /// </summary>
        static void Sql(string banco, params string[] comandos)
        {
            using (var con = new MySqlConnection(Conexao + banco))
            {
                con.Open();
                foreach (string c in comandos) new MySqlCommand(c, con).ExecuteNonQuery();
            }
        }

        static string Valor(string sql)
        {
            using (var con = new MySqlConnection(Conexao + "nfsaida_testes"))
            {
                con.Open();
                // InvariantCulture prints decimals with '.', as in '21.90', and Convert.ToString
                // turns a null result into an empty string.
                return Convert.ToString(new MySqlCommand(sql, con).ExecuteScalar(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Finds a named control inside the window under test.
        /// </summary>
        T C<T>(string nome) where T : Control => Janelas.Controle<T>(nota, nome);

        // what the user's focus leaving a box or double click raises: Control.OnLeave / OnDoubleClick
        static void Evento(Control controle, string evento) =>
            typeof(Control).GetMethod("On" + evento, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controle, new object[] { EventArgs.Empty });

        /// <summary>
        /// Looks only at fields declared on the object's own type, unlike the Campo&lt;T&gt; of the
        /// other test class, which also searches base types.
        /// </summary>
        static object Campo(object objeto, string nome) => objeto.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);

        // the program's reader thread ends on a closed socket while the window still stands (several windows open in one process here)
        void Desconectar(System.Threading.Thread leitor = null, System.Net.Sockets.TcpClient conexao = null)
        {
            // The fields are read now unless the caller captured them earlier; the port test does
            // that before the window reconnects and replaces them.
            leitor = leitor ?? (System.Threading.Thread)Campo(nota, "threadOutros");
            (conexao ?? (System.Net.Sockets.TcpClient)Campo(nota, "tcpClient"))?.Close();
            // Closing the socket ends the reader; this waits until the thread has stopped. A null
            // thread skips the wait.
            if (leitor != null) Esperar(() => !leitor.IsAlive);
        }

        // the user goes to the button's tab and clicks it
        void Clicar(string botao)
        {
            var clicado = C<Button>(botao);
            // Walks up from the button through its parents and selects in tabControl1 each TabPage
            // it meets. PerformClick does nothing for a button that cannot be selected, so the
            // button's tab must be showing first.
            for (Control c = clicado; c != null; c = c.Parent)
                if (c is TabPage aba) C<TabControl>("tabControl1").SelectedTab = aba;
            clicado.PerformClick();
        }

        void Esperar(Func<bool> condicao) => Janelas.Esperar(condicao, 20);

        /// <summary>The next window of type T that opens (a dialog a button opens) gets the action.</summary>
        static void NaJanela<T>(Action<T> acao) where T : Form
        {
            // Polls every 100 ms because the click that opens the dialog blocks in ShowDialog. The
            // WinForms timer keeps ticking in the dialog's message loop, so NaJanela must be
            // called before that click.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T janela = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (janela == null) return;
                // Disposed before acting, so the action runs once even though the dialog stays
                // open over later ticks.
                timer.Dispose();
                acao(janela);
            };
            timer.Start();
        }

        /// <summary>In a list dialog, the row whose column holds the value, then OK.</summary>
        static void Escolher(Form lista, string coluna, object valor)
        {
            var grade = Janelas.Controle<DataGridView>(lista, "dgvLista");
            // Compares cell text with valor.ToString(), so an int id or CFOP number matches the
            // grid value; First throws if no row matches. Setting CurrentCell picks that row
            // before OK.
            grade.CurrentCell = grade.Rows.Cast<DataGridViewRow>().First(r => r.Cells[coluna].Value.ToString() == valor.ToString()).Cells[0];
            Janelas.Controle<Button>(lista, "btnOK").PerformClick();
        }

        // the window as the program opens it: connected to ACBr
        void Abrir()
        {
            nota = new NFsaida();
            nota.Show();
            // Waits until txtRetorno shows 'Esperando por comandos', so the connection is up
            // before any button sends a command.
            Esperar(() => C<TextBox>("txtRetorno").Text.Contains("Esperando por comandos"));
        }

        // Nova, CFOP 5102, the client (then what antes does), Gravar: the new note's id
        string NotaNova(DateTime? emissao = null, Action antes = null)
        {
            // btnNovo fills in the next number; the date, CFOP 5102 and client 1 are what btnOK
            // needs to save, as the first test shows when it saves without them and is refused.
            Clicar("btnNovo");
            C<DateTimePicker>("txtDataEmissao").Value = emissao ?? DateTime.Now;
            C<ComboBox>("txtCFOPNota").Text = "5102";
            C<ComboBox>("cmbCliente").SelectedValue = 1;
            antes?.Invoke();
            Clicar("btnOK");
            // The highest id is the note just saved, because each test starts from an empty table.
            return Valor("SELECT MAX(id) FROM nfesaida");
        }

        // in the products tab: the product, its quantity (leaving the box computes the total), Incluir
        void Incluir(int produto, string quantidade, string cst = null)
        {
            C<ComboBox>("cmbProdutos").SelectedValue = produto;
            // A null cst leaves the CST combo as it is.
            if (cst != null) C<ComboBox>("txtCSTProduto").SelectedItem = cst;
            C<TextBox>("txtQuantidadeProduto").Text = quantidade;
            // Raises Leave so the item total is computed before Incluir, as it would be when focus
            // moves off the box.
            Evento(C<TextBox>("txtQuantidadeProduto"), "Leave");
            Clicar("btnIncluirProduto");
        }

        // an authorised note 1 (the key Chave1) the program's own buttons made: new, one item, XML sent (with the ICMS credit text) and authorised
        string NotaAutorizada()
        {
            Abrir();
            // Dated 5 Dec 2025, so the XML and event paths checked later sit under 202512. Product
            // 10 twice gives a 9.00 item total.
            string id = NotaNova(new DateTime(2025, 12, 5));
            Clicar("btnAlterarProdutoNF");
            Incluir(10, "2");
            // Ticking ckbApCred makes the XML carry the ICMS credit text that the transmission
            // test checks.
            C<CheckBox>("ckbApCred").Checked = true;
            Clicar("btnxml");
            // btnxml sends CriarNFe and then EnviarNFe; lbstatus turns 'Transmitida' once the
            // monitor's answer has been processed.
            Esperar(() => C<TextBox>("lbstatus").Text == "Transmitida");
            return id;
        }

        void Localizar(string id)
        {
            // Registered before the click because btnLocalizarNota opens pesquisaNFsaida modally.
            NaJanela<pesquisaNFsaida>(d => Escolher(d, "id", id));
            Clicar("btnLocalizarNota");
        }

        [Fact]
        public void NovaNotaComTransportadorGravaComONumeroSeguinteERecusaRepetidaOuSemCliente()
        {
            // A sequence row at 6 and a note already numbered 8: btnNovo must offer 7, and the
            // second new note, offered 8, must be refused as a duplicate.
            Sql("nfsaida_testes", "INSERT INTO sequencianota VALUES (1, 6, '1')", "INSERT INTO nfesaida (`mod`, serie, nNF) VALUES (55, 1, 8)");
            Abrir();
            Clicar("btnNovo");
            Assert.Equal("7", C<TextBox>("txtNumeroNota").Text);
            Clicar("btnOK");
            // btnOK without a CFOP or client refuses with this message and saves nothing.
            Assert.Equal("Preencha os dados da nota fiscal corretamente", janelas.Mensagens.Last());

            // The transport dialog is filled from the NaJanela callback: freight 1, a name, one
            // volume row with its seals joined by '~', then Salvar.
            string id = NotaNova(null, () =>
            {
                NaJanela<transportador>(t =>
                {
                    Janelas.Controle<TextBox>(t, "txtRazao").Text = "Transportes Zuzu";
                    Janelas.Controle<ComboBox>(t, "cmbFrete").SelectedValue = 1;
                    t.Volumes.dgvVolumes.Rows.Add("1", "Zuzu", "Caixa", 2m, 10.5m, 11m, "L1~L2");
                    Janelas.Controle<Button>(t, "btnSalvar").PerformClick();
                });
                Clicar("btnTransportador");
            });

            Assert.Equal("Nota fiscal cadastrada com sucesso!", janelas.Mensagens.Last());
            // CONCAT_WS joins the saved columns: number 7, company 1, CFOP 5102 with its
            // description from cfop, the client's municipality 3550308 and cUF 35, transmitido 0,
            // freight 1, the carrier and NFe equal to txtchave.
            Assert.Equal("7|1|5102|Venda de mercadoria adquirida de terceiros|3550308|35|0|1|Transportes Zuzu|" + C<TextBox>("txtchave").Text,
                Valor("SELECT CONCAT_WS('|', nNF, emit, CFOP, natOp, cMunFG, cUF, transmitido, modFrete, transNome, NFe) FROM nfesaida WHERE id = " + id));
            // Number 7 is recorded in sequencianota for series 1 with status '1'.
            Assert.Equal("1|7|1", Valor("SELECT CONCAT_WS('|', serie, nota, status) FROM sequencianota WHERE nota = 7"));
            // One volume with quantity 2 (printed 2.000) and two nfeslacres rows split from
            // 'L1~L2'.
            Assert.Equal("1|2.000|L1,L2", Valor("SELECT CONCAT_WS('|', v.NVol, v.QVol, GROUP_CONCAT(l.NLacre)) FROM nfesvolumes v JOIN nfeslacres l ON l.IdVolume = v.IdVolume WHERE v.IdNota = " + id));

            // The next offer is 8, which the row inserted at the start already uses.
            Clicar("btnNovo");
            Assert.Equal("8", C<TextBox>("txtNumeroNota").Text);
            C<ComboBox>("txtCFOPNota").Text = "5102";
            C<ComboBox>("cmbCliente").SelectedValue = 1;
            Clicar("btnOK");
            Assert.Equal("Esta nota fiscal ja esta cadastrada", janelas.Mensagens.Last());
        }

        [Fact]
        public void ModeloDiferenteDe55NumeraAMaoENaoUsaASequencia()
        {
            Abrir();
            Clicar("btnNovo");
            var modelo = C<TextBox>("txtModelo");
            // The model is read-only until double-clicked. Leaving it as '01' switches to manual
            // numbering: the number box becomes editable and the cancel box appears.
            Evento(modelo, "DoubleClick");
            Assert.False(modelo.ReadOnly);
            modelo.Text = "01";
            Evento(modelo, "Leave");
            Assert.True(C<CheckBox>("cbCancelamento").Visible);
            Assert.False(C<TextBox>("txtNumeroNota").ReadOnly);
            C<TextBox>("txtNumeroNota").Text = "345";
            C<CheckBox>("cbCancelamento").Checked = true;
            C<ComboBox>("txtCFOPNota").Text = "5102";
            C<ComboBox>("cmbCliente").SelectedValue = 1;
            Clicar("btnOK");

            // mod 1 from '01', the typed number 345, and transmitido 2 from the ticked cancel box;
            // nothing is written to sequencianota.
            Assert.Equal("1|345|2", Valor("SELECT CONCAT_WS('|', `mod`, nNF, transmitido) FROM nfesaida"));
            Assert.Equal("0", Valor("SELECT COUNT(*) FROM sequencianota"));
        }

        [Fact]
        public void ItensIncluiAlteraEExcluiRecalculandoTotaisEEstoque()
        {
            Abrir();
            string id = NotaNova();
            Clicar("btnAlterarProdutoNF");
            Incluir(10, "2");
            // Product 10 twice at 4.50 gives 9.00 and product 11 once at 12.90, with CST 500
            // picked, so vProd = vNF = 21.90.
            Incluir(11, "1", "500");

            Assert.Equal("21.90|21.90", Valor("SELECT CONCAT_WS('|', vProd, vNF) FROM nfesaida WHERE id = " + id));
            // Stock in ajuste drops to 100 − 2 = 98 and 50 − 1 = 49, and the CST picked for
            // product 11 is written back to the product.
            Assert.Equal("98.000|49.000|500", Valor("SELECT GROUP_CONCAT(ajuste ORDER BY Codigo SEPARATOR '|') FROM produtos") + "|" + Valor("SELECT csticms FROM produtos WHERE Codigo = 11"));
            // Each item adds one 'S' movement for note number 1.
            Assert.Equal("2", Valor("SELECT COUNT(*) FROM estoque WHERE tipo = 'S' AND nf = 1"));

            var grade = C<DataGridView>("dgv");
            C<TextBox>("txtValProduto").Text = "4,50";   // the same product again, as a new item
            Incluir(10, "1", "102");
            Assert.Equal("Este produto ja foi inserido nesta nota fiscal!", janelas.Mensagens.Last());
            // Adding product 10 again is refused and the grid still has two rows.
            Assert.Equal(2, grade.Rows.Count);
            grade.CurrentCell = grade.Rows.Cast<DataGridViewRow>().First(r => r.Cells["idproduto"].Value.ToString() == "10").Cells[0];
            Clicar("btnAlterarProduto");
            Assert.Equal("Gravar alterações", C<Button>("btnIncluirProduto").Text);
            // btnAlterarProduto loads the selected item back into the boxes with comma decimals
            // and relabels btnIncluirProduto for saving changes.
            Assert.Equal("2,00", C<TextBox>("txtQuantidadeProduto").Text);
            C<TextBox>("txtQuantidadeProduto").Text = "5";
            // A 2,50 discount with quantity 5 gives the totals checked below.
            C<TextBox>("txtDesconto").Text = "2,50";
            Evento(C<TextBox>("txtQuantidadeProduto"), "Leave");
            Clicar("btnIncluirProduto");

            // 5 × 4.50 = 22.50 for the item.
            Assert.Equal("5.0000|22.5000", Valor("SELECT CONCAT_WS('|', qCOM, vProd) FROM infesaida WHERE produtoid = 10"));
            // 22.50 + 12.90 − 2.50 discount = 32.90.
            Assert.Equal("32.90", Valor("SELECT vNF FROM nfesaida WHERE id = " + id));
            // Stock of product 10 goes back up by 2 and down by 5: 98 + 2 − 5 = 95.
            Assert.Equal("95.000", Valor("SELECT ajuste FROM produtos WHERE Codigo = 10"));
            Assert.Equal(2, grade.Rows.Count);

            grade.CurrentCell = grade.Rows.Cast<DataGridViewRow>().First(r => r.Cells["idproduto"].Value.ToString() == "11").Cells[0];
            Clicar("btnExcluirProduto");

            Assert.Equal("10", Valor("SELECT GROUP_CONCAT(produtoid) FROM infesaida"));
            // Removing product 11 returns its one unit: 49 + 1 = 50.
            Assert.Equal("50.000", Valor("SELECT ajuste FROM produtos WHERE Codigo = 11"));
            Assert.Equal(1, grade.Rows.Count);
            // The first click puts the note in edit mode and the second saves it: 22.50 − 2.50
            // gives vNF 20.00 with vDesc 2.50.
            Clicar("btnAlterarNF");
            Clicar("btnAlterarNF");
            Assert.Equal("20.00|2.50", Valor("SELECT CONCAT_WS('|', vNF, vDesc) FROM nfesaida WHERE id = " + id));

            Clicar("btnAlterarProdutoNF");
            grade.CurrentCell = grade.Rows[0].Cells[0];
            Clicar("btnExcluirProduto");
            Assert.Equal(0, grade.Rows.Count);
            // With no items left, both totals are zero.
            Assert.Equal("0.00|0.00", Valor("SELECT CONCAT_WS('|', vProd, vNF) FROM nfesaida WHERE id = " + id));
        }

        [Fact]
        public void LocalizaAlteraEExcluiANotaDevolvendoOEstoque()
        {
            Abrir();
            string id = NotaNova();
            Clicar("btnAlterarProdutoNF");
            Incluir(10, "4");
            // A vendas row holding this note's key; deleting the note must clear it. btnNovo then
            // empties the window before the note is located.
            Sql("nfsaida_testes", "INSERT INTO vendas VALUES ('" + C<TextBox>("txtchave").Text + "')");
            Clicar("btnNovo");

            Localizar(id);
            // Locating reloads the header and items from the database, and the edit button reads
            // Alterar in view mode.
            Assert.Equal("Cliente Paulista Ltda", C<ComboBox>("cmbCliente").Text);
            Assert.Equal("Açúcar cristal 1kg", C<DataGridView>("dgv").Rows[0].Cells["xProd"].Value);
            Assert.Equal("Alterar", C<Button>("btnAlterarNF").Text);

            Clicar("btnAlterarNF");
            C<TextBox>("txtOBSNota").Text = "Entrega pela manhã";
            C<ComboBox>("txtCFOPNota").Text = "5202";
            Clicar("btnAlterarNF");
            Assert.Equal("Nota fiscal salva com sucesso", janelas.Mensagens.Last());
            // Saving with CFOP 5202 sets finNFe to 4.
            Assert.Equal("Entrega pela manhã|5202|4", Valor("SELECT CONCAT_WS('|', obs, CFOP, finNFe) FROM nfesaida WHERE id = " + id));
            Clicar("btnNovo");
            // Choosing CFOP 5102 in its dialog fills the nature of operation; the note is then
            // located again to be deleted.
            NaJanela<CFOP>(d => Escolher(d, "numero", 5102));
            Clicar("btnCFOP_NF");
            Assert.Equal("Venda de mercadoria adquirida de terceiros", C<TextBox>("txtNaturezaOpNota").Text);
            Localizar(id);

            Clicar("btnExcluirNota");
            Assert.Equal("Nota fiscal excluida com sucesso", janelas.Mensagens.Last());
            // Deleting removes the note, its items and its stock movements, and returns the 4
            // units: 96 + 4 = 100.
            Assert.Equal("0|0|100.000|0", Valor("SELECT CONCAT_WS('|', (SELECT COUNT(*) FROM nfesaida), (SELECT COUNT(*) FROM infesaida), "
                + "(SELECT ajuste FROM produtos WHERE Codigo = 10), (SELECT COUNT(*) FROM estoque))"));
            // The vendas row's nota reads as an empty string after the delete.
            Assert.Equal("", Valor("SELECT nota FROM vendas"));
        }

        [Fact]
        public void TransmiteValidaConsultaImprimeGeraPdfEnviaEmailEVerificaASefaz()
        {
            Sql("nfsaida_testes", "UPDATE clientes SET CGC_CPF = '44.555.666/0001-77' WHERE Codigo = 1");   // the client's CNPJ kept with its mask
            string id = NotaAutorizada();

            Assert.Equal("1", Valor("SELECT transmitido FROM nfesaida WHERE id = " + id));
            // The first command carries the note in INI-like sections; the second sends the XML
            // file saved under the company's 202512 folder.
            Assert.StartsWith("NFe.CriarNFe(\"[infNFe]", acbr.Comandos[0]);
            Assert.Equal(@"NFe.EnviarNFe(""C:\elmevex\DFe\nfesaida\11222333000181\NFe\202512\NFe\" + C<TextBox>("txtchave").Text + @"-nfe.xml"",1,0,1,1)", acbr.Comandos[1]);
            string xml = File.ReadAllText(@"C:\elmevex\DFe\nfesaida\11222333000181\NFe\202512\NFe\" + C<TextBox>("txtchave").Text + "-nfe.xml");
            Assert.Contains("<xCpl>Loja 1</xCpl>", xml);
            // The credit is 2.5% of the 9.00 item total, 0.225, printed as 0.23 with '.' as
            // decimal separator.
            Assert.Contains("crédito de ICMS no valor de 0.23 correspondente a aliquota de 2.5% nos termos", xml);
            Assert.Contains("<cStat>100</cStat>", xml);
            Assert.StartsWith(Chave1, C<TextBox>("txtchave").Text);

            foreach (string botao in new[] { "btnValidarNF", "btnConsultarNF", "btnImprimir", "btnPDF", "btnEmail", "btnServico" })
            {
                int respostas = C<TextBox>("txtRetorno").Text.Count(c => c == '\u0003');
                Clicar(botao);
                Esperar(() => C<TextBox>("txtRetorno").Text.Count(c => c == '\u0003') > respostas);
            }
            string retorno = C<TextBox>("txtRetorno").Text, chave = C<TextBox>("txtchave").Text;
            Assert.Contains("XML válido", retorno);
            Assert.Contains("[CONSULTA]", retorno);
            // Validating and consulting leave the note authorised (transmitido 1).
            Assert.Equal("1", Valor("SELECT transmitido FROM nfesaida WHERE id = " + id));
            // Print, PDF and e-mail leave files these lines read: a text print under impressoes, a
            // PDF in the monitor's folder and a single mail file under emails.
            Assert.Contains("Protocolo de autorização: 1", File.ReadAllText(Path.Combine("impressoes", chave + "-nfe.txt")));
            Assert.True(File.Exists(@"C:\ACBrMonitorPLUS\PDF\" + chave + "-nfe.pdf"));
            string email = File.ReadAllText(Directory.GetFiles("emails").Single());
            Assert.Contains("To: compras@cliente.com.br", email);
            Assert.Contains("Subject: Comércio Zuzu Ltda Nfe e XML - " + chave, email);
            // The answer to btnServico appears in txtRetornoNovo.
            Esperar(() => C<Label>("txtRetornoNovo").Text.Contains("Serviço em Operação"));
        }

        [Fact]
        public void CancelaComMotivoDeVinteLetrasERecusaOCurto()
        {
            string id = NotaAutorizada();
            Clicar("btnCancelarNF");
            Assert.True(C<Panel>("pncancelar").Visible);
            C<TextBox>("txtcancelmotivo").Text = "Erro de digitação";
            Clicar("btnconfirmacancel");
            // 'Erro de digitação' has 17 characters, fewer than the 20 required, so it is refused.
            Assert.Equal("Digite um motivo com pelo menos 20 caracteres para cancelar!", janelas.Mensagens.Last());

            C<TextBox>("txtcancelmotivo").Text = "Cliente desistiu da compra inteira";
            Clicar("btnconfirmacancel");
            // Waits until transmitido becomes 2, then checks that CancelarNFe carried the key, the
            // reason and the company CNPJ.
            Esperar(() => Valor("SELECT transmitido FROM nfesaida WHERE id = " + id) == "2");
            Assert.Contains("NFe.CancelarNFe(\"" + C<TextBox>("txtchave").Text + "\",\"Cliente desistiu da compra inteira\",\"11222333000181\")", acbr.Comandos);

            Clicar("btnCancelarNF");
            // A second cancel of the same note is refused.
            Assert.Equal("Esta nota já foi cancelada!", janelas.Mensagens.Last());
        }

        [Fact]
        public void CartaDeCorrecaoEnviaImprimeEGeraPdf()
        {
            string id = NotaAutorizada();
            Clicar("btnNovo");
            Localizar(id);
            Clicar("btnCCE");
            // btnCCE reuses the cancel panel, relabelled for the correction letter.
            Assert.Equal("Confirmar CCE", C<Button>("btnconfirmacancel").Text);
            C<TextBox>("txtcancelmotivo").Text = "Onde se lê Av. B leia-se Avenida B";
            Clicar("btnconfirmacancel");
            // The expected event file is '110110', then the key, then '01', inside the company's
            // 202512 CCe folder.
            string evento = @"C:\elmevex\DFe\nfesaida\Eventos\11222333000181\NFe\202512\Evento\CCe\110110" + C<TextBox>("txtchave").Text + "01-procEventoNFe.xml";
            Esperar(() => File.Exists(evento));
            // After the first correction letter, idcce reads 1.
            Assert.Equal("1", Valor("SELECT idcce FROM nfesaida WHERE id = " + id));

            Clicar("btnImprimiCCE");
            Clicar("btnPDFCCE");
            // Print and PDF each send one NFe.ImprimirEvento, so the wait is for two of them as
            // well as the PDF file.
            Esperar(() => acbr.Comandos.Count(c => c.StartsWith("NFe.ImprimirEvento")) == 2 && File.Exists(@"C:\ACBrMonitorPLUS\PDF\110110" + C<TextBox>("txtchave").Text + "01-procEventoNFe.pdf"));
            // The backslashes become '/' before Path.GetFileName, which then takes only the last
            // segment to name the print under impressoes.
            Assert.Contains("Correção: Onde se lê Av. B leia-se Avenida B", File.ReadAllText(Path.Combine("impressoes", Path.GetFileName(evento.Replace('\\', '/')) + ".txt")));
        }

        [Fact]
        public void InutilizaAFaixaMarcaASequenciaERecusaFaixaInvertida()
        {
            Abrir();
            C<TextBox>("txtSerieInut").Text = "1";
            C<TextBox>("txtInutilizarInicio").Text = "5";
            C<TextBox>("txtInutilizarFim").Text = "3";
            Clicar("btninultilizar");
            // A start of 5 above an end of 3 is refused before anything is sent.
            Assert.Equal("A Nota Inicial não pode ser maior que a Nota Final", janelas.Mensagens.Last());

            C<TextBox>("txtInutilizarInicio").Text = "2";
            C<TextBox>("txtmotivoinutilizacao").Text = "Falha no sistema ao emitir";
            Clicar("btninultilizar");
            // Waits for the 'homologado' answer and for the window to switch to tabXML, where the
            // grid of inutilised numbers is shown.
            Esperar(() => C<Label>("txtRetornoNovo").Text.Contains("homologado") && C<TabControl>("tabControl1").SelectedTab.Name == "tabXML");
            Assert.Equal(2, C<DataGridView>("dgvInutilizadas").Rows.Count);
            Assert.Equal("Série", C<DataGridView>("dgvInutilizadas").Columns[0].HeaderText);   // the query's accented alias, as written

            // The range 2..3 marks both numbers with status '2' for series 1, and the next number
            // offered becomes 4.
            Assert.Equal("2,3", Valor("SELECT GROUP_CONCAT(nota ORDER BY nota) FROM sequencianota WHERE serie = 1 AND status = '2'"));
            // The command carries the CNPJ, the reason, the current year, model 55, the series and
            // the range.
            Assert.Contains("NFe.InutilizarNFe(\"11222333000181\",\"Falha no sistema ao emitir\",\"" + DateTime.Now.Year + "\",\"55\",\"1\",\"2\",\"3\")", acbr.Comandos);
            Assert.Equal("4", C<TextBox>("txtsequencianota").Text);
        }

        [Fact]
        public void ConfiguracaoGravaAliquotaSequenciaComSenhaEPortaDoAcbr()
        {
            Abrir();
            Assert.Equal("2,5", C<TextBox>("txtAliq").Text);
            C<TextBox>("txtAliq").Text = "3,1";
            C<TextBox>("txtSerieInut").Text = "1";
            Clicar("btnAtualizaSequencia");
            // btnAtualizaSequencia also saves the rate typed into txtAliq.
            Assert.Equal("3,1", Valor("SELECT valor FROM config WHERE variavel = 'aliquotaNFe'"));

            // In the password dialog, 9999 is refused and its message recorded; 1234 from config
            // is then accepted and the sequence dialog opens, where 120 is entered.
            NaJanela<senhaAcesso>(s =>
            {
                Janelas.Controle<TextBox>(s, "txtSenha").Text = "9999";
                Janelas.Controle<Button>(s, "btnOK").PerformClick();
                Janelas.Controle<TextBox>(s, "txtSenha").Text = "1234";
                Janelas.Controle<Button>(s, "btnOK").PerformClick();
            });
            NaJanela<alterarSequenciaNota>(a =>
            {
                Janelas.Controle<TextBox>(a, "txtSequencia").Text = "120";
                Janelas.Controle<Button>(a, "btnOK").PerformClick();
            });
            Clicar("btnAlterarSequencia");
            Assert.Contains("Senha inválida!", janelas.Mensagens);
            Assert.Equal("120", C<TextBox>("txtsequencianota").Text);
            Clicar("btnNovo");
            // After the change, btnNovo offers 120.
            Assert.Equal("120", C<TextBox>("txtNumeroNota").Text);

            var outro = new MonitorAcbr(0);
            outro.Iniciar();
            // Captured before the port change, because the window reconnects and these fields then
            // hold the new thread and socket.
            var leitor = (System.Threading.Thread)Campo(nota, "threadOutros");
            var conexao = (System.Net.Sockets.TcpClient)Campo(nota, "tcpClient");
            try
            {
                C<TextBox>("txtportaacbr").Text = outro.Porta.ToString();
                Clicar("btnportaacbr");
                Assert.Equal(outro.Porta.ToString(), Valor("SELECT valor FROM config WHERE variavel = 'PortaACBr'"));
                Clicar("btnServico");
                // The status command reaching the second monitor shows that the saved port is the
                // one now in use.
                Esperar(() => outro.Comandos.Contains("NFE.StatusServico"));
            }
            finally { Desconectar(leitor, conexao); Desconectar(); outro.Parar(); }   // the program keeps reading the first connection too
        }

        [Fact]
        public void PesquisasDeClienteCfopNaturezaEReferenciasDevolvemOEscolhido()
        {
            Abrir();
            Clicar("btnNovo");
            // Choosing client 2 in its dialog fills name, document, state and municipality.
            NaJanela<clientes>(d => Escolher(d, "id", 2));
            Clicar("btnFornecedor");
            Assert.Equal("Gaúcho da Silva|12345678909|RS|Porto Alegre", string.Join("|", C<ComboBox>("cmbCliente").Text,
                C<TextBox>("txtDocCliente").Text, C<ComboBox>("cmbUF").Text, C<ComboBox>("cmbMunicipio").Text));

            NaJanela<CFOP>(d => Escolher(d, "numero", 5910));
            Clicar("btnCFOP_NF");
            Assert.Equal("Remessa em bonificação, doação ou brinde", C<TextBox>("txtNaturezaOpNota").Text);
            NaJanela<NaturezaOperacao>(d => Escolher(d, "numero", 5949));
            // Double-clicking the nature box opens NaturezaOperacao; the choice 5949 replaces the
            // text set from CFOP 5910.
            Evento(C<TextBox>("txtNaturezaOpNota"), "DoubleClick");
            Assert.Equal("Outra saída de mercadoria não especificada", C<TextBox>("txtNaturezaOpNota").Text);

            // Each reference dialog is filled, included and closed in turn: btnRef stores a
            // six-digit value in coo, btn_NfeRef a 44-character key in refnfe.
            foreach (var (botao, referencia) in new[] { ("btnRef", "123456"), ("btn_NfeRef", Chave1 + "0") })
            {
                NaJanela<NFref2>(d =>
                {
                    Janelas.Controle<TextBox>(d, "txtRef").Text = referencia;
                    Janelas.Controle<Button>(d, "btnIncluir").PerformClick();
                    d.Close();
                });
                Clicar(botao);
            }
            // Each reference is its own refnfe row for idnfe 1, with the other column left empty.
            Assert.Equal("1|123456|", Valor("SELECT CONCAT_WS('|', idnfe, coo, refnfe) FROM refnfe WHERE coo <> ''"));
            Assert.Equal("1||" + Chave1 + "0", Valor("SELECT CONCAT_WS('|', idnfe, coo, refnfe) FROM refnfe WHERE refnfe <> ''"));
        }

        [Fact]
        public void FecharAvisaOAcbr()
        {
            Abrir();
            nota.Close();
            // Closing the window sends NFE.exit to the monitor.
            Esperar(() => acbr.Comandos.Contains("NFE.exit"));
        }
    }
}
