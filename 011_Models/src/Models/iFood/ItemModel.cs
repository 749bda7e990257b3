/*
 * Maps a JSON order item and, right after deserialization, tries to resolve it to a local product.
 * OnDeserialized makes sure Options is not null and then calls Validate. Validate reads the item's
 * external code, or without one its single option, to pick a product id. It checks that id through
 * DataAccess queries on the produtos table and joins the remaining options into an observation
 * text. The result is stored in ItemValido, and IsValid is true only when ItemValido is set; any
 * exception along the way leaves the item invalid instead of propagating.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace PelriRa.Models.iFood
{
    public class ItemModel
    {
        [JsonProperty("ean")]
        public string EAN { get; set; }

        [JsonProperty("externalCode")]
        public string ExternalCode { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }

        [JsonProperty("index")]
        public int Index { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("observations")]
        public string Observations { get; set; }

        [JsonProperty("options")]
        public List<SubItemModel> Options { get; set; }

        [JsonProperty("optionsPrice")]
        public decimal OptionsPrice { get; set; }

        [JsonProperty("price")]
        public decimal Price { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("totalPrice")]
        public decimal TotalPrice { get; set; }

        [JsonProperty("unit")]
        public string Unit { get; set; }

        [JsonProperty("unitPrice")]
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// Set only by Validate or Copy; null means the item could not be resolved.
        /// </summary>
        public ItemValidoModel ItemValido { get; private set; }

        public bool IsValid { get; private set; }

        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            // Validate calls Options.Count and Find, so a missing options array is replaced by an
            // empty list first.
            if (Options == null)
                Options = new List<SubItemModel>();

            Validate();
        }

        /// <summary>
        /// Copy carries over IsValid and ItemValido as they are and does not call Validate, so
        /// copying runs no query.
        /// </summary>
        public ItemModel Copy() => new ItemModel()
        {
            EAN = EAN,
            ExternalCode = ExternalCode,
            Id = Id,
            ImageUrl = ImageUrl,
            Index = Index,
            IsValid = IsValid,
            ItemValido = ItemValido?.Copy(),
            Name = Name,
            Observations = Observations,
            Options = Options.Select(item => item.Copy())?.ToList(),
            OptionsPrice = OptionsPrice,
            Price = Price,
            Quantity = Quantity,
            TotalPrice = TotalPrice,
            Unit = Unit,
            UnitPrice = UnitPrice
        };

        public void Validate()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(ExternalCode))
                {
                    string observacoes;
                    // The upper-cased first character selects the branch and the rest must parse
                    // as an integer. "p12" gives "P" and 12, while "P" alone or "PX" fails
                    // Convert.ToInt32 and ends in the catch.
                    string tamanho = ExternalCode.Substring(0, 1).ToUpper();
                    int id = Convert.ToInt32(ExternalCode.Substring(1));

                    switch (tamanho)
                    {
                        // G branch: the item's own number is discarded, and the product comes from
                        // the first option whose code starts with P in either case.
                        case "G":
                            if (Options.Count == 0)
                                throw new Exception();

                            else
                            {
                                SubItemModel subItem = Options.Find(s => s.ExternalCode?.StartsWith("P", StringComparison.OrdinalIgnoreCase) ?? false);

                                if (subItem == null)
                                    throw new Exception();

                                id = Convert.ToInt32(subItem.ExternalCode.Substring(1));

                                if (!DataAccess.QueryFirst<bool>("SELECT 1 FROM produtos WHERE codigo = @Codigo", new { Codigo = id }))
                                    throw new Exception();

                                // Observations comes first, then every option except those sharing
                                // the chosen option's code, each written as "quantity name" and
                                // joined by " \". With Observations "extra" and one other option
                                // of 2 "Bacon", the result is "extra \2 Bacon". With no other
                                // options, the trailing backslash and space are trimmed, leaving
                                // "extra".
                                observacoes = ((string.IsNullOrWhiteSpace(Observations) ? "" : Observations + " \\") + string.Join(" \\", Options.Where(s => !(s.ExternalCode?.Equals(subItem.ExternalCode) ?? false)).Select(s => string.Format("{0} {1}", s.Quantity, s.Name)))).TrimEnd('\\').Trim();
                                ItemValido = new ItemValidoModel() { OBS = observacoes, IdProduto = id };
                            }
                            break;

                        // P branch: the item's own number is the product id, and every option goes
                        // into the observation text.
                        case "P":
                            if (!DataAccess.QueryFirst<bool>("SELECT 1 FROM produtos WHERE codigo = @Codigo", new { Codigo = id }))
                                throw new Exception();

                            observacoes = ((string.IsNullOrWhiteSpace(Observations) ? "" : Observations + " \\") + string.Join(" \\", Options.Select(s => string.Format("{0} {1}", s.Quantity, s.Name)))).TrimEnd('\\').Trim();
                            ItemValido = new ItemValidoModel() { OBS = observacoes, IdProduto = id };
                            break;

                        // T branch: the item's number is matched against gifood, and the first and
                        // last P-coded options are matched against iifood. When there is a single
                        // P option, both searches return the same object.
                        case "T":
                            SubItemModel meioASUm = Options.Find(s => s.ExternalCode?.StartsWith("P", StringComparison.OrdinalIgnoreCase) ?? false);

                            if (meioASUm == null)
                                throw new Exception();

                            SubItemModel meioADois = Options.FindLast(s => s.ExternalCode?.StartsWith("P", StringComparison.OrdinalIgnoreCase) ?? false);
                            int idFinal = 0;
                            string idMeiaATres;

                            if ((object)meioADois == (object)meioASUm)
                            {
                                meioADois = null;
                                idMeiaATres = "";
                                idFinal = DataAccess.QueryFirst<int>("SELECT codigo FROM produtos WHERE gifood = @GIfood AND iifood = @IIfood", new { GIfood = id, IIfood = meioASUm.ExternalCode.Substring(1) });
                            }
                            else
                            {
                                // Where false sorts before true, ordering by the comparison puts
                                // the row that does not match the last option's code first, so
                                // r[0] is the first option's product.
                                var r = DataAccess.Query<int>("SELECT codigo FROM produtos WHERE gifood = @GIfood AND iifood IN (@IIfood, @IIfoodMeia) ORDER BY iifood = @IIfoodMeia", new { GIfood = id, IIfood = meioASUm.ExternalCode.Substring(1), IIfoodMeia = meioADois.ExternalCode.Substring(1) })?.ToList();

                                // Two rows give the product and the second id. One row is accepted
                                // only when both options carry the same code. Anything else leaves
                                // idFinal at 0, and the item becomes invalid.
                                if (r?.Count == 2)
                                {
                                    idFinal = r[0];
                                    idMeiaATres = r[1].ToString();
                                }
                                else if (r?.Count == 1 && meioADois.ExternalCode == meioASUm.ExternalCode)
                                {
                                    idFinal = r[0];
                                    idMeiaATres = r[0].ToString();
                                }
                                else
                                {
                                    idFinal = 0;
                                    idMeiaATres = "";
                                }
                            }

                            if (idFinal > 0)
                            {
                                // Both matched options are left out of the observation text,
                                // compared with Equals; the other options are formatted as in the
                                // other branches.
                                observacoes = ((string.IsNullOrWhiteSpace(Observations) ? "" : Observations + " \\") + string.Join(" \\", Options.Where(s => !s.Equals(meioASUm) && (meioADois == null || !s.Equals(meioADois))).Select(s => string.Format("{0} {1}", s.Quantity, s.Name)))).TrimEnd('\\').Trim();
                                ItemValido = new ItemValidoModel() { OBS = observacoes, IdProduto = idFinal, IdMeia = idMeiaATres };
                            }
                            else
                                throw new Exception();

                            break;

                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    // Without an external code, the item resolves only when it has exactly one
                    // option and that option's code starts with an upper-case P.
                    if (Options.Count == 1 && (Options[0].ExternalCode?.StartsWith("P") ?? false))
                    {
                        int id = Convert.ToInt32(Options[0].ExternalCode.Substring(1));

                        if (DataAccess.QueryFirst<bool>("SELECT 1 FROM produtos WHERE codigo = @Codigo", new { Codigo = id }))
                        {
                            // Here the option is appended with a trailing " \", which TrimEnd
                            // removes; with no Observations, an option of 1 "Cola" gives "1 Cola".
                            string observacoes = ((string.IsNullOrWhiteSpace(Observations) ? "" : Observations + " \\") + string.Format("{0} {1} \\", Options[0].Quantity, Options[0].Name)).TrimEnd('\\').Trim();
                            ItemValido = new ItemValidoModel() { OBS = observacoes, IdProduto = id };
                        }
                        else
                            throw new Exception();
                    }
                    else
                        throw new Exception();
                }
            }
            catch
            {
                // Any failure, including parsing and database errors, also clears a result set by
                // an earlier call.
                ItemValido = null;
            }

            IsValid = ItemValido != null;
        }
    }
}
