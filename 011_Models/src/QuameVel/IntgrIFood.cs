using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using Dapper;
using PelriRa.Models.iFood;
using MySqlConnector;
using Newtonsoft.Json;

namespace PelriRa
{
    #region §7.1 - Ambientes Homologação e Produção
    /// <summary>
    /// Documentação: écas https://developer.ifood.com.br/pt-BR/docs/guides/modules/
    /// </summary>
    public static class IntgrIFood
    {
        /// <summary>
        /// Obtém, a partir de um código de autorização codificado, o token de acesso.
        /// (OPCIONAL - USADO PARA A AUTENTICAÇÃO VIA API, ESTE MÓDULO NÃO ESTÁ SENDO UTILIZADO POR FINS DE TESTE E SEGURANÇA)
        /// 
        /// POST https://merchant-api.ifood.com.br/authentication/v1.0/oauth/token
        /// 
        /// O token de acesso é a chave de acesso para se consultar as informações dos pedidos. A cada consulta deve ser enviado o token de acesso, 
        /// que é informado neste módulo com o código de autorização codificado da loja/cliente.
        /// 
        /// Vale informar, por segurança, que o token possui validade de apenas 3 horas, mas pode ser renovado, através de um refresh_token, caso o token de acesso
        /// seja obtido via grant_type Exchange Code for Access Token. Contudo, deve-se solicitar o token de acesso inicial com o grant_type Client Credentials, 
        /// que provê acesso aos dados de venda (de pedidos) apenas para lojas que foram devidamente referenciadas no aplicativo do cliente iFood. Solicitando o 
        /// token de acesso com o grant_type Exchange Code for Access Token, além de provê-lo com validade de 6 meses e já estar com o refresh_token incluído, 
        /// o token de acesso provê acesso aos dados de pedidos de outras lojas que não foram referenciadas no aplicativo do cliente iFood, de acordo com o escopo 
        /// de autorização (visto na aba "Aplicativos" do cliente iFood).
        /// 
        /// Vale lembrar que, obtendo o token de acesso através do grant_type Exchange Code for Access Token, o endpoint de renovação do token é:
        /// 
        /// POST https://merchant-api.ifood.com.br/authentication/v1.0/oauth/token
        /// 
        /// A renovação do token de acesso é prática imprescindível. Renove o token, idealmente, 15 minutos antes de sua expiração.
        /// </summary>
        /// <param name="authCode">Código de autorização recuperado</param>
        /// <param name="authCodeVerifier">PKCE - Recebido a partir da geração de um código de autorização (codeChallenge) e verificador de código de autenticação (codeVerifier).</param>
        /// <returns></returns>
        public static async Task<TokenModel> GetOAuthTokenAsync(string authCode, string authCodeVerifier)
        {
            // The storage key is the authorization code with hyphens removed, e.g. "ab-12-cd"
            // becomes "ab12cd". The request below still sends the code with its hyphens.
            string loja = authCode.Replace("-", "");
            var token = new TokenModel();
            try
            {
                // Any failure of the lookup is swallowed and leaves an empty model, so a database
                // error falls through to the ExpiresIn check below.
                token = DataAccess.QueryFirst<TokenModel>("SELECT loja, accessToken, refreshToken, typeToken AS 'Type', expiresIn, dataInicio FROM ifoodtokens WHERE loja = @Loja", new { Loja = loja }) ?? new TokenModel();

                // An expired cached token is marked with ExpiresIn 0 so the check below requests a
                // new one. ExpiresIn 0 is the only thing that triggers the network call.
                if (token.IsExpired)
                    token.ExpiresIn = 0;
            }
            catch { token = new TokenModel(); }

            if (token.ExpiresIn == 0)
            {
                // FormUrlEncodedContent sends these fields as application/x-www-form-urlencoded,
                // in the order listed.
                var content = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("grantType", "authorization_code"), 
                        new KeyValuePair<string, string>("clientId", ClientId),
                        new KeyValuePair<string, string>("clientSecret", ClientSecret),
                        new KeyValuePair<string, string>("authorizationCode", authCode),
                        new KeyValuePair<string, string>("authorizationCodeVerifier", authCodeVerifier)
                    };

                try
                {
                    // A new HttpClient is created per call with a 5-second timeout. A timeout
                    // raises TaskCanceledException, which the catch below turns into an empty
                    // token.
                    using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                    using (var requestMessage = new HttpRequestMessage(HttpMethod.Post, Configs.UrlIFood + "/authentication/v1.0/oauth/token") { Content = new FormUrlEncodedContent(content) })
                    {
                        // ProductInfoHeaderValue rejects a product name that is not a valid HTTP
                        // token, such as one containing spaces. The resulting FormatException ends
                        // in the catch below, and the method returns an empty token.
                        client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                        // ServicePointManager.SecurityProtocol is a process-wide static. This line
                        // forces TLS 1.2 for every connection the process opens afterwards, not
                        // just for this client.
                        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                        var response = await client.SendAsync(requestMessage); // POST

                        if (response.IsSuccessStatusCode)
                        {
                            token = JsonConvert.DeserializeObject<TokenModel>(await response.Content.ReadAsStringAsync());
                            // Not awaited: the token is returned before the row is written, and
                            // this method never observes a failure of the write. On a key
                            // collision the existing row is updated in place instead of a second
                            // row being added.
                            _ = DataAccess.ExecuteAsync("INSERT INTO ifoodtokens (loja, accessToken, refreshToken, typeToken, expiresIn, dataInicio) VALUES (@Loja, @AccessToken, @RefreshToken, @Type, @ExpiresIn, @DataInicio) ON DUPLICATE KEY UPDATE accessToken = @AccessToken, refreshToken = @RefreshToken, typeToken = @Type, expiresIn = @ExpiresIn, dataInicio = @DataInicio"
                                                        , new { Loja = loja, token.AccessToken, token.RefreshToken, token.Type, token.ExpiresIn, token.DataInicio });
                            return token;
                        }
                        else
                            throw new Exception(response.ToString());
                    }
                }
                catch (Exception ex)
                {
                    // On any failure a new empty model is returned rather than the cached token,
                    // which at this point is already expired or absent.
                    LogToFile.SalvarLog("Erro ao Recuperar Token: " + ex.Message);
                    return new TokenModel();
                }
            }

