/*
 * Binds a reply whose message can sit either at the top level or inside a data object. Both places
 * are mapped, and whichever one is absent stays null.
 */
using Newtonsoft.Json;

namespace MelreLix.Modelos
{
    internal class EventosLite
    {
        /*{
 "success":true,
 "data":{
"message":"4942946"
    }
}*/
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("data")]
        public Data data { get; set; }
        [JsonProperty("message")]
        public string message { get; set; }
        internal class Data
        {
            [JsonProperty("message")]
            public string message { get; set; }
        }
    }
}
