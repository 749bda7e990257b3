using System.Collections.Generic;

// Pedidos lidos na validação da sincronização (Modulos/Pedidos.ValidarProcesso): id do pedido e se foi confirmado
namespace EvvoVik.road.modelo
{
    public class PedidosValidate
    {
        public string id { get; set; }
        public bool confirmado { get; set; }
    }
}

namespace EvvoVik.road.dao
{
    public class PedidosValidate
    {
        public List<modelo.PedidosValidate> lista = new List<modelo.PedidosValidate>();

        public void set(modelo.PedidosValidate pedido)
        {
            lista.RemoveAll(p => p.id == pedido.id);
            lista.Add(pedido);
        }
    }
}
