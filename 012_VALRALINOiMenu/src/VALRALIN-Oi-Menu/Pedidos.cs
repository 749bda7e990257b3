/*
 * Moves orders between the remote ordering API and the local database. PegarPedidosNaoLidos
 * downloads the order list as a Pedido. ConfirmarPedido tells the API that one order was received.
 * ImportarPedidosParaElmeVex writes one order's items into itemcomanda and opens or reuses a
 * comanda row for them. Both HTTP methods read the base address and bearer token from the static
 * Configuracoes.Configuracoes fields, build a new HttpClient per call and set the process-wide TLS
 * 1.2 protocol first. Errors caught here are logged and turned into an empty model or false
 * instead of being thrown to the caller.
 */
using MelreLix.Configuracoes;
using MelreLix.Modelos;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace MelreLix.Modulos
{
    internal class Pedidos
    {
        /// <summary>
        /// Sends a GET to /api/v2/orders and deserializes the body into a Pedido. Every failure
        /// path ends with an empty Pedido whose success is false, count is 0 and data is null. That
        /// covers a non-success status, a network error and a body that won't parse, so callers
        /// must check data for null before iterating it.
        /// </summary>
        public static async Task<MelreLix.Modelos.Pedido> PegarPedidosNaoLidos()
        {
            try
            {
                var _httpClient = new HttpClient();
                _httpClient.DefaultRequestHeaders.Authorization =
                        new AuthenticationHeaderValue("Bearer", MelreLix.Configuracoes.Configuracoes.token);
                // ServicePointManager.SecurityProtocol is static and process-wide. It is set
                // before the request so this connection, and any later one in the process,
                // negotiates TLS 1.2.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                var response = await _httpClient.GetAsync(Configuracoes.Configuracoes.link + "/api/v2/orders");

                if (response.IsSuccessStatusCode)
                {
                    //Sucesso
                    var pedidos_content = await response.Content.ReadAsStringAsync();
                    // The raw body is logged before parsing, so a response that then fails to
                    // deserialize is still in the log.
                    Logs.GravarLog(pedidos_content, true);
                    // Malformed JSON throws here and reaches the catch (Exception) below, which
                    // logs the message and returns an empty Pedido.
                    MelreLix.Modelos.Pedido pedido_json = JsonConvert.DeserializeObject<MelreLix.Modelos.Pedido>(pedidos_content);
                    return pedido_json;
                }
                else
                {
                    //Erro
                    try
                    {
                        // The error body is read as an Erro so the API's message can be logged. An
                        // empty body deserializes to null and erro.success then throws. That, or a
                        // body that isn't JSON, falls into the bare catch.
                        string content_string = await response.Content.ReadAsStringAsync();
                        Modelos.Erro erro = JsonConvert.DeserializeObject<MelreLix.Modelos.Erro>(content_string);
                        Logs.GravarLog($"Pedidos não lidos: {erro.success} {erro.message}", true);

                        return new Pedido();
                    }
                    catch
                    {
                        // Rethrows with the response's ToString text (status code, reason and
                        // headers). The outer catch (Exception) logs it and returns an empty
                        // Pedido.
                        throw new Exception(response.ToString());
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                MelreLix.Configuracoes.Logs.GravarLog(ex.Message, true);
                return new Pedido();
            }
            catch (Exception ex)
            {
                MelreLix.Configuracoes.Logs.GravarLog(ex.Message, true);
                return new Pedido();
            }
        }
        /// <summary>
        /// Marks one order as received with a PUT to /api/v1/order/{cod_pedido}/received and
        /// returns the Status the API sends back. cod_pedido goes into the path as is, without URL
        /// encoding. On an API error the message is logged and also passed to Logs.LogMessageBox
        /// with an error icon. Every failure gives an empty Status with success false and data
        /// null.
        /// </summary>
        public static async Task<MelreLix.Modelos.Status> ConfirmarPedido(string cod_pedido)
        {
            try
            {
                var _httpClient = new HttpClient();
                _httpClient.DefaultRequestHeaders.Authorization =
                        new AuthenticationHeaderValue("Bearer", MelreLix.Configuracoes.Configuracoes.token);
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                // Passing null content sends the PUT with no body, so the order id in the path is
                // the only data sent.
                var response = await _httpClient.PutAsync(Configuracoes.Configuracoes.link + "/api/v1/order/" + cod_pedido + "/received", null);

                if (response.IsSuccessStatusCode)
                {
                    //Sucesso
                    var pedidos_confirmado_content = await response.Content.ReadAsStringAsync();
                    MelreLix.Modelos.Status pedidos_confirmado_json = JsonConvert.DeserializeObject<MelreLix.Modelos.Status>(pedidos_confirmado_content);
                    return pedidos_confirmado_json;
                }
                else
                {
                    //Erro
                    try
                    {
                        // An empty or non-JSON error body makes this block throw. The outer catch
                        // then logs the response summary and returns an empty Status.
                        string content_string = await response.Content.ReadAsStringAsync();
                        Modelos.Erro erro = JsonConvert.DeserializeObject<MelreLix.Modelos.Erro>(content_string);
                        Logs.GravarLog($"Confirmar Pedido: {erro.success} {erro.message} {MelreLix.Configuracoes.Configuracoes.link}/api/v2/order/{cod_pedido}/received", true);
                        MelreLix.Configuracoes.Logs.LogMessageBox($"Erro ao confirmar pedido {cod_pedido}:\n{erro.message}",System.Windows.Forms.MessageBoxIcon.Error);
                        return new Status();
                    }
                    catch
                    {
                        throw new Exception(response.ToString());
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                MelreLix.Configuracoes.Logs.GravarLog(ex.Message, true);
                return new Status();
            }
            catch (Exception ex)
            {
                MelreLix.Configuracoes.Logs.GravarLog(ex.Message, true);
                return new Status();
            }
        }
        /// <summary>
        /// Copies one order into the local comanda tables. It returns true only when all items were
        /// inserted and the comanda was created, or was already there, and set to status 2. It
        /// returns false when the order was already imported, when an item insert fails (the
        /// inserted items are then deleted), when the comanda insert fails, or on any exception.
        /// The duplicate check looks for cod_pedido while the items are stored under completo.id,
        /// so callers must pass the same id in both.
        /// </summary>
        public static async Task<bool> ImportarPedidosParaElmeVex(string cod_pedido, MelreLix.Modelos.Pedido.Data completo)
        {
            try
            {
                bool erro_produto_integrado = false;
                bool erro_inserir_na_comanda = false;

                // The code treats a null table as no rows. Null means no item carries this order
                // id yet, so the import goes ahead; otherwise the order is only logged as already
                // imported.
                using (var dt_comanda_existe_delivery = MelreLix.Configuracoes.Banco.ConsultaSegura(new List<Banco.ParameterSQL>()
                    {
                        new MelreLix.Configuracoes.Banco.ParameterSQL("oimenuid",cod_pedido,DbType.String),
                    },
                    @"SELECT oimenuid FROM itemcomanda where oimenuid=?"))
                {
                    if (dt_comanda_existe_delivery == null)
                    {

                        int sequencia_delivery = 0;

                        // Table and card each stand in for the other when empty. Example: table ""
                        // and card "153" give mesa "153" and comanda "153"; table "7" and card ""
                        // give both "7".
                        string mesa = (completo.table != null && completo.table != "") ? completo.table : completo.card;
                        string comanda = (completo.card != null && completo.card != "") ? completo.card : completo.table;

                        string itens_falta = "";
                        Logs.GravarLog($"Importação do pedido {cod_pedido}.", false);
                        Logs.GravarLog($"Verificar se existe comanda aberta.", false);

                        // Looks for an existing comanda row with this number. When there is none,
                        // a new sequence number is drawn for it; otherwise the items join that
                        // comanda under its idPedido.
                        using (var dt_pegar_dados_delivery = MelreLix.Configuracoes.Banco.ConsultaSegura(new List<Banco.ParameterSQL>()
                        {
                            new MelreLix.Configuracoes.Banco.ParameterSQL("comanda",comanda,DbType.String)
                        },
                        @"SELECT comanda, idPedido FROM comanda where Comanda=?"))
                        {
                            if (dt_pegar_dados_delivery == null)
                            {

                                Logs.GravarLog($"Abrindo nova comanda.", false);
                                //pegar a sequencia para abrir uma nova comanda
                                using (var dt_sequencia = MelreLix.Configuracoes.Banco.ConsultaSegura(new List<Banco.ParameterSQL>(),
                                    @"SELECT MAX(SeqComanda) AS Proximo FROM sequencias"))
                                {
                                    if (dt_sequencia != null)
                                    {
                                        // The next number is the current maximum plus one and is
                                        // written back at once. Example: Proximo 41 gives
                                        // sequencia_delivery 42 and sets SeqComanda to 42 in every
                                        // row of sequencias, because the UPDATE has no WHERE. If
                                        // MAX returns NULL, ToString gives an empty string,
                                        // int.Parse throws and the import returns false. If
                                        // dt_sequencia is null, the number stays 0.
                                        sequencia_delivery = int.Parse(dt_sequencia.Rows[0]["Proximo"].ToString()) + 1;
                                        MelreLix.Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                                        {
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("seqdelivery",sequencia_delivery,DbType.Int32)
                                        },
                                        @"UPDATE sequencias SET SeqComanda = ?");
                                        Logs.GravarLog($"Atualizando sequencia de comanda.", true);
                                    }
                                }
                            }
                            else
                            {
                                // Reuses the existing comanda's idPedido. This also means the
                                // comanda insert further down is skipped and only its status is
                                // updated.
                                sequencia_delivery = int.Parse(dt_pegar_dados_delivery.Rows[0]["idPedido"].ToString());
                            }
                            Logs.GravarLog($"Inserindo Produtos na comanda {comanda}!", true);
                            // A null items list throws here, ending the import with false.
                            foreach (Pedido.Data.Items produto in completo.items)
                            {
                                // codigoMeio stays "0" for items with no second code, and that
                                // value is sent as an empty idmeia.
                                string codigoProduto = produto.code, codigoMeio = "0", obs = "";
                                // An item code of "0" marks an item whose real product codes come
                                // from its options.
                                bool iscomb = produto.code == "0";
                                // The unit price is the item total divided by the quantity. Dots
                                // become commas because Convert.ToDecimal parses with the current
                                // culture, which must use the comma as its decimal separator.
                                // Example: priceFinal "59.80" and quantity "2" give 29.90. A
                                // quantity of "0" throws DivideByZeroException and the import
                                // returns false.
                                decimal preco_unitario = Convert.ToDecimal(produto.priceFinal.Replace(".", ",")) / Convert.ToDecimal(produto.quantity.Replace(".", ","));

                                if (produto != null)
                                {
                                    // For a code-"0" item, the first option whose code is neither
                                    // "x" nor empty becomes the product code, and each later one
                                    // overwrites codigoMeio. Every other option is added to obs as
                                    // quantity and name. Example: options "12" and "15" give
                                    // codigoProduto "12" and codigoMeio "15". On a normal item, an
                                    // option with quantity "2" and name "Bacon" adds "/2x Bacon".
                                    foreach (Pedido.Data.Items.Options adicionais in produto.options)
                                    {
                                        if (iscomb && adicionais.code != "x" && adicionais.code != "")
                                        {
                                            if (codigoProduto == "0") codigoProduto = adicionais.code;
                                            else codigoMeio = adicionais.code;
                                        }
                                        else
                                        {
                                            obs += $"/{Convert.ToDecimal(adicionais.quantity.Replace(".", ","))}x {adicionais.name}";
                                        }

                                        // Each option's notes follow that option's text. A null
                                        // notes array throws and ends the import with false.
                                        foreach (string note_ in adicionais.notes)
                                        {
                                            obs += $"/{note_}";
                                        }
                                    }

                                    // Item notes come after all option text, giving obs such as
                                    // "/2x Bacon/no onion".
                                    foreach (string note_ in produto.notes)
                                    {
                                        obs += $"/{note_}";
                                    }
                                    //aqui puxa do valralin
                                    var dtCodigo = MelreLix.Configuracoes.Banco.ConsultaSegura(new List<Banco.ParameterSQL>()
                                        {
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("codigo",codigoProduto,DbType.Int32)
                                        },
                                        @"SELECT tempopreparo, monitorado, descricao2 FROM produtos WHERE codigo = ?");
                                    // These defaults apply when the product code isn't found
                                    // locally: prep time "0", status NÃO MONITORADO, and the
                                    // order's item name as the description.
                                    string temp = "0";
                                    string status = "NÃO MONITORADO";
                                    string desc2 = produto.name;
                                    if (dtCodigo != null)
                                    {
                                        temp = dtCodigo?.Rows[0].ItemArray[0].ToString();
                                        // PREPARANDO is chosen when the monitorado column reads
                                        // "1" or parses as a true boolean. Example: 1 or True
                                        // gives PREPARANDO, while 0, False or a DBNull (which
                                        // reads as an empty string) gives NÃO MONITORADO.
                                        status = dtCodigo?.Rows[0].ItemArray[1].ToString() == null ? "NÃO MONITORADO" :
                                            (dtCodigo.Rows[0].ItemArray[1].ToString().Equals("1") || (bool.TryParse(dtCodigo.Rows[0].ItemArray[1].ToString(), out bool monitorado) && monitorado) ? "PREPARANDO" : "NÃO MONITORADO");
                                        // A product found locally always replaces the order's item
                                        // name with descricao2, even when that column is empty.
                                        desc2 = dtCodigo?.Rows[0].ItemArray[2].ToString();
                                    }

                                    // Inserts one row per order item, tagged with completo.id in
                                    // oimenuid, which is what the rollback delete looks for. qtde
                                    // keeps the API's original quantity string, Valor is the
                                    // computed unit price, and the database fills DataHora with
                                    // NOW(). A failed insert only sets the error flag, and the
                                    // loop goes on with the remaining items.
                                    if (!MelreLix.Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()                                    {
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Comanda",comanda,DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("idProduto",codigoProduto,DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("qtde",produto.quantity,DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Valor",preco_unitario,DbType.Decimal),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("desconto","0.00", DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Unidade","UN",DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Obs",obs,DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Lancado","OiMenu",DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Status",status,DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("tempoPreparo",temp,DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("idmeia",(codigoMeio=="0")?"":Convert.ToString(codigoMeio),DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("oimenuid",completo.id,DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Descricao2",desc2,DbType.String)
                                        },
                                        @"INSERT INTO itemcomanda (Comanda,idProduto, qtde, Valor, desconto, Unidade, Obs, Lancado, Status, tempoPreparo, idmeia, oimenuid, DataHora,Descricao2) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,?,NOW(),?)"))
                                    {
                                        erro_inserir_na_comanda = true;
                                        Logs.GravarLog("Erro ao inserir item " + produto.name + " (" + produto.code + ") na comanda.", true);
                                    }
                                }
                            }// Fim tratar produtos

                            //Se inserir os itens OK e não tem erro de integração, aí insere na tabela comanda 
                            if (erro_inserir_na_comanda == false && erro_produto_integrado == false)
                            {
                                // A new comanda row is created only when none existed. It is
                                // inserted with senha 0, the new sequence as idPedido, Couvert and
                                // Servico -1, one occupant and status 0, and then its status is
                                // set to "2". Comanda and Mesa are bound as Int32, so both values
                                // are expected to be numeric.
                                if (dt_pegar_dados_delivery == null)
                                {
                                    int sdelivery = 0;

                                    if (MelreLix.Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                                        {
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("senha",sdelivery,DbType.Int32),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("idPedido",sequencia_delivery,DbType.Int32),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Comanda",comanda,DbType.Int32),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Garcon","OiMenu",DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Mesa",mesa,DbType.Int32),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Couvert",-1,DbType.Int32),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Servico",-1,DbType.Int32),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Ocupantes",1,DbType.Int32),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("status",0,DbType.Int32)
                                        },
                                        "INSERT INTO comanda (senha,idPedido,Comanda,Garcon,Inicio,Mesa,Couvert,Servico,Ocupantes,Status) VALUES (?,?,?,?,NOW(),?,?,?,?,?)")
                                    )
                                    {
                                        // The UPDATE matches by comanda number, so every comanda
                                        // row with that number gets status 2.
                                        MelreLix.Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                                        {
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Status","2",DbType.String),
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("comanda",comanda,DbType.String),
                                        },
                                            @"UPDATE comanda SET Status=? where comanda=?");
                                        Logs.GravarLog($"Inseriu Pedido {Convert.ToString(cod_pedido)} na comanda {comanda} - {sequencia_delivery}!", true);
                                        return true;
                                    }
                                    else
                                    {
                                        // The items inserted above aren't deleted on this path, so
                                        // a later call for this order stops at the duplicate
                                        // check.
                                        Logs.GravarLog("Erro na inserção completa na comanda!", true);
                                    }
                                }
                                else
                                {
                                    // An existing comanda only gets its status set to "2". The
                                    // result of this UPDATE isn't checked, and true is returned.
                                    MelreLix.Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                                                    {
                                                            new MelreLix.Configuracoes.Banco.ParameterSQL("Status","2",DbType.String),
                                                            new MelreLix.Configuracoes.Banco.ParameterSQL("comanda",comanda,DbType.String),
                                                    },
                                                @"UPDATE comanda SET Status=? where comanda=?");
                                    return true;
                                }
                            }
                            else
                            {
                                //ERROS
                                if (erro_inserir_na_comanda == true)
                                {
                                    Logs.GravarLog("Erro na inserção dos itens na comanda!", true);
                                    // Deletes every item already inserted for this order, so the
                                    // order no longer looks imported and can be tried again.
                                    MelreLix.Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                                        {
                                            new MelreLix.Configuracoes.Banco.ParameterSQL("oimenuid",completo.id,DbType.String)
                                        },
                                        @"DELETE FROM itemcomanda WHERE oimenuid=?");
                                }
                                else
                                {
                                    Logs.GravarLog("Alguns produtos não estão integrados.", true);
                                    Logs.GravarLog("Itens: " + itens_falta, true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // An order that was already imported returns false just like a failed one,
                        // so the return value alone can't tell the two apart.
                        Logs.GravarLog($"Pedido Oi Menu {cod_pedido} já foi importado!", true);
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // Parse failures, division by zero and null lists in the order all end here with
                // false.
                MelreLix.Configuracoes.Logs.GravarLog(ex.Message, true);
                return false;
            }
        }
    }
}
