/*
 * Maps a JSON merchant's "id" and "name"; Copy returns a new instance holding the same two
 * strings.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class MerchantModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        public MerchantModel Copy() => new MerchantModel()
        {
            Id = Id,
            Name = Name
        };
    }
}
