/*
 * Reads a JSON API reply with a success flag, a token string and its type.
 */
using Newtonsoft.Json;


namespace EvvoVik.Modelos
{
    class Token
    {
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("type")]
        public string type { get; set; }
        [JsonProperty("token")]
        public string token { get; set; }

    }
}
