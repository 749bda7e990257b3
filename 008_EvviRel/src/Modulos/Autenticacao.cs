/*
 * Obtains and renews API access tokens for each numbered config and stores them both in the shared
 * Configuracoes arrays and in the aiqtoken table. VerificarSeTemTokenValido reads the newest token
 * per config from the database and loads the access and refresh tokens into memory. When a token
 * has no whole minute left, it calls ExecutarRefresh. ExecutarRefresh first tries RefreshToken,
 * then falls back to PegarToken with the stored username and password, and saves whichever result
 * arrives. Request and response failures inside the two HTTP methods are logged and turned into an
 * empty Token, so callers detect failure by a null data field.
 */
using EvviRel.Configuracoes;
using EvviRel.Modelos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace EvviRel.Modulos
{
    class Autenticacao
    {
        /// <summary>
        /// Requests a token with a form-encoded username/password post and the client id secret as
        /// a Basic header. It returns an empty Token when the user is null or empty, when the
        /// password is empty, or when the request fails.
        /// </summary>
        public static async Task<Token> PegarToken(int loja)
        {
            // These three logs record only whether the credentials are present, never their
            // values.
            Logs.GravarLog(string.Format("Pegar Token USUARIO<>NULLL: {0}", Configuracoes.Configuracoes.usuario[loja] != null), true);
            Logs.GravarLog(string.Format("Pegar Token USUARIO<>'': {0}", Configuracoes.Configuracoes.usuario[loja] != ""), true);
            Logs.GravarLog(string.Format("Pegar Token SENHA<>'': {0}", Configuracoes.Configuracoes.senha[loja] != ""), true);
            if (Configuracoes.Configuracoes.usuario[loja] != null &&
                Configuracoes.Configuracoes.usuario[loja] != "" &&
                Configuracoes.Configuracoes.senha[loja] != "")
            {
                Logs.GravarLog("Pegar Token USER: " + Configuracoes.Configuracoes.usuario[loja], true);
                Logs.GravarLog("Pegar Token SENHA: ********", true);
                try
                {
                    var context = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("username", Configuracoes.Configuracoes.usuario[loja]), //Usuario ou CPF
                        new KeyValuePair<string, string>("password", Configuracoes.Configuracoes.senha[loja]) //Senha
                    };

                    var httpClient = new HttpClient();

                    // A null client secret becomes an empty string, so the Basic header is then
                    // the base64 of zero bytes.
                    var autorizacao = System.Text.Encoding.ASCII.GetBytes(Configuracoes.Configuracoes.clienteIdSecret ?? "");
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(autorizacao));
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    httpClient.DefaultRequestHeaders.Add("Aiq-User-Agent", "elmevex (suporte@elmevex.example)");
                    httpClient.DefaultRequestHeaders.Add("User-Agent", "VALRALINAiqFome");
                    httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };

                    // This ServicePointManager setting applies to the whole process, not just this
                    // client, and must be in place before PostAsync.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    var resposta = await httpClient.PostAsync(Configuracoes.Configuracoes.link + "/auth/token", new FormUrlEncodedContent(context));
                    if (resposta.IsSuccessStatusCode)
                    {
                        // On success the body is deserialized directly into Token. If the body
                        // maps no data, the caller sees a null data field and treats the result as
                        // a failure.
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<Token>(await resposta.Content.ReadAsStringAsync());

                    }
                    else
                    {
                        // Error bodies are expected to parse as Erro with success and
                        // data.message. If parsing or reading data fails, the thrown exception is
                        // caught by the outer catch (Exception) below, which logs it and returns
                        // an empty Token.
                        try
                        {
                            string erro = await resposta.Content.ReadAsStringAsync();
                            Logs.GravarLog("Pegar Token: " + Newtonsoft.Json.JsonConvert.DeserializeObject<Erro>(erro).success + " " + Newtonsoft.Json.JsonConvert.DeserializeObject<Erro>(erro).data.message, true);
                            return new Token();
                        }
                        catch
                        {
                            throw new Exception(resposta.ToString());
                        }
                    }
                }
                catch (HttpRequestException e)
                {
                    EvviRel.Configuracoes.Logs.GravarLog(e.Message, true);
                    return new Token();
                }
                catch (Exception e)
                {
                    EvviRel.Configuracoes.Logs.GravarLog(e.Message, true);
                    return new Token();
                }
            }
            else
            {
                return new Token();
            }
        }

        /// <summary>
        /// Renews the token for one config by posting an empty body, with the refresh token sent in
        /// a RefreshToken header rather than in the form. Its error handling matches PegarToken, so
        /// any failure yields an empty Token.
        /// </summary>
        public static async Task<Token> RefreshToken(int loja)
        {
            try
            {
                var httpClient = new HttpClient();

                var autorizacao = System.Text.Encoding.ASCII.GetBytes(Configuracoes.Configuracoes.clienteIdSecret ?? "");

                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(autorizacao));
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                httpClient.DefaultRequestHeaders.Add("Aiq-User-Agent", "elmevex (suporte@elmevex.example)");
                // refreshToken[loja] must already be filled, which VerificarSeTemTokenValido does
                // from the database before calling ExecutarRefresh.
                httpClient.DefaultRequestHeaders.Add("RefreshToken", Configuracoes.Configuracoes.refreshToken[loja]);
                httpClient.DefaultRequestHeaders.Add("User-Agent", "VALRALINAiqFome");
                httpClient.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var resposta = await httpClient.PostAsync(Configuracoes.Configuracoes.link + "/auth/token/refresh", null);
                if (resposta.IsSuccessStatusCode)
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<Token>(await resposta.Content.ReadAsStringAsync());

                }
                else
                {
                    try
                    {
                        string erro = await resposta.Content.ReadAsStringAsync();
                        Logs.GravarLog("Refresh Token: " + Newtonsoft.Json.JsonConvert.DeserializeObject<Erro>(erro).success + " " + Newtonsoft.Json.JsonConvert.DeserializeObject<Erro>(erro).data.message, true);
                        return new Token();
                    }
                    catch
                    {
                        throw new Exception(resposta.ToString());
                    }
                }
            }
            catch (HttpRequestException e)
            {
                EvviRel.Configuracoes.Logs.GravarLog(e.Message, true);
                return new Token();
            }
            catch (Exception e)
            {
                EvviRel.Configuracoes.Logs.GravarLog(e.Message, true);
                return new Token();
            }
        }

        /// <summary>
        /// Checks every stored config, or only aiqconfig when it is greater than zero. Valid rows
        /// leave the result unchanged, and each expired row overwrites it with its refresh outcome.
        /// As a result, the return is true when nothing expired or the table is empty, the last
        /// expired config's outcome otherwise, and false only when the query returns null.
        /// </summary>
        public static async Task<bool> VerificarSeTemTokenValido(int aiqconfig = -1)
        {
            bool retorno = true;
            Logs.GravarLog(string.Format("Verificando validade do token {0}.", aiqconfig), true);

            // df is the number of whole minutes from now until the latest expiraem and is negative
            // once that time is past. A row with no idconfig falls back to the first aiqconfig id.
            // The id filter is formatted into the SQL text, and no parameters are passed.
            using (DataTable tokenvalido = EvviRel.Configuracoes.Banco.ConsultaSegura(new List<EvviRel.Configuracoes.Banco.ParameterSQL> { }, "SELECT access_token, refresh_token, TIMESTAMPDIFF(MINUTE, now(), MAX(expiraem)) as df,  IFNULL(idconfig, (SELECT id FROM aiqconfig LIMIT 1)) AS idconfig, Max(datacadastro) AS datacadastro FROM aiqtoken " + (aiqconfig > 0 ? string.Format("WHERE idconfig='{0}'", aiqconfig) : "") + "  GROUP BY idconfig ORDER BY datacadastro DESC "))
            {
                if (tokenvalido != null)
                {
                    foreach (DataRow linha in tokenvalido.Rows)
                    {
                        // This idconfig is the index used for the token, refreshToken and
                        // refreshing arrays throughout the class.
                        int aiqconfigConfig = Convert.ToInt32(linha["idconfig"].ToString());
                        Logs.GravarLog(string.Format("Verificando validade do token da config {0}.", aiqconfigConfig), true);

                        EvviRel.Configuracoes.Configuracoes.token[aiqconfigConfig] = linha["access_token"].ToString();
                        EvviRel.Configuracoes.Configuracoes.refreshToken[aiqconfigConfig] = linha["refresh_token"].ToString();
                        // TIMESTAMPDIFF truncates, so a token with 59 seconds left gives df = 0
                        // and is refreshed now.
                        if (Convert.ToInt32(linha["df"].ToString()) > 0)
                        {
                            // Converts minutes to milliseconds as a string, for example df 30
                            // gives 1,800,000. With several valid configs, the last row processed
                            // sets the shared value.
                            EvviRel.Configuracoes.Configuracoes.tempoParaNovoToken = Convert.ToString(Convert.ToInt32(linha["df"].ToString()) * 60 * 1000);
                            Logs.GravarLog("Token dentro da validade.", true);
                        }
                        else
                        {
                            Logs.GravarLog(string.Format("Token fora da validade. Atualização (REFRESH) [{0}] de token iniciada!", aiqconfigConfig), true);

                            retorno = await ExecutarRefresh(aiqconfigConfig);
                        }
                    }

                }
                else
                {
                    retorno = false;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Returns true when either a refresh or a fresh login produced a token, and false
        /// otherwise. Only on success are memory and database updated.
        /// </summary>
        static async Task<bool> ExecutarRefresh(int loja)
        {
            bool refreshOuToken = false;
            Token retorno = await RefreshToken(loja);

            // A null data field is how both HTTP methods signal failure, so a failed refresh falls
            // back to logging in with the stored credentials.
            if (retorno.data == null)
            {
                retorno = await PegarToken(loja);
                if (retorno.data == null)
                {
                    refreshOuToken = false;
                }
                else
                {
                    refreshOuToken = true;
                }
            }
            else
            {
                refreshOuToken = true;
            }
            if (refreshOuToken)
            {
                // expires_in is in seconds, so a value of 3600 sets expiraEm to one hour from now.
                // That is the time the validity query later compares against now().
                int expira = Convert.ToInt32(retorno.data.expires_in);
                DateTime expiraEm = DateTime.Now.AddSeconds(expira);

                // The statement uses positional ? placeholders, so the eight values are added
                // twice in the same order. The first eight fill VALUES and the second eight fill
                // the ON DUPLICATE KEY UPDATE clause.
                List<EvviRel.Configuracoes.Banco.ParameterSQL> parametros = new List<EvviRel.Configuracoes.Banco.ParameterSQL>();
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("access_token", retorno.data.access_token, DbType.String));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("expires_in", retorno.data.expires_in, DbType.Int32));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("refresh_expires_in", retorno.data.refresh_expires_in, DbType.Int32));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("refresh_token", retorno.data.refresh_token, DbType.String));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("token_type", retorno.data.token_type, DbType.String));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("user_token", retorno.data.user_token, DbType.String));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("expiraem", expiraEm, DbType.String));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("idconfig", loja, DbType.Int32));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("access_token", retorno.data.access_token, DbType.String));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("expires_in", retorno.data.expires_in, DbType.Int32));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("refresh_expires_in", retorno.data.refresh_expires_in, DbType.Int32));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("refresh_token", retorno.data.refresh_token, DbType.String));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("token_type", retorno.data.token_type, DbType.String));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("user_token", retorno.data.user_token, DbType.String));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("expiraem", expiraEm, DbType.String));
                parametros.Add(new EvviRel.Configuracoes.Banco.ParameterSQL("idconfig", loja, DbType.Int32));

                // The in-memory tokens are replaced before the database write, so other code
                // reading these arrays uses the new token right away.
                EvviRel.Configuracoes.Configuracoes.token[loja] = retorno.data.access_token;
                EvviRel.Configuracoes.Configuracoes.refreshToken[loja] = retorno.data.refresh_token;

                // When the key already exists the row is updated in place and datacadastro is
                // reset to NOW(). The validity query uses that column to pick and order the newest
                // token.
                EvviRel.Configuracoes.Banco.InserirSeguro(parametros, "INSERT INTO aiqtoken(access_token,expires_in,refresh_expires_in,refresh_token,token_type,user_token,expiraem,idconfig) VALUES(?,?,?,?,?,?,?,?)ON DUPLICATE KEY UPDATE access_token=?, expires_in=?, refresh_expires_in=?, refresh_token=?, token_type=?, user_token=?, expiraem=?, idconfig=?, datacadastro=NOW()", null);

                Logs.GravarLog("Atualizaçao de token concluída.", true);
                return refreshOuToken;
            }
            else
            {
                return refreshOuToken;
            }
        }
    }
}
