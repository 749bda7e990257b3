/*
 * A form that shows the online database settings and imports them automatically. It reads the
 * installed serial from the last line of a version file, looks up the matching customer's online
 * credentials in the VALRALIN database, and rewrites the four online rows in the local config
 * table. It then rebuilds the online connection string, adds a capturado column to every table in
 * the online database, and offers a restart so the settings computed at startup are read again.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace Sync_Db_Online_ElmeVex
{
    public partial class configBanco : Form
    {
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Read by verificarSerial; its last line is expected to look like "x;serial".
        /// </summary>
        string versaoAtual = @"C:\ElmeVex\versao.txt";
        public configBanco()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the values Configs loaded at startup, not values re-read from the database.
        /// </summary>
        private void configBanco_Load(object sender, EventArgs e)
        {
            txtIpServidor.Text = Configs.ip;
            txtIpOnline.Text = Configs.ipOnline;
            txtBancoOnline.Text = Configs.BancoOnline;
            txtUsuarioOnline.Text = Configs.UsuarioOnline;
            txtSenhaOnline.Text = Configs.SenhaOnline;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Keeps only the last line of the file and returns its second ';'-separated field, for
        /// example "a;1.4.2" gives "1.4.2". An empty file or a last line without ';' makes the
        /// index throw and yields "0.0.0". A missing file makes the StreamReader constructor throw,
        /// and this method does not catch that.
        /// </summary>
        public String verificarSerial()
        {
            string unarquivo = "";
            StreamReader arquivo = new StreamReader(versaoAtual);
            string confg;
            System.Collections.ArrayList linha = new System.Collections.ArrayList();
            confg = "";
            while (confg != null)
            {
                confg = arquivo.ReadLine();
                if (confg != null) { linha.Add(confg); }
            }

            arquivo.Close();

            foreach (String s in linha)
            {
                unarquivo = (String)s;
            }
            try
            {
                unarquivo = unarquivo.Split(';')[1];
            }
            catch
            {
                unarquivo = "0.0.0";
            }
            return unarquivo;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            verificarIdOnline(verificarSerial());
        }


        public void verificarIdOnline(string serial)
        {


            // Null means no terminal with this serial or a failed query; only the first matching
            // row is used.
            DataTable dt = Banco.consultaVALRALIN("SELECT usuarios.id,usuarios.ipbanco,usuarios.banco,usuarios.usuariobanco,usuarios.senhabanco FROM terminais INNER JOIN usuarios ON usuarios.id=terminais.idCliente WHERE serial=?", serial);
            if (dt != null)
            {
                string id = dt.Rows[0][0].ToString();
                txtIpOnline.Text = dt.Rows[0]["ipbanco"].ToString();
                txtBancoOnline.Text = dt.Rows[0]["banco"].ToString();
                txtUsuarioOnline.Text = dt.Rows[0]["usuariobanco"].ToString();
                txtSenhaOnline.Text = dt.Rows[0]["senhabanco"].ToString();

                // Deleting before inserting leaves one row per variable, so getVariavel and
                // bancoOnline read the new value. Each call opens its own connection, and its
                // false result is ignored.
                Banco.insere("DELETE FROM config WHERE variavel='IpOnline'");
                Banco.insere("DELETE FROM config WHERE variavel='BancoOnline'");
                Banco.insere("DELETE FROM config WHERE variavel='SenhaOnline'");
                Banco.insere("DELETE FROM config WHERE variavel='UsuarioOnline'");


                Banco.insere("INSERT INTO config(variavel,valor) VALUES('IpOnline',?)", txtIpOnline.Text);
                Banco.insere("INSERT INTO config(variavel,valor) VALUES('BancoOnline',?)", txtBancoOnline.Text);
                Banco.insere("INSERT INTO config(variavel,valor) VALUES('SenhaOnline',?)", txtSenhaOnline.Text);
                Banco.insere("INSERT INTO config(variavel,valor) VALUES('UsuarioOnline',?)", txtUsuarioOnline.Text);

                // Rebuilds Configs.bancoonline from the rows just written, so the following online
                // calls reach the newly imported server.
                Banco.bancoOnline();
                try
                {
                    // MySQL names the SHOW TABLES column Tables_in_<database>, which is why the
                    // column name is built from the database text box.
                    DataTable tabelasOnline = Banco.consultaOnline("SHOW TABLES");
                    Application.DoEvents();
                    if (tabelasOnline != null)
                    {
                        for (int i = 0; i < tabelasOnline.Rows.Count; i++)
                        {
                            string tabela = tabelasOnline.Rows[i]["Tables_in_" + txtBancoOnline.Text].ToString();
                            // For a table that already has capturado, MySQL rejects the statement,
                            // insereOnline returns false and the loop continues.
                            Banco.insereOnline("ALTER TABLE " + tabela + " ADD COLUMN capturado INT NULL DEFAULT 1 ;");
                        }

                    }
                }
                catch
                {

                }

                MessageBox.Show("Alterações salvas com sucesso!");
                // Configs and Banco compute their connection strings once per process, so a
                // restart is needed before those static fields use the imported values.
                if (MessageBox.Show("Para aplicar as alterações é necessario reiniciar o sitema, deseja reiniciar agora?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Application.Restart();
                }
            }
            else
            {
                MessageBox.Show("Cliente não possui configurações cadastradas. Consulte um administrador de sistema.");
            }
        }
    }
}
