/*
 * Maps one validation entry of a store status, with code, id, state and a nested message.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class ValidationsModel
    {
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("message")]
        public MessageModel Message { get; set; }
        [JsonProperty("state")]
        public string State { get; set; }
    }
}
