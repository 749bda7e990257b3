namespace IFOODIntegrator
{
    // Tipos do modelo antigo (v1) citados por Order.cs (Itens, PedidoClass); nenhum job os usa.
    public class SubItens
    {
    }

    public class Client
    {
    }

    public class DeliveryAddress
    {
    }
}
