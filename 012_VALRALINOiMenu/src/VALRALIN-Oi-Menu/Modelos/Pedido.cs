/*
 * Binds the order-list reply read from /api/v2/orders: a success flag, a count and a list of
 * orders. Each order has table, card and waiter, plus items that carry options and notes. Every
 * quantity and price is kept as a string and is only parsed later by the importer in Pedidos.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MelreLix.Modelos
{
    internal class Pedido
    {
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("data")]
        public List<Data> data { get; set; }
        [JsonProperty("count")]
        public int count { get; set; }
        internal class Data
        {
            [JsonProperty("id")]
            public string id { get; set; }
            [JsonProperty("date")]
            public string date { get; set; }
            [JsonProperty("table")]
            public string table { get; set; }
            [JsonProperty("card")]
            public string card { get; set; }
            [JsonProperty("waiter")]
            public string waiter { get; set; }
            /// <summary>
            /// The importer writes one itemcomanda row per entry, in list order. A null list ends
            /// the import with false.
            /// </summary>
            [JsonProperty("items")]
            public List<Items> items { get; set; }
            internal class Items
            {
                [JsonProperty("id")]
                public string id { get; set; }
                /// <summary>
                /// A code of "0" makes the importer take the real product codes from this item's
                /// options.
                /// </summary>
                [JsonProperty("code")]
                public string code { get; set; }
                [JsonProperty("name")]
                public string name { get; set; }
                /// <summary>
                /// Quantity and prices arrive as dot-decimal text such as "59.80". The importer
                /// divides priceFinal by quantity to get the unit price.
                /// </summary>
                [JsonProperty("quantity")]
                public string quantity { get; set; }
                [JsonProperty("price")]
                public string price { get; set; }
                [JsonProperty("priceFinal")]
                public string priceFinal { get; set; }
                /// <summary>
                /// Options whose code is "x" or empty are never used as product codes. The importer
                /// writes them into the item's obs text.
                /// </summary>
                [JsonProperty("options")]
                public List<Options> options { get; set; }
                [JsonProperty("notes")]
                public string[] notes { get; set; }
                [JsonProperty("extra_fileds")]
                public string extra_fileds { get; set; }
                internal class Options
                {
                    [JsonProperty("id")]
                    public string id { get; set; }
                    [JsonProperty("option_id")]
                    public string option_id { get; set; }
                    [JsonProperty("code")]
                    public string code { get; set; }
                    [JsonProperty("name")]
                    public string name { get; set; }
                    [JsonProperty("quantity")]
                    public string quantity { get; set; }
                    [JsonProperty("price")]
                    public string price { get; set; }
                    [JsonProperty("notes")]
                    public string[] notes { get; set; }
                    [JsonProperty("extra_fields")]
                    public string extra_fields { get; set; }
                }
            }
        }
    }
}
