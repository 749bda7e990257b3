/*
 * Runs the backup service end to end under mono-service against the local MariaDB and checks what
 * it leaves on disk and in its log. Preparar builds a private folder with the exe and an ini,
 * Servico starts the service there, and Esperar polls Dumps and Log until the expected files and
 * lines appear. Parar then stops the service with SIGTERM. Rodar and Sql shell out to mysql, bash,
 * kill and python3, and CatracaLibTests reuses Esperar. The XML test does not wait for the timer:
 * it loads the exe in its own AppDomain and calls the private handler by reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BackupDRADATOSystem;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>002 BackupDRADATOSystem: the backup service run with mono-service, on the test MariaDB.</summary>
    public class BackupDRADATOSystemTests
    {
        /// <summary>A folder with the service's exe and a configBackup.ini that dumps elmevex into bk1/ and bk2/ of the folder.</summary>
        internal static string Preparar(string nome)
        {
            // Processo.Pasta gives each test its own folder, so the dumps, logs and lock file of
            // one test never mix with another's.
            string pasta = Processo.Pasta(nome);
            File.Copy(Processo.Exe("BackupDRADATOSystem.exe"), Path.Combine(pasta, "BackupDRADATOSystem.exe"));
            // Every path in the ini points inside the test folder: the log goes to log/ and the
            // two dump targets go to bk1/ and bk2/. The mysql client is expected in /usr/bin/.
            File.WriteAllText(Path.Combine(pasta, "configBackup.ini"), "[Backup]\nElmeVex=1\nElmeVexMysql=/usr/bin/\n" +
                "ElmeVexDefaultLog=" + pasta + "/log/\nElmeVexlocal=" + pasta + "/bk1/\nElmeVexlocalsecundario=" + pasta + "/bk2/\n");
            return pasta;
        }

        /// <summary>
        /// Runs a program to completion and returns its stdout followed by its stderr. The process
        /// is killed and a TimeoutException is thrown if it has not exited within segundos seconds
        /// after its output ends.
        /// </summary>
        internal static string Rodar(string programa, string args, int segundos = 60)
        {
            var psi = new ProcessStartInfo(programa, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                // stderr is drained asynchronously while stdout is read synchronously, so a child
                // that fills the stderr pipe cannot block while this code waits on stdout.
                var erro = p.StandardError.ReadToEndAsync();
                string saida = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(segundos * 1000)) { p.Kill(); throw new TimeoutException(programa + " " + args); }
                return saida + erro.Result;
            }
        }

        /// <summary>
        /// -N drops the column header, so a one-value query comes back as just that value plus a
        /// newline, and callers Trim it.
        /// </summary>
        internal static string Sql(string comando) => Rodar("mysql", "-h127.0.0.1 -uroot -N -e \"" + comando + "\"");

        /// <summary>
        /// Polls the condition every 100 ms, e.g. 600 polls for the default 60 s. It checks once
        /// more at the end so a timeout fails with a message naming what was awaited.
        /// </summary>
        internal static void Esperar(Func<bool> condicao, string oQue, int segundos = 60)
        {
            for (int i = 0; i < segundos * 10 && !condicao(); i++) Thread.Sleep(100);
            Assert.True(condicao(), "esperando: " + oQue);
        }

        /// <summary>The elmevex dumps (zips) in a backup folder: the code appends "\" to the folder, a part of the name here.</summary>
        internal static string[] Dumps(string pasta, string local, string banco = "elmevex")
        {
            // Path.Combine leaves the trailing backslash in place, so on Unix the folder searched
            // is literally named "elmevex\". A missing folder yields an empty array instead of
            // throwing.
            string dir = Path.Combine(pasta, local, banco + "\\");
            // Sorting by name puts the dumps in the order of the timestamp their names hold.
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.zip").OrderBy(f => f).ToArray() : new string[0];
        }

        /// <summary>
        /// As in Dumps, the backslash makes "backups\" a single folder name. The text of all its
        /// .log files is joined, so a check can find a line in any of them.
        /// </summary>
        internal static string Log(string pasta) => string.Concat(Directory.GetFiles(Path.Combine(pasta, "backups\\"), "*.log").Select(File.ReadAllText));

        /// <summary>
        /// The lock file lives in the test folder, so services started by concurrent tests do not
        /// contend for one lock. --no-daemon keeps the service in this process so its Id can be
        /// signalled and awaited. The working directory makes the ini beside the exe the one that
        /// is read.
        /// </summary>
        static Process Servico(string pasta) => Process.Start(new ProcessStartInfo("mono-service", "-l:" + pasta + "/servico.lock --no-daemon BackupDRADATOSystem.exe")
        { WorkingDirectory = pasta, UseShellExecute = false });

        static void Parar(Process servico)
        {
            Rodar("kill", servico.Id.ToString());   // SIGTERM: mono-service calls OnStop
            // Up to 90 s are allowed for OnStop to finish before the test fails.
            Assert.True(servico.WaitForExit(90000));
        }

        [Fact]
        public void ServicoFazODumpDoElmevexNasDuasPastasQueRestauraEAnotaNoLog()
        {
            // A fresh GUID marks the row this test inserts, so the restore check finds this run's
            // row and cleanup removes only it.
            string marca = Guid.NewGuid().ToString("N");
            Sql("CREATE TABLE IF NOT EXISTS elmevex.backup_teste (id varchar(40)); INSERT INTO elmevex.backup_teste VALUES ('" + marca + "')");
            string pasta = Preparar("backup");
            // On Unix the drive letter and backslashes are ordinary characters, so this creates
            // one folder inside the test folder whose name is the whole Windows path.
            Directory.CreateDirectory(Path.Combine(pasta, @"C:\ElmeVex\DFe\nfesaida"));   // the NF-e folder: wpsdfe is dumped too
            // The first 8 hex characters of the marker keep the restore database name unique per
            // run.
            string restaura = "backup_restaura_" + marca.Substring(0, 8);
            var servico = Servico(pasta);
            try
            {
                // The test waits for exactly one dump in each folder and for both databases' log
                // lines. The completion line must name the bk2 dump.
                Esperar(() => Dumps(pasta, "bk1").Length == 1 && Dumps(pasta, "bk2").Length == 1 && Log(pasta).Contains("banco wpsdfe:")
                    && Log(pasta).Contains("Backup do banco elmevex concluído: " + Dumps(pasta, "bk2")[0]), "os dumps");   // the log is written async
                Parar(servico);

                Sql("CREATE DATABASE " + restaura);
                // python3's zipfile module extracts the dump, and mysql --force loads every
                // extracted .sql into the empty database, continuing past statement errors.
                Rodar("bash", "-c \"python3 -m zipfile -e '" + Dumps(pasta, "bk1")[0] + "' '" + pasta + "/sql' && mysql --force -h127.0.0.1 -uroot " +
                    restaura + " < '" + pasta + "'/sql/*.sql\"");
                // The restored copy must hold the marker row inserted before the service started,
                // which shows the dump carried live data.
                Assert.Equal(marca, Sql("SELECT id FROM " + restaura + ".backup_teste WHERE id = '" + marca + "'").Trim());

                string log = Log(pasta);
                Assert.Contains("Inicio do serviço de backup", log);
                Assert.Contains("Backup do banco elmevex concluído: " + Dumps(pasta, "bk2")[0], log);
                Assert.Contains("Erro no backup do banco wpsdfe: mysqldump terminou com código", log);   // no such database here
                // The failed wpsdfe dump must leave no zip behind in bk1.
                Assert.Empty(Dumps(pasta, "bk1", "wpsdfe"));
            }
            finally
            {
                // Cleanup runs even when an assertion fails: the service is killed if still alive,
                // the restore database is dropped and the marker row is deleted.
                if (!servico.HasExited) servico.Kill();
                Sql("DROP DATABASE IF EXISTS " + restaura + "; DELETE FROM elmevex.backup_teste WHERE id = '" + marca + "'");
            }
        }

        [Fact]
        public void ArquivoIniciarBkpManualAoLadoDoExeDisparaOutroDumpESomeDaPasta()
        {
            string pasta = Preparar("backup-manual");
            var servico = Servico(pasta);
            try
            {
                Esperar(() => Dumps(pasta, "bk2").Length == 1, "o primeiro dump");
                // The wait is longer than a second so the manual dump gets a different name from
                // the first one instead of colliding with it.
                Thread.Sleep(1100);   // the dump's name holds the second
                string gatilho = Path.Combine(pasta, "iniciarBkpManual.txt");
                File.WriteAllText(gatilho, "");

                Esperar(() => Dumps(pasta, "bk2").Length == 2, "o dump manual");
                Assert.False(File.Exists(gatilho));
                Assert.Equal(2, Dumps(pasta, "bk1").Length);
            }
            finally { Parar(servico); }
        }

        [Fact]
        public void BackupDosXmlCompactaAPastaDaNFeNaPastaDeBackup()
        {
            // the service runs this every 2 h (timerXML). The test hosts the service as mono-service does (an AppDomain of its own
            // whose entry assembly is the service's exe, in the exe's folder) and calls the timer's handler at once.
            string pasta = Preparar("backup-xml"), antes = Environment.CurrentDirectory;
            // The same single-folder-name effect as in the first test, here seeded with one XML
            // file to archive.
            string nfe = Path.Combine(pasta, @"C:\ElmeVex\DFe\nfesaida");
            Directory.CreateDirectory(nfe);
            File.WriteAllText(Path.Combine(nfe, "nota-1.xml"), "<nfeProc/>");
            // The new domain's base is the test's own folder, so it can load this test assembly
            // when DoCallBack runs TimerXmlDoServico there.
            var dominio = AppDomain.CreateDomain("backup-xml", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                // The current directory is process-wide and is restored in finally, so later tests
                // are not affected by paths resolved against the test folder.
                Environment.CurrentDirectory = pasta;
                dominio.ExecuteAssembly(Path.Combine(pasta, "BackupDRADATOSystem.exe"));
                dominio.DoCallBack(TimerXmlDoServico);
            }
            finally
            {
                Environment.CurrentDirectory = antes;
                // Unloading the domain tears down the service object and its timers created inside
                // it.
                AppDomain.Unload(dominio);
            }

            // Single fails the test if the handler produced no XML archive or more than one.
            string zip = Directory.GetFiles(Path.Combine(pasta, @"C:\ElmeVex\backups\XML"), "XML_*.zip").Single();
            Assert.Contains("nota-1.xml", Rodar("python3", "-m zipfile -l '" + zip + "'"));
            // The log line names the archive by its path relative to the test folder, hence the
            // cut after pasta and its separator.
            Assert.Contains("Backup dos XML concluído: " + zip.Substring(pasta.Length + 1), Log(pasta));
        }

        /// <summary>
        /// Runs inside the service's AppDomain and invokes the private TimerXML_Elapsed handler
        /// directly with null sender and args. It then polls the private fazerBkpXML flag every 100
        /// ms, up to 600 times (60 s), until the flag reads true, and only then returns so the
        /// domain is not unloaded mid-backup.
        /// </summary>
        static void TimerXmlDoServico()
        {
            var servico = new BackupService();
            typeof(BackupService).GetMethod("TimerXML_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(servico, new object[] { null, null });
            var livre = typeof(BackupService).GetField("fazerBkpXML", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < 600 && !(bool)livre.GetValue(servico); i++) Thread.Sleep(100);
        }
    }
}
