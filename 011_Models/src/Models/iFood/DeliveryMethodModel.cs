/*
 * Maps a JSON delivery method: an id, a decimal value, integer minTime and maxTime, and mode and
 * deliveredBy strings, with no behavior of its own.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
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

        [JsonProperty("mode")]
        public string Mode { get; set; }

        [JsonProperty("deliveredBy")]
        public string DeliveredBy { get; set; }
    }
}
