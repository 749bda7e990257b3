/*
 * Main blocks on the async startup, then opens FormPedidos only when startup returns "normal"; any
 * other result is logged to file and the program exits without a window.
 */
using EvviRel.Configuracoes;
using EvviRel.Modulos;
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EvviRel
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Runs before any message loop exists; GetResult rethrows a startup exception directly
            // rather than wrapped.
            string tela = Iniciar().GetAwaiter().GetResult();
            if (tela == "normal")
            {
                Application.Run(new FormPedidos());
            }
            else
            {
                Logs.GravarLog("Tela inicial: " + tela, true);
            }
        }

        // carrega as contas, confere (ou captura) o token de cada uma, lê as lojas e escolhe a tela inicial
        public static async Task<string> Iniciar()
        {
            DataTable contas = Configuracoes.Configuracoes.TrazerConfigurações();
            if (contas != null)
            {
                foreach (DataRow dr in contas.Rows)
                {
                    int id = int.Parse(dr["id"].ToString());
                    // Accounts are handled one at a time, and a new token is fetched only when the
                    // stored one is not valid.
                    if (!await Autenticacao.VerificarSeTemTokenValido(id))
                    {
                        await Acoes.PegarToken(id);
                    }
                }
                // Stores are read once, after all tokens. When no account table comes back, this
                // and the token loop are skipped, but the screen choice still runs.
                await Acoes.PegarLojas();
            }
            return Acoes.ControleDeAberturaDoSoftware();
        }
    }
}
