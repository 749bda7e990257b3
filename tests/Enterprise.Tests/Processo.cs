/*
 * Gives each test its own temporary working folder and runs a built program there under mono. Any
 * given input is written to the program's standard input, and its exit code is returned with
 * standard output followed by standard error as one string.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Enterprise.Tests
{
    /// <summary>Runs a built program under Mono as a user would, in a working folder of the test's own.</summary>
    static class Processo
    {
        public static string Pasta(string nome)
        {
            // The folder name is the given name, a dash and the first 8 hex digits of a new GUID
            // (for example "qrcode-1a2b3c4d" under the temp folder's enterprise-tests), so
            // repeated runs never share a folder.
            string pasta = Path.Combine(Path.GetTempPath(), "enterprise-tests", nome + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(pasta);
            return pasta;
        }

        /// <summary>The built exe beside the tests (ProjectReference copies it here).</summary>
        public static string Exe(string nome) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, nome);

        public static (int codigo, string saida) Rodar(string exe, string args, string pasta, int segundos = 60, string entrada = null)
        {
            // The exe path is quoted so that a path with spaces stays one argument. The args
            // string is appended exactly as given.
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                WorkingDirectory = pasta,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
            };
            using (var p = Process.Start(psi))
            {
                if (entrada != null) p.StandardInput.Write(entrada);
                // Input is closed even when nothing was written, so a program that reads standard
                // input sees its end instead of waiting.
                p.StandardInput.Close();
                // Standard error is drained asynchronously while standard output is read. Reading
                // the two one after the other can block once the unread pipe's buffer fills.
                var erro = p.StandardError.ReadToEndAsync();
                string saida = p.StandardOutput.ReadToEnd();
                // A run that outlives the limit is killed, and the exception carries the exe path.
                if (!p.WaitForExit(segundos * 1000)) { p.Kill(); throw new TimeoutException(exe); }
                return (p.ExitCode, saida + erro.Result);
            }
        }
    }
}
