/*
 * Maps a store status reopenable block: an identifier, a type and a flag for whether the store can
 * reopen.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class ReopenableModel
    {
        [JsonProperty("identifier")]
        public string Identifier { get; set; }
        [JsonProperty("reopenable")]
        public bool Reopenable { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
