/*
 * Pairs a matched local product code with the observation text built for it.
 */
namespace IFOODIntegrator
{
    public class IPedidoValido
    {
        public IPedidoValido(string id, string obs = "")
        {
            Id = id;
            Obs = obs;
        }
        public string Id { get; set; }
        public string Obs { get; set; }
    }
}
