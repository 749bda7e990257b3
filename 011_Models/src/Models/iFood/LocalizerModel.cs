/*
 * Maps a JSON object that carries only an "id" string.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class LocalizerModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
