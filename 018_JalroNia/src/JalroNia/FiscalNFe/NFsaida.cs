/*
 * Builds the text of an outgoing NF-e, layout version 4.00, as INI-style sections of key=value
 * lines and hands it to criaNota. GeraStringNota reads data in this order: the note header from
 * nfesaida by id, the lowest-id company row, the customer linked by the header's emit column, and
 * the note's items from infesaida joined to produtos. Configs.banco switches table and column
 * names between the elmevex schema and the other one. Sections are appended to one string in a
 * fixed order: identification, references, emitter, recipient, items with their tax blocks,
 * totals, transport, volumes, payment and additional data. Per-item loops feed decimal and double
 * accumulators that the totals section prints. Form controls such as check boxes, text boxes and
 * the volumes grid supply several values, so they must be filled before the call.
 */
using System;
using System.Data;
using System.Media;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Net.Mail;
using FiscaisNFe;

namespace EntradaNF
{
    public partial class NFsaida : Form
    {
        /// <summary>
        /// Assembles the full NF-e text for the nfesaida row whose id is nota and passes it to
        /// criaNota. nota is bound as an Int32 parameter and also converted with Convert.ToInt32,
        /// so it must be integer text. criaNota is the last step, so any failing query, conversion
        /// or validation stops the method before any text is handed over.
        /// </summary>
        private void GeraStringNota(String nota)
        {
            // strArquivo accumulates the whole document. Each block below is built in its own
            // string and then appended, so moving an append changes the section order in the
            // output.
            String strArquivo = "";
            String query = "";
            int Quantidade = 0;
            // tpNota and valorNota start as "0" and are overwritten from the header row's finNFe
            // and vNF columns.
            String tpNota = "0";
            String valorNota = "0";


            try
            {
                // num holds the 1-based counter of the latest reference, volume or seal section.
                // All three numbering loops reuse it.
                String num = "";
                // ufemp and ufdest hold the whole "UF=xx" line plus its newline, not the bare
                // state code. Both carry the same prefix and suffix, so comparing them at the CFOP
                // step compares only the states.
                String ufemp = "";
                String ufdest = "";
                // cnpjContador stays empty unless the elmevex schema returns a non-empty
                // cnpjcontador column. It is written into the autXML001 section either way.
                String cnpjContador = "";
                // Set from the company's simples flag. At the end it decides whether infAdFisco
                // starts with the Simples Nacional sentence.
                bool optanteSimples = false;

                // strArquivoEmpresa collects the [Identificacao] section and
                // strArquivoDestinatario collects the [Emitente] section. The recipient text is
                // built later in strArquivoCliente.
                String strArquivoEmpresa = "";
                String strArquivoDestinatario = "";
                String strArquivoAvulsa = "";
                String strArquivoRetirada = "";
                String strArquivoEntrega = "";
                String strArquivoautXML = "";

                // The first section declares layout version 4.00, and a blank line separates it
                // from the identification section.
                strArquivo += "[infNFe]" + Environment.NewLine;
                strArquivo += "versao=4.00" + Environment.NewLine;
                //*********Identificação*********
                strArquivo += Environment.NewLine;

                // One connection serves every query in the method. Each query's parameters are
                // added right before it, after LimparParametros, and are bound to its ?
                // placeholders in the order they were added.
                using (DataAccess conexao = new DataAccess())
                {

                    // nota is bound as the Int32 id of the header row.
                    conexao.AdicionarParametro(MySqlDbType.Int32, nota);
                    // Loads the note header. Every later step reads nomeqq.Rows[0], so an id with
                    // no row raises IndexOutOfRangeException, which the outer catch passes on.
                    using (DataTable nomeqq = conexao.Consultar("SELECT * FROM nfesaida WHERE id = ?"))
                    {
                        // valorNota takes the header's vNF as text.
                        valorNota = nomeqq.Rows[0]["vNF"].ToString();
                        // Company lookup. The elmevex schema joins municipio by state
                        // (empresa.estado to uf), while the other schema joins municipios by city
                        // name. ORDER BY id LIMIT 1 takes the lowest-id company, so only one
                        // emitter is ever used.
                        if (Configs.banco == "elmevex")
                            query = "SELECT * FROM `empresa` INNER JOIN `municipio` ON `empresa`.`estado` = `municipio`.`uf` ORDER BY `id` ASC LIMIT 1";
                        else
                            query = "SELECT * FROM `empresa` INNER JOIN `municipios` ON `empresa`.`cidade` = `municipios`.`cidade` ORDER BY `id` ASC LIMIT 1";
                        // Clears the id bound for the header query, because the company query has
                        // no placeholder.
                        conexao.LimparParametros();
                        using (DataTable dtResult = conexao.Consultar(query))
                        {
                            #region contador cnpj/cpf
                            // Only the elmevex schema reads cnpjcontador. A missing column is
                            // swallowed by the empty catch, and a missing column or an empty value
                            // leaves cnpjContador empty.
                            if (Configs.banco == "elmevex")
                            {
                                try
                                {
                                    if (dtResult.Rows[0]["cnpjcontador"].ToString() != "")
                                        cnpjContador = dtResult.Rows[0]["cnpjcontador"].ToString();
                                }
                                catch (Exception)
                                {
                                }
                            }
                            #endregion
                            string idCliente;
                            // Binds the header's emit column for the customer lookup below. The
                            // same value is bound again later for the recipient query, so both
                            // queries read the same person.
                            conexao.AdicionarParametro(MySqlDbType.Int32, nomeqq.Rows[0]["emit"]);

                            // The nested REPLACE calls strip '-', '.', '/' and ',' in SQL, so
                            // "12.345.678/0001-90" becomes the 14-digit "12345678000190". The
                            // length tests below depend on this digit-only form. elmevex reads
                            // clientes by codigo; the other schema reads usuarios by id.
                            if (Configs.banco == "elmevex")
                                query = "SELECT estado, REPLACE(REPLACE(REPLACE(REPLACE(cgc_cpf,'-',''),'.',''),'/',''),',','') AS documento, IE_RG as ie FROM clientes WHERE codigo = ?";
                            else
                                query = "SELECT estado, REPLACE(REPLACE(REPLACE(REPLACE(documento,'-',''),'.',''),'/',''),',','') AS documento, ie FROM usuarios WHERE id = ?";
                            using (DataTable clienteeee = conexao.Consultar(query))
                            {
                                strArquivoEmpresa += "[Identificacao]" + Environment.NewLine;
                                // cNF is left-padded with zeros to eight characters, so "1234"
                                // gives "00001234". A longer value passes through unchanged.
                                string strNF = nomeqq.Rows[0]["cNF"].ToString().PadLeft(8, '0');
                                string NF = "cNF=" + strNF + Environment.NewLine;
                                string cUF = verificaCodigoUF(dtResult.Rows[0]["estado"].ToString());
                                // natOp is passed through removerAcentos before it is written.
                                string nNatOp = removerAcentos(nomeqq.Rows[0]["natOp"].ToString());
                                string natOp = "natOp=" + nNatOp + Environment.NewLine;
                                string nIndPag = "0";
                                string indPag = "indPag=" + nIndPag + Environment.NewLine;
                                string nmod = "55";
                                string mod = "mod=" + nmod + Environment.NewLine;
                                // Series and note number are copied as stored in the header.
                                string nSerie = nomeqq.Rows[0]["serie"].ToString();
                                string serie = "serie=" + nSerie + Environment.NewLine;
                                string nNumeroNota = nomeqq.Rows[0]["nNF"].ToString();
                                string numeroNota = "nNF=" + nNumeroNota + Environment.NewLine;
                                string dEmissao = Convert.ToDateTime(nomeqq.Rows[0]["dEmi"].ToString()).ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(nomeqq.Rows[0]["hSaiEnt"].ToString()).ToString("HH:mm:ss");
                                // dhEmi and dhSaiEnt both combine the date part of dEmi with the
                                // time part of hSaiEnt. The output format is day/month/year
                                // followed by 24-hour time. Each value is parsed with
                                // Convert.ToDateTime from the column's string form, so the current
                                // culture must be able to read it.
                                string demi = "dhEmi=" + Convert.ToDateTime(nomeqq.Rows[0]["dEmi"].ToString()).ToString("dd/MM/yyyy") + " " + Convert.ToDateTime(nomeqq.Rows[0]["hSaiEnt"].ToString()).ToString("HH:mm:ss") + Environment.NewLine;
                                string sdEmissao = "";
                                string dsaiEnt = "dhSaiEnt=" + Convert.ToDateTime(nomeqq.Rows[0]["dEmi"].ToString()).ToString("dd/MM/yyyy") + " " + Convert.ToDateTime(nomeqq.Rows[0]["hSaiEnt"].ToString()).ToString("HH:mm:ss") + Environment.NewLine;
                                string ntpNF = "1";
                                // tpNF is fixed at 1, the outgoing type, for every note built
                                // here.
                                string tipoNota = "tpNF=1" + Environment.NewLine;

                                string cdEmpresase = "idDest=";
                                string nCFOP = nomeqq.Rows[0]["CFOP"].ToString();

                                // idDest is 1 when the company's uf equals the customer's estado,
                                // and 2 otherwise. A company in SP and a customer in RJ give
                                // idDest=2.
                                if (dtResult.Rows[0]["uf"].ToString() == clienteeee.Rows[0]["estado"].ToString())
                                    cdEmpresase = cdEmpresase + "1" + Environment.NewLine;
                                else
                                    cdEmpresase = cdEmpresase + "2" + Environment.NewLine;

                                string nindFinal = "1";
                                // Print type, emission type and the payment indicator are fixed
                                // values, not read from the header.
                                string tipoImpressão = "tpImp=1" + Environment.NewLine;
                                string ntpamb = "1";
                                string tpemis = "tpEmis=1" + Environment.NewLine;
                                string nchaveCython = "1";
                                string nfinNfe = nomeqq.Rows[0]["finNFe"].ToString();
                                // finNFe comes from the header, and tpNota keeps the same value. A
                                // value of "4" selects the referenced-NF-e branch below.
                                string tpNF = "finNFe=" + nfinNfe + Environment.NewLine;
                                tpNota = nfinNfe;
                                string consumidorFinal = "indFinal=";
                                string proccEmiss = "procEmi=";
                                string tipoProcessamento = "indPres=";
                                string tipoImpressaoDanfe = "tpImp=";
                                string versaoProcessamento = "verProc=";
                                string dhCont = "dhCont=" + Environment.NewLine;
                                string xjust = "xJust=" + Environment.NewLine;
                                string ncfop;
                                string refNFOBS = "";
                                #region validacoes
                                // indFinal is derived from the digit-only document. 14 digits with
                                // an empty ie gives 1, and 14 digits with any ie gives 0. 11
                                // digits always gives 1. Any other length, including an empty
                                // document, aborts the whole generation with the invalid CPF/CNPJ
                                // message.
                                if (clienteeee.Rows[0]["documento"].ToString().Length == 14)
                                {
                                    if (clienteeee.Rows[0]["ie"].ToString().Equals(""))
                                        consumidorFinal = consumidorFinal + "1" + Environment.NewLine;
                                    else
                                        consumidorFinal = consumidorFinal + "0" + Environment.NewLine;
                                }
                                else if (clienteeee.Rows[0]["documento"].ToString().Length == 11)
                                    consumidorFinal = consumidorFinal + "1" + Environment.NewLine;
                                else
                                    throw new Exception("O Cliente Possui um CPF / CNPJ Inválido!");
                                #endregion

                                // indPres is written with no value, procEmi is fixed at 0 and
                                // verProc is set from a constant string.
                                tipoProcessamento = tipoProcessamento + "" + Environment.NewLine;
                                proccEmiss = proccEmiss + "0" + Environment.NewLine;
                                versaoProcessamento = "3.10.86";
                                versaoProcessamento = "verProc=" + versaoProcessamento + Environment.NewLine;
                                tipoImpressaoDanfe = "";
                                refNFOBS = "";
                                // Fourteen ref* pieces make up one NFRef section. Each branch
                                // reassigns all of them before concatenating, so values from one
                                // reference cannot leak into the next.
                                string refUf = "Tipo=" + Environment.NewLine;
                                string refFinalidade = "";
                                string refPerApur = "";
                                string refCNPJ = "";
                                string refNumero = "";
                                string refValor = "";
                                string refES = "";
                                string refCFOP = "";
                                string refCanhoto = "";
                                string refNPsaida = "";
                                string refRAvulsa = "";
                                string refPVenda = "";
                                string refNECFCNPJ = "";
                                string refNFNum = "";

                                ncfop = nomeqq.Rows[0]["CFOP"].ToString();
                                // A header CFOP of 5929 or 6929 produces one ECF reference per
                                // refnfe row. Each has model 2D, ECF number 1 and the row's coo as
                                // nCOO. The rows are looked up by the text of txtNumeroNota, not
                                // by the nota argument.
                                if (ncfop.Equals("5929") || ncfop.Equals("6929"))
                                {
                                    //cupom
                                    conexao.LimparParametros();
                                    conexao.AdicionarParametro(MySqlDbType.Int32, txtNumeroNota.Text);

                                    query = "SELECT * FROM refnfe WHERE idnfe = ?";
                                    using (DataTable dtRef = conexao.Consultar(query))
                                    {
                                        // In this branch a table with no rows writes no NFRef
                                        // section at all.
                                        if (dtRef != null)
                                        {
                                            for (int i = 0; i < dtRef.Rows.Count; i++)
                                            {
                                                // Numbering starts at 1 and is padded to three
                                                // digits, so the third row becomes [NFRef003].
                                                num = (i + 1).ToString();

                                                refNFOBS += "[NFRef" + num.PadLeft(3, '0') + "]" + Environment.NewLine;
                                                refUf = "Tipo=ECF" + Environment.NewLine;
                                                refFinalidade = "";
                                                refPerApur = "";
                                                refCNPJ = "";
                                                refNumero = "";
                                                refValor = "";
                                                refES = "";
                                                refCFOP = "";
                                                refCanhoto = "";
                                                refNPsaida = "";
                                                refRAvulsa = "";
                                                refPVenda = "ModECF=2D" + Environment.NewLine;
                                                refNECFCNPJ = "nECF=1" + Environment.NewLine;
                                                refNFNum = "nCOO=" + dtRef.Rows[i]["coo"].ToString() + Environment.NewLine;
                                                refNFOBS += refUf + refFinalidade + refPerApur + refCNPJ + refNumero + refValor + refES + refCFOP + refCanhoto + refNPsaida + refRAvulsa + refPVenda + refNECFCNPJ + refNFNum + Environment.NewLine;
                                            }
                                        }
                                    }
                                }
                                else if (nfinNfe == "4")
                                {
                                    //refnfe
                                    conexao.LimparParametros();
                                    conexao.AdicionarParametro(MySqlDbType.Int32, txtNumeroNota.Text);

                                    // finNFe 4 writes one NFe-type reference per refnfe row. Each
                                    // carries the row's refnfe key and leaves the other reference
                                    // keys empty. Only a null table raises "Nenhuma nota de
                                    // referência encontrada!"; an empty table just writes no
                                    // references.
                                    query = "SELECT * FROM refnfe WHERE idnfe = ?";
                                    using (DataTable dtRef = conexao.Consultar(query))
                                    {
                                        if (dtRef != null)
                                        {
                                            for (int i = 0; i < dtRef.Rows.Count; i++)
                                            {
                                                num = (i + 1).ToString();

                                                refNFOBS += "[NFRef" + num.PadLeft(3, '0') + "]" + Environment.NewLine;
                                                refUf = "Tipo=NFe" + Environment.NewLine;
                                                refFinalidade = "refNFe=" + dtRef.Rows[i]["refnfe"].ToString() + Environment.NewLine;
                                                refPerApur = "cUF=" + Environment.NewLine;
                                                refCNPJ = "AAMM=" + Environment.NewLine;
                                                refNumero = "CNPJ=" + Environment.NewLine;
                                                refValor = "mod=" + Environment.NewLine;
                                                refES = "Serie=" + Environment.NewLine;
                                                refCFOP = "nNF=" + Environment.NewLine;
                                                refCanhoto = "CNPJCPF=" + Environment.NewLine;
                                                refNPsaida = "IE=" + Environment.NewLine;
                                                refRAvulsa = "refCTe=" + Environment.NewLine;
                                                refPVenda = "ModECF=" + Environment.NewLine;
                                                refNECFCNPJ = "nECF=" + Environment.NewLine;
                                                refNFNum = "nCOO=" + Environment.NewLine;
                                                refNFOBS += refUf + refFinalidade + refPerApur + refCNPJ + refNumero + refValor + refES + refCFOP + refCanhoto + refNPsaida + refRAvulsa + refPVenda + refNECFCNPJ + refNFNum + Environment.NewLine;
                                            }
                                        }
                                        else
                                            throw new Exception("Nenhuma nota de referência encontrada!");
                                    }
                                }
                                else
                                {
                                    // Any other note gets a single placeholder [NFRef001] with an
                                    // empty Tipo and empty ECF keys.
                                    refNFOBS += "[NFRef001]" + Environment.NewLine;
                                    refUf = "Tipo=" + Environment.NewLine;
                                    refFinalidade = "";
                                    refPerApur = "";
                                    refCNPJ = "";
                                    refNumero = "";
                                    refValor = "";
                                    refES = "";
                                    refCFOP = "";
                                    refCanhoto = "";
                                    refNPsaida = "";
                                    refRAvulsa = "";
                                    refPVenda = "ModECF=" + Environment.NewLine;
                                    refNECFCNPJ = "nECF=" + Environment.NewLine;
                                    refNFNum = "nCOO=" + Environment.NewLine;
                                    refNFOBS += refUf + refFinalidade + refPerApur + refCNPJ + refNumero + refValor + refES + refCFOP + refCanhoto + refNPsaida + refRAvulsa + refPVenda + refNECFCNPJ + refNFNum + Environment.NewLine;
                                }

                                //*********Empresa*********
                                strArquivoDestinatario += "[Emitente]" + Environment.NewLine;
                                // The emitter CNPJ and IE go through SomenteNumeros. Name and
                                // address fields are copied as stored, and XFant repeats the razao
                                // column.
                                string strCnpj = SomenteNumeros(dtResult.Rows[0]["cnpj"].ToString());
                                string Cnpj = "CNPJCPF=" + strCnpj + Environment.NewLine;
                                string razao = "xNome=" + dtResult.Rows[0]["razao"].ToString() + Environment.NewLine;
                                string fantasia = "XFant=" + dtResult.Rows[0]["razao"].ToString() + Environment.NewLine;
                                string ie = "IE=" + SomenteNumeros(dtResult.Rows[0]["ie"].ToString()) + Environment.NewLine;
                                string IEST = "IEST=" + Environment.NewLine;
                                string IM = "IM=" + Environment.NewLine;
                                string cnae = "CNAE=" + Environment.NewLine;
                                // CRT is 1 when the company's simples column is exactly "1", and 3
                                // for any other value, including empty. The next line applies the
                                // same test to set optanteSimples.
                                string crt = "CRT=" + ((dtResult.Rows[0]["simples"].ToString() == "1") ? "1" : "3") + Environment.NewLine;
                                optanteSimples = dtResult.Rows[0]["simples"].ToString() == "1";
                                string endereco = "xLgr=" + dtResult.Rows[0]["endereco"].ToString() + Environment.NewLine;
                                string numero = "nro=" + dtResult.Rows[0]["numero"].ToString() + Environment.NewLine;
                                string complemento = "xCpl=" + dtResult.Rows[0]["complemento"].ToString() + Environment.NewLine;
                                string bairro = "xBairro=" + dtResult.Rows[0]["bairro"].ToString() + Environment.NewLine;
                                string cidadeCodigo = "cMun=" + dtResult.Rows[0]["codigo"].ToString() + Environment.NewLine;
                                string cidade = "xMun=" + dtResult.Rows[0]["cidade"].ToString() + Environment.NewLine;
                                string uf = "UF=" + dtResult.Rows[0]["uf"].ToString() + Environment.NewLine;
                                // Kept for the per-item CFOP adjustment, which compares this line
                                // with the recipient's UF line.
                                ufemp = uf;
                                // The CEP goes through SomenteNumeros and is right-padded with
                                // zeros to eight characters, so "12345" becomes "12345000".
                                string cep = "CEP=" + SomenteNumeros(dtResult.Rows[0]["cep"].ToString()).PadRight(8, '0') + Environment.NewLine;
                                // The country code and xPais=BRASIL are fixed for both the emitter
                                // and the recipient.
                                string codigopais = "cPais=1058" + Environment.NewLine;
                                string pais = "xPais=BRASIL" + Environment.NewLine;
                                string telefone = "Fone=" + dtResult.Rows[0]["telefone"].ToString() + Environment.NewLine;
                                // cUF and cMunFG close the Emitente block. cUF comes from the
                                // company's estado through verificaCodigoUF, and cMunFG repeats
                                // the municipality codigo from the join.
                                string codigoUf = "cUF=" + verificaCodigoUF(dtResult.Rows[0]["estado"].ToString()) + Environment.NewLine;
                                string cMun = dtResult.Rows[0]["codigo"].ToString();
                                string codigomun = "cMunFG=" + dtResult.Rows[0]["codigo"].ToString() + Environment.NewLine;

                                //*********Avulsa*********
                                strArquivoAvulsa += "[Avulsa]" + Environment.NewLine;
                                string cnpjAvulsa = "CNPJ=" + Environment.NewLine;
                                string xOrgao = "xOrgao=" + Environment.NewLine;
                                string matr = "matr=" + Environment.NewLine;
                                string xAgente = "xAgente=" + Environment.NewLine;
                                string foneAvulsa = "fone=" + Environment.NewLine;
                                string ufAvulsa = "UF=" + Environment.NewLine;
                                string nDARAvulsa = "nDAR=" + Environment.NewLine;
                                string dEmiAvulsa = "dEmi=" + Environment.NewLine;
                                string vDARAvulsa = "vDAR=" + Environment.NewLine;
                                string repEmiAvulsa = "repEmi=" + Environment.NewLine;
                                string dPagAvulsa = "dPag=" + Environment.NewLine;
                                idCliente = nomeqq.Rows[0]["NFe"].ToString();


                                #region
                                if (NF == "" || numeroNota == "" || demi == "" || codigomun == "" || razao == "" || Cnpj == ""
                                    || ie == "" || endereco == "" || numero == "" || bairro == "" || cidadeCodigo == ""
                                    || cidade == "" || uf == "" || cep == "")
                                    throw new Exception("Verifique se Todas as Informações do Emitente (Empresa) Estão Preenchidas Corretamente!");
                                #endregion
                                // The Identificacao lines are joined in this fixed order and
                                // closed by a blank line. The reference sections are inserted
                                // between Identificacao and Emitente in the next append.
                                strArquivoEmpresa += NF + natOp + indPag + mod + serie + numeroNota + demi + dsaiEnt + tipoNota + cdEmpresase + tipoImpressão + tpemis + tpNF +
                                    consumidorFinal + tipoProcessamento + proccEmiss + versaoProcessamento + dhCont + xjust + Environment.NewLine;
                                strArquivoDestinatario += Cnpj + razao + fantasia + ie + IEST + IM + cnae + crt + endereco +
                                    numero + complemento + bairro + cidadeCodigo + cidade + uf + cep + codigopais + pais +
                                    telefone + codigoUf + codigomun + Environment.NewLine;
                                strArquivoAvulsa += cnpjAvulsa + xOrgao + matr + xAgente + foneAvulsa + ufAvulsa + nDARAvulsa + dEmiAvulsa + vDARAvulsa + repEmiAvulsa + dPagAvulsa + Environment.NewLine;

                                // After this append the document holds infNFe, Identificacao, the
                                // NFRef sections, Emitente and Avulsa, in that order.
                                strArquivo = strArquivo + strArquivoEmpresa + refNFOBS + strArquivoDestinatario + strArquivoAvulsa;
                                Quantidade = Convert.ToInt32(nota);
                            }
                        }

                        conexao.LimparParametros();
                        conexao.AdicionarParametro(MySqlDbType.Int32, nomeqq.Rows[0]["emit"]);
                        // The recipient lookup joins the customer's city and state to the
                        // municipality table so that muCodigo supplies cMun. A customer whose city
                        // and state have no match returns no row, and Rows[0] below throws. The
                        // elmevex query aliases cgc_cpf and ie_rg to the documento and ie names
                        // read below.
                        if (Configs.banco == "elmevex")
                            query = "SELECT *, `municipio`.`codigo` AS muCodigo, `clientes`.`cgc_cpf` AS documento, `clientes`.`ie_rg` AS ie FROM `clientes` INNER JOIN `municipio` ON `clientes`.`cidade` = `municipio`.`municipio` AND `clientes`.`Estado` = `municipio`.`uf` WHERE `clientes`.`Codigo` = ?";
                        else
                            query = "SELECT *, `municipios`.`codigo` AS muCodigo FROM `usuarios` INNER JOIN `municipios` ON `usuarios`.`cidade` = `municipios`.`cidade` AND `usuarios`.`estado` = `municipios`.`uf` WHERE `usuarios`.`id` = ?";

                        using (DataTable dtDestinatario = conexao.Consultar(query))
                        {
                            string strArquivoCliente = "[Destinatario]" + Environment.NewLine;
                            //Declarar Variaveis
                            //Id
                            string ids = "idEstrangeiro=" + Environment.NewLine;

                            //Documento
                            string strCnpjD = SomenteNumeros(dtDestinatario.Rows[0]["documento"].ToString());
                            // The recipient document goes through SomenteNumeros, and its length
                            // then decides indIEDest.
                            string CnpjD = "CNPJCPF=" + strCnpjD + Environment.NewLine;
                            //Razao
                            string razaoD = "xNome=" + dtDestinatario.Rows[0]["nome"].ToString() + Environment.NewLine;


                            // iestr starts as the stored IE text. The branch below may reduce it
                            // to digits or clear it before it is written.
                            string iestr = dtDestinatario.Rows[0]["ie"].ToString();


                            string nindIEDest = "indIEDest=";

                            // For documents longer than 11 digits, "ISENTO" in any letter case
                            // gives indIEDest 2, and a blank or whitespace IE gives 9. Any other
                            // IE gives 1 and is reduced to digits, so a CNPJ with IE "123.456.789"
                            // yields indIEDest=1 and IE=123456789. Documents of 11 digits or fewer
                            // give 9 and write an empty IE.
                            if (strCnpjD.Length > 11)
                            {
                                if (iestr.Trim().Equals("ISENTO", StringComparison.OrdinalIgnoreCase))
                                    nindIEDest = nindIEDest + "2" + Environment.NewLine; 
                                else if (iestr.Trim().Equals(""))
                                    nindIEDest = nindIEDest + "9" + Environment.NewLine;
                                else if (iestr != "")
                                {
                                    nindIEDest = nindIEDest + "1" + Environment.NewLine;
                                    iestr = SomenteNumeros(iestr);
                                }
                            }
                            else
                            {
                                nindIEDest = nindIEDest + "9" + Environment.NewLine;
                                iestr = "";
                            }
                            //IE
                            string ied = "IE=" + iestr + Environment.NewLine;

                            //ISUF
                            string isufd = "ISUF=" + Environment.NewLine;

                            //Email
                            string imd = "Email=" + Environment.NewLine;

                            //Endereco
                            string enderecoD = "xLgr=" + dtDestinatario.Rows[0]["endereco"].ToString() + Environment.NewLine;

                            //Numero
                            string numeroD = "nro=" + dtDestinatario.Rows[0]["numero"].ToString() + Environment.NewLine;

                            //Complemento
                            string complementoD = "xCpl=" + dtDestinatario.Rows[0]["complemento"].ToString() + Environment.NewLine;

                            //Bairro
                            string bairroD = "xBairro=" + dtDestinatario.Rows[0]["bairro"].ToString() + Environment.NewLine;

                            //Código Cidade
                            string cidadeCodigoD = "cMun= " + dtDestinatario.Rows[0]["muCodigo"].ToString() + Environment.NewLine;

                            //Cidade
                            string cidadeD = "xMun=" + dtDestinatario.Rows[0]["cidade"].ToString() + Environment.NewLine;

                            //UF
                            string ufD = "UF=" + dtDestinatario.Rows[0]["uf"].ToString() + Environment.NewLine;
                            // Stored with its "UF=" prefix so that it matches ufemp in the CFOP
                            // comparison.
                            ufdest = ufD;

                            //CEP
                            string cepD = "CEP=" + SomenteNumeros(dtDestinatario.Rows[0]["cep"].ToString()).PadRight(8, '0') + Environment.NewLine;

                            //CodigoPais
                            string codigopaisD = "cPais=1058" + Environment.NewLine;

                            //Pais
                            string paisD = "xPais=BRASIL" + Environment.NewLine;

                            //fone1
                            string telefone1 = "fone=" + SomenteNumeros(dtDestinatario.Rows[0]["telefone"].ToString()) + Environment.NewLine;

                            // Retirada and Entrega are written as sections that contain only their
                            // headers and empty keys.
                            strArquivoRetirada += "[Retirada]" + Environment.NewLine;
                            //CNPJ
                            string cnpjRetirada = "CNPJCPF=" + Environment.NewLine;

                            //Logradouro
                            string xLgrRetirada = "xLrg=" + Environment.NewLine;

                            //Numero
                            string numeroRetirada = "nro=" + Environment.NewLine;

                            //complemento
                            string complementoRetirada = "xCpl=" + Environment.NewLine;

                            //bairro
                            string bairroRetirada = "xBairro=" + Environment.NewLine;

                            //cMun
                            string cMunRetirada = "cMun=" + Environment.NewLine;

                            //xMun
                            string xMunRetirada = "xMun=" + Environment.NewLine;

                            //UF
                            string ufRetirada = "UF=" + Environment.NewLine;

                            strArquivoEntrega += "[Entrega]" + Environment.NewLine;
                            //CNPJ
                            string cnpjEntrega = "CNPJCPF=" + Environment.NewLine;

                            //Logradouro
                            string xLgrEntrega = "xLrg=" + Environment.NewLine;

                            //Numero
                            string numeroNotaEntrega = "nro=" + Environment.NewLine;

                            //complemento
                            string complementoEntrega = "xCpl=" + Environment.NewLine;

                            //bairro
                            string bairroEntrega = "xBairro=" + Environment.NewLine;

                            //cMun
                            string cMunEntrega = "cMun=" + Environment.NewLine;

                            //xMun
                            string xMunEntrega = "xMun=" + Environment.NewLine;

                            //UF
                            string ufEntrega = "UF=" + Environment.NewLine;


                            // A single authorized-XML entry carries cnpjContador, which is empty
                            // outside the elmevex schema.
                            strArquivoautXML += "[autXML001]" + Environment.NewLine;
                            strArquivoautXML += "CNPJCPF=" + cnpjContador + Environment.NewLine;
                            strArquivoautXML += Environment.NewLine;

                            #region
                            if (razaoD == "" || CnpjD == ""
                                || enderecoD == "" || numeroD == "" || bairroD == "" || cidadeCodigoD == ""
                                || cidadeD == "" || ufD == "" || cepD == "")
                                throw new Exception("Verifique se Todas as Informações do Destinatário (Cliente) Estão Preenchidas Corretamente!");
                            #endregion



                            // The recipient, Retirada, Entrega and autXML001 sections follow
                            // Avulsa in the document.
                            strArquivoCliente += ids + CnpjD + razaoD + nindIEDest + ied + isufd + imd + enderecoD + numeroD + complementoD + bairroD + cidadeCodigoD + cidadeD + ufD + cepD + codigopaisD + paisD + telefone1 + Environment.NewLine;
                            strArquivoRetirada += cnpjRetirada + xLgrRetirada + numeroRetirada + complementoRetirada + bairroRetirada + cMunRetirada + xMunRetirada + ufRetirada + Environment.NewLine;
                            strArquivoEntrega += cnpjEntrega + xLgrEntrega + numeroNotaEntrega + complementoEntrega + bairroEntrega + cMunEntrega + xMunEntrega + ufEntrega + Environment.NewLine;
                            strArquivo = strArquivo + strArquivoCliente + strArquivoRetirada + strArquivoEntrega + strArquivoautXML;
                        }
                        #region produtotemp

                        //Produtos

                        Decimal basecalc = 0.0M;
                        // Running totals across all items. basecalc and totalicms feed vBC and
                        // vICMS, basesubst and antecipacao feed vBCST and vST, and totalipi feeds
                        // vIPI. val_liquido_total is added onto the header's vNF, and
                        // vTotalAproxImpostos goes into infAdFisco.
                        Decimal basesubst = 0.0M;
                        Decimal totalipi = 0.0M;
                        Decimal antecipacao = 0.0M;
                        Decimal totalicms = 0.0M;
                        double valorOP = 0.00;
                        double vTotalAproxImpostos = 0.00;
                        double val_liquido_total = 0.00;
                        // vaprox is overwritten on each item, so after the loop it holds the last
                        // item's ICMSpICMSST rate.
                        decimal vaprox = 0.00M;

                        conexao.LimparParametros();
                        // Items are selected by the header's id and joined to produtos. idpr
                        // aliases the product key because the two schemas name it differently.
                        conexao.AdicionarParametro(MySqlDbType.Int32, nomeqq.Rows[0]["id"]);
                        if (Configs.banco == "elmevex")
                            query = "SELECT *, produtos.codigo as idpr FROM `infesaida` INNER JOIN `produtos` ON `infesaida`.`produtoid` = `produtos`.`codigo`  WHERE `nfeid` = ?";
                        else
                            query = "SELECT *, produtos.id as idpr FROM `infesaida` INNER JOIN `produtos` ON `infesaida`.`produtoid` = `produtos`.`id`  WHERE `nfeid` = ?";

                        using (DataTable dtProdutos = conexao.Consultar(query))
                        {
                            string NVE, DI, LADI, detExport, impostoDevol, veic, rastro, medicamento, arma, comb, cide, ICMSComb, ICMSInter, ICMSCons, ICMS, ICMSUFDEST, IPI, II, PIS, PISST, COFINS, COFINSST, ISSQN;
                            // ii numbers items from 1, so every per-item section name ends in the
                            // three-digit position. The twelfth item's sections are [Produto012],
                            // [ICMS012] and so on.
                            int ii = 0;
                            foreach (DataRow row in dtProdutos.Rows)
                            {
                                ii = ii + 1;
                                string stri = ii.ToString();

                                string strArquivoProduto = "[Produto" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;

                                string idp = row["idpr"].ToString();
                                string CProd = "CProd=" + idp + Environment.NewLine;

                                //Código Barras
                                string fantasiap = "";
                                // The variable NCM holds the cEAN line. The barcode is always
                                // written as SEM GTIN here, in both cEAN and CEANTrib.
                                string NCM = "cEAN=SEM GTIN" + Environment.NewLine;



                                //Descrição Produto
                                string xProdProduto = row["xProd"].ToString();
                                string xprod = "xProd=" + xProdProduto + Environment.NewLine;

                                //NCM
                                string NCMProduto = row["ncm"].ToString();
                                string ncm = "NCM=" + NCMProduto + Environment.NewLine;

                                //CEST
                                string CESTProduto = row["cest"]?.ToString() ?? "";
                                string cest = "CEST=" + CESTProduto + Environment.NewLine;
                                //cEANTrib
                                string cEANTrib = "";

                                //EXTIPI
                                string EXTIPI = "EXTIPI=" + Environment.NewLine;

                                //CFOP
                                string CFOPProduto = row["cfop"].ToString().Replace(',', '.');
                                
                                string CFOP = "";
                                // For elmevex the item's CFOP is written as stored. For the other
                                // schema, 1000 is added when the emitter and recipient UF lines
                                // differ, so 5102 becomes 6102. int.Parse needs plain integer text
                                // here, so a value containing a decimal point throws.
                                if (Configs.banco == "elmevex")
                                    CFOP = "CFOP=" + CFOPProduto + Environment.NewLine;
                                else
                                    CFOP = "CFOP=" + (ufemp != ufdest ? (int.Parse(CFOPProduto) + 1000).ToString() : CFOPProduto) + Environment.NewLine;

                                //UN
                                string UNProduto = row["uCom"].ToString().Replace(',', '.');
                                string uCom = "uCom=" + UNProduto + Environment.NewLine;

                                //QUANTIDADE
                                string QTDProduto = row["qCOM"].ToString().Replace(',', '.');
                                string qTrib = "qCom=" + QTDProduto + Environment.NewLine;

                                //valorunitario
                                string valoruProduto = (Convert.ToDecimal(row["vProd"].ToString()) / Convert.ToDecimal(row["qCOM"].ToString())).ToString().Replace(',', '.');
                                string vUnTribu = "vUnCom=" + valoruProduto + Environment.NewLine;

                                //valortotal
                                string ValorTotalProduto = row["vProd"].ToString().Replace(',', '.');
                                string vProd = "vProd=" + ValorTotalProduto + Environment.NewLine;

                                //GTIN
                                string vCEANTrib = "CEANTrib=SEM GTIN" + Environment.NewLine;

                                //trib UN
                                string unTribProduto = row["uTrib"].ToString();
                                string uTrib = "uTrib=" + unTribProduto + Environment.NewLine;

                                //trib Quantidade
                                string qTribProduto = row["qCOM"].ToString().Replace(',', '.');
                                // The taxable quantity and taxable unit price repeat the
                                // commercial ones. uTrib is read from its own column.
                                string QTrib = "QTrib=" + qTribProduto + Environment.NewLine;

                                //trib valoru
                                string vtributounProduto = (Convert.ToDecimal(row["vProd"].ToString()) / Convert.ToDecimal(row["qCOM"].ToString())).ToString().Replace(',', '.');
                                string vtributoun = "VUnTrib=" + vtributounProduto + Environment.NewLine;

                                //Frete
                                string frProduto = row["vFrete"].ToString().Replace(',', '.');
                                // Freight, discount and other charges are copied per item with
                                // commas swapped for dots. Insurance is left empty.
                                string vFrete = "VFrete=" + frProduto + Environment.NewLine;

                                string vSeg = "VSeg=" + Environment.NewLine;

                                //Desconto
                                string bProduto = row["vDesc"].ToString().Replace(',', '.');
                                string vDesc = "VDesc=" + bProduto + Environment.NewLine;

                                //Outros
                                string oProduto = row["vOutro"].ToString().Replace(',', '.');
                                string voutro = "VOutro=" + oProduto + Environment.NewLine;
                                // indTot=1 marks every item as counted in the note total.
                                string indTot = "1";
                                string vtot = "indTot=" + indTot + Environment.NewLine;

                                //xPed
                                string xPedProduto = "";
                                string xPed = "xPed=" + Environment.NewLine;

                                string nItemPedProduto = "";
                                string nitempred = "nItemPed=" + Environment.NewLine; ;

                                string nFCIProduto = "";
                                string NFCI = "nFCI=" + Environment.NewLine;

                                string nRECOPIProduto = "";
                                string nRECOPI = "nRECOPI=" + Environment.NewLine;

                                string pDevolProduto = "";
                                string pdevol = "pDevol=" + Environment.NewLine;

                                string vIPIDevolProduto = "";
                                string vIPIDevol = "vIPIDevol=" + Environment.NewLine;

                                // vTotTrib per item is left empty. The estimated tax appears per
                                // item only as text inside infAdProd.
                                string vTotTrib = "vTotTrib=" + Environment.NewLine;

                                string infAdProd = "infAdProd=Total aproximado de tributos federais, estaduais e municipais: ";
                                double aliqST = Convert.ToDouble(row["ICMSpICMSST"].ToString().Replace('.', ','));
                                vaprox = decimal.Parse(aliqST.ToString());
                                string vProdAprox = row["vProd"].ToString().Replace('.', ',');
                                double vAproxItem = aliqST * Convert.ToDouble(vProdAprox.Replace('.', ',')) / 100;
                                // Each item's estimate is also added to vTotalAproxImpostos, which
                                // is later printed in infAdFisco.
                                vTotalAproxImpostos += vAproxItem;
                                infAdProd += (vAproxItem > 0 ? vAproxItem.ToString("F2").Replace(',', '.') : "0") + Environment.NewLine;

                                string indEscala = "indEscala=" + Environment.NewLine;
                                string CNPJFabricante = "CNPJFab=" + Environment.NewLine;
                                string codBeneficio = "cBenef=" + Environment.NewLine;

                                // The item fields are joined in this order and end with a blank
                                // line, and one more blank line follows. The same item's detail
                                // and tax sections are appended after it.
                                strArquivoProduto += CProd + NCM + xprod + ncm + cest + EXTIPI + CFOP + uCom + qTrib + vUnTribu + vProd + vCEANTrib + uTrib + QTrib + vtributoun + vFrete + vSeg + vDesc
                                    + voutro + vtot + xPed + nitempred + NFCI + nRECOPI + pdevol + vIPIDevol + vTotTrib + infAdProd + indEscala + CNPJFabricante + codBeneficio + Environment.NewLine;
                                strArquivoProduto = strArquivoProduto + Environment.NewLine;

                                // NVE, DI, LADI, export, devolution, vehicle, batch, medicine,
                                // weapon, fuel and CIDE sections are written for every item with
                                // all keys empty. Each carries the item's three-digit number.
                                NVE = "[NVE" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                NVE = NVE + "NVE=" + Environment.NewLine;
                                NVE += Environment.NewLine;

                                DI = "[DI" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                DI = DI + "nDi=" + Environment.NewLine;
                                DI = DI + "dDI=" + Environment.NewLine;
                                DI = DI + "xLocDesemb=" + Environment.NewLine;
                                DI = DI + "UFDesemb=" + Environment.NewLine;
                                DI = DI + "dDesemb=" + Environment.NewLine;
                                DI = DI + "tpViaTransp=" + Environment.NewLine;
                                DI = DI + "vAFRMM=" + Environment.NewLine;
                                DI = DI + "tpIntermedio=" + Environment.NewLine;
                                DI = DI + "CNPJ=" + Environment.NewLine;
                                DI = DI + "UFTerceiro=" + Environment.NewLine;
                                DI = DI + "cExportador=" + Environment.NewLine;
                                DI = DI + Environment.NewLine;

                                LADI = "[LADI" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                LADI = LADI + "nAdicao=" + Environment.NewLine;
                                LADI = LADI + "nSeqAdi=" + Environment.NewLine;
                                LADI = LADI + "cFabricante=" + Environment.NewLine;
                                LADI = LADI + "vDescDI=" + Environment.NewLine;
                                LADI = LADI + "nDraw=" + Environment.NewLine;
                                LADI = LADI + Environment.NewLine;

                                detExport = "[detExport" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                detExport = detExport + "nDraw=" + Environment.NewLine;
                                detExport = detExport + "nRE=" + Environment.NewLine;
                                detExport = detExport + "chNFe=" + Environment.NewLine;
                                detExport = detExport + "qExport=" + Environment.NewLine;
                                detExport = detExport + Environment.NewLine;
                                impostoDevol = "[impostoDevol" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                impostoDevol = impostoDevol + "pDevol=" + Environment.NewLine;
                                impostoDevol = impostoDevol + "vIPIDevol=" + Environment.NewLine;
                                impostoDevol += Environment.NewLine;

                                veic = "[Veiculo" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                veic = veic + "chassi=" + Environment.NewLine;
                                veic = veic + "tpOP=" + Environment.NewLine;
                                veic = veic + "cCor=" + Environment.NewLine;
                                veic = veic + "xCor=" + Environment.NewLine;
                                veic = veic + "pot=" + Environment.NewLine;
                                veic = veic + "Cilin=" + Environment.NewLine;
                                veic = veic + "pesoL=" + Environment.NewLine;
                                veic = veic + "pesoB=" + Environment.NewLine;
                                veic = veic + "nSerie=" + Environment.NewLine;
                                veic = veic + "tpComb=" + Environment.NewLine;
                                veic = veic + "nMotor=" + Environment.NewLine;
                                veic = veic + "CMT=" + Environment.NewLine;
                                veic = veic + "dist=" + Environment.NewLine;
                                veic = veic + "anoMod=" + Environment.NewLine;
                                veic = veic + "anoFab=" + Environment.NewLine;
                                veic = veic + "tpPint=" + Environment.NewLine;
                                veic = veic + "tpVeic=" + Environment.NewLine;
                                veic = veic + "espVeic=" + Environment.NewLine;
                                veic = veic + "VIN=" + Environment.NewLine;
                                veic = veic + "condVeic=" + Environment.NewLine;
                                veic = veic + "cMod=" + Environment.NewLine;
                                veic = veic + "cCorDENATRAN=" + Environment.NewLine;
                                veic = veic + "lota=" + Environment.NewLine;
                                veic = veic + "tpRest=" + Environment.NewLine;
                                veic = veic + Environment.NewLine;

                                rastro = "[rastro" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                rastro = rastro + "nLote=" + Environment.NewLine;
                                rastro = rastro + "qLote=" + Environment.NewLine;
                                rastro = rastro + "dFab=" + Environment.NewLine;
                                rastro = rastro + "dVal=" + Environment.NewLine;
                                rastro = rastro + "cAgreg=" + Environment.NewLine;
                                rastro = rastro + Environment.NewLine;

                                medicamento = "[Medicamento" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                medicamento = medicamento + "cProdANVISA=" + Environment.NewLine;
                                medicamento = medicamento + "vPMC=" + Environment.NewLine;
                                medicamento = medicamento + "nLote=" + Environment.NewLine;
                                medicamento = medicamento + "qLote=" + Environment.NewLine;
                                medicamento = medicamento + "dFab=" + Environment.NewLine;
                                medicamento = medicamento + "dVal=" + Environment.NewLine;
                                medicamento = medicamento + "vPMC=" + Environment.NewLine;
                                medicamento = medicamento + Environment.NewLine;

                                arma = "[Arma" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                arma = arma + "nSerie=" + Environment.NewLine;
                                arma = arma + "tpArma=" + Environment.NewLine;
                                arma = arma + "nCano=" + Environment.NewLine;
                                arma = arma + "descr=" + Environment.NewLine;
                                arma = arma + Environment.NewLine;

                                comb = "[Combustivel" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                comb = comb + "cProdANP=" + Environment.NewLine;
                                comb = comb + "pMixGN=" + Environment.NewLine;
                                comb = comb + "CODIF=" + Environment.NewLine;
                                comb = comb + "qTemp=" + Environment.NewLine;
                                comb = comb + "UFCons=" + Environment.NewLine;
                                comb = comb + "descANP=" + Environment.NewLine;
                                comb = comb + "pGLP=" + Environment.NewLine;
                                comb = comb + "pGNn=" + Environment.NewLine;
                                comb = comb + "pGNi=" + Environment.NewLine;
                                comb = comb + "vPart=" + Environment.NewLine;
                                comb = comb + Environment.NewLine;

                                cide = "[CIDE" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                cide = cide + "qBCprod=" + Environment.NewLine;
                                cide = cide + "vAliqProd=" + Environment.NewLine;
                                cide = cide + "vCIDE=" + Environment.NewLine;
                                cide = cide + Environment.NewLine;

                                //ICMSComb
                                ICMSComb = "[ICMSComb" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                ICMSComb = ICMSComb + "vBCICMS=" + Environment.NewLine;
                                ICMSComb = ICMSComb + "vICMS=" + Environment.NewLine;
                                ICMSComb = ICMSComb + "vBCICMSST=" + Environment.NewLine;
                                ICMSComb = ICMSComb + "vICMSST=" + Environment.NewLine;
                                ICMSComb = ICMSComb + Environment.NewLine;

                                //ICMSInter
                                ICMSInter = "[ICMSInter" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                ICMSInter = ICMSInter + "vBCICMSSTDest=" + Environment.NewLine;
                                ICMSInter = ICMSInter + "vICMSSTDest=" + Environment.NewLine;
                                ICMSInter = ICMSInter + Environment.NewLine;

                                //ICMSCons
                                ICMSCons = "[ICMSCons" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                ICMSCons = ICMSCons + "vBCICMSSTCons=" + Environment.NewLine;
                                ICMSCons = ICMSCons + "vICMSSTCons=" + Environment.NewLine;
                                ICMSCons = ICMSCons + "UFCons=" + Environment.NewLine;
                                ICMSCons = ICMSCons + Environment.NewLine;

                                //ICMS
                                ICMS = "[ICMS" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;

                                // aliq is the item's ICMS rate, parsed after the same dot-to-comma
                                // swap used elsewhere in this method.
                                double aliq = Convert.ToDouble(row["ICMSpICMS"].ToString().Replace(".", ","));
                                double vl = Convert.ToDouble(row["vProd"]);
                                double icmsOP = Convert.ToDouble(vl * (aliq / 100));
                                // pmvast is a percentage. vaprox_int holds 1 + pmvast/100 as text
                                // with a dot, so 40 gives "1.4", and the next line parses it back
                                // after a comma swap.
                                double aliq_interna = Convert.ToDouble(row["pmvast"]);
                                string vaprox_int = (1 + aliq_interna / 100).ToString().Replace(",", ".");
                                // val_liquido = vProd × 0.18 × (1 + pmvast/100) − vProd × 0.18,
                                // which equals vProd × 0.18 × pmvast/100. With vProd 100 and
                                // pmvast 40 this is 25.20 − 18.00 = 7.20, written as "7.20".
                                string val_liquido = ((vl * Convert.ToDouble(vaprox_int.Replace('.', ',')) * .18) - (vl * .18)).ToString("F2").Replace(',', '.');

                                string ICMSorig = "0";
                                // orig is 7 only for the exact text "7 - Estrangeira". "0 -
                                // Nacional" and every other value, including empty, give 0.
                                switch (row["ICMSorig"].ToString())
                                {
                                    case "0 - Nacional":
                                        ICMSorig = "0";
                                        break;
                                    case "7 - Estrangeira":
                                        ICMSorig = "7";
                                        break;
                                    default:
                                        ICMSorig = "0";
                                        break;
                                }
                                string orig = "orig=" + ICMSorig + Environment.NewLine;
                                string CSTICMSnormal = "";
                                string ICMScrd = "";
                                string CSOSN = "";
                                // ICMScrd is the ICMSCSOSN column, left-padded to two characters
                                // when it has one, so "0" becomes "00". elmevex writes this same
                                // code as CST, while the other schema writes the csticms column as
                                // CST. The CSOSN line always carries ICMScrd.
                                if (Configs.banco == "elmevex")
                                {
                                    ICMScrd = row["ICMSCSOSN"].ToString();
                                    if (ICMScrd.Length == 1)
                                    {
                                        ICMScrd = ICMScrd.PadLeft(2, '0');
                                    }
                                    CSTICMSnormal = "CST=" + ICMScrd + Environment.NewLine;
                                }
                                else
                                {
                                    ICMScrd = row["ICMSCSOSN"].ToString();
                                    if (ICMScrd.Length == 1)
                                    {
                                        ICMScrd = ICMScrd.PadLeft(2, '0');
                                    }
                                    CSTICMSnormal = "CST=" + row["csticms"].ToString() + Environment.NewLine;
                                }
                                CSOSN = "CSOSN=" + ICMScrd + Environment.NewLine;

                                string modBD = "modBD=" + Environment.NewLine;
                                // modBC=0 is written only when the item has a positive ICMS base.
                                // Otherwise the line keeps the empty modBD key.
                                if (Double.Parse(row["ICMSvBC"].ToString()) > 0)
                                {
                                    modBD = "modBC=0" + Environment.NewLine;
                                }
                                string pRedBC = "";
                                // With checkBox1 ticked, every item gets a base reduction of 51.34
                                // regardless of its column. Otherwise the item's ICMSpRedBC is
                                // used if it is not DBNull and above zero, and the value stays
                                // empty if not.
                                if (checkBox1.Checked)
                                    pRedBC = "51.34";
                                else
                                {
                                    if (row["ICMSpRedBC"] != DBNull.Value && Double.Parse(row["ICMSpRedBC"].ToString()) > 0)
                                    {
                                        pRedBC = row["ICMSpRedBC"].ToString();
                                    }
                                }
                                pRedBC = "pRedBC=" + pRedBC + Environment.NewLine;

                                // vBC and pICMS are written as the columns' own ToString, without
                                // the dot swap applied to other amounts.
                                string vBC = "vBC=" + row["ICMSvBC"].ToString() + Environment.NewLine;
                                string pICMS = "pICMS=" + row["ICMSpICMS"].ToString() + Environment.NewLine;
                                // The item's vICMS line is vBC × pICMS/100 unrounded, while
                                // totalicms adds each item rounded to two places. vBC 33.33 at 12%
                                // computes 3.9996 for the item line but adds 4.00 to the total.
                                string vICMS = "vICMS=" + ((Decimal.Parse(row["ICMSvBC"].ToString())) * (Decimal.Parse(row["ICMSpICMS"].ToString()) / 100)).ToString() + Environment.NewLine;
                                basecalc += Decimal.Parse(row["ICMSvBC"].ToString());
                                Decimal vlBCICMS = Convert.ToDecimal(row["ICMSvBC"]);
                                Decimal vlAliquota = Convert.ToDecimal(row["ICMSpICMS"]);
                                totalicms += Math.Round((vlBCICMS * (vlAliquota / 100)), 2);



                                string modBCST = "modBCST=" + Environment.NewLine;
                                // pMVAST prints the markup percentage with two decimals. pRedBCST
                                // uses ICMSpRedBCST only when it is not DBNull and is positive.
                                string pMVAST = "pMVAST=" + aliq_interna.ToString("F2").Replace(',', '.') + Environment.NewLine;

                                string pRedBCST = "";
                                if (row["ICMSpRedBCST"] != DBNull.Value && Double.Parse(row["ICMSpRedBCST"].ToString()) > 0)
                                    pRedBCST = row["ICMSpRedBCST"].ToString();
                                pRedBCST = "pRedBCST=" + pRedBCST + Environment.NewLine;

                                string vBCST = "vBCST=";
                                string pST = "pICMSST=";
                                string vST = "vICMSST=";
                                // The combined test is true only for CSOSN 900 with a positive
                                // ICMS rate, because the last clause requires 900 and 900 passes
                                // every exclusion. Only then is val_liquido added to
                                // val_liquido_total, which later raises vNF.
                                if (ICMScrd != "101" && ICMScrd != "102" && ICMScrd != "500" && ICMScrd != "400" && ICMScrd != "41" && ICMScrd != "300" && (ICMScrd == "900" && aliq > 0))
                                {
                                    valorOP = valorOP + (val_liquido_total = val_liquido_total + Convert.ToDouble(val_liquido.Replace('.', ',')));
                                }

                                // Only CSOSN 201, 202 and 900 fill the ST base, rate and value and
                                // add to basesubst and antecipacao; other codes leave these three
                                // keys empty. vBCST 150 at 18% writes vICMSST=27.00 and adds 27 to
                                // antecipacao.
                                if (ICMScrd == "201" || ICMScrd == "202" || ICMScrd == "900")
                                {
                                    vST += ((Decimal.Parse(row["ICMSvBCST"].ToString())) * (Decimal.Parse(row["ICMSpICMSST"].ToString()) / 100)).ToString("F2").Replace(',', '.');
                                    vBCST += Decimal.Parse(row["ICMSvBCST"].ToString()).ToString("F2").Replace(',', '.');
                                    pST += Decimal.Parse(row["ICMSpICMSST"].ToString()).ToString("F2").Replace(',', '.');
                                    basesubst += Decimal.Parse(row["ICMSvBCST"].ToString());
                                    antecipacao += Decimal.Parse(row["ICMSvBCST"].ToString()) * (Decimal.Parse(row["ICMSpICMSST"].ToString()) / 100);
                                }
                                vBCST += Environment.NewLine;
                                pST += Environment.NewLine;
                                vST += Environment.NewLine;
                                string UFST = "UFST=" + Environment.NewLine;
                                string pBCOp = "pBCOp=" + Environment.NewLine;
                                string vBCSTREt = "vBCSTRet=" + Environment.NewLine;
                                string pSTRet = "pST=" + Environment.NewLine;
                                string vSTsubstr = "vICMSSubstituto=" + Environment.NewLine;
                                string vICMSSTRet = "vICMSSTRet=" + Environment.NewLine;

                                // CSOSN 500 writes the four retained-ST fields as 0.00 instead of
                                // leaving them empty.
                                if (ICMScrd == "500")
                                {
                                    vBCSTREt = "vBCSTRet=0.00" + Environment.NewLine;
                                    pSTRet = "pST=0.00" + Environment.NewLine;
                                    vSTsubstr = "vICMSSubstituto=0.00" + Environment.NewLine;
                                    vICMSSTRet = "vICMSSTRet=0.00" + Environment.NewLine;
                                }


                                string motDesICMS = "motDesICMS=" + Environment.NewLine;
                                string pCredSN = "pCredSN=" + Environment.NewLine;
                                string vCredICMSSN = "vCredICMSSN=" + Environment.NewLine;
                                string vBCSTDest = "vBCSTDest=" + Environment.NewLine;
                                string vICMSSTDest = "vICMSSTDest=" + Environment.NewLine;
                                string vICMSDeson = "vICMSDeson=" + Environment.NewLine;
                                string vICMSOp = "vICMSOp=" + Environment.NewLine;
                                string pDif = "pDif=" + Environment.NewLine;
                                string vICMSDif = "vICMSDif=" + Environment.NewLine;
                                string vBCFCP = "vBCFCP=" + Environment.NewLine;
                                string pFCP = "pFCP=" + Environment.NewLine;
                                string vFCP = "vFCP=" + Environment.NewLine;
                                string vBCFCPST = "vBCFCPST=" + Environment.NewLine;
                                string pFCPST = "pFCPST=" + Environment.NewLine;
                                string vFCPST = "vFCPST=" + Environment.NewLine;
                                string vBCFCPSTRet = "vBCFCPSTRet=" + Environment.NewLine;
                                string pFCPSTRet = "pFCPSTRet=" + Environment.NewLine;
                                string vFCPSTRet = "vFCPSTRet=" + Environment.NewLine;
                                // The extra newline closes the ICMS section with a blank line.
                                vFCPSTRet = vFCPSTRet + Environment.NewLine;
                                ICMS = ICMS + orig + CSTICMSnormal + CSOSN + modBD + pRedBC + vBC + pICMS + vICMS + modBCST + pMVAST + pRedBCST + vBCST + pST + vST + UFST + pBCOp + vBCSTREt + pSTRet + vSTsubstr + vICMSSTRet + motDesICMS + pCredSN + vCredICMSSN + vBCSTDest + vICMSSTDest + vICMSDeson + vICMSOp + pDif + vICMSDif + vBCFCP + pFCP + vFCP + vBCFCPST + pFCPST + vFCPST + vBCFCPSTRet + pFCPSTRet + vFCPSTRet;

                                //ICMSUFDest
                                ICMSUFDEST = "[ICMSUFDEST" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                ICMSUFDEST = ICMSUFDEST + "pICMSUFDest=" + Environment.NewLine;
                                ICMSUFDEST = ICMSUFDEST + "pICMSInter=" + Environment.NewLine;
                                ICMSUFDEST = ICMSUFDEST + "pICMSInterPart=" + Environment.NewLine;
                                ICMSUFDEST = ICMSUFDEST + "vICMSUFDest=" + Environment.NewLine;
                                ICMSUFDEST = ICMSUFDEST + "vICMSUFRemet=" + Environment.NewLine;
                                ICMSUFDEST = ICMSUFDEST + "pFCPUFDest=" + Environment.NewLine;
                                ICMSUFDEST = ICMSUFDEST + "vFCPUFDest=" + Environment.NewLine;
                                ICMSUFDEST = ICMSUFDEST + "vBCFCPUFDest=" + Environment.NewLine;
                                ICMSUFDEST += Environment.NewLine;

                                //IPI
                                bool hasIPI = row["IPICST"] != null && row["IPICST"].ToString() != "";
                                if (hasIPI)
                                    totalipi = totalipi + ((decimal.Parse(row["vProd"].ToString()) * decimal.Parse(row["IPIvIPI"].ToString())) / 100);
                                IPI = "[IPI" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                IPI += $"CST={(hasIPI ? row["IPICST"] : "")}{Environment.NewLine}";
                                IPI = IPI + "clEnq=" + Environment.NewLine;
                                IPI = IPI + "CNPJProd=" + Environment.NewLine;
                                IPI = IPI + "cSelo=" + Environment.NewLine;
                                IPI = IPI + "qSelo=" + Environment.NewLine;
                                IPI = IPI + "cEnq=" + Environment.NewLine;
                                IPI = IPI + "vBC=" + (hasIPI ? row["vProd"].ToString().Replace(',', '.') : "") + Environment.NewLine;
                                IPI = IPI + "qUnid=" + Environment.NewLine;
                                IPI = IPI + "vUnid=" + Environment.NewLine;
                                IPI = IPI + "pIPI=" + (hasIPI ? row["IPIvIPI"].ToString().Replace(',', '.') : "") + Environment.NewLine;
                                IPI = IPI + "vIPI=" + (hasIPI ? (Convert.ToDecimal(row["vProd"]) * Convert.ToDecimal(row["IPIvIPI"]) / 100).ToString().Replace(',', '.') : "") + Environment.NewLine;
                                IPI = IPI + Environment.NewLine;

                                //II
                                II = "[II" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                II = II + "vBC=" + Environment.NewLine;
                                II = II + "vDespAdu=" + Environment.NewLine;
                                II = II + "vII=" + Environment.NewLine;
                                II = II + "vIOF=" + Environment.NewLine;
                                II = II + Environment.NewLine;

                                //pis
                                PIS = "[PIS" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;

                                // PIS and COFINS carry only the CST, left-padded to two characters
                                // ("1" becomes "01"). Their bases, rates and values are left
                                // empty, which matches the fixed 0.00 PIS and COFINS totals.
                                string cstPis = row["cstpis"].ToString().PadLeft(2, '0');
                                string CST_PIS = "CST=" + cstPis + Environment.NewLine;
                                string vBC_PIS = "vBC=" + Environment.NewLine;
                                string pPIS = "pPID=" + Environment.NewLine;
                                string qBCProd_PIS = "qBCProd=" + Environment.NewLine;
                                string vAliqProd_PIS = "vAliqProd=" + Environment.NewLine;
                                string vPIS = "vPIS=" + Environment.NewLine;
                                PIS = PIS + CST_PIS + vBC_PIS + pPIS + qBCProd_PIS + vAliqProd_PIS + vPIS;

                                //PISST
                                PISST = "[PISST" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                PISST = PISST + "vBC=" + Environment.NewLine;
                                PISST = PISST + "pPis=" + Environment.NewLine;
                                PISST = PISST + "qBCProd=" + Environment.NewLine;
                                PISST = PISST + "vAliqProd=" + Environment.NewLine;
                                PISST = PISST + "vPIS=" + Environment.NewLine;
                                PISST = PISST + Environment.NewLine;

                                //COFINS
                                COFINS = "[COFINS" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;

                                string cstCofins = row["cstcofins"].ToString().PadLeft(2, '0');
                                string CST_COFINS = "CST=" + cstCofins + Environment.NewLine;
                                string vBC_COFINS = "vBC=" + Environment.NewLine;
                                string pCOFINS = "pCOFINS=" + Environment.NewLine;
                                string qBCProd_COFINS = "qBCProd=" + Environment.NewLine;
                                string vAliqProd_COFINS = "vAliqProd=" + Environment.NewLine;
                                string vCOFINS = "vCOFINS=" + Environment.NewLine;
                                COFINS = COFINS + CST_COFINS + vBC_COFINS + pCOFINS + qBCProd_COFINS + vAliqProd_COFINS + vCOFINS + Environment.NewLine;

                                //COFINSST
                                COFINSST = "[COFINSST" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                COFINSST = COFINSST + "vBC=" + Environment.NewLine;
                                COFINSST = COFINSST + "pCOFINS=" + Environment.NewLine;
                                COFINSST = COFINSST + "qBCProd=" + Environment.NewLine;
                                COFINSST = COFINSST + "vAliqProd=" + Environment.NewLine;
                                COFINSST = COFINSST + "vCOFINS=" + Environment.NewLine;
                                COFINSST = COFINSST + Environment.NewLine;

                                //ISSQN
                                ISSQN = "[ISSQN" + stri.PadLeft(3, '0') + "]" + Environment.NewLine;
                                ISSQN = ISSQN + "vBC=" + Environment.NewLine;
                                ISSQN = ISSQN + "vAliq=" + Environment.NewLine;
                                ISSQN = ISSQN + "vISSQN=" + Environment.NewLine;
                                ISSQN = ISSQN + "cMunFG=" + Environment.NewLine;
                                ISSQN = ISSQN + "cListServ=" + Environment.NewLine;
                                ISSQN = ISSQN + "cSitTrib=" + Environment.NewLine;
                                ISSQN = ISSQN + "vDeducao=" + Environment.NewLine;
                                ISSQN = ISSQN + "vDeducao=" + Environment.NewLine;
                                ISSQN = ISSQN + "vOutro=" + Environment.NewLine;
                                ISSQN = ISSQN + "vDescIncond=" + Environment.NewLine;
                                ISSQN = ISSQN + "vDescCond=" + Environment.NewLine;
                                ISSQN = ISSQN + "vISSRet=" + Environment.NewLine;
                                ISSQN = ISSQN + "indISS=" + Environment.NewLine;

                                ISSQN = ISSQN + "cServico=" + Environment.NewLine;
                                ISSQN = ISSQN + "cMun=" + Environment.NewLine;
                                ISSQN = ISSQN + "cPais=" + Environment.NewLine;
                                ISSQN = ISSQN + "nProcesso=" + Environment.NewLine;
                                ISSQN = ISSQN + "indIncentivo=" + Environment.NewLine;
                                ISSQN = ISSQN + Environment.NewLine;

                                // For each item, the product section is followed by its detail and
                                // tax sections in this order, and the whole block is then appended
                                // to the document.
                                strArquivoProduto = strArquivoProduto + NVE + DI + LADI + detExport + impostoDevol + veic + rastro + medicamento + arma + comb + cide + ICMSComb + ICMSInter + ICMSCons + ICMS + ICMSUFDEST +
                                    IPI + II + PIS + PISST + COFINS + COFINSST + ISSQN;
                                strArquivo = strArquivo + strArquivoProduto;
                            }
                        }
                        #endregion
                        // In the totals, vBC, vICMS, vBCST, vST and vIPI come from the item
                        // accumulators. Each is printed with two decimals and a dot.
                        string strArquivoTotal = "[Total]" + Environment.NewLine;

                        string vbc = "vBC=" + basecalc.ToString("F2").Replace(',', '.') + Environment.NewLine;
                        Decimal tipi = vaprox / 100;
                        string vicms = "vICMS=" + totalicms.ToString("F2").Replace(',', '.') + Environment.NewLine;
                        // Desonerated ICMS, insurance, II, PIS, COFINS, approximate tax and all
                        // FCP and IPI-devolution totals are fixed at 0.00.
                        string vICMSDesonTotal = "0.00";
                        string vicmsdeson = "vICMSDeson=" + vICMSDesonTotal + Environment.NewLine;

                        string vbcst = "vBCST=" + basesubst.ToString("F2").Replace(',', '.') + Environment.NewLine;

                        string vst = "vST=" + antecipacao.ToString("F2").Replace(',', '.') + Environment.NewLine;

                        // The vProd, vFrete, vDesc and vOutro totals are copied from the header
                        // row, not summed from the items. The header and items must therefore
                        // agree for the totals to match the item lines.
                        string vProdTotal = nomeqq.Rows[0]["vProd"].ToString().Replace(',', '.');
                        string vprod = "vProd=" + vProdTotal + Environment.NewLine;

                        string vfrete = "vFrete=" + nomeqq.Rows[0]["vFrete"].ToString().Replace(',', '.') + Environment.NewLine;

                        string vSegTotal = "0.00";
                        string vseg = "vSeg=" + vSegTotal + Environment.NewLine;

                        string vvalorOP = val_liquido_total.ToString("F2").Replace(',', '.');
                        string vvDsc = nomeqq.Rows[0]["vDesc"].ToString().Replace(',', '.');
                        string vdesc = "vDesc=" + vvDsc + Environment.NewLine;


                        string vII = "0.00";
                        string vii = "vII=" + vII + Environment.NewLine;


                        string vIPI = totalipi.ToString("F2").Replace(',', '.');
                        string vipi = "vIPI=" + vIPI + Environment.NewLine;

                        string vPISTotal = "0.00";
                        string vpis = "vPIS=" + vPISTotal + Environment.NewLine;

                        string vCOFINSTotal = "0.00";
                        string vcofins = "vCOFINS=" + vCOFINSTotal + Environment.NewLine;

                        string voutroProduto = nomeqq.Rows[0]["vOutro"].ToString().Replace(',', '.');
                        string voutroTotal = "vOutro=" + voutroProduto + Environment.NewLine;

                        // vNF is the header's vNF plus val_liquido_total. A header value of
                        // 1000.00 with one CSOSN 900 item contributing 7.20 gives vNF=1007.20.
                        // Without such items it is the header value reformatted to two decimals.
                        string vnf = (Convert.ToDouble((nomeqq.Rows[0]["vNF"].ToString()).Replace('.', ',')) + val_liquido_total).ToString("F2").Replace(',', '.');
                        string vNF = "vNF=" + vnf + Environment.NewLine;

                        string vTotTribTotal = "0.00";
                        string vtottrib = "vTotTrib=" + vTotTribTotal + Environment.NewLine;

                        string vFCPTotal = "0.00";
                        string vfcp = "vFCP=" + vFCPTotal + Environment.NewLine;
                        string vFCPSTTotal = "0.00";
                        string vfcpst = "vFCPST=" + vFCPSTTotal + Environment.NewLine;
                        string vFCPSTRetTotal = "0.00";
                        string vfcpstret = "vFCPSTRet=" + vFCPSTRetTotal + Environment.NewLine;
                        string vIPIDevolTotal = "0.00";
                        string vipidevol = "vIPIDevol=" + vIPIDevolTotal + Environment.NewLine;
                        strArquivoTotal = strArquivoTotal + vbc + vicms + vicmsdeson + vbcst + vst + vprod + vfrete + vseg + vdesc + vii + vipi +
                            vpis + vcofins + voutroTotal + vNF + vtottrib + vfcp + vfcpst + vfcpstret + vipidevol + Environment.NewLine;


                        // ISSQNtot and retTrib are written with every key empty.
                        string ISSQNtot = "[ISSQNtot]" + Environment.NewLine; //ISSQNtot
                        ISSQNtot = ISSQNtot + "vServ=" + Environment.NewLine;
                        ISSQNtot = ISSQNtot + "vBC=" + Environment.NewLine;
                        ISSQNtot = ISSQNtot + "vISS=" + Environment.NewLine;
                        ISSQNtot = ISSQNtot + "vPIS=" + Environment.NewLine;
                        ISSQNtot = ISSQNtot + "vCOFINS=" + Environment.NewLine;
                        ISSQNtot = ISSQNtot + "dCompet=" + Environment.NewLine;
                        ISSQNtot = ISSQNtot + "vDeducao=" + Environment.NewLine;
                        ISSQNtot = ISSQNtot + "vOutro=" + Environment.NewLine;
                        ISSQNtot = ISSQNtot + "vDescIncond=" + Environment.NewLine;
                        ISSQNtot = ISSQNtot + "vDescCond=" + Environment.NewLine;
                        ISSQNtot = ISSQNtot + "vISSRet=" + Environment.NewLine;
                        ISSQNtot = ISSQNtot + "cRegTrib=" + Environment.NewLine;
                        ISSQNtot += Environment.NewLine;



                        string retTrib = "[retTrib]" + Environment.NewLine;
                        retTrib = retTrib + "vRetPIS=" + Environment.NewLine;
                        retTrib = retTrib + "vRetCOFINS=" + Environment.NewLine;
                        retTrib = retTrib + "vRetCSLL=" + Environment.NewLine;
                        retTrib = retTrib + "vBCIRRF=" + Environment.NewLine;
                        retTrib = retTrib + "vIRRF=" + Environment.NewLine;
                        retTrib = retTrib + "vBCRetPrev=" + Environment.NewLine;
                        retTrib = retTrib + "vRetPrev=" + Environment.NewLine;
                        retTrib += Environment.NewLine;

                        string strArquivoTransportador = "[Transportador]" + Environment.NewLine;
                        // Freight mode, carrier document, name, IE, address, city and UF come from
                        // the form's transFrete, transCNPJ and related members. The service,
                        // retention, vehicle and rail keys stay empty, and one empty Reboque001
                        // section follows.
                        strArquivoTransportador = strArquivoTransportador + "modFrete=" + transFrete + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "CNPJCPF=" + transCNPJ + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "xNome=" + transRazao + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "IE=" + transIE + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "xEnder=" + transEndereco + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "xMun=" + transMunicipio + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "UF=" + transUF + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "vServ=" + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "vBCRet=" + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "pICMSRet=" + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "vICMSRet=" + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "CFOP=" + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "cMunFG=" + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "Placa=" + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "UFPlaca=" + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "RNTC=" + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "vagao=" + Environment.NewLine;
                        strArquivoTransportador = strArquivoTransportador + "balsa=" + Environment.NewLine;
                        strArquivoTransportador += Environment.NewLine;

                        string strArquivoTransportador2 = "[Reboque001]" + Environment.NewLine;
                        strArquivoTransportador2 = strArquivoTransportador2 + "placa=" + Environment.NewLine;
                        strArquivoTransportador2 = strArquivoTransportador2 + "UF=" + Environment.NewLine;
                        strArquivoTransportador2 = strArquivoTransportador2 + "RNTC=" + Environment.NewLine;
                        strArquivoTransportador2 += Environment.NewLine;

                        string LinhaVolume = "";
                        // Each row of the volumes grid becomes a [VolumeNNN] section. Cells are
                        // read by position: 0 nVol, 1 Marca, 2 esp, 3 qVol, 4 pesoL, 5 pesoB, 6
                        // seals. ToString is called on each cell value, so every one of the seven
                        // cells must hold a value.
                        if (transp.Volumes.dgvVolumes.Rows.Count > 0)
                        {
                            int contarVolume = 0;
                            int contarLacre;
                            foreach (DataGridViewRow row in transp.Volumes.dgvVolumes.Rows)
                            {
                                // The seal counter restarts for every volume, so each volume's
                                // seals are numbered from Lacre001.
                                contarLacre = 0;
                                LinhaVolume += "[Volume" + (num = (++contarVolume).ToString()).PadLeft(3, '0') + "]" + Environment.NewLine;
                                LinhaVolume = LinhaVolume + "qVol=" + row.Cells[3].Value.ToString() + Environment.NewLine;
                                LinhaVolume = LinhaVolume + "esp=" + row.Cells[2].Value.ToString() + Environment.NewLine;
                                LinhaVolume = LinhaVolume + "Marca=" + row.Cells[1].Value.ToString() + Environment.NewLine;
                                LinhaVolume = LinhaVolume + "nVol=" + row.Cells[0].Value.ToString() + Environment.NewLine;
                                LinhaVolume = LinhaVolume + "pesoL=" + row.Cells[4].Value.ToString() + Environment.NewLine;
                                LinhaVolume = LinhaVolume + "pesoB=" + row.Cells[5].Value.ToString() + Environment.NewLine;
                                LinhaVolume += Environment.NewLine;

                                // Seals are split on '~', so "A1~B2" yields [Lacre001] nLacre=A1
                                // and [Lacre002] nLacre=B2. A blank or whitespace cell writes one
                                // empty Lacre001.
                                var lacres = row.Cells[6].Value.ToString();
                                if (!string.IsNullOrWhiteSpace(lacres))
                                {
                                    foreach (var item in lacres.Split('~'))
                                    {
                                        LinhaVolume += "[Lacre" + (num = (++contarLacre).ToString()).PadLeft(3, '0') + "]" + Environment.NewLine;
                                        LinhaVolume = LinhaVolume + "nLacre=" + item + Environment.NewLine;
                                        LinhaVolume += Environment.NewLine;
                                    }
                                }
                                else
                                {
                                    LinhaVolume += "[Lacre001]" + Environment.NewLine;
                                    LinhaVolume = LinhaVolume + "nLacre=" + Environment.NewLine;
                                    LinhaVolume += Environment.NewLine;
                                }
                            }
                        }
                        else
                        {
                            // An empty grid still writes one Volume001 with empty keys and one
                            // empty Lacre001.
                            LinhaVolume = "[Volume001]" + Environment.NewLine;
                            LinhaVolume = LinhaVolume + "qVol=" + Environment.NewLine;
                            LinhaVolume = LinhaVolume + "esp=" + Environment.NewLine;
                            LinhaVolume = LinhaVolume + "Marca=" + Environment.NewLine;
                            LinhaVolume = LinhaVolume + "nVol=" + Environment.NewLine;
                            LinhaVolume = LinhaVolume + "pesoL=" + Environment.NewLine;
                            LinhaVolume = LinhaVolume + "pesoB=" + Environment.NewLine;
                            LinhaVolume += Environment.NewLine;
                            LinhaVolume = LinhaVolume + "[Lacre001]" + Environment.NewLine;
                            LinhaVolume = LinhaVolume + "nLacre=" + Environment.NewLine;
                            LinhaVolume += Environment.NewLine;

                        }
                        string strFatura = "[Fatura]" + Environment.NewLine;
                        strFatura = strFatura + "nFat=" + Environment.NewLine;
                        strFatura = strFatura + "vOrig=" + Environment.NewLine;
                        strFatura = strFatura + "vDesc=" + Environment.NewLine;
                        strFatura = strFatura + "vLiq=" + Environment.NewLine;
                        strFatura += Environment.NewLine;

                        // Duplicata001 is written with empty keys.
                        string strDuplicata = "[Duplicata001]" + Environment.NewLine;
                        strDuplicata = strDuplicata + "nDup=" + Environment.NewLine;
                        strDuplicata = strDuplicata + "dVenc=" + Environment.NewLine;
                        strDuplicata = strDuplicata + "vDup=" + Environment.NewLine;
                        strDuplicata += Environment.NewLine;

                        // A single payment entry with tpag=90 and zero amounts is written for
                        // every note.
                        string strPagamento = "[PAG001]" + Environment.NewLine;
                        strPagamento = strPagamento + "tpag=90" + Environment.NewLine;
                        strPagamento = strPagamento + "vPag=0" + Environment.NewLine;
                        strPagamento = strPagamento + "CNPJ=0" + Environment.NewLine;
                        strPagamento = strPagamento + "tBand=0" + Environment.NewLine;
                        strPagamento = strPagamento + "cAut=0" + Environment.NewLine;
                        strPagamento = strPagamento + "vTroco=0.00" + Environment.NewLine;

                        strPagamento += Environment.NewLine;


                        string strDadosAdicionais = "[DadosAdicionais]" + Environment.NewLine;

                        //Inserindo o texto relacionado ao Simples Nacional
                        string infCpl = (ckbApCred.Checked ? ("Permite aproveitamento do crédito de ICMS no valor de " + (Convert.ToDouble(vProdTotal.Replace('.', ',')) * Convert.ToDouble(txtAliq.Text.Replace('.', ',')) / 100).ToString("F2").Replace(',', '.') + " correspondente a aliquota de " + txtAliq.Text.Replace(',', '.') + "% nos termos do artigo 23 da LC 123.") : "");

                        string valorTotalImpostos = "";
                        // The header's obs gets a trailing period, and every tab or line break
                        // becomes a space so the text stays on one key=value line. "a\r\nb"
                        // becomes "a b.".
                        string infoCompNota = System.Text.RegularExpressions.Regex.Replace(nomeqq.Rows[0]["obs"].ToString() + ".", "(\t|\r\n|\n|\r)", " ");
                        // The approximate-tax sentence is added only when the summed estimate is
                        // non-zero. It is printed with default double formatting rather than two
                        // fixed decimals.
                        if (vTotalAproxImpostos != 0)
                        {
                            valorTotalImpostos = " Total aproximado de tributos federais, estaduais e municipais: " + vTotalAproxImpostos.ToString();
                        }

                        // infAdFisco holds, on one line, the Simples sentence when optanteSimples
                        // is true, then the observation, then the tax estimate.
                        strDadosAdicionais += "infAdFisco=" + (optanteSimples ? "EMPRESA OPTANTE PELO SIMPLES NACIONAL. " : "") + infoCompNota + valorTotalImpostos + Environment.NewLine;
                        strDadosAdicionais += "infCpl=" + infCpl + Environment.NewLine;
                        strDadosAdicionais += Environment.NewLine;


                        // InfAdic001, ObsFisco001, procRef001, Exporta, Compra, cana, forDia001
                        // and deduc001 are written as empty sections.
                        string strInfoAdic = "[InfAdic001]" + Environment.NewLine;
                        strInfoAdic = strInfoAdic + "xCampo=" + Environment.NewLine;
                        strInfoAdic = strInfoAdic + "xTexto=" + Environment.NewLine;
                        strInfoAdic += Environment.NewLine;


                        string Obsfisco = "[ObsFisco001]" + Environment.NewLine;
                        Obsfisco = Obsfisco + "xCampo=" + Environment.NewLine;
                        Obsfisco = Obsfisco + "xTexto=" + Environment.NewLine;
                        Obsfisco += Environment.NewLine;


                        string strProcessos = "[procRef001]" + Environment.NewLine;
                        strProcessos = strProcessos + "nProc=" + Environment.NewLine;
                        strProcessos = strProcessos + "indProc=" + Environment.NewLine;
                        strProcessos += Environment.NewLine;

                        string strExportacao = "[Exporta]" + Environment.NewLine;
                        strExportacao = strExportacao + "UFSaidaPais=" + Environment.NewLine;
                        strExportacao = strExportacao + "xLocExporta=" + Environment.NewLine;
                        strExportacao = strExportacao + "xLocDespacho=" + Environment.NewLine;
                        strExportacao += Environment.NewLine;

                        string comprastr = "[Compra]" + Environment.NewLine;
                        comprastr = comprastr + "xNEmp=" + Environment.NewLine;
                        comprastr = comprastr + "xPed=" + Environment.NewLine;
                        comprastr = comprastr + "xCont=" + Environment.NewLine;
                        comprastr += Environment.NewLine;

                        string strCana = "[cana]" + Environment.NewLine;
                        strCana = strCana + "safra=" + Environment.NewLine;
                        strCana = strCana + "ref=" + Environment.NewLine;
                        strCana = strCana + "qTotMes=" + Environment.NewLine;
                        strCana = strCana + "qTotAnt=" + Environment.NewLine;
                        strCana = strCana + "qTotGer=" + Environment.NewLine;
                        strCana = strCana + "vFor=" + Environment.NewLine;
                        strCana = strCana + "vTotDed=" + Environment.NewLine;
                        strCana = strCana + "vLiqFor=" + Environment.NewLine;
                        strCana += Environment.NewLine;
                        string strfordia = "[forDia001]" + Environment.NewLine;
                        strfordia = strfordia + "dia=" + Environment.NewLine;
                        strfordia = strfordia + "qtde=" + Environment.NewLine;
                        strfordia += Environment.NewLine;
                        string strdeduc = "[deduc001]" + Environment.NewLine;
                        strdeduc = strdeduc + "xDed=" + Environment.NewLine;
                        strdeduc = strdeduc + "vDed=" + Environment.NewLine;
                        strdeduc += Environment.NewLine;

                        // After the items the order is Total, ISSQNtot, retTrib, Transportador,
                        // Reboque001, volumes and seals, Duplicata001, PAG001, DadosAdicionais,
                        // then the empty trailing sections.
                        strArquivo = strArquivo + strArquivoTotal + ISSQNtot + retTrib + strArquivoTransportador + strArquivoTransportador2 + LinhaVolume + strDuplicata + strPagamento + strDadosAdicionais +
                            strInfoAdic + Obsfisco + strProcessos + strExportacao + comprastr + strCana + strfordia + strdeduc;
                        strArquivo += Environment.NewLine;
                        // crianfe is set before criaNota runs. numNF takes the text of
                        // txtNumeroNota only after criaNota returns without throwing.
                        crianfe = true;
                        criaNota(strArquivo);
                        numNF = (txtNumeroNota.Text);

                    }

                }
            }

            catch (Exception ex)
            {
                // Every failure is passed on to the caller, including the validation messages
                // thrown above. Because criaNota is the last call, no partial text reaches it.
                throw ex;
            }
        }
    }
}
