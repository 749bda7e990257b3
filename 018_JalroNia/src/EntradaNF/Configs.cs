using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EntradaNF
{
    public static class Configs
    {
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int GetPrivateProfileString(string sectionName, string keyName,
       string defaultValue, System.Text.StringBuilder returnText,
       int bufferSize, string fileName);

        public static string dirPadrao = Application.StartupPath.ToString();
        // "elmevex" ou o banco da loja ("wpsloja"): escolhe as tabelas de clientes, fornecedores, municípios e configurações
        public static string banco = "elmevex";
        public static string bancodedados = "";
        // CNPJ da empresa, só números: nome da pasta dos XMLs do ACBr
        public static string cnpj = "";
        public static CultureInfo ptBR = new CultureInfo("pt-BR");
        public static CultureInfo enUS = new CultureInfo("en-US");

        public static string INIGetKeyValue(string strSection, string strKeyName, string strFileName)
        {
            int intBuffer = 2048;
            System.Text.StringBuilder sbBuffer = new System.Text.StringBuilder(intBuffer);
            if (GetPrivateProfileString(strSection, strKeyName, "", sbBuffer, intBuffer, strFileName) == 0)
            {
                return "";
            }
            else
            {
                return sbBuffer.ToString();
            }
        }
    }
}
