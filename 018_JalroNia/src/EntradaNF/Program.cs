/*
 * Sets pt-BR as the culture, reads the database name, server and password from config.ini in
 * Configs.dirPadrao, and builds the connection string in Configs.bancodedados. It then loads the
 * company CNPJ into Configs.cnpj and runs the window named by the first argument until it closes.
 * Every query after this point depends on these settings, so this order must be kept.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EntradaNF
{
    static class Program
    {
        /// <summary>
        /// Abre a janela fiscal pedida no primeiro argumento (o lançador que as abria não está no código).
        /// O banco vem do config.ini ao lado do programa: [ElmeVex] IPServidor=... Banco=elmevex
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Both lines are needed: the default covers threads started later, and CurrentCulture
            // covers this thread, which is already running.
            CultureInfo.DefaultThreadCurrentCulture = Configs.ptBR;
            CultureInfo.CurrentCulture = Configs.ptBR;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string ini = Path.Combine(Configs.dirPadrao, "config.ini");
            string banco = Configs.INIGetKeyValue("ElmeVex", "Banco", ini);
            // If the Banco key is empty, Configs.banco keeps its prior value. Every "elmevex"
            // branch in the windows tests this value.
            if (banco != "")
            {
                Configs.banco = banco;
            }
            string senha = Configs.INIGetKeyValue("ElmeVex", "SenhaMySQL", ini);
            // Built only after Configs.banco is final, because the Database part takes it. The
            // grid windows hand this string straight to their data adapters.
            Configs.bancodedados = "Server=" + Configs.INIGetKeyValue("ElmeVex", "IPServidor", ini) + ";Database=" + Configs.banco
                + ";Uid=root;Pwd=" + (senha == "" ? "<LOCAL_DB_PASSWORD>" : senha) + ";SslMode=None;AllowUserVariables=true";
            using (DataAccess db = new DataAccess())
            {
                // Keeps digits only, so "12.345.678/0001-90" becomes "12345678000190". With no
                // row, Convert.ToString(null) gives "", so the CNPJ is empty.
                Configs.cnpj = Regex.Replace(Convert.ToString(db.ConsultarValor("SELECT cnpj FROM empresa LIMIT 1")), @"[^\d]", "");
            }

            Form janela;
            // The name is lower-cased, so "NFSaida" matches too. No argument opens NFsaida.
            switch (args.Length > 0 ? args[0].ToLower() : "")
            {
                case "":
                case "nfsaida": janela = new NFsaida(); break;
                case "exportarxmls": janela = new ExportarXMLs(); break;
                case "inventario": janela = new inventario(); break;
                case "verificarvalores": janela = new verificarvalores(); break;
                case "nf": janela = new NF(); break;
                // An unknown name opens no window and exits with code 1. A normal run returns 0
                // once the window closes.
                default:
                    Console.WriteLine("Uso: EntradaNF.exe [nfsaida|exportarxmls|inventario|verificarvalores|nf]");
                    return 1;
            }
            Application.Run(janela);
            return 0;
        }
    }
}
