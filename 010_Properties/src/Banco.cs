/*
 * Builds the MySQL connection string from C:\ElmeVex\config.ini during type initialization. It
 * also offers two helpers that copy a list of ParameterSQL values onto a command, open a new
 * connection for each call, and then either execute the statement or load its rows into a
 * DataTable. INI values are read through the Windows GetPrivateProfileString API. An empty result
 * stands for a missing key, and Setdb and baseURl replace it with defaults. The static fields
 * bancodedados, baseURl and token are shared with the rest of the program, and Email overwrites
 * token before any WhatsApp message is posted.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;

namespace FenraRex
{
    // Esta classe realiza as conexões do ELMEVEX.
    class Banco
    {
        public static string dirPadrao = System.IO.Directory.GetCurrentDirectory();

        /// <summary>
        /// Win32 INI reader: copies the value of keyName under [sectionName] into returnText, or
        /// defaultValue when the key is absent, and returns the number of characters copied.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, StringBuilder returnText, int bufferSize, string fileName);

        public static string Setdb()
        {
            string ip = INIGetKeyValue("ElmeVex", "IPServidor", @"C:\\ElmeVex\\config.ini");
            // INIGetKeyValue returns an empty string when zero characters were read, so a missing
            // or empty IPServidor points the connection at the local machine.
            if (ip == "")
            {
                ip = "127.0.0.1";
            }
            string senha = INIGetKeyValue("ElmeVex", "SenhaMySQL", @"C:\\ElmeVex\\config.ini");
            return "Server=" + ip + ";Database=elmevex;uid=root;pwd=" + (senha == "" ? "SENHA_DO_BANCO" : senha) + ";CharSet=utf8";
        }

        /// <summary>
        /// Computed once during Banco's type initialization, so changes to config.ini take effect
        /// only in a new process.
        /// </summary>
        public static string bancodedados = Setdb();


        public static string INIGetKeyValue(string strSection, string strKeyName, string strFileName)
        {
            // The API writes at most bufferLen characters including the terminator, so longer
            // values come back truncated.
            int bufferLen = 2048;
            StringBuilder sb = new StringBuilder(bufferLen);
            int ret = GetPrivateProfileString(strSection, strKeyName, "", sb, bufferLen, strFileName);
            // Zero copied characters covers both a missing key and an empty value, and both map to
            // an empty string.
            if (ret == 0)
            {
                return "";
            }
            return sb.ToString();
        }

        // Função que faz a inseção no banco de dados com parametros utilizando na SQL a List<ParameterSQL>
        public static bool InserirSeguro(List<ParameterSQL> param, string sql)
        {
            // Each ParameterSQL becomes a MySqlParameter with its name, DbType and value, added in
            // list order.
            MySqlCommand Comando = new MySqlCommand(sql);
            foreach (ParameterSQL p in param){
                MySqlParameter parametro = new MySqlParameter();
                parametro.ParameterName = p.Nome;
                parametro.DbType = p.Tipodevariavel;
                parametro.Value = p.Valor;
                Comando.Parameters.Add(parametro);
            }

            // A new connection per call; the using block closes it on every path, including the
            // returns inside try and catch.
            using (MySqlConnection conn = new MySqlConnection(bancodedados))
            {
                Comando.Connection = conn;
                try
                {
                    conn.Open();
                    // The statement runs through a reader, which Read and Close consume and
                    // release before success is reported.
                    MySqlDataReader r1 = (MySqlDataReader)Comando.ExecuteReader();
                    r1.Read();
                    r1.Close();
                    Comando.Dispose();
                    return true;
                }
                catch
                {
                    // Any failure, from opening the connection to running the statement, is
                    // reported only as false.
                    Comando.Dispose();
                    return false;
                }

            }
        }
        // Função que faz a consulta no banco de dados com parametros utilizando na SQL a List<ParameterSQL>
        public static System.Data.DataTable ConsultaSegura(List<ParameterSQL> param, string sql)
        {
            MySqlCommand Comando = new MySqlCommand(sql);
            foreach (ParameterSQL p in param){
                MySqlParameter parametro = new MySqlParameter();
                parametro.ParameterName = p.Nome;
                parametro.DbType = p.Tipodevariavel;
                parametro.Value = p.Valor;
                Comando.Parameters.Add(parametro);
            }

            using (MySqlConnection con = new MySqlConnection(bancodedados))
            {
                Comando.Connection = con;
                try
                {
                    con.Open();
                    MySqlDataReader r = Comando.ExecuteReader();
                    // A query with no rows yields null rather than an empty table, so callers must
                    // check for null before indexing Rows.
                    if (r.HasRows)
                    {
                        DataTable dados = new DataTable();
                        // DataTable.Load reads the reader to its end, so all rows are in memory
                        // before the connection closes.
                        dados.Load(r);
                        Comando.Dispose();
                        return dados;
                    }
                    else
                    {
                        Comando.Dispose();
                        return null;
                    }
                }
                catch (Exception)
                {
                    // Errors also yield null, so a failed query looks the same as an empty result
                    // to the caller.
                    return null;
                }
            }
        }

        /// <summary>
        /// Holds one bound value: Nome is the parameter name, Valor the value and Tipodevariavel
        /// its DbType.
        /// </summary>
        public class ParameterSQL{
            public ParameterSQL(string nome, object valor, DbType tipodevariavel){
                Nome = nome;
                Valor = valor;
                Tipodevariavel = tipodevariavel;

            }

            public string Nome { get; set; }
            public object Valor { get; set; }
            public DbType Tipodevariavel { get; set; }

        }

        // Endereço em C:\ElmeVex\config.ini [ElmeVex] UrlMensageria, por padrão https://api.mensageria.example/api/messages/send
        public static string baseURl = INIGetKeyValue("ElmeVex", "UrlMensageria", @"C:\\ElmeVex\\config.ini") is string url && url != "" ? url : "https://api.mensageria.example/api/messages/send";
        /// <summary>
        /// Email replaces this with the cnpj read from the empresa table, and EnviaMsg sends it as
        /// the Bearer token.
        /// </summary>
        public static string token = "TOKEN_DA_API";

    }
}
