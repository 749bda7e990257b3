/*
 * Sends an order ID to a remote orders API for one store, either marking the order as read or as
 * ready. Each call builds its own HttpClient, authenticates with the bearer token stored at the
 * store's index in Configuracoes.Configuracoes.token, posts the ID as the form field order_id and
 * turns a successful JSON body into Status. Errors during the request or while reading the reply
 * are logged through Logs.GravarLog and answered with an empty Status instead of being thrown.
 */
using EvviRel.Configuracoes;
using EvviRel.Modelos;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using static EvviRel.Modelos.Pedidos;
using MySqlConnector;
using System.Net;

namespace EvviRel.Modulos
{
    partial class Pedidos
    {
        /// <summary>
        /// With loja left at 0 the first token is used, so ConfirmarPedido("123") authenticates as
        /// store 0; an index outside token fails inside the try and ends in the general catch,
        /// giving the caller an empty Status.
        /// </summary>
        public async static Task<Status> ConfirmarPedido(string id, int loja = 0)
        {
            try
            {
                HttpClient cliente = new HttpClient();


                List<KeyValuePair<string, string>> postData = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("order_id", id)
            };

                // Set headers
                cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token[loja]);
                cliente.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                cliente.DefaultRequestHeaders.Add("Aiq-User-Agent", "pdvcomanda (suporte@pdvcomanda.example)");
                cliente.DefaultRequestHeaders.Add("User-Agent", "VALRALINAiqFome");
                cliente.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                // This setting is process-wide, so from here on it applies to every connection
                // made through ServicePointManager, not only this client.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // Make the POST request to the mark-as-read endpoint
                HttpResponseMessage resposta = await cliente.PostAsync(Configuracoes.Configuracoes.link + "/orders/mark-as-read", new FormUrlEncodedContent(postData));


                // Check if the request was successful (status code 200 OK)
                if (resposta.IsSuccessStatusCode)
                {
                    // Read JSON response and deserialize into Status class
                    string jsonResultado = await resposta.Content.ReadAsStringAsync();
                    // Newtonsoft returns null for an empty body, so a successful call can hand the
                    // caller null rather than a Status object.
                    Status retorno = JsonConvert.DeserializeObject<Status>(jsonResultado);

                    return retorno;

                }
                else
                {
                        // Handle error response (log error message)
                    try
                    {

                        string jsonErro = await resposta.Content.ReadAsStringAsync();
                        // The error body is parsed twice; if it is not JSON of the Erro shape, or
                        // data is missing, the exception drops to the catch below.
                        Logs.GravarLog("Confirmar Pedido: " + JsonConvert.DeserializeObject<Erro>(jsonErro).success + " " + JsonConvert.DeserializeObject<Erro>(jsonErro).data.message, true);

                        return new Status();
                    }
                    catch 
                    {
                        // The new exception carries the response's description (status and
                        // headers) and is caught by the outer catch (Exception), which logs that
                        // text and returns an empty Status.
                        throw new Exception(resposta.ToString());
                    }


                }
            }
            catch (HttpRequestException e)
            {
                // Network and connection failures of PostAsync arrive here rather than as an
                // unsuccessful status code.
                Logs.GravarLog(e.Message, true);

                return new Status();
            }
            catch (Exception erro)
            {
                Logs.GravarLog(erro.Message, true);

                return new Status();
            }


        }

        /// <summary>
        /// Follows the same steps as ConfirmarPedido but posts to mark-as-ready, and loja has no
        /// default, so the caller must always name the store.
        /// </summary>
        public async static Task<Status> ConcluirPedido(string id, int loja)
        {
            try
            {

                HttpClient client = new HttpClient();


                List<KeyValuePair<string, string>> postData = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("order_id", id)
            };

                // Set headers
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token[loja]);
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.Add("Aiq-User-Agent", "pdvcomanda (suporte@pdvcomanda.example)");
                client.DefaultRequestHeaders.Add("User-Agent", "VALRALINAiqFome");
                client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // Make the POST request to the mark-as-ready endpoint
                HttpResponseMessage resposta = await client.PostAsync(Configuracoes.Configuracoes.link + "/orders/mark-as-ready", new FormUrlEncodedContent(postData));


                // Check if the request was successful (status code 200 OK)
                if (resposta.IsSuccessStatusCode)
                {
                    // Read JSON response and deserialize into Status class
                    string jsonResultado = await resposta.Content.ReadAsStringAsync();
                    Status retorno = JsonConvert.DeserializeObject<Status>(jsonResultado);

                    return retorno;

                }
                else
                {
                    try 
                    { 
                       

                        string jsonErro = await resposta.Content.ReadAsStringAsync();
                        // As in ConfirmarPedido, a body that does not parse as Erro makes this
                        // line throw and sends control to the catch below.
                        Logs.GravarLog("Concluir Pedido: " + JsonConvert.DeserializeObject<Erro>(jsonErro).success + " " + JsonConvert.DeserializeObject<Erro>(jsonErro).data.message, true);

                        return new Status();
                    }
                    catch
                    {
                        // Caught by the outer catch (Exception), so the response description is
                        // logged and an empty Status is returned.
                        throw new Exception(resposta.ToString());
                    }

                }
            }
            catch (HttpRequestException e)
            {
                Logs.GravarLog(e.Message, true);

                return new Status();
            }
            catch (Exception erro)
            {
                Logs.GravarLog(erro.Message, true);

                return new Status();
            }


        }
    }
}
