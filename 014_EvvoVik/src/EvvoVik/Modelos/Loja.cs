/*
 * Reads a JSON API reply with a success flag, a message and an integer id_estabelecimento.
 */
using Newtonsoft.Json;

namespace EvvoVik.Modelos
{
    class Loja
    {
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("message")]
        public string message { get; set; }
        [JsonProperty("id_estabelecimento")]
        public int id_estabelecimento { get; set; }


    }
}
