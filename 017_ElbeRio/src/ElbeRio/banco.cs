/*
 * Runs raw SQL text against the database in Configs.bancodedadoslocal, opening and disposing a new
 * connection on every call. Exceptions are caught and their message is stored in
 * Configs.ErroBanco. Callers see failure only as a false or null return.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySqlConnector;

namespace CaptureExample
{
    public class banco
    {
        
        public static bool bancoaberto;

        public static Boolean ComandoSql(string sql)
        {
            // Executes the statement and reads at most one row, discarding any results. ErroBanco
            // is not cleared on success, so it can still hold an older message.
            using (MySqlCommand cmd1 = new MySqlCommand(sql))
            using (MySqlConnection dbcon = new MySqlConnection(Configs.bancodedadoslocal))
            {
                cmd1.Connection = dbcon;
                try
                {
                    dbcon.Open();
                    MySqlDataReader rdrl1 = cmd1.ExecuteReader();
                    rdrl1.Read();

                    rdrl1.Close();
                    return true;
                }
                catch (Exception ex)
                { Configs.ErroBanco = "Erro banco local " + ex.Message; return false; }
            }
        }



        public static System.Data.DataTable consulta(string sql)
        {
            using (MySqlCommand cmd1 = new MySqlCommand(sql))
            using (MySqlConnection dbcon = new MySqlConnection(Configs.bancodedadoslocal))
            {
                // A timeout of 0 means the command waits without limit.
                cmd1.CommandTimeout = 0;
                cmd1.Connection = dbcon;

                try
                {
                    dbcon.Open();
                    MySqlDataReader Datareader = cmd1.ExecuteReader();

                    // Returns null both for an empty result and on error, so callers must check
                    // for null before using the table.
                    if (Datareader.HasRows)
                    {
                        DataTable dadostabela = new DataTable();

                        dadostabela.Load(Datareader);
                        cmd1.Dispose();

                        return dadostabela;
                    }
                    else
                    {
                        return null;
                    }

                }
                catch (Exception ex)
                {
                    Configs.ErroBanco = "Erro banco local " + ex.Message; return null;


                }
            }
        }




    }
}
