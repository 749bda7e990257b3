/*
 * Reads the success flag and message fields of a JSON API reply.
 */
using Newtonsoft.Json;

namespace EvvoVik.Modelos
{
    class Erro
    {
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("message")]
        public string message { get; set; }

        
    }
}
