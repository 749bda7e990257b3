/*
 * Extends AddressModel with coordinates, reference and complement. ToString joins street, number,
 * neighborhood, city and state on one line, and null parts concatenate as empty text.
 */
using Newtonsoft.Json;

namespace IFOODIntegrator
{
    public class DeliveryAddressModel : AddressModel
    {
        [JsonProperty("coordinates")]
        public CoordinatesModel Coordinates { get; set; }
        [JsonProperty("reference")]
        public string Reference { get; set; }
        [JsonProperty("complement")]
        public string Complement { get; set; }

        public override string ToString()
        {
            return StreetName + ", " + StreetNumber + " " + Neighborhood + " " + City + " - " + State;
        }
    }
}
