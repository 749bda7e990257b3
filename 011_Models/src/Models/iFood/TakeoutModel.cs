/*
 * Maps the takeout block of an order, with its mode and pickup time. PedidoModel.GetParagraph
 * prints TakeoutDateTime, and Copy returns a new instance with both values.
 */
using Newtonsoft.Json;
using System;

namespace PelriRa.Models.iFood
{
    public class TakeoutModel
    {
        [JsonProperty("mode")]
        public string Mode { get; set; }
        [JsonProperty("takeoutDateTime")]
        public DateTime TakeoutDateTime { get; set; }

        public TakeoutModel Copy()
        {
            return new TakeoutModel
            {
                Mode = Mode,
                TakeoutDateTime = TakeoutDateTime
            };
        }
    }
}
