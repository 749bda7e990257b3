/*
 * Keeps process-wide settings as static fields and provides static helpers. It reads and writes
 * appSettings in the executable's config file. It builds the MySQL connection string once, from
 * values read through an ini object when the type is initialized. It also detects a second running
 * instance with a named global mutex. ErroBanco receives the latest error message from banco's
 * methods.
 */
using System;
using System.Reflection;
using System.Threading;
using System.IO;
using System.Configuration;

namespace CaptureExample
{
    class Configs
    {       

        public banco db = new banco();         
        
        
        public static string data(string data)
        {
            // Parses with the current culture's rules and rewrites the value as year-month-day.
            // Unparsable text throws FormatException, and null yields DateTime.MinValue, giving
            // "0001-01-01".
            return Convert.ToDateTime(data).ToString("yyyy-MM-dd");

        }

        public static Boolean GravaConfig(string key, string value)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var settings = configFile.AppSettings.Settings;
                // Adds the key when it is missing and overwrites it otherwise, so repeated calls
                // keep a single entry per key.
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }
                // After saving, the section is refreshed so the next LerConfig returns the new
                // value instead of a cached one. Any failure, such as no write access to the file,
                // is swallowed and reported as false.
                configFile.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
                return true;
            }
            catch 
            {
                return false;
            }

        }

        public static string LerConfig(string key)
        {
            try
            {                
                // Missing keys return an empty string, so callers cannot tell a missing key from
                // an empty one.
                string result = ConfigurationManager.AppSettings[key] ?? "";
                return result;
            }
            catch (ConfigurationErrorsException)
            {
                return "";
            }
        }

        private static ini ini = new ini("");
        private static string senhaMySQL = ini.IniReadValue("ElmeVex", "SenhaMySQL");
        /// <summary>
        /// Built once on first use of the class. The password falls back to a fixed value when the
        /// ini entry is empty. The zero-datetime option lets MySQL zero dates load instead of
        /// throwing.
        /// </summary>
        public static string bancodedadoslocal = "server=" + ini.IniReadValue("ElmeVex", "IPServidor") + ";User Id = root; database=elmevex; password=" + (senhaMySQL == "" ? "<DB_PASSWORD>" : senhaMySQL) + ";CHARSET=utf8; convert zero datetime=True";

        public static string idClienteAtual =  "";
        public static string apelido = "";
        public static string NomeEmpresa = "";

        public static string EnderecoEmpresa = "";
        public static string EstadoEmpresa = "";
        public static string whats = "";
        public static string email = "";
        public static string senha = "";
        public static string cpfcnpj = "";
        public static string impressora = "";
        public static string papersize = "";
        public static string CidadeEmpresa ="";
        public static string TimeZoneEmp = "+00:00";
        public static string ErroBanco = "";


        private static Mutex mutex;

        public static Boolean IsAlreadyRunning()
        {
            string strLoc = Assembly.GetExecutingAssembly().Location;
            FileSystemInfo fileInfo = new FileInfo(strLoc);
            string sExeName = fileInfo.Name;
            bool bCreatedNew;

            // The Global\ prefix makes the name visible across sessions, and copies with the same
            // executable file name share it. The creator releases ownership, but the static field
            // keeps the mutex alive, so a later instance sees an existing mutex and gets true.
            mutex = new Mutex(true, "Global\\" + sExeName, out bCreatedNew);
            if (bCreatedNew)
                mutex.ReleaseMutex();

            return !bCreatedNew;
        }


        
    }
    
   
    



}
