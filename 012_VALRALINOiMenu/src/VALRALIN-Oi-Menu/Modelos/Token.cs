/*
 * Binds the token reply: a success flag, the token type ("Bearer" in the sample) and the token
 * string.
 */
using Newtonsoft.Json;

namespace MelreLix.Modelos
{
    internal class Token
    {
        /*{
    "success":true,
    "type":"Bearer",
    "token":"eyJ0..."
}*/
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("type")]
        public string type { get; set; }
        [JsonProperty("token")]
        public string token { get; set; }
    }
}
