/*
 * Defines the order as it arrives in JSON, plus a second set of order types that hold their values
 * as strings. Newtonsoft.Json fills PedidoModel and SubItemModel, then calls their OnDeserialized
 * callbacks once every property is bound. Those callbacks replace absent values with defaults.
 * PedidoModel's callback also runs a database query for the first payment and records whether it
 * maps to a known payment condition. The structs and PedidoClass are filled only through their
 * constructors, and PedidoClass always ends up with a non-null AcknowledgmentEvents list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Data;

namespace IFOODIntegrator
{
    /// <summary>
    /// Deserialization target for one order. Nested objects and lists stay null when the JSON omits
    /// them, except the two lists the callback defaults.
    /// </summary>
    public class PedidoModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("shortReference")]
        public string ShortReference { get; set; }

        [JsonProperty("createdAt")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("scheduled")]
        public bool Scheduled { get; set; }

        [JsonProperty("subTotal")]
        public decimal SubTotal { get; set; }

        [JsonProperty("totalPrice")]
        public decimal TotalPrice { get; set; }

        [JsonProperty("deliveryFee")]
        public decimal DeliveryFee { get; set; }

        [JsonProperty("deliveryDateTime")]
        public DateTime DeliveryDateTime { get; set; }

        [JsonProperty("preparationStartDateTime")]
        public DateTime PreparationStartDateTime { get; set; }

        [JsonProperty("preparationTimeInSeconds")]
        public int PreparationTimeInSeconds { get; set; }

        [JsonProperty("isTest")]
        public bool IsTest { get; set; }

        [JsonProperty("tags")]
        public List<string> Tags { get; set; }

        [JsonProperty("replacementOptions")]
        public ReplacementOptionsModel ReplacementOptions { get; set; }

        [JsonProperty("merchant")]
        public MerchantModel Merchant { get; set; }

        [JsonProperty("payments")]
        public List<PaymentModel> Payments { get; set; }

        [JsonProperty("customer")]
        public CustomerModel Customer { get; set; }

        [JsonProperty("items")]
        public List<ItemModel> Items { get; set; }

        [JsonProperty("deliveryAddress")]
        public DeliveryAddressModel DeliveryAddress { get; set; }

        [JsonProperty("localizer")]
        public LocalizerModel Localizer { get; set; }

        [JsonProperty("benefits")]
        public List<BenefitModel> Benefits { get; set; }

        [JsonProperty("deliveryMethod")]
        public DeliveryMethodModel DeliveryMethod { get; set; }

        /// <summary>
        /// Has no JsonProperty attribute, so Json.NET matches it by its own property name; when the
        /// JSON lacks it, the callback supplies an empty list.
        /// </summary>
        public List<string> AcknowledgmentEvents { get; set; }

        /// <summary>
        /// The setter is private, so Json.NET leaves it alone under default settings and only the
        /// OnDeserialized callback assigns it.
        /// </summary>
        public bool PagamentoValido { get; private set; }

        /// <summary>
        /// Runs after all JSON properties are bound, which is why Payments can already be read
        /// here.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            // Benefits is null when the key is missing or holds JSON null; replacing it lets
            // callers iterate without a null check.
            if (Benefits == null)
            {
                Benefits = new List<BenefitModel>();
            }
            if (AcknowledgmentEvents == null)
            {
                AcknowledgmentEvents = new List<string>();
            }

            // Must run after binding because it reads Payments; the result is computed once, so
            // later changes to Payments do not update it.
            PagamentoValido = VerificarFormaPagamento(); 
        }

        /// <summary>
        /// Returns true when the first payment's code has at least one row in ifoodpgto joined to
        /// condpgto, and false otherwise.
        /// </summary>
        private bool VerificarFormaPagamento()
        {
            try
            {
                // The single positional placeholder is bound by list order, not by name, so the
                // parameter list must keep one entry in this position.
                string comandoSql = "SELECT c.Descricao, i.tipo FROM ifoodpgto i INNER JOIN condpgto c ON c.idCond = i.idpgto AND i.idifood = ?";

                List<Integration.ParameterSQL> parameters = new List<Integration.ParameterSQL>();
                // Only the first payment is checked. For example, with payments of codes A and B,
                // only A is looked up. A null or empty Payments list throws here, and the catch
                // turns that into false.
                parameters.Add(new Integration.ParameterSQL("idifood", Payments[0].Code, DbType.String));

                // The using block disposes the returned table once the row count has been read.
                using (DataTable dt = Integration.Consultar(comandoSql, parameters))
                {
                    // A null table is treated the same as zero rows, which gives false.
                    return dt != null && dt.Rows.Count > 0;
                }
            }
            catch
            {
                // Any failure, whether from indexing or the query, yields false, so
                // deserialization itself never fails because of this check.
                return false;
            }
        }
    }

    /// <summary>
    /// Holds the order's replacement mode string exactly as received.
    /// </summary>
    public class ReplacementOptionsModel
    {
        [JsonProperty("mode")]
        public string Mode { get; set; }
    }

    /// <summary>
    /// Amounts of a benefit split between two sponsors. The JSON keys are upper case and mapped
    /// explicitly.
    /// </summary>
    public class SponsorshipValuesModel
    {
        [JsonProperty("IFOOD")]
        public decimal IFood { get; set; }

        [JsonProperty("MERCHANT")]
        public decimal Merchant { get; set; }
    }

    /// <summary>
    /// One subitem of an order item as received in JSON.
    /// </summary>
    public class SubItemModel
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("price")]
        public decimal Price { get; set; }

        [JsonProperty("totalPrice")]
        public decimal TotalPrice { get; set; }

        [JsonProperty("discount")]
        public decimal Discount { get; set; }

        [JsonProperty("addition")]
        public decimal Addition { get; set; }

        [JsonProperty("externalId")]
        public string ExternalId { get; set; }

        [JsonProperty("externalCode")]
        public string ExternalCode { get; set; }

        [JsonProperty("index")]
        public int Index { get; set; }

        /// <summary>
        /// Runs after binding to normalize ExternalCode.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            // Null, empty and whitespace-only codes all become an empty string. For example, "  "
            // becomes "", while " 12 " is kept untrimmed.
            if (string.IsNullOrWhiteSpace(ExternalCode))
            {
                ExternalCode = "";
            }
        }
    }

    /// <summary>
    /// A payment part with every value stored as a string; used in PedidoClass.Parts.
    /// </summary>
    public struct Pagament
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public string Value { get; set; }
        public string Prepaid { get; set; }
        public string ExternalCode { get; set; }
        public string Issuer { get; set; }

        /// <summary>
        /// Copies each argument into the matching property without validation or conversion.
        /// </summary>
        public Pagament(string name, string code, string value, string prepaid, string externalCode, string issuer)
        {
            Name = name;
            Code = code;
            Value = value;
            Prepaid = prepaid;
            ExternalCode = externalCode;
            Issuer = issuer;
        }
    }

    /// <summary>
    /// An order item in string form, with its subitems and an observation text passed as the last
    /// constructor argument.
    /// </summary>
    public struct Itens
    {
        public string Name { get; set; }
        public string Quantity { get; set; }
        public string Price { get; set; }
        public string SubItemsPrice { get; set; }
        public string TotalPrice { get; set; }
        public string Discount { get; set; }
        public string Addition { get; set; }
        public string ExternalCode { get; set; }
        public List<SubItens> Subitens { get; set; }
        public string Observacao { get; set; } 

        /// <summary>
        /// The observations argument is stored in Observacao; the other arguments go to the
        /// properties of the same names.
        /// </summary>
        public Itens(string name, string quantity, string price, string subItemsPrice, string totalPrice, string discount, string addition, string externalCode, List<SubItens> subitens, string observations)
        {
            Name = name;
            Quantity = quantity;
            Price = price;
            SubItemsPrice = subItemsPrice;
            TotalPrice = totalPrice;
            Discount = discount;
            Addition = addition;
            ExternalCode = externalCode;
            Subitens = subitens;
            Observacao = observations;
        }
    }

    /// <summary>
    /// String pair for the two sponsor amounts; the second property is named MERCHAT but receives
    /// the merchant argument.
    /// </summary>
    public struct SponsorshipValues
    {
        public string IFOOD { get; set; }
        public string MERCHAT { get; set; }

        public SponsorshipValues(string ifood, string merchant)
        {
            this.IFOOD = ifood;
            this.MERCHAT = merchant;
        }
    }

    /// <summary>
    /// A benefit's value, target and sponsor split, all held as strings.
    /// </summary>
    public struct Benefits
    {
        public string Value { get; set; }
        public string Target { get; set; }
        public SponsorshipValues SponsorshipValues { get; set; }

        public Benefits(string value, string target, SponsorshipValues sponsorshipValues)
        {
            Value = value;
            Target = target;
            SponsorshipValues = sponsorshipValues;
        }
    }

    /// <summary>
    /// Wraps only a localizer id.
    /// </summary>
    public struct Localizer
    {
        public string Id { get; set; }

        public Localizer(string id)
        {
            Id = id;
        }
    }

    /// <summary>
    /// Order in string form, built from the constructor arguments rather than by JSON binding.
    /// </summary>
    public class PedidoClass
    {
        public string Id { get; set; }
        public string Reference { get; set; }
        public string ShortReference { get; set; }
        public DateTime CreatedAt { get; set; }
        public string Type { get; set; }
        public string SubTotal { get; set; }
        public string TotalPrice { get; set; }
        public string DeliveryFee { get; set; }
        public string ChangeFor { get; set; }
        public DateTime DeliveryDateTime { get; set; }
        public List<Pagament> Parts { get; set; }
        public Client Clients { get; set; }
        public List<Itens> Itens { get; set; }
        public DeliveryAddress DeliveryAddress { get; set; }
        public Localizer Localizer { get; set; }
        public DateTime PreparationStartDateTime { get; set; }
        public List<Benefits> Benefits { get; set; }
        
        public List<string> AcknowledgmentEvents { get; set; } 

        /// <summary>
        /// Assigns every argument as given, with no null checks, except acknowledgmentEvents, which
        /// defaults to a new empty list when omitted or null.
        /// </summary>
        public PedidoClass(string id, string reference, string shortReference, DateTime createdAt, string type, List<Pagament> parts, Client client, List<Itens> itens, string subTotal, string totalPrice, string deliveryFee, DeliveryAddress deliveryAddress, Localizer localizer, DateTime deliveryDateTime, string changefor, DateTime preparationStartDateTime, List<Benefits> benefits, List<string> acknowledgmentEvents = null)
        {
            Id = id;
            Reference = reference;
            ShortReference = shortReference;
            CreatedAt = createdAt;
            Type = type;
            Parts = parts;
            Clients = client;
            Itens = itens;
            SubTotal = subTotal;
            TotalPrice = totalPrice;
            DeliveryFee = deliveryFee;
            DeliveryAddress = deliveryAddress;
            DeliveryDateTime = deliveryDateTime;
            Localizer = localizer;
            ChangeFor = changefor; 
            PreparationStartDateTime = preparationStartDateTime;
            Benefits = benefits;
            // INICIALIZA A LISTA
            AcknowledgmentEvents = acknowledgmentEvents ?? new List<string>();
        }
    }
}
