/*
 * Loads this program's settings once, from a static constructor that runs on first access to any
 * member. It reads config.ini in the parent of the startup folder to build the server address, API
 * URL and MySQL connection string. It takes the terminal name from versao.txt in that parent
 * folder, then writes the product version and terminal to versao.txt in the startup folder. It
 * launches Sistemas.exe minimized and clears logs. Last, it loads the store credentials and two
 * on/off flags from the database, filtering both queries by the terminal read earlier.
 */
using PelriRa.Models;
using PelriRa.Views;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PelriRa
{
    public static class Configs
    {
        #region DLL - INI Manager

        [System.Runtime.InteropServices.DllImport("kernel32")]
        static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, System.Text.StringBuilder returnText, int bufferSize, string fileName);

        #endregion

        #region Propriedades Estáticas

        /// <summary>
        /// String de conexão do computador na rede local com o MySQL do sistema VALRALIN Comanda.
        /// </summary>
        public static string ConnectionString { get; private set; }

        /// <summary>
        /// Instâncias / lojas configuradas no iFood.
        /// </summary>
        public static List<CredentialsModel> Credentials { get; set; }

        /// <summary>
        /// Diretório padrão do programa.
        /// </summary>
        public static string DirPadrao { get; private set; }

        public static bool FlagAutomatica { get; set; }
        public static bool FlagNotification { get; set; }

        /// <summary>
        /// Caminho do arquivo 'ifoodsettings.json'.
        /// </summary>
        public static string IFoodSettings { get; private set; }

        public static string IPServidor { get; private set; }

        /// <summary>
        /// Flag - status de conexão.
        /// </summary>
        public static bool IsOnline { get; set; }

        /// <summary>
        /// Último texto impresso.
        /// </summary>
        public static LogTextModel LogText { get; set; } = new LogTextModel();

        /// <summary>
        /// Instância de 'UCNotifica', para envio de notificações.
        /// </summary>
        public static INotificaView Notificar { get; set; }

        /// <summary>
        /// Padrão numérico / cultural para a moeda 'Reais'.
        /// </summary>
        public static CultureInfo PtBR { get; } = new CultureInfo("pt-BR");

        /// <summary>
        /// Terminal de rede do computador.
        /// </summary>
        public static string Terminal { get; private set; }

        /// <summary>
        /// Endereço da API do iFood (config.ini [ElmeVex] UrlIFood).
        /// </summary>
        public static string UrlIFood { get; private set; }

        #endregion

        #region Construtor

        static Configs()
        {
            DirPadrao = Application.StartupPath;

            string sistemaPath = Directory.GetParent(DirPadrao).FullName;
            string configPath = sistemaPath + @"\config.ini";

            IPServidor = INIGetKeyValue("ElmeVex", "IPServidor", configPath, "127.0.0.1");
            IPServidor = IPServidor.Equals("localhost", StringComparison.OrdinalIgnoreCase) ? "127.0.0.1" : IPServidor;

            UrlIFood = INIGetKeyValue("ElmeVex", "UrlIFood", configPath, "https://merchant-api.ifood.com.br").TrimEnd('/');

            ConnectionString = $"Server={IPServidor};User=root;Database=elmevex;Password={INIGetKeyValue("ElmeVex", "SenhaMySQL", configPath, "CHANGE_ME")};CharSet=utf8;ConvertZeroDateTime=True";

            IFoodSettings = DirPadrao + @"\ifoodsettings.json";
            
            // Line breaks are removed and the second ';' field is kept, so "1.2;CAIXA01\r\n" gives
            // "CAIXA01". A missing file or a text without ';' throws, and the catch leaves
            // Terminal empty.
            try { Terminal = File.ReadAllText($@"{sistemaPath}\versao.txt").Replace(("\r"), "").Replace("\n", "").Split(';')[1]; }
            catch { Terminal = ""; }

            try
            {
                // FileMode.Create overwrites any earlier file, and any write failure is ignored.
                using (var stream = new StreamWriter(File.Open($@"{DirPadrao}\versao.txt", FileMode.Create, FileAccess.Write, FileShare.ReadWrite)))
                {
                    stream.Write(Application.ProductVersion + ";" + Terminal);
                    stream.Flush();
                }
            }
            catch { }

            try
            {
                // Disposing the Process only releases this handle; the started program keeps
                // running. Start failures are ignored.
                using (Process app = new Process()) //Abrindo o 'Sistemas.exe'.
                {
                    app.StartInfo = new ProcessStartInfo($@"{sistemaPath}\bin\{"Sistemas.exe"}", "quamevel") { WindowStyle = ProcessWindowStyle.Minimized };
                    app.Start();
                }
            }
            catch { }

            LogToFile.ClearLogs();

            // Verifier is aliased so that it fills AuthCodeVerifier, and a null result becomes an
            // empty list below.
            Credentials = DataAccess.Query<CredentialsModel>("SELECT AuthCode, Verifier AS 'AuthCodeVerifier', MerchantId, Nome, InterruptionId FROM lojaifood WHERE Terminal = @Terminal", new { Terminal })?.ToList();
            
            if (Credentials == null)
            {
                Credentials = new List<CredentialsModel>();
            }

            // Each row yields true when Valor is '1'. Ordering by Variavel puts 'automatico'
            // before 'notificacoes', which is why flags[0] and flags[1] map as below. With fewer
            // than two rows, both flags default to true.
            var flags = DataAccess.Query<bool>("SELECT Valor = '1' FROM configlojas WHERE Loja = 'Todas' AND Terminal = @Terminal AND Variavel IN ('automatico', 'notificacoes') ORDER BY Variavel", new { Terminal })?.ToList();

            if (flags != null && flags.Count > 1)
            {
                FlagAutomatica = flags[0];
                FlagNotification = flags[1];
            }
            else FlagNotification = FlagAutomatica = true;
        }
        
        private static string INIGetKeyValue(string strSection, string strKeyName, string strFileName, string defaultValue = "")
        {
            const int MAX_BUFFER = 2048;
            System.Text.StringBuilder bufResult = new System.Text.StringBuilder(MAX_BUFFER);
            // The API returns the number of characters copied, so 0 means the key is missing or
            // its value is empty, and defaultValue is returned in both cases. Values longer than
            // the 2048-character buffer are cut short.
            return GetPrivateProfileString(strSection, strKeyName, defaultValue, bufResult, MAX_BUFFER, strFileName) == 0 ? defaultValue : bufResult.ToString();
        }

        #endregion
    }
}
