/*
 * Fetches store orders from a remote REST API and mirrors them into the MySQL tables
 * uai_rango_pedidos and uai_rango_pedidos_itens. An order event carrying a pedido_id goes to
 * EventoTask, which calls PegarDadosPedidoTask to GET the order. That call first passes the raw
 * JSON to HandleApiResponse, which does its own INSERT IGNORE of the order header; EventoTask then
 * inserts the header again, plus one row per cart item and per add-on. ValidarProcesso reads the
 * orders under the "SNC" key, updates their stored status by cod_pedido, flags each as confirmed
 * or not and posts that list back. EventoPedidoUpdaterTask applies a status-change event by
 * idpedido.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using EvvoVik.Modelos;
using EvvoVik.Configuracoes;
using static EvvoVik.Configuracoes.Banco;
using System.Data;
using System.Threading.Tasks;
using System.Threading;
using System.Net.Http;
using Microsoft.SqlServer.Server;

namespace EvvoVik.Modulos
{
    internal partial class Pedidos
    {
        /// <summary>
        /// Sends GET {url}/api/v1/{loja_id}/pedidos/{pedidoid} with the Bearer token and the
        /// Autenticador code as headers, and returns the body deserialized as a Pedido. The status
        /// code is never checked, so an error body is still passed to HandleApiResponse and then
        /// deserialized. HandleApiResponse runs before the return and writes its own header row for
        /// the order. Any exception it raises is caught inside it, so this method goes on to return
        /// the Pedido anyway.
        /// </summary>
        public async Task<Pedido> PegarDadosPedidoTask(string pedidoid, string url, string loja_id, string bearer, string codigo_autenticador)
        {
            // A new client is built on every call, so the two default headers below apply only to
            // this one request.
            HttpClient httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + bearer);
            httpClient.DefaultRequestHeaders.Add("Autenticador", "" + codigo_autenticador);
            HttpResponseMessage response = await httpClient.GetAsync(url + "/api/v1/" + loja_id + "/pedidos/" + pedidoid);
            var responseString = await response.Content.ReadAsStringAsync();
            // The body is parsed twice: once as dynamic, a JSON object tree for HandleApiResponse,
            // and once as the typed Pedido returned to the caller.
            HandleApiResponse(JsonConvert.DeserializeObject<dynamic>(responseString), responseString);
            return JsonConvert.DeserializeObject<Pedido>(responseString);
        }
        public async Task EventoTask(string str, Thread procRun, string url, string loja_id, string bearer, string codigo_autenticador)
        {
            // Awaiting a 1 ms delay makes the method return an incomplete task at once, so the
            // caller is not held up while the blocking work below runs.
            await Task.Delay(1);
            HttpClient httpClient = new HttpClient();
            // The event payload must be a flat JSON object whose values can be read as strings. A
            // missing "pedido_id" key throws KeyNotFoundException, and nothing here catches it, so
            // the returned task faults.
            var oDados = (JsonConvert.DeserializeObject<Dictionary<string, string>>(str));

            string pedidoid = oDados["pedido_id"];

            // The task is stored without being awaited and held as dynamic. Each .Result below
            // blocks until the fetch finishes, and every member access after that is bound at run
            // time.
            dynamic oPedido = this.PegarDadosPedidoTask(pedidoid, url, loja_id, bearer, codigo_autenticador);

            var codigo_pedido = oPedido.Result.cod_pedido;
            var iid = oPedido.Result.id_estabelecimento;
            var vlrtotal = oPedido.Result.valor_total;

            // The coupon fields default to empty strings, so an order without a coupon is still
            // inserted, with blank coupon columns rather than NULL.
            var cupom_desconto = "";
            var cupom_codigo = "";
            var cupom_tipo = "";
            var cupom_valor = "";
            if (oPedido.Result.cupom != null)
            {
                cupom_codigo = oPedido.Result.cupom.codigo;
                cupom_tipo = oPedido.Result.cupom.tipo;
                // Coupon value and discount are numbers in the Pedido model; they are converted to
                // text because every parameter of this insert is sent as DbType.String.
                cupom_valor = System.Convert.ToString(oPedido.Result.cupom.valor);
                cupom_desconto = System.Convert.ToString(oPedido.Result.cupom.desconto_valor);
            }
            
            // INSERT IGNORE makes MySQL skip a row that would break a unique key instead of
            // failing. HandleApiResponse has already inserted into this same table for this order,
            // so if a unique key covers both rows, only the first one written is kept. This
            // statement also fills endereco_lat and endereco_long, which the other insert does
            // not. status.id, cliente and cliente.endereco are read without null checks, so a
            // missing one throws here.
            MySQL.Execute(@"insert ignore into uai_rango_pedidos(idpedido,cod_pedido,data,tipo_entrega,categoria_pagamento,forma_pagamento,valor_total,observacao,taxa_entrega,nome_taxa_entrega,status,status_description,cupom_codigo,cupom_tipo,cupom_valor,cupom_desconto,cliente_nome,cliente_cpf,cliente_email,cliente_telefone,endereco_rua,endereco_numero,endereco_comp,endereco_lat,endereco_long) 
                                            values(@postid, @codpedido, @data, @tipoentrega, @categoriapagamento, @formapagamento, @valortotal, @observacao, @ttaxaentrega, @nometaxaentrega, @status, @statusdescription, @co_codigo, @co_tipo, @co_valor, @co_desconto, @cnome, @ccpf, @cemail, @ctelefone, @eruanome,@erua_numero, @erua_comp, @erua_lat, @erua_long);",
                                                              
                      MySQLConfig.Prm("@postid", pedidoid, DbType.String),
                      MySQLConfig.Prm("@codpedido", oPedido.Result.cod_pedido, DbType.String),
                      MySQLConfig.Prm("@data", oPedido.Result.data, DbType.String),
                      MySQLConfig.Prm("@tipoentrega", oPedido.Result.tipo_entrega, DbType.String),
                      MySQLConfig.Prm("@categoriapagamento", oPedido.Result.categoria_pagamento, DbType.String),
                      MySQLConfig.Prm("@formapagamento", oPedido.Result.forma_pagamento, DbType.String),
                      MySQLConfig.Prm("@valortotal", System.Convert.ToString(oPedido.Result.valor_total), DbType.String),
                      MySQLConfig.Prm("@observacao", oPedido.Result.observacao, DbType.String),
                      MySQLConfig.Prm("@ttaxaentrega", oPedido.Result.taxa_entrega, DbType.String),
                      MySQLConfig.Prm("@nometaxaentrega", oPedido.Result.nome_taxa_entrega, DbType.String),
                      MySQLConfig.Prm("@status", System.Convert.ToString(oPedido.Result.status.id), DbType.String),
                      MySQLConfig.Prm("@statusdescription", oPedido.Result.status.status, DbType.String),
                      
                      MySQLConfig.Prm("@co_codigo", cupom_codigo, DbType.String),
                      MySQLConfig.Prm("@co_tipo", cupom_tipo, DbType.String),
                      MySQLConfig.Prm("@co_valor", cupom_valor, DbType.String),
                      MySQLConfig.Prm("@co_desconto", cupom_desconto, DbType.String),


                      MySQLConfig.Prm("@cnome", oPedido.Result.cliente.nome, DbType.String),
                      MySQLConfig.Prm("@ccpf", oPedido.Result.cliente.cpf, DbType.String),
                      MySQLConfig.Prm("@cemail", oPedido.Result.cliente.email, DbType.String),
                      MySQLConfig.Prm("@ctelefone", oPedido.Result.cliente.telefone, DbType.String),
                      MySQLConfig.Prm("@eruanome", oPedido.Result.cliente.endereco.rua, DbType.String),
                      MySQLConfig.Prm("@erua_numero", oPedido.Result.cliente.endereco.numero, DbType.String),
                      MySQLConfig.Prm("@erua_comp", oPedido.Result.cliente.endereco.complemento, DbType.String),
                      MySQLConfig.Prm("@erua_lat", oPedido.Result.cliente.endereco.latitude, DbType.String),
                      MySQLConfig.Prm("@erua_long", oPedido.Result.cliente.endereco.longitude, DbType.String)

                      );

            // An order with no cart gets only its header row. When carrinho is present, each entry
            // becomes one row in uai_rango_pedidos_itens, followed by its add-ons.
            if (oPedido.Result.carrinho != null)
            {




                for (var i = 0; i < oPedido.Result.carrinho.Count; i++)
                {

                    // Item rows are keyed by both the API order id (pedidoid) and cod_pedido, like
                    // the header row. Prices and quantities are stored as text.
                    MySQL.Execute(@"insert ignore into uai_rango_pedidos_itens(idpedido,cod_pedido,tipo,nome,codigo,quantidade,unitario,total_item,observacao,observacao_adicional) 
                                            values(@postid, @codpedido, @tipo, @nome, @codigo, @quantidade, @unitario, @totalitem, @observacao, @observacaoadc);",
                                              
                          MySQLConfig.Prm("@postid", pedidoid, DbType.String),
                          MySQLConfig.Prm("@codpedido", oPedido.Result.cod_pedido, DbType.String),
                          MySQLConfig.Prm("@tipo", oPedido.Result.carrinho[i].tipo, DbType.String),
                          MySQLConfig.Prm("@nome", oPedido.Result.carrinho[i].item.nome, DbType.String),
                          MySQLConfig.Prm("@codigo", System.Convert.ToString(oPedido.Result.carrinho[i].item.codigo), DbType.String),
                          MySQLConfig.Prm("@quantidade", System.Convert.ToString(oPedido.Result.carrinho[i].quantidade), DbType.String),
                          MySQLConfig.Prm("@unitario", System.Convert.ToString(oPedido.Result.carrinho[i].valor), DbType.String),
                          MySQLConfig.Prm("@totalitem", System.Convert.ToString(oPedido.Result.carrinho[i].valor_total), DbType.String),
                          MySQLConfig.Prm("@observacao", oPedido.Result.carrinho[i].observacao, DbType.String),
                          MySQLConfig.Prm("@observacaoadc", oPedido.Result.carrinho[i].observacao_adicional, DbType.String)

                          );

                    // Add-ons go into the same items table as their parent item, with tipo set to
                    // the literal "adicional". They carry no observacao columns and have no column
                    // linking them to a particular cart item. Their order relative to the parent
                    // is only the order of insertion.
                    if (oPedido.Result.carrinho[i].adicionais != null)
                    {
                        for (var j = 0; j < oPedido.Result.carrinho[i].adicionais.Count; j++)
                        {
                            MySQL.Execute(@"insert ignore into uai_rango_pedidos_itens(idpedido,cod_pedido,tipo,nome,codigo,quantidade,unitario,total_item) 
                                            values(@postid, @codpedido, @tipo, @nome, @codigo, @quantidade, @unitario, @totalitem);",

                                  MySQLConfig.Prm("@postid", pedidoid, DbType.String),
                                  MySQLConfig.Prm("@codpedido", oPedido.Result.cod_pedido, DbType.String),
                                  MySQLConfig.Prm("@tipo", "adicional", DbType.String),
                                  MySQLConfig.Prm("@nome", oPedido.Result.carrinho[i].adicionais[j].nome, DbType.String),
                                  MySQLConfig.Prm("@codigo", System.Convert.ToString(oPedido.Result.carrinho[i].adicionais[j].codigo), DbType.String),
                                  MySQLConfig.Prm("@quantidade", System.Convert.ToDouble(oPedido.Result.carrinho[i].adicionais[j].quantidade), DbType.String),
                                  MySQLConfig.Prm("@unitario", System.Convert.ToString(oPedido.Result.carrinho[i].adicionais[j].valor), DbType.String),
                                  MySQLConfig.Prm("@totalitem", System.Convert.ToString(oPedido.Result.carrinho[i].adicionais[j].valor_total), DbType.String)

                                  );

                        }

                    }


                }
            }

        }

        /// <summary>
        /// Holder for the confirmation payload posted by ValidarProcesso. Only _modi is filled;
        /// _manter and _deletar stay null. Newtonsoft serializes public fields and properties, so
        /// the JSON carries the same list twice, as "_modi" and "_modif", along with "_manter":
        /// null and "_deletar": null.
        /// </summary>
        public class PedidosValidaSNC
        {
            public List<road.modelo.PedidosValidate> _modi;

            public List<road.modelo.PedidosValidate> _manter;

            public List<road.modelo.PedidosValidate> _deletar;

            /// <summary>
            /// Exposes _modi as an IEnumerable. The setter casts back to List, so assigning any
            /// other IEnumerable throws InvalidCastException.
            /// </summary>
            public IEnumerable<road.modelo.PedidosValidate> _modif { get => _modi; set => _modi = (List<road.modelo.PedidosValidate>)value; }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or see its errors. Every failure,
        /// including a non-success status, a missing "SNC" key or a database error, ends in the
        /// catch block at the bottom. Its only output is console text.
        /// </summary>
        public async void ValidarProcesso(string url, string loja_id, string bearer, string codigo_autenticador)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + bearer);
                httpClient.DefaultRequestHeaders.Add("Autenticador", "" + codigo_autenticador);
                HttpResponseMessage response = await httpClient.GetAsync(url + "/api/v1/" + loja_id + "/pedidos");
                // A non-2xx response throws HttpRequestException here, which skips every database
                // update and the confirmation POST.
                response.EnsureSuccessStatusCode();

                string responseBody = await response.Content.ReadAsStringAsync();
                // Processes pending Windows Forms messages before the parsing and database work
                // goes on.
                System.Windows.Forms.Application.DoEvents();

                // The body must be a JSON object whose values are arrays of orders. Only the "SNC"
                // entry is used, and its absence throws KeyNotFoundException.
                var response2 = JsonConvert.DeserializeObject<Dictionary<string, List<Pedido>>>(responseBody);

                List<Pedido> Pedidos_SNC = response2["SNC"];

                foreach (Pedido pedido in Pedidos_SNC)
                {
                    var status_rango = pedido.status.id;
                    var status_descricao = pedido.status.status;

                    // Matches by cod_pedido, while EventoPedidoUpdaterTask matches by idpedido. An
                    // order that has no stored row updates nothing and raises no error.
                    MySQL.Execute(@"UPDATE uai_rango_pedidos SET status = @Status, status_description = @Status_word WHERE cod_pedido = @Codpedido;",
                                  MySQLConfig.Prm("@Status", System.Convert.ToString(status_rango), DbType.String),
                                  MySQLConfig.Prm("@Status_word", status_descricao, DbType.String),
                                  MySQLConfig.Prm("@Codpedido", pedido.cod_pedido, DbType.String));


                }

                // Thread.Sleep blocks the running thread rather than yielding. With the second
                // pause below, each run waits a fixed 4 seconds in total.
                Thread.Sleep(2000);

                // Parsing the same response text again yields fresh Pedido objects with the same
                // data as Pedidos_SNC. The API is not queried a second time.
                var response32 = JsonConvert.DeserializeObject<Dictionary<string, List<Pedido>>>(responseBody);

                List<Pedido> Pedidos_SNC_gets = response32["SNC"];

                var content = new StringContent(responseBody);
                content.Headers.Remove("Content-Type");
                content.Headers.Add("Content-Type", "application/json");

                Thread.Sleep(2000);

                var modificados = new PedidosValidaSNC()
                {
                    _modi = new List<road.modelo.PedidosValidate>() { }
                };

                // Reset at the start of each pass, so each order's flag depends only on its own
                // status.
                Boolean confirmado = false;
                road.dao.PedidosValidate _dao = new road.dao.PedidosValidate();

                foreach (var i in Pedidos_SNC_gets)
                {
                    confirmado = false;
                    // Only a status id whose text is exactly "2" counts as confirmed. For example,
                    // id 2 gives confirmado = true, while 1 or 3 give false.
                    if (i.status.id.ToString() == "2")
                    {
                        confirmado = true;
                    }
                    // Each order is written through the road.dao object and added to the list
                    // posted below, both with the same id and flag.
                    _dao.set(new road.modelo.PedidosValidate
                    {
                        id = i.cod_pedido,
                        confirmado = confirmado
                    });
                    modificados._modi.Add(new road.modelo.PedidosValidate
                    {
                        id = i.cod_pedido,
                        confirmado = confirmado
                    });
                }

                // modificados is serialized as described on PedidosValidaSNC, then sent as UTF-8
                // JSON. The StringContent sets its own Content-Type header.
                var Json = JsonConvert.SerializeObject(modificados);
                StringContent stringContent = new StringContent(Json, Encoding.UTF8, "application/json");

                // Unlike the GET above, this path has no "/api" segment and no loja_id. It uses
                // the same client, so the same Bearer and Autenticador headers are sent.
                HttpResponseMessage responses = await httpClient.PostAsync(url + "/v1/integracao/pedidos_confirmar", stringContent);

                // This runs after the POST has been sent, so it has no effect on that request.
                if (!httpClient.DefaultRequestHeaders.Contains("Content-Type"))
                    httpClient.DefaultRequestHeaders.Add("Content-Type", "application/json");

                // A failed POST is only logged with its reason phrase. The _dao.set writes above
                // are not undone.
                if (responses.IsSuccessStatusCode)
                {
                    Console.WriteLine("Conexão estabelecida com sucesso!");
                }
                else
                {
                    Console.WriteLine("Erro ao enviar pedidos: " + responses.ReasonPhrase);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("...", "..." + ex.Message);
            }
        }





        /// <summary>
        /// Handles a status-change event for one order. It updates the stored row from the event
        /// payload alone, without calling the API.
        /// </summary>
        public class EventoPedidoUpdaterTask
        {
            public async Task EventoTask(string str)
            {
                // As in the other EventoTask, this yields right away so the caller gets an
                // incomplete task before the database call runs.
                await Task.Delay(1);
                HttpClient httpClient = new HttpClient();

                // The payload must contain both "pedido_id" and "status" keys, or
                // KeyNotFoundException faults the task. A numeric JSON status, such as 3, is read
                // as the string "3".
                var oDados = JsonConvert.DeserializeObject<Dictionary<string, string>>(str);

                string pedidoid = oDados["pedido_id"];
                string status_id = oDados["status"];
                var pedido_status_id = status_id;

                var i = 0;
                while (i < 11)
                {
                    pedido_status_id = pedido_status_id + "0";
                    i++;
                }

                var stringValue = status_id;

                // Writes the raw status text into both status and status_description, since
                // stringValue is just status_id. For example, status "3" sets both columns to "3".
                // The match is on idpedido, so a row inserted under a different idpedido is not
                // touched.
                MySQL.Execute(@"update uai_rango_pedidos set status = @Status, status_description = @Status_word where idpedido = @Idpedido;",
                                                              MySQLConfig.Prm("@Status", status_id, DbType.String),
                                                              MySQLConfig.Prm("@Status_word", stringValue, DbType.String),
                                                              MySQLConfig.Prm("@Idpedido", pedidoid, DbType.String));
            }
        }

        /// <summary>
        /// Processa a resposta da API para obter informações sobre um pedido.
        /// </summary>
        /// <param name="pedido">Dados do pedido obtidos da resposta da API.</param>
        /// <param name="response">Resposta da API em formato de string.</param>
        private static void HandleApiResponse(dynamic pedido, string response)
        {
            // Any failure while reading the dynamic object or inserting, such as a missing status
            // or a value that cannot be converted, is caught below. It is reported through
            // Helpers.ErrorMessageFactory and never reaches PegarDadosPedidoTask.
            try
            {
                // Defaults keep the insert going when a section is absent: an order without
                // cliente gets empty text columns, and one without cupom gets zero amounts.
                string cliente_nome = "", cliente_cpf = "", cliente_email = "", cliente_telefone = "", end_rua = "", end_numero = "", end_complemento = "", end_bairro = "", end_referencia = "", end_cidade = "", end_cidade_id = "", end_cidade_uf = "", end_cidade_cep = "";
                string cupom_codigo = "", cupom_tipo = "";
                decimal cupom_valor = 0, cupom_desconto = 0;

                if (pedido.cupom != null)
                {
                    // Values are read with the JSON indexer on the dynamic tree and converted on
                    // assignment to string or decimal. A value that cannot be converted throws and
                    // ends in the catch.
                    cupom_codigo = pedido.cupom["codigo"];
                    cupom_tipo = pedido.cupom["tipo"];
                    cupom_valor = pedido.cupom["valor"];
                    cupom_desconto = pedido.cupom["desconto_valor"];
                }

                if (pedido.cliente != null)
                {
                    cliente_nome = pedido.cliente["nome"];
                    cliente_cpf = pedido.cliente["cpf"];
                    cliente_email = pedido.cliente["email"];
                    cliente_telefone = pedido.cliente["telefone"];
                }

                // The address is read only when both cliente and cliente.endereco exist. A client
                // without an address keeps empty address fields.
                if (pedido.cliente != null && pedido.cliente.endereco != null)
                {
                    end_rua = pedido.cliente.endereco["rua"];
                    end_numero = pedido.cliente.endereco["numero"];
                    end_complemento = pedido.cliente.endereco["complemento"];
                    end_cidade_id = pedido.cliente.endereco["cidade_id"];
                    end_cidade = pedido.cliente.endereco["cidade"];

                    if (pedido.cliente.endereco.bairro != null)
                    {
                        end_bairro = pedido.cliente.endereco.bairro["nome"];
                        end_referencia = pedido.cliente.endereco.bairro["ponto_referencia"];
                    }
                }

                if (pedido.cidade != null)
                {
                    end_cidade_uf = pedido.cidade.uf;
                    end_cidade_cep = pedido.cidade.cep;
                }

                // This header insert sends amounts as Decimal and status as Int32, while
                // EventoTask sends them as strings. It omits the latitude and longitude columns.
                // INSERT IGNORE turns a duplicate-key row into a silent no-op.
                MySQL.Execute(
                    @"INSERT IGNORE INTO uai_rango_pedidos(idpedido, cod_pedido, data, tipo_entrega, categoria_pagamento, forma_pagamento, valor_total, observacao, taxa_entrega, nome_taxa_entrega, status, status_description, cupom_codigo, cupom_tipo, cupom_valor, cupom_desconto, cliente_nome, cliente_cpf, cliente_email, cliente_telefone, endereco_rua, endereco_numero, endereco_comp) VALUES(@postid, @codpedido, @data, @tipoentrega, @categoriapagamento, @formapagamento, @valortotal, @observacao, @taxaentrega, @nometaxaentrega, @status, @statusdescription, @co_codigo, @co_tipo, @co_valor, @co_desconto, @cnome, @ccpf, @cemail, @ctelefone, @eruanome,@erua_numero, @erua_comp);",
                    MySQLConfig.Prm("@postid", pedido.ed_pedido, DbType.String),
                    MySQLConfig.Prm("@codpedido", pedido.cod_pedido, DbType.String),
                    MySQLConfig.Prm("@data", pedido.data, DbType.String),
                    MySQLConfig.Prm("@tipoentrega", pedido.tipo_entrega, DbType.String),
                    MySQLConfig.Prm("@categoriapagamento", pedido.categoria_pagamento, DbType.String),
                    MySQLConfig.Prm("@formapagamento", pedido.forma_pagamento, DbType.String),
                    MySQLConfig.Prm("@valortotal", pedido.valor_total, DbType.Decimal),
                    MySQLConfig.Prm("@observacao", pedido.observacao, DbType.String),
                    MySQLConfig.Prm("@taxaentrega", pedido.taxa_entrega, DbType.Decimal),
                    MySQLConfig.Prm("@nometaxaentrega", pedido.nome_taxa_entrega, DbType.String),
                    MySQLConfig.Prm("@status", Convert.ToInt32(pedido.status["id"]), DbType.Int32),
                    MySQLConfig.Prm("@statusdescription", pedido.status["status"], DbType.String),

                    MySQLConfig.Prm("@co_codigo", cupom_codigo, DbType.String),
                    MySQLConfig.Prm("@co_tipo", cupom_tipo, DbType.String),
                    MySQLConfig.Prm("@co_valor", cupom_valor, DbType.Decimal),
                    MySQLConfig.Prm("@co_desconto", cupom_desconto, DbType.Decimal),


                    MySQLConfig.Prm("@cnome", cliente_nome, DbType.String),
                    MySQLConfig.Prm("@ccpf", cliente_cpf, DbType.String),
                    MySQLConfig.Prm("@cemail", cliente_email, DbType.String),
                    MySQLConfig.Prm("@ctelefone", cliente_telefone, DbType.String),
                    MySQLConfig.Prm("@eruanome", end_rua, DbType.String),
                    MySQLConfig.Prm("@erua_numero", end_numero, DbType.String),
                    MySQLConfig.Prm("@erua_comp", end_complemento, DbType.String)
                );
            }
            catch (Exception ex)
            {
                // Reports the full raw response text under the label "Consultar pedido". The
                // exception itself is not passed on.
                Helpers.ErrorMessageFactory("Consultar pedido", response);
            }
        }
    }
}
