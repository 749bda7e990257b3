/*
 * Runs MySQL queries and commands against a connection string built once from an INI file read
 * through the Win32 profile API. Consultar binds parameters by name, while ConsultaSegura,
 * InserirSeguro and InserirSeguroID bind them by position in list order. Every call goes through
 * Executar, which opens a new connection per call, logs and swallows exceptions, and signals
 * failure with null. Each wrapper turns that null into null, false or 0 respectively.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;

namespace EvviRel.Configuracoes
{
    // Conexões com o banco do ELMEVEX (servidor em C:\ElmeVex\config.ini, [ElmeVex] IPServidor).
    class Banco
    {
        /// <summary>
        /// GetPrivateProfileString returns the number of characters copied into the buffer, so 0
        /// means the key is missing or empty and the default "" was used.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, StringBuilder returnText, int bufferSize, string fileName);

        /// <summary>
        /// Static initializer: the INI file is read once, the first time the class is used, so
        /// later edits to it are not seen by the running process.
        /// </summary>
        private static string BancoDeDados = Setdb();

        private static string Setdb()
        {
            StringBuilder ip = new StringBuilder(2048);
            // A missing or empty IPServidor falls back to the local machine, 127.0.0.1.
            if (GetPrivateProfileString("ElmeVex", "IPServidor", "", ip, 2048, "C:\\ElmeVex\\config.ini") == 0)
            {
                ip.Append("127.0.0.1");
            }
            StringBuilder senha = new StringBuilder(2048);
            // The password follows the same rule, with an empty or missing SenhaMySQL selecting
            // the fixed fallback value. ConvertZeroDateTime makes zero dates come back as
            // DateTime.MinValue instead of raising an error.
            return "server=" + ip + ";database=elmevex;user=root;password=" + (GetPrivateProfileString("ElmeVex", "SenhaMySQL", "", senha, 2048, "C:\\ElmeVex\\config.ini") == 0 ? "DB_PASSWORD_PLACEHOLDER" : senha.ToString()) + ";CharSet=utf8;ConvertZeroDateTime=True";
        }

        public static DataTable Consultar(string sql, List<ParameterSQL> param = null)
        {
            List<MySqlParameter> parametros = new List<MySqlParameter>();
            // A null list is treated as empty, so SQL without placeholders can be passed alone.
            foreach (ParameterSQL p in param ?? new List<ParameterSQL>())
            {
                // Binding is by name here, so the placeholders in the SQL must match each p.Nome.
                parametros.Add(new MySqlParameter(p.Nome, p.Tipodevariavel) { Value = p.Valor });
            }
            return Executar(sql, parametros, true) as DataTable;
        }

        public static DataTable ConsultaSegura(List<ParameterSQL> param, string sql)
        {
            return Executar(sql, Posicionais(param), true) as DataTable;
        }

        public static bool InserirSeguro(List<ParameterSQL> param, string sql, List<MySqlParameter> paramNew = null)
        {
            // When paramNew is given it is used as-is and param is ignored. Any non-null result
            // counts as success, and since Executar maps a null scalar to 0, a command that
            // returns no value still reports true.
            return Executar(sql, paramNew ?? Posicionais(param), false) != null;
        }

        public static int InserirSeguroID(List<ParameterSQL> param, string sql)
        {
            // LAST_INSERT_ID runs in the same batch on the same connection, so it reports the id
            // created by this insert. On failure the result is 0, which callers treat as an error.
            return Convert.ToInt32(Executar(sql + "; SELECT LAST_INSERT_ID()", Posicionais(param), false) ?? 0);
        }

        private static List<MySqlParameter> Posicionais(List<ParameterSQL> param)
        {
            List<MySqlParameter> parametros = new List<MySqlParameter>();
            foreach (ParameterSQL p in param)
            {
                // No names are set, so the values fill the ? placeholders in list order and the
                // list must follow the order of the SQL.
                parametros.Add(new MySqlParameter { DbType = p.Tipodevariavel, Value = p.Valor });
            }
            return parametros;
        }

        // consulta: a tabela, ou null quando não há linhas; comando: o primeiro valor retornado (ou 0), null quando falha
        private static object Executar(string sql, List<MySqlParameter> parametros, bool consulta)
        {
            // A new connection per call, closed by the using blocks on every return path,
            // including the early null return.
            using (var conexao = new MySqlConnection(BancoDeDados))
            using (var cmd = new MySqlCommand(sql, conexao))
            {
                try
                {
                    conexao.Open();
                    cmd.Parameters.AddRange(parametros.ToArray());
                    if (!consulta)
                    {
                        // ExecuteScalar yields the first column of the first row. For a plain
                        // INSERT or UPDATE that is null, which is mapped to 0 so it stays distinct
                        // from the null used for errors.
                        return cmd.ExecuteScalar() ?? 0;
                    }
                    using (var leitura = cmd.ExecuteReader())
                    {
                        // An empty result also returns null, so callers cannot tell "no rows"
                        // apart from "query failed".
                        if (!leitura.HasRows)
                        {
                            return null;
                        }
                        DataTable dt = new DataTable();
                        dt.Load(leitura);
                        return dt;
                    }
                }
                catch (Exception err)
                {
                    // The message is logged together with the SQL text but without the parameter
                    // values.
                    Logs.GravarLog("Banco: " + err.Message + " : " + sql, true);
                    return null;
                }
            }
        }

        /// <summary>
        /// Nome is used only by the name-binding path in Consultar; the positional helpers read
        /// only Valor and Tipodevariavel.
        /// </summary>
        public class ParameterSQL
        {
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
