/*
 * Maps a JSON benefit: its target, its target id, a decimal value and a list of sponsorship
 * values.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace PelriRa.Models.iFood
{
    public class BenefitModel
    {
        [JsonProperty("sponsorshipValues")]
        public List<SponsorshipValuesModel> SponsorshipValues { get; set; }

        [JsonProperty("target")]
        public string Target { get; set; }

        [JsonProperty("targetId")]
        public string TargetId { get; set; }

        [JsonProperty("value")]
        public decimal Value { get; set; }

        /// <summary>
        /// Copy builds a new list from each entry's own Copy result, so adding or removing entries
        /// in one list leaves the other list unchanged.
        /// </summary>
        public BenefitModel Copy() => new BenefitModel()
        {
            SponsorshipValues = SponsorshipValues.Select(item => item.Copy()).ToList(),
            Target = Target,
            TargetId = TargetId,
            Value = Value
        };
    }
}
