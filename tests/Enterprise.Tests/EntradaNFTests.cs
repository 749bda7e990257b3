/*
 * Tests four more windows of the same program: XML export, inventory file, value check and
 * transport. Each window is shown, its buttons are clicked, and its private controls are reached
 * by reflection. A Usuario timer plays the person at the screen: it records and closes message
 * boxes, answers save dialogs with a set path, and hands other new windows to a callback. Exportar
 * and Inventario set up the folder, settings and database a window reads before it is shown. The
 * export tests write XML files into a working folder; the inventory test seeds a database of its
 * own, and the value test seeds elmevex under EF- numbers, which it clears first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EntradaNF;
using Ionic.Zip;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>018 JalroNia (EntradaNF): the windows driven as a user drives them, against MariaDB.</summary>
    public class EntradaNFTests
    {
        const string Conexao = "Server=127.0.0.1;Uid=root;Pwd=x;SslMode=None;AllowUserVariables=true;Database=";

        static T Campo<T>(object objeto, string nome)
        {
            Type tipo = objeto.GetType();
            while (tipo.GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null) tipo = tipo.BaseType;
            return (T)tipo.GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(objeto);
        }

        static void Sql(string banco, params string[] comandos)
        {
            using (var con = new MySqlConnection(Conexao + banco))
            {
                con.Open();
                foreach (string c in comandos) new MySqlCommand(c, con).ExecuteNonQuery();
            }
        }

        static void Esperar(Func<bool> pronto)
        {
            // Polls up to 300 times at 50 ms, about 15 s, pumping messages each time so the
            // window's events and timers run. It returns when the condition holds or time runs
            // out, and does not fail on a timeout.
            for (int i = 0; i < 300 && !pronto(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        }

        /// <summary>
        /// The user at the screen: every 100 ms looks at the open windows; answers a Save dialog with Arquivo, reads and
        /// closes each message box, and does NaJanela on the program's own windows. After 30 s it closes them all.
        /// </summary>
        sealed class Usuario : IDisposable
        {
            readonly Timer timer = new Timer { Interval = 100 };
            /// <summary>
            /// Forms already handled, so each one is acted on once even though it stays in
            /// OpenForms across several ticks.
            /// </summary>
            readonly HashSet<Form> vistas = new HashSet<Form>();
            public readonly List<string> Mensagens = new List<string>();
            /// <summary>
            /// The path typed into save dialogs; NaJanela, when set, receives every other window
            /// that newly becomes visible.
            /// </summary>
            public string Arquivo;
            public Action<Form> NaJanela;
            int ticks;

            public Usuario()
            {
                timer.Tick += (s, e) => Olhar();
                timer.Start();
            }

            void Olhar()
            {
                // After 300 ticks of 100 ms (30 s), every open form is closed instead of handled,
                // so a test stuck on a modal window still ends.
                bool tarde = ++ticks > 300;
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (tarde) { f.BeginInvoke(new Action(f.Close)); continue; }
                    // Hidden forms and forms seen before are skipped; HashSet.Add returns false
                    // for a repeat.
                    if (!f.Visible || !vistas.Add(f)) continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The text comes from the box's private msgbox_text field and is kept in
                        // order for the assertions.
                        Mensagens.Add(Campo<string>(f, "msgbox_text"));
                        f.BeginInvoke(new Action(f.Close));
                    }
                    else if (f.GetType().Name == "DialogForm")
                    {
                        // The dialog's owner FileDialog holds the name box and the save button.
                        // When Janelas.SemMiniaturas returns false, the form leaves vistas so the
                        // next tick tries again.
                        var dialogo = Campo<FileDialog>(f, "owner");
                        if (!Janelas.SemMiniaturas(f, () =>
                        {
                            Campo<ComboBox>(dialogo, "fileNameComboBox").Text = Arquivo;
                            Campo<Button>(dialogo, "openSaveButton").PerformClick();
                        })) vistas.Remove(f);
                    }
                    else if (NaJanela != null)
                    {
                        Form janela = f;
                        // BeginInvoke lets the tick return before the callback runs, since the
                        // callback may open a modal dialog of its own.
                        f.BeginInvoke(new Action(() => NaJanela(janela)));
                    }
                }
            }

            public void Dispose() => timer.Dispose();
        }

        /// <summary>
        /// Opens ExportarXMLs with start date 1 March 2024, clicks Exportar and waits until the
        /// button is enabled again. Returns the messages shown and the lines of listBox1, and
        /// restores the working directory even when something throws.
        /// </summary>
        static (List<string> mensagens, List<string> log) Exportar(string pasta, string zip)
        {
            string antes = Environment.CurrentDirectory;
            Environment.CurrentDirectory = pasta;   // the C:\ElmeVex\DFe\... folders are names in the working directory
            try
            {
                Configs.bancodedados = Conexao + "elmevex";
                // The CNPJ names the company folder under DFe that the export reads.
                Configs.cnpj = "11222333000181";
                Configs.dirPadrao = pasta;   // its Logs folder
                using (var usuario = new Usuario { Arquivo = zip })
                using (var janela = new ExportarXMLs())
                {
                    janela.Show();
                    Campo<DateTimePicker>(janela, "dtpDtInicio").Value = new DateTime(2024, 3, 1);
                    var exportar = Campo<Button>(janela, "btnExportar");
                    exportar.PerformClick();
                    Esperar(() => exportar.Enabled);
                    return (usuario.Mensagens, Campo<ListBox>(janela, "listBox1").Items.Cast<string>().ToList());
                }
            }
            finally { Environment.CurrentDirectory = antes; }
        }

        static void Xml(string pasta, string caminho, string conteudo)
        {
            // Creates the folders first, so any nested path can be written in one call.
            Directory.CreateDirectory(Path.Combine(pasta, Path.GetDirectoryName(caminho)));
            File.WriteAllText(Path.Combine(pasta, caminho), conteudo);
        }

        [Fact]
        public void ExportarXMLsZipaOMesComAsNotasAutorizadasCanceladasEInutilizadas()
        {
            string pasta = Processo.Pasta("exportarxmls"), dfe = @"C:\ElmeVex\DFe\nfesaida\";
            // A (cStat 100, March) is expected in the zip; B with cStat 110 and C from April are
            // not.
            Xml(pasta, dfe + @"11222333000181\NFe\202403\NFe\/A-nfe.xml", "<nfeProc><protNFe><infProt><cStat>100</cStat></infProt></protNFe></nfeProc>");
            Xml(pasta, dfe + @"11222333000181\NFe\202403\NFe\/B-nfe.xml", "<nfeProc><protNFe><infProt><cStat>110</cStat></infProt></protNFe></nfeProc>");
            Xml(pasta, dfe + @"11222333000181\NFe\202404\NFe\/C-nfe.xml", "<nfeProc><protNFe><infProt><cStat>100</cStat></infProt></protNFe></nfeProc>");
            // The inutilisation D (102), the cancellation E (135) and the NFCe F (100) are taken
            // as well, making four entries.
            Xml(pasta, dfe + @"Inu\11222333000181\NFe\202403\Inu\/D-inu.xml", "<r><retInutNFe><infInut><cStat>102</cStat></infInut></retInutNFe></r>");
            Xml(pasta, dfe + @"Eventos\11222333000181\NFe\202403\Evento\Cancelamento/E-can.xml", "<r><retEvento><infEvento><cStat>135</cStat></infEvento></retEvento></r>");
            Xml(pasta, dfe + @"11222333000181\NFCe\202403\NFCe\/F-nfce.xml", "<nfeProc><protNFe><infProt><cStat>100</cStat></infProt></protNFe></nfeProc>");
            string zip = Path.Combine(pasta, "notas.zip");

            var (mensagens, log) = Exportar(pasta, zip);

            Assert.Empty(mensagens);
            // Entries are compared in ordinal order; D and E sit in the zip's NFe folder beside A.
            using (var arquivo = ZipFile.Read(zip))
                Assert.Equal(new[] { "NFCe/F-nfce.xml", "NFe/A-nfe.xml", "NFe/D-inu.xml", "NFe/E-can.xml" },
                    arquivo.Entries.Select(e => e.FileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            // One log line per exported file.
            Assert.Equal(4, log.Count);
        }

        [Fact]
        public void ExportarXMLsDeUmMesSemNotasDizQueNaoHaArquivos()
        {
            string pasta = Processo.Pasta("exportarxmls"), zip = Path.Combine(pasta, "notas.zip");

            var (mensagens, log) = Exportar(pasta, zip);

            Assert.Equal(new[] { "Nenhum arquivo encontrado para exportação!" }, mensagens);
            Assert.Equal(new[] { "Nenhum arquivo encontrado para exportação!" }, log);
            // No zip is written when nothing is found.
            Assert.False(File.Exists(zip));
        }

        // inventario reads the first row of empresa: it runs in a database of its own, so no other part's rows come in
        static inventario Inventario(params string[] comandos)
        {
            // Creates entradanf_testes, empties empresa and matprima, then runs the given inserts,
            // so the first empresa row is the one the test adds.
            Sql("", "CREATE DATABASE IF NOT EXISTS entradanf_testes",
                "CREATE TABLE IF NOT EXISTS entradanf_testes.empresa LIKE elmevex.empresa",
                "CREATE TABLE IF NOT EXISTS entradanf_testes.matprima LIKE elmevex.matprima",
                "DELETE FROM entradanf_testes.empresa", "DELETE FROM entradanf_testes.matprima");
            Sql("entradanf_testes", comandos);
            Configs.bancodedados = Conexao + "entradanf_testes";
            var janela = new inventario();
            janela.Show();
            // The period 1–31 December 2025 shows up in the 10 and 75 records.
            Campo<DateTimePicker>(janela, "dt1sintegra").Value = new DateTime(2025, 12, 1);
            Campo<DateTimePicker>(janela, "dt2sintegra").Value = new DateTime(2025, 12, 31);
            return janela;
        }

        [Fact]
        public void InventarioGravaOSintegraComEmpresaEEstoque()
        {
            string arquivo = Path.Combine(Processo.Pasta("inventario"), "inventario.txt");
            using (var usuario = new Usuario { Arquivo = arquivo })
            using (var janela = Inventario(
                "INSERT INTO empresa (cnpj, ie, razao, endereco, numero, complemento, bairro, cidade, estado, cep, telefone) VALUES " +
                "('11.222.333/0001-81', '123.456.789', 'Comércio Teste de Alimentos e Bebidas Ltda', 'Rua A', '12', 'Sala 2', 'Centro', 'Campinas', 'SP', '13010-000', '1933334444')",
                "INSERT INTO matprima (Codigo, Descricao, Unidade, ncm, ajuste, preco) VALUES " +
                "(7, 'Açúcar', 'KG', '17019900', 12.5, 4.2), (8, 'Sal', 'KG', '25010020', 0, 2)"))
            {
                // The file goes to the path the Usuario types into the save dialog.
                Campo<Button>(janela, "btnGerar").PerformClick();

                Assert.Equal(new[] { "Arquivo Gerado com Sucesso!" }, usuario.Mensagens);
            }
            // CNPJ, IE and CEP lose their punctuation and the name is cut to its field width. 12.5
            // KG is written as 0000000012500, and 12.5 × 4.2 = 52.50 as 0000000005250. 'Açúcar'
            // loses its accents, Sal is left out because its ajuste is 0, and the 90 line counts
            // one 74, one 75 and 5 lines in all.
            Assert.Equal(new[]
            {
                "10" + "11222333000181" + "123456789     " + "Comércio Teste de Alimentos e Bebid" + "Campinas".PadRight(30) + "SP" + "0000000000" + "20251201" + "20251231" + "331",
                "11" + "Rua A".PadRight(34) + "00012" + "Sala 2".PadRight(22) + "Centro".PadRight(15) + "13010000" + "Comércio Teste de Alimentos " + "001933334444",
                "74" + "20251231" + "7".PadRight(14) + "0000000012500" + "0000000005250" + "1" + "00000000000000" + new string(' ', 14 + 2 + 45),
                "75" + "20251201" + "20251231" + "7".PadRight(14) + "17019900" + "Acucar".PadRight(53) + "KG    " + "00000" + "0000" + "00000" + "0000000000000",
                "90" + "11222333000181" + "123456789     " + "74" + "00000001" + "75" + "00000001" + "99" + "00000005".PadRight(73) + "1",
            }, File.ReadAllLines(arquivo));
        }

        [Fact]
        public void InventarioSemEmpresaParaNaFaltaDaLinha()
        {
            using (var janela = Inventario())
                Assert.Throws<NullReferenceException>(() => Campo<Button>(janela, "btnGerar").PerformClick());
        }

        [Fact]
        public void VerificarValoresMostraAsNotasDeFevereiroCujoTotalDifereDaTempnota()
        {
            Configs.bancodedados = Conexao + "elmevex";
            // EF- rows are deleted first so reruns start clean; items reach their note through @id
            // or LAST_INSERT_ID().
            Sql("elmevex",
                "DELETE i FROM infeentrada i JOIN nfeentrada n ON n.id = i.nfeid WHERE n.nNF LIKE 'EF-%'",
                "DELETE FROM nfeentrada WHERE nNF LIKE 'EF-%'", "DELETE FROM tempnota WHERE nnfe LIKE 'EF-%'",
                "INSERT INTO nfeentrada (nNF, dhSaiEnt) VALUES ('EF-1', '2017-02-10')", "SET @id = LAST_INSERT_ID()",
                "INSERT INTO infeentrada (nfeid, vProd, ICMSCST, IPIvIPI) VALUES (@id, 100, 10, 5), (@id, 1, 0, 0)",
                "INSERT INTO nfeentrada (nNF, dhSaiEnt) VALUES ('EF-2', '2017-02-28')",
                "INSERT INTO infeentrada (nfeid, vProd, ICMSCST, IPIvIPI) VALUES (LAST_INSERT_ID(), 80, 0, 0)",
                "INSERT INTO nfeentrada (nNF, dhSaiEnt) VALUES ('EF-3', '2017-03-01')",
                "INSERT INTO nfeentrada (nNF, dhSaiEnt, vFrete, vOutro) VALUES ('EF-4', '2017-02-15', 20, 5)",
                "INSERT INTO infeentrada (nfeid, vProd, ICMSCST, IPIvIPI) VALUES (LAST_INSERT_ID(), 100, 0, 0)",
                "INSERT INTO tempnota (nnfe, valornota) VALUES ('EF-1', 120), ('EF-2', 80), ('EF-3', 1), ('EF-4', 125)");

            using (var usuario = new Usuario())
            using (var janela = new verificarvalores())
            {
                janela.Show();
                Campo<Button>(janela, "button1").PerformClick();

                // Messages for notes that are not EF- ones are filtered out, because elmevex may
                // hold other rows.
                Assert.Equal(new[] { "Nota: EF-1   116,00 - 120,00" }, usuario.Mensagens.Where(m => !m.StartsWith("Nota: ") || m.StartsWith("Nota: EF-")));
            }
        }

        [Fact]
        public void TransportadorDevolveOTransportadorEOsVolumesQueOUsuarioEntrou()
        {
            Configs.banco = "elmevex";
            Configs.bancodedados = Conexao + "elmevex";
            // Test municipalities are removed and reinserted so reruns do not duplicate them.
            Sql("elmevex", "DELETE FROM municipio WHERE codigo BETWEEN 9900001 AND 9900009",
                "INSERT INTO municipio VALUES (9900001, 'Zuzulândia', 'SP'), (9900002, 'Zuzu do Sul', 'RS')");
            // frete starts at 9, so the assertion shows the dialog replaced it with the value
            // chosen.
            var transp = new transportador { frete = "9" };
            using (var usuario = new Usuario())
            {
                // Called once per new window. The transport form is filled, then btnVolumes opens
                // VolumesTrasnp modally; the second branch handles it during that wait, and Salvar
                // follows.
                usuario.NaJanela = janela =>
                {
                    if (janela is transportador)
                    {
                        Campo<ComboBox>(janela, "cmbFrete").SelectedValue = 1;
                        Campo<TextBox>(janela, "txtRazao").Text = "Transportes Zuzu";
                        Campo<TextBox>(janela, "txtCNPJ").Text = "11222333000181";
                        Campo<ComboBox>(janela, "cmbUF").Text = "SP";
                        var municipios = Campo<ComboBox>(janela, "cmbMunicipio");
                        // The municipality list follows the state just set; FindStringExact
                        // selects the entry by its text.
                        municipios.SelectedIndex = municipios.FindStringExact("Zuzulândia");
                        Campo<Button>(janela, "btnVolumes").PerformClick();
                        Campo<Button>(janela, "btnSalvar").PerformClick();
                    }
                    else if (janela is VolumesTrasnp)
                    {
                        Campo<TextBox>(janela, "txtNum").Text = "1";
                        Campo<TextBox>(janela, "txtMarca").Text = "Zuzu";
                        Campo<TextBox>(janela, "txtEspecie").Text = "Caixa";
                        Campo<NumericUpDown>(janela, "nudQtd").Value = 2;
                        Campo<NumericUpDown>(janela, "nudPesoL").Value = 10.5m;
                        Campo<NumericUpDown>(janela, "nudPesoB").Value = 11m;
                        foreach (string lacre in new[] { "L1", "L2" })
                        {
                            Campo<TextBox>(janela, "txtLacre").Text = lacre;
                            // Each seal is added with btnLacres; the grid cell holds them joined
                            // by '~'.
                            Campo<Button>(janela, "btnLacres").PerformClick();
                        }
                        Campo<Button>(janela, "btnSalvar").PerformClick();
                        janela.Close();
                    }
                };
                // ShowDialog blocks here; the Usuario timer keeps ticking in the dialog's message
                // loop and drives it.
                transp.ShowDialog();
            }

            Assert.True(transp.salvar);
            Assert.Equal(new[] { "1", "Transportes Zuzu", "SP", "Zuzulândia", "11222333000181" },
                new[] { transp.frete, transp.razao, transp.uf, transp.municipio, transp.cnpjcpf });
            // The new-row placeholder is skipped, and the single volume row holds the typed
            // values, with the numbers as decimal.
            Assert.Equal(new object[] { "1", "Zuzu", "Caixa", 2m, 10.5m, 11m, "L1~L2" },
                transp.Volumes.dgvVolumes.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Single().Cells.Cast<DataGridViewCell>().Select(c => c.Value));
        }
    }
}
