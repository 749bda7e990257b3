/*
 * Holds the common JSON address fields, all kept as strings: formatted text, country, state, city,
 * neighborhood, street name, street number and postal code. DeliveryAddressModel extends it with
 * complement, reference and coordinates.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class AddressModel
    {
        [JsonProperty("formattedAddress")]
        public string FormattedAddress { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("neighborhood")]
        public string Neighborhood { get; set; }

        [JsonProperty("streetName")]
        public string StreetName { get; set; }

        [JsonProperty("streetNumber")]
        public string StreetNumber { get; set; }

        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }
    }
}
