/*
 * Token reply: data holds access and refresh tokens, the token type, a user token and both expiry
 * values as integers.
 */
namespace EvviRel.Modelos
{
    class Token
    {
        public Data data { get; set; }

        internal class Data
        {
            public string access_token { get; set; }
            public string refresh_token { get; set; }
            public string token_type { get; set; }
            public string user_token { get; set; }
            public int expires_in { get; set; }
            public int refresh_expires_in { get; set; }
        }
    }
}
