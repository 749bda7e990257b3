/*
 * Writes a timestamped line to the console and, on request, appends it to a per-day file in the
 * program's folder.
 */
using System;
using System.IO;

namespace EvviRel.Configuracoes
{
    class Logs
    {
        // arquivo: grava também no log do dia, ao lado do programa
        public static void GravarLog(string texto, bool arquivo)
        {
            string linha = string.Format("{0:dd/MM/yyyy HH:mm:ss} {1}", DateTime.Now, texto);
            Console.WriteLine(linha);
            if (arquivo)
            {
                try
                {
                    // AppendAllText creates the file if it is missing; any write error is
                    // swallowed so logging never breaks the caller.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("AiqFomeLog{0:yyyy-MM-dd}.txt", DateTime.Now)), linha + Environment.NewLine);
                }
                catch { }
            }
        }
    }
}
