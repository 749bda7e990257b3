/*
 * Gives the program one way to reach its MySQL database. The server address and password are read
 * once from an INI file through the Win32 profile API and kept in a static connection string. Each
 * call to InserirSeguro or ConsultaSegura binds positional parameters, opens its own connection,
 * runs one statement and disposes both command and connection. Failures are not thrown: they go to
 * the daily log through Logs.GravarLog and come back as false or null.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;

namespace MelreLix.Configuracoes
{
    // Conexão com o banco do ELMEVEX (mesmo modelo de IFOODIntegrator.Integration e FenraRex.Banco).
    internal class Banco
    {
        public const string ArquivoConfig = @"C:\ElmeVex\config.ini";

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, StringBuilder returnText, int bufferSize, string fileName);

        public static string INIGetKeyValue(string strSection, string strKeyName, string strFileName)
        {
            // GetPrivateProfileString returns the number of characters it copied into this
            // 2048-character buffer. A result of 0 means the key is missing or empty, and then the
            // method returns "" rather than reading the buffer.
            StringBuilder sb = new StringBuilder(2048);
            if (GetPrivateProfileString(strSection, strKeyName, "", sb, 2048, strFileName) == 0)
                return "";
            return sb.ToString();
        }

        private static string Setdb()
        {
            string ip = INIGetKeyValue("ElmeVex", "IPServidor", ArquivoConfig);
            // A blank IPServidor falls back to the local machine.
            ip = ip == "" ? "127.0.0.1" : ip;
            string senha = INIGetKeyValue("ElmeVex", "SenhaMySQL", ArquivoConfig);
            // A blank SenhaMySQL falls back to a fixed password, and the user and database are
            // fixed. ConvertZeroDateTime makes zero dates read as DateTime.MinValue instead of
            // raising an error.
            return "server=" + ip + ";database=elmevex;user=root;password=" + (senha == "" ? "DB_PASSWORD_PLACEHOLDER" : senha) + ";CharSet=utf8;ConvertZeroDateTime=True";
        }

        /// <summary>
        /// This is computed once, on first use of the class, so INI changes take effect only after
        /// the program restarts.
        /// </summary>
        private static readonly string bancodedados = Setdb();

        private static MySqlCommand Comando(List<ParameterSQL> param, string sql)
        {
            MySqlCommand cmd = new MySqlCommand(sql);
            // Parameters get no name, so they fill ? placeholders by position and the list order
            // must match the SQL. A null list throws here, before any connection exists, and the
            // exception reaches the caller.
            foreach (ParameterSQL p in param)
                cmd.Parameters.Add(new MySqlParameter { DbType = p.Tipodevariavel, Value = p.Valor });
            return cmd;
        }

        public static bool InserirSeguro(List<ParameterSQL> param, string sql)
        {
            using (MySqlCommand cmd = Comando(param, sql))
            using (MySqlConnection conexao = new MySqlConnection(bancodedados))
            {
                cmd.Connection = conexao;
                try
                {
                    conexao.Open();
                    cmd.ExecuteNonQuery();
                    return true;
                }
                catch (Exception err)
                {
                    // Open and execute errors are logged to the daily file and turned into false.
                    Logs.GravarLog("InserirSeguro: " + err.Message, true);
                    return false;
                }
            }
        }

        // Devolve null quando a consulta não traz linhas (os chamadores testam assim) ou falha.
        public static DataTable ConsultaSegura(List<ParameterSQL> param, string sql)
        {
            using (MySqlCommand cmd = Comando(param, sql))
            using (MySqlConnection conexao = new MySqlConnection(bancodedados))
            {
                cmd.Connection = conexao;
                try
                {
                    conexao.Open();
                    using (MySqlDataReader leitura = cmd.ExecuteReader())
                    {
                        if (!leitura.HasRows) return null;
                        DataTable dt = new DataTable();
                        dt.Load(leitura);
                        return dt;
                    }
                }
                catch (Exception err)
                {
                    // The SQL text is appended to the logged message, but parameter values are
                    // not.
                    Logs.GravarLog("ConsultaSegura: " + err.Message + " : " + sql, true);
                    return null;
                }
            }
        }

        public class ParameterSQL
        {
            /// <summary>
            /// Comando reads only Valor and Tipodevariavel, and a value's place in the list decides
            /// which placeholder it fills.
            /// </summary>
            public ParameterSQL(string nome, object valor, DbType tipodevariavel)
            {
                Nome = nome;
                Valor = valor;
                Tipodevariavel = tipodevariavel;
            }

            public string Nome { get; set; }
            public object Valor { get; set; }
            public DbType Tipodevariavel { get; set; }
        }
    }
}
