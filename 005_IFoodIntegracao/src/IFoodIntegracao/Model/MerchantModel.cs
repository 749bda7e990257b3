/*
 * JSON shape of a merchant: id, short id, name and an address that reuses AddressModel, bound by
 * JsonProperty keys.
 */
using Newtonsoft.Json;

namespace IFOODIntegrator
{
    public class MerchantModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("shortId")]
        public string ShortId { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("address")]
        public AddressModel Address { get; set; }
    }
}
