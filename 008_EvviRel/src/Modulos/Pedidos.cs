/*
 * Fetches one order by id from a remote JSON API using the store's bearer token and derives a
 * status from its flags. It then writes the status, the raw JSON and the store id into the
 * aiqpedidos row for that order id, and returns the same parameter list it used for the update.
 * Any failure is logged and yields an empty list instead, so an empty result means nothing was
 * written.
 */
using EvviRel.Configuracoes;
using static EvviRel.Configuracoes.Banco;
using EvviRel.Modelos;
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
    internal partial class Pedidos
    {
        public async static Task<List<ParameterSQL>> PegarPedidoCompleto(string id, int loja)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                // loja selects the bearer token; a missing entry throws and ends in the general
                // catch, giving an empty list.
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token[loja]);
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                httpClient.DefaultRequestHeaders.Add("Aiq-User-Agent", "pedidosintegrador (contato@pedidosintegrador.example)");
                httpClient.DefaultRequestHeaders.Add("User-Agent", "VALRALINAiqFome");
                httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = true };
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpResponseMessage response = await httpClient.GetAsync(Configuracoes.Configuracoes.link + "/orders/" + id);
                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync();
                    var pedido = JsonConvert.DeserializeObject<dynamic>(content);
                    // Flags are checked in priority order, so a cancelled order stays "cancelado"
                    // even if it is also ready; for example, is_cancelled false and is_ready true
                    // gives "pronto". JSON booleans print as "True" through ToString.
                    string status = "pendente";
                    if (pedido.data.is_cancelled.ToString() == "True") status = "cancelado";
                    else if (pedido.data.is_ready.ToString() == "True") status = "pronto";
                    else if (pedido.data.is_read.ToString() == "True") status = "lido";
                    // Parameters are added in the order of the ? placeholders in the UPDATE
                    // because binding is positional; reordering them would write values into the
                    // wrong columns.
                    var parametros = new List<ParameterSQL>();
                    parametros.Add        (new ParameterSQL("status", status, DbType.String));
                    parametros.Add(new ParameterSQL("completo", content, DbType.String));
                    parametros.Add(new ParameterSQL("store_id", Convert.ToInt32(pedido.data.store.id), DbType.Int32));
                    parametros.Add(new ParameterSQL("order_id", id, DbType.String));
                    EvviRel.Configuracoes.Banco.InserirSeguro(parametros, "UPDATE aiqpedidos SET status=?, completo=?, store_id=?, datacadastro=NOW() where order_id=?");
                    return parametros;
                }
                else
                {
                    try
                    {
                        // The error body is expected to match Erro; if it doesn't parse, the
                        // exception thrown below is caught by the outer handler, which logs it and
                        // returns an empty list.
                        var contentErro = await response.Content.ReadAsStringAsync();
                        var erro = JsonConvert.DeserializeObject<Erro>(contentErro);
                        Configuracoes.Logs.GravarLog("Pedido completo: " + erro.success + " " + erro.data.message, true);
                        return new List<ParameterSQL>();
                    }
                    catch
                    {
                        throw new Exception(response.ToString());
                    }
                }
            }
            catch (HttpRequestException e)
            {
                Logs.GravarLog(e.Message, true);
                return new List<ParameterSQL>();
            }
            catch (Exception e)
            {
                Logs.GravarLog(e.Message, true);
                return new List<ParameterSQL>();
            }
        }
    }
}
