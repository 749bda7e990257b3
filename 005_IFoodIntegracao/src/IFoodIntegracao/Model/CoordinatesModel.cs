/*
 * Latitude and longitude pair deserialized from JSON as doubles.
 */
using Newtonsoft.Json;

namespace IFOODIntegrator
{
    public class CoordinatesModel
    {
        [JsonProperty("latitude")]
        public double Latitude { get; set; }
        [JsonProperty("longitude")]
        public double Longitude { get; set; }
    }
}
