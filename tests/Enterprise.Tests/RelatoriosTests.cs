/*
 * Checks the report wrappers and database helpers of three programs. Each cached wrapper is put in
 * a Container to get a Site before it creates its document. Both Banco classes run statements that
 * succeed and statements that fail against a live database. The ElbeRio example runs twice as a
 * separate process in a fresh folder, and the second run reads what the first one saved.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using CrystalDecisions.ReportSource;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>009 LanvaRel, 013 PritaNor and 017 CaptureExample: report wrappers and their DB/settings helpers.</summary>
    public class RelatoriosTests
    {
        [Fact]
        public void CadaRelatorioEmCacheCriaSeuDocumentoComOSiteDoWrapper()
        {
            var relatorios = new (ICachedReport wrapper, Type tipo)[]
            {
                (new LanvaRel.Cachedclientes1(), typeof(LanvaRel.clientes1)),
                (new PritaNor.Relatorios.Cachedcomandas11(), typeof(PritaNor.Relatorios.comandas11)),
                (new PritaNor.Relatorios.Cachedcomandas13(), typeof(PritaNor.Relatorios.comandas13)),
                (new PritaNor.Relatorios.Cachedcomandas14(), typeof(PritaNor.Relatorios.comandas14)),
                (new PritaNor.Relatorios.Cachedcomandas15(), typeof(PritaNor.Relatorios.comandas15)),
                (new PritaNor.Relatorios.Cachedcomandas16(), typeof(PritaNor.Relatorios.comandas16)),
                (new PritaNor.Relatorios.Cachedcomandas17(), typeof(PritaNor.Relatorios.comandas17)),
                (new PritaNor.Relatorios.Cachedcomandas18(), typeof(PritaNor.Relatorios.comandas18)),
            };
            foreach (var (wrapper, tipo) in relatorios)
            {
                // A Component's Site stays null until it is added to a container, so each wrapper
                // gets its own Container. Without it, the Assert.Same below would compare two
                // nulls and prove nothing.
                var container = new Container();
                container.Add((Component)wrapper);

                var documento = wrapper.CreateReport();

                Assert.IsType(tipo, documento);
                Assert.Same(((Component)wrapper).Site, documento.Site);
                Assert.True(wrapper.IsCacheable);
                Assert.False(wrapper.ShareDBLogonInfo);
                Assert.Equal(CachedReportConstants.DEFAULT_TIMEOUT, wrapper.CacheTimeOut);
                Assert.Null(wrapper.GetCustomizedCacheKey(null));
            }
        }

        [Fact]
        public void BancoDoLanvaRelEDoPritaNorConsultaEExecutaNoElmeVex()
        {
            // ErroBanco is read through a lambda so that each check sees the message left by the
            // call just before it, not the value it had at setup.
            var bancos = new (Func<string, bool> comando, Func<string, DataTable> consulta, Func<string> erro)[]
            {
                (LanvaRel.Banco.ComandoSql, LanvaRel.Banco.consulta, () => LanvaRel.configs.ErroBanco),
                (PritaNor.Banco.ComandoSql, PritaNor.Banco.consulta, () => PritaNor.configs.ErroBanco),
            };
            foreach (var (comando, consulta, erro) in bancos)
            {
                Assert.True(comando("CREATE TABLE IF NOT EXISTS relatorios_teste (id INT, nome VARCHAR(20))"));
                try
                {
                    Assert.True(comando("INSERT INTO relatorios_teste VALUES (7, 'Maria')"));
                    Assert.Equal("Maria", consulta("SELECT nome FROM relatorios_teste WHERE id = 7").Rows[0]["nome"]);
                    // A query that matches no row returns null, not an empty table, just as a
                    // failing query does below, so callers must check for null before touching
                    // Rows.
                    Assert.Null(consulta("SELECT nome FROM relatorios_teste WHERE id = 8"));

                    // On failure consulta returns null and ComandoSql returns false, and in both
                    // cases the reason, naming the missing table, is left in configs.ErroBanco.
                    Assert.Null(consulta("SELECT * FROM tabela_que_nao_existe"));
                    Assert.Contains("tabela_que_nao_existe", erro());
                    Assert.False(comando("DELETE FROM outra_que_nao_existe"));
                    Assert.Contains("outra_que_nao_existe", erro());
                }
                finally { comando("DROP TABLE relatorios_teste"); }
            }
        }

        static string Exemplo(string pasta, string args) =>
            Processo.Rodar(Path.Combine(pasta, "ElbeRioExemplo.exe"), args, pasta).saida;

        [Fact]
        public void ElbeRioLeOIniConsultaExecutaEGuardaConfiguracaoDoExe()
        {
            string pasta = Processo.Pasta("elberio");
            // Five levels up from the test output folder lies the repository root, and the
            // example's Debug net48 build output must already exist under it.
            string saida = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../examples/ElbeRioExemplo/bin/Debug/net48"));
            foreach (var f in Directory.GetFiles(saida)) File.Copy(f, Path.Combine(pasta, Path.GetFileName(f)));
            File.WriteAllText(Path.Combine(pasta, @"C:\ElmeVex\config.ini"), "[ElmeVex]\r\nIPServidor=127.0.0.1\r\n");
            string config = Path.Combine(pasta, "ElbeRioExemplo.exe.config");
            var xml = XDocument.Load(config);
            // Removing ultimaExecucao makes the first run print it empty. The second run then
            // reads the date that the first run saved into this same config file.
            xml.Descendants("add").Where(a => (string)a.Attribute("key") == "ultimaExecucao").Remove();
            xml.Save(config);

            // Each quoted argument is one SQL statement, the first a query and the second a
            // command, as the output lines checked below show.
            string primeira = Exemplo(pasta, "\"SELECT 'ok' AS r\" \"CREATE TABLE IF NOT EXISTS elberio_teste (id INT)\"");
            Assert.Contains("IPServidor: 127.0.0.1", primeira);
            Assert.Contains("comando: True", primeira);
            Assert.Contains("\nok", primeira);
            Assert.Contains("ultimaExecucao: \n", primeira);
            Assert.Contains("gravou: True", primeira);

            string segunda = Exemplo(pasta, "\"SELECT * FROM elberio_teste\" \"DROP TABLE elberio_teste\"");
            Assert.Contains("comando: True", segunda);
            Assert.Contains("nenhuma linha Erro banco local", segunda);
            Assert.Contains("ultimaExecucao: " + DateTime.Now.ToString("yyyy-MM-dd"), segunda);
        }

        [Fact]
        public void ElbeRioDizQueJaEstaRodandoQuandoOutroTemOMutex()
        {
            // The first check holds only while no other process owns the named mutex. While this
            // test owns it, having created it with initial ownership, IsAlreadyRunning must report
            // true.
            Assert.False(CaptureExample.Configs.IsAlreadyRunning());
            using (new Mutex(true, "Global\\ElbeRio.dll"))
                Assert.True(CaptureExample.Configs.IsAlreadyRunning());
        }
    }
}
