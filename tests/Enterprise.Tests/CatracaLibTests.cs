/*
 * Drives the CatracaHost example as a separate mono process, connected over loopback TCP to a stub
 * turnstile from Stubs.Catraca, with MariaDB as the store. ComCatraca picks a free port, starts
 * the stub, and writes the port and the test's keys into the copied App.config. It then launches
 * the host and waits for its connection before running the test's steps. The stub simulates card
 * reads and records the frames the host sends back. The host's stdout lines are collected for
 * impresso to await, and the logs and cadcomanda rows are checked directly. Limpar removes each
 * test's comanda numbers beforehand, so reruns start from the same rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using MySql.Data.MySqlClient;
using Stubs.Catraca;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>003 CatracaLib with 007 Diversos, run through examples/CatracaHost against the turnstile stand-in and MariaDB.</summary>
    public class CatracaLibTests
    {
        /// <summary>
        /// The exact frame the stub must receive on a release with the default messages; Bloqueado
        /// is the blocking counterpart.
        /// </summary>
        const string Liberado = "01+REON+00+6]8]ACESSO LIBERADO}VOLTE SEMPRE]";
        const string Bloqueado = "01+REON+00+30]8]COMANDA NAO LIBERADA}PROCURE O CAIXA]";
        /// <summary>
        /// The host's build output, located relative to the test binaries.
        /// </summary>
        static readonly string Bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../../examples/CatracaHost/bin/Debug/net48"));

        /// <summary>
        /// Opens a connection per call and returns the first column of the first row. Statements
        /// joined by semicolons run as one batch.
        /// </summary>
        static object Sql(string sql)
        {
            using (var c = new MySqlConnection("Server=127.0.0.1;Database=elmevex;uid=root;pwd=DB_PASSWORD_PLACEHOLDER"))
            {
                c.Open();
                return new MySqlCommand(sql, c).ExecuteScalar();
            }
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick an unused port. The listener is stopped at once so
        /// the stub can bind that port instead.
        /// </summary>
        static int PortaLivre()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int porta = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return porta;
        }

        /// <summary>The example host in a folder of its own: App.config's keys set, C:\ElmeVex\config.ini naming the DB server.</summary>
        static string Preparar(Dictionary<string, string> chaves)
        {
            string pasta = Processo.Pasta("catraca");
            // The whole host build is copied, so each test edits its own config and never the
            // shared one.
            foreach (var f in Directory.GetFiles(Bin)) File.Copy(f, Path.Combine(pasta, Path.GetFileName(f)));
            string arquivo = Path.Combine(pasta, "CatracaHost.exe.config");
            var config = XDocument.Load(arquivo);
            // Only add elements already in the config are changed. A key with no matching add
            // element is ignored, not added.
            foreach (var add in config.Descendants("add").Where(a => chaves.ContainsKey((string)a.Attribute("key"))))
                add.SetAttributeValue("value", chaves[(string)add.Attribute("key")]);
            config.Save(arquivo);
            File.WriteAllText(Path.Combine(pasta, @"C:\\ElmeVex\\config.ini"), "[ElmeVex]\r\nIPServidor=127.0.0.1\r\n");
            return pasta;
        }

        /// <summary>Starts the turnstile stand-in and the host connected to it, runs the test's steps, then ends both.</summary>
        static void ComCatraca(Dictionary<string, string> chaves, Action<Catraca, Func<string, bool>> passos)
        {
            // The port is chosen before the stub starts and is written into the host's config as
            // "porta", so the host dials the stub.
            int porta = PortaLivre();
            var catraca = new Catraca(porta);
            catraca.Iniciar();
            chaves["porta"] = porta.ToString();
            var psi = new ProcessStartInfo("mono", "CatracaHost.exe")
            {
                WorkingDirectory = Preparar(chaves),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            };
            var linhas = new List<string>();
            // Returns true once a collected stdout line contains the text, waiting up to 30 s.
            // Monitor.Wait releases the lock and wakes on each PulseAll from the output handler.
            // On timeout, one final check of the lines decides the result.
            Func<string, bool> impresso = trecho =>
            {
                lock (linhas)
                    for (DateTime fim = DateTime.Now.AddSeconds(30); !linhas.Any(l => l.Contains(trecho)); )
                        if (DateTime.Now > fim || !Monitor.Wait(linhas, fim - DateTime.Now)) return linhas.Any(l => l.Contains(trecho));
                return true;
            };
            using (var p = Process.Start(psi))
            {
                // Each new stdout line is added under the same lock and wakes every waiting
                // impresso call.
                p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (linhas) { linhas.Add(e.Data); Monitor.PulseAll(linhas); } };
                p.BeginOutputReadLine();
                try
                {
                    // The steps start only after the host has opened its first connection to the
                    // stub.
                    Assert.True(catraca.Esperar(() => catraca.Conexoes == 1, 30), "o host não conectou na catraca");
                    passos(catraca, impresso);
                }
                finally
                {
                    // Closing stdin gives the host end of input. It then has 10 s to exit before
                    // it is killed, and the stub is stopped last.
                    p.StandardInput.Close();
                    if (!p.WaitForExit(10000)) p.Kill();
                    catraca.Parar();
                }
            }
        }

        /// <summary>
        /// Counts log rows with the exact message the client writes, e.g. acao "Liberado" with
        /// comanda "94101" matches 'Catraca: Liberado saida comanda: 94101'.
        /// </summary>
        static long Logs(string comanda, string acao) => Convert.ToInt64(Sql("select count(*) from logs where log = 'Catraca: " + acao
            + " saida comanda: " + comanda + "' and usuario = 'CATRACA' and tipo = 'SISTEMA'"));

        static void Limpar(params string[] comandas)
        {
            string lista = string.Join(",", comandas);
            // substring_index(log, ' ', -1) is the text after the last space, i.e. the comanda
            // number in those log messages, so only this test's log rows are removed.
            Sql("delete from cadcomanda where Numero in (" + lista + "); delete from comanda where comanda in (" + lista + ");"
                + "delete from logs where tipo = 'SISTEMA' and usuario = 'CATRACA' and substring_index(log, ' ', -1) in (" + lista + ")");
        }

        [Fact]
        public void ComandaLivreLiberaASaidaGravaOLogEFicaBloqueada()
        {
            Limpar("94101");
            // A comanda marked LIVRE should be released once and then switched to BLOQUEADO, as
            // checked after the host ends.
            Sql("insert into cadcomanda (Numero, catraca) values (94101, 'LIVRE')");

            ComCatraca(new Dictionary<string, string>(), (catraca, impresso) =>
            {
                catraca.LerCartao("94101");
                Assert.True(impresso("Catraca: Liberado saida comanda: 94101"));
                Assert.Equal(new[] { Liberado }, catraca.Recebidos);
            });

            Assert.Equal("BLOQUEADO", Sql("select catraca from cadcomanda where Numero = 94101"));
            Assert.Equal(1, Logs("94101", "Liberado"));
        }

        [Fact]
        public void ComandaJaBloqueadaRecebeOBloqueioComAsMensagensDoConfig()
        {
            Limpar("94102");
            Sql("insert into cadcomanda (Numero, catraca) values (94102, 'BLOQUEADO')");

            // These keys replace the two text parts of the block frame, as the expected frame
            // shows.
            ComCatraca(new Dictionary<string, string> { ["mensagembloqueado"] = "SAIDA NEGADA", ["mensagembloqueado1"] = "VA AO CAIXA" },
                (catraca, impresso) =>
                {
                    catraca.LerCartao("94102");
                    Assert.True(impresso("Catraca: Bloqueado a saida comanda: 94102"));
                    Assert.Equal(new[] { "01+REON+00+30]8]SAIDA NEGADA}VA AO CAIXA]" }, catraca.Recebidos);
                });

            Assert.Equal(1, Logs("94102", "Bloqueado a"));
        }

        [Fact]
        public void SemConsumoLiberaSoAComandaSemConsumoAberto()
        {
            Limpar("94103", "94104");
            // With semConsumo on, 94103 has an open comanda row and must be blocked. 94104 has
            // none and must be released, even though neither has a cadcomanda row.
            Sql("insert into comanda (comanda) values (94103)");

            ComCatraca(new Dictionary<string, string> { ["semConsumo"] = "1" }, (catraca, impresso) =>
            {
                catraca.LerCartao("94103");
                Assert.True(impresso("Catraca: Bloqueado a saida comanda: 94103"));
                catraca.LerCartao("94104");
                Assert.True(impresso("Catraca: Liberado saida comanda: 94104"));
                Assert.Equal(new[] { Bloqueado, Liberado }, catraca.Recebidos);
            });
        }

        [Fact]
        public void QuandoACatracaDerrubaAConexaoOClienteConectaDeNovo()
        {
            // 94105 has no cadcomanda row, and that is answered with a block.
            Limpar("94105");

            ComCatraca(new Dictionary<string, string>(), (catraca, impresso) =>
            {
                catraca.LerCartao("94105");
                Assert.True(impresso("Catraca: Bloqueado a saida comanda: 94105"));
                // After the stub drops the link, a second connection must arrive, and a second
                // read on it must produce a second identical block frame.
                catraca.Desconectar();
                Assert.True(catraca.Esperar(() => catraca.Conexoes == 2, 30), "o cliente não reconectou");
                catraca.LerCartao("94105");
                Assert.True(catraca.Esperar(() => catraca.Recebidos.Count == 2, 30));
                Assert.Equal(new[] { Bloqueado, Bloqueado }, catraca.Recebidos);
                // the client answers the turnstile before it writes the log row: the host must still run meanwhile
                BackupDRADATOSystemTests.Esperar(() => Logs("94105", "Bloqueado a") == 2, "o log da segunda leitura", 30);
            });
        }

        [Fact]
        public void InserirSeguroEConsultaSeguraLigamOsParametrosPelaOrdem()
        {
            Limpar("94106");
            // Without a command the host is started here with arguments: a SQL text with ?
            // placeholders followed by its values in order.
            string pasta = Preparar(new Dictionary<string, string>());
            string exe = Path.Combine(pasta, "CatracaHost.exe");

            // An insert prints True or False. A select prints the row's columns joined by ';', and
            // prints nothing when no row matches.
            Assert.Equal("True", Processo.Rodar(exe, "\"insert into cadcomanda (catraca, Numero) values (?, ?)\" X 94106", pasta).saida.Trim());
            Assert.Equal("X;94106", Processo.Rodar(exe, "\"select catraca, Numero from cadcomanda where Numero = ?\" 94106", pasta).saida.Trim());
            Assert.Equal("False", Processo.Rodar(exe, "\"insert into sem_tabela values (?)\" 1", pasta).saida.Trim());
            Assert.Equal("", Processo.Rodar(exe, "\"select 1 from cadcomanda where Numero = ?\" 94199", pasta).saida.Trim());
        }
    }
}
