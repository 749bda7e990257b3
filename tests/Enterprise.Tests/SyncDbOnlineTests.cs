/*
 * Runs the sync program's configBanco window and its Banco calls in a fresh AppDomain per run, and
 * checks the results against databases that are set up and read directly over MySqlConnector.
 * Before the domain is created, Rodar writes config.ini beside the test runner and versao.txt into
 * a fresh current directory. Afterwards it removes the ini, restores the directory and unloads the
 * domain, so each run starts with new static state. Janela returns the five field texts first,
 * then the collected messages.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Sync_Db_Online_ElmeVex;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>016 Sync_Db_Online_ElmeVex: the window configBanco as Program starts it, and Banco's calls for the sync, over ODBC
    /// (unixodbc, odbc-mariadb) on MariaDB. The central database elmevex3 is a local database; the online one is sync016teste.</summary>
    public class SyncDbOnlineTests
    {
        /// <summary>
        /// Driver names the ODBC driver for the local database, and the first test swaps it out to
        /// make that database unreachable.
        /// </summary>
        const string Ini = "[ElmeVex]\r\nIPServidor=127.0.0.1\r\nDriver=MariaDB Unicode\r\nIPServidorVALRALIN=127.0.0.1\r\n";
        static readonly string[] Campos = { "txtIpServidor", "txtIpOnline", "txtBancoOnline", "txtUsuarioOnline", "txtSenhaOnline" };

        /// <summary>Runs in an AppDomain of its own, so that Configs reads config.ini beside the program (the test runner) afresh.</summary>
        public class Programa : MarshalByRefObject
        {
            /// <summary>Opens the window (Load), clicks "Importar Configurações Automaticas" if asked; the fields, then the messages.</summary>
            public string[] Janela(bool importar)
            {
                // Resposta = No answers the window's questions, such as the restart prompt after
                // an import, and Mensagens holds the texts the window shows.
                using (var janelas = new Janelas { Resposta = DialogResult.No })
                using (var f = new configBanco())
                {
                    // Show raises Load, which fills the fields before they are read.
                    f.Show();
                    if (importar) Janelas.Controle<Button>(f, "button1").PerformClick();
                    return Campos.Select(c => Janelas.Controle<TextBox>(f, c).Text).Concat(janelas.Mensagens).ToArray();
                }
            }

            public string[] Biblioteca()
            {
                string inicio = Configs.data("27/02/2024"), fim = Configs.data("01/03/2024");   // Configs first, as the window
                // Deleting the four keys first keeps the insert from adding a second row for any
                // of them, and the ? marks take the extra arguments in order.
                Banco.insere("DELETE FROM config WHERE variavel IN ('IpOnline','BancoOnline','SenhaOnline','UsuarioOnline')");
                Banco.insere("INSERT INTO config(variavel,valor) VALUES ('IpOnline',?),('BancoOnline',?),('UsuarioOnline','root'),('SenhaOnline','x')", "127.0.0.1", "sync016teste");
                string banco = Banco.consulta2("SELECT valor FROM config WHERE variavel=?", "BancoOnline").Rows[0][0].ToString();
                bool aberto = Banco.abreBanco(), alterou = Banco.altere("UPDATE config SET valor='root' WHERE variavel='UsuarioOnline'");
                // The check expects 4 rows in dias ending at 2024-03-01: the range covers 27, 28
                // and 29 February, since 2024 is a leap year, and then 1 March.
                bool intervalo = Banco.intervaloDias(inicio, fim);
                OdbcDataReader dias = Banco.consulta("SELECT COUNT(*), MAX(dia) FROM dias");
                dias.Read();
                string contagem = dias.GetInt32(0) + " " + dias.GetDate(1).ToString("yyyy-MM-dd");
                dias.Close();
                Banco.fechaBanco();
                // bancoOnline reads the online keys inserted above from config, so insereOnline
                // and consultaOnline act on sync016teste, where BancoOnline created vendas016.
                Banco.bancoOnline();
                bool inseriu = Banco.insereOnline("INSERT INTO vendas016 (id) VALUES (16)");
                string online = Banco.consultaOnline("SELECT id FROM vendas016").Rows[0][0].ToString();
                return new[] { banco, aberto + " " + alterou + " " + intervalo, contagem, inseriu + " " + online };
            }
        }

        static T Rodar<T>(string ini, Func<Programa, T> f)
        {
            // Application.StartupPath is the test runner's folder, where Configs looks for
            // config.ini.
            string arquivo = Path.Combine(Application.StartupPath, "config.ini"), anterior = Environment.CurrentDirectory;
            File.WriteAllText(arquivo, ini);
            Environment.CurrentDirectory = Processo.Pasta("sync016");   // C:\ElmeVex\versao.txt is a file of that name here
            File.WriteAllText(@"C:\ElmeVex\versao.txt", "1.0.0;OUTRO\r\n1.0.1;SYNC016-TESTE\r\n");
            // The new domain shares this one's setup so the same assemblies load, while statics
            // such as what Configs has read start out empty.
            var dominio = AppDomain.CreateDomain("Sync016", null, AppDomain.CurrentDomain.SetupInformation);
            // Programa derives from MarshalByRefObject, so its methods run inside the new domain
            // and only the returned string arrays come back.
            try { return f((Programa)dominio.CreateInstanceAndUnwrap(typeof(Programa).Assembly.FullName, typeof(Programa).FullName)); }
            finally
            {
                File.Delete(arquivo);
                Environment.CurrentDirectory = anterior;
                AppDomain.Unload(dominio);
            }
        }

        /// <summary>
        /// The connection names no database, so every statement here qualifies its tables with the
        /// schema, and several statements may be joined by semicolons.
        /// </summary>
        static DataTable Sql(string sql)
        {
            using (var c = new MySqlConnection("server=127.0.0.1;user=root;password=x"))
            using (var cmd = new MySqlCommand(sql, c))
            {
                c.Open();
                var dt = new DataTable();
                using (var r = cmd.ExecuteReader()) dt.Load(r);
                return dt;
            }
        }

        /// <summary>
        /// Recreates sync016teste with two tables and clears the online keys, so each test starts
        /// with an empty online database and no online configuration. Both tables later gain the
        /// capturado column.
        /// </summary>
        static void BancoOnline() => Sql("DROP DATABASE IF EXISTS sync016teste; CREATE DATABASE sync016teste;"
            + "CREATE TABLE sync016teste.vendas016 (id INT); CREATE TABLE sync016teste.clientes016 (id INT, nome VARCHAR(50));"
            + "DELETE FROM elmevex.config WHERE variavel IN ('IpOnline','BancoOnline','SenhaOnline','UsuarioOnline')");

        [Fact]
        public void JanelaMostraOsBancosLocalEOnlineOuPedeQueSeConfigureOBanco()
        {
            Sql("DELETE FROM elmevex.config WHERE variavel IN ('IpOnline','BancoOnline','SenhaOnline','UsuarioOnline');"
                + "INSERT INTO elmevex.config (variavel, valor) VALUES ('IpOnline','10.16.0.1'),('BancoOnline','loja016'),"
                + "('UsuarioOnline','sync'),('SenhaOnline','s3nha')");
            // Exactly five values and no message: with the local database reachable, the online
            // keys seeded above fill the fields.
            Assert.Equal(new[] { "127.0.0.1", "10.16.0.1", "loja016", "sync", "s3nha" }, Rodar(Ini, p => p.Janela(false)));

            // the Windows driver's name in config.ini: the local database can't be reached
            var janela = Rodar(Ini.Replace("MariaDB Unicode", "MySQL ODBC 8.0 Unicode Driver"), p => p.Janela(false));
            Assert.Equal(new[] { "127.0.0.1", "", "", "", "" }, janela.Take(5));
            Assert.Equal(4, janela.Skip(5).Count(m => m.StartsWith("É necessário configurar seu banco de dados!")));
        }

        [Fact]
        public void ImportarConfiguracoesAutomaticasGravaOBancoOnlineDoTerminalEMarcaSuasTabelas()
        {
            BancoOnline();
            // The terminal's serial matches the second line of the versao.txt that Rodar writes.
            // Its idCliente points at the usuarios row whose values end up in the fields and in
            // config.
            Sql("DELETE FROM elmevex3.terminais WHERE serial='SYNC016-TESTE'; DELETE FROM elmevex3.usuarios WHERE id=16901;"
                + "INSERT INTO elmevex3.terminais (serial, idCliente) VALUES ('SYNC016-TESTE', 16901);"
                + "INSERT INTO elmevex3.usuarios VALUES (16901, '127.0.0.1', 'sync016teste', 'root', 'x')");

            Assert.Equal(new[] { "127.0.0.1", "127.0.0.1", "sync016teste", "root", "x", "Alterações salvas com sucesso!",
                "Para aplicar as alterações é necessario reiniciar o sitema, deseja reiniciar agora?" }, Rodar(Ini, p => p.Janela(true)));
            Assert.Equal("127.0.0.1 sync016teste root x", string.Join(" ", Sql("SELECT valor FROM elmevex.config WHERE variavel IN "
                + "('IpOnline','BancoOnline','UsuarioOnline','SenhaOnline') ORDER BY FIELD(variavel,'IpOnline','BancoOnline','UsuarioOnline','SenhaOnline')")
                .Rows.Cast<DataRow>().Select(r => r[0])));
            // The import has given both tables of sync016teste, clientes016 and vendas016, a
            // capturado column.
            Assert.Equal(2, Sql("SELECT * FROM information_schema.columns WHERE table_schema='sync016teste' AND column_name='capturado'").Rows.Count);

            // a terminal the central database doesn't know
            Sql("DELETE FROM elmevex3.terminais WHERE serial='SYNC016-TESTE'");
            Assert.Equal("Cliente não possui configurações cadastradas. Consulte um administrador de sistema.", Rodar(Ini, p => p.Janela(true)).Last());
        }

        [Fact]
        public void BancoConsultaGravaChamaIntervaloDeDiasELeOBancoOnlineDoConfig()
        {
            BancoOnline();
            // The database name read back, three successful calls, four days ending on 1 March,
            // and the row inserted into the online database.
            Assert.Equal(new[] { "sync016teste", "True True True", "4 2024-03-01", "True 16" }, Rodar(Ini, p => p.Biblioteca()));
        }
    }
}
