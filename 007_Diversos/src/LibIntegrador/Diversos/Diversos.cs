/*
 * Builds a MySQL connection string from an INI file read through the Win32 GetPrivateProfileString
 * call, then runs parameterized statements and queries against that database. The connection
 * string is computed once, when the class is first used, and every database method opens its own
 * connection from it. Database outcomes are written to a log file in the current directory, and a
 * shared lock object serializes those writes.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;


namespace IntegracaoVALRALIN
{
    public class ELMEVEX
    {
        public static string dirPadrao = Directory.GetCurrentDirectory();

        /// <summary>
        /// Static initializers run in textual order on first use of the class, so changes to
        /// config.ini after that point are not seen until the process restarts.
        /// </summary>
        public static string bancodedados = Setdb();

        /// <summary>
        /// Win32 INI reader: it returns the number of characters copied into returnText, which is
        /// zero when the key is absent or empty, because the default passed is "".
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, StringBuilder returnText, int bufferSize, string fileName);

        /// <summary>
        /// Opening with OpenOrCreate creates the file if it is missing, so a missing path returns
        /// false and leaves an empty file behind. An IOException is taken to mean another handle
        /// holds the file.
        /// </summary>
        public static bool FileInUse(string path)
        {
            try
            {
                using (new FileStream(path, FileMode.OpenOrCreate))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                FileStream stream = new FileStream(path, FileMode.OpenOrCreate);
                stream.Dispose();
                return true;
            }
        }

        private static readonly object _locker = new object();

        /// <summary>
        /// The line count is read outside the lock, and any failure to read it, such as a missing
        /// file, counts as zero lines. Every exception is swallowed, so logging never raises an
        /// error to the database methods that call it.
        /// </summary>
        private static void FunctionWriteLog(string textos)
        {
            int linhasarquivo;
            try
            {
                linhasarquivo = File.ReadAllLines(Directory.GetCurrentDirectory() + @"\logscatraca.logcatraca").Count();
            }
            catch (Exception)
            {
                linhasarquivo = 0;
            }
            // The lock serializes writers within this process only.
            lock (_locker)
            {
                try
                {
                    if (FileInUse(Directory.GetCurrentDirectory() + @"\logscatraca.logcatraca") == false)
                    {
                        linhasarquivo = linhasarquivo + 1;
                        bool append = true;
                        // Example: a file holding 10,000,000 lines gives 10,000,001, which exceeds
                        // the limit, so the file is overwritten and the new entry becomes its only
                        // line.
                        if (linhasarquivo > 10000000)
                        {
                            linhasarquivo = 0;
                            append = false;
                        }
                        using (StreamWriter writer = new StreamWriter(Directory.GetCurrentDirectory() + @"\logscatraca.logcatraca", append))
                        {
                            writer.WriteLine(DateTime.Now + " --- " + textos);
                        }
                    }
                    else
                    {
                        // The same write is attempted even when the file was reported busy. An
                        // IOException here drops the message silently.
                        try
                        {
                            linhasarquivo = linhasarquivo + 1;
                            bool append = true;
                            if (linhasarquivo > 10000000)
                            {
                                linhasarquivo = 0;
                                append = false;
                            }
                            using (StreamWriter writer = new StreamWriter(Directory.GetCurrentDirectory() + @"\logscatraca.logcatraca", append))
                            {
                                writer.WriteLine(DateTime.Now + " --- " + textos);
                            }
                        }
                        catch (IOException)
                        {
                            return;
                        }

                    }
                }
                catch (Exception)
                {
                    return;
                }
                
            }
            
        }

        /// <summary>
        /// Carries a name, a value and a DbType, which are copied one for one into a
        /// MySqlParameter.
        /// </summary>
        public class ParameterSQL
        {
            public ParameterSQL(string nome, object valor, System.Data.DbType tipodevariavel)
            {
                this.Nome = nome;
                this.Valor = valor;
                this.Tipodevariavel = tipodevariavel;
            }
            public string Nome { get; set; }
            public object Valor { get; set; }
            public System.Data.DbType Tipodevariavel { get; set; }
        }

        public static string Setdb()
        {
            string iPServidor = INIGetKeyValue("ElmeVex", "IPServidor", @"C:\\ElmeVex\\config.ini");
            iPServidor = (iPServidor == "") ? "127.0.0.1" : iPServidor;
            string senha = INIGetKeyValue("ElmeVex", "SenhaMySQL", @"C:\\ElmeVex\\config.ini");
            return "Server=" + iPServidor + ";Database=elmevex;uid=root;pwd=" + (senha == "" ? "DB_PASSWORD_PLACEHOLDER" : senha) + ";CharSet=utf8";
        }

        public static string INIGetKeyValue(string strSection, string strKeyName, string strFileName)
        {
            // Values longer than the buffer are truncated by the API.
            int size = 2048;
            StringBuilder stringBuilder = new StringBuilder(size);
            if (GetPrivateProfileString(strSection, strKeyName, "", stringBuilder, size, strFileName) == 0)
            {
                return "";
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Executes through a reader and reads at most one row. It returns true once execution
        /// succeeds, and on any exception logs the message and returns false. The log line before
        /// execution is the same whatever SQL is passed.
        /// </summary>
        public static bool InserirSeguro(List<ParameterSQL> param, string sql)
        {
            MySqlCommand myCmd = new MySqlCommand(sql);
            foreach (var item in param)
            {
                var parametro = new MySqlParameter
                {
                    ParameterName = item.Nome,
                    DbType = item.Tipodevariavel,
                    Value = item.Valor
                };
                myCmd.Parameters.Add(parametro);
            }
            // The using block closes the connection on both the success and the error path.
            using (MySqlConnection conexão = new MySqlConnection(bancodedados))
            {
                myCmd.Connection = conexão;
                try
                {
                    FunctionWriteLog("Atualizou a Comanda para Bloqueio");
                    conexão.Open();
                    var Reader = myCmd.ExecuteReader();
                    Reader.Read();
                    Reader.Close();
                    myCmd.Dispose();
                    return true;
                }
                catch (Exception error)
                {
                    myCmd.Dispose();
                    FunctionWriteLog("Erro" + error.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a DataTable only when the query yields rows. It returns null both for an empty
        /// result and on error, so callers cannot tell the two apart.
        /// </summary>
        public static System.Data.DataTable ConsultaSegura(List<ParameterSQL> param, string sql)
        {
            MySqlCommand myCmd = new MySqlCommand(sql);
            foreach (var item in param)
            {
                var parametro = new MySqlParameter
                {
                    ParameterName = item.Nome,
                    DbType = item.Tipodevariavel,
                    Value = item.Valor
                };
                myCmd.Parameters.Add(parametro);
            }
            using (MySqlConnection conexão = new MySqlConnection(bancodedados))
            {
                myCmd.Connection = conexão;
                try
                {
                    conexão.Open();
                    var Reader = myCmd.ExecuteReader();
                    // When there are no rows, control falls through to the disposal at the end and
                    // returns null.
                    if (Reader.HasRows)
                    {
                        System.Data.DataTable tabela = new System.Data.DataTable();
                        tabela.Load(Reader);
                        myCmd.Dispose();
                        return tabela;
                    }
                }
                catch (Exception error)
                {
                    FunctionWriteLog("Erro" + error.Message);
                    return null;
                }
            }
            myCmd.Dispose();
            return null;
        }
    }
}
