using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Enterprise.Tests
{
    /// <summary>The printer's stand-in, the CUPS-PDF queue: its jobs land as PDFs in ~/PDF, made when the first one lands.</summary>
    static class Impressora
    {
        /// <summary>The text (blanks as single spaces) of a job printed since the time that holds the given text, or null.
        /// The text is looked for without blanks and "ff": the queue draws "ff" as a ligature that pdftotext reads as a blank.</summary>
        public static string Impresso(DateTime desde, string trecho)
        {
            string pasta = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            // The folder appears only when the first job lands, so before any print there is
            // nothing to search.
            if (!Directory.Exists(pasta)) return null;
            // Only PDFs written at or after the start count. The query is lazy: pdftotext runs
            // file by file and stops at the first match, in whatever order GetFiles returns.
            return Directory.GetFiles(pasta, "*.pdf").Where(f => File.GetLastWriteTime(f) >= desde).Select(f =>
            {
                using (var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + f + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
                    return Regex.Replace(p.StandardOutput.ReadToEnd(), @"\s+", " ");
            }).FirstOrDefault(t => t.Replace(" ", "").Replace("ff", "").Contains(trecho.Replace(" ", "").Replace("ff", "")));
        }
    }
}
