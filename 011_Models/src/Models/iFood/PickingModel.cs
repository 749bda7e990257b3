/*
 * Carries picking data, a picker string and replacement options, which Newtonsoft.Json maps to
 * camel-case JSON names.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class PickingModel
    {
        [JsonProperty("picker")]
        public string Picker { get; set; }
        [JsonProperty("replacementOptions")]
        public ReplacementOptionsModel ReplacementOptions { get; set; }

        /// <summary>
        /// Returns a new instance holding the same two property values.
        /// </summary>
        public PickingModel Copy()
        {
            return new PickingModel
            {
                Picker = Picker,
                ReplacementOptions = ReplacementOptions
            };
        }
    }
}
