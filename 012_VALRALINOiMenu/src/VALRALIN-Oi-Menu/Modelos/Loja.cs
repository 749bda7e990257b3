using Newtonsoft.Json;

namespace MelreLix.Modelos
{
    /// <summary>
    /// Binds a login reply made of a success flag, a message text and the integer
    /// id_estabelecimento, each taken from the JSON key of the same name.
    /// </summary>
    internal class Loja
    {//{"success":true,"message":"Autenticadoñ","id_estabelecimento":3991}
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("message")]
        public string message { get; set; }
        [JsonProperty("id_estabelecimento")]
        public int id_estabelecimento { get; set; }
    }
}
