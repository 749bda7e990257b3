/*
 * Talks to the iFood order API through one HttpClient shared by every instance. The token from
 * GetToken is sent as Bearer on every later request, so GetToken must run first, and until it
 * succeeds the header carries an empty token. All other calls go through Enviar, which records in
 * the static SemConexao whether the last request hit a 5xx or an exception, and returns null on
 * exceptions. The public wrappers turn null or non-success replies into null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IFOODIntegrator
{
    // Cliente da API POS do iFood (token, polling de eventos, acknowledgment, pedido pela referência e mudanças de status).
    // Endereço em C:\ElmeVex\config.ini [ElmeVex] UrlIFood, por padrão https://pos-api.ifood.com.br/
    public class IFOODIntegratorClass
    {
        /// <summary>
        /// Static so connections are reused across instances; the token is set on each request, not
        /// on the shared client, so instances do not overwrite each other's header.
        /// </summary>
        private static readonly HttpClient cliente = new HttpClient();
        private readonly string urlBase;

        /// <summary>
        /// Shared by all instances and rewritten by every request: true on status 500 or above or
        /// on an exception, false otherwise, including 4xx replies.
        /// </summary>
        public static bool SemConexao { get; set; }
        public string GetTK { get; private set; } = "";

        public IFOODIntegratorClass()
        {
            urlBase = Integration.INIGetKeyValue("ElmeVex", "UrlIFood", "C:\\\\ElmeVex\\\\config.ini");
            // The base must end with a slash, because request paths are appended to it directly.
            if (urlBase == "") urlBase = "https://pos-api.ifood.com.br/";
        }

        public async Task GetToken(string user, string pass)
        {
            try
            {
                var dados = new FormUrlEncodedContent(new Dictionary<string, string> { { "grant_type", "password" }, { "username", user }, { "password", pass } });
                HttpResponseMessage resposta = await cliente.PostAsync(urlBase + "oauth/token", dados);
                SemConexao = (int)resposta.StatusCode >= 500;
                // A failed reply clears the token, so later calls go out with an empty Bearer
                // value.
                GetTK = resposta.IsSuccessStatusCode ? (string)JObject.Parse(await resposta.Content.ReadAsStringAsync())["access_token"] : "";
            }
            catch (Exception err)
            {
                SemConexao = true;
                GetTK = "";
                LogToFile.SalvarLog("Erro ao buscar o token do iFood: " + err.Message);
            }
        }

        public async Task<string> PollingEvents()
        {
            HttpResponseMessage resposta = await Enviar(HttpMethod.Get, "v1.0/events:polling");
            // Only a 200 reply returns its body; any other status, such as 204, and a failed
            // request give null.
            return resposta?.StatusCode == HttpStatusCode.OK ? await resposta.Content.ReadAsStringAsync() : null;
        }

        public IEnumerable<PollModel> GetPollModel(string eventos)
        {
            // Null input makes Newtonsoft throw, so the PollingEvents result must be checked
            // first.
            return JsonConvert.DeserializeObject<List<PollModel>>(eventos);
        }

        public Task AcknowledgmentEvents(List<string> eventIds)
        {
            // Sends the ids as objects, so ["a","b"] becomes [{"id":"a"},{"id":"b"}]; the reply is
            // not checked.
            return Enviar(HttpMethod.Post, "v1.0/events/acknowledgment", JsonConvert.SerializeObject(eventIds.Select(id => new { id })));
        }

        public async Task<PedidoModel> GetEventReference(string reference)
        {
            HttpResponseMessage resposta = await Enviar(HttpMethod.Get, "v2.0/orders/" + reference);
            return resposta?.IsSuccessStatusCode == true ? JsonConvert.DeserializeObject<PedidoModel>(await resposta.Content.ReadAsStringAsync()) : null;
        }

        public Task<bool> IntegrationEvents(string reference) => Status(reference, "integration");

        public Task<bool> ConfirmationEvents(string reference) => Status(reference, "confirmation");

        public Task<bool> DispatchEvents(string reference) => Status(reference, "dispatch");

        public Task<bool> DeliveryEvents(string reference) => Status(reference, "delivery");

        public Task<bool> CancelEvents(string reference, string json) => Status(reference, "cancellationRequested", json);

        private async Task<bool> Status(string reference, string status, string json = null)
        {
            // Only cancellation sends a JSON body; the other statuses post with no content.
            HttpResponseMessage resposta = await Enviar(HttpMethod.Post, "v1.0/orders/" + reference + "/statuses/" + status, json);
            return resposta?.IsSuccessStatusCode == true;
        }

        private async Task<HttpResponseMessage> Enviar(HttpMethod metodo, string caminho, string json = null)
        {
            try
            {
                var requisicao = new HttpRequestMessage(metodo, urlBase + caminho);
                requisicao.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GetTK);
                if (json != null) requisicao.Content = new StringContent(json, Encoding.UTF8, "application/json");
                HttpResponseMessage resposta = await cliente.SendAsync(requisicao);
                SemConexao = (int)resposta.StatusCode >= 500;
                return resposta;
            }
            catch (Exception err)
            {
                SemConexao = true;
                LogToFile.SalvarLog("Erro na API do iFood (" + caminho + "): " + err.Message);
                return null;
            }
        }
    }
}
