/*
 * Plain holder for three strings with no JSON name mapping.
 */
namespace PelriRa.Models.iFood
{
    public class AuthCodesModel
    {
        public string AuthCode { get; set; }
        public string Nome { get; set; }
        public string Verifier { get; set; }

    }
}
