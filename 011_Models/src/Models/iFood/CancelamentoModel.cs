/*
 * Pairs a code with a reason text and offers two outputs: a "code - reason" display string, and a
 * JSON body that sends the code as cancellationCode and the upper-cased reason as details.
 */
namespace PelriRa.Models.iFood
{
    public class CancelamentoModel
    {
        public CancelamentoModel(string codigo, string motivo)
        {
            Codigo = codigo;
            Motivo = motivo;
        }

        public string Codigo { get; set; }
        public string Motivo { get; set; }
        public string Display => Codigo + " - " + Motivo;
        public string Json => "{ \"cancellationCode\": \"" + Codigo + "\", \"details\": \"" + Motivo.ToUpper() + "\" }";
    }
}
