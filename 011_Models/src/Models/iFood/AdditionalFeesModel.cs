/*
 * Maps one fee entry from JSON: a "type" string and a decimal "value".
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class AdditionalFeesModel
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("value")]
        public decimal Value { get; set; }
    }
}
