/*
 * Calls a remote order service over HTTP and turns its JSON replies into order models, database
 * parameters or status objects. Each method builds its own client with a bearer token, a JSON
 * accept header, a fixed user agent and no-cache. The token, base link, establishment id and
 * status filter come from shared static configuration, which must be filled before any call.
 * Failures are logged and turned into empty results rather than thrown, so callers only ever get
 * an empty list or a blank status. Finishing and cancelling share one helper that parses the reply
 * body even when the status code signals failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

namespace EvvoVik.Modulos
{
    internal partial class Pedidos
    {
        /// <summary>
        /// Returns at most the first 50 orders for the configured establishment. On any failure it
        /// returns an empty list, so a caller cannot tell "no orders" from an error except through
        /// the log.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<Modelos.Pedido>> PegarPedidosNaoLidos()
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token);
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                httpClient.DefaultRequestHeaders.Add("User-Agent", "VALRALINUaiRango");
                httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = true };

                // Replaces the process-wide security protocol setting with TLS 1.2 alone, before
                // the request is made.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // The status filter is appended verbatim after "limit=50", so any extra query
                // parameter in it needs its own leading "&". For establishment 12 the URL is link
                // + "/auth/pedidos/12?skip=0&limit=50" followed by the filter.
                HttpResponseMessage response = await httpClient.GetAsync(Configuracoes.Configuracoes.link + "/auth/pedidos/" + Configuracoes.Configuracoes.id_estabelecimento + "?skip=0&limit=50" + Configuracoes.Configuracoes.statusPuxaPedidos);

                if (response.IsSuccessStatusCode)
                {
                    // A body of JSON "null" deserializes to null, and that null is returned as is.
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Modelos.Pedido>>(await response.Content.ReadAsStringAsync());
                }
                else
                {
                    try
                    {
                        string json = await response.Content.ReadAsStringAsync();
                        // The error body is parsed into Erro for its success and message fields.
                        // If the body is not JSON, or is "null", this throws and falls into the
                        // catch below.
                        EvvoVik.Configuracoes.Logs.GravarLog($"Pedidos não lidos: {Newtonsoft.Json.JsonConvert.DeserializeObject<Modelos.Erro>(json).success} {Newtonsoft.Json.JsonConvert.DeserializeObject<Modelos.Erro>(json).message}", true);
                        return new List<Modelos.Pedido>();
                    }
                    catch
                    {
                        // This exception is caught by the outer catch (Exception), so the
                        // response's status line and headers end up in the log and an empty list
                        // is still returned.
                        throw new Exception(response.ToString());
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                // Network, DNS or TLS failures land here and get the same treatment as any other
                // exception.
                Configuracoes.Logs.GravarLog(ex.Message, true);
                return new List<Modelos.Pedido>();
            }
            catch (Exception ex2)
            {
                Configuracoes.Logs.GravarLog(ex2.Message, true);
                return new List<Modelos.Pedido>();
            }
        }


        /// <summary>
        /// Fetches one order by code, stores its full JSON and derived fields in the local table,
        /// and returns the parameters it wrote. It returns an empty list when the request, parsing
        /// or update fails.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<Configuracoes.Banco.ParameterSQL>> PegarPedidoCompleto(string id)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token);
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                httpClient.DefaultRequestHeaders.Add("User-Agent", "VALRALINUaiRangoFome");
                httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = true };

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                HttpResponseMessage response = await httpClient.GetAsync(Configuracoes.Configuracoes.link + "/auth/pedido/" + id);

                if (response.IsSuccessStatusCode)
                {
                    string jsonStr = await response.Content.ReadAsStringAsync();
                    // Parsed as dynamic, so a missing "status", "usuario" or "id_estabelecimento"
                    // throws at runtime. That goes to the outer catch, which means no database
                    // update and an empty list.
                    dynamic json = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(jsonStr);
                    string status = "pendente";
                    // Maps the remote status id: "2" becomes "cancelado", "1" becomes
                    // "confirmado", and any other value (such as "0" or "3") stays "pendente".
                    if(json.status.id.ToString() == "2")
                    {
                        status = "cancelado";
                    }
                    else if(json.status.id.ToString() == "1")
                    {
                        status = "confirmado";
                    }

                    // The order of these parameters must match the positional "?" placeholders in
                    // the UPDATE below: status, completo, id_estabelecimento, user_name,
                    // cod_pedido.
                    List<Configuracoes.Banco.ParameterSQL> lst = new List<Configuracoes.Banco.ParameterSQL>();

                    lst.Add(new Configuracoes.Banco.ParameterSQL("status", status, DbType.String));
                    lst.Add(new Configuracoes.Banco.ParameterSQL("completo", jsonStr, DbType.String));
                    lst.Add(new Configuracoes.Banco.ParameterSQL("id_estabelecimento", Convert.ToInt32(json.id_estabelecimento), DbType.Int32));
                    // Combines the user's id and name. For example, id 7 and name "X" give "(7)
                    // X".
                    lst.Add(new Configuracoes.Banco.ParameterSQL("user_name", $"({json.usuario.id}) {json.usuario.nome}", DbType.String));
                    lst.Add(new Configuracoes.Banco.ParameterSQL("cod_pedido", id, DbType.String));

                    // datacadastro is set by the database's NOW(), not by a parameter. The update
                    // runs before the return, so the returned list holds exactly the values sent
                    // to it.
                    Configuracoes.Banco.InserirSeguro(lst, "UPDATE uairangopedidos SET status=?, completo=?, id_estabelecimento=?, datacadastro=NOW(), user_name=? where cod_pedido=?", null);

                    return lst;
                }
                // Reached only when the status code is not a success.
                try
                {
                    string jsonStr = await response.Content.ReadAsStringAsync();
                    EvvoVik.Configuracoes.Logs.GravarLog($"Pedido completo: {Newtonsoft.Json.JsonConvert.DeserializeObject<Modelos.Erro>(jsonStr).success} {Newtonsoft.Json.JsonConvert.DeserializeObject<Modelos.Erro>(jsonStr).message}", true);
                    return new List<Configuracoes.Banco.ParameterSQL>();
                }
                catch
                {
                    throw new Exception(response.ToString());

                }
            }
            catch (HttpRequestException ex)
            {
                Configuracoes.Logs.GravarLog(ex.Message, true);
                return new List<Configuracoes.Banco.ParameterSQL>();
            }
            catch (Exception ex)
            {
                Configuracoes.Logs.GravarLog(ex.Message, true);
                return new List<Configuracoes.Banco.ParameterSQL>();
            }
        }

        /// <summary>
        /// Asks the service to confirm an order. On success it returns the parsed Status. On
        /// failure it logs the error, shows it to the user in a message box, and returns a blank
        /// Status.
        /// </summary>
        public static async System.Threading.Tasks.Task<Modelos.Status> ConfirmarPedido(string cod_pedido)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                List<KeyValuePair<string, string>> postData = new List<KeyValuePair<string, string>>();
                postData.Add(new KeyValuePair<string, string>("cod_pedido", cod_pedido));

                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token);
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                httpClient.DefaultRequestHeaders.Add("User-Agent", "VALRALINUaiRango");
                httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = true };

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // Sends no body, so the order code travels only in the path.
                HttpResponseMessage response = await httpClient.PostAsync(Configuracoes.Configuracoes.link + "/auth/pedido/confirma/" + cod_pedido, null);

                if (response.IsSuccessStatusCode)
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<Modelos.Status>(await response.Content.ReadAsStringAsync());
                }
                try
                {
                    string jsonStr = await response.Content.ReadAsStringAsync();
                    EvvoVik.Configuracoes.Logs.GravarLog($"Confirmar Pedido: {Newtonsoft.Json.JsonConvert.DeserializeObject<Modelos.Erro>(jsonStr).success} {Newtonsoft.Json.JsonConvert.DeserializeObject<Modelos.Erro>(jsonStr).message}", true);
                    // Unlike the other methods, a refused confirmation also interrupts the user
                    // with an error box naming the order code.
                    EvvoVik.Configuracoes.Logs.LogMessageBox("Erro ao confirmar pedido " + cod_pedido + ":\n" + Newtonsoft.Json.JsonConvert.DeserializeObject<Modelos.Erro>(jsonStr).message, MessageBoxIcon.Error);

                    // A new Status with default field values is the failure signal the caller
                    // receives.
                    return new Modelos.Status();
                }
                catch
                {
                    throw new Exception(response.ToString());
                }
            }
            catch (HttpRequestException ex)
            {
                Configuracoes.Logs.GravarLog(ex.Message, true);
                return new Modelos.Status();
            }
            catch (Exception ex)
            {
                Configuracoes.Logs.GravarLog(ex.Message, true);
                return new Modelos.Status();
            }
        }

        /// <summary>
        /// Marks the order as ready by posting to its route with no body.
        /// </summary>
        public static System.Threading.Tasks.Task<Modelos.Status> ConcluirPedido(string cod_pedido)
        {
            return MudarStatusNoUaiRango("Concluir Pedido", "/auth/pedido/pronto/" + cod_pedido, null);
        }

        public static System.Threading.Tasks.Task<Modelos.Status> CancelarPedido(string cod_pedido, string justificativa)
        {
            // The justification is sent as a form-encoded "motivo" field.
            return MudarStatusNoUaiRango("Cancelar Pedido", "/auth/pedido/cancela/" + cod_pedido, new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("motivo", justificativa) }));
        }

        //Envia a mudança de status do pedido e devolve a resposta do UaiRango (success e message)
        private static async System.Threading.Tasks.Task<Modelos.Status> MudarStatusNoUaiRango(string acao, string rota, HttpContent conteudo)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token);
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                httpClient.DefaultRequestHeaders.Add("User-Agent", "VALRALINUaiRango");
                httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = true };

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                HttpResponseMessage response = await httpClient.PostAsync(Configuracoes.Configuracoes.link + rota, conteudo);
                // The body is read before the status check so the same text can be logged on
                // failure and parsed in every case.
                string jsonStr = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    EvvoVik.Configuracoes.Logs.GravarLog($"{acao}: {jsonStr}", true);
                }
                // This runs for failed replies too, so a refusal carrying success/message JSON
                // reaches the caller intact. A body that is not JSON throws into the catch below.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<Modelos.Status>(jsonStr);
            }
            catch (Exception ex)
            {
                Configuracoes.Logs.GravarLog(ex.Message, true);
                // Unlike the other methods, the blank Status here carries the exception message,
                // so callers can show why the call failed.
                return new Modelos.Status() { message = ex.Message };
            }
        }
    }
}
