/*
 * Writes each message with a dd/MM/yyyy HH:mm:ss timestamp to the console and, when asked, appends
 * the same line to a per-day file. LogMessageBox and Helpers.ErrorMessageFactory always take the
 * file path.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace EvvoVik.Configuracoes
{
    // Log do integrador: console e, quando pedido, o arquivo do dia logs_uairango_dd-MM-yyyy.txt ao lado do programa
    public static class Logs
    {
        public static void GravarLog(string log, bool gravarArquivo = false)
        {
            string linha = $"{DateTime.Now:dd/MM/yyyy HH:mm:ss} {log}";
            Console.WriteLine(linha);
            if (gravarArquivo)
            {
                try
                {
                    // File errors are swallowed: a failed write loses the line but never reaches
                    // the caller. The date in the name starts a new file each day.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"logs_uairango_{DateTime.Now:dd-MM-yyyy}.txt"), linha + Environment.NewLine);
                }
                catch { }
            }
        }

        public static void LogMessageBox(string log, MessageBoxIcon icone)
        {
            GravarLog(log, true);
            MessageBox.Show(log, "VALRALIN UaiRango", MessageBoxButtons.OK, icone);
        }
    }

    static class Helpers
    {
        public static void ErrorMessageFactory(string origem, string resposta)
        {
            Logs.GravarLog($"{origem}: {resposta}", true);
        }
    }
}
