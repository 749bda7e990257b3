/*
 * A static ODBC data-access helper that works in two styles. Some methods share one static
 * connection, DbConnection, with a flag recording whether it is open: altere, consulta and
 * intervaloDias only work after abreBanco and before fechaBanco. Other methods open their own
 * connection for each call from a connection string in Configs: consulta2 and insere use the local
 * database, consultaVALRALIN uses the VALRALIN database, and insereOnline and consultaOnline use
 * the online database. bancoOnline reads the online settings from the local config table and
 * rebuilds Configs.bancoonline, so it must run before the online methods can reach a newly
 * configured server.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace Sync_Db_Online_ElmeVex
{
    class Banco
    {
        
        /// <summary>
        /// Copied once when the type is initialized, so a later change to Configs.bancodedados does
        /// not reach DbConnection.
        /// </summary>
        public static string stringConnection = Configs.bancodedados;
        /// <summary>
        /// The shared connection used by altere, consulta and intervaloDias; abreBanco opens it.
        /// </summary>
        public static OdbcConnection DbConnection = new OdbcConnection(stringConnection);
        public static OdbcCommand DbCommand;
        /// <summary>
        /// Holds the reader from the most recent shared-connection call; consulta returns this
        /// field even when its own ExecuteReader throws, so the caller then gets an earlier reader
        /// or null.
        /// </summary>
        public static OdbcDataReader DbDataReader;
        /// <summary>
        /// Set by abreBanco and fechaBanco; altere and intervaloDias return false without running
        /// anything while it is false, but consulta does not check it.
        /// </summary>
        public static bool bancoaberto = false;

        /// <summary>
        /// Any exception from Open gives false. This includes opening an already open connection,
        /// which throws in ADO.NET, so a second call also clears bancoaberto.
        /// </summary>
        public static bool abreBanco()
        {
            try
            {
                DbConnection.Open();
                bancoaberto = true;
                return true;
            }
            catch (Exception)
            {
                bancoaberto = false;
                return false;
            }
        }

        /// <summary>
        /// The flag is cleared even when Close fails, so callers treat the shared connection as
        /// closed either way.
        /// </summary>
        public static void fechaBanco()
        {
            try
            {
                DbConnection.Close();
                bancoaberto = false;
            }
            catch
            {
                bancoaberto = false;
                MessageBox.Show("Impossível fechar banco de dados");
            }
        }

        /// <summary>
        /// Binds the name to the single "?" and returns the valor of the first matching row. It
        /// returns "" when consulta2 gives null, which happens for no matching row or for an error
        /// (after consulta2's message box).
        /// </summary>
        public static string getVariavel(string variavel)
        {
            DataTable dt = consulta2("select valor from config where variavel=?", variavel);
            if (dt != null)
            {
                return dt.Rows[0]["valor"].ToString();
            }
            else
            {
                return "";
            }
        }

        public static DataTable consultaVALRALIN(string sql)
        {
            return consultaVALRALIN(sql, new object[0]);
        }

        /// <summary>
        /// Each extra argument is bound to the next "?" in sql from left to right; ODBC ignores the
        /// name "?" and matches by position, so the argument order must follow the placeholders.
        /// Opens a fresh connection per call and returns null, without any message, on zero rows or
        /// any exception.
        /// </summary>
        public static DataTable consultaVALRALIN(string sql, params object[] parametros)
        {
            OdbcCommand cmd = new OdbcCommand(sql);
            foreach (object parametro in parametros)
            {
                cmd.Parameters.AddWithValue("?", parametro);
            }
            using (OdbcConnection con = new OdbcConnection(Configs.bancodedadosVALRALIN))
            {
                cmd.Connection = con;
                try
                {
                    con.Open();
                    OdbcDataReader dr = cmd.ExecuteReader();
                    // An empty result returns null rather than an empty table, so callers test for
                    // null instead of counting rows.
                    if (dr.HasRows)
                    {
                        DataTable dt = new DataTable();
                        dt.Load(dr);
                        cmd.Dispose();
                        return dt;
                    }
                }
                catch (Exception)
                {

                }
            }
            cmd.Dispose();
            return null;
        }

        public static bool insere(string sql)
        {
            return insere(sql, new object[0]);
        }

        /// <summary>
        /// Runs any non-query, such as INSERT or DELETE, on the local database with positional
        /// parameters; returns false on any exception, and callers must check this because nothing
        /// is shown to the user.
        /// </summary>
        public static bool insere(string sql, params object[] parametros)
        {
            OdbcCommand cmd = new OdbcCommand(sql);
            foreach (object parametro in parametros)
            {
                cmd.Parameters.AddWithValue("?", parametro);
            }
            using (OdbcConnection con = new OdbcConnection(Configs.bancodedados))
            {
                cmd.Connection = con;
                try
                {
                    con.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs sql on the shared connection through a reader, reads at most one row and discards
        /// it. Returns false if abreBanco has not succeeded or if execution throws.
        /// </summary>
        public static bool altere(string sql)
        {
            try
            {
                if (bancoaberto)
                {
                    DbCommand = DbConnection.CreateCommand();
                    DbCommand.CommandText = sql;
                    DbDataReader = DbCommand.ExecuteReader();
                    DbDataReader.Read();
                    DbDataReader.Close();
                    DbCommand.Dispose();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a live reader on the shared connection; the caller reads it and must finish with
        /// it before another command uses that connection or fechaBanco closes it.
        /// </summary>
        public static OdbcDataReader consulta(string sql)
        {
            try
            {
                DbCommand = DbConnection.CreateCommand();
                DbCommand.CommandText = sql;
                DbDataReader = DbCommand.ExecuteReader();
            }
            catch (Exception)
            {
            }
            return DbDataReader;
        }

        public static DataTable consulta2(string sql)
        {
            return consulta2(sql, new object[0]);
        }

        /// <summary>
        /// Same flow as consultaVALRALIN but against the local database, and an exception shows a
        /// message box with the driver's error text before null is returned.
        /// </summary>
        public static DataTable consulta2(string sql, params object[] parametros)
        {
            OdbcCommand cmd = new OdbcCommand(sql);
            foreach (object parametro in parametros)
            {
                cmd.Parameters.AddWithValue("?", parametro);
            }
            using (OdbcConnection con = new OdbcConnection(Configs.bancodedados))
            {
                cmd.Connection = con;
                try
                {
                    con.Open();
                    OdbcDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        DataTable dt = new DataTable();
                        dt.Load(dr);
                        cmd.Dispose();
                        return dt;
                    }
                     
                }
                catch (Exception er)
                {
                    MessageBox.Show("É necessário configurar seu banco de dados!\n\n" + er.Message);
                }
            }
            cmd.Dispose();
            return null;
        }
        

        /// <summary>
        /// Calls the intervalo_dias stored procedure through the ODBC CALL escape, binding inicio
        /// and fim to the two placeholders in that order; any result is read once and discarded.
        /// </summary>
        public static bool intervaloDias(string inicio, string fim)
        {
            try
            {
                if (bancoaberto)
                {
                    DbCommand = DbConnection.CreateCommand();
                    DbCommand.CommandText = "{CALL intervalo_dias(?,?)}";
                    DbCommand.Parameters.AddWithValue("?", inicio);
                    DbCommand.Parameters.AddWithValue("?", fim);
                    DbDataReader = DbCommand.ExecuteReader();
                    DbDataReader.Read();
                    DbDataReader.Close();
                    DbCommand.Dispose();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        //Serve para buscar as informações do Banco Online para depois ele conectar  no Mesmo 
        public static void bancoOnline()
        {

            // The values start empty, so a setting missing from the config table leaves its part
            // of the connection string blank.
            string ip = "";
            string user = "";
            string pass = "";
            string nome = "";
            try
            {
                //busca Ip,banco,usuario,senhadoBanco
                Banco.abreBanco();
                OdbcDataReader Ler;
                Ler = Banco.consulta("SELECT variavel, valor FROM config WHERE variavel = 'IpOnline' OR variavel = 'UsuarioOnline' OR variavel = 'SenhaOnline' OR variavel = 'BancoOnline'");
                // Each row is matched by its variavel; if a name appears twice, the later row
                // overwrites the earlier value.
                while (Ler.Read())
                {
                    if (Ler.GetString(0) == "IpOnline")
                    {
                        ip = Ler.GetString(1);
                    }
                    else if (Ler.GetString(0) == "UsuarioOnline")
                    {
                        user = Ler.GetString(1);
                    }
                    else if (Ler.GetString(0) == "SenhaOnline")
                    {
                        pass = Ler.GetString(1);
                    }
                    else if (Ler.GetString(0) == "BancoOnline")
                    {
                        nome = Ler.GetString(1);
                    }

                }
                Banco.fechaBanco();
                // Uses the same layout as the Configs.bancoonline initializer, so insereOnline and
                // consultaOnline use the new values from the next call on.
                Configs.bancoonline = "Driver={" + Configs.driver + "};Server=" + ip + ";Trusted_Connection=Yes;Database=" + nome + ";uid=" + user + ";pwd=" + pass;
                
            }
            catch
            {
                 MessageBox.Show("Sem conexão com o Banco Online!");
            }
        }

        /// <summary>
        /// Takes no parameters, so the whole statement must already be in sql; returns true only
        /// when ExecuteNonQuery completes on the online database.
        /// </summary>
        public static bool insereOnline(string sql)
        {
            OdbcCommand cmd = new OdbcCommand(sql);
            using (OdbcConnection con = new OdbcConnection(Configs.bancoonline))
            {
                cmd.Connection = con;
                try
                {
                    con.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Unlike consulta2, it has no HasRows check: zero rows give an empty table, and null means
        /// an exception occurred, which is shown in a message box.
        /// </summary>
        public static DataTable consultaOnline(string sql)
        {
            OdbcCommand cmd = new OdbcCommand(sql);
            using (OdbcConnection con = new OdbcConnection(Configs.bancoonline))
            {
                cmd.Connection = con;
                try
                {
                    con.Open();
                    OdbcDataReader dr = cmd.ExecuteReader();
                    DataTable dt = new DataTable();
                    dt.Load(dr);
                    cmd.Dispose();
                    return dt;
                }
                catch (Exception er)
                {
                    MessageBox.Show("É necessário configurar seu banco de dados Online!\n\n" + er.Message);
                }
            }
            cmd.Dispose();
            return null;
        }
    }
}
