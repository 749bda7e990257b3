/*
 * Keeps a per-day text log under the configured directory's Logs folder. SalvarLog appends
 * timestamped lines and switches to a new file when the date changes. ReadLog returns a file's
 * text, optionally starting from the first entry at or after a given time. ClearLogs deletes old
 * files in the background. The static fields dataAtual, log and logAtual are shared by all three,
 * and the static constructor sets them before any call.
 */
namespace PelriRa
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// Whatever format string is passed in, Format writes arg in the same 19-character
    /// day/month/year time layout that SalvarLog puts at the start of each line.
    /// </summary>
    public class LogFormat : IFormatProvider, ICustomFormatter
    {
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            return string.Format("{0:dd/MM/yyyy HH:mm:ss}", arg);
        }

        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }
    }

    public static class LogToFile
    {
        private static DateTime dataAtual;
        private static FileInfo log;
        private static string logAtual;

        static LogToFile()
        {
            dataAtual = DateTime.Now.Date;
            LogAtual = string.Format("PelriRaLog{0:yyyy-MM-dd}.txt", dataAtual);
        }

        public static string LogAtual
        {
            get => logAtual;
            set
            {
                // Only a changed name rebuilds the FileInfo and creates the Logs folder, so
                // repeated assignments of the same name do no file work.
                if (logAtual != value)
                {
                    logAtual = value;
                    log = new FileInfo(Configs.DirPadrao + $"\\Logs\\{value}");
                    log.Directory.Create();
                }
            }
        }

        public static void SalvarLog(string value)
        {
            // The file is rolled over on the first write of a new day, not at midnight.
            if (DateTime.Now.Date > dataAtual)
            {
                dataAtual = DateTime.Now.Date;
                LogAtual = string.Format("PelriRaLog{0:yyyy-MM-dd}.txt", dataAtual);
            }

            // Failures to write are swallowed, so a lost log line raises no error to the caller.
            try
            {
                using (StreamWriter w = new StreamWriter(log.Open(FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.UTF8))
                {
                    w.WriteLine($"{DateTime.Now:dd/MM/yyyy HH:mm:ss}: {value}");
                    w.Flush();
                }
            }
            catch
            {
            }
        }

        public static string ReadLog(DateTime? initial = null)
        {
            string str;

            log.Refresh();
            if (!log.Exists)
            {
                return string.Empty;
            }

            using (StreamReader reader = new StreamReader(log.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.UTF8))
            {
                try
                {
                    str = string.Empty;
                    DateTime last = initial?.AddMinutes(-5) ?? DateTime.Now.AddMinutes(-5);
                    while (initial != null)
                    {
                        str = reader.ReadLine();
                        if (!string.IsNullOrWhiteSpace(str))
                        {
                            try
                            {
                                last = Convert.ToDateTime(str.TrimStart().Substring(0, 19), new LogFormat());
                            }
                            catch
                            {
                            }

                            if (last >= initial)
                            {
                                str += "\r\n";
                                initial = null;
                            }
                        }
                        else
                        {
                            // A blank line or the end of the file stops the skipping, so the rest
                            // of the file is returned from there.
                            initial = null;
                        }
                    }

                    str += reader.ReadToEnd();
                }
                catch (FormatException)
                {
                    str = string.Empty;
                }
                catch (IOException)
                {
                    str = string.Empty;
                }
                catch (OutOfMemoryException)
                {
                    str = string.Empty;
                }
            }

            return str;
        }

        /// <summary>
        /// Runs without waiting. Files created more than seven days ago are deleted, and each
        /// failed delete is ignored.
        /// </summary>
        public static void ClearLogs() => Task.Run(() =>
        {
            new DirectoryInfo(Configs.DirPadrao + "\\Logs\\").GetFiles().Where(f => f.CreationTime < DateTime.Now.AddDays(-7)).ToList().ForEach(f =>
            {
                try
                {
                    f.Delete();
                }
                catch
                {
                }
            });
        });
    }
}
