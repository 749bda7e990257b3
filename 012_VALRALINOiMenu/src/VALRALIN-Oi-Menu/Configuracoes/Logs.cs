using System;
using System.IO;
using System.Windows.Forms;

namespace MelreLix.Configuracoes
{
    // Log do integrador: a última mensagem vai para o rodapé (Configuracoes.log) e, com gravar, para o log do dia,
    // {pasta do programa}\oimenu\logs_geral_dd-MM-yyyy.txt (o arquivo que o duplo clique no rodapé abre).
    internal class Logs
    {
        private static readonly object trava = new object();

        private static string Pasta => Path.Combine(Application.StartupPath, "oimenu");

        public static void GravarLog(string texto, bool gravar)
        {
            Configuracoes.log = texto;
            if (!gravar) return;
            try
            {
                lock (trava)
                {
                    Directory.CreateDirectory(Pasta);
                    File.AppendAllText(Path.Combine(Pasta, $"logs_geral_{DateTime.Now:dd-MM-yyyy}.txt"), $"{DateTime.Now} --- {texto}{Environment.NewLine}");
                }
            }
            catch { }
        }

        public static void LogMessageBox(string texto, MessageBoxIcon icone)
        {
            GravarLog(texto, true);
            MessageBox.Show(texto, "VALRALIN OiMenu", MessageBoxButtons.OK, icone);
        }

        public static void RemoverUltimosLogs(int MinimoDeDiasParaRemover)
        {
            try
            {
                foreach (string arquivo in Directory.GetFiles(Pasta, "logs_geral_*.txt"))
                {
                    if (File.GetLastWriteTime(arquivo) < DateTime.Now.AddDays(-MinimoDeDiasParaRemover))
                        File.Delete(arquivo);
                }
            }
            catch { }
        }
    }
}
