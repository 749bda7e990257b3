/*
 * Wraps a remote store API: one GET reads store data and three POSTs switch a store to open,
 * closed or stand-by. Each method builds its own HttpClient with a bearer token taken from
 * Configuracoes.Configuracoes.token by an integer index, and a URL built from
 * Configuracoes.Configuracoes.link, then sends one request. A 2xx body is deserialized into the
 * return type. Any other outcome is written through Logs.GravarLog and answered with a
 * default-constructed object, so callers see failures as an empty result rather than an exception.
 */
using EvviRel.Configuracoes;
using EvviRel.Modelos;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace EvviRel.Modulos
{
    /// <summary>
    /// Stateless; the methods share only the configuration fields and the process-wide TLS setting.
    /// </summary>
    class Lojas
    {
        /// <summary>
        /// The parameter is used only as the index into the token collection; the GET carries no
        /// store identifier beyond that token.
        /// </summary>
        public static async Task<Loja> PegarLojas(int loja)
        {
            try
            {
                // A fresh client per call means the Add calls below start from empty default
                // headers and cannot duplicate a value.
                var request = new HttpClient();
                // An index with no token entry throws here, inside the try, so it ends up logged
                // and returned as an empty Loja.
                request.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token[loja]);
                request.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                request.DefaultRequestHeaders.Add("Aiq-User-Agent", "pdvapp (suporte@pdvapp.example)");
                request.DefaultRequestHeaders.Add("User-Agent", "VALRALINAiqFome");
                request.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue
                {
                    NoCache = true
                };
                // This assigns rather than adds, so it replaces any protocol set chosen elsewhere
                // in the process for all later connections, not just this request.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                HttpResponseMessage httpResponse = await request.GetAsync(Configuracoes.Configuracoes.link + "/store");
                // IsSuccessStatusCode is true only for status codes 200 through 299.
                switch (httpResponse.IsSuccessStatusCode)
                {
                    case true:
                        // An empty body deserializes to null, so a success can still yield null
                        // instead of an empty Loja.
                        return JsonConvert.DeserializeObject<Loja>(await httpResponse.Content.ReadAsStringAsync());
                    default:
                        try
                        {
                            string retorno = await httpResponse.Content.ReadAsStringAsync();
                            // The error body is parsed twice as Erro. If it is not JSON of that
                            // shape, or its data member is missing, the resulting exception falls
                            // to the inner catch.
                            Logs.GravarLog("Pegar Lojas: " + JsonConvert.DeserializeObject<Erro>(retorno).success + " " + JsonConvert.DeserializeObject<Erro>(retorno).data.message, true);
                            return new Loja();
                        }
                        catch
                        {
                            // The new exception carries the response's status, reason phrase and
                            // headers as text. The outer general catch logs that text and returns
                            // an empty Loja. For example, a 500 reply with an HTML body fails the
                            // Erro parse, is rethrown here, then logged.
                            throw new Exception(httpResponse.ToString());
                        }
                }
            }
            catch (HttpRequestException err)
            {
                // Covers connection-level failures such as an unreachable host, before any status
                // code exists.
                Logs.GravarLog(err.Message, true);
                return new Loja();

            }
            catch (Exception error)
            {
                // Catches everything else, including the exception rethrown above and a timed-out
                // request, which surfaces as a cancellation exception.
                Logs.GravarLog(error.Message, true);
                return new Loja();
            }
        }
        /// <summary>
        /// Here the store id and the token index are separate arguments. The store id goes in the
        /// form body and idconfig selects the bearer token, so the caller is responsible for
        /// pairing them.
        /// </summary>
        public static async Task<MudarStatusDaLoja> AbrirLoja(string loja, int idconfig)
        {
            try
            {
                // Sent as an application/x-www-form-urlencoded body with the single field
                // store_id.
                var keyValues = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("store_id", loja),
                };
                var request = new HttpClient();
                request.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token[idconfig]);
                request.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                request.DefaultRequestHeaders.Add("Aiq-User-Agent", "pdvapp (suporte@pdvapp.example)");
                request.DefaultRequestHeaders.Add("User-Agent", "VALRALINAiqFome");
                request.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue
                {
                    NoCache = true
                };
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                // The only differences from FecharLoja and StandyByLoja are this path and the log
                // prefix; headers, TLS setting and error handling match.
                HttpResponseMessage httpResponse = await request.PostAsync(Configuracoes.Configuracoes.link + "/store/open", new FormUrlEncodedContent(keyValues));
                switch (httpResponse.IsSuccessStatusCode)
                {
                    case true:
                        return JsonConvert.DeserializeObject<MudarStatusDaLoja>(await httpResponse.Content.ReadAsStringAsync());
                    default:
                        try
                        {
                            string retorno = await httpResponse.Content.ReadAsStringAsync();
                            Logs.GravarLog("Abrir Loja: " + JsonConvert.DeserializeObject<Erro>(retorno).success + " " + JsonConvert.DeserializeObject<Erro>(retorno).data.message, true);
                            // A default MudarStatusDaLoja is the failure signal; callers cannot
                            // tell a rejected request from a network error by the return value.
                            return new MudarStatusDaLoja();
                        }
                        catch
                        {
                            // Reached when the error body cannot be read as Erro; the outer catch
                            // turns this into a logged message and an empty result.
                            throw new Exception(httpResponse.ToString());
                        }
                }
            }
            catch (HttpRequestException err)
            {
                Logs.GravarLog(err.Message, true);
                return new MudarStatusDaLoja();

            }
            catch (Exception error)
            {
                Logs.GravarLog(error.Message, true);
                return new MudarStatusDaLoja();
            }
        }
        /// <summary>
        /// Same flow as AbrirLoja, posting the store id to the close endpoint.
        /// </summary>
        public static async Task<MudarStatusDaLoja> FecharLoja(string loja, int idconfig)
        {
            try
            {
                var keyValues = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("store_id", loja),
                };
                var request = new HttpClient();
                request.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token[idconfig]);
                request.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                request.DefaultRequestHeaders.Add("Aiq-User-Agent", "pdvapp (suporte@pdvapp.example)");
                request.DefaultRequestHeaders.Add("User-Agent", "VALRALINAiqFome");
                request.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue
                {
                    NoCache = true
                };
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                // The FormUrlEncodedContent is built from the same single store_id pair.
                HttpResponseMessage httpResponse = await request.PostAsync(Configuracoes.Configuracoes.link + "/store/close", new FormUrlEncodedContent(keyValues));
                switch (httpResponse.IsSuccessStatusCode)
                {
                    case true:
                        return JsonConvert.DeserializeObject<MudarStatusDaLoja>(await httpResponse.Content.ReadAsStringAsync());
                    default:
                        try
                        {
                            string retorno = await httpResponse.Content.ReadAsStringAsync();
                            // Log lines are prefixed per operation so entries from the three
                            // status changes can be told apart.
                            Logs.GravarLog("Fechar Loja: " + JsonConvert.DeserializeObject<Erro>(retorno).success + " " + JsonConvert.DeserializeObject<Erro>(retorno).data.message, true);
                            return new MudarStatusDaLoja();
                        }
                        catch
                        {
                            throw new Exception(httpResponse.ToString());
                        }
                }
            }
            catch (HttpRequestException err)
            {
                Logs.GravarLog(err.Message, true);
                return new MudarStatusDaLoja();

            }
            catch (Exception error)
            {
                Logs.GravarLog(error.Message, true);
                return new MudarStatusDaLoja();
            }
        }
        /// <summary>
        /// Same flow as AbrirLoja, posting the store id to the stand-by endpoint.
        /// </summary>
        public static async Task<MudarStatusDaLoja> StandyByLoja(string loja, int idconfig)
        {
            try
            {
                var keyValues = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("store_id", loja),
                };
                var request = new HttpClient();
                request.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token[idconfig]);
                request.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                request.DefaultRequestHeaders.Add("Aiq-User-Agent", "pdvapp (suporte@pdvapp.example)");
                request.DefaultRequestHeaders.Add("User-Agent", "VALRALINAiqFome");
                request.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue
                {
                    NoCache = true
                };
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                // The path segment is hyphenated, unlike the method name.
                HttpResponseMessage httpResponse = await request.PostAsync(Configuracoes.Configuracoes.link + "/store/stand-by", new FormUrlEncodedContent(keyValues));
                switch (httpResponse.IsSuccessStatusCode)
                {
                    case true:
                        return JsonConvert.DeserializeObject<MudarStatusDaLoja>(await httpResponse.Content.ReadAsStringAsync());
                    default:
                        try
                        {
                            string retorno = await httpResponse.Content.ReadAsStringAsync();
                            Logs.GravarLog("Stand By Loja: " + JsonConvert.DeserializeObject<Erro>(retorno).success + " " + JsonConvert.DeserializeObject<Erro>(retorno).data.message, true);
                            return new MudarStatusDaLoja();
                        }
                        catch
                        {
                            throw new Exception(httpResponse.ToString());
                        }
                }
            }
            catch (HttpRequestException err)
            {
                Logs.GravarLog(err.Message, true);
                return new MudarStatusDaLoja();

            }
            catch (Exception error)
            {
                // Every failure path in this method returns an empty MudarStatusDaLoja after
                // logging, so the awaiting caller never receives an exception from it.
                Logs.GravarLog(error.Message, true);
                return new MudarStatusDaLoja();
            }
        }
    }
}
