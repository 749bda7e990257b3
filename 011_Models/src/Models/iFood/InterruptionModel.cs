/*
 * Maps a JSON interruption with an id, a description, a start and an end.
 */
using Newtonsoft.Json;
using System;

namespace PelriRa.Models.iFood
{
    public class InterruptionModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("start")]
        public DateTime Start { get; set; }

        [JsonProperty("end")]
        public DateTime End { get; set; }

        [JsonIgnore]
        public bool ShowId { get; set; } = true;

        /// <summary>
        /// Json.NET calls ShouldSerializeId by naming convention. Setting ShowId to false leaves
        /// "id" out of the output, while reading JSON still fills Id.
        /// </summary>
        public bool ShouldSerializeId() => ShowId;
    }
}
