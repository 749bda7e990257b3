/*
 * JSON shape of a benefit: a decimal value, its target and target id, and a nested
 * sponsorship-values object, all bound by JsonProperty keys.
 */
using Newtonsoft.Json;

namespace IFOODIntegrator
{
    public class BenefitModel
    {
        [JsonProperty("value")]
        public decimal Value { get; set; }
        [JsonProperty("target")]
        public string Target { get; set; }
        [JsonProperty("targetId")]
        public string TargetId { get; set; }
        [JsonProperty("sponsorshipValues")]
        public SponsorshipValuesModel SponsorshipValues { get; set; }
    }
}
