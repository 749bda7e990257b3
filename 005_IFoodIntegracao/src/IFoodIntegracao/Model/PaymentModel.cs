/*
 * One order payment mapped from JSON by Newtonsoft, with a readable one-line summary.
 */
using Newtonsoft.Json;

namespace IFOODIntegrator
{
    public class PaymentModel
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("value")]
        public decimal Value { get; set; }

        [JsonProperty("prepaid")]
        public bool Prepaid { get; set; }

        [JsonProperty("changeFor")]
        public decimal? ChangeFor { get; set; }

        public override string ToString()
        {
            // Amounts use the current culture's N format; a null or zero ChangeFor adds no change
            // text, since the lifted comparison with null is false.
            return $"{Name} R$ {Value:N}" + (Prepaid ? " (PAGO ONLINE)" : "") + (ChangeFor > 0 ? $" Troco para R$ {ChangeFor:N}" : "");
        }
    }
}
