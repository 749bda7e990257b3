using Newtonsoft.Json;

namespace MelreLix.Modelos
{
    /// <summary>
    /// An error reply; message may itself carry a JSON-encoded object of field errors, as in the
    /// sample.
    /// </summary>
    internal class Erro
    {
        /*se vir erro:
        {
    "success":false,
    "message":"{\"name\":\"\"name\" is required\",\"price\":\"\"price\" is required\"}"
        }*/
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("message")]
        public string message { get; set; }
    }
}
