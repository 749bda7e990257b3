/*
 * Represents an order deserialized from iFood JSON, plus local Loja and Token fields. After
 * Json.NET fills the properties, OnDeserialized replaces missing fee and benefit lists with empty
 * ones. It also sets PagamentoValido by checking the first payment method against the database.
 * Copy produces a new order with most nested parts copied. GetParagraph renders the order as RTF
 * and turns it red when the payment check failed.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace PelriRa.Models.iFood
{
    public class PedidoModel
    {
        [JsonProperty("additionalFees")]
        public List<AdditionalFeesModel> AdditionalFees { get; set; }
        [JsonProperty("benefits")]
        public List<BenefitModel> Benefits { get; set; }
        [JsonProperty("createdAt")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("customer")]
        public CustomerModel Customer { get; set; }
        [JsonProperty("delivery")]
        public DeliveryModel Delivery { get; set; }
        [JsonProperty("displayId")]
        public string DisplayId { get; set; }
        [JsonProperty("extraInfo")]
        public string ExtraInfo { get; set; }
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("indoor")]
        public IndoorModel Indoor { get; set; }
        [JsonProperty("isTest")]
        public bool IsTest { get; set; }
        [JsonProperty("items")]
        public List<ItemModel> Items { get; set; }
        [JsonProperty("merchant")]
        public MerchantModel Merchant { get; set; }
        [JsonProperty("orderTiming")]
        public string OrderTiming { get; set; }
        [JsonProperty("orderType")]
        public string OrderType { get; set; }
        [JsonProperty("payments")]
        public PaymentModel Payments { get; set; }
        [JsonProperty("picking")]
        public PickingModel Picking { get; set; }
        [JsonProperty("preparationStartDateTime")]
        public DateTime PreparationStartDateTime { get; set; }
        [JsonProperty("salesChannel")]
        public string SalesChannel { get; set; }
        [JsonProperty("schedule")]
        public ScheduleModel Schedule { get; set; }
        [JsonProperty("takeout")]
        public TakeoutModel Takeout { get; set; }
        [JsonProperty("total")]
        public TotalModel Total { get; set; }

        /// <summary>
        /// Loja and Token have no JsonProperty attribute; Copy carries both across unchanged.
        /// </summary>
        public string Loja { get; set; }
        /// <summary>
        /// Set only inside the class: by OnDeserialized after deserialization, and by Copy through
        /// its object initializer.
        /// </summary>
        public bool PagamentoValido { get; private set; }
        public string Token { get; set; }

        /// <summary>
        /// Json.NET calls this once the properties are filled. Null fee and benefit lists become
        /// empty, so Copy can enumerate Benefits safely. Because the payment check runs here,
        /// deserializing an order performs a database query.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            if (AdditionalFees == null)
                AdditionalFees = new List<AdditionalFeesModel>();
            if (Benefits == null)
                Benefits = new List<BenefitModel>();
            // Any failure inside the check yields false, and GetParagraph then draws the text in
            // red.
            PagamentoValido = VerificarFormaPagamento();
        }

        /// <summary>
        /// AdditionalFees is assigned by reference, so the copy shares that list with the original;
        /// Benefits and Items are rebuilt from per-element Copy calls. Delivery, Indoor, Picking,
        /// Schedule and Takeout may be null and use ?.; Customer, Merchant, Payments and Total are
        /// dereferenced directly and throw if null.
        /// </summary>
        public PedidoModel Copy()
        {
            return new PedidoModel
            {
                AdditionalFees = AdditionalFees,
                Benefits = Benefits.Select(item => item.Copy()).ToList(),
                CreatedAt = CreatedAt,
                Customer = Customer.Copy(),
                Delivery = Delivery?.Copy(),
                DisplayId = DisplayId,
                ExtraInfo = ExtraInfo,
                Id = Id,
                Indoor = Indoor?.Copy(),
                IsTest = IsTest,
                Items = Items.Select(item => item.Copy()).ToList(),
                Loja = Loja,
                Merchant = Merchant.Copy(),
                OrderTiming = OrderTiming,
                OrderType = OrderType,
                PagamentoValido = PagamentoValido,
                Payments = Payments.Copy(),
                Picking = Picking?.Copy(),
                PreparationStartDateTime = PreparationStartDateTime,
                SalesChannel = SalesChannel,
                Schedule = Schedule?.Copy(),
                Takeout = Takeout?.Copy(),
                Token = Token,
                Total = Total.Copy()
            };
        }

        /// <summary>
        /// Builds rich text in a temporary RichTextBox and returns its Rtf string. The text uses a
        /// 16-pixel font and turns red when PagamentoValido is false. Customer, Customer.Phone,
        /// Total and Payments must be non-null. When neither Delivery nor Takeout is set, Indoor is
        /// read and must be non-null.
        /// </summary>
        public string GetParagraph()
        {
            // DELIVERY gives ENTREGAR, TAKEOUT gives VAI BUSCAR, and any other value, null
            // included, gives ESPERANDO BALCÃO.
            var delivererType = OrderType == "DELIVERY" ? "ENTREGAR" : (OrderType == "TAKEOUT" ? "VAI BUSCAR" : "ESPERANDO BALCÃO");
            using (var rich = new RichTextBox
            {
                Font = new Font("Microsoft Sans Serif", 16, GraphicsUnit.Pixel),
                ForeColor = PagamentoValido ? SystemColors.ControlDarkDark : Color.Red
            })
            {
                // A SelectionFont set before AppendText applies to the text appended next. Every
                // label below follows the same pattern: bold label, then regular value.
                rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                rich.AppendText("Pedido:");

                rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                rich.AppendText(" " + Id);

                rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                rich.AppendText(" #" + DisplayId);

                // The header ends with the delivery time, else the takeout time, else the indoor
                // table and time, checked in that order.
                if (Delivery != null)
                {
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                    rich.AppendText(string.Format(" - {0:dd/MM/yyyy HH:mm}", Delivery.DeliveryDateTime));
                    rich.AppendText(Environment.NewLine);
                }
                else if (Takeout != null)
                {
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                    rich.AppendText(string.Format(" - {0:dd/MM/yyyy HH:mm}", Takeout.TakeoutDateTime));
                    rich.AppendText(Environment.NewLine);
                }
                else
                {
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                    rich.AppendText(string.Format(" - {0} - {1:dd/MM/yyyy HH:mm}", Indoor.Table, Indoor.DeliveryDateTime));
                    rich.AppendText(Environment.NewLine);
                }

                rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                rich.AppendText("Entrega:");
                rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                // The fee is formatted as currency with Configs.PtBR, followed by the order type
                // label and the phone's Localizer value.
                rich.AppendText(" " + Total.DeliveryFee.ToString("C", Configs.PtBR) + " - " + delivererType + " - " + Customer.Phone.Localizer);
                rich.AppendText(Environment.NewLine);

                rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                rich.AppendText("Preço:");
                rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                rich.AppendText(" " + Total.OrderAmount.ToString("C", Configs.PtBR));
                rich.AppendText(Environment.NewLine);

                rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                rich.AppendText("Forma de Pgto:");
                rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                // The pending amount is printed as a plain decimal, not as currency.
                rich.AppendText(string.Format(" {0}", Payments.Pending));
                rich.AppendText(Environment.NewLine);

                rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                rich.AppendText("Nome:");
                rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                rich.AppendText(" " + Customer.Name);
                rich.AppendText(Environment.NewLine);

                // The CPF line is added only when the document number is neither null nor blank.
                if (!string.IsNullOrWhiteSpace(Customer.DocumentNumber))
                {
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                    rich.AppendText("CPF:");
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                    rich.AppendText(" " + Customer.DocumentNumber);
                    rich.AppendText(Environment.NewLine);
                }

                rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                rich.AppendText("Telefone:");
                rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                rich.AppendText(" " + Customer.Phone.Number);
                rich.AppendText(Environment.NewLine);

                // The address line is added only for delivery orders with a non-blank formatted
                // address. DeliveryAddress itself must be non-null.
                if (Delivery != null && !string.IsNullOrWhiteSpace(Delivery.DeliveryAddress.FormattedAddress))
                {
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                    rich.AppendText("End.:");
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                    rich.AppendText(" " + Delivery.DeliveryAddress.FormattedAddress);
                    rich.AppendText(Environment.NewLine);
                }

                // Times are listed only when the pickup or delivery time differs from the
                // preparation start. Example: delivery at 20:30 with preparation at 20:00 adds
                // both lines; equal times add none. Only the first matching branch runs.
                if (Delivery != null && Delivery.DeliveryDateTime != PreparationStartDateTime)
                {
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                    rich.AppendText("Hora da Entrega do Pedido:");
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                    rich.AppendText(string.Format(" {0:dd/MM/yyyy HH:mm}", Delivery.DeliveryDateTime));
                    rich.AppendText(Environment.NewLine);

                    rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                    rich.AppendText("Inicio do Preparo:");
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                    rich.AppendText(string.Format(" {0:dd/MM/yyyy HH:mm}", PreparationStartDateTime));
                    rich.AppendText(Environment.NewLine);
                }
                else if (Takeout != null && Takeout.TakeoutDateTime != PreparationStartDateTime)
                {
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                    rich.AppendText("Hora da Retirada do Pedido:");
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                    rich.AppendText(string.Format(" {0:dd/MM/yyyy HH:mm}", Takeout.TakeoutDateTime));
                    rich.AppendText(Environment.NewLine);

                    rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                    rich.AppendText("Inicio do Preparo:");
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                    rich.AppendText(string.Format(" {0:dd/MM/yyyy HH:mm}", PreparationStartDateTime));
                    rich.AppendText(Environment.NewLine);
                }
                else if (Indoor != null && Indoor.DeliveryDateTime != PreparationStartDateTime)
                {
                    // Indoor orders reuse the pickup label for their time.
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                    rich.AppendText("Hora da Retirada do Pedido:");
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                    rich.AppendText(string.Format(" {0:dd/MM/yyyy HH:mm}", Indoor.DeliveryDateTime));
                    rich.AppendText(Environment.NewLine);

                    rich.SelectionFont = new Font(rich.Font, FontStyle.Bold);
                    rich.AppendText("Inicio do Preparo:");
                    rich.SelectionFont = new Font(rich.Font, FontStyle.Regular);
                    rich.AppendText(string.Format(" {0:dd/MM/yyyy HH:mm}", PreparationStartDateTime));
                    rich.AppendText(Environment.NewLine);
                }

                rich.AppendText(Environment.NewLine);

                // Rtf is read inside the using block, before the control is disposed.
                return rich.Rtf;
            }
        }

        /// <summary>
        /// Checks only the first payment method. It counts ifoodpgto rows joined to condpgto whose
        /// idifood equals the method code and whose tipo matches ONLINE, or does not match it for
        /// OFFLINE methods. One or more rows gives true. Any exception gives false, for example an
        /// empty Methods list, a null Type or a database error.
        /// </summary>
        private bool VerificarFormaPagamento()
        {
            try
            {
                var payment = Payments.Methods[0];
                const string sql = "SELECT COUNT(*) FROM ifoodpgto i INNER JOIN condpgto c ON c.idCond = i.idpgto AND i.idifood = @Code AND i.tipo{0} LIKE '%ONLINE%'";
                // Example: Type OFFLINE makes the condition i.tipo NOT LIKE '%ONLINE%'; any other
                // type keeps i.tipo LIKE '%ONLINE%'. Only this fixed fragment is formatted in; the
                // code is passed as a parameter.
                var query = string.Format(sql, payment.Type.Equals("OFFLINE") ? " NOT" : "");

                return DataAccess.QueryFirst<int>(query, new { Code = payment.Method }) > 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
