/*
 * Maps a named sponsorship amount from JSON. Copy returns a new instance with the same name and
 * value.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class SponsorshipValuesModel
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("value")]
        public decimal Value { get; set; }

        public SponsorshipValuesModel Copy()
        {
            return new SponsorshipValuesModel
            {
                Name = Name,
                Value = Value
            };
        }
    }
}
