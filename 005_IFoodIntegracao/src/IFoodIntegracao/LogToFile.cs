/*
 * Appends timestamped lines to a log file named after the current day and reads them back. The
 * static constructor picks today's file. Each SalvarLog call first checks whether the date has
 * moved on, switches LogAtual to a new file if so, and then appends one line. ReadLog reads the
 * current file, optionally starting from the first line stamped at or after a given time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace IFOODIntegrator
{
    public class LogFormat : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// Ignores format and formatProvider and writes arg as dd/MM/yyyy HH:mm:ss, which is 19
        /// characters for a date (2+1+2+1+4+1+2+1+2+1+2).
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            return string.Format("{0:dd/MM/yyyy HH:mm:ss}", arg);
        }

        /// <summary>
        /// Answers only requests for ICustomFormatter; a request for any other type gets null.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }
    }

    public static class LogToFile
    {
        public static string textoStatusDetalhe;
        /// <summary>
        /// Cleared only after a successful write, so a line whose write fails after being appended
        /// goes out again with the next one.
        /// </summary>
        private static readonly StringBuilder loger;

        private static DateTime dataAtual;

        private static FileInfo log;

        private static string logAtual;
        public static string LogAtual
        {
            get => logAtual;
            // Rebuilds the FileInfo and creates its folder only when the name actually changes.
            set
            {
                if (logAtual != value)
                {
                    logAtual = value;
                    log = new FileInfo(@"C:\ElmeVex\ifood\" + value);
                    log.Directory.Create();
                }
            }
        }


        static LogToFile()
        {
            textoStatusDetalhe = "";
            dataAtual = DateTime.Now.Date;
            LogAtual = "iFoodIntegrationLog" + dataAtual.ToString("yyyy-MM-dd") + ".txt";
            loger = new StringBuilder();
        }
        public static void SalvarLog(string value)
        {
            textoStatusDetalhe = value;

            // Novo arquivo para cada dia
            if (DateTime.Now.Date > dataAtual)
            {
                dataAtual = DateTime.Now.Date;
                LogAtual = "iFoodIntegrationLog" + dataAtual.ToString("yyyy-MM-dd") + ".txt";
            }
            // Any failure to open or write is swallowed, so logging never throws to the caller and
            // the line may be lost.
            try
            {
                using (var file = log.Open(FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                using (StreamWriter writer = new StreamWriter(file, Encoding.UTF8))
                {
                    loger.AppendLine(DateTime.Now.ToString(new LogFormat()) + ": " + value);
                    writer.Write(loger.ToString());
                    writer.Flush();
                    loger.Clear();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// With initial set, lines are discarded until one whose first 19 characters parse as
        /// dd/MM/yyyy HH:mm:ss at or after initial; that line and everything after it are returned.
        /// A blank line or the end of the file stops the skipping, and at end of file the result is
        /// empty. A missing file or a caught error also gives an empty string.
        /// </summary>
        public static string ReadLog(DateTime? initial = null)
        {
            string lines;
            if (!File.Exists(log.FullName)) return string.Empty;
            using (var file = log.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(file, Encoding.UTF8))
            {
                try
                {
                    lines = string.Empty;

                    // Ler até bater a data e hora com a initial
                    while (initial != null)
                    {
                        lines = reader.ReadLine();
                        if (!string.IsNullOrWhiteSpace(lines))
                        {
                            var texto = lines.TrimStart();
                            DateTime lineDate;
                            if (texto.Length >= 19 && DateTime.TryParseExact(texto.Substring(0, 19), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture, DateTimeStyles.None, out lineDate) && lineDate >= initial)
                            {
                                lines += "\r\n";
                                initial = null;
                            }
                        }
                        else initial = null;
                    }

                    lines += reader.ReadToEnd();
                }
                catch (FormatException err)
                {
                    lines = string.Empty;
                }
                catch (IOException err)
                {
                    lines = string.Empty;
                }
                catch (OutOfMemoryException err)
                {
                    lines = string.Empty;
                }
            }
            return lines;
        }
    }
}
