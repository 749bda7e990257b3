/*
 * Turns a clicked order row into a readable receipt in txtPedido. The handler copies the row's
 * Status, Pedido, idconfig, completo and store_id cells into form fields. When the completo cell
 * holds text, it updates the buttons for that row and parses that text as the order JSON. The
 * receipt is then built by appending labelled lines section by section (header, customer, items
 * and payment), with dashed rules between the sections.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Win32;
using MySqlConnector;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EvviRel
{
	public partial class FormPedidos : System.Windows.Forms.Form
	{
		private void dgvPedidos_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Nothing is read until the grid is bound and has at least one row, so clicks on an
			// empty grid leave the fields and the receipt unchanged.
			if (dgvPedidos.DataSource != null)
			{
				if (dgvPedidos.Rows.Count > 0)
				{
					// These fields are assigned before the completo check, so they follow the
					// selected row even when its JSON is empty and the receipt is not redrawn.
					pedido = dgvPedidos.CurrentRow.Cells["Status"].Value.ToString();
					order_id = dgvPedidos.CurrentRow.Cells["Pedido"].Value.ToString();
					idconfig = dgvPedidos.CurrentRow.Cells["idconfig"].Value.ToString();
					completo = dgvPedidos.CurrentRow.Cells["completo"].Value.ToString();
					store_id = dgvPedidos.CurrentRow.Cells["store_id"].Value.ToString();
					if (completo != null && completo != "")
					{
						this.FazerControlesDeBotoes(this.dgvPedidos.CurrentRow);
						this.txtPedido.Text = "";

						// The JSON is parsed as dynamic, so each member access below is resolved
						// at run time and relies on the nested data object carrying these field
						// names.
						dynamic data = JsonConvert.DeserializeObject<dynamic>(this.dgvPedidos.CurrentRow.Cells["completo"].Value.ToString());
						EvviRel.Configuracoes.Logs.GravarLog(string.Format("Pedido {0} selecionado.", data.data.id), false);

						this.txtPedido.Text += string.Format("Pedido: {0}", data.data.id) + Environment.NewLine;
						this.txtPedido.Text += string.Format("Data: {0}", data.data.created_at) + Environment.NewLine;
						// The checks run in a fixed order and the first true flag wins: an order
						// with is_ready and is_read both true but not cancelled shows PRONTO, not
						// CONFIRMADO.
						if (data.data.is_cancelled.ToString() == "True")
						{
							this.txtPedido.Text += "Status: CANCELADO" + Environment.NewLine;
						}
						else if (data.data.is_ready.ToString() == "True")
						{
							this.txtPedido.Text += "Status: PRONTO" + Environment.NewLine;
						}
						else if (data.data.is_read.ToString() == "True")
						{
							this.txtPedido.Text += "Status: CONFIRMADO" + Environment.NewLine;
						}
						else
						{
							this.txtPedido.Text += "Status: PENDENTE" + Environment.NewLine;
						}
						// Any is_pickup value whose text is not True falls to ENTREGA.
						this.txtPedido.Text += "Tipo: " + ((data.data.is_pickup.ToString() == "True") ? "RETIRADA" : "ENTREGA") + Environment.NewLine;
						this.txtPedido.Text += string.Format("Observações: {0}", data.data.order_observations.ToString()) + Environment.NewLine;
						this.txtPedido.Text = this.txtPedido.Text + "--------------------------------------" + Environment.NewLine;
						this.txtPedido.Text += string.Format("Cliente: {0}", data.data.user.name.ToString()) + Environment.NewLine;
						this.txtPedido.Text += string.Format("Contato: {0}", data.data.user.mobile_phone.ToString()) + Environment.NewLine;
						this.txtPedido.Text += string.Format("E-mail: {0}", data.data.user.email.ToString()) + Environment.NewLine;
						this.txtPedido.Text += string.Format("Qtd. Pedidos: {0}", data.data.user.order_count.ToString()) + Environment.NewLine;
						// Address lines are written only when the user's address member is not
						// null; otherwise the customer section goes straight to the dashed rule.
						if (data.data.user.address != null)
						{
							this.txtPedido.Text += string.Format("Endereço: {0}, {1}", data.data.user.address.street_name.ToString(), data.data.user.address.number.ToString()) + Environment.NewLine;
							this.txtPedido.Text += string.Format("Referência: {0}", data.data.user.address.reference.ToString()) + Environment.NewLine;
							this.txtPedido.Text += string.Format("Bairro: {0}", data.data.user.address.neighborhood_name.ToString()) + Environment.NewLine;
							this.txtPedido.Text += string.Format("Cidade: {0} / {1}", data.data.user.address.city_name.ToString(), data.data.user.address.state_uf.ToString()) + Environment.NewLine;
						}
						this.txtPedido.Text = this.txtPedido.Text + "--------------------------------------" + Environment.NewLine;
						foreach (dynamic line_items in data.data.items)
						{
							// Each item line shows quantity, name, size and unit price; C2 with
							// the current culture renders 12.5 as R$ 12,50 under pt-BR.
							this.txtPedido.Text += string.Format("{0} {1} ({2}) {3}", line_items.quantity, line_items.name, line_items.size, line_items.unit_value.ToString("C2", CultureInfo.CurrentCulture)) + Environment.NewLine;
							// Blank observations are skipped, so only items with a note get a ' >
							// ' line.
							if (line_items.observations.ToString() != "")
							{
								this.txtPedido.Text += string.Format(" > {0}{1}", line_items.observations.ToString(), Environment.NewLine);
							}
							// Each of the three optional lists is checked for null before looping,
							// and every entry becomes an indented ' > ' line under its item;
							// subitems are prefixed MEIA and carry no price.
							if (line_items.order_mandatory_items != null)
							{
								foreach (dynamic item in line_items.order_mandatory_items)
								{
									this.txtPedido.Text += string.Format(" > {0} {1}", item.name, item.value.ToString("C2", CultureInfo.CurrentCulture)) + Environment.NewLine;
								}
							}
							if (line_items.order_additional_items != null)
							{
								foreach (dynamic item2 in line_items.order_additional_items)
								{
									this.txtPedido.Text += string.Format(" > {0} {1}", item2.name, item2.value.ToString("C2", CultureInfo.CurrentCulture)) + Environment.NewLine;
								}
							}
							if (line_items.order_item_subitems != null)
							{
								foreach (dynamic item3 in line_items.order_item_subitems)
								{
									this.txtPedido.Text += string.Format(" > MEIA {0}", item3.name) + Environment.NewLine;
								}
							}
						}
						this.txtPedido.Text = this.txtPedido.Text + "--------------------------------------" + Environment.NewLine;
						// The paid line comes before the amounts, and any pre_paid text other than
						// True prints FALTA PAGAR.
						this.txtPedido.Text += ((data.data.payment_method.pre_paid.ToString() == "True") ? "JÁ FOI PAGO" : "FALTA PAGAR") + Environment.NewLine;
						this.txtPedido.Text += string.Format("Pagamento: {0}", data.data.payment_method.name.ToString()) + Environment.NewLine;
						this.txtPedido.Text += string.Format("Subtotal: {0}", data.data.payment_method.subtotal.ToString("C2", CultureInfo.CurrentCulture)) + Environment.NewLine;
						this.txtPedido.Text += string.Format("Taxa de Entrega: {0}", data.data.payment_method.delivery_tax.ToString("C2", CultureInfo.CurrentCulture)) + Environment.NewLine;
						this.txtPedido.Text += string.Format("Troco: {0}", data.data.payment_method.change.ToString("C2", CultureInfo.CurrentCulture)) + Environment.NewLine;
						// The coupon line shows the discount value with coupon_hash in
						// parentheses, and that hash is read from data rather than from
						// payment_method.
						this.txtPedido.Text += string.Format("Cupom: {0} ({1})", data.data.payment_method.coupon_value.ToString("C2", CultureInfo.CurrentCulture), data.data.coupon_hash) + Environment.NewLine;
						this.txtPedido.Text += string.Format("Taxa Admin: {0}", data.data.payment_method.service_fee.total.ToString("C2", CultureInfo.CurrentCulture)) + Environment.NewLine;
						this.txtPedido.Text += string.Format("Total: {0}", data.data.payment_method.total.ToString("C2", CultureInfo.CurrentCulture)) + Environment.NewLine;
						this.txtPedido.Text = this.txtPedido.Text + "--------------------------------------" + Environment.NewLine + Environment.NewLine;
					}
				}
			}
		}
	}
}
