/*
 * Holds only the localizer id read from the JSON id key.
 */
using Newtonsoft.Json;

namespace IFOODIntegrator
{
    public class LocalizerModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
