/*
 * Reads MySQL connection settings from an INI file and runs SQL against that database, reporting
 * failures through configs.ErroBanco instead of throwing. Setdb builds the connection string from
 * INIGetKeyValue lookups, and configs keeps it in bancodedadoslocal. ComandoSql and consulta open
 * a fresh connection from that string on every call. ComandoSql returns a success flag; consulta
 * returns a DataTable or null. ErroBanco keeps the last message, because a successful call never
 * clears it.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace LanvaRel
{
    public class Banco
    {
        /// <summary>
        /// Win32 INI reader: copies the value into returnText and returns the number of characters
        /// copied.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, StringBuilder returnText, int bufferSize, string fileName);

        public static bool bancoaberto = false;

        /// <summary>
        /// Executar um comando no Mysql atraves do codigo SQL sem retorno
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static bool ComandoSql(string sql)
        {
            using (MySqlCommand ins = new MySqlCommand(sql))
            {
                // The using block closes this per-call connection both on return and on exception.
                using (MySqlConnection inc = new MySqlConnection(configs.bancodedadoslocal))
                {
                    ins.Connection = inc;
                    try
                    {
                        inc.Open();
                        // The statement runs through a reader that is read once and then closed,
                        // so any rows it produces are discarded.
                        MySqlDataReader mdr = (MySqlDataReader)ins.ExecuteReader();
                        mdr.Read();
                        mdr.Close();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Callers get only false, so the reason must be read from
                        // configs.ErroBanco.
                        configs.ErroBanco = "Erro banco local " + ex.Message;
                        return false;
                    }
                }
            }

          
        }

        public static string Setdb()
        {
            string mydb = INIGetKeyValue("ElmeVex", "IPServidor", @"C:\\ElmeVex\\config.ini");
            // An absent key yields "", so the server falls back to the local host.
            mydb = (mydb == "" ? "127.0.0.1" : mydb);
            string senha = INIGetKeyValue("ElmeVex", "SenhaMySQL", @"C:\\ElmeVex\\config.ini");

            // Database, user and charset are fixed; only the host and password come from the file.
            return "Server="+ mydb + ";Database=elmevex;uid=root;pwd=" + (senha == "" ? "YOUR_PASSWORD" : senha) + ";CharSet=utf8";
        }

        public static string INIGetKeyValue(string strSection, string strKeyName, string strFileName)
        {
            // The API truncates longer values to 2047 characters, leaving room for the terminator.
            int intBufferSize = 2048;
            StringBuilder stctReturn = new StringBuilder(intBufferSize);

            // A zero return covers both a missing key and an empty value, and both become "".
            if (GetPrivateProfileString(strSection, strKeyName, "", stctReturn, intBufferSize, strFileName) == 0)
            {
                return "";
            }
            else
            {
                return stctReturn.ToString();
            }
        }

        /// <summary>
        /// Busca uma tabela no mysql atraves do codigo SQL
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable consulta(string sql)
        {
                 
                using (MySqlCommand ins = new MySqlCommand(sql))
                {
                  
                    using (MySqlConnection inc = new MySqlConnection(configs.bancodedadoslocal))
                    {

                        // Zero removes the command time limit, so long report queries are never
                        // cut off.
                        ins.CommandTimeout = 0;

                        ins.Connection = inc;
                        try
                        {
                            inc.Open();
                            MySqlDataReader mdr = ins.ExecuteReader();
                            // Only a result with rows is loaded, so an empty result falls through
                            // to null just as an error does.
                            if (mdr.HasRows)
                            {
                                DataTable data = new DataTable();
                                data.Load(mdr);
                                ins.Dispose();
                                return data;
                            }

                        }
                        catch(Exception ex)
                        {
                            // The method does not return here; it continues on to the shared null
                            // return.
                            configs.ErroBanco = "Erro banco local "+ex.Message;
                        }

                    }

                }
            

            return null;
        }
    }
}
