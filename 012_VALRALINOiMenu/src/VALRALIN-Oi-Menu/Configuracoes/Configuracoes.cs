using System.Diagnostics;
using System.IO;

namespace MelreLix.Configuracoes
{
    internal class Configuracoes
    {
        public static string token = "";
        public static string link = "";
        public static string porta = "";
        public static string log = "";
        public static string versao = "";

        // Endereço da API OiMenu: [OiMenu] link no config.ini do ElmeVex, senão o de produção.
        public static void ModoDeOperacao(bool producao)
        {
            string url = Banco.INIGetKeyValue("OiMenu", "link", Banco.ArquivoConfig);
            link = url != "" ? url : "https://api.oimenu.com.br";
        }

        // Já existe outro integrador OiMenu aberto nesta máquina?
        public static bool VerificarOperacaoRecorrenteDeProcesso()
        {
            return Process.GetProcessesByName(typeof(Configuracoes).Assembly.GetName().Name).Length > 1;
        }

        // Grava versao.txt (versão;serial do terminal) para o Sistemas.exe, como os outros integradores.
        public static void GravarSerialEVersao()
        {
            string serial = "";
            try { serial = File.ReadAllText(@"C:\ElmeVex\versao.txt").Replace("\r", "").Replace("\n", "").Split(';')[1]; }
            catch { }

            try
            {
                Directory.CreateDirectory(@"C:\ElmeVex\oimenu");
                File.WriteAllText(@"C:\ElmeVex\oimenu\versao.txt", versao + ";" + serial);
            }
            catch { }
        }
    }
}
