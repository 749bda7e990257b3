/*
 * Static application settings: reads keys from config.ini in the startup folder through the Win32
 * GetPrivateProfileString call, builds the ODBC connection strings for the local, online and
 * VALRALIN databases, and keeps session values. Static initializers run in the order written, so
 * ip, driver and pass are set before bancodedados is built. bancodedados is also set before Banco
 * is first touched, because Banco's own static fields read it. The online values are loaded from
 * the local config table during type initialization, so an unreachable local database leaves them
 * empty after consulta2's message box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Sync_Db_Online_ElmeVex
{
    static class Configs
    {
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int GetPrivateProfileString(string sectionName, string keyName,
       string defaultValue, System.Text.StringBuilder returnText,
       int bufferSize, string fileName);

        public static string dirPadrao = Application.StartupPath.ToString();
        public static string ip = INIGetKeyValue("ElmeVex", "IPServidor", System.IO.Path.Combine(dirPadrao, "config.ini"));
        public static string driver = INIGetKeyValue("ElmeVex", "Driver", System.IO.Path.Combine(dirPadrao, "config.ini"));
        public static string nomebanco = "elmevex";
        public static string usuario = "root";
        private static string senhaMySQL = INIGetKeyValue("ElmeVex", "SenhaMySQL", System.IO.Path.Combine(dirPadrao, "config.ini"));
        /// <summary>
        /// An empty or missing SenhaMySQL key falls back to a built-in password.
        /// </summary>
        public static string pass = (senhaMySQL == "" ? "<LOCAL_DB_PASSWORD>" : senhaMySQL);
        /// <summary>
        /// getdb1 also assigns this field itself; the initializer then stores the same returned
        /// string.
        /// </summary>
        public static string bancodedados = getdb1();
        /// <summary>
        /// Touching Banco here runs Banco's static initialization, which reads bancodedados,
        /// already set one line above.
        /// </summary>
        public static Banco db = new Banco();


        /// <summary>
        /// Each getVariavel call opens its own local connection; a missing row yields "".
        /// </summary>
        public static string ipOnline = Banco.getVariavel("IpOnline");
        public static string BancoOnline = Banco.getVariavel("BancoOnline");
        public static string SenhaOnline = Banco.getVariavel("SenhaOnline");
        public static string UsuarioOnline = Banco.getVariavel("UsuarioOnline");

        public static string dirPadra = Application.StartupPath.ToString();
        /// <summary>
        /// Built once from the values above; Banco.bancoOnline rebuilds it after the config table
        /// changes.
        /// </summary>
        public static string bancoonline = "Driver={" + driver + "};Server=" + ipOnline + ";Trusted_Connection=Yes;Database=" + BancoOnline + ";uid=" + UsuarioOnline + ";pwd=" + SenhaOnline;
        public static string ipVALRALIN = INIGetKeyValue("ElmeVex", "IPServidorVALRALIN", System.IO.Path.Combine(dirPadrao, "config.ini"));
        /// <summary>
        /// An empty IPServidorVALRALIN key falls back to a fixed host; the database name and login
        /// are fixed.
        /// </summary>
        public static string bancodedadosVALRALIN = "Driver={" + driver + "};Server=" + (ipVALRALIN == "" ? "db.remote-config.example" : ipVALRALIN) + ";Trusted_Connection=Yes;Database=elmevex3;uid=<REMOTE_DB_USER>;pwd=<REMOTE_DB_PASSWORD>";

        public static string login = "";
        public static bool logado = false;
        public static bool admin = false;
        public static int idusuarios = 0;
        public static string nomeusuario = "";
        public static bool senha = false;
        public static string impressora = "";
        public static string impressoraTermica = "";
        public static string dataFiltro = "";
        public static string saldo = "";
        public static string filial = "";
        public static string id = "";
        public static string rpt = "";
        public static string codInicial = "";
        public static string codFinal = "";

        




        public static string getdb1()
        {
            bancodedados = "Driver={" + driver + "};Server=" + ip + ";Trusted_Connection=Yes;Database=" + nomebanco + ";uid=" + usuario + ";pwd=" + pass;
            return bancodedados;
        }

        /// <summary>
        /// Reads into a 2048-character buffer. The API returns the number of characters copied, so
        /// 0 (missing file, missing key or empty value) becomes "". Longer values are cut to fit
        /// the buffer.
        /// </summary>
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
        /// <summary>
        /// Parses with the current culture, so the accepted input order depends on the machine, and
        /// reformats to yyyy-MM-dd; unparsable text throws.
        /// </summary>
        public static string data(string data)
        {
            return (Convert.ToDateTime(data).ToString("yyyy-MM-dd"));
        }
    }
}
