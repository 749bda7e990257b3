/*
 * Maps a store status response: availability, state, operation and sales channel, plus a message,
 * a reopenable block and a list of validations. This class defines no Copy, and a missing
 * validations list stays null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace PelriRa.Models.iFood
{
    public class StatusLojaModel
    {
        [JsonProperty("available")]
        public bool Available { get; set; }
        [JsonProperty("message")]
        public MessageModel Message { get; set; }
        [JsonProperty("operation")]
        public string Operation { get; set; }
        [JsonProperty("reopenable")]
        public ReopenableModel Reopenable { get; set; }
        [JsonProperty("salesChannel")]
        public string SalesChannel { get; set; }
        [JsonProperty("state")]
        public string State { get; set; }
        [JsonProperty("validations")]
        public List<ValidationsModel> Validations { get; set; }
    }
}
