/*
 * Shows the full details of an order when a cell in the order grid is clicked. It reads the
 * clicked row's status, order code, JSON and establishment id into form fields. If the JSON column
 * is not empty, it deserializes the JSON dynamically and builds a plain-text receipt in txtPedido:
 * a header, the customer, an optional address, the item lines, then the payment details and a
 * total it works out itself. If the JSON is missing, a fixed message replaces the receipt.
 */
using EvvoVik.Configuracoes;
using Newtonsoft.Json;
using MySqlConnector;
using System;
using System.Windows.Forms;

namespace EvvoVik {
    public partial class FormPedidos : Form {
        private void dgvPedidos_CellClick(object sender, DataGridViewCellEventArgs e) {
            // This guard only checks that the grid is bound and has rows, so CurrentRow is still
            // assumed to exist. The column names read below must match the bound columns exactly.
            if (dgvPedidos.DataSource != null && dgvPedidos.Rows.Count > 0) {
                pedido = dgvPedidos.CurrentRow.Cells["Status"].Value.ToString();
                cod_pedido = dgvPedidos.CurrentRow.Cells["Pedido"].Value.ToString();
                completo = dgvPedidos.CurrentRow.Cells["completo"].Value.ToString();
                id_estabelecimento = dgvPedidos.CurrentRow.Cells["id_estabelecimento"].Value.ToString();
                // An empty JSON column sends the row to the fixed "not captured" message instead
                // of a receipt.
                if (completo != null && completo != "") {
                    FazerControlesDeBotoes(dgvPedidos.CurrentRow);
                    // The text is cleared first because every later line appends with +=. Without
                    // this, the previous order's receipt would stay above the new one.
                    txtPedido.Text = "";
                    // Deserializing to object gives a Json.NET token, so each dynamic member
                    // access below is resolved against the JSON properties at run time.
                    dynamic d = JsonConvert.DeserializeObject<object>(dgvPedidos.CurrentRow.Cells["completo"].Value.ToString());
                    Logs.GravarLog(string.Format("Pedido {0} selecionado.", d.cod_pedido), false);
                    txtPedido.Text += string.Format("Pedido: {0}", d.cod_pedido) + Environment.NewLine;
                    txtPedido.Text += string.Format("Data: {0}", d.data) + Environment.NewLine;
                    // Status id "2" shows as cancelled and "1" as confirmed. Any other id shows as
                    // pending.
                    if (d.status.id.ToString() == "2") {
                        txtPedido.Text += "Status: CANCELADO" + Environment.NewLine;
                    } else {
                        if (d.status.id.ToString() == "1") {
                            txtPedido.Text += "Status: CONFIRMADO" + Environment.NewLine;
                        } else {
                            txtPedido.Text += "Status: PENDENTE" + Environment.NewLine;
                        }
                    }                    
                    txtPedido.Text += string.Format("Tipo: {0}", d.tipo_entrega.ToString()) + Environment.NewLine;
                    txtPedido.Text += string.Format("Observações: {0}", d.observacao.ToString()) + Environment.NewLine;
                    txtPedido.Text += "--------------------------------------" + Environment.NewLine;
                    txtPedido.Text += string.Format("Cliente: ({0}) {1}", d.usuario.id.ToString(), d.usuario.nome.ToString()) + Environment.NewLine;
                    txtPedido.Text += string.Format("Contato: {0}", d.usuario.tel1.ToString()) + Environment.NewLine;
                    try {
                        // If endereco converts to a boolean, no address is printed. An address
                        // object makes the conversion throw, and the catch block prints the
                        // address lines.
                        Convert.ToBoolean(d.endereco);
                    } catch {
                        txtPedido.Text += string.Format("Endereço: {0}, {1}", d.endereco.rua.ToString(), d.endereco.num.ToString()) + Environment.NewLine;
                        txtPedido.Text += string.Format("Complemento: {0}", d.endereco.complemento.ToString()) + Environment.NewLine;
                        txtPedido.Text += string.Format("Referencia: {0}", d.endereco.ponto_referencia.ToString()) + Environment.NewLine;
                        txtPedido.Text += string.Format("Bairro: {0}", d.endereco.bairro.ToString()) + Environment.NewLine;
                        txtPedido.Text += string.Format("Cidade: {0} / {1}", d.endereco.cidade.ToString(), d.endereco.uf.ToString()) + Environment.NewLine;
                    }
                    txtPedido.Text += "--------------------------------------" + Environment.NewLine;                    
                    // Each product prints its quantity, name and price, then its category and
                    // option in lower case. It then adds optional note, half and extras lines.
                    foreach (dynamic p in d.produtos) {
                        txtPedido.Text += string.Format("{0} {1} {2}", p.quantidade, p.produto, p.valor.ToString("C2", System.Globalization.CultureInfo.CurrentCulture)) + Environment.NewLine;
                        txtPedido.Text += string.Format("({0} - {1})", p.categoria.ToString().ToLower(), p.opcao.ToString().ToLower()) + Environment.NewLine;
                        if (p.obs.ToString() != "") {
                            txtPedido.Text += string.Format(" > {0}{1}", p.obs.ToString(), Environment.NewLine);
                        }
                        // A non-null id_produto_2 marks a second half, printed as "MEIA" with its
                        // name.
                        if (p.id_produto_2 != null) {
                            txtPedido.Text += string.Format(" > MEIA {0}", p.produto_2) + Environment.NewLine;
                        }
                        if (p.adicionais != null) {
                            foreach (var n in p.adicionais) {
                                txtPedido.Text += string.Format(" > {0} {1}", n.nome, n.valor.ToString("C2", System.Globalization.CultureInfo.CurrentCulture)) + Environment.NewLine;
                            }
                        }
                    }
                    txtPedido.Text += "--------------------------------------" + Environment.NewLine;
                    // Only the exact text "Pagamento Online" counts as already paid. Every other
                    // category prints "FALTA PAGAR".
                    txtPedido.Text += (d.categoria_pagamento.ToString() == "Pagamento Online" ? "JÁ FOI PAGO" : "FALTA PAGAR") + Environment.NewLine;
                    txtPedido.Text += string.Format("Pagamento: ({0}) {1}", d.categoria_pagamento.ToString(), d.forma_pagamento.ToString()) + Environment.NewLine;
                    txtPedido.Text += string.Format("Subtotal: {0}", d.valor_total.ToString("C2", System.Globalization.CultureInfo.CurrentCulture)) + Environment.NewLine;
                    txtPedido.Text += string.Format("Taxa de Entrega: {0}", d.taxa_entrega.ToString("C2", System.Globalization.CultureInfo.CurrentCulture)) + Environment.NewLine;
                    // A null troco prints the fixed text "R$ 0,00", while every other amount is
                    // formatted with the current culture.
                    txtPedido.Text += string.Format("Troco: {0}", (!(d.troco != null)) ? "R$ 0,00" : d.troco.ToString("C2", System.Globalization.CultureInfo.CurrentCulture)) + Environment.NewLine;
                    txtPedido.Text += string.Format("Cupom: {0}", (!(d.cupom != null)) ? "-" : (d.cupom.codigo + string.Format(" (-{0})", d.cupom.desconto_valor.ToString("C2", System.Globalization.CultureInfo.CurrentCulture)))) + Environment.NewLine;
                    // The total uses the order's own fields and does not add up the items. For
                    // example, valor_total 50.00 plus taxa_entrega 5.00, minus a coupon
                    // desconto_valor of 10.00, gives 45.00.
                    decimal total = Convert.ToDecimal(d.valor_total) + Convert.ToDecimal(d.taxa_entrega);
                    if (d.cupom != null){
                        total -= Convert.ToDecimal(d.cupom.desconto_valor);}
                    txtPedido.Text += "Total: " + total.ToString("C2", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine;
                    txtPedido.Text += "--------------------------------------" + Environment.NewLine + Environment.NewLine;
                } else {
                    // This assignment replaces any receipt text left from an earlier selection.
                    txtPedido.Text = "PEDIDO COMPLETO NÂO CAPTURADO!";
                }
            }
        }
    }
}
