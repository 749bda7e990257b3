/*
 * Holds a user code response: the code, its lifetime in seconds, a verifier and two verification
 * links. The strings default to empty, so a new instance has no null strings. DataInicio defaults
 * to the creation time, and ToString serializes it along with the other properties.
 */
using Newtonsoft.Json;
using System;

namespace PelriRa.Models.iFood
{
    public class UserCodeModel
    {
        [JsonProperty("userCode")]
        public string UserCode { get; set; } = "";
        [JsonProperty("expiresIn")]
        public int ExpiresIn { get; set; }
        [JsonProperty("authorizationCodeVerifier")]
        public string AuthorizationCodeVerifier { get; set; } = "";
        [JsonProperty("verificationUrl")]
        public string VerificationUrl { get; set; } = "";
        [JsonProperty("verificationUrlComplete")]
        public string VerificationUrlComplete { get; set; } = "";
        public DateTime DataInicio { get; set; } = DateTime.Now;

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
