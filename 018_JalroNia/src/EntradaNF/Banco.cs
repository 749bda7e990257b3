/*
 * Runs raw SQL strings against MySQL using the connection string in Configs.bancodedados, with one
 * connection opened and disposed per call. insere reports success as true or false. consulta2
 * returns a filled DataTable only when it has rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace EntradaNF
{
    public class Banco
    {
        public static bool insere(string sql)
        {
            using (MySqlConnection con = new MySqlConnection(Configs.bancodedados))
            using (MySqlCommand cmd = new MySqlCommand(sql, con))
            {
                try
                {
                    con.Open();
                    cmd.ExecuteNonQuery();
                    return true;
                }
                catch (Exception)
                {
                    // The exception is discarded, so the false return is the only sign of a failed
                    // write.
                    return false;
                }
            }
        }

        public static DataTable consulta2(string sql)
        {
            using (MySqlConnection con = new MySqlConnection(Configs.bancodedados))
            using (MySqlCommand cmd = new MySqlCommand(sql, con))
            {
                try
                {
                    con.Open();
                    using (MySqlDataAdapter da = new MySqlDataAdapter(cmd))
                    {
                        DataTable dt = new DataTable();
                        da.Fill(dt);
                        if (dt.Rows.Count > 0)
                            return dt;
                    }
                }
                catch (Exception er)
                {
                    // Any failure, including an empty or wrong connection string, shows this
                    // message box and then falls through to return null.
                    MessageBox.Show("É necessário configurar seu banco de dados!\n\n" + er.Message);
                }
            }
            // This is reached both for zero rows and after an error.
            return null;
        }
    }
}
