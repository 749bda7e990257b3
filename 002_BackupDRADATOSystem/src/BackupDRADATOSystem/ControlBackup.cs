/*
 * Dumps one MySQL database by running mysqldump as a child process, zips the resulting .sql file
 * beside it and deletes the raw dump; a second method zips a whole folder into a dated archive.
 * Blocking work, such as waiting for the process and compressing, runs through Task.Run so callers
 * can await it. Both methods report progress and failures through LogClass.WriteLog and catch
 * exceptions instead of passing them to the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace BackupDRADATOSystem
{
    static class ControlBackup
    {
        /// <summary>
        /// Gera o dump completo do banco com o mysqldump da pasta do MySQL e o guarda compactado (zip) na pasta de backup.
        /// Os erros do mysqldump vão para a pasta de log informada.
        /// </summary>
        internal static async Task StartProcess(string backupDir, string database, string mysqlBinDir, string logDir, string user, string password)
        {
            try
            {
                LogClass.WriteLog("Iniciando backup do banco " + database);
                Directory.CreateDirectory(backupDir);
                // The name uses local time to the second, in the form db_DD-MM-YYYY_HH-mm-ss, so
                // two runs in the same second produce the same name.
                string nome = string.Format("{0}_{1:dd-MM-yyyy_HH-mm-ss}", database, DateTime.Now);
                string arquivoSql = Path.Combine(backupDir, nome + ".sql");
                string logErro = "";
                if (!string.IsNullOrWhiteSpace(logDir))
                {
                    Directory.CreateDirectory(logDir);
                    // --log-error is added only when a log folder is given, and its trailing space
                    // separates it from the next argument.
                    logErro = string.Format("--log-error=\"{0}\" ", Path.Combine(logDir, "mysqldump_" + database + ".log"));
                }

                var info = new ProcessStartInfo(Path.Combine(mysqlBinDir, "mysqldump"),
                    string.Format("--protocol=tcp --user={0} --password={1} {2}--result-file=\"{3}\" {4}",
                    user, password, logErro, arquivoSql, database))
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                int codigo;
                using (var processo = Process.Start(info))
                {
                    // WaitForExit blocks, so it runs on the thread pool; ExitCode is read before
                    // the process object is disposed.
                    await Task.Run(() => processo.WaitForExit());
                    codigo = processo.ExitCode;
                }
                if (codigo != 0)
                {
                    // A failed dump may leave a partial .sql file, which is removed so it is not
                    // kept as a backup.
                    if (File.Exists(arquivoSql))
                        File.Delete(arquivoSql);
                    LogClass.WriteLog(string.Format("Erro no backup do banco {0}: mysqldump terminou com código {1}", database, codigo));
                    return;
                }

                string arquivoZip = Path.Combine(backupDir, nome + ".zip");
                await Task.Run(() =>
                {
                    // Create mode fails if a zip with the same name already exists, and the catch
                    // below then logs it.
                    using (var zip = ZipFile.Open(arquivoZip, ZipArchiveMode.Create))
                        zip.CreateEntryFromFile(arquivoSql, nome + ".sql");
                    // The .sql is deleted only after the archive is closed; if zipping throws, the
                    // dump stays and the catch below logs the error.
                    File.Delete(arquivoSql);
                });
                LogClass.WriteLog("Backup do banco " + database + " concluído: " + arquivoZip);
            }
            catch (Exception ex)
            {
                LogClass.WriteLog("Erro no backup do banco " + database + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Compacta a pasta dos XML (NF-e) num zip datado na pasta de backup dos XML.
        /// </summary>
        internal static async Task BackupXML(string sourceDir, string destDir)
        {
            try
            {
                Directory.CreateDirectory(destDir);
                string arquivoZip = Path.Combine(destDir, string.Format("XML_{0:dd-MM-yyyy_HH-mm-ss}.zip", DateTime.Now));
                // This throws if the source folder is missing or the zip name already exists, and
                // the catch below logs it.
                await Task.Run(() => ZipFile.CreateFromDirectory(sourceDir, arquivoZip));
                LogClass.WriteLog("Backup dos XML concluído: " + arquivoZip);
            }
            catch (Exception ex)
            {
                LogClass.WriteLog("Erro no backup dos XML: " + ex.Message);
            }
        }
    }
}
