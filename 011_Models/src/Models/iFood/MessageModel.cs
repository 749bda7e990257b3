/*
 * Maps a JSON message made of "title", "subtitle" and "description" strings, with no logic.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class MessageModel
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("subtitle")]
        public string Subtitle { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }
    }
}
