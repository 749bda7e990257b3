/*
 * Maps one JSON payment entry: currency, method, type, a prepaid flag and a decimal value, plus
 * optional card, cash and wallet sub-objects defined as nested classes. Copy rebuilds the entry,
 * and each nested class copies its own single field.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class PaymentMethodsModel
    {
        [JsonProperty("card")]
        public CardModel Card { get; set; }

        [JsonProperty("cash")]
        public CashModel Cash { get; set; }

        [JsonProperty("currency")]
        public string Currency { get; set; }

        [JsonProperty("method")]
        public string Method { get; set; }

        [JsonProperty("prepaid")]
        public bool Prepaid { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("value")]
        public decimal Value { get; set; }

        [JsonProperty("wallet")]
        public WalletModel Wallet { get; set; }

        /// <summary>
        /// The null-conditional calls keep absent card, cash or wallet sub-objects null in the
        /// copy. Present ones get their own instance.
        /// </summary>
        public PaymentMethodsModel Copy() => new PaymentMethodsModel()
        {
            Card = Card?.Copy(),
            Cash = Cash?.Copy(),
            Currency = Currency,
            Method = Method,
            Prepaid = Prepaid,
            Type = Type,
            Value = Value,
            Wallet = Wallet?.Copy(),
        };

        public class CardModel
        {
            [JsonProperty("brand")]
            public string Brand { get; set; }

            public CardModel Copy() => new CardModel()
            {
                Brand = Brand
            };
        }

        public class CashModel
        {
            /// <summary>
            /// Decimal read from JSON "changeFor"; it is the only data CashModel holds.
            /// </summary>
            [JsonProperty("changeFor")]
            public decimal ChangeFor { get; set; }

            public CashModel Copy() => new CashModel()
            {
                ChangeFor = ChangeFor
            };
        }

        public class WalletModel
        {
            [JsonProperty("name")]
            public string Name { get; set; }

            public WalletModel Copy() => new WalletModel()
            {
                Name = Name
            };
        }
    }
}
