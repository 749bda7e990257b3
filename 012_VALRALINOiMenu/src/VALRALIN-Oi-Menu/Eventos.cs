/*
 * Wraps the remote API calls for events and table actions: listing events, acknowledging one,
 * closing a table and requesting its bill. Each method builds its own HttpClient, sends
 * Configuracoes.token as a Bearer header and targets Configuracoes.link plus a fixed path, so the
 * token must already be set. A successful response is deserialized into the return model. A failed
 * status or any exception is logged, and the caller receives a new empty model instead of an
 * exception, so callers test its success flag.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace MelreLix.Modulos
{
    internal class Eventos
    {
        /// <summary>
        /// GETs /api/v1/events and returns the parsed event list. On a non-success status it
        /// returns a new Eventos whose success keeps its default value.
        /// </summary>
        public static async Task<MelreLix.Modelos.Eventos> PegarEventos()
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token);   

                // Forces TLS 1.2 through the process-wide ServicePointManager setting before the
                // request is sent.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                HttpResponseMessage response = await httpClient.GetAsync(Configuracoes.Configuracoes.link + "/api/v1/events");

                if (response.IsSuccessStatusCode)
                {
                    string body = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<MelreLix.Modelos.Eventos>(body);
                }

                // The error body is parsed twice as Modelos.Erro, once to log success and once for
                // message. If it is not valid error JSON, the Exception thrown with the response
                // text is caught by the outer handler, logged and turned into an empty result.
                try
                {
                    var result = await response.Content.ReadAsStringAsync();
                    Configuracoes.Logs.GravarLog(string.Format("Evento não lido: {0} {1}"
                        ,JsonConvert.DeserializeObject<Modelos.Erro>(result).success
                        ,JsonConvert.DeserializeObject<Modelos.Erro>(result).message), true);
                    return new();
                }
                catch
                {
                    throw new Exception(response.ToString());
                }
            }
            catch (HttpRequestException e)
            {
                Configuracoes.Logs.GravarLog(e.Message, true);
                return new();
            }
            catch (Exception e)
            {
                Configuracoes.Logs.GravarLog(e.Message, true);
                return new();
            }
        }

        /// <summary>
        /// PUTs with no body to /api/v1/event/{id}/received to acknowledge an event. Error handling
        /// matches PegarEventos, so a failed acknowledgement only produces a log entry.
        /// </summary>
        public static async Task<MelreLix.Modelos.Eventos> EventoRecebido(string id)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token);
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                HttpResponseMessage response = await httpClient.PutAsync(Configuracoes.Configuracoes.link + "/api/v1/event/" + id + "/received", null);

                if (response.IsSuccessStatusCode)
                {
                    string body = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<MelreLix.Modelos.Eventos>(body);
                }

                try
                {
                    var result = await response.Content.ReadAsStringAsync();
                    Configuracoes.Logs.GravarLog(string.Format("Evento não lido: {0} {1}"
                        , JsonConvert.DeserializeObject<Modelos.Erro>(result).success
                        , JsonConvert.DeserializeObject<Modelos.Erro>(result).message), true);
                    return new();
                }
                catch
                {
                    throw new Exception(response.ToString());
                }
            }
            catch (HttpRequestException e)
            {
                Configuracoes.Logs.GravarLog(e.Message, true);
                return new();
            }
            catch (Exception e)
            {
                Configuracoes.Logs.GravarLog(e.Message, true);
                return new();
            }
        }

        /// <summary>
        /// PUTs to /api/v1/table/{mesa}/close, logging both the URL and the raw body. The body is
        /// deserialized once for the message log and again for the return value.
        /// Acoes.FechaConsumoMesa compares the returned message against a not-found text to decide
        /// whether to drop its queued row.
        /// </summary>
        public static async Task<MelreLix.Modelos.EventosLite> EncerraMesa(string mesa)
        {
            try
            {

                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token);
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                Configuracoes.Logs.GravarLog("Evento: " + Configuracoes.Configuracoes.link + "/api/v1/table/" + mesa + "/close", true);
                HttpResponseMessage response = await httpClient.PutAsync(Configuracoes.Configuracoes.link + "/api/v1/table/" + mesa + "/close", null);

                if (response.IsSuccessStatusCode)
                {
                    string body = await response.Content.ReadAsStringAsync();
                    Configuracoes.Logs.GravarLog("Evento Retorno: " + body, true);
                    Configuracoes.Logs.GravarLog("Evento Retorno: " + JsonConvert.DeserializeObject<Modelos.EventosLite>(body).message, true);
                    return JsonConvert.DeserializeObject<Modelos.EventosLite>(body);
                }

                try
                {
                    string result = await response.Content.ReadAsStringAsync();
                    Configuracoes.Logs.GravarLog(string.Format("Evento não lido: {0} {1}"
                        ,JsonConvert.DeserializeObject<Modelos.Erro>(result).success
                        ,JsonConvert.DeserializeObject<Modelos.Erro>(result).message), true);
                    return new();
                }
                catch
                {
                    throw new Exception(response.ToString());
                }
            }
            catch (HttpRequestException e)
            {
                Configuracoes.Logs.GravarLog(e.Message, true);
                return new();
            }
            catch (Exception e)
            {
                Configuracoes.Logs.GravarLog(e.Message, true);
                return new();
            }
        }

        /// <summary>
        /// PUTs to /api/v1/table/{mesa}/requestbill and returns the parsed EventosLite. Unlike
        /// EncerraMesa, on success it logs only the raw body.
        /// </summary>
        public static async Task<MelreLix.Modelos.EventosLite> FechaConsumoMesa(string mesa)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token);
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                Configuracoes.Logs.GravarLog("Evento: " + Configuracoes.Configuracoes.link + "/api/v1/table/" + mesa + "/requestbill", true);
                HttpResponseMessage response = await httpClient.PutAsync(Configuracoes.Configuracoes.link + "/api/v1/table/" + mesa + "/requestbill", null);

                if (response.IsSuccessStatusCode)
                {
                    string body = await response.Content.ReadAsStringAsync();
                    Configuracoes.Logs.GravarLog("Evento Retorno: " + body, true);
                    return JsonConvert.DeserializeObject<Modelos.EventosLite>(body);
                }

                try
                {
                    var result = await response.Content.ReadAsStringAsync();
                    Configuracoes.Logs.GravarLog(string.Format("Evento não lido: {0} {1}"
                        , JsonConvert.DeserializeObject<Modelos.Erro>(result).success
                        , JsonConvert.DeserializeObject<Modelos.Erro>(result).message), true);
                    return new();
                }
                catch
                {
                    throw new Exception(response.ToString());
                }
            }
            catch (HttpRequestException e)
            {
                Configuracoes.Logs.GravarLog(e.Message, true);
                return new();
            }
            catch (Exception e)
            {
                Configuracoes.Logs.GravarLog(e.Message, true);
                return new();
            }
        }


    }



}
