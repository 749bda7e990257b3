/*
 * Maps the JSON delivery block: who delivers, the delivery address, the delivery date and time,
 * and the mode.
 */
using Newtonsoft.Json;
using System;

namespace PelriRa.Models.iFood
{
    public class DeliveryModel
    {
        [JsonProperty("deliveredBy")]
        public string DeliveredBy { get; set; }

        [JsonProperty("deliveryAddress")]
        public DeliveryAddressModel DeliveryAddress { get; set; }

        [JsonProperty("deliveryDateTime")]
        public DateTime DeliveryDateTime { get; set; }

        [JsonProperty("mode")]
        public string Mode { get; set; }

        /// <summary>
        /// Copy calls DeliveryAddress.Copy, so the new object gets its own address rather than
        /// sharing one.
        /// </summary>
        public DeliveryModel Copy() => new DeliveryModel()
        {
            DeliveredBy = DeliveredBy,
            DeliveryAddress = DeliveryAddress.Copy(),
            DeliveryDateTime = DeliveryDateTime,
            Mode = Mode
        };
    }
}
