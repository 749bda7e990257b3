/*
 * Maps the payment of a sales record as method and type strings.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class SalesPaymentModel
    {
        [JsonProperty("method")]
        public string Method { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
