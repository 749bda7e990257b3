/*
 * Talks to a remote HTTP API to log in and to link or remove an establishment, and checks the
 * local database for a stored token. Each HTTP method builds its own HttpClient with JSON,
 * User-Agent and no-cache headers, forces TLS 1.2, and sends one request to a path under
 * Configuracoes.Configuracoes.link. Success bodies are deserialized with Json.NET. Failures are
 * logged via Logs.GravarLog and become an empty new model, so callers get no exceptions and must
 * judge success from the object's contents. The establishment calls send
 * Configuracoes.Configuracoes.token as a Bearer value.
 */
using EvvoVik.Configuracoes;
using EvvoVik.Modelos;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace EvvoVik.Modulos
{
    class Autenticacao
    {
        /// <summary>
        /// Posts the configured tokensys value as a form field named "token" to "/login" and
        /// returns the parsed Token, or new Token() after logging any failure.
        /// </summary>
        public static async Task<Token> PegarToken()
        {
            try
            {
                var keyValues = new List<KeyValuePair<string, string>>();
                keyValues.Add(new KeyValuePair<string, string>("token", Configuracoes.Configuracoes.tokensys));

                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    httpClient.DefaultRequestHeaders.Add("User-Agent", "VALRALINUaiRango");
                    httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    // ServicePointManager is process-wide, so this affects every later connection
                    // in the process, not only this client; it runs before PostAsync opens the
                    // connection.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    HttpResponseMessage response = await httpClient.PostAsync(Configuracoes.Configuracoes.link + "/login", new FormUrlEncodedContent(keyValues));
                    if(response.IsSuccessStatusCode)
                    {
                        return JsonConvert.DeserializeObject<Token>(await response.Content.ReadAsStringAsync());
                    }else
                    {
                        try
                        {
                            string interp = await response.Content.ReadAsStringAsync();
                            // A non-success body is expected to be JSON with success and message
                            // fields. Non-JSON text makes Json.NET throw, and an empty body yields
                            // null and a NullReferenceException; both go to the catch below.
                            Logs.GravarLog(string.Format("Pegar Token: {0} {1}", JsonConvert.DeserializeObject<Erro>(interp).success, JsonConvert.DeserializeObject<Erro>(interp).message), true);
                            return new Token();
                        }
                        catch
                        {
                            // The raw response description is rethrown here and then logged by the
                            // outer catch(Exception), which returns an empty Token, so it never
                            // reaches the caller.
                            throw new Exception(response.ToString());
                        }
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                Logs.GravarLog(ex.Message, true);
                return new Token();
            }
            catch (Exception ex)
            {
                // Also catches Json.NET errors from parsing a success body, as well as the rethrow
                // above.
                Logs.GravarLog(ex.Message, true);
                return new Token();
            }
        }

        /// <summary>
        /// Returns true whenever Banco.ConsultaSegura returns a non-null object for the newest
        /// uairangotoken row. The token columns and df, the minutes from now until expiraem, are
        /// not read here.
        /// </summary>
        public static bool VerificarSeTemTokenValido()
        {
            Logs.GravarLog("Verificando validade do token.", true);
            using (var tokens = Banco.ConsultaSegura(new List<Banco.ParameterSQL>(), "SELECT access_token, refresh_token, TIMESTAMPDIFF(MINUTE, now(), expiraem) as df FROM uairangotoken ORDER BY datacadastro DESC LIMIT 1"))
            {
                if (tokens != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Posts with no body to the vincular path, authenticated by the configured Bearer token,
        /// and returns the parsed Loja, or an empty Loja on failure.
        /// </summary>
        public static async Task<Loja> VincularLoja(string token)
        {
            try
            {
                var keyValues = new List<KeyValuePair<string, string>>();
                keyValues.Add(new KeyValuePair<string, string>("token", token));

                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token);
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    httpClient.DefaultRequestHeaders.Add("User-Agent", "VALRALINUaiRango");
                    httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // The token travels in the URL path: token "abc" gives link +
                    // "/auth/estabelecimento/vincular/abc".
                    HttpResponseMessage response = await httpClient.PostAsync(Configuracoes.Configuracoes.link + "/auth/estabelecimento/vincular/" + token, null);
                    if (response.IsSuccessStatusCode)
                    {
                        return JsonConvert.DeserializeObject<Loja>(await response.Content.ReadAsStringAsync());
                    }
                    else
                    {
                        try
                        {
                            string interp = await response.Content.ReadAsStringAsync();
                            // Error handling matches PegarToken. A parseable error body is logged
                            // and gives an empty Loja, and an unparseable one falls through to the
                            // rethrow and the outer catch.
                            Logs.GravarLog(string.Format("Refresh Token: {0} {1}", JsonConvert.DeserializeObject<Erro>(interp).success, JsonConvert.DeserializeObject<Erro>(interp).message), true);
                            return new Loja();
                        }
                        catch
                        {
                            throw new Exception(response.ToString());
                        }
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                Logs.GravarLog(ex.Message, true);
                return new Loja();
            }
            catch (Exception ex)
            {
                Logs.GravarLog(ex.Message, true);
                return new Loja();
            }
        }

        /// <summary>
        /// Sends a DELETE to "/auth/estabelecimento/remover/" plus id_estabelecimento, with the
        /// same headers and Bearer token as VincularLoja, and returns the Loja from the response
        /// body.
        /// </summary>
        public static async Task<Loja> RemoverLoja(string id_estabelecimento)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token);
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    httpClient.DefaultRequestHeaders.Add("User-Agent", "VALRALINUaiRango");
                    httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    HttpResponseMessage response = await httpClient.DeleteAsync(Configuracoes.Configuracoes.link + "/auth/estabelecimento/remover/" + id_estabelecimento);
                    if (response.IsSuccessStatusCode)
                    {
                        return JsonConvert.DeserializeObject<Loja>(await response.Content.ReadAsStringAsync());
                    }
                    else
                    {
                        try
                        {
                            string interp = await response.Content.ReadAsStringAsync();
                            Logs.GravarLog(string.Format("Refresh Token: {0} {1}", JsonConvert.DeserializeObject<Erro>(interp).success, JsonConvert.DeserializeObject<Erro>(interp).message), true);
                            return new Loja();
                        }
                        catch
                        {
                            throw new Exception(response.ToString());
                        }
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                Logs.GravarLog(ex.Message, true);
                return new Loja();
            }
            catch (Exception ex)
            {
                // Every failure path ends with a logged message and new Loja(), so the return
                // value alone does not tell a network error from a rejected request.
                Logs.GravarLog(ex.Message, true);
                return new Loja();
            }
        }
    }
}
