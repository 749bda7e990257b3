/*
 * Maps the delivery window of a scheduled order as start and end times. Copy returns a new
 * instance; both fields are DateTime structs, so they are copied by value.
 */
using Newtonsoft.Json;
using System;

namespace PelriRa.Models.iFood
{
    public class ScheduleModel
    {
        [JsonProperty("deliveryDateTimeEnd")]
        public DateTime DeliveryDateTimeEnd { get; set; }
        [JsonProperty("deliveryDateTimeStart")]
        public DateTime DeliveryDateTimeStart { get; set; }

        public ScheduleModel Copy()
        {
            return new ScheduleModel
            {
                DeliveryDateTimeEnd = DeliveryDateTimeEnd,
                DeliveryDateTimeStart = DeliveryDateTimeStart
            };
        }
    }
}
