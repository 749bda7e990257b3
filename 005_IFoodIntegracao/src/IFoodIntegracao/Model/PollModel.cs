/*
 * One polled event mapped from JSON: its id, code, correlationId and createdAt read as a DateTime.
 */
using System;
using Newtonsoft.Json;

namespace IFOODIntegrator
{
    public class PollModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("correlationId")]
        public string CorrelationId { get; set; }

        [JsonProperty("createdAt")]
        public DateTime CreatedAt { get; set; }
    }
}
