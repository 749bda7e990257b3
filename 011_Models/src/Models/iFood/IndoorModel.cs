/*
 * Maps the JSON indoor block: delivery date and time, mode and table. Copy returns a new instance
 * holding the same three values.
 */
using Newtonsoft.Json;
using System;

namespace PelriRa.Models.iFood
{
    public class IndoorModel
    {
        [JsonProperty("deliveryDateTime")]
        public DateTime DeliveryDateTime { get; set; }

        [JsonProperty("mode")]
        public string Mode { get; set; }

        [JsonProperty("table")]
        public string Table { get; set; }

        public IndoorModel Copy() => new IndoorModel()
        {
            DeliveryDateTime = DeliveryDateTime,
            Mode = Mode,
            Table = Table
        };
    }
}
