/*
 * Maps a JSON customer with id, name, order count and document number, plus a nested phone object
 * holding a number and localizer fields. Copy duplicates the customer and calls PhoneModel.Copy,
 * so the copy gets its own phone instance rather than sharing one.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class CustomerModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("phone")]
        public PhoneModel Phone { get; set; }

        [JsonProperty("ordersCountOnRestaurant")]
        public long OrdersCountOnRestaurant { get; set; }

        [JsonProperty("documentNumber")]
        public string DocumentNumber { get; set; }

        public CustomerModel Copy() => new CustomerModel()
        {
            DocumentNumber = DocumentNumber,
            Id = Id,
            Name = Name,
            OrdersCountOnRestaurant = OrdersCountOnRestaurant,
            Phone = Phone.Copy()
        };

        public class PhoneModel
        {
            [JsonProperty("localizer")]
            public string Localizer { get; set; }

            [JsonProperty("localizerExpiration")]
            public string LocalizerExpiration { get; set; }

            [JsonProperty("number")]
            public string Number { get; set; }

            /// <summary>
            /// Renders the number, then " ID: ", then the localizer; number "X" with localizer "Y"
            /// gives "X ID: Y".
            /// </summary>
            public override string ToString() => Number + " ID: " + Localizer;

            public PhoneModel Copy() => new PhoneModel()
            {
                Localizer = Localizer,
                LocalizerExpiration = LocalizerExpiration,
                Number = Number
            };
        }
    }
}
