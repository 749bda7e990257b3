/*
 * Talks to the ordering service and copies a confirmed order into the local delivery tables.
 * PegarPedidosNaoLidos calls the unread-orders endpoint with the bearer token and base link of the
 * chosen configuration, and returns an empty Pedidos on any failure. ImportarPedidosParaElmeVex
 * parses the order JSON and skips orders already imported for that store. It then reserves the
 * next delivery number, finds or creates the client by phone and the address by exact match,
 * writes one idelivery row per item, an optional payment row and finally the Delivery header.
 * Failure paths log and print the order with the step that failed rather than throwing.
 */
using EvviRel.Configuracoes;
using static EvviRel.Configuracoes.Banco;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace EvviRel.Modulos
{
    partial class Pedidos
    {
        /// <summary>
        /// idconfig indexes Configuracoes.token, choosing which stored token authorizes the
        /// request.
        /// </summary>
        public async static Task<Modelos.Pedidos> PegarPedidosNaoLidos(int idconfig)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token[idconfig]);
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                httpClient.DefaultRequestHeaders.Add("Aiq-User-Agent", "pedidosintegrador (contato@pedidosintegrador.example)");
                httpClient.DefaultRequestHeaders.Add("User-Agent", "VALRALINAiqFome");
                httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = true };
                // This sets TLS 1.2 process-wide before the request, so it also applies to every
                // later connection the process opens.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpResponseMessage response = await httpClient.GetAsync(Configuracoes.Configuracoes.link + "/orders/unread");
                // The body is read before the status check so that an error response's text can be
                // logged.
                string content = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<Modelos.Pedidos>(content);
                }
                // A non-success status logs the body and falls through to the empty result.
                Logs.GravarLog("Pedidos não lidos: " + content, true);
            }
            catch (Exception e)
            {
                Logs.GravarLog(e.Message, true);
            }
            // Callers receive a newly constructed Pedidos rather than null on any error.
            return new Modelos.Pedidos();
        }

        /// <summary>
        /// Importa o pedido AiqFome para o delivery do ELMEVEX (Delivery, idelivery, dpagamentos, clientes, enderecos)
        /// </summary>
        public static void ImportarPedidosParaElmeVex(string store_id, string order_id, string completo)
        {
            // Declared outside the try so the catch can print the reserved number. It stays 0 if
            // the failure comes before a number is reserved.
            int cod_pedido_novo = 0;
            // Parsing sits outside the try, so malformed JSON throws to the caller instead of
            // being logged and printed.
            dynamic jsonFile = JsonConvert.DeserializeObject<dynamic>(completo);
            try
            {
                // Duplicate check on store plus order id: a returned table means a Delivery row
                // already exists, and the import stops there.
                if (ConsultaSegura(new List<ParameterSQL>() {
                    new ParameterSQL("aiqloja", store_id, DbType.String),
                    new ParameterSQL("aiqpedido", order_id, DbType.String)
                }, "SELECT aiqpedido FROM delivery WHERE aiqloja=? AND aiqpedido=?") != null)
                {
                    Logs.GravarLog("Pedido AiqFome " + order_id + " já foi importado!", true);
                    return;
                }
                dynamic d = jsonFile.data;
                Logs.GravarLog($"Importação do pedido {order_id}.", false);

                // The next delivery number is MAX(seqdelivery) plus one; for example, a stored
                // 1041 gives 1042. It is written back before any other table is touched, so the
                // number is reserved first.
                DataTable seq = ConsultaSegura(new List<ParameterSQL>(), "SELECT MAX(seqdelivery) AS Proximo FROM sequencias");
                if (seq == null)
                {
                    Logs.GravarLog("Erro na chamada de sequencia!", true);
                    Impressao.imprimir(jsonFile, 0, "Consulta de sequencias.");
                    return;
                }
                // On an empty sequencias table MAX is NULL, which reads as "", so int.Parse throws
                // and control goes to the catch with cod_pedido_novo still 0.
                cod_pedido_novo = int.Parse(seq.Rows[0]["Proximo"].ToString()) + 1;
                if (!InserirSeguro(new List<ParameterSQL>() { new ParameterSQL("seqdelivery", cod_pedido_novo, DbType.Int32) }, "UPDATE sequencias SET seqdelivery = ?"))
                {
                    Logs.GravarLog("Erro ao gravar a sequencia da venda no ELMEVEX!", true);
                    Impressao.imprimir(jsonFile, cod_pedido_novo, "Gravação de uma nova sequencia.");
                    return;
                }

                // The mobile phone identifies the client. The lookup goes through enderecos and
                // takes its idCliente as the client code.
                string Fone = d.user.mobile_phone.ToString();
                int codigo_cliente;
                DataTable cliente = ConsultaSegura(new List<ParameterSQL>() { new ParameterSQL("Fone", Fone, DbType.String) }, "SELECT idCliente FROM enderecos WHERE Fone = ?");
                if (cliente == null)
                {
                    Logs.GravarLog("Inserindo cliente!", true);
                    // A new client code is MAX(Codigo)+1, or 1 on an empty table thanks to IFNULL.
                    codigo_cliente = int.Parse(ConsultaSegura(new List<ParameterSQL>(), "SELECT (IFNULL(MAX(Codigo), 0) + 1) AS Codigo FROM clientes").Rows[0]["Codigo"].ToString());
                    if (!InserirSeguro(new List<ParameterSQL>()
                    {
                        new ParameterSQL("Codigo", codigo_cliente, DbType.Int32),
                        new ParameterSQL("Nome", d.user.name.ToString(), DbType.String),
                        new ParameterSQL("Telefone", Fone, DbType.String),
                        new ParameterSQL("email", d.user.email.ToString(), DbType.String),
                    }, "INSERT INTO clientes (Codigo,Nome,Telefone,email) VALUES (?,?,?,?)"))
                    {
                        Logs.GravarLog("Não foi possivel cadastrar o cliente!", true);
                        Impressao.imprimir(jsonFile, cod_pedido_novo, "Gravação de cadastro do cliente.");
                        return;
                    }
                }
                else
                {
                    codigo_cliente = int.Parse(cliente.Rows[0]["idCliente"].ToString());
                }

                string endereco = "", bairro = "", cep = "", cidade = "", estado = "", referencia = "", numero = "";
                // Without an address in the JSON every address field stays empty. cep is never
                // filled from the JSON, so it is always empty.
                if (d.user.address != null)
                {
                    endereco = d.user.address.street_name.ToString();
                    bairro = d.user.address.neighborhood_name.ToString();
                    cidade = d.user.address.city_name.ToString();
                    estado = d.user.address.state_uf.ToString();
                    referencia = d.user.address.reference.ToString();
                    numero = d.user.address.number.ToString();
                }
                // One list serves both the lookup and the insert, whose placeholders follow the
                // same order. The insert supplies Titulo as the literal 'CASA'.
                var parametrosEndereco = new List<ParameterSQL>() {
                    new ParameterSQL("idCliente", codigo_cliente, DbType.Int32),
                    new ParameterSQL("Endereco", endereco, DbType.String),
                    new ParameterSQL("Bairro", bairro, DbType.String),
                    new ParameterSQL("CEP", cep, DbType.String),
                    new ParameterSQL("Cidade", cidade, DbType.String),
                    new ParameterSQL("Estado", estado, DbType.String),
                    new ParameterSQL("Referencia", referencia, DbType.String),
                    new ParameterSQL("Numero", numero, DbType.String),
                    new ParameterSQL("Fone", Fone, DbType.String),
                };
                DataTable enderecoExistente = ConsultaSegura(parametrosEndereco, "SELECT id FROM enderecos WHERE idCliente = ? AND Endereco = ? AND Bairro = ? AND CEP = ? AND Cidade = ? AND Estado= ? AND Referencia = ? AND Numero = ? AND Fone = ?");
                // An exact match reuses its id. Otherwise the insert returns the new id, or 0 on
                // failure, which the check below catches.
                int id_endereco = enderecoExistente != null ? int.Parse(enderecoExistente.Rows[0]["id"].ToString())
                    : InserirSeguroID(parametrosEndereco, "INSERT INTO enderecos (idCliente, Titulo, Endereco, Bairro, CEP, Cidade, Estado, Referencia, Numero, Fone) VALUES (?, 'CASA', ?, ?, ?, ?, ?, ?, ?, ?)");
                if (id_endereco == 0)
                {
                    Logs.GravarLog("Erro ao cadastrar / consultar endereço!", true);
                    Impressao.imprimir(jsonFile, cod_pedido_novo, "Consulta / gravação de endereço.");
                    return;
                }

                string itens = "";
                bool itemextra = false;
                // Each item's stored value is its unit value plus every mandatory and additional
                // option and every half subitem, and their names are appended to the notes. For
                // example, unit 30.00 with option Bacon at 4.00 gives valor 34.00 and "/Bacon".
                foreach (var item in d.items)
                {
                    // The sku is taken as the local product code. A non-numeric sku throws and
                    // ends in the catch, whose printed message blames the product code.
                    int codigoItem = Convert.ToInt32(item.sku);
                    decimal valor = Convert.ToDecimal(item.unit_value);
                    string Adicionais = "";
                    foreach (var grupo in new[] { item.order_mandatory_items, item.order_additional_items })
                    {
                        if (grupo != null)
                        {
                            foreach (var adicional in grupo)
                            {
                                Adicionais += $"/{adicional.name}";
                                valor += Convert.ToDecimal(adicional.value);
                            }
                        }
                    }
                    if (item.order_item_subitems != null)
                    {
                        foreach (var subitem in item.order_item_subitems)
                        {
                            Adicionais += $"/MEIA {subitem.name}";
                            valor += Convert.ToDecimal(subitem.value);
                        }
                    }

                    // Items without a matching product are collected by name and skipped. The
                    // import is then abandoned below, after the other items have already been
                    // written.
                    if (!Acoes.ValidarSeExisteProduto(codigoItem))
                    {
                        itens += $"{item.name}{Environment.NewLine} ";
                        continue;
                    }
                    // monitorado is compared as "1" or "True" because its text form depends on the
                    // column's type. Preparation time and second description are copied onto the
                    // item row.
                    DataTable produto = ConsultaSegura(new List<ParameterSQL>() { new ParameterSQL("codigo", codigoItem, DbType.Int32) }, "SELECT tempopreparo, monitorado, descricao2 FROM produtos WHERE codigo = ?");
                    string monitorado = produto.Rows[0]["monitorado"].ToString();
                    if (!InserirSeguro(new List<ParameterSQL>()
                    {
                        new ParameterSQL("idPedido", cod_pedido_novo, DbType.Int32),
                        new ParameterSQL("idProduto", codigoItem, DbType.Int32),
                        new ParameterSQL("qtde", Convert.ToInt32(item.quantity), DbType.Int32),
                        new ParameterSQL("valor", valor, DbType.Decimal),
                        new ParameterSQL("desconto", "0.00", DbType.Decimal),
                        new ParameterSQL("Unidade", "UN", DbType.String),
                        new ParameterSQL("Obs", item.observations.ToString() + Adicionais, DbType.String),
                        new ParameterSQL("Lancado", "AiqFome", DbType.String),
                        new ParameterSQL("status", monitorado == "1" || monitorado == "True" ? "PREPARANDO" : "NÃO MONITORADO", DbType.String),
                        new ParameterSQL("tempoPreparo", produto.Rows[0]["tempopreparo"].ToString(), DbType.String),
                        new ParameterSQL("idmeia", "", DbType.String),
                        new ParameterSQL("Descricao2", produto.Rows[0]["descricao2"].ToString(), DbType.String),
                    }, "INSERT INTO idelivery (idpedido, idProduto, qtde, valor, desconto, Unidade, Obs, Lancado, status, tempoPreparo, idmeia, Descricao2) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)"))
                    {
                        // A failed insert sets the flag, but the loop still writes the remaining
                        // items.
                        itemextra = true;
                    }
                }

                // Either stop happens before the payment and header rows, so the reserved sequence
                // number and any item rows already written remain in the database.
                if (itemextra)
                {
                    Logs.GravarLog("Erro na inserção dos itens do delivery!", true);
                    Impressao.imprimir(jsonFile, cod_pedido_novo, "Gravação de itens no delivery.");
                    return;
                }
                // The printout lists the names of the products that were not found, one per line.
                if (itens != "")
                {
                    Logs.GravarLog("Alguns produtos não estão integrados. Itens: " + itens, true);
                    Impressao.imprimir(jsonFile, cod_pedido_novo, "Alguns produtos não estão integrados." + Environment.NewLine + "Itens: " + itens);
                    return;
                }

                dynamic pagamento = d.payment_method;
                // pre_paid is compared as the text "True", since a JSON boolean prints that way
                // through ToString.
                int Pago = pagamento.pre_paid.ToString() == "True" ? 1 : 0;
                decimal cupom = Convert.ToDecimal(pagamento.coupon_value);
                // A payment row is written when the order is prepaid or a coupon applies. It
                // carries the full total if prepaid, otherwise the coupon value; for example, not
                // prepaid with a coupon of 10.00 gives Valor 10.00. Its result is not checked.
                if (Pago == 1 || cupom > 0)
                {
                    InserirSeguro(new List<ParameterSQL>()
                    {
                        new ParameterSQL("Pedido", cod_pedido_novo, DbType.Int32),
                        new ParameterSQL("Comanda", cod_pedido_novo, DbType.Int32),
                        new ParameterSQL("Valor", Pago == 1 ? Convert.ToDecimal(pagamento.total) : cupom, DbType.Decimal),
                    }, "INSERT INTO dpagamentos (Pedido,Comanda,idCond,Tipo,Valor) VALUES (?,?,991,'AIQFOME',?)");
                }
                // The header row goes last, and its positional values follow the column list, with
                // pedido set by NOW() and StatusImp, Liberado, Origem and Titulo fixed in the SQL.
                // Observacao joins the customer's notes, the order number and, when there is a
                // coupon, its value in the current culture's currency format plus the coupon hash.
                bool gravarVenda = InserirSeguro(new List<ParameterSQL>()
                {
                    new ParameterSQL("idPedido", cod_pedido_novo, DbType.Int32),
                    new ParameterSQL("idCliente", codigo_cliente, DbType.Int32),
                    new ParameterSQL("status", "PEDIDO", DbType.String),
                    new ParameterSQL("Lancado", "AiqFome", DbType.String),
                    new ParameterSQL("enderecoid", id_endereco, DbType.Int32),
                    new ParameterSQL("fone", Fone, DbType.String),
                    new ParameterSQL("taxentrega", Convert.ToDecimal(pagamento.delivery_tax), DbType.Decimal),
                    new ParameterSQL("Endereco", endereco, DbType.String),
                    new ParameterSQL("Bairro", bairro, DbType.String),
                    new ParameterSQL("CEP", cep, DbType.String),
                    new ParameterSQL("Cidade", cidade, DbType.String),
                    new ParameterSQL("Estado", estado, DbType.String),
                    new ParameterSQL("Referencia", referencia, DbType.String),
                    new ParameterSQL("Numero", numero, DbType.String),
                    new ParameterSQL("Integracao", order_id, DbType.String),
                    new ParameterSQL("Troco", Convert.ToDecimal(pagamento.change), DbType.Decimal),
                    new ParameterSQL("Pago", Pago, DbType.Int32),
                    new ParameterSQL("Pagamento", pagamento.name.ToString(), DbType.String),
                    new ParameterSQL("Observacao", string.Format("{0}Pedido: #{1}{2}", d.order_observations.ToString() != "" ? d.order_observations.ToString() + " - " : "", order_id, cupom > 0 ? " - Cupom: " + cupom.ToString("C2") + " " + d.coupon_hash : ""), DbType.String),
                    new ParameterSQL("TipoEntrega", d.is_pickup.ToString() == "True" ? "CLIENTE VAI BUSCAR" : "ENTREGAR NO ENDERECO", DbType.String),
                    new ParameterSQL("aiqpedido", order_id, DbType.String),
                    new ParameterSQL("aiqloja", store_id, DbType.String)
                }, "INSERT INTO Delivery (idPedido, idCliente, pedido, status, Lancado, enderecoid, Fone, taxentrega, StatusImp, Liberado, Origem, Titulo, Endereco, Bairro, CEP, Cidade, Estado, Referencia, Numero, Integracao, Troco, Pago, Pagamento, Observacao, TipoEntrega, aiqpedido, aiqloja) VALUES (?,?,NOW(),?,?,?,?,?,0,1,'AIQFOME','CASA',?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)");
                // Only a header failure prints the order; success is just logged.
                if (gravarVenda)
                {
                    Logs.GravarLog($"Inseriu Pedido {order_id} no Delivery {cod_pedido_novo}!", true);
                }
                else
                {
                    Logs.GravarLog("Erro na inserção completa do delivery!", true);
                    Impressao.imprimir(jsonFile, cod_pedido_novo, "Gravação do cabeçalho do delivery.");
                }
            }
            catch (Exception err)
            {
                // Any exception, such as a missing JSON field, a bad number or a missing product
                // row, is logged and the order printed with the product-code message, whatever the
                // actual cause.
                Logs.GravarLog(err.Message, true);
                Impressao.imprimir(jsonFile, cod_pedido_novo, "Código de produto incorreto, ou produto não catalogado corretamente.");
            }
        }
    }
}
