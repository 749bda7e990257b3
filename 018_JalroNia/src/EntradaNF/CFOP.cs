using System.Data;

namespace EntradaNF
{
    /// <summary>Pesquisa de CFOP: "E" lista os de entrada (1, 2, 3), "S" os de saída (5, 6, 7).</summary>
    public class CFOP : ListaPesquisa
    {
        public static string tipo = "S";
        public string numeroCFOP = "";

        public CFOP() : base("CFOP", "SELECT numero, descricao FROM cfop WHERE LEFT(numero, 1) IN ('1', '2', '3') = (? = 'E') ORDER BY numero", tipo)
        {
        }

        protected override void Escolher(DataRow linha)
        {
            numeroCFOP = linha["numero"].ToString();
        }
    }
}
