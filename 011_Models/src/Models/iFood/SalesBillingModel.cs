/*
 * Maps the billing block of a sales record from JSON, with fees, rates, commissions, benefits and
 * totals all held as decimals. Each property binds to the camelCase key named in its JsonProperty
 * attribute. Keys missing from the JSON leave the value at zero.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class SalesBillingModel
    {
        [JsonProperty("acquirerFee")]
        public decimal AcquirerFee { get; set; }
        /// <summary>
        /// Each rate sits beside its amount, for example acquirerFee with acquirerFeeRate, but
        /// nothing here derives one from the other.
        /// </summary>
        [JsonProperty("acquirerFeeRate")]
        public decimal AcquirerFeeRate { get; set; }
        [JsonProperty("anticipationFee")]
        public decimal AnticipationFee { get; set; }
        [JsonProperty("anticipationFeeRate")]
        public decimal AnticipationFeeRate { get; set; }
        [JsonProperty("benefitIfood")]
        public decimal BenefitIfood { get; set; }
        [JsonProperty("benefitMerchant")]
        public decimal BenefitMerchant { get; set; }
        [JsonProperty("commission")]
        public decimal Commission { get; set; }
        [JsonProperty("commissionRate")]
        public decimal CommissionRate { get; set; }
        [JsonProperty("deliveryCommission")]
        public decimal DeliveryCommission { get; set; }
        [JsonProperty("deliveryFee")]
        public decimal DeliveryFee { get; set; }
        [JsonProperty("gmv")]
        public decimal GMV { get; set; }
        [JsonProperty("smallOrderFee")]
        public decimal SmallOrderFee { get; set; }
        /// <summary>
        /// TotalBag, TotalCredit and TotalDebit are kept as received; no code here checks them
        /// against the other fields.
        /// </summary>
        [JsonProperty("totalBag")]
        public decimal TotalBag { get; set; }
        [JsonProperty("totalCredit")]
        public decimal TotalCredit { get; set; }
        [JsonProperty("totalDebit")]
        public decimal TotalDebit { get; set; }
    }
}
