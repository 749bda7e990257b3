/*
 * Binds an API reply made of a success flag and a data array of strings.
 */
using Newtonsoft.Json;

namespace MelreLix.Modelos
{
    internal class Status
    {
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("data")]
        public string[] data { get; set; }
    }
}
