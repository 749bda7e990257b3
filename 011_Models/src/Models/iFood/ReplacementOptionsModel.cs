/*
 * Maps a replacement options object that holds a single mode string.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class ReplacementOptionsModel
    {
        [JsonProperty("mode")]
        public string Mode { get; set; }
    }
}
