/*
 * Order list: each entry has an order id, a user name, an int pickup flag, created_at kept as a
 * string, and a store name.
 */
using System.Collections.Generic;

namespace EvviRel.Modelos
{
    // pedidos não lidos de uma conta
    class Pedidos
    {
        public List<Data> data { get; set; }

        internal class Data
        {
            public string order_id { get; set; }
            public string user_name { get; set; }
            public int order_is_pickup { get; set; }
            public string created_at { get; set; }
            public string store_name { get; set; }
        }
    }
}
