/*
 * Runs SQL against a MySQL database using one connection string built once from an INI file,
 * opening a new connection on every call. Failures are caught and their message stored in
 * configs.ErroBanco instead of being thrown. ComandoSql reports only success or failure, while
 * consulta returns the rows as a DataTable, or null.
 */
using MySql.Data.MySqlClient;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;

namespace PritaNor
{
    public class Banco
    {
        public static bool bancoaberto = false;

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, StringBuilder returnText, int bufferSize, string fileName);

        /// <summary>
        /// Runs the statement through ExecuteReader and reads at most one row, discarding any data;
        /// true means only that no exception occurred.
        /// </summary>
        public static bool ComandoSql(string sql)
        {
            using (MySqlCommand cmd = new MySqlCommand(sql))
            {
                using (MySqlConnection con = new MySqlConnection(configs.bancodedadoslocal))
                {
                    cmd.Connection = con;
                    try
                    {
                        con.Open();
                        var result = cmd.ExecuteReader();
                        result.Read();
                        result.Close();
                        return true;
                    }
                    catch (System.Exception ex)
                    {
                        // ErroBanco is never cleared on success, so it holds the most recent
                        // failure, not necessarily one from this call.
                        configs.ErroBanco = $"Erro banco local {ex.Message}";
                    }

                    return false;
                }
            }
        }

        public static string Setdb()
        {
            var host = INIGetKeyValue("ElmeVex", "IPServidor", "C:\\\\ElmeVex\\\\config.ini");
            host = (host == "") ? "127.0.0.1" : host;
            var senha = INIGetKeyValue("ElmeVex", "SenhaMySQL", "C:\\\\ElmeVex\\\\config.ini");
            return $"Server={host};Database=elmevex;uid=root;pwd={(senha == "" ? "YOUR_PASSWORD" : senha)};CharSet=utf8";
        }

        public static string INIGetKeyValue(string strSection, string strKeyName, string strFileName)
        {
            int bufferSize = 2048;
            StringBuilder result = new StringBuilder(bufferSize);
            // GetPrivateProfileString returns the number of characters copied, so a missing key
            // and an empty value both give 0 and map to ""; longer values are cut to fit the
            // 2048-character buffer.
            if (GetPrivateProfileString(strSection, strKeyName, "", result, bufferSize, strFileName) == 0)
            {
                return "";
            }
            else
            {
                return result.ToString();
            };
        }

        public static DataTable consulta(string sql)
        {
            using (MySqlCommand cmd = new MySqlCommand(sql))
            {
                using (MySqlConnection con = new MySqlConnection(configs.bancodedadoslocal))
                {
                    // A timeout of 0 lets long report queries wait without limit.
                    cmd.CommandTimeout = 0;
                    cmd.Connection = con;
                    try
                    {
                        con.Open();
                        var result = cmd.ExecuteReader();
                        // Null comes back both for a query with no rows and for a failure, so
                        // callers must handle null either way.
                        if (result.HasRows)
                        {
                            DataTable tabela = new DataTable();
                            tabela.Load(result);
                            cmd.Dispose();
                            return tabela;
                        };
                    }
                    catch (System.Exception ex)
                    {
                        configs.ErroBanco = $"Erro banco local {ex.Message}";
                    };
                    return null;
                }
            }
        }
    }
}
