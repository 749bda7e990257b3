/*
 * Maps an order's totals: subtotal, delivery fee, additional fees, benefits and order amount. Copy
 * returns a new instance with all five decimals. GetParagraph prints DeliveryFee and OrderAmount.
 * No code here checks that the amount matches the other fields.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class TotalModel
    {
        [JsonProperty("additionalFees")]
        public decimal AdditionalFees { get; set; }
        [JsonProperty("benefits")]
        public decimal Benefits { get; set; }
        [JsonProperty("deliveryFee")]
        public decimal DeliveryFee { get; set; }
        [JsonProperty("orderAmount")]
        public decimal OrderAmount { get; set; }
        [JsonProperty("subTotal")]
        public decimal SubTotal { get; set; }

        public TotalModel Copy()
        {
            return new TotalModel
            {
                AdditionalFees = AdditionalFees,
                Benefits = Benefits,
                DeliveryFee = DeliveryFee,
                OrderAmount = OrderAmount,
                SubTotal = SubTotal
            };
        }
    }
}
