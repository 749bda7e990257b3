/*
 * Builds a plain-text order receipt from a dynamic order object and sends it to a printer chosen
 * through a registry setting. The text is built up in one string in a fixed sequence: a header
 * with id, pickup or delivery, creation time and status; the customer block; one block per item
 * with its own computed sub-total; the payment totals; an optional error section; and a footer.
 * The printer name is read only after the whole text is built, and the text is drawn by a single
 * print-page handler. Exceptions raised in the body are caught and logged rather than thrown.
 */
using EvviRel.Configuracoes;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace EvviRel.Modulos
{
    partial class Impressao
    {
        /// <summary>
        /// Runs the optional removal first, then formats and prints r when it is non-empty. r must
        /// expose a data member with the fields read below; a missing field makes the dynamic
        /// access throw into the outer catch.
        /// </summary>
        public static void imprimir(dynamic r, int pedidoParaRemoverDoBanco = -1, string motivoErro = "")
        {
            // Width in characters used for every separator line and passed to each
            // EscreveProdutoEPreco call.
            int qtLinha = 35;
            String texto = "";
            try
            {
                // The removal runs before r is checked, so it happens even when r is null or
                // empty. Zero and negative ids skip it, so the default of -1 means no removal.
                if (pedidoParaRemoverDoBanco > 0)
                {
                    Acoes.RemoverTodosOsDadosDeUmDeliveryErrado(pedidoParaRemoverDoBanco);
                }

                if (r != null && r.ToString() != "")
                {
                    String cancelado = "";
                    String envio = "";
                    // Status is chosen by precedence: cancelled wins over ready, ready wins over
                    // read, and an order with none of the three flags is pending. Each flag is
                    // compared by its string form against "True", so any other value counts as
                    // false.
                    if ((r.data.is_cancelled.ToString() == "True"))
                    {
                        cancelado = "CANCELADO";
                    }
                    else if ((r.data.is_ready.ToString() == "True"))
                    {
                        cancelado = "PRONTO";
                    }
                    else if (r.data.is_read.ToString() == "True")
                    {
                        cancelado = "CONFIRMADO";
                    }
                    else
                    {
                        cancelado = "PENDENTE";
                    }

                    envio = (r.data.is_pickup.ToString() == "True" ? "RETIRADA" : "ENTREGA");

                    texto = texto + $"#{r.data.id} ({envio})" + Environment.NewLine;
                    // created_at is converted and rendered in the current culture's date format.
                    texto = texto + $"{Convert.ToDateTime(r.data.created_at)} ({cancelado})" + Environment.NewLine;

                    if (r.data.order_observations.ToString() != "")
                    {
                        texto = texto + $"OBSERVAÇÕES:{Environment.NewLine}{r.data.order_observations.ToString()}" + Environment.NewLine;
                    }

                    texto = texto + new string('_', qtLinha) + Environment.NewLine;
                    texto = texto + Environment.NewLine;

                    texto = texto + $"CLIENTE: {r.data.user.name.ToString()}" + Environment.NewLine;

                    // With no address object, no address lines are written, and the phone line
                    // still follows.
                    if (r.data.user.address != null)
                    {

                        texto = texto + EscreveProdutoEPreco(qtLinha, "", $"{r.data.user.address.street_name.ToString()}, nº {r.data.user.address.number.ToString()} - {r.data.user.address.neighborhood_name.ToString()}");
                        if (r.data.user.address.reference.ToString() != "")
                        {
                            texto = texto + EscreveProdutoEPreco(qtLinha, "", $"COMPLEMENTO: {r.data.user.address.reference.ToString()}");
                        }
                    }
                    texto = texto + $"TEL: {r.data.user.mobile_phone.ToString()}" + Environment.NewLine;

                    texto = texto + new string('_', qtLinha) + Environment.NewLine;
                    texto = texto + Environment.NewLine;

                    foreach (var item in r.data.items)
                    {
                        // The item sub-total starts at the unit value. It then collects the value
                        // of every mandatory, additional and half item below before it is
                        // multiplied by the quantity.
                        decimal subTotalItem = Convert.ToDecimal(item.unit_value);

                        texto += EscreveProdutoEPreco(qtLinha, item.unit_value.ToString("C2", System.Globalization.CultureInfo.CurrentCulture), $"{item.quantity}x {item.name} ({item.size})");

                        if (item.observations.ToString() != "")
                        {
                            texto = texto + $" > {item.observations.ToString()}{Environment.NewLine}";
                        }

                        if (item.order_mandatory_items != null)
                        {
                            foreach (var mandatory in item.order_mandatory_items)
                            {
                                texto += EscreveProdutoEPreco(qtLinha, mandatory.value.ToString("C2", System.Globalization.CultureInfo.CurrentCulture), $" > {mandatory.name}");
                                subTotalItem += Convert.ToDecimal(mandatory.value);
                            }
                        }

                        if (item.order_additional_items != null)
                        {
                            foreach (var adicional in item.order_additional_items)
                            {
                                texto += EscreveProdutoEPreco(qtLinha, adicional.value.ToString("C2", System.Globalization.CultureInfo.CurrentCulture), $" > {adicional.name}");
                                subTotalItem += Convert.ToDecimal(adicional.value);
                            }
                        }

                        if (item.order_item_subitems != null)
                        {
                            foreach (var subitem in item.order_item_subitems)
                            {
                                // Half items are printed without a price, but their value still
                                // counts toward the sub-total.
                                texto = texto + EscreveProdutoEPreco(qtLinha, "", $" > MEIA {subitem.name}");
                                subTotalItem += Convert.ToDecimal(subitem.value);
                            }
                        }

                        texto += Environment.NewLine;
                        // Example: a unit value of 10, one mandatory at 2 and one additional at 3
                        // gives 15; with a quantity of 2 the line shows 30 in currency format.
                        texto += EscreveProdutoEPreco(qtLinha, (subTotalItem * Convert.ToDecimal(item.quantity)).ToString("C2"), "Sub-total do item ");
                        texto = texto + new string('-', qtLinha) + Environment.NewLine;
                    }

                    texto += Environment.NewLine;
                    // The paid flag controls only this label; the totals below are printed the
                    // same way either way.
                    texto = texto + ((r.data.payment_method.pre_paid.ToString() == "True") ? "JÁ FOI PAGO" : "FALTA PAGAR") + Environment.NewLine;

                    texto = texto + EscreveProdutoEPreco(qtLinha, $"{r.data.payment_method.subtotal.ToString("C2", System.Globalization.CultureInfo.CurrentCulture)}", "Sub-total:");
                    texto = texto + EscreveProdutoEPreco(qtLinha, $"{r.data.payment_method.delivery_tax.ToString("C2", System.Globalization.CultureInfo.CurrentCulture)}", "Taxa de entrega:");
                    texto = texto + EscreveProdutoEPreco(qtLinha, $"{r.data.payment_method.change.ToString("C2", System.Globalization.CultureInfo.CurrentCulture)}", "Troco:");

                    // The coupon line appears only when coupon_hash is non-empty, and its value is
                    // shown with a leading minus sign.
                    if ((r.data.coupon_hash.ToString() != ""))
                    {
                        texto = texto + EscreveProdutoEPreco(qtLinha, $"-{r.data.payment_method.coupon_value.ToString("C2", System.Globalization.CultureInfo.CurrentCulture)}", $"Cupom: {r.data.coupon_hash}");
                    }

                    texto = texto + EscreveProdutoEPreco(qtLinha, $"{r.data.payment_method.total.ToString("C2", System.Globalization.CultureInfo.CurrentCulture)}", "Total:");
                    texto = texto + $"Pagamento: {r.data.payment_method.name.ToString()}" + Environment.NewLine;


                    texto = texto + new string('_', qtLinha) + Environment.NewLine;
                    texto = texto + Environment.NewLine;

                    // A non-empty motivoErro adds a separated section containing the error text.
                    if (motivoErro != "")
                    {
                        texto = texto + $"Pedido impresso com erro(s): " + Environment.NewLine;
                        texto = texto + motivoErro + Environment.NewLine;
                        texto = texto + new string('_', qtLinha) + Environment.NewLine;
                        texto = texto + Environment.NewLine;
                    }
                    texto = texto + $"VALRALIN AiqFome {ProductVersion}" + Environment.NewLine;
                    // The footer stamps the time of printing, which is separate from the order's
                    // creation time.
                    texto = texto + $"{DateTime.Now}" + Environment.NewLine;
                    texto = texto + "- ESTE NÃO É UM CUPOM FISCAL -" + Environment.NewLine;
                    texto = texto + new string('-', qtLinha) + Environment.NewLine;
                    texto = texto + Environment.NewLine;

                    // Stays empty if the registry key is missing or reading it throws, and an
                    // empty value later suppresses printing.
                    string ImpCupom = "";
                    try
                    {
                        using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(@"Software\VB and VBA Program Settings\ElmeVex\Config"))
                        {
                            if (oKey != null)
                            {
                                // If the key exists but has no ImpCupom value, this yields null.
                                ImpCupom = oKey.GetValue("ImpCupom")?.ToString();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logs.GravarLog(ex.Message, true);
                    }

                    // Printing is skipped for the "Não Imprimir" setting and for an empty name. A
                    // null name passes this test and prints on the default printer, and so does a
                    // whitespace-only name, because the printer name is assigned only when it has
                    // visible characters.
                    if ((ImpCupom != "Não Imprimir") && (ImpCupom != ""))
                    {

                        Logs.GravarLog(string.Format("Inicio de impressão do pedido: {0}", Convert.ToString(r.data.id)), true);

                        PrintDocument pd = new PrintDocument();
                        if (!string.IsNullOrWhiteSpace(ImpCupom))
                            pd.PrinterSettings.PrinterName = ImpCupom;

                        // The handler draws the whole receipt at the page origin in a fixed-width
                        // font, so every separator of qtLinha characters spans the same width.
                        // HasMorePages is left false, so only one page is printed.
                        pd.PrintPage += (sender, e) =>
                        {
                            e.Graphics.DrawString(texto, new Font("Courier New", 9, FontStyle.Bold), Brushes.Black, 0, 0);
                        };
                        pd.Print();

                        // The end entry is logged only if Print returns without throwing;
                        // otherwise the outer catch logs the error instead.
                        Logs.GravarLog(string.Format("Fim da impressão do pedido: {0}", Convert.ToString(r.data.id)), true);
                        
                    }
                }

            }
            catch (Exception ex)
            {
                // Any error from removal, formatting or printing ends the method here with only
                // its message logged. If the failure happens before Print, no receipt is printed.
                Logs.GravarLog(ex.Message, true);
            }

        }

    }

}
