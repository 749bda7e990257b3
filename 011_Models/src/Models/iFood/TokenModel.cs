/*
 * Holds an access token, a refresh token, a lifetime in seconds and the local time the token was
 * obtained. The two expiry properties compare elapsed time against that start time. ToString
 * serializes the whole object as JSON, start time included.
 */
using Newtonsoft.Json;
using System;

namespace PelriRa.Models.iFood
{
    public class TokenModel
    {
        [JsonProperty("accessToken")]
        public string AccessToken { get; set; } = "";
        [JsonProperty("expiresIn")]
        public int ExpiresIn { get; set; }
        [JsonProperty("refreshToken")]
        public string RefreshToken { get; set; } = "";
        [JsonProperty("type")]
        public string Type { get; set; } = "";
        [JsonProperty("dataInicio")]
        public DateTime DataInicio { get; set; } = DateTime.Now;

        /// <summary>
        /// Example: ExpiresIn 3600 with DataInicio two hours ago gives 7200 elapsed seconds, which
        /// is at least 3600, so the token counts as expired. ExpiresIn 0 is always treated as
        /// expired.
        /// </summary>
        [JsonIgnore]
        public bool IsExpired => ExpiresIn == 0 || (DateTime.Now - DataInicio).TotalSeconds >= ExpiresIn;
        /// <summary>
        /// Uses a fixed 604800 seconds (seven days) from DataInicio, but still treats ExpiresIn 0
        /// as expired.
        /// </summary>
        [JsonIgnore]
        public bool IsRefreshExpired => ExpiresIn == 0 || (DateTime.Now - DataInicio).TotalSeconds >= 604800;

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
