/*
 * Static data-access helpers for a MySQL database through MySqlConnector. The static constructor
 * reads the server address and password from an INI file with the Win32 GetPrivateProfileString
 * call. From these it builds one connection string that every method shares. Each method opens and
 * disposes its own connection per call, and most report failure through their return value (null,
 * false, zero or default) rather than throwing; some also write the error to a file or the
 * console. The ThreadFunction-based methods run their work through a delegate's BeginInvoke and
 * then wait in EndInvoke, so the caller still blocks until the result is ready.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using MySqlConnector;

namespace IFOODIntegrator
{
    public static class Integration
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, StringBuilder returnText, int bufferSize, string fileName);

        /// <summary>
        /// Working directory at the moment the class is first used, captured once by the static
        /// constructor.
        /// </summary>
        public static string DirPadrao { get; }
        /// <summary>
        /// Connection string built once in the static constructor; every method connects with it.
        /// </summary>
        private static string BancoDeDados { get; }

        /// <summary>
        /// GetPrivateProfileString returns the number of characters copied, so zero becomes an
        /// empty string whether the key is missing or its value is empty. Longer values are cut to
        /// fit the 2048-character buffer.
        /// </summary>
        public static string INIGetKeyValue(string strSection, string strKeyName, string strFileName)
        {
            int Bufferz = 2048; // TAMANHO BUFFER DE LEITURA 2048

            StringBuilder szLSETting = new StringBuilder(Bufferz);

            int SectionResult = GetPrivateProfileString(strSection, strKeyName, "", szLSETting,
                Bufferz, strFileName);

            if (SectionResult == 0)
                return "";
            else
                return szLSETting.ToString();
        }

        /// <summary>
        /// A missing IP falls back to the loopback address. The database name, user and options are
        /// fixed, and the password comes from the INI file when set there.
        /// </summary>
        static Integration()
        {
            DirPadrao = Directory.GetCurrentDirectory();
            
            string serverIP = Integration.INIGetKeyValue("ElmeVex", "IPServidor", "C:\\\\ElmeVex\\\\config.ini");
            serverIP = serverIP == "" ? "127.0.0.1" : serverIP;
            string senha = Integration.INIGetKeyValue("ElmeVex", "SenhaMySQL", "C:\\\\ElmeVex\\\\config.ini");

            BancoDeDados = "server=" + serverIP + ";database=elmevex;user=root;password=" + (senha == "" ? "DB_PASSWORD_PLACEHOLDER" : senha) + ";CharSet=utf8;ConvertZeroDateTime=True";
        }

        /// <summary>
        /// Returns the rows as a DataTable, or null both when the query returns no rows and when
        /// anything fails, so a non-null result has at least one row. Parameters are bound by name
        /// and type from ParameterSQL.
        /// </summary>
        public static DataTable Consultar(string sql, List<ParameterSQL> param = null)
        {
            using (var conexao = new MySqlConnection(BancoDeDados))
            {
                try
                {
                    conexao.Open();

                    using (MySqlCommand consulta = new MySqlCommand(sql, conexao) { CommandType = CommandType.Text })
                    {
                        if (param != null && param.Count > 0)
                        {
                            consulta.Parameters.AddRange(param.Select(p => new MySqlParameter(p.Nome, p.Tipodevariavel) { Value = p.Valor }).ToArray());
                        }

                        var leitura = consulta.ExecuteReader();
                        if (leitura.HasRows)
                        {
                            var tabela = new DataTable();
                            tabela.Load(leitura);
                            return tabela;
                        }
                        else return null;
                    }
                }
                catch (Exception err)
                {
                    try
                    {
                        // The error file is overwritten rather than appended, so only the last
                        // error and its SQL are kept; failures while writing it are ignored.
                        Directory.CreateDirectory("C:\\elmevex\\ifood\\");
                        File.WriteAllText("C:\\elmevex\\ifood\\ifoodErroDb.txt", err.Message + " : " + sql);
                    }
                    catch
                    {

                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Runs a statement and returns true when it completes. Only MySqlException is turned into
        /// false; other exceptions reach the caller.
        /// </summary>
        public static bool ExecutarComando(string sql, List<ParameterSQL> param = null)
        {
            using (var conexao = new MySqlConnection(BancoDeDados))
            {
                try
                {
                    conexao.Open();

                    using (MySqlCommand consulta = new MySqlCommand(sql, conexao) { CommandType = CommandType.Text })
                    {
                        if (param != null && param.Count > 0)
                        {
                            consulta.Parameters.AddRange(param.Select(p => new MySqlParameter(p.Nome, p.Tipodevariavel) { Value = p.Valor }).ToArray());
                        }

                        consulta.ExecuteNonQuery();
                        return true;
                    }
                }
                catch (MySqlException err)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs the insert and reads LAST_INSERT_ID() on the same connection inside one
        /// transaction, then commits. Returns the new id, null when that value is null or DBNull,
        /// and null on MySqlException.
        /// </summary>
        public static int? ExecutarGetId(string sql, List<ParameterSQL> param = null)
        {
            using (var conexao = new MySqlConnection(BancoDeDados))
            {
                try
                {
                    conexao.Open();
                    using (var trans = conexao.BeginTransaction())
                    {
                        using (MySqlCommand consulta = new MySqlCommand(sql, conexao) { CommandType = CommandType.Text, Transaction = trans })
                        {
                            if (param != null && param.Count > 0)
                            {
                                consulta.Parameters.AddRange(param.Select(p => new MySqlParameter(p.Nome, p.Tipodevariavel) { Value = p.Valor }).ToArray());
                            }

                            consulta.CommandText = sql;
                            consulta.ExecuteNonQuery();
                            consulta.CommandText = "SELECT LAST_INSERT_ID();";
                            object idn = consulta.ExecuteScalar();
                            int? id = idn != null && idn != DBNull.Value ? Convert.ToInt32(idn) : (int?)null;
                            trans.Commit();
                            return id;
                        }
                    }
                }
                catch (MySqlException err)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row cast straight to T. The boxed value must be
        /// exactly T, or T's underlying type when T is nullable. No row, DBNull, a failed cast or
        /// any other error is printed to the console and gives default(T).
        /// </summary>
        public static T ConsultarValor<T>(string sql, List<ParameterSQL> param = null)
        {
            using (var conexao = new MySqlConnection(BancoDeDados))
            {
                try
                {
                    conexao.Open();

                    using (MySqlCommand consulta = new MySqlCommand(sql, conexao) { CommandType = CommandType.Text })
                    {
                        if (param != null && param.Count > 0)
                        {
                            consulta.Parameters.AddRange(param.Select(p => new MySqlParameter(p.Nome, p.Tipodevariavel) { Value = p.Valor }).ToArray());
                        }

                        return (T)consulta.ExecuteScalar();
                    }
                }
                catch (Exception err)
                {
                    Console.WriteLine("Consultar valor: " + err.Message);
                    return default(T);
                }
            }
        }

        public static void CreateTrigger()
        {
        }

        /// <summary>
        /// Inserts a row and returns the new id, or 0 on any failure. Parameters are added without
        /// names, so they bind to ? placeholders in list order and Nome is unused. The insert and
        /// the id read share one connection and transaction.
        /// </summary>
        public static int InserirSeguroID(List<ParameterSQL> param, string sql)
        {
            ThreadFunction td = delegate
            {
                int id = 0;
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    foreach(ParameterSQL p in param)
                    {
                        MySqlParameter nParam = new MySqlParameter
                        {
                            DbType = p.Tipodevariavel,
                            Value = p.Valor
                        };
                        cmd.Parameters.Add(nParam);
                    }
                    using (var conexao = new MySqlConnection(BancoDeDados))
                    {
                        try
                        {
                            cmd.Connection = conexao;
                            conexao.Open();
                            using (MySqlTransaction trans = conexao.BeginTransaction())
                            {
                                cmd.Transaction = trans;
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();

                                cmd.CommandText = "SELECT last_insert_id()";
                                cmd.ExecuteNonQuery();
                                MySqlDataReader leitura = cmd.ExecuteReader();
                                // If several values come back, the last one read wins; an empty
                                // result leaves id at 0.
                                while (leitura.Read())
                                    for (int i = 0; i < leitura.FieldCount; i++)
                                        id = int.Parse(leitura.GetValue(i).ToString() ?? string.Empty);
                                leitura.Close();
                                trans.Commit();
                            }
                            return id;
                        }
                        catch
                        {
                            return 0;
                        }
                    }
                }
            };
            
            // BeginInvoke queues the delegate and EndInvoke waits for it, so the call is
            // synchronous for the caller. The object result is unboxed, with 0 as the fallback.
            var callResult = td.BeginInvoke(null, null);
            var result = td.EndInvoke(callResult) as int? ?? 0;
            return result;
        }

        /// <summary>
        /// Runs raw SQL with no parameters and returns true on success; any exception is printed to
        /// the console and gives false.
        /// </summary>
        public static bool executeComand(string sql)
        {
            ThreadFunction td = delegate
            {
                using (var cmd = new MySqlCommand(sql))
                {
                    using (var conexao = new MySqlConnection(BancoDeDados))
                    {
                        cmd.Connection = conexao;
                        try
                        {
                            conexao.Open();

                            cmd.CommandType = CommandType.Text;
                            cmd.ExecuteNonQuery();

                            return true;
                        }
                        catch (Exception err)
                        {
                            Console.WriteLine("Execute command: " + err.Message);
                        }
                        return false;
                    }
                }
            };

            var callResult = td.BeginInvoke(null, null);
            // Every path of the delegate returns a bool, which this cast relies on.
            var result = (bool)td.EndInvoke(callResult);
            return result;
        }

        /// <summary>
        /// When paramNew is given it replaces param entirely and param is not read; otherwise param
        /// values bind by position, without names. The statement runs through a reader that reads
        /// at most one row and is then closed, and success means only that no exception occurred.
        /// </summary>
        public static bool InserirSeguro(List<ParameterSQL> param, string sql, List<MySqlParameter> paramNew = null)
        {
            ThreadFunction td = delegate
            {
                using (MySqlCommand cmd = new MySqlCommand(sql))
                {
                    if (paramNew == null)
                        foreach (ParameterSQL p in param)
                        {
                            MySqlParameter nParam = new MySqlParameter
                            {
                                DbType = p.Tipodevariavel,
                                Value = p.Valor
                            };
                            cmd.Parameters.Add(nParam);
                        }
                    else
                        cmd.Parameters.AddRange(paramNew.ToArray());

                    using (var conexao = new MySqlConnection(BancoDeDados))
                    {
                        cmd.Connection = conexao;
                        try
                        {
                            conexao.Open();

                            var leitura = cmd.ExecuteReader();
                            leitura.Read();
                            leitura.Close();

                            return true;
                        }
                        catch (Exception err)
                        {
                            Console.WriteLine("InserirSeguro: " + err.Message);
                        }
                    }
                    return false;
                }
            };

            var callResult = td.BeginInvoke(null, null);
            var result = (bool)td.EndInvoke(callResult);
            return result;
        }

        /// <summary>
        /// Works like Consultar but with positional, unnamed parameters. It returns a DataTable
        /// with at least one row, or null for no rows or any error, and an error is also written to
        /// the error file.
        /// </summary>
        public static DataTable ConsultaSegura(List<ParameterSQL> param, string sql)
        {
            ThreadFunction td = delegate
            {
                using (var cmd = new MySqlCommand(sql))
                {
                    foreach (ParameterSQL p in param)
                    {
                        MySqlParameter nParam = new MySqlParameter
                        {
                            DbType = p.Tipodevariavel,
                            Value = p.Valor
                        };
                        cmd.Parameters.Add(nParam);
                    }

                    using (var conexao = new MySqlConnection(BancoDeDados))
                    {
                        cmd.Connection = conexao;
                        try
                        {
                            conexao.Open();

                            var leitura = cmd.ExecuteReader();
                            if (leitura.HasRows)
                            {
                                DataTable dt = new DataTable();
                                dt.Load(leitura);
                                return dt;
                            }
                        }
                        catch (Exception err)
                        {
                            try
                            {
                                Directory.CreateDirectory("C:\\elmevex\\ifood\\");
                                File.WriteAllText("C:\\elmevex\\ifood\\ifoodErroDb.txt", err.Message + " : " + sql);
                            }
                            catch
                            {

                            }
                            return null;
                        }
                    }
                    return null;
                }
            };
            
            var callResult = td.BeginInvoke(null, null);
            var result = (DataTable)td.EndInvoke(callResult);
            return result;
        }

        /// <summary>
        /// Name, value and DbType of one query parameter. Consultar, ExecutarComando, ExecutarGetId
        /// and ConsultarValor bind by Nome. InserirSeguroID, InserirSeguro and ConsultaSegura use
        /// only the value and type, in list order.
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

        /// <summary>
        /// Unit of work for the BeginInvoke/EndInvoke methods; it returns object so each caller
        /// casts to its own result type.
        /// </summary>
        private delegate object ThreadFunction();
    }
}
