/*
 * Runs the FenraRex executable under mono and checks what a local SMTP server (ServidorSmtp) and a
 * local HTTP messaging server (ServidorMensageria) received, and which rows of the elmevex email
 * table ended with ch = '1'. The constructor starts a private Xvfb display and opens both servers
 * on free ports. It writes the INI and the font into the test folder, empties the email queue and
 * rewrites the SMTP rows of config. Each test queues rows with Fila and starts the program with
 * Iniciar, then either waits for it to exit or watches its display for a message box with Caixa.
 * Dispose stops the program, the display and both servers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Stubs.Mensageria;
using Stubs.Smtp;
using Xunit;
using static Enterprise.Tests.BackupDRADATOSystemTests;

namespace Enterprise.Tests
{
    /// <summary>
    /// 010 FenraRex: the reports queued in email sent by e-mail (SMTP stand-in) or WhatsApp (messaging-API stand-in), the program
    /// started as a user starts it, on a display of its own (its message boxes are found there by their title).
    /// </summary>
    public class FenraRexEmailTests : IDisposable
    {
        /// <summary>
        /// Used both as the SMTP login and as the From address, which the first test checks are the
        /// same.
        /// </summary>
        const string Remetente = "relatorios@loja010.example";
        /// <summary>
        /// pasta is the program's working directory and HOME; tela is the display name the
        /// constructor picks, such as ":140".
        /// </summary>
        readonly string pasta = Processo.Pasta("fenrarex"), tela;
        readonly Process xvfb;
        readonly ServidorSmtp smtp;
        readonly ServidorMensageria whats;
        /// <summary>
        /// Set by Iniciar so that Dispose can kill a run that is still open, as the failing-send
        /// test leaves it.
        /// </summary>
        Process programa;

        public FenraRexEmailTests()
        {
            // Display numbers are tried from 140 upward, skipping any that already has a socket or
            // lock file; if X140 exists, the display becomes ":141".
            int n = 140;
            while (File.Exists("/tmp/.X11-unix/X" + n) || File.Exists("/tmp/.X" + n + "-lock")) n++;
            tela = ":" + n;
            // With exec, bash replaces itself with Xvfb, so xvfb.Id is the Xvfb process that
            // Dispose signals.
            xvfb = Process.Start(new ProcessStartInfo("bash", "-c \"exec Xvfb " + tela + " 2>/dev/null\"") { UseShellExecute = false });
            // The program needs the display up before it starts, so this waits for the new
            // display's socket.
            Esperar(() => File.Exists("/tmp/.X11-unix/X" + n), "Xvfb " + tela);
            // the code reads email_porta as an Int16: a free port under 32768
            for (int porta = 20100; smtp == null; porta++)
                try { (smtp = new ServidorSmtp(porta)).Iniciar(); } catch (SocketException) { smtp = null; }
            // Port 0 lets the system pick a free port; the listener is stopped at once so that
            // ServidorMensageria can bind the same port.
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)livre.LocalEndpoint).Port + "/";
            livre.Stop();
            whats = new ServidorMensageria(url);
            whats.Iniciar();
            // the settings: the code's INI name (messaging API address), the SMTP rows of config, and the font in ~/.fonts (HOME = pasta)
            File.WriteAllText(Path.Combine(pasta, @"C:\\ElmeVex\\config.ini"), "[ElmeVex]\r\nUrlMensageria=" + url + "api/messages/send\r\n");
            Directory.CreateDirectory(Path.Combine(pasta, ".fonts"));
            File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", Path.Combine(pasta, ".fonts", "larabieb.ttf"));
            // The email table is emptied so each test sees only its own rows. The seven SMTP rows
            // are replaced, with email_porta set to the port actually bound, and a company row is
            // added only when the table has none.
            Sql("USE elmevex; DELETE FROM email; DELETE FROM config WHERE variavel IN ('usarconfigemailpers', 'email_usuario', " +
                "'email_senha', 'email_servidor_smtp', 'email_porta', 'email_ssl', 'email_titulo_conta'); INSERT INTO config (variavel, valor) " +
                "VALUES ('usarconfigemailpers', '1'), ('email_usuario', '" + Remetente + "'), ('email_senha', 'segredo'), " +
                "('email_servidor_smtp', '127.0.0.1'), ('email_porta', '" + smtp.Porta + "'), ('email_ssl', '0'), ('email_titulo_conta', 'Loja 010'); " +
                "INSERT INTO empresa (cnpj, fantasia) SELECT '10101010000110', 'LOJA 010' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM empresa)");
        }

        public void Dispose()
        {
            if (programa != null && !programa.HasExited) programa.Kill();
            // The existing comment explains why a plain kill is avoided here.
            Process.Start("kill", xvfb.Id.ToString()).WaitForExit();   // SIGTERM: Xvfb removes its socket and lock file, which a kill leaves
            xvfb.WaitForExit(5000);
            smtp.Parar();
            whats.Parar();
        }

        /// <summary>
        /// The text in the email column is what ends up inside the PDF. An empty whatsapp value
        /// sends the row by e-mail to para; otherwise it holds ';'-separated numbers. The values
        /// are pasted into the SQL text as they are.
        /// </summary>
        static void Fila(string whatsapp, string texto, string para, string titulo) =>
            Sql("INSERT INTO elmevex.email (whatsapp, email, emailenviar, titulo) VALUES ('" + whatsapp + "', '" + texto + "', '" + para + "', '" + titulo + "')");

        /// <summary>
        /// Gives the row's ch column without the trailing newline: "1" once it is sent, "0" while
        /// it is still queued.
        /// </summary>
        static string Enviado(string titulo) => Sql("SELECT ch FROM elmevex.email WHERE titulo = '" + titulo + "'").Trim();

        /// <summary>
        /// Writes the PDF to a temporary file; with "-" as its output argument, pdftotext prints
        /// the text to stdout.
        /// </summary>
        static string TextoDoPdf(byte[] pdf)
        {
            string arquivo = Path.GetTempFileName();
            File.WriteAllBytes(arquivo, pdf);
            return Rodar("pdftotext", arquivo + " -").Trim();
        }

        Process Iniciar()
        {
            // The working directory is pasta, so the relative INI name written by the constructor
            // is found there.
            var psi = new ProcessStartInfo("mono", "\"" + Processo.Exe("FenraRex.exe") + "\"") { WorkingDirectory = pasta, UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["DISPLAY"] = tela;
            // HOME = pasta makes ~/.fonts the folder holding the copied font.
            psi.EnvironmentVariables["HOME"] = pasta;
            return programa = Process.Start(psi);
        }

        /// <summary>Waits for a message box with this title on the program's display and answers it with its button when asked.</summary>
        void Caixa(string titulo, bool responder = false)
        {
            // The title is anchored with ^ and $, so only a window with exactly that name matches;
            // a non-empty xdotool output means the box is up.
            Esperar(() => Rodar("env", "DISPLAY=" + tela + " xdotool search --name ^" + titulo + "$").Trim() != "", "a caixa " + titulo);
            // %1 is the first window named "OK" that the search found; the click lands 10 pixels
            // into it.
            if (responder) Rodar("env", "DISPLAY=" + tela + " xdotool search --name ^OK$ mousemove --window %1 10 10 click 1");
        }

        [Fact]
        public void SemWhatsappEnviaOPdfPorEmailEMarcaEnviado()
        {
            Fila("", "Vendas de 10/12: R$ 1.234,56, caixa fechado às 22h", "dono@loja010.example", "Vendas do dia");
            // This row comes after the e-mail row in the queue.
            Fila("5534990000101", "Vendas", "", "Whats depois");   // a WhatsApp row after it marks its own id

            // With nothing going wrong, the program sends the queue and exits by itself within 60
            // s.
            Assert.True(Iniciar().WaitForExit(60000));

            // Single also proves that the WhatsApp row produced no mail.
            var m = smtp.Mensagens.Single();
            Assert.Equal((Remetente, Remetente, "dono@loja010.example"), (m.Usuario, m.De, m.Para.Single()));
            // The subject is email_titulo_conta, a space, and the row's title.
            Assert.Contains("\r\nSubject: Loja 010 Vendas do dia\r\n", m.Texto);
            // From the attachment's filename the code skips to the blank line ending the part
            // headers. The base64 body then runs up to the next "--" boundary.
            string anexo = m.Texto.Substring(m.Texto.IndexOf("filename=relatorio.pdf"));
            anexo = anexo.Substring(anexo.IndexOf("\r\n\r\n"));
            Assert.Equal("Vendas de 10/12: R$ 1.234,56, caixa fechado às 22h", TextoDoPdf(Convert.FromBase64String(anexo.Substring(0, anexo.IndexOf("--")))));
            Assert.Equal(("1", "1"), (Enviado("Vendas do dia"), Enviado("Whats depois")));
            // A clean run exits with code 0.
            Assert.Equal(0, programa.ExitCode);
        }

        [Fact]
        public void ComWhatsappPostaMensagemEPdfACadaNumeroEMarcaEnviado()
        {
            // Two numbers give two posts each, a greeting and the PDF, so four messages in all.
            Fila("5534990000101;5534990000102", "Estoque baixo: 3 itens", "", "Estoque");

            Assert.True(Iniciar().WaitForExit(60000));

            // IFNULL keeps both tab-separated fields when the columns are NULL; cnpj is expected
            // as the token and fantasia in the greeting.
            string[] empresa = Sql("SELECT IFNULL(cnpj, ''), IFNULL(fantasia, '') FROM elmevex.empresa LIMIT 1").TrimEnd('\n').Split('\t');
            Assert.Equal(new[] { "5534990000101", "5534990000101", "5534990000102", "5534990000102" }, whats.Mensagens.Select(x => x.Numero));
            foreach (var par in new[] { whats.Mensagens.Take(2).ToArray(), whats.Mensagens.Skip(2).ToArray() })
            {
                Assert.Equal("```Olá " + empresa[1] + ". Abaixo o relatório solicitado : Estoque.```", par[0].Texto);
                Assert.Equal(("relatorio.pdf", "Estoque baixo: 3 itens"), (par[1].NomeArquivo, TextoDoPdf(par[1].Arquivo)));
            }
            Assert.All(whats.Mensagens, x => Assert.Equal((empresa[0], "/api/messages/send"), (x.Token, x.Caminho)));
            Assert.Equal("1", Enviado("Estoque"));
        }

        [Fact]
        public void SemUmaConfiguracaoAvisaENaoEnviaNada()
        {
            // With one of the seven SMTP rows gone, the program shows the "Emails" box and sends
            // neither row, not even by WhatsApp.
            Sql("DELETE FROM elmevex.config WHERE variavel = 'email_titulo_conta'");
            Fila("", "Relatório", "dono@loja010.example", "Sem titulo");
            Fila("5534990000101", "Relatório", "", "Sem titulo whats");

            // This run is not waited on: it stays open on the box and Dispose kills it.
            Iniciar();
            Caixa("Emails");   // "Erro ao enviar os emails. Verifique as crendenciais"

            Assert.Empty(smtp.Mensagens);
            Assert.Empty(whats.Mensagens);
            Assert.Equal(("0", "0"), (Enviado("Sem titulo"), Enviado("Sem titulo whats")));
        }

        [Fact]
        public void EnvioQueFalhaDeixaALinhaNaoEnviadaEOFimComErros()
        {
            smtp.Parar();   // the SMTP server is down
            Fila("", "Fechamento", "dono@loja010.example", "Caixa");
            Fila("5534990000101", "Fechamento", "", "Caixa whats");

            Iniciar();
            // Answering the first box lets the run go on to the next row.
            Caixa("ElmeVex", true);   // "Erro enviando para: dono@loja010.example - ..."
            // A failed e-mail does not stop the WhatsApp row after it from being sent.
            Esperar(() => Enviado("Caixa whats") == "1", "o whatsapp da linha seguinte");
            Caixa("ElmeVex");   // "Erro ao enviar as mensagens.": the run ends with errors and the window stays open

            Assert.False(programa.HasExited);
            // The failed row stays at "0", so it remains queued.
            Assert.Equal("0", Enviado("Caixa"));
        }
    }
}
