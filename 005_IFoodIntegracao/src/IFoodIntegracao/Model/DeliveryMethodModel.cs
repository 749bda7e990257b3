/*
 * JSON shape of the chosen delivery method: id, a decimal value, minimum and maximum times as
 * integers, and the mode and deliverer codes, each bound by its JsonProperty key.
 */
using Newtonsoft.Json;

namespace IFOODIntegrator
{
    public class DeliveryMethodModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("value")]
        public decimal Value { get; set; }
        [JsonProperty("minTime")]
        public int MinTime { get; set; }
        [JsonProperty("maxTime")]
        public int MaxTime { get; set; }
        // DOMICILIO ou RETIRADA
        [JsonProperty("mode")]
        public string Mode { get; set; }
        // MARKETPLACE ou MERCHANT
        [JsonProperty("deliveredBy")]
        public string DeliveredBy { get; set; }
    }
}
