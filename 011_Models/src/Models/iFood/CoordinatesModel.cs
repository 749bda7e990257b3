/*
 * Maps a JSON latitude and longitude as doubles; Copy returns a new instance holding the same two
 * values.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class CoordinatesModel
    {
        [JsonProperty("latitude")]
        public double Latitude { get; set; }

        [JsonProperty("longitude")]
        public double Longitude { get; set; }

        public CoordinatesModel Copy() => new CoordinatesModel()
        {
            Latitude = Latitude,
            Longitude = Longitude,
        };
    }
}
