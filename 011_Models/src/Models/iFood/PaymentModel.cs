/*
 * Maps the payments section of an order's JSON: a list of methods plus the pending and prepaid
 * amounts.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace PelriRa.Models.iFood
{
    public class PaymentModel
    {
        [JsonProperty("methods")]
        public List<PaymentMethodsModel> Methods { get; set; }
        [JsonProperty("pending")]
        public decimal Pending { get; set; }
        [JsonProperty("prepaid")]
        public decimal Prepaid { get; set; }

        /// <summary>
        /// Each method is copied through its own Copy. Methods must be non-null, or Select throws.
        /// </summary>
        public PaymentModel Copy()
        {
            return new PaymentModel
            {
                Methods = Methods.Select(item => item.Copy()).ToList(),
                Pending = Pending,
                Prepaid = Prepaid
            };
        }
    }
}
