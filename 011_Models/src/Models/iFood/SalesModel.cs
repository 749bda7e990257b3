/*
 * Maps one sales record: order id, date, status and period id, with nested billing, payment and
 * transfer blocks. Nested blocks stay null when their keys are absent, so check them before
 * reading.
 */
using Newtonsoft.Json;
using System;

namespace PelriRa.Models.iFood
{
    public class SalesModel
    {
        [JsonProperty("billing")]
        public SalesBillingModel Billing { get; set; }
        [JsonProperty("orderDateTime")]
        public DateTime OrderDateTime { get; set; }
        [JsonProperty("orderId")]
        public string OrderId { get; set; }
        [JsonProperty("orderStatus")]
        public string OrderStatus { get; set; }
        [JsonProperty("payment")]
        public SalesPaymentModel Payment { get; set; }
        [JsonProperty("periodId")]
        public string PeriodId { get; set; }
        [JsonProperty("transfer")]
        public SalesTransferModel Transfer { get; set; }
    }
}
