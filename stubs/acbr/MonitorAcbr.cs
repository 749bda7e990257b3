// Stand-in for ACBrMonitorPLUS (the ACBr project's NF-e monitor that 018 EntradaNF's window NFsaida drives over TCP) and for what
// stands behind it: SEFAZ, the DANFE printer and the e-mail server. It speaks the monitor's protocol as the program parses it:
// commands end with "\r\n.\r\n"; each reply is "OK: ..." or "ERRO: ..." (INI sections such as [RETORNO], [NFE<nNF>], [CONSULTA],
// [CANCELAMENTO], [INUTILIZACAO], [STATUS]) and ends with chr(3). It keeps the notes it is sent: CriarNFe computes the key and writes
// the XML, EnviarNFe authorises, and ConsultarNFe, CancelarNFe, EnviarEvento (CC-e) and InutilizarNFe answer from that state.
// Prints, PDFs and e-mails are files. Windows paths (C:\...) are file names in its working folder, as Mono treats them for the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Stubs.Acbr
{
    public class MonitorAcbr
    {
        static readonly XNamespace ns = "http://www.portalfiscal.inf.br/nfe";
        static readonly char[] brancos = Enumerable.Range(0, 33).Select(i => (char)i).ToArray();

        /// <summary>Where CriarNFe saves the notes and their events (ACBr's PathSalvar), where PDFs, prints and e-mails go.</summary>
        public string PastaNFe = @"C:\elmevex\DFe\nfesaida", PastaPDF = @"C:\ACBrMonitorPLUS\PDF", PastaImpressao = "impressoes", PastaEmail = "emails";
        public readonly List<string> Comandos = new List<string>();
        readonly Dictionary<string, Nota> notas = new Dictionary<string, Nota>();
        readonly HashSet<string> inutilizadas = new HashSet<string>();
        readonly TcpListener listener;
        int protocolo;

        class Nota
        {
            public string Chave, Cnpj, Serie, Numero, Arquivo, Protocolo, Status = "criada";
            public DateTime Emissao;
            public int Eventos;
            public Dictionary<string, Dictionary<string, string>> Ini;
        }

        public MonitorAcbr(int porta)
        {
            listener = new TcpListener(IPAddress.Loopback, porta);
        }

        public int Porta => ((IPEndPoint)listener.LocalEndpoint).Port;

        public void Iniciar()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient cliente;
                    try { cliente = listener.AcceptTcpClient(); } catch { return; }
                    new Thread(() => Atender(cliente)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Parar() => listener.Stop();

        void Atender(TcpClient cliente)
        {
            using (cliente)
            {
                try
                {
                    NetworkStream rede = cliente.GetStream();
                    Escrever(rede, "ACBrMonitorPLUS (stand-in)\r\nConectado em: " + DateTime.Now + "\r\nEsperando por comandos.");
                    Decoder utf8 = Encoding.UTF8.GetDecoder();
                    var recebido = new StringBuilder();
                    byte[] buffer = new byte[8192];
                    char[] letras = new char[8192];
                    int lidos;
                    while ((lidos = rede.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        recebido.Append(letras, 0, utf8.GetChars(buffer, 0, lidos, letras, 0));
                        int fim;
                        while ((fim = recebido.ToString().IndexOf("\r\n.\r\n")) >= 0)
                        {
                            string comando = recebido.ToString(0, fim).Trim(brancos);
                            recebido.Remove(0, fim + 5);
                            lock (Comandos) Comandos.Add(comando);
                            Console.WriteLine(comando.Split('\n')[0]);
                            if (comando.Equals("NFE.exit", StringComparison.OrdinalIgnoreCase))
                            {
                                return;
                            }
                            string resposta;
                            try { lock (notas) resposta = Executar(comando); }
                            catch (Exception e) { resposta = "ERRO: " + e.Message; }
                            Escrever(rede, resposta);
                        }
                    }
                }
                catch (IOException) { }
            }
        }

        static void Escrever(NetworkStream rede, string texto)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(texto + "\r\n\u0003");
            rede.Write(bytes, 0, bytes.Length);
        }

        string Executar(string comando)
        {
            int abre = comando.IndexOf('(');
            string nome = (abre < 0 ? comando : comando.Substring(0, abre)).Trim().ToUpperInvariant();
            List<string> a = abre < 0 ? new List<string>() : Argumentos(comando.Substring(abre + 1, comando.LastIndexOf(')') - abre - 1));
            switch (nome)
            {
                // The service status is a fixed reply (cStat 107, tpAmb 1, service running) built
                // without any contact with SEFAZ, unlike the real monitor, which queries the
                // state's web service each time.
                case "NFE.STATUSSERVICO": return "OK: Serviço em Operação\r\n[STATUS]\r\nVersao=4.00\r\ntpAmb=1\r\nCStat=107\r\nXMotivo=Serviço em Operação\r\nDhRecbto=" + DateTime.Now;
                case "NFE.SETMODELODF": return a[0] == "55" || a[0] == "65" ? "OK: Modelo " + a[0] : "ERRO: Modelo inválido: " + a[0];
                case "NFE.CRIARNFE": return CriarNFe(a[0]);
                case "NFE.ENVIARNFE": return EnviarNFe(NotaDoArquivo(a[0]));
                case "NFE.VALIDARNFE": return Validar(a[0]);
                case "NFE.CONSULTARNFE": return Consultar(NotaDoArquivo(a[0]));
                case "NFE.CANCELARNFE": return Cancelar(a[0], a[1], a[2]);
                case "NFE.ENVIAREVENTO": return EnviarEvento(Ini(a[0]));
                // Printing writes a plain text file into PastaImpressao instead of sending
                // anything to a printer, and the PDF variants produce a one-page list of lines
                // rather than the DANFE layout the real monitor draws.
                case "NFE.IMPRIMIRDANFE": return Imprimir(PastaImpressao, NotaDoArquivo(a[0]).Chave + "-nfe.txt", Danfe(NotaDoArquivo(a[0])), "DANFE impresso");
                case "NFE.IMPRIMIRDANFEPDF": return "OK: Arquivo criado em: " + Pdf(PastaPDF + @"\" + NotaDoArquivo(a[0]).Chave + "-nfe.pdf", Danfe(NotaDoArquivo(a[0])));
                case "NFE.IMPRIMIREVENTO": return Imprimir(PastaImpressao, Path.GetFileName(a[0].Replace('\\', '/')) + ".txt", Evento(a[0]), "Evento impresso");
                case "NFE.IMPRIMIREVENTOPDF": return "OK: Arquivo criado em: " + Pdf(PastaPDF + @"\" + Path.GetFileNameWithoutExtension(a[0].Replace('\\', '/')) + ".pdf", Evento(a[0]));
                case "NFE.ENVIAREMAIL": return Email(a[0], NotaDoArquivo(a[1]), a.Count > 3 ? a[3] : "");
                case "NFE.INUTILIZARNFE": return Inutilizar(a[0], a[1], a[2], a[3], a[4], int.Parse(a[5]), int.Parse(a[6]));
                default: return "ERRO: Comando não encontrado: " + nome;
            }
        }

        static List<string> Argumentos(string texto)
        {
            var argumentos = new List<string>();
            var atual = new StringBuilder();
            bool aspas = false;
            foreach (char c in texto)
            {
                if (c == '"') aspas = !aspas;
                else if (c == ',' && !aspas) { argumentos.Add(atual.ToString().Trim()); atual.Clear(); }
                else atual.Append(c);
            }
            argumentos.Add(atual.ToString().Trim());
            return argumentos;
        }

        static Dictionary<string, Dictionary<string, string>> Ini(string texto)
        {
            var ini = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> secao = null;
            foreach (string linha in texto.Split('\n').Select(l => l.Trim()))
            {
                if (linha.StartsWith("[") && linha.EndsWith("]")) ini[linha.Trim('[', ']')] = secao = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                else if (secao != null && linha.Contains("=")) secao[linha.Substring(0, linha.IndexOf('=')).Trim()] = linha.Substring(linha.IndexOf('=') + 1).Trim();
            }
            return ini;
        }

        static string Valor(Dictionary<string, Dictionary<string, string>> ini, string secao, string chave) =>
            ini.TryGetValue(secao, out var s) && s.TryGetValue(chave, out var v) ? v : "";

        // dígito da chave de acesso: módulo 11 com pesos 2 a 9 da direita para a esquerda
        static int Digito(string chave)
        {
            int soma = 0;
            for (int i = 0; i < chave.Length; i++) soma += (chave[chave.Length - 1 - i] - '0') * (2 + i % 8);
            return 11 - soma % 11 > 9 ? 0 : 11 - soma % 11;
        }

        Nota NotaDoArquivo(string arquivo)
        {
            string chave = new string(Path.GetFileName(arquivo.Replace('\\', '/')).TakeWhile(char.IsDigit).ToArray());
            if (!File.Exists(arquivo) || !notas.TryGetValue(chave, out Nota nota)) throw new FileNotFoundException("Arquivo não encontrado: " + arquivo);
            return nota;
        }

        string CriarNFe(string texto)
        {
            var ini = Ini(texto);
            string cnpj = Valor(ini, "Emitente", "CNPJCPF"), cUF = Valor(ini, "Emitente", "cUF"), numero = Valor(ini, "Identificacao", "nNF"),
                serie = Valor(ini, "Identificacao", "serie"), documento = Valor(ini, "Destinatario", "CNPJCPF");
            if (cnpj.Length != 14 || cUF.Length != 2 || numero == "" || serie == ""
                || !DateTime.TryParseExact(Valor(ini, "Identificacao", "dhEmi"), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime emissao))
                return "ERRO: Identificação ou emitente da NF-e incompletos";
            if (documento.Length != 11 && documento.Length != 14) return "ERRO: CNPJ/CPF do destinatário inválido: " + documento;
            if (!ini.ContainsKey("Produto001")) return "ERRO: NF-e sem produtos";
            string chave = cUF + emissao.ToString("yyMM") + cnpj + Valor(ini, "Identificacao", "mod").PadLeft(2, '0') + serie.PadLeft(3, '0')
                + numero.PadLeft(9, '0') + Valor(ini, "Identificacao", "tpEmis") + Valor(ini, "Identificacao", "cNF").PadLeft(8, '0');
            chave += Digito(chave);
            if (!notas.TryGetValue(chave, out Nota nota))
                notas[chave] = nota = new Nota { Chave = chave, Cnpj = cnpj, Serie = serie, Numero = numero, Emissao = emissao };
            nota.Ini = ini;
            nota.Arquivo = PastaNFe + @"\" + cnpj + @"\NFe\" + emissao.ToString("yyyyMM") + @"\NFe\" + chave + "-nfe.xml";
            // The XML is written unsigned and carries only the ide, emit, dest, prod, total,
            // transp and infAdic groups, with no imposto group per item, which the NF-e schema
            // requires, so it is not the signed XML the real monitor saves.
            File.WriteAllText(nota.Arquivo, XmlNota(nota).ToString());
            return "OK: " + nota.Arquivo;
        }

        static XElement Grupo(Dictionary<string, Dictionary<string, string>> ini, string nome, string secao, params string[] chaves) =>
            new XElement(ns + nome, chaves.Select(c => new XElement(ns + c, Valor(ini, secao, c))));

        static XElement XmlNota(Nota nota)
        {
            var ini = nota.Ini;
            var infNFe = new XElement(ns + "infNFe", new XAttribute("Id", "NFe" + nota.Chave), new XAttribute("versao", "4.00"),
                Grupo(ini, "ide", "Identificacao", "cNF", "natOp", "mod", "serie", "nNF", "dhEmi", "tpNF", "idDest", "finNFe"),
                Grupo(ini, "emit", "Emitente", "CNPJCPF", "xNome", "IE", "xLgr", "nro", "xCpl", "xBairro", "cMun", "xMun", "UF", "CEP"),
                Grupo(ini, "dest", "Destinatario", "CNPJCPF", "xNome", "IE", "xLgr", "nro", "xCpl", "xBairro", "cMun", "xMun", "UF", "CEP", "fone"));
            for (int i = 1; ini.ContainsKey("Produto" + i.ToString("000")); i++)
                infNFe.Add(new XElement(ns + "det", new XAttribute("nItem", i),
                    Grupo(ini, "prod", "Produto" + i.ToString("000"), "CProd", "xProd", "NCM", "CFOP", "uCom", "qCom", "vUnCom", "vProd", "vDesc")));
            infNFe.Add(Grupo(ini, "total", "Total", "vBC", "vICMS", "vProd", "vDesc", "vOutro", "vNF"),
                Grupo(ini, "transp", "Transportador", "modFrete", "CNPJCPF", "xNome"), Grupo(ini, "infAdic", "DadosAdicionais", "infCpl"));
            var nfe = new XElement(ns + "NFe", infNFe);
            if (nota.Protocolo == null) return nfe;
            return new XElement(ns + "nfeProc", new XAttribute("versao", "4.00"), nfe, new XElement(ns + "protNFe", new XElement(ns + "infProt",
                new XElement(ns + "chNFe", nota.Chave), new XElement(ns + "nProt", nota.Protocolo), new XElement(ns + "cStat", "100"),
                new XElement(ns + "xMotivo", "Autorizado o uso da NF-e"))));
        }

        string Retorno(string resumo, string secao, string cStat, string motivo, string mais = "") =>
            "OK: " + resumo + "\r\n[" + secao + "]\r\nVersao=4.00\r\ntpAmb=1\r\nCStat=" + cStat + "\r\nXMotivo=" + motivo + "\r\n" + mais;

        string EnviarNFe(Nota nota)
        {
            // Any note that is not cancelled, already authorised or in an inutilised range is
            // authorised here, with none of the schema or business-rule checks SEFAZ makes, and
            // the protocol number comes from a local counter instead of from SEFAZ.
            string cStat = "100", motivo = "Autorizado o uso da NF-e";
            if (nota.Status == "cancelada") { cStat = "218"; motivo = "Rejeição: NF-e já está cancelada na base de dados da SEFAZ"; }
            else if (nota.Status == "autorizada") { cStat = "204"; motivo = "Rejeição: Duplicidade de NF-e"; }
            else if (inutilizadas.Contains(nota.Cnpj + "|" + nota.Serie + "|" + nota.Numero)) { cStat = "206"; motivo = "Rejeição: NF-e já está inutilizada na Base de dados da SEFAZ"; }
            else
            {
                nota.Status = "autorizada";
                nota.Protocolo = "1" + nota.Chave.Substring(0, 2) + DateTime.Now.ToString("yy") + (++protocolo).ToString("0000000000");
                File.WriteAllText(nota.Arquivo, XmlNota(nota).ToString());
            }
            return Retorno(motivo, "RETORNO", "104", "Lote processado") + "[NFE" + nota.Numero + "]\r\nCStat=" + cStat + "\r\nXMotivo=" + motivo
                + "\r\nchDFe=" + nota.Chave + "\r\nnProt=" + nota.Protocolo + "\r\nArquivo=" + nota.Arquivo + "\r\n";
        }

        string Validar(string arquivo)
        {
            Nota nota = NotaDoArquivo(arquivo);
            // Validation here only parses the XML and recomputes the key's check digit, whereas
            // ACBr validates the note against the NF-e XSD schemas.
            XDocument.Load(arquivo);
            return Digito(nota.Chave.Substring(0, 43)).ToString() == nota.Chave.Substring(43) ? "OK: XML válido: " + arquivo : "ERRO: Chave de acesso inválida";
        }

        string Consultar(Nota nota)
        {
            switch (nota.Status)
            {
                case "autorizada": return Retorno("Autorizado o uso da NF-e", "CONSULTA", "100", "Autorizado o uso da NF-e", "chNFe=" + nota.Chave + "\r\nnProt=" + nota.Protocolo + "\r\n");
                case "cancelada": return Retorno("Cancelamento de NF-e homologado", "CONSULTA", "101", "Cancelamento de NF-e homologado", "chNFe=" + nota.Chave + "\r\n");
                default: return Retorno("NF-e não consta na base de dados da SEFAZ", "CONSULTA", "217", "Rejeição: NF-e não consta na base de dados da SEFAZ");
            }
        }

        // grava o XML do evento (procEventoNFe) na pasta de eventos da nota
        string GravarEvento(Nota nota, string tipo, string pasta, int sequencia, string texto)
        {
            string arquivo = PastaNFe + @"\Eventos\" + nota.Cnpj + @"\NFe\" + nota.Emissao.ToString("yyyyMM") + @"\Evento\" + pasta + @"\" + tipo + nota.Chave
                + sequencia.ToString("00") + "-procEventoNFe.xml";
            File.WriteAllText(arquivo, new XElement(ns + "procEventoNFe", new XElement(ns + "evento", new XElement(ns + "infEvento",
                new XElement(ns + "chNFe", nota.Chave), new XElement(ns + "tpEvento", tipo), new XElement(ns + "nSeqEvento", sequencia),
                new XElement(ns + "detEvento", texto))), new XElement(ns + "retEvento", new XElement(ns + "infEvento", new XElement(ns + "cStat", "135"),
                new XElement(ns + "xMotivo", "Evento registrado e vinculado a NF-e"), new XElement(ns + "nProt", nota.Protocolo)))).ToString());
            return arquivo;
        }

        string Cancelar(string chave, string justificativa, string cnpj)
        {
            if (!notas.TryGetValue(chave, out Nota nota) || nota.Status == "criada")
                return Retorno("NF-e não consta na base de dados da SEFAZ", "CANCELAMENTO", "217", "Rejeição: NF-e não consta na base de dados da SEFAZ");
            if (nota.Status == "cancelada")
                return Retorno("NF-e já está cancelada", "CANCELAMENTO", "218", "Rejeição: NF-e já está cancelada na base de dados da SEFAZ");
            if (cnpj != nota.Cnpj)
                return Retorno("CNPJ do autor difere do emitente", "CANCELAMENTO", "574", "Rejeição: O autor do evento diverge do emissor da NF-e");
            // Only the 15-character minimum is checked here; SEFAZ also limits the justification
            // to 255 characters and refuses cancellation after the legal deadline, and neither
            // rule is applied in this stub.
            if (justificativa.Length < 15)
                return Retorno("Justificativa curta", "CANCELAMENTO", "255", "Rejeição: Justificativa do cancelamento com menos de 15 caracteres");
            nota.Status = "cancelada";
            string arquivo = GravarEvento(nota, "110111", "Cancelamento", 1, justificativa);
            return Retorno("Evento registrado e vinculado a NF-e", "CANCELAMENTO", "135", "Evento registrado e vinculado a NF-e",
                "chNFe=" + nota.Chave + "\r\nArquivo=" + arquivo + "\r\n");
        }

        string EnviarEvento(Dictionary<string, Dictionary<string, string>> ini)
        {
            string chave = Valor(ini, "EVENTO001", "chNFe"), correcao = Valor(ini, "EVENTO001", "xCorrecao");
            int.TryParse(Valor(ini, "EVENTO001", "nSeqEvento"), out int sequencia);
            string cStat = "135", motivo = "Evento registrado e vinculado a NF-e", arquivo = "";
            // Only CC-e events (110110) are accepted, while SEFAZ also takes other types such as
            // cancellation by event (110111), which get cStat 491 here; the correction text has a
            // minimum of 15 characters but no check against the 1000-character maximum that SEFAZ
            // applies.
            if (!notas.TryGetValue(chave, out Nota nota) || nota.Status != "autorizada") { cStat = "217"; motivo = "Rejeição: NF-e não consta na base de dados da SEFAZ ou não autorizada"; }
            else if (Valor(ini, "EVENTO001", "tpEvento") != "110110") { cStat = "491"; motivo = "Rejeição: Tipo do evento inválido"; }
            else if (sequencia != nota.Eventos + 1) { cStat = "573"; motivo = "Rejeição: Duplicidade de evento ou sequência fora de ordem"; }
            else if (correcao.Length < 15) { cStat = "232"; motivo = "Rejeição: Texto da correção com menos de 15 caracteres"; }
            else { nota.Eventos = sequencia; arquivo = GravarEvento(nota, "110110", "CCe", sequencia, correcao); }
            return Retorno(motivo, "EVENTO", "128", "Lote de evento processado") + "[EVENTO001]\r\nCStat=" + cStat + "\r\nXMotivo=" + motivo
                + "\r\nchNFe=" + chave + "\r\nnSeqEvento=" + sequencia + "\r\nArquivo=" + arquivo + "\r\n";
        }

        static string[] Danfe(Nota nota) => new[]
        {
            "DANFE - Documento Auxiliar da Nota Fiscal Eletrônica",
            "Emitente: " + Valor(nota.Ini, "Emitente", "xNome") + " CNPJ " + nota.Cnpj,
            "NF-e nº " + nota.Numero + " Série " + nota.Serie + " Emissão " + nota.Emissao.ToString("dd/MM/yyyy"),
            "Chave de acesso: " + nota.Chave,
            "Protocolo de autorização: " + (nota.Protocolo ?? "(não autorizada)") + (nota.Status == "cancelada" ? " - NF-e CANCELADA" : ""),
            "Destinatário: " + Valor(nota.Ini, "Destinatario", "xNome") + " " + Valor(nota.Ini, "Destinatario", "CNPJCPF"),
        }.Concat(Enumerable.Range(1, 990).TakeWhile(i => nota.Ini.ContainsKey("Produto" + i.ToString("000"))).Select(i => "Item " + i + ": "
            + Valor(nota.Ini, "Produto" + i.ToString("000"), "xProd") + " " + Valor(nota.Ini, "Produto" + i.ToString("000"), "qCom") + " "
            + Valor(nota.Ini, "Produto" + i.ToString("000"), "uCom") + " x " + Valor(nota.Ini, "Produto" + i.ToString("000"), "vUnCom")
            + " = " + Valor(nota.Ini, "Produto" + i.ToString("000"), "vProd")))
            .Concat(new[] { "Valor total da nota: " + Valor(nota.Ini, "Total", "vNF") }).ToArray();

        static string[] Evento(string arquivo)
        {
            if (!File.Exists(arquivo)) throw new FileNotFoundException("Arquivo não encontrado: " + arquivo);
            XElement evento = XElement.Load(arquivo).Descendants(ns + "infEvento").First();
            return new[] { "Carta de Correção Eletrônica", "Chave de acesso: " + (string)evento.Element(ns + "chNFe"),
                "Sequência: " + (string)evento.Element(ns + "nSeqEvento"), "Correção: " + (string)evento.Element(ns + "detEvento") };
        }

        static string Imprimir(string pasta, string nome, string[] linhas, string resposta)
        {
            Directory.CreateDirectory(pasta);
            File.WriteAllLines(Path.Combine(pasta, nome), linhas);
            return "OK: " + resposta;
        }

        // um PDF de uma página com as linhas em Helvetica
        static string Pdf(string arquivo, string[] linhas)
        {
            Func<string, string> escapar = s => s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            string conteudo = "BT /F1 10 Tf 40 800 Td 14 TL " + string.Concat(linhas.Select(l => "(" + escapar(l) + ") Tj T* ")) + "ET";
            Encoding latin1 = Encoding.GetEncoding(1252);
            string[] objetos =
            {
                "<</Type/Catalog/Pages 2 0 R>>", "<</Type/Pages/Kids[3 0 R]/Count 1>>",
                "<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]/Resources<</Font<</F1 4 0 R>>>>/Contents 5 0 R>>",
                "<</Type/Font/Subtype/Type1/BaseFont/Helvetica/Encoding/WinAnsiEncoding>>",
                "<</Length " + latin1.GetByteCount(conteudo) + ">>\nstream\n" + conteudo + "\nendstream",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var posicoes = new List<int>();
            for (int i = 0; i < objetos.Length; i++)
            {
                posicoes.Add(latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objetos[i]).Append("\nendobj\n");
            }
            int xref = latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objetos.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int posicao in posicoes) pdf.Append(posicao.ToString("0000000000")).Append(" 00000 n \n");
            pdf.Append("trailer\n<</Size ").Append(objetos.Length + 1).Append("/Root 1 0 R>>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllBytes(arquivo, latin1.GetBytes(pdf.ToString()));
            return arquivo;
        }

        string Email(string para, Nota nota, string assunto)
        {
            // The address check is only for an "@" and no space. Nothing is sent through a mail
            // server; the message becomes an .eml file in PastaEmail. The DANFE PDF is always made
            // and attached whatever the third argument says, and copies or extra attachments given
            // in later arguments are ignored.
            if (!para.Contains("@") || para.Contains(" ")) return "ERRO: Endereço de e-mail inválido: " + para;
            Directory.CreateDirectory(PastaEmail);
            string pdf = Pdf(PastaPDF + @"\" + nota.Chave + "-nfe.pdf", Danfe(nota));
            File.WriteAllLines(Path.Combine(PastaEmail, nota.Chave + "-" + DateTime.Now.Ticks + ".eml"), new[]
            {
                "To: " + para, "Subject: " + assunto, "", "Segue a NF-e " + nota.Numero + " (chave " + nota.Chave + ").",
                "Anexos: " + nota.Arquivo + "; " + pdf,
            });
            return "OK: E-mail enviado com sucesso para " + para;
        }

        string Inutilizar(string cnpj, string justificativa, string ano, string modelo, string serie, int inicio, int fim)
        {
            if (justificativa.Length < 15)
                return Retorno("Justificativa curta", "INUTILIZACAO", "252", "Rejeição: Justificativa da inutilização com menos de 15 caracteres");
            for (int n = inicio; n <= fim; n++)
            {
                if (notas.Values.Any(nota => nota.Cnpj == cnpj && nota.Serie == serie && nota.Numero == n.ToString() && nota.Status != "criada"))
                    return Retorno("Número já utilizado", "INUTILIZACAO", "241", "Rejeição: Um número da faixa já foi utilizado");
                if (inutilizadas.Contains(cnpj + "|" + serie + "|" + n))
                    return Retorno("Número já inutilizado", "INUTILIZACAO", "256", "Rejeição: Uma NF-e da faixa já está inutilizada na Base de dados da SEFAZ");
            }
            for (int n = inicio; n <= fim; n++) inutilizadas.Add(cnpj + "|" + serie + "|" + n);
            // This Id leaves out the two-digit state code that the NF-e standard places between
            // "ID" and the year, so with a two-digit model it has 39 digits where the standard's
            // Id has 41.
            string id = "ID" + ano.Substring(2) + cnpj + modelo + serie.PadLeft(3, '0') + inicio.ToString("000000000") + fim.ToString("000000000");
            string arquivo = PastaNFe + @"\Inu\" + cnpj + @"\NFe\" + DateTime.Now.ToString("yyyyMM") + @"\Inu\" + id + "-procInutNFe.xml";
            File.WriteAllText(arquivo, new XElement(ns + "procInutNFe", new XElement(ns + "retInutNFe", new XElement(ns + "infInut",
                new XElement(ns + "cStat", "102"), new XElement(ns + "xMotivo", "Inutilização de número homologado"), new XElement(ns + "serie", serie),
                new XElement(ns + "nNFIni", inicio), new XElement(ns + "nNFFin", fim)))).ToString());
            return Retorno("Inutilização de número homologado", "INUTILIZACAO", "102", "Inutilização de número homologado", "Arquivo=" + arquivo + "\r\n");
        }

        /// <summary>acbr.exe [porta (3434)] [pasta das notas]: runs in the folder where the program runs, until stopped.</summary>
        public static void Main(string[] args)
        {
            var monitor = new MonitorAcbr(args.Length > 0 ? int.Parse(args[0]) : 3434);
            if (args.Length > 1) monitor.PastaNFe = args[1];
            monitor.Iniciar();
            Console.WriteLine("ACBrMonitorPLUS stand-in em 127.0.0.1:" + monitor.Porta + ", notas em " + monitor.PastaNFe);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
