/*
 * Maps one order's JSON from the orders API onto typed properties, using the names given in
 * JsonProperty. Money fields are decimal, and cupom and status have their own nested classes.
 * cliente and carrinho stay dynamic, so their nested shape is only read at runtime.
 */
using Newtonsoft.Json;
using System.Data.OleDb;

namespace EvvoVik.Modelos
{
    class Pedido
    {
        [JsonProperty("id_estabelecimento")]
        public int id_estabelecimento { get; set; }

        [JsonProperty("cod_pedido")]
        public string cod_pedido { get; set; }

        [JsonProperty("data")]
        public string data { get; set; }

        /// <summary>
        /// Stays null when the order has no coupon, and EventoTask then writes empty coupon
        /// columns.
        /// </summary>
        [JsonProperty("cupom")]
        public Cupom_ cupom { get; set; }

        [JsonProperty("tipo_entrega")]
        public string tipo_entrega { get; set; }

        [JsonProperty("categoria_pagamento")]
        public string categoria_pagamento { get; set; }

        [JsonProperty("forma_pagamento")]
        public string forma_pagamento { get; set; }

        [JsonProperty("valor_total")]
        public decimal valor_total { get; set; }
        [JsonProperty("observacao")]
        public string observacao { get; set; }
        [JsonProperty("taxa_entrega")]
        public decimal taxa_entrega { get; set; }
        [JsonProperty("nome_taxa_entrega")]
        public string nome_taxa_entrega { get; set; }
        /// <summary>
        /// A status id of 2 is the only value that ValidarProcesso reports as confirmed.
        /// </summary>
        [JsonProperty("status")]
        public Status_ status { get; set; }
        /// <summary>
        /// Newtonsoft fills dynamic properties with JSON token objects. EventoTask reads
        /// cliente.endereco and the cart items by member name, so a missing nested member only
        /// shows up when it is read.
        /// </summary>
        [JsonProperty("cliente")]
        public dynamic cliente { get; set; }
        [JsonProperty("carrinho")]
        public dynamic carrinho { get; set; }

        internal class Status_
        {
            [JsonProperty("id")]
            public int id { get; set; }
            [JsonProperty("status")]
            public string status { get; set; }
        }

        internal class Cupom_
        {
            [JsonProperty("codigo")]
            public string codigo { get; set; }
            [JsonProperty("tipo")]
            public string tipo { get; set; }
            [JsonProperty("valor")]
            public decimal valor { get; set; }
            [JsonProperty("desconto_maximo")]
            public decimal desconto_maximo { get; set; }
            [JsonProperty("desconto_valor")]
            public decimal desconto_valor { get; set; }
        }
    }
}