            // Reached only with a cached token whose ExpiresIn is non-zero; it is returned without
            // contacting the server.
            return token;
        }

        /// <summary>
        /// Usado para Renovar autenticação do Token por API
        /// </summary>
        /// <param name="tokenRefresh">Token de refresh</param>
        /// <param name="loja">Loja</param>
        /// <returns></returns>
        public static async Task<TokenModel> GetOAuthTokenRefreshAsync(string tokenRefresh, string loja)
        {
            var content = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("grantType", "refresh_token"),
                        new KeyValuePair<string, string>("clientId", ClientId),
                        new KeyValuePair<string, string>("clientSecret", ClientSecret),
                        new KeyValuePair<string, string>("refreshToken", tokenRefresh)
                    };

            // Every failure, including a non-success status, returns an empty model and nothing is
            // logged.
            try
            {
                using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Post, Configs.UrlIFood + "/authentication/v1.0/oauth/token") { Content = new FormUrlEncodedContent(content) })
                {
                    client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    var response = await client.SendAsync(requestMessage); // POST

                    if (response.IsSuccessStatusCode)
                    {
                        var token = JsonConvert.DeserializeObject<TokenModel>(await response.Content.ReadAsStringAsync());
                        // Same unawaited upsert as in GetOAuthTokenAsync. Here the key is the loja
                        // passed in by the caller rather than one derived from an authorization
                        // code.
                        _ = DataAccess.ExecuteAsync("INSERT INTO ifoodtokens (loja, accessToken, refreshToken, typeToken, expiresIn, dataInicio) VALUES (@Loja, @AccessToken, @RefreshToken, @Type, @ExpiresIn, @DataInicio) ON DUPLICATE KEY UPDATE accessToken = @AccessToken, refreshToken = @RefreshToken, typeToken = @Type, expiresIn = @ExpiresIn, dataInicio = @DataInicio"
                                                    , new { Loja = loja, token.AccessToken, token.RefreshToken, token.Type, token.ExpiresIn, token.DataInicio });
                        return token;
                    }
                    else
                        throw new Exception(response.ToString());
                }
            }
            catch { return new TokenModel(); }
        }
        #endregion

        #region §7.2 - Authentication
        /// <summary>
        /// O iFood disponibiliza um abiente de autenticação por OAuth.
        /// O endpoint abaixo cria um User code (código utilizado pelo cliente para autenticar uma nova aplicação iFood)
        /// Swagger: https://merchant-api.ifood.com.br/authentication/v1.0/oauth
        /// 
        /// curl -X POST https://merchant-api.ifood.com.br/authentication/v1.0/oauth/userCode \
        /// -H 'Content-Type: application/x-www-form-urlencoded \
        /// -d clientId={clientId} \
        /// </summary>
        /// <returns></returns>
        public static async Task<UserCodeModel> GetUserCodeAsync()
        {
            var content = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("clientId", ClientId),
                };

            try
            {
                LogToFile.SalvarLog("1");
                using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                {
                    LogToFile.SalvarLog("2-" + ClientId);
                    using (var requestMessage = new HttpRequestMessage(HttpMethod.Post, Configs.UrlIFood + "/authentication/v1.0/oauth/userCode") { Content = new FormUrlEncodedContent(content) })
                    {
                        LogToFile.SalvarLog("3-" + ClientId);
                        client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                        LogToFile.SalvarLog("4-" + ClientId);

                        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        LogToFile.SalvarLog("5-" + ClientId);

                        var response = await client.SendAsync(requestMessage); // POST
                        LogToFile.SalvarLog("response" + ClientId + response?.ToString());
                        // The body is read and deserialized whatever the status code. An error
                        // response therefore yields a UserCodeModel filled from the error payload,
                        // or one left with default fields.
                        string json = await response.Content.ReadAsStringAsync();
                        LogToFile.SalvarLog("1111111" + ClientId);
                        LogToFile.SalvarLog("Código Recuperado.");
                        LogToFile.SalvarLog("11111111" + ClientId);
                        return JsonConvert.DeserializeObject<UserCodeModel>(json);
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                LogToFile.SalvarLog("Erro de Request ao Recuperar Código: " + ex.InnerException?.Message + " " + ex.Message);
                return new UserCodeModel();
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog("Erro ao Recuperar Código: " + ex.InnerException?.GetType().ToString() + ex.Message);
                return new UserCodeModel();
            }
        }
        #endregion

        #region §7.4
        /// <summary>
        /// Informa os dados de venda (faturas) das lojas e das entregas dos pedidos..
        /// curl -X GET https://merchant-api.ifood.com.br/financial/v1.0/merchants/{merchantId}/sales?beginLastProcessingDate={beginLastProcessingDate}& \
        /// endLastProcessingDate={endLastProcessingDate} \
        /// -H 'Authorization: Bearer {token}' \
        /// -H 'accept: application/json'
        /// </summary>
        /// <param name="merchantId">Id da loja</param>
        /// <param name="token">Token de autorização ou 'bearer'</param>
        /// <param name="periodId">Id do Recebimento de Pagamento (recebido do endpoint 'entregue').</param>
        public static async Task GetSalesAsync(string merchantId, string token, string loja, string periodId = null, DateTime? beginLastProcessingDate = null,
            DateTime? endLastProcessingDate = null, DateTime? beginOrderDate = null, DateTime? endOrderDate = null, string orderStatus = null)
        {
            try
            {
                // Each filter present appends "name=value&". periodId and orderStatus are inserted
                // verbatim without URL escaping, so they must hold only URL-safe characters. Dates
                // are sent as yyyy-MM-dd, which drops any time of day.
                string arguments = "?";
                if (!string.IsNullOrWhiteSpace(periodId))
                    arguments += $"periodId={periodId}&";

                if (beginLastProcessingDate.HasValue)
                    arguments += $"beginLastProcessingDate={beginLastProcessingDate:yyyy-MM-dd}&";

                if (endLastProcessingDate.HasValue)
                    arguments += $"endLastProcessingDate={endLastProcessingDate:yyyy-MM-dd}&";

                if (beginOrderDate.HasValue)
                    arguments += $"beginOrderDate={beginOrderDate:yyyy-MM-dd}&";

                if (endOrderDate.HasValue)
                    arguments += $"endOrderDate={endOrderDate:yyyy-MM-dd}&";

                if (!string.IsNullOrWhiteSpace(orderStatus))
                    arguments += $"orderStatus={orderStatus}&";

                // Drops the last character: the trailing "&" when any filter was added, or the
                // lone "?" when none was, which leaves an empty query. With only periodId "P1" the
                // string goes from "?periodId=P1&" to "?periodId=P1".
                arguments = arguments.Substring(0, arguments.Length - 1);

                using var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) };
                client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token);
                client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // GetStringAsync throws HttpRequestException on a non-success status, so only a
                // success body reaches the deserializer.
                var vendas = JsonConvert.DeserializeObject<List<SalesModel>>(await client.GetStringAsync(Configs.UrlIFood + "/financial/v1.0/merchants/" + merchantId + "/sales" + arguments));

                // A null or empty result writes nothing.
                if (vendas?.Count > 0)
                {
                    // On a duplicate key every column except loja and id is overwritten. periodId
                    // keeps its stored value when the new one is null, so a later fetch without a
                    // period does not erase one recorded earlier.
                    string sql = "INSERT INTO ifoodvendas (loja, id, status, periodId, orderDateTime, expectedTransferDate, tipoPagamento, metodoPagamento, gmv, totalBag, deliveryFee, benefitIfood, benefitMerchant, commission, acquirerFee, deliveryCommission, commissionRate, acquirerFeeRate, totalDebit, totalCredit, anticipationFee, anticipationFeeRate, smallOrderFee) VALUES (@Loja, @OrderId, @OrderStatus, @PeriodId, @OrderDateTime, @ExpectedTransferDate, @Type, @Method, @GMV, @TotalBag, @DeliveryFee, @BenefitIfood, @BenefitMerchant, @Commission, @AcquirerFee, @DeliveryCommission, @CommissionRate, @AcquirerFeeRate, @TotalDebit, @TotalCredit, @AnticipationFee, @AnticipationFeeRate, @SmallOrderFee) ON DUPLICATE KEY UPDATE status = @OrderStatus, periodId = IFNULL(@PeriodId, periodId), orderDateTime = @OrderDateTime, expectedTransferDate = @ExpectedTransferDate, tipoPagamento = @Type, metodoPagamento = @Method, gmv = @GMV, totalBag = @TotalBag, deliveryFee = @DeliveryFee, benefitIfood = @BenefitIfood, benefitMerchant = @BenefitMerchant, commission = @Commission, acquirerFee = @AcquirerFee, deliveryCommission = @DeliveryCommission, commissionRate = @CommissionRate, acquirerFeeRate = @AcquirerFeeRate, totalDebit = @TotalDebit, totalCredit = @TotalCredit, anticipationFee = @AnticipationFee, anticipationFeeRate = @AnticipationFeeRate, smallOrderFee = @SmallOrderFee";
                    var itens = new List<object>();
                    int k = 0;
                    foreach (var venda in vendas)
                    {
                        // Transfer, Payment and Billing are dereferenced without checks. If a sale
                        // lacks any of them, it throws and the catch below logs it. Batches
                        // already written stay in the table, and the rows gathered since the last
                        // flush are not written.
                        itens.Add(new { Loja = loja, venda.OrderId, venda.OrderStatus, venda.PeriodId, venda.OrderDateTime, venda.Transfer.ExpectedTransferDate, venda.Payment.Type, venda.Payment.Method, venda.Billing.GMV, venda.Billing.TotalBag, venda.Billing.DeliveryFee, venda.Billing.BenefitIfood, venda.Billing.BenefitMerchant, venda.Billing.Commission, venda.Billing.AcquirerFee, venda.Billing.DeliveryCommission, venda.Billing.CommissionRate, venda.Billing.AcquirerFeeRate, venda.Billing.TotalDebit, venda.Billing.TotalCredit, venda.Billing.AnticipationFee, venda.Billing.AnticipationFeeRate, venda.Billing.SmallOrderFee });
                        k++;
                        // Flushes every 500 rows and once more at the last sale. For example, 1234
                        // sales go out as batches of 500, 500 and 234. The k == vendas.Count test
                        // is what writes the final partial batch; without it the last 234 rows
                        // would never be written.
                        if (k % 500 == 0 || k == vendas.Count)
                        {
                            await DataAccess.ExecuteAsync(sql, itens.ToArray());
                            // ToArray copied the batch, so clearing the list here starts the next
                            // batch empty without touching what was just written.
                            itens.Clear();
                        }
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                LogToFile.SalvarLog("Erro de Request ao Recuperar Sales: " + ex.InnerException?.Message + " " + ex.Message);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller's task completes normally
                // either way.
                LogToFile.SalvarLog($"Erro de Request ao Recuperar Sales: {ex.InnerException?.GetType()} {ex.Message}");
            }
        }
        #endregion

        #region §13.4 - Deletar interrupções (interruptions) de uma loja.
        /// <summary>
        /// Deletar interrupções (interruptions) de uma loja.
        /// curl -X DELETE https://merchant-api.ifood.com.br/merchant/v1.0/merchants/{merchantId}/interruptions/{interruptionId} \
        /// -H 'Authorization: {tokenType} {token}'
        /// </summary>
        /// <param name="merchantId">Id da loja</param>
        /// <param name="interruptionId">Id da Interrupção</param>
        public static async Task<bool> DeleteInterruptions(string merchantId, string interruptionId, string token)
        {
            try
            {
                using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Delete, Configs.UrlIFood + "/merchant/v1.0/merchants/" + merchantId + "/interruptions/" + interruptionId))
                {
                    client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token);
                    client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    var retorno = await client.SendAsync(requestMessage);
                    // Any response, including an error status, counts as a working connection. The
                    // success log below is also written for every response that arrives; the
                    // returned flag carries the real status.
                    SemConexao = false;
                    LogToFile.SalvarLog($"Interrupção ({interruptionId}) excluída com sucesso!");
                    return retorno.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog($"Erro ao Excluir Interrupção ({interruptionId}): {ex.Message}");
                // Only HttpRequestException marks the link as down. An HttpClient timeout surfaces
                // as TaskCanceledException instead, so after a 5-second timeout SemConexao keeps
                // its previous value.
                if (ex is HttpRequestException)
                    SemConexao = true;
                return false;
            }
        }
        #endregion

        #region §13.5 - Criar uma interrupção (interruption) em uma loja
        /// <summary>
        /// Criar uma interrupção (interruption) em uma loja
        /// curl --location -g --request POST 'https://merchant-api.ifood.com.br/merchant/v1.0/merchants/{merchantId}/interruptions' \
        /// --header 'Authorization: {tokenType} {token}' \
        /// --header 'Content-Type: application/merge-patch+json' \
        /// --data-raw '{
        ///    "start": "2021-10-10T12:00+00:00",
        ///    "description": "{description}"
        ///}'
        /// </summary>
        /// <param name="merchantId">Id da loja</param>
        /// <param name="interruption">Interrupção</param>
        public static async Task<InterruptionModel> PostInterruptionAsync(string merchantId, InterruptionModel interruption, string token)
        {
            // Stays null unless a success response is parsed, so every failure path returns null.
            InterruptionModel interrupcao = null;
            try
            {
                // This is set on the caller's object before serialization and stays false after
                // the call returns.
                interruption.ShowId = false;
                using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Post, Configs.UrlIFood + "/merchant/v1.0/merchants/" + merchantId + "/interruptions")
                {
                    Content = new StringContent(JsonConvert.SerializeObject(interruption), Encoding.UTF8, "application/json")
                })
                {
                    client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token);
                    client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    var retorno = await client.SendAsync(requestMessage);
                    SemConexao = false;
                    if (retorno.IsSuccessStatusCode)
                    {
                        interrupcao = JsonConvert.DeserializeObject<InterruptionModel>(await retorno.Content.ReadAsStringAsync());
                        // If the body deserializes to null, reading Id throws and the catch
                        // returns null.
                        LogToFile.SalvarLog($"Interrupção enviada ao merchant ({merchantId}) com sucesso ({interrupcao.Id})!");
                        return interrupcao;
                    }
                    else
                        throw new Exception(retorno.ToString());
                }
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog($"Erro ao Enviar Interrupção ao merchant ({merchantId}): {ex.Message}");
                if (ex is HttpRequestException)
                    SemConexao = true;
                return interrupcao;
            }
        }
        #endregion

        #region §17.1.2 - Verificar Status Atual da Loja (Delivery, Indoor e Takeout)
        /// <summary>
        /// Verificar Status Atual da Loja (Delivery, Indoor e Takeout)
        /// curl -X GET https://merchant-api.ifood.com.br/merchant/v1.0/merchants/{merchantId}/status/delivery \
        /// -H 'Authorization: {tokenType} {token}'
        /// </summary>
        /// <param name="merchantId">Id da loja</param>
        public static async Task<List<StatusLojaModel>> GetStatusLojaAsync(string merchantId, string token)
        {
            try
            {
                using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                {
                    client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token);
                    client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    // Only the delivery channel is queried, and the request URL ends with this
                    // trailing slash.
                    String detail = "status/delivery/";

                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    var retorno = await client.GetStringAsync(Configs.UrlIFood + "/merchant/v1.0/merchants/" + merchantId + $"/{detail}");
                    SemConexao = false;
                    return JsonConvert.DeserializeObject<List<StatusLojaModel>>(retorno);
                }
            }
            catch (HttpRequestException ex)
            {
                // GetStringAsync raises HttpRequestException for error statuses too, so an HTTP
                // error from the server also sets SemConexao here.
                SemConexao = true;
                LogToFile.SalvarLog("Erro de Request ao Recuperar Status: " + ex.InnerException?.Message + " " + ex.Message);
                // Failures return null rather than an empty list, so callers must check for null.
                return null;
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog("Erro de Request ao Recuperar Status: " + ex.InnerException?.GetType().ToString() + ex.Message);
                return null;
            }
        }
        #endregion

        #region §Ações do Pedido
        /// <summary>
        /// Informa ao iFood uma ação do Pedido (Aceitar ou Trocar Status)
        /// Swagger: https://merchant-api.ifood.com.br/order/v1.0/orders/0011da97-701d-45b5-8915-dd31c250a329/confirm
        /// </summary>
        /// <param name="reference">Id do pedido iFood</param>
        /// <param name="actions">Ação do Pedido</param>
        public static async Task<bool> PostActionsAsync(IFoodActions actions, string reference, string token)
        {
            try
            {
                using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                {
                    client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token);
                    client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // Whatever ToString yields for actions becomes the last path segment verbatim,
                    // so its text must match the endpoint name exactly. The POST carries no body.
                    var retorno = await client.PostAsync(Configs.UrlIFood + $"/order/v1.0/orders/{reference}/{actions}", null);
                    SemConexao = false;
                    return retorno.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                if (ex is HttpRequestException)
                    SemConexao = true;
                // False covers both a non-success status and an exception; only an
                // HttpRequestException also sets SemConexao.
                return false;
            }
        }

        /// <summary>
        /// É possível solicitar um cancelamento (Request) de um pedido (Order) com o Status “CONCLUDED” na plataforma de cardápio digital da iFood.
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="motivo"></param>
        public static async Task<bool> PostRequestCancellationAsync(string reference, CancelamentoModel motivo, string token)
        {
            try
            {
                // motivo.Json is sent verbatim as the request body.
                using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                using (var requestMessage = new HttpRequestMessage(HttpMethod.Post, Configs.UrlIFood + "/order/v1.0/orders/" + reference + "/requestCancellation")
                {
                    Content = new StringContent(motivo.Json, Encoding.UTF8, "application/json")
                })
                {
                    client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token);
                    client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    var retorno = await client.SendAsync(requestMessage);
                    SemConexao = false;
                    return retorno.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                if (ex is HttpRequestException)
                    SemConexao = true;
                return false;
            }
        }
        #endregion


        #region Verificar Pedido(s)
        /// <summary>
        /// Método para Recuperar o Pedido Completo pelo Id Reference(Uuid)
        /// Swagger: https://merchant-api.ifood.com.br/order/v1.0/orders/0011da97-701d-45b5-8915-dd31c250a329?labels=shippingDetails
        /// </summary>
        /// <param name="reference">IdCompra(Uuid)</param>
        /// <returns>Pedido ou Nulo em erro</returns>
        public static async Task<PedidoModel> GetPedidoAsync(string reference, string token)
        {
            try
            {
                using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                {
                    client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token);
                    client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    var retorno = await client.GetStringAsync(Configs.UrlIFood + "/order/v1.0/orders/" + reference);
                    SemConexao = false;
                    return JsonConvert.DeserializeObject<PedidoModel>(retorno);
                }
            }
            catch (HttpRequestException ex)
            {
                // GetStringAsync also throws HttpRequestException on a non-success status. An HTTP
                // error such as 404 for an unknown reference therefore lands here and sets
                // SemConexao, just as a network failure does.
                SemConexao = true;
                LogToFile.SalvarLog("Erro de Request ao Recuperar Pedido: " + ex.InnerException?.Message + " " + ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog("Erro de Request ao Recuperar Pedido: " + ex.InnerException?.GetType().ToString() + ex.Message);
                return null;
            }
        }
        #endregion


        #region §Polling e Acknowledgement - Desmarcando eventos já recebidos

        /// <summary>
        /// Toda vez que for realizado GET no events:polling, deverá ter um POST logo em seguida no acknowledgment, para informar que este evento
        /// já foi recebido. Se o POST do acknowledgment não for realizado em até 30 segundos, o evento desaparecerá do events:polling.
        /// NOTA: Caso realize o GET no events:polling, e depois realize MAIS DE UM POST no acknowledgment, apenas os eventos retornados 
        /// no body do POST serão solicitados ao iFood (os eventos do body do GET).
        /// </summary>
        /// <returns></returns>
        public static async Task<List<EventModel>> GetEventsPollingAsync(string token)
        {
            try
            {
                using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                {
                    client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    var response = await client.GetAsync(Configs.UrlIFood + "/order/v1.0/events:polling?groups=ORDER_STATUS"); // GET

                    if (response.IsSuccessStatusCode)
                    {
                        string result = await response.Content.ReadAsStringAsync();
                        SemConexao = false;
                        return JsonConvert.DeserializeObject<List<EventModel>>(result);
                    }
                    else //502
                        throw new HttpRequestException(response.ToString(), new Exception(response.StatusCode.ToString()));
                }
            }
            catch (HttpRequestException ex)
            {
                LogToFile.SalvarLog("Erro de Request ao Recuperar Polling: " + ex.InnerException?.Message + " " + ex.Message);
                // Any failure yields an empty list, the same value as a poll with no events, so
                // callers cannot tell the two apart from the result.
                return new List<EventModel>();
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog("Erro de Request ao Recuperar Polling: " + ex.InnerException?.GetType().ToString() + ex.Message);
                return new List<EventModel>();
            }
        }
        #endregion


        #region §10.4 - Acknowledge events
        /// <summary>
        /// Desmarca um evento já recebido pelas operações de GET no events:polling. Assim que comunicarmos um evento ao merchant, o mantemos salvos por 30 
        /// segundos antes de deletá-los. Nesse período, o merchant (ou CEN) poderá requisitar novamente o evento via events:polling, com os campos correspondentes. 
        /// Para desmarcar esse evento, o merchant deverá realizar um POST neste endpoint, com o event id correspondente, informando que o evento em questão 
        /// já foi recebido.
        /// [
        ///  { "id": "ebd18fde-ecc3-4bb8-80e5-9e0c25ba51e6" },
        ///  { "id": "87eaafdc-d175-4722-b9e5-8bf7dfb2990d" }
        ///]
        ///curl -X POST https://merchant-api.ifood.com.br/order/v1.0/events/acknowledgment \
        ///-H 'Authorization: bearer' \
        ///-d '[{"id": "string"}]'
        /// </summary>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static async Task<bool> PostEventsAcknowledgmentAsync(IEnumerable<object> postData, string token)
        {
            try
            {
                // postData is serialized as a JSON array with each element's property names
                // unchanged, so the elements must expose the "id" field shown in the summary.
                using (var client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, Configs.UrlIFood + "/order/v1.0/events/acknowledgment")
                {
                    Content = new StringContent(JsonConvert.SerializeObject(postData), Encoding.UTF8, "application/json")
                })
                {
                    client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion));
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token);
                    client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue { NoCache = true };
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    var retorno = await client.SendAsync(requestMessage); //POST
                    SemConexao = false;
                    return retorno.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                if (ex is HttpRequestException)
                    SemConexao = true;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Shared by every method in this class. It is set to false whenever a response arrives,
        /// and to true on HttpRequestException in the methods that catch it. It therefore reflects
        /// only the most recent such call, whichever method made it.
        /// </summary>
        public static bool SemConexao { get; set; } = false;

        private static string ClientId { get; set; } = "YOUR_CLIENT_ID";

        private static string ClientSecret { get; set; } = "YOUR_CLIENT_SECRET";
    }
}
