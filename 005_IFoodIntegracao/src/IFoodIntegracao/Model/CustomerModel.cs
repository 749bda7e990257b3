/*
 * JSON shape of a customer, bound by JsonProperty keys, with one fix-up after deserialization so
 * the tax-payer number is an empty string rather than null or blank.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IFOODIntegrator
{
    public class CustomerModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("uuid")]
        public string UUId { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("phone")]
        public string Phone { get; set; }
        [JsonProperty("ordersCountOnRestaurant")]
        public long OrdersCountOnRestaurant { get; set; }
        [JsonProperty("taxPayerIdentificationNumber")]
        public string TaxPayerIdentificationNumber { get; set; }

        /// <summary>
        /// Newtonsoft.Json calls this after filling the object; a blank or missing number becomes
        /// an empty string.
        /// </summary>
        [OnDeserialized()]
        public void OnDeserialized(StreamingContext context)
        {
            if (string.IsNullOrWhiteSpace(TaxPayerIdentificationNumber))
            {
                TaxPayerIdentificationNumber = "";
            }
        }

    }
}
