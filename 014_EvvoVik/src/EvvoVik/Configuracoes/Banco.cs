/*
 * Wraps the integrator's MySQL access. A static constructor reads the server and password from an
 * INI file once. Each public method opens a fresh connection, runs one statement and disposes it.
 * Comando binds positional ParameterSQL lists, while the nested MySQL and MySQLConfig classes add
 * a named-parameter path through InserirSeguro's paramNew argument. Errors are logged with the SQL
 * text and become null, false or 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using MySqlConnector;
using Newtonsoft.Json.Linq;

namespace EvvoVik.Configuracoes
{
    // Conexão com o banco do ELMEVEX (servidor em C:\ElmeVex\config.ini, [ElmeVex] IPServidor), no estilo das outras integrações
    public static class Banco
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, StringBuilder returnText, int bufferSize, string fileName);

        private static string BancoDeDados { get; }

        static Banco()
        {
            StringBuilder serverIP = new StringBuilder(2048);
            // The return value is ignored: a missing key leaves the buffer empty, and Length 0
            // triggers the fallbacks below.
            GetPrivateProfileString("ElmeVex", "IPServidor", "", serverIP, 2048, "C:\\ElmeVex\\config.ini");
            StringBuilder senha = new StringBuilder(2048);
            GetPrivateProfileString("ElmeVex", "SenhaMySQL", "", senha, 2048, "C:\\ElmeVex\\config.ini");

            BancoDeDados = "server=" + (serverIP.Length == 0 ? "127.0.0.1" : serverIP.ToString()) + ";database=elmevex;user=root;password=" + (senha.Length == 0 ? "DB_PASSWORD_PLACEHOLDER" : senha.ToString()) + ";CharSet=utf8;ConvertZeroDateTime=True";
        }

        private static MySqlCommand Comando(List<ParameterSQL> param, string sql)
        {
            MySqlCommand cmd = new MySqlCommand(sql);
            // A null list counts as empty, so InserirSeguro can pass null when it binds named
            // parameters instead.
            foreach (ParameterSQL p in param ?? new List<ParameterSQL>())
                cmd.Parameters.Add(new MySqlParameter { DbType = p.Tipodevariavel, Value = p.Valor });
            return cmd;
        }

        public static DataTable ConsultaSegura(List<ParameterSQL> param, string sql)
        {
            using (var cmd = Comando(param, sql))
            using (var conexao = new MySqlConnection(BancoDeDados))
            {
                try
                {
                    cmd.Connection = conexao;
                    conexao.Open();
                    using (var leitura = cmd.ExecuteReader())
                    {
                        // No rows and any exception both reach the final return null, so callers
                        // cannot tell an empty result from a failure.
                        if (leitura.HasRows)
                        {
                            DataTable dt = new DataTable();
                            dt.Load(leitura);
                            return dt;
                        }
                    }
                }
                catch (Exception err)
                {
                    Logs.GravarLog("ConsultaSegura: " + err.Message + " : " + sql, true);
                }
                return null;
            }
        }

        public static bool InserirSeguro(List<ParameterSQL> param, string sql, List<MySqlParameter> paramNew = null)
        {
            // When paramNew is given, param is ignored. Comando gets null and builds a command
            // with no parameters, and the named MySqlParameter objects are added inside the try.
            // For example, MySQL.Execute passes null plus its array, so only the @name parameters
            // are bound.
            using (var cmd = Comando(paramNew == null ? param : null, sql))
            using (var conexao = new MySqlConnection(BancoDeDados))
            {
                try
                {
                    if (paramNew != null)
                        cmd.Parameters.AddRange(paramNew.ToArray());
                    cmd.Connection = conexao;
                    conexao.Open();
                    cmd.ExecuteNonQuery();
                    return true;
                }
                catch (Exception err)
                {
                    Logs.GravarLog("InserirSeguro: " + err.Message + " : " + sql, true);
                    return false;
                }
            }
        }

        public static int InserirSeguroID(List<ParameterSQL> param, string sql)
        {
            using (var cmd = Comando(param, sql))
            using (var conexao = new MySqlConnection(BancoDeDados))
            {
                try
                {
                    cmd.Connection = conexao;
                    conexao.Open();
                    cmd.ExecuteNonQuery();
                    // The long id is cast to int, and a failure returns 0 instead of an id.
                    return (int)cmd.LastInsertedId;
                }
                catch (Exception err)
                {
                    Logs.GravarLog("InserirSeguroID: " + err.Message + " : " + sql, true);
                    return 0;
                }
            }
        }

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

        // Comandos com parâmetros nomeados (@nome), usados pela sincronização de Modulos/Pedidos (uai_rango_pedidos)
        public static class MySQL
        {
            public static bool Execute(string sql, params MySqlParameter[] parametros)
            {
                // Copying the array into a list sends InserirSeguro down its named-parameter
                // branch, and this method returns its true or false.
                return InserirSeguro(null, sql, new List<MySqlParameter>(parametros));
            }
        }

        public static class MySQLConfig
        {
            public static MySqlParameter Prm(string nome, object valor, DbType tipo)
            {
                // A Newtonsoft JValue is replaced by its underlying Value so the driver gets a
                // plain value rather than a JSON token; any other object passes unchanged. For
                // example, a JValue parsed from 12 becomes the number 12.
                return new MySqlParameter(nome, tipo) { Value = valor is JValue v ? v.Value : valor };
            }
        }
    }
}
