/*
 * Publishes the local product catalogue to the remote API. EnviarProdutos reads the code,
 * description and sale price of every product with ativo='S' and builds one anonymous object per
 * row. It then POSTs them together as a JSON array to /api/v1/products, using the bearer token and
 * base address held in Configuracoes.Configuracoes. The API's reply is returned as a Status for
 * both success and error responses. When no product rows come back, no request is made and an
 * empty Status is returned. Exceptions are logged and also give an empty Status.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using MelreLix.Configuracoes;
using MelreLix.Modelos;
using Newtonsoft.Json;

namespace MelreLix.Modulos
{
    internal class Produtos
    {
        public static async Task<Status> EnviarProdutos()
        {
            try
            {
                var _httpClient = new HttpClient();
                List<object> dados = new List<object>();
                using (System.Data.DataTable dtprocedimenos = MelreLix.Configuracoes.Banco.ConsultaSegura(new List<MelreLix.Configuracoes.Banco.ParameterSQL>(),
                    "SELECT Codigo, descricao, Preco_v FROM produtos WHERE ativo='S' "
                ))
                {
                    if (dtprocedimenos != null)
                    {
                        foreach (System.Data.DataRow drp in dtprocedimenos.Rows)
                        {
                            dados.Add(new
                            {
                                code = drp["Codigo"].ToString(),
                                name = drp["descricao"].ToString(),
                                price = decimal.Parse(drp["Preco_v"].ToString())
                            });
                        }
                    }
                }

                // Nothing is sent when the query gives no rows or a null table.
                if (dados.Count > 0)
                {
                    // The anonymous objects serialize with their member names as keys, e.g.
                    // [{"code":"10","name":"Pizza","price":12.5}]. Json.NET writes the decimal
                    // with a dot whatever the culture.
                    HttpContent content = new StringContent(JsonConvert.SerializeObject(dados), Encoding.UTF8, "application/json");
                    _httpClient.DefaultRequestHeaders.Authorization =
                        new AuthenticationHeaderValue("Bearer", Configuracoes.Configuracoes.token);
                    _httpClient.DefaultRequestHeaders.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json"));
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    var response = await _httpClient.PostAsync(
                        Configuracoes.Configuracoes.link + "/api/v1/products", content);

                    if (response.IsSuccessStatusCode)
                    {
                        //Sucesso
                        var pedidos_confirmado_content = await response.Content.ReadAsStringAsync();
                        Status pedidos_confirmado_json = JsonConvert.DeserializeObject<Status>(pedidos_confirmado_content);
                        return pedidos_confirmado_json;
                    }
                    else
                    {
                        //Erro
                        try
                        {
                            string content_string = await response.Content.ReadAsStringAsync();
                            Erro erro = JsonConvert.DeserializeObject<Erro>(content_string);
                            Logs.GravarLog($"Enviar Produtos: {erro.success} {erro.message}", true);
                            // The error body is also read as a Status and returned, so the caller
                            // gets the API's own success flag. An empty or non-JSON body makes
                            // this block throw, and the outer catch returns an empty Status.
                            Status pedidos_confirmado_json = JsonConvert.DeserializeObject<Status>(content_string);
                            return pedidos_confirmado_json;
                        }
                        catch
                        {
                            throw new Exception(response.ToString());
                        }
                    }
                }
                else
                {
                    return new Status();
                }
            }
            catch (HttpRequestException ex)
            {
                MelreLix.Configuracoes.Logs.GravarLog(ex.Message, true);
                return new Status();
            }
            catch (Exception ex)
            {
                MelreLix.Configuracoes.Logs.GravarLog(ex.Message, true);
                return new Status();
            }
        }

        private struct dados
        {
            public string code;
            public string name;
            public double price;
        }
    }
}
