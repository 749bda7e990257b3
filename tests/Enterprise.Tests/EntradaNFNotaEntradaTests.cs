/*
 * Drives the incoming note window NF in-process as a user would, then checks the rows it wrote to
 * MariaDB. Controls are reached by name through C and Janelas.Controle, and dialogs opened by
 * clicks are answered by NaJanela timers set up before the click. The message boxes shown are
 * collected in Janelas.Mensagens so tests can compare their texts in order. Preparar rebuilds this
 * test's own supplier, materials, product, cost centre and municipality, all keyed 880001, and
 * points the static Configs at the test database. Helpers such as Cabecalho, NotaGravada, Item and
 * NotaComItemAberta compose the user steps the tests share.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EntradaNF;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>018 JalroNia: the incoming note window NF (EntradaNF.exe nf) driven as a user drives it, against MariaDB.</summary>
    public class EntradaNFNotaEntradaTests
    {
        const string Conexao = "Server=127.0.0.1;Uid=root;Pwd=x;SslMode=None;AllowUserVariables=true;Database=elmevex";

        /// <summary>
        /// Each call opens its own connection. Batches of several statements run through Fill, and
        /// a result set, if any, comes back as a DataTable.
        /// </summary>
        static DataTable Sql(string comando)
        {
            using (var con = new MySqlConnection(Conexao))
            {
                con.Open();
                var tabela = new DataTable();
                new MySqlDataAdapter(comando, con).Fill(tabela);
                return tabela;
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query returns no rows.
        /// </summary>
        static object Valor(string comando) => Sql(comando).Rows.Cast<DataRow>().Select(r => r[0]).FirstOrDefault();

        // this test's own supplier 880001, raw materials 880001 (with a product made of it) and 880002, cost centre and municipality
        static void Preparar()
        {
            // Item rows are deleted through a join on their notes before the notes themselves,
            // since the note rows are what identify them. REPLACE and INSERT IGNORE let the shared
            // municipality and CFOP rows survive reruns without a duplicate-key failure.
            Sql("DELETE i FROM infeentrada i JOIN nfeentrada n ON n.id = i.nfeid WHERE n.emit = 880001;" +
                "DELETE FROM nfeentrada WHERE emit = 880001; DELETE FROM landespesas WHERE idfornec = 880001; DELETE FROM estoque WHERE idforn = 880001;" +
                "DELETE FROM fornec WHERE Codigo = 880001; DELETE FROM matprima WHERE Codigo IN (880001, 880002); DELETE FROM produtos WHERE Codigo = 880001;" +
                "DELETE FROM composicao WHERE Codigop = 880001; DELETE FROM despesas WHERE codigo = 880001; DELETE FROM grupodesp WHERE id = 880001;" +
                "REPLACE INTO municipio VALUES (9900013, 'Notalândia', 'SP');" +
                "INSERT INTO fornec (Codigo, Nome, CGC, IE, Endereco, Bairro, CEP, Estado, cMun) VALUES " +
                "(880001, 'NFE TESTE FORNECEDOR', '98.765.432/0001-10', '123', 'Rua das Notas, 1', 'Centro', '13010-000', 'SP', 9900013);" +
                "INSERT INTO matprima (Codigo, Descricao, Unidade, ncm, Qtde, qtdealm, estoque2, preco, ajuste, cst) VALUES " +
                "(880001, 'NFE TESTE FARINHA', 'KG', '11010010', 0, 0, 0, 0, 0, '000'), (880002, 'NFE TESTE ACUCAR', 'KG', '17019900', 0, 0, 0, 0, 0, '000');" +
                "INSERT INTO produtos (Codigo, ajuste) VALUES (880001, 0); INSERT INTO composicao (Codigop, Codigom) VALUES (880001, 880001);" +
                "INSERT INTO grupodesp (id, descricao) VALUES (880001, 'NFE Teste Grupo');" +
                "INSERT INTO despesas (codigo, descricao, idgrupo) VALUES (880001, 'NFE Teste Compras', 880001);" +
                "INSERT IGNORE INTO cfop (numero, descricao) VALUES (1102, 'Compra para comercialização')");
            // Configs is static, so the NF window created afterwards reads this database.
            Configs.banco = "elmevex";
            Configs.bancodedados = Conexao;
        }

        /// <summary>Acts on the dialog T as soon as the program opens it (and closes it if the act did not).</summary>
        static void NaJanela<T>(Action<T> acao) where T : Form
        {
            // A WinForms Timer ticks on the UI thread, so it still fires while the modal dialog's
            // own message loop runs. That is why NaJanela must be called before the click that
            // opens the dialog, because the click does not return until the dialog closes.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T janela = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (janela != null)
                {
                    // The timer is disposed before acting, so the action runs once even if the
                    // dialog stays open.
                    timer.Dispose();
                    try { acao(janela); }
                    finally { if (janela.Visible) janela.Close(); }
                }
            };
            timer.Start();
        }

        static T C<T>(Control janela, string nome) where T : Control => Janelas.Controle<T>(janela, nome);

        static void Clicar(Control janela, string botao) => C<Button>(janela, botao).PerformClick();

        static void Escolher(Control janela, string combo, string texto)
        {
            var lista = C<ComboBox>(janela, combo);
            // FindStringExact returns -1 when the text is absent, which clears the selection
            // instead of throwing.
            lista.SelectedIndex = lista.FindStringExact(texto);
        }

        /// <summary>In a list dialog, the row holding the value, then OK.</summary>
        static void Escolher(ListaPesquisa lista, string valor)
        {
            var linhas = C<DataGridView>(lista, "dgvLista");
            // First throws when no cell holds the value, failing the test at the missing row.
            linhas.CurrentCell = linhas.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => c.Value.ToString() == valor)).Cells[0];
            Clicar(lista, "btnOK");
        }

        /// <summary>Types in the boxes (name, text pairs).</summary>
        static void Digitar(Control janela, params string[] campos)
        {
            // Name and text alternate, so campos must have an even length.
            for (int i = 0; i < campos.Length; i += 2) C<Control>(janela, campos[i]).Text = campos[i + 1];
        }

        static NF Abrir()
        {
            var nf = new NF();
            nf.Show();
            // DoEvents lets the window finish showing and loading before the first click.
            Application.DoEvents();
            return nf;
        }

        /// <summary>A new note's header: model 55, series 1, CFOP 1102, this test's supplier.</summary>
        static void Cabecalho(NF nf, string numero, string total)
        {
            // btnNovo comes first so the typed header belongs to a new note.
            Clicar(nf, "btnNovo");
            Digitar(nf, "txtModelo", "55", "txtSerie", "1", "txtNumeroNota", numero, "txtCFOPNota", "1102", "txtValTotalNota", total);
            Escolher(nf, "cmbFornecedor", "NFE TESTE FORNECEDOR");
        }

        [Fact]
        public void NovaNotaGravaComOsVencimentosERecusaAsRepetidas()
        {
            Preparar();
            using (var janelas = new Janelas())
            using (var nf = Abrir())
            {
                Clicar(nf, "btnNovo");
                // Typing the total alone does not save. The first btnOK below must be refused for
                // lack of due dates, as the first expected message shows.
                Digitar(nf, "txtModelo", "55", "txtSerie", "1", "txtNumeroNota", "880101", "txtValTotalNota", "150,00", "txtIDNF", "35240398765432000110550010008801011000000019");
                // The supplier dialog's grid is edited in place: the IE changed here must reach
                // the form and fornec, as checked at 466 and 493.
                NaJanela<fornecedorVALRALIN>(f =>
                {
                    var grade = C<DataGridView>(f, "dgv");
                    grade.CurrentCell = grade.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Codigo"].Value.ToString() == "880001").Cells["IE"];
                    grade.CurrentCell.Value = "456";
                    Clicar(f, "btnOK");
                });
                Clicar(nf, "btnFornecedor");
                NaJanela<CFOP>(f => Escolher(f, "1102"));
                Clicar(nf, "btnCFOP_NF");
                Assert.Equal(new[] { "98.765.432/0001-10", "456", "SP", "Notalândia", "Compra para comercialização" },
                    new[] { "txtCNPJFornecedor", "txtIE", "cmbUF", "cmbMunicipio", "txtNaturezaOpNota" }.Select(c => C<Control>(nf, c).Text));

                // This is the refused save. Then the due-date panel adds one 150,00 entry for the
                // test's cost centre, and the second btnOK saves.
                Clicar(nf, "btnOK");
                Clicar(nf, "btnPainel");
                Escolher(nf, "cmbGrupoCustoLanc", "NFE Teste Grupo");
                Escolher(nf, "cmbCentroCustoLanc", "NFE Teste Compras");
                Digitar(nf, "txtValorLanc", "150,00");
                C<DateTimePicker>(nf, "dtVencLanc").Value = new DateTime(2024, 4, 10);
                Clicar(nf, "btnInserirLanc");
                Clicar(nf, "btnOKLanc");
                Clicar(nf, "btnOK");

                // The same number is saved again as a bonus note, with no due dates required, and
                // must be refused as a repeat. Changing only the number to 880102 then saves.
                Cabecalho(nf, "880101", "80,00");
                C<CheckBox>(nf, "cbBonificacao").Checked = true;
                Clicar(nf, "btnOK");
                Digitar(nf, "txtNumeroNota", "880102");
                Clicar(nf, "btnOK");

                Assert.Equal(new[] { "Insira ao menos uma data de vencimento para gravar!", "Nota fiscal cadastrada com sucesso!",
                    "Esta nota fiscal ja esta cadastrada", "Nota fiscal cadastrada com sucesso!" }, janelas.Mensagens);
            }
            var notas = Sql("SELECT id, nNF, `mod`, serie, CFOP, cUF, cMunFG, vNF, NFe FROM nfeentrada WHERE emit = 880001 ORDER BY nNF");
            // The id is skipped because it is generated. The rest compares the first note's header
            // as saved, including the municipality code from the supplier.
            Assert.Equal(new object[] { "880101", 55, "1", 1102, 35, "9900013", 150m, "35240398765432000110550010008801011000000019" }, notas.Rows[0].ItemArray.Skip(1));
            Assert.Equal("880102", notas.Rows[1]["nNF"]);
            // The one due-date row is tied to the first note's id.
            Assert.Equal(new object[] { 880001, new DateTime(2024, 4, 10), 150m, notas.Rows[0]["id"] },
                Sql("SELECT codigo, data, valor, idnota FROM landespesas WHERE idfornec = 880001").Rows.Cast<DataRow>().Single().ItemArray);
            Assert.Equal("456", Valor("SELECT IE FROM fornec WHERE Codigo = 880001"));
            // The trailing space in the LIKE pattern keeps this note's id from matching a longer
            // id with the same prefix.
            Assert.Equal(1L, Valor("SELECT COUNT(*) FROM logs WHERE log LIKE 'Cadastrou uma nova NF com o id " + notas.Rows[0]["id"] + " %'"));
        }

        /// <summary>A saved note (bonus, so no due dates), its products tab open for items.</summary>
        static void NotaGravada(NF nf, string numero, bool consignados)
        {
            // A bonus note saves without due dates. The consigned box decides whether its items
            // touch stock, as the last part of the test shows.
            Cabecalho(nf, numero, "150,00");
            C<CheckBox>(nf, "cbBonificacao").Checked = true;
            C<CheckBox>(nf, "cbConsignados").Checked = consignados;
            Clicar(nf, "btnOK");
            // Tab 1 holds the items, and btnIncluirProduto opens entry of a new item.
            C<TabControl>(nf, "tabControl1").SelectedIndex = 1;
            Clicar(nf, "btnIncluirProduto");
        }

        /// <summary>The item boxes, then the user tabs out of the last one (the item total is worked out on leaving it).</summary>
        static void Item(NF nf, string quantidade, string valor)
        {
            // The item CFOP box is a ComboBox, so it is chosen like the others.
            Escolher(nf, "txtCFOPProduto", "1102");
            C<ComboBox>(nf, "txtCSTProduto").SelectedItem = "000";
            Digitar(nf, "txtQuantidadeProduto", quantidade, "txtQuantidadeProdUn", "12", "txtValProduto", valor, "txtAliqICMSProduto", "12,00");
            C<Control>(nf, "txtValProduto").Focus();
            C<Control>(nf, "btnIncluirProduto").Focus();
        }

        /// <summary>
        /// Returns, in this order: material 880001's Qtde, estoque2 and preco, product 880001's
        /// ajuste, and the number of estoque rows for the test supplier.
        /// </summary>
        static object[] Estoque() => Sql("SELECT m.Qtde, m.estoque2, m.preco, p.ajuste, (SELECT COUNT(*) FROM estoque WHERE idforn = 880001) " +
            "FROM matprima m, produtos p WHERE m.Codigo = 880001 AND p.Codigo = 880001").Rows[0].ItemArray;

        [Fact]
        public void ItensEntramAlteramESaemDoEstoqueMenosOsConsignados()
        {
            Preparar();
            using (var janelas = new Janelas())
            using (var nf = Abrir())
            {
                NotaGravada(nf, "880201", false);
                Escolher(nf, "cmbProdutos", "NFE TESTE FARINHA");
                // The product dialog edits the material's NCM, and the item form must show the new
                // value, as checked at 538.
                NaJanela<produtosVALRALIN>(f =>
                {
                    var grade = C<DataGridView>(f, "dgv");
                    grade.CurrentCell = grade.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Codigo"].Value.ToString() == "880001").Cells["ncm"];
                    grade.CurrentCell.Value = "11010020";
                    Clicar(f, "btnOK");
                });
                Clicar(nf, "btnProduto");
                Assert.Equal(new[] { "KG", "11010020" }, new[] { C<Control>(nf, "txtUnidadeProduto").Text, C<Control>(nf, "txtNCM").Text });
                // Two boxes of 12 at 75,00 each come to 150,00 over 24 units. The asserts expect
                // qCOM 24, a unit price of 150 / 24 = 6.25 and vProd 150, with 24 added to the
                // material's Qtde, its estoque2 and the product made of it.
                Item(nf, "2", "75,00");
                Clicar(nf, "btnIncluirProduto");

                Assert.Equal(new object[] { 24m, 24m, 6.25m, 24m, 1L }, Estoque());
                // After an item is included the product box is cleared for the next one.
                Assert.Equal("", C<Control>(nf, "cmbProdutos").Text);
                Assert.Equal(new object[] { "11010020", 24m, 6.25m, 150m }, Sql("SELECT i.NCM, i.qCOM, i.vUnCOM, i.vProd FROM infeentrada i " +
                    "JOIN nfeentrada n ON n.id = i.nfeid WHERE n.emit = 880001").Rows[0].ItemArray);
                Assert.Equal(new object[] { 150m, 12m }, Sql("SELECT vProd, pICMS FROM nfeentrada WHERE emit = 880001").Rows[0].ItemArray);
                Assert.Equal(1L, Valor("SELECT COUNT(*) FROM logs l JOIN nfeentrada n ON l.log LIKE CONCAT('Inseriu um produto na NF com o id ', n.id, ' %') WHERE n.emit = 880001"));

                Escolher(nf, "cmbProdutos", "NFE TESTE ACUCAR");
                // Sugar goes to Almoxarifado: 1 box of 12 is expected to raise qtdealm to 12 and
                // leave Qtde at 0.
                Escolher(nf, "cmbEstAmx", "Almoxarifado");
                Item(nf, "1", "10,00");
                Clicar(nf, "btnIncluirProduto");
                var itens = C<DataGridView>(nf, "dgv");
                Assert.Equal("NFE TESTE FARINHA", itens.CurrentRow.Cells["xProd"].Value);   // the first item stays selected
                // Altering loads the selected flour item back into the boxes with its stock
                // choice. Three boxes at 75,00 give 36 units and 225. The price stays 225 / 36 =
                // 6.25, and the note total becomes 225 + 10 = 235.
                Clicar(nf, "btnAlterarProduto");
                Assert.Equal(new[] { "NFE TESTE FARINHA", "Estoque" }, new[] { C<Control>(nf, "cmbProdutos").Text, C<Control>(nf, "cmbEstAmx").Text });
                Item(nf, "3", "75,00");
                Clicar(nf, "btnIncluirProduto");
                Assert.Equal(new object[] { 36m, 36m, 6.25m, 36m, 2L }, Estoque());
                Assert.Equal(new object[] { 0m, 12m, 235m }, Sql("SELECT m.Qtde, m.qtdealm, n.vProd FROM matprima m, nfeentrada n WHERE m.Codigo = 880002 AND n.emit = 880001").Rows[0].ItemArray);

                // Deleting the sugar row returns its 12 from qtdealm. Deleting the flour row
                // returns all 36, leaves no estoque rows for the supplier and leaves preco at
                // 6.25.
                itens.CurrentCell = itens.Rows[1].Cells[1];
                Clicar(nf, "btnExcluirProduto");
                Assert.Equal(0m, Valor("SELECT qtdealm FROM matprima WHERE Codigo = 880002"));
                itens.CurrentCell = itens.Rows[0].Cells[1];
                Clicar(nf, "btnExcluirProduto");
                Assert.Equal(new object[] { 0m, 0m, 6.25m, 0m, 0L }, Estoque());
                Assert.Equal(0, itens.Rows.Count);

                // A consigned note's item is listed in the grid but must leave every stock figure
                // unchanged.
                NotaGravada(nf, "880202", true);
                Escolher(nf, "cmbProdutos", "NFE TESTE FARINHA");
                Item(nf, "1", "10,00");
                Clicar(nf, "btnIncluirProduto");
                Assert.Equal(1, itens.Rows.Count);
                Assert.Equal(new object[] { 0m, 0m, 6.25m, 0m, 0L }, Estoque());
                // Delete confirmations are filtered out, so only the two save messages are
                // compared.
                Assert.Equal(new[] { "Nota fiscal cadastrada com sucesso!", "Nota fiscal cadastrada com sucesso!" },
                    janelas.Mensagens.Where(m => !m.StartsWith("Deseja realmente excluir")));
            }
        }

        /// <summary>Note 880301 saved with due dates of 150,00 and 100,00 (one cost centre) and 2 boxes of 12 kg at 75,00; then the user opens it again.</summary>
        static DataGridView NotaComItemAberta(NF nf)
        {
            // Both due dates use the one cost centre. Two boxes of flour at 75,00 are then added,
            // and the note is reopened through the search dialog.
            Cabecalho(nf, "880301", "150,00");
            Clicar(nf, "btnPainel");
            Escolher(nf, "cmbGrupoCustoLanc", "NFE Teste Grupo");
            Escolher(nf, "cmbCentroCustoLanc", "NFE Teste Compras");
            Digitar(nf, "txtValorLanc", "150,00");
            Clicar(nf, "btnInserirLanc");
            Digitar(nf, "txtValorLanc", "100,00");
            Clicar(nf, "btnInserirLanc");
            Clicar(nf, "btnOKLanc");
            Clicar(nf, "btnOK");
            C<TabControl>(nf, "tabControl1").SelectedIndex = 1;
            Clicar(nf, "btnIncluirProduto");
            Escolher(nf, "cmbProdutos", "NFE TESTE FARINHA");
            Item(nf, "2", "75,00");
            Clicar(nf, "btnIncluirProduto");
            // The search dialog handler is set before btnLocalizarNota opens it, and it picks the
            // row holding 880301.
            NaJanela<pesquisaNF>(f => Escolher(f, "880301"));
            Clicar(nf, "btnLocalizarNota");
            return C<DataGridView>(nf, "dgv");
        }

        [Fact]
        public void NotaAbertaMostraOQueFoiGravadoEGravaAsAlteracoes()
        {
            Preparar();
            using (var janelas = new Janelas())
            using (var nf = Abrir())
            {
                var itens = NotaComItemAberta(nf);
                Assert.Equal(new[] { "880301", "NFE TESTE FORNECEDOR", "98.765.432/0001-10", "1102", "Compra para comercialização" },
                    new[] { "txtNumeroNota", "cmbFornecedor", "txtCNPJFornecedor", "txtCFOPNota", "txtNaturezaOpNota" }.Select(c => C<Control>(nf, c).Text));
                // Two boxes of 12 show as the 24 units saved, formatted with four decimals.
                Assert.Equal(new[] { "NFE TESTE FARINHA", "24,0000" }, new[] { itens.Rows[0].Cells["xProd"].Value, itens.Rows[0].Cells["Quantidade"].Value });
                Assert.Equal(2, C<DataGridView>(nf, "dgvLanc").Rows.Count);

                // The first click enters edit mode and the second saves the changed total and
                // nature of operation.
                Clicar(nf, "btnAlterarNF");
                Digitar(nf, "txtValTotalNota", "200,00", "txtNaturezaOpNota", "Compra de farinha");
                Clicar(nf, "btnAlterarNF");
                Assert.Equal("Nota fiscal salva com sucesso", janelas.Mensagens.Last());
            }
            Assert.Equal(new object[] { 200m, "Compra de farinha" }, Sql("SELECT vNF, natOP FROM nfeentrada WHERE emit = 880001").Rows[0].ItemArray);
            // Editing the header leaves both saved due dates as they were.
            Assert.Equal(new object[] { 100m, 150m }, Sql("SELECT valor FROM landespesas WHERE idfornec = 880001 ORDER BY valor").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void NotaExcluidaDevolveOEstoqueEApagaItensEVencimentos()
        {
            Preparar();
            using (var janelas = new Janelas())
            using (var nf = Abrir())
            {
                NotaComItemAberta(nf);
                C<TabControl>(nf, "tabControl1").SelectedIndex = 1;
                // An item is added to the reopened note, sugar into Almoxarifado, so the deletion
                // must undo two kinds of stock.
                Clicar(nf, "btnAlterarProdutoNF");
                Escolher(nf, "cmbProdutos", "NFE TESTE ACUCAR");
                Escolher(nf, "cmbEstAmx", "Almoxarifado");
                Item(nf, "1", "10,00");
                Clicar(nf, "btnIncluirProduto");
                // Flour's Qtde still holds the 24 from the saved item before the note is deleted.
                Assert.Equal(24m, Estoque()[0]);
                Clicar(nf, "btnExcluirNota");
                Assert.Equal("Nota fiscal excluida com sucesso", janelas.Mensagens.Last());
            }
            // Deletion must return flour and sugar stock to zero and remove the estoque rows. As
            // asserted, the product's ajuste stays at 24 and preco stays at 6.25.
            Assert.Equal(new object[] { 0m, 0m, 6.25m, 24m, 0L }, Estoque());
            Assert.Equal(new object[] { 0m, 0m, 0m }, Sql("SELECT Qtde, qtdealm, estoque2 FROM matprima WHERE Codigo = 880002").Rows[0].ItemArray);
            // One sum covers remaining notes, due dates and orphaned flour items left without a
            // note, and every part must be zero.
            Assert.Equal(0L, Valor("SELECT (SELECT COUNT(*) FROM nfeentrada WHERE emit = 880001) + (SELECT COUNT(*) FROM landespesas WHERE idfornec = 880001)" +
                " + (SELECT COUNT(*) FROM infeentrada i LEFT JOIN nfeentrada n ON n.id = i.nfeid WHERE n.id IS NULL AND i.xProd = 'NFE TESTE FARINHA')"));
        }
    }
}
