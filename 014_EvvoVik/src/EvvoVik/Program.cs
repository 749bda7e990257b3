/*
 * Starts the UaiRango integrator. It copies the first saved configuration row and the first
 * associated store into the static Configuracoes fields, fetches the token, then runs FormPedidos.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EvvoVik.Modulos;

[assembly: InternalsVisibleTo("Enterprise.Tests")]

namespace EvvoVik
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DataTable config = Acoes.VerificarConfiguracoes();
            if (config != null)
            {
                DataRow c = config.Rows[0];
                Configuracoes.Configuracoes.tokensys = c["tokensys"].ToString();
                Configuracoes.Configuracoes.automatico = c["automatico"].ToString();
                Configuracoes.Configuracoes.notificacao = c["notificacao"].ToString();
                Configuracoes.Configuracoes.statusPuxaPedidos = c["statusPuxaPedidos"].ToString();
                Configuracoes.Configuracoes.tempoPuxaPedidos = c["tempoPuxaPedidos"].ToString();
                // An empty saved link keeps the built-in API address.
                if (c["link"].ToString() != "")
                    Configuracoes.Configuracoes.link = c["link"].ToString();
            }

            DataTable lojas = Acoes.VerificarLojasAssociadas();
            // With no store row the establishment id stays "".
            if (lojas != null)
                Configuracoes.Configuracoes.id_estabelecimento = lojas.Rows[0]["id_estabelecimento"].ToString();

            // Wait blocks startup until the token request ends, so FormPedidos opens with it set;
            // a failure surfaces here wrapped in an AggregateException.
            Acoes.PegarToken().Wait();

            Application.Run(new FormPedidos());
        }
    }
}
