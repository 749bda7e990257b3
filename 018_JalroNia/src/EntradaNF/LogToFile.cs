/*
 * Appends timestamped lines to a per-day EntradaNFLog file under a Logs folder in the program
 * directory, creating the folder when missing.
 */
using System;
using System.IO;
using System.Text;

namespace EntradaNF
{
    public static class LogToFile
    {
        public static void SalvarLog(string value)
        {
            try
            {
                FileInfo log = new FileInfo(Path.Combine(Configs.dirPadrao, "Logs", string.Format("EntradaNFLog{0:yyyy-MM-dd}.txt", DateTime.Now)));
                log.Directory.Create();
                // FileShare.ReadWrite lets other readers and writers keep the file open meanwhile.
                // Any failure is swallowed, so logging never throws.
                using (StreamWriter w = new StreamWriter(log.Open(FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.UTF8))
                {
                    w.WriteLine($"{DateTime.Now:dd/MM/yyyy HH:mm:ss}: {value}");
                }
            }
            catch
            {
            }
        }
    }
}
