/*
 * Runs ElmeVex.exe as a separate process from a fresh folder whose config holds only urlValidacao,
 * then checks what it printed. The system name passed as the argument selects which versao.txt is
 * read. Its version and serial are posted to the validation URL, and the reply or the error is
 * printed before the system, serial and version lines.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Stubs.Validacao;
using Xunit;

namespace Enterprise.Tests
{
    public class SistemasTests
    {
        static string Preparar(string urlValidacao)
        {
            string pasta = Processo.Pasta("sistemas");
            foreach (var f in new[] { "ElmeVex.exe", "Newtonsoft.Json.dll" })
                File.Copy(Processo.Exe(f), Path.Combine(pasta, f));
            File.WriteAllText(Path.Combine(pasta, "ElmeVex.exe.config"),
                "<configuration><appSettings><add key=\"urlValidacao\" value=\"" + urlValidacao + "\"/></appSettings></configuration>");
            return pasta;
        }

        /// <summary>
        /// Port 0 lets the system pick a free port. The listener is stopped at once, so the port is
        /// free for the server or, where no server starts, refuses connections.
        /// </summary>
        static int PortaLivre()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int porta = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return porta;
        }

        [Fact]
        public void EnviaVersaoESerialEImprimeARecusaDoServidor()
        {
            string url = "http://127.0.0.1:" + PortaLivre() + "/";
            var servidor = new ServidorValidacao(url);
            servidor.Iniciar();
            try
            {
                string pasta = Preparar(url + "api/v1/sistemasserial/");
                // Of the two lines, the second, 2.3.4;SERIAL42, is the one that is sent and
                // printed. The mgmifood system reads its file under the ifood folder.
                File.WriteAllText(Path.Combine(pasta, @"C:\ElmeVex\ifood\versao.txt"), "1.0.0;OUTRO\r\n2.3.4;SERIAL42\r\n");

                var (_, saida) = Processo.Rodar(Path.Combine(pasta, "ElmeVex.exe"), "mgmifood", pasta);

                // Single also asserts that the program made exactly one request.
                string pedido = servidor.Pedidos.Single();
                Assert.Contains("/api/v1/sistemasserial/", pedido);
                Assert.Contains("\"serial\":\"SERIAL42\",\"sistema\":\"mgmifood\",\"versao\":\"2.3.4\"", pedido);
                Assert.Equal(new[] { ServidorValidacao.Recusado, "mgmifood", "SERIAL42", "2.3.4" },
                    saida.Split('\n').Select(l => l.Trim()).Where(l => l != "").ToArray());
            }
            finally { servidor.Parar(); }
        }

        [Fact]
        public void SemArquivoDoSistemaDizQueNenhumFoiEncontrado()
        {
            // No versao.txt is written, so the program prints only that one line, and this test
            // never checks the URL.
            string pasta = Preparar("http://127.0.0.1:1/");

            var (_, saida) = Processo.Rodar(Path.Combine(pasta, "ElmeVex.exe"), "mgmifood", pasta);

            Assert.Equal("Nenhum sistema encontrado!", saida.Trim());
        }

        [Fact]
        public void ComServidorForaImprimeOErroEAsTresLinhas()
        {
            string pasta = Preparar("http://127.0.0.1:" + PortaLivre() + "/api/v1/sistemasserial/");
            File.WriteAllText(Path.Combine(pasta, @"C:\ElmeVex\versao.txt"), "5.1;XYZ\n");

            var (_, saida) = Processo.Rodar(Path.Combine(pasta, "ElmeVex.exe"), "elmevex", pasta);

            var linhas = saida.Split('\n').Select(l => l.Trim()).Where(l => l != "").ToArray();
            // Nothing listens on the port, so the first line is the error text, which starts with
            // "Ex: ".
            Assert.StartsWith("Ex: ", linhas[0]);
            Assert.Equal(new[] { "elmevex", "XYZ", "5.1" }, linhas.Skip(1).ToArray());
        }
    }
}
