/*
 * Acts as the main form started by Program. On load it starts a background thread that reads
 * sender and SMTP settings from the config table and the company data from empresa, then works
 * through every row of the email table whose ch is '0'. For each row GeraPDF turns the email
 * column into a PDF. The PDF is then mailed through PrepararEmail and FuncaoMandarEmail or, when
 * the whatsapp column holds numbers, posted with a greeting through EnviaMsg. The static fields
 * erro, client, mail and ultimaMensagemErro are shared between the thread and these helpers, and
 * PrepararEmail must run before FuncaoMandarEmail. Control updates go through Invoke or
 * BeginInvoke, and the application exits when no error was flagged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;
using System.IO;
using Newtonsoft.Json;
using iTextSharp.text.pdf;
using System.Drawing.Drawing2D;
using System.Threading;

namespace FenraRex
{
    // Essa classe realizam os trabalhos de envio de Email.
    public partial class Email : Form
    {
        /// <summary>
        /// Set by any failed lookup, PDF or send. No code here resets it to false, so once true it
        /// keeps the final success message and the automatic exit from happening.
        /// </summary>
        static bool erro = false;
        /// <summary>
        /// PrepararEmail creates a new client and mail for each email row, and FuncaoMandarEmail
        /// uses them, so a send needs a prior PrepararEmail.
        /// </summary>
        static SmtpClient client = null;
        static MailMessage mail = null;
        /// <summary>
        /// Holds the text of the last FuncaoMandarEmail outcome, which the send loop puts into its
        /// error message.
        /// </summary>
        static string ultimaMensagemErro = "";
        
        /// <summary>
        /// arquivo posts a file as multipart form data; mensagem posts a JSON text body.
        /// </summary>
        public enum TipoEnvioWhatsapp {
            arquivo,
            mensagem
        }

        public Email(){
            InitializeComponent();
        }
        
        /// <summary>
        /// Posts one WhatsApp request to Banco.baseURl with Banco.token as the Bearer token and
        /// returns true only for a success status code. All exceptions are shown in a message box
        /// and turned into false, so the caller sees only the boolean.
        /// </summary>
        private async Task<bool> EnviaMsg(TipoEnvioWhatsapp tipo, string cel, string msg, string nomedoarquivo = "", string linkdoarquivo =  "")
        {
            try{
                string url = Banco.baseURl ?? "";

                string json = "";
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Banco.token);
                httpClient.DefaultRequestHeaders.Add("User-Agent", "FenraRex");
                httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true }; // Disable caching


                // Default body, replaced by the serialized JSON in the mensagem case.
                StringContent content = new StringContent(json, Encoding.UTF8, "application/json");

                MultipartFormDataContent formData = null;

                switch (tipo)
                {
                    case TipoEnvioWhatsapp.arquivo:
                        
                        formData = new MultipartFormDataContent();

                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("multipart/form-data"));

                        // The phone number goes in the form field number and the file in the field
                        // medias, with the file name taken from the path and the bytes read fully
                        // into memory.
                        formData.Add(new StringContent(cel), "number");

                        // The caller passes the path returned by GeraPDF. A path that can't be
                        // read makes ReadAllBytes throw, and the outer catch turns that into
                        // false.
                        if (linkdoarquivo != null)
                        {
                            ByteArrayContent fileContent = new ByteArrayContent(System.IO.File.ReadAllBytes(linkdoarquivo));
                            fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/octet-stream");
                            formData.Add(fileContent, "medias", Path.GetFileName(linkdoarquivo));
                        }

                        break;
                    case TipoEnvioWhatsapp.mensagem:
                        
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                        url = Banco.baseURl??"";

                        // Example: cel 123 and msg hi serialize to {"number":"123","body":"hi"}.
                        json += JsonConvert.SerializeObject(new { number = cel, body = msg });

                        content = new StringContent(json, Encoding.UTF8, "application/json");

                        break;
                }

                HttpResponseMessage response;
                // formData is set only in the arquivo case, so it decides between a multipart post
                // and a JSON post.
                if(formData != null)
                    response = await httpClient.PostAsync(url, formData);
                else
                    response = await httpClient.PostAsync(url, content);


                // A successful response body is parsed but not inspected; the status code alone
                // decides the result.
                if (response.IsSuccessStatusCode)
                {
                    string resultJson = await response.Content.ReadAsStringAsync();
                    dynamic responseObject = JsonConvert.DeserializeObject(resultJson);

                    return true;
                }
                // On a failure status the body is read and false is returned. Only if reading it
                // throws does the response text reach a message box, through the outer catch.
                try{
                    await response.Content.ReadAsStringAsync();
                    return false;
                }catch{
                    throw new Exception(response.ToString());
                }
            }
            catch (HttpRequestException e)
            {
                // The box is shown from the calling thread, and the send loop waits until it is
                // closed.
                MessageBox.Show(e.Message);
                return false;
            }catch (Exception ex){
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        
        private void Email_Load(object sender, EventArgs e)
        {
            // The marquee animates while the total is unknown; every ending path switches the bar
            // back to Blocks.
            progressBar1.Style = ProgressBarStyle.Marquee;
            
            // Criação da thread
            Thread trabalho = new Thread(async () =>
            {
                // Runs off the UI thread, so every control update goes through Invoke. The lambda
                // is async, so the thread's delegate returns at the first pending await, and the
                // rest runs on thread-pool continuations.
                this.Invoke(new Action(() =>
                {
                    richTextBox1.Text = richTextBox1.Text + "Iniciando o Envio" + Environment.NewLine;
                }));

                //FUNÇÃO TENTA ENVIAR EMAIL

                string remetente = "relatorios@envio.example";
                string senha = "SENHA_DO_REMETENTE";

                bool usarConfigPersonalizada = false;

                // The config table is read as key and value: each lookup selects valor for one
                // variavel and uses the first column of the first row. A null result sets erro,
                // but the remaining lookups still run and keep their defaults.
                DataTable drem = Banco.ConsultaSegura(new List<Banco.ParameterSQL>(), "SELECT valor FROM config WHERE variavel = 'usarconfigemailpers'");

                if (drem != null)
                {
                    // Only the exact text 1 turns on the personal SMTP settings; any other value
                    // keeps the built-in account.
                    if (drem.Rows[0].ItemArray[0].ToString() == "1")
                        usarConfigPersonalizada = true;

                }
                else
                    erro = true;


                List<Banco.ParameterSQL> param = new List<Banco.ParameterSQL>();

                // With personal settings the sender address comes from email_usuario; otherwise it
                // comes from a fixed config key.
                if (usarConfigPersonalizada)
                {
                    drem = Banco.ConsultaSegura(param, "SELECT valor FROM config WHERE variavel = 'email_usuario'");
                }
                else
                {
                    drem = Banco.ConsultaSegura(param, "SELECT valor FROM config WHERE variavel = 'a88b7dcd1a9e3e17770bbaa6d7515b31a2d7e85d'");
                }


                if (drem != null)
                    remetente = drem.Rows[0].ItemArray[0].ToString();
                else
                    erro = true;

                // A fresh empty list, since none of these lookups takes parameters.
                param = new List<Banco.ParameterSQL>();

                if (usarConfigPersonalizada)
                {
                    drem = Banco.ConsultaSegura(param, "SELECT valor FROM config WHERE variavel = 'email_senha'");
                }
                else
                {
                    drem = Banco.ConsultaSegura(param, "SELECT valor FROM config WHERE variavel = '2c3a01759c368485604d3906e3af4502fda26697'");
                }


                if (drem != null)
                    senha = drem.Rows[0].ItemArray[0].ToString();
                else
                    erro = true;




                // Defaults used unless personal settings are on: smtp.gmail.com on port 587 with
                // SSL.
                string smtpenvio = "smtp.gmail.com";
                string tituloemail = "";


                int PortaEnvio = 587;
                bool ssl = true;

                if (usarConfigPersonalizada)
                {
                    drem = Banco.ConsultaSegura(new List<Banco.ParameterSQL>(), "SELECT valor FROM config WHERE variavel = 'email_servidor_smtp'");

                    if (drem != null)
                        smtpenvio = drem.Rows[0].ItemArray[0].ToString();
                    else
                    {
                        // erro is set here as well, so the send loop below is skipped and the
                        // empty host is never used.
                        smtpenvio = "";
                        erro = true;
                    }

                    drem = Banco.ConsultaSegura(new List<Banco.ParameterSQL>(), "SELECT valor FROM config WHERE variavel = 'email_porta'");


                    // Convert.ToInt16 throws on non-numeric text or a value outside -32768 to
                    // 32767; for example "587" becomes 587.
                    if (drem != null)
                        PortaEnvio = Convert.ToInt16(drem.Rows[0].ItemArray[0].ToString());
                    else
                        erro = true;


                    drem = Banco.ConsultaSegura(new List<Banco.ParameterSQL>(), "Select valor from config where variavel='email_ssl'");

                    if (drem != null)
                    {
                        // SSL stays on only for the text 1, and any other stored value turns it
                        // off.
                        if (drem.Rows[0].ItemArray[0].ToString() == "1")
                            ssl = true;
                        else
                            ssl = false;
                    }
                    else
                        erro = true;

                }



                string msg = "";


                string fantasia = "";

                // email_titulo_conta serves as both the sender's display name and the start of
                // every subject line.
                drem = Banco.ConsultaSegura(new List<Banco.ParameterSQL>(), "SELECT valor FROM config WHERE variavel = 'email_titulo_conta'");

                if (drem != null)
                {
                    tituloemail = drem.Rows[0].ItemArray[0].ToString();


                    this.Invoke(new Action(() =>
                    {
                        richTextBox1.Text = richTextBox1.Text + "enviando " + tituloemail + Environment.NewLine;
                    }));

                }
                else
                    erro = true;



                // Reads the first empresa row: cnpj becomes the WhatsApp Bearer token and fantasia
                // the name used in greetings. param is still the empty list here.
                drem = Banco.ConsultaSegura(param, "SELECT  cnpj, fantasia FROM empresa");

                if (drem != null)
                {
                    Banco.token = drem.Rows[0].ItemArray[0].ToString();
                    fantasia = drem.Rows[0].ItemArray[1].ToString();

                    this.Invoke(new Action(() =>
                    {
                        richTextBox1.Text = richTextBox1.Text + "CNPJ " + Banco.token + Environment.NewLine;
                    }));
                }
                else
                    erro = true;


                // Any failed lookup above skips all sending and ends with the credentials message.
                if (!erro)
                {

                    param = new List<Banco.ParameterSQL>();
                    // ch '0' marks rows not yet sent. A row becomes '1' only after a full success,
                    // so failed rows are picked up again on the next run.
                    drem = Banco.ConsultaSegura(param, "SELECT * FROM email WHERE ch = '0'");

                    if (drem != null)
                    {
                        foreach (DataRow dr in drem.Rows)
                        {

                            msg = dr["whatsapp"].ToString();
                            var conteudo = "";

                            // Every row's PDF is written to the same file, overwriting the
                            // previous one. A null path means the PDF failed, so the row is
                            // skipped and stays unsent.
                            string linkdoarquivo = GeraPDF(dr["email"].ToString());

                            if (linkdoarquivo == null)
                            {
                                erro = true;
                                continue;
                            }

                            // An empty whatsapp column sends the report by email to emailenviar;
                            // otherwise it goes by WhatsApp to the listed numbers.
                            if (msg == "")
                            {
                                this.Invoke(new Action(() =>
                                {
                                    richTextBox1.Text = richTextBox1.Text + "enviando para " + dr["emailenviar"].ToString() + Environment.NewLine;
                                }));

                                // Builds a new SmtpClient and MailMessage for this row, which
                                // FuncaoMandarEmail then uses.
                                PrepararEmail(smtpenvio, remetente, senha, tituloemail, PortaEnvio, ssl);
                                param = new List<Banco.ParameterSQL>();
                                if (!dr["anexo"].ToString().Equals(""))
                                {
                                    dr["anexo"].ToString();
                                }

                                // HTML body that greets the company by fantasia and names the
                                // report from the titulo column.
                                conteudo =
                                 @"<html><head><body><p>Olá " + fantasia + ", este é o relatório solicitado do sistema ElmeVex : <b>" + dr["titulo"] + "</b><p>" +
                                 @"Seu relatório está em anexo em PDF.<p>Descubra mais relatórios que podem ser enviados automaticamente no suporte Fornecedor Exemplo no whatsapp" +
                                 @" <a href=""https://api.whatsapp.com/send?phone=5500000000000&text=Quero%20saber%20mais%20sobre%20relat%C3%B3rios%20no%20whatsapp"" target=""_blank"">00-0000-0000</a>." +
                                 @"<br>Obrigado!<p>Fornecedor Exemplo<br>www.fornecedor.example<br><p></body></html> ";

                                
                                // The subject joins the account title and the row title with a
                                // space: Relatorios and Vendas give Relatorios Vendas.
                                if (FuncaoMandarEmail(dr["emailenviar"].ToString(), tituloemail + " " + dr["titulo"].ToString(), conteudo, linkdoarquivo))
                                {
                                    this.Invoke(new Action(() =>
                                    {
                                        richTextBox1.Text = richTextBox1.Text + "Email enviado com sucesso: " + dr["emailenviar"].ToString() + Environment.NewLine;
                                    }));

                                    // The row's id is the only parameter, bound to the ?
                                    // placeholder of the update.
                                    param.Add(new Banco.ParameterSQL("id", dr["id"].ToString(), DbType.String));
                                    Banco.InserirSeguro(param, "UPDATE email SET ch = '1' WHERE id = ?");
                                    param.Clear();
                                }
                                else
                                {
                                    // Invoke blocks until the delegate finishes, so the message
                                    // box must be closed, and erro is already set before the next
                                    // row starts.
                                    this.Invoke(new Action(() =>
                                    {
                                        richTextBox1.Text = richTextBox1.Text + $"Erro enviando para: {dr["emailenviar"]} - {ultimaMensagemErro}" + Environment.NewLine;

                                        MessageBox.Show($"Erro enviando para: {dr["emailenviar"]} - {ultimaMensagemErro}",
                                            "ElmeVex", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                        erro = true;
                                    }));
                                }
                            }
                            else
                            {
                                // Numbers are separated by semicolons and empty pieces are
                                // dropped, so 111;;222; yields 111 and 222.
                                string[] cels = msg.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                bool todosEnviados = true;
                                foreach (string whats in cels)
                                {
                                    this.Invoke(new Action(() =>
                                    {
                                        richTextBox1.Text = richTextBox1.Text + "enviando para whatsapp " + whats + Environment.NewLine;
                                    }));

                                    // Each number gets the greeting text first and the PDF only if
                                    // the text was accepted; failing either step marks the number
                                    // as failed.
                                    bool enviado = await EnviaMsg(TipoEnvioWhatsapp.mensagem, whats, $"```Olá {fantasia}. Abaixo o relatório solicitado : {dr["titulo"]}.```", "", "");
                                    
                                    if(enviado) enviado = await EnviaMsg(TipoEnvioWhatsapp.arquivo, whats, "","", linkdoarquivo);

                                    if (!enviado) { erro = true; todosEnviados = false; }

                                    if (enviado)
                                    {
                                        this.Invoke(new Action(() =>
                                        {
                                            richTextBox1.Text = richTextBox1.Text + "Whatsapp enviado com sucesso: " + whats + Environment.NewLine;
                                        }));
                                    }
                                }

                                // The row is marked sent only if every number received both parts.
                                // A single failure leaves ch at '0', so all its numbers are sent
                                // again on the next run.
                                if (todosEnviados)
                                {
                                    //Processo que dá update nos registros enviados
                                    param.Add(new Banco.ParameterSQL("id", dr["id"].ToString(), DbType.String));
                                    Banco.InserirSeguro(param, "UPDATE email SET ch = '1' WHERE id = ?");
                                    param.Clear();
                                }
                            }
                        }



                        // A clean run closes the application, while a run with errors leaves the
                        // window open with its log.
                        if (!erro)
                        {
                            // BeginInvoke queues the exit on the UI thread without waiting for it.
                            this.BeginInvoke(new Action(() =>
                            {
                                richTextBox1.Text = richTextBox1.Text + "Processo de Envio Finalizado com sucesso" + Environment.NewLine;
                                Application.ExitThread();
                                Application.Exit();
                            }));

                        }
                        else
                        {
                            this.BeginInvoke(new Action(() =>
                            {
                                MessageBox.Show("Erro ao enviar as mensagens.", "ElmeVex", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                richTextBox1.Text = richTextBox1.Text + "Processo de Envio Finalizado com erros" + Environment.NewLine;
                            }));

                        }


                        // Stops the marquee now that processing has ended.
                        progressBar1.Invoke(new Action(() =>
                        {
                            progressBar1.Style = ProgressBarStyle.Blocks;
                        }));

                    }
                    else
                    {
                        // ConsultaSegura returns null for no pending rows or a failed query, and
                        // both end here with an exit.
                        this.BeginInvoke(new Action(() =>
                        {
                            richTextBox1.Text = richTextBox1.Text + "Processo de Envio Finalizado" + Environment.NewLine;
                            Application.ExitThread();
                            Application.Exit();
                        }));

                        progressBar1.Invoke(new Action(() =>
                        {
                            progressBar1.Style = ProgressBarStyle.Blocks;
                        }));
                    }
                }
                else
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        MessageBox.Show("Erro ao enviar os emails. Verifique as crendenciais", "Emails", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        richTextBox1.Text = richTextBox1.Text + "Processo de Envio Finalizado com erros" + Environment.NewLine;
                    }));

                    progressBar1.Invoke(new Action(() =>
                    {
                        progressBar1.Style = ProgressBarStyle.Blocks;
                    }));
                }
            });

            // Iniciando a thread
            trabalho.Start();

        }

        /// <summary>
        /// Sends one message through the shared client and mail. It clears earlier recipients and
        /// attachments, sets the subject, HTML body and recipient, attaches anexo when one is
        /// given, and writes the outcome to ultimaMensagemErro. Every failure, including a missing
        /// attachment file, sets erro and returns false.
        /// </summary>
        private static bool FuncaoMandarEmail(string quem, string titulo, string conteudo, string anexo = null)
        {
            try
            {
                // LIMPA A LISTA DE DESTINATARIOS
                mail.To.Clear();

                //Monta o e-mail com o Assunto, corpo, mensagem em HTML, Endereco destino
                mail.Subject = titulo;
                mail.Body = conteudo;
                mail.IsBodyHtml = true;
                // MailAddress throws on a malformed address, which the general catch turns into
                // false.
                mail.To.Add(new MailAddress(quem));

                // remove os anexos caso exista anterior.
                mail.Attachments.Clear();

                // Realiza os envios dos anexos 
                if (!string.IsNullOrEmpty(anexo))
                {
                    // An attachment path that is named but missing fails the send without
                    // contacting the server.
                    if (System.IO.File.Exists(anexo))
                    {
                        mail.Attachments.Add(new Attachment(anexo));
                    }
                    else
                    {
                        ultimaMensagemErro = "Arquivo de anexo não encontrado: " + anexo;
                        erro = true;
                        return false;
                    }
                }

                client.Send(mail);

                ultimaMensagemErro = "Enviado com sucesso."; // Informa o término com sucesso!
                return true;
            }
            // Verifica se o e-mail ou a senha estão incorretos
            catch (SmtpException ex) when (ex.StatusCode == SmtpStatusCode.ClientNotPermitted ||
                    ex.StatusCode == SmtpStatusCode.MustIssueStartTlsFirst ||
                    ex.StatusCode == SmtpStatusCode.GeneralFailure ||
                    ex.StatusCode == SmtpStatusCode.MailboxUnavailable ||
                    ex.Message.Contains("5.7.0") ||
                    ex.Message.ToLower().Contains("authentication") ||
                    ex.Message.ToLower().Contains("login fail") ||
                    ex.Message.ToLower().Contains("autentic"))
            {
                // Status codes or message texts that look like a login problem are reported as a
                // credentials error; other failures keep their own message.
                ultimaMensagemErro = "Falha de autenticação. Verifique o e-mail e a senha do remetente.";

                erro = true;

                return false;
            }
            catch (Exception ex)
            {
                ultimaMensagemErro = "Erro ao enviar e-mail: " + ex.Message;

                erro = true;

                return false;
            }finally{


                // Certifique-se de liberar os recursos dos anexos
                foreach (Attachment attachment in mail.Attachments)
                {
                    // Disposing each Attachment releases its handle on the PDF, so GeraPDF can
                    // overwrite the file for the next row.
                    attachment.Dispose();
                }

                // Ou, se preferir, limpe a coleção Attachments, o que também chamará o Dispose() internamente
                mail.Attachments.Clear();
            }
        }
        
        /// <summary>
        /// Replaces the shared client and mail with new instances set up for this sender, with
        /// titulo as the From display name. A failure is only shown in a message box, and the
        /// caller goes on to FuncaoMandarEmail regardless.
        /// </summary>
        private static void PrepararEmail(string smtp, string emailenvio, string senha, string titulo, int porta = 587, bool ssl = true)
        {
            try
            {
                client = new SmtpClient();

                // CONFIGURA O ENDEREÇO DO SMTP
                client.Host = smtp;
                client.Port = porta;
                // With SmtpClient, EnableSsl upgrades the connection with STARTTLS after
                // connecting, which matches the default port 587.
                client.EnableSsl = ssl;
                // MANDA PELA REDE
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                // NÃO USA AS CREDENCIAIS PADRÃO
                client.UseDefaultCredentials = false;
                // Explicit credentials are sent instead of the current Windows login.
                client.Credentials = new NetworkCredential(emailenvio, senha); // DADOS DO USUÁRIO DE EMAIL

                mail = new MailMessage();

                // ENDEREÇO E NOME DO SEU USUÁRIO
                mail.From = new MailAddress(emailenvio, titulo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        /// <summary>
        /// Writes s as a single paragraph to c:\elmevex\msg\relatorio.pdf, creating the folder when
        /// needed, and returns that path, or null if any step throws. Every call overwrites the
        /// same file.
        /// </summary>
        private static string GeraPDF(string s)
        {
            string dados = s;

            string caminhoPasta = @"c:\elmevex\msg";
            string caminhoPDF = Path.Combine(caminhoPasta, "relatorio.pdf");

            if (!Directory.Exists(caminhoPasta))
            {
                Directory.CreateDirectory(caminhoPasta);
            }

            iTextSharp.text.Document doc = new iTextSharp.text.Document();

            try
            {
                using (FileStream stream = new FileStream(caminhoPDF, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // larabieb.ttf is loaded from the Windows fonts folder and embedded with
                    // Identity-H encoding so any Unicode text can be drawn. If the file is
                    // missing, CreateFont throws and the method returns null.
                    string fonteArial = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "larabieb.ttf");
                    iTextSharp.text.Font font = new iTextSharp.text.Font(iTextSharp.text.pdf.BaseFont.CreateFont(fonteArial, BaseFont.IDENTITY_H, BaseFont.EMBEDDED), 12);

                    // The writer must be attached before Open, and Close writes the end of the PDF
                    // while the stream is still open inside the using.
                    iTextSharp.text.pdf.PdfWriter.GetInstance(doc, stream);
                    doc.Open();
                    doc.Add(new iTextSharp.text.Paragraph(dados, font));
                    doc.Close();
                }
                    Console.WriteLine("Arquivo PDF criado com sucesso em: " + Path.GetFullPath(caminhoPDF));
                       
                return caminhoPDF;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro ao criar o arquivo PDF: " + ex.Message);
                return null;
            }
        }
    }
}
