/*
 * Deserializes one order item from JSON and, as soon as Newtonsoft.Json finishes, tries to match
 * it to a row of the local produtos table. OnDeserialized replaces a null sub-item list and blank
 * observations, then calls ValidaIdOpc. ValidaIdOpc picks a lookup based on the prefix letter of
 * ExternalCode, or of a single sub-item, and queries through Integration's helpers. A match yields
 * an IPedidoValido; no match or any error leaves Valido null. Every deserialized item therefore
 * runs database queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IFOODIntegrator
{
    public class ItemModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("quantity")]
        public int Quantity { get; set; }
        [JsonProperty("price")]
        public decimal Price { get; set; }
        [JsonProperty("subItemsPrice")]
        public decimal SubItemsPrice { get; set; }
        [JsonProperty("totalPrice")]
        public decimal TotalPrice { get; set; }
        [JsonProperty("discount")]
        public decimal Discount { get; set; }
        [JsonProperty("addition")]
        public decimal Addition { get; set; }
        [JsonProperty("subItems")]
        public List<SubItemModel> SubItems { get; set; }
        [JsonProperty("externalId")]
        public string ExternalId { get; set; }
        [JsonProperty("externalCode")]
        public string ExternalCode { get; set; }
        [JsonProperty("index")]
        public int Index { get; set; }
        [JsonProperty("observations")]
        public string Observations { get; set; }
        public short TipoIntegrador => 0;
        /// <summary>
        /// Null when no product was found; set only during deserialization.
        /// </summary>
        public IPedidoValido Valido { get; private set; }

        /// <summary>
        /// SubItems must be normalized before ValidaIdOpc runs, because that method reads
        /// SubItems.Count without a null check.
        /// </summary>
        [OnDeserialized()]
        public void OnDeserialized(StreamingContext context)
        {
            if (SubItems == null)
            {
                SubItems = new List<SubItemModel>();
            }
            if(string.IsNullOrWhiteSpace(Observations))
            {
                Observations = "";
            }
            Valido = ValidaIdOpc();
        }

        /// <summary>
        /// Chooses a lookup by the first letter of ExternalCode, compared case-sensitively, and
        /// strips that letter to get product codes. Letters other than G, P and T give null, and
        /// any exception is caught and also gives null.
        /// </summary>
        private IPedidoValido ValidaIdOpc()
        {
            try
            {
                // A null ExternalCode makes this comparison false, so null and empty both take the
                // else branch.
                if (ExternalCode?.Length > 0)
                {
                    var tipoOp = ExternalCode.Substring(0, 1);

                    switch (tipoOp)
                    {
                        case "G":
                            if (SubItems.Count == 0) return null;
                            // Find returns the first sub-item whose code contains P anywhere, not
                            // only as its prefix. That code minus its first character is the
                            // product code that gets checked.
                            var item = SubItems.Find(x => x.ExternalCode.Contains("P"));
                            if (item == null) return null;
                            string idProd = item.ExternalCode;
                            // Consultar returns null for an empty result, so a non-null table
                            // means Rows[0] exists and the product code is known.
                            using (var dt = Integration.Consultar("SELECT 1 FROM produtos WHERE codigo = ?", new List<Integration.ParameterSQL>() { new Integration.ParameterSQL("codigo", idProd.Substring(1), DbType.String) }))
                                if (dt != null && dt.Rows[0].ItemArray[0].ToString() == "1")
                                {
                                    // Example: Observations "no onion" with sub-items (1, Cola)
                                    // and (2, Fries) builds "no onion \1 Cola \2 Fries \", and
                                    // TrimEnd plus Trim turn it into "no onion \1 Cola \2 Fries".
                                    string opcstr = "";
                                    if (!string.IsNullOrWhiteSpace(Observations))
                                    {
                                        opcstr = Observations + " \\";
                                    }
                                    SubItems.ForEach(s =>
                                    {
                                        // Every sub-item whose code equals the product's code is
                                        // left out of the text, not only the one that was found.
                                        if (!s.ExternalCode.Equals(idProd))
                                            opcstr += s.Quantity + " " + s.Name + " \\";
                                    });

                                    return new IPedidoValido(idProd.Substring(1), opcstr.TrimEnd('\\').Trim());
                                }
                                else return null;
                        case "P":   // O código externo é do VALRALIN
                            // Here the item's own code names the product, so every sub-item goes
                            // into the text.
                            string consultaSql = "SELECT 1 FROM produtos WHERE codigo = ?";
                            var parameters = new List<Integration.ParameterSQL>
                            {
                                new Integration.ParameterSQL("codigo", ExternalCode.Substring(1), DbType.String)
                            };

                            using (var consulta = Integration.Consultar(consultaSql, parameters))
                                if (consulta != null && consulta.Rows[0].ItemArray[0].ToString() == "1")
                                {
                                    string opcstr = "";
                                    if (!string.IsNullOrWhiteSpace(Observations))
                                    {
                                        opcstr = Observations + " \\";
                                    }
                                    SubItems.ForEach(s =>
                                    {
                                        opcstr += s.Quantity + " " + s.Name + " \\";
                                    });

                                    return new IPedidoValido(ExternalCode.Substring(1), opcstr.TrimEnd('\\').Trim());
                                }
                                else return null;
                        // Find on an empty list gives null, so no Count check is needed. The two
                        // codes fill the gifood and iifood placeholders in list order.
                        case "T":
                            item = SubItems.Find(x => x.ExternalCode.Contains("P"));
                            if (item == null) return null;

                            var getID = Integration.ConsultarValor<int?>("SELECT codigo FROM produtos WHERE gifood = ? AND iifood = ?", new List<Integration.ParameterSQL>() { new Integration.ParameterSQL("gifood", ExternalCode.Substring(1), DbType.String), new Integration.ParameterSQL("iifood", item.ExternalCode.Substring(1), DbType.String) });

                            // ConsultarValor gives null when there is no row or the query fails,
                            // so a null id means no match.
                            var id = getID != null ? getID.ToString() : null;

                            if (!string.IsNullOrWhiteSpace(id))
                            {
                                var opcstr = "";
                                if (!string.IsNullOrWhiteSpace(Observations))
                                {
                                    opcstr = Observations + " \\";
                                }
                                SubItems.ForEach(s =>
                                {
                                    // Only the matched sub-item is left out, compared with Equals,
                                    // so other sub-items with the same code are still listed.
                                    if (!s.Equals(item))
                                    {
                                        opcstr += s.Quantity + " " + s.Name + " \\";
                                    }
                                });

                                return new IPedidoValido(id, opcstr.TrimEnd('\\').Trim());
                            }
                            return null;
                        default:
                            return null;
                    }
                }
                else if (SubItems.Count == 1 && SubItems[0].ExternalCode?.StartsWith("P") == true)
                {
                    // Reached only when there is no ExternalCode and exactly one sub-item whose
                    // code starts with P. That sub-item's code minus P is the product, and the
                    // sub-item alone forms the text.
                    string consultaSql = "SELECT 1 FROM produtos WHERE codigo = ?";
                    var parameters = new List<Integration.ParameterSQL>
                    {
                        new Integration.ParameterSQL("codigo", SubItems[0].ExternalCode.Substring(1), DbType.String)
                    };

                    using (var consulta = Integration.Consultar(consultaSql, parameters))
                        if (consulta != null && consulta.Rows[0].ItemArray[0].ToString() == "1")
                        {
                            string opcstr = "";
                            if (!string.IsNullOrWhiteSpace(Observations))
                            {
                                opcstr = Observations + " \\";
                            }
                            opcstr += SubItems[0].Quantity + " " + SubItems[0].Name + " \\";

                            return new IPedidoValido(SubItems[0].ExternalCode.Substring(1), opcstr.TrimEnd('\\').Trim());
                        }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }
    }
}
