/*
 * Maps one sub-item of an order item, with identifiers, name, unit, quantity and prices. Copy
 * builds a new instance field by field. Every field is a string, int or decimal, so the copy holds
 * no mutable object shared with the original.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class SubItemModel
    {
        [JsonProperty("addition")]
        public decimal Addition { get; set; }
        [JsonProperty("ean")]
        public string EAN { get; set; }
        [JsonProperty("externalCode")]
        public string ExternalCode { get; set; }
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("index")]
        public int Index { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        /// <summary>
        /// Price, UnitPrice and Addition are stored as received; nothing here computes one from
        /// another or from Quantity.
        /// </summary>
        [JsonProperty("price")]
        public decimal Price { get; set; }
        [JsonProperty("quantity")]
        public int Quantity { get; set; }
        [JsonProperty("unit")]
        public string Unit { get; set; }
        [JsonProperty("unitPrice")]
        public decimal UnitPrice { get; set; }

        public SubItemModel Copy()
        {
            return new SubItemModel
            {
                Addition = Addition,
                EAN = EAN,
                ExternalCode = ExternalCode,
                Id = Id,
                Index = Index,
                Name = Name,
                Price = Price,
                Quantity = Quantity,
                Unit = Unit,
                UnitPrice = UnitPrice
            };
        }
    }
}
