/*
 * Formats an order received as a dynamic object into a fixed-width text receipt and sends it to a
 * printer. It can first remove a given order from the database, then builds the receipt in one
 * string: header, customer and address, items with add-ons and per-item subtotals, payment
 * summary, an optional error block and a footer. The printer name is read from the current user's
 * registry, and a configured skip value or an empty name stops printing. Any exception, including
 * a missing member on the dynamic order, is logged and swallowed, so callers never see a failure.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using EvvoVik.Configuracoes;
using Microsoft.Win32;
using EvvoVik.Modulos;

namespace EvvoVik.Modulos
{
    internal partial class Impressao
    {
        /// <summary>
        /// A pedidoParaRemoverDoBanco of zero or less skips the removal. An empty motivoErro leaves
        /// the error block off the receipt.
        /// </summary>
        public static void imprimir(dynamic r, int pedidoParaRemoverDoBanco = -1, string motivoErro = "")
        {
            //Tamanho das linhas
            int MARGEM_COUPON_DIREITA = 35;


            //Limpa o pedido do banco de dados caso houve erro na outra função
            try
            {

                if (pedidoParaRemoverDoBanco > 0)
                {
                    // Runs before the null check on r, so the removal still happens when there is
                    // no order to print.
                    Acoes.RemoverTodosOsDadosDeUmDeliveryErrado(pedidoParaRemoverDoBanco);
                }

                // A null or blank order skips the whole receipt, but the removal above has already
                // run.
                if (r != null && r.ToString() != "")
                { 
                    /*
                     * Cabeçalho
                     */


                    //Código do pedido
                    string nped = "";

                    //Situação do pedido
                    string nped_ = "";

                    //Tipo de entrega
                    string tipoEntrega = "";

                    //Resumo do pedido, se foi confirmado ou cancelado
                    nped_ += (r.status.id.ToString() == "2") ? "CANCELADO" : ((r.status.id.ToString() == "1") ? "CONFIRMADO" : "PENDENTE");

                    //Mostrar se é pra retirar ou entregar
                    tipoEntrega += $"{r.tipo_entrega.ToString()}";

                    nped += $"#{r.cod_pedido} ({tipoEntrega})" + Environment.NewLine;

                    // The date is parsed, then written back in the current culture's date and time
                    // format.
                    nped += $"{Convert.ToDateTime(r.data)} ({nped_})" + Environment.NewLine;

                    if (r.observacao.ToString() != "")
                        nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, "", $"OBSERVAÇÕES:{Environment.NewLine}{r.observacao.ToString()}") + Environment.NewLine;
                    
                    // Each separator is as wide as the margin, 35 characters, so it matches the
                    // width passed to every layout call.
                    nped += new string('_', MARGEM_COUPON_DIREITA) + Environment.NewLine + Environment.NewLine;

                    nped += $"CLIENTE: ({r.usuario.id.ToString()}) {r.usuario.nome.ToString()}" + Environment.NewLine;

                    // Assumes an object-shaped address until proven otherwise.
                    bool enderecoEhObjeto = true;
                    try
                    {
                        // When the address converts to a boolean, it is a flag rather than an
                        // object, so no address lines are printed. When the conversion throws, the
                        // empty catch keeps enderecoEhObjeto true and the street fields are read.
                        Convert.ToBoolean(r.endereco);
                        enderecoEhObjeto = false;
                    }
                    catch
                    {

                    }

                    if (enderecoEhObjeto)
                    {
                        nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, "", $"{r.endereco.rua.ToString()}, nº {r.endereco.num.ToString()} - {r.endereco.bairro.ToString()} - {r.endereco.complemento.ToString()}");

                        if (r.endereco.ponto_referencia.ToString() != "")
                            nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, "", $"REFERENCIA: {r.endereco.ponto_referencia.ToString()}");
                    }

                    nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, "", $"TEL: {r.usuario.tel1.ToString()}") + Environment.NewLine;


                    //Loop em todos os itens do pedido
                    nped += new string('_', MARGEM_COUPON_DIREITA) + Environment.NewLine + Environment.NewLine;

                    // Each item adds its unit price line, category and option, an optional note
                    // and half, its add-ons and a dashed line.
                    foreach (var produto in r.produtos)
                    {
                        //Valor total do produto
                        decimal total = Convert.ToDecimal(produto.valor) * Convert.ToDecimal(produto.quantidade);

                        // The price shown here is the unit price, not the line total.
                        nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, produto.valor.ToString("C2", CultureInfo.CurrentCulture), $"{produto.quantidade}x {produto.produto}");

                        nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, "", $"({produto.categoria.ToString().ToLower()} - {produto.opcao.ToString().ToLower()})");



                        if (produto.obs.ToString() != "")
                            nped += $" > {produto.obs.ToString()}" + Environment.NewLine;


                        // A second product id marks a half-and-half item, printed as an extra
                        // line.
                        if (produto.id_produto_2 != null)
                        {
                            nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, "", $" > MEIA {produto.produto_2}");
                        }


                        //Adiciona os dados de opções, se houver alguma opção
                        if (produto.adicionais != null)
                        {
                            foreach (var ad in produto.adicionais)
                            {
                                nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, ad.valor.ToString("C2", CultureInfo.CurrentCulture), $" > {ad.nome}");
                                // Add-ons are also multiplied by the item quantity. A 3.00 add-on
                                // on quantity 2 raises 50.00 to 56.00.
                                total += Convert.ToDecimal(ad.valor) * Convert.ToDecimal(produto.quantidade);
                            }
                        }

                        nped += Environment.NewLine;

                        nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, total.ToString("C2", CultureInfo.CurrentCulture), "Sub-total do item ");

                        nped += new string('-', MARGEM_COUPON_DIREITA) + Environment.NewLine;
                    }


                    nped += Environment.NewLine;
                    //Resumo
                    nped += $"{((r.categoria_pagamento.ToString() == "Pagamento Online") == true ? "JÁ FOI PAGO" : "FALTA PAGAR")}" + Environment.NewLine;
                    // The printed sub-total comes from the order's own valor_total, not from the
                    // item totals computed above.
                    nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, $" {r.valor_total.ToString("C2", CultureInfo.CurrentCulture)}"
                            , "Sub-total:");

                    nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, $" {r.taxa_entrega.ToString("C2", CultureInfo.CurrentCulture)}"
                            , "Taxa de entrega:");

                    // A null change amount prints a fixed zero text instead of a formatted value.
                    nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA
                            , r.troco != null
                                ? r.troco.ToString("C2", CultureInfo.CurrentCulture)
                                : "R$ 0,00", "Troco:");

                    if (r.cupom != null)
                        nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA
                            , $"- {r.cupom.desconto_valor.ToString("C2", CultureInfo.CurrentCulture)}", $"Cupom: {r.cupom.codigo}");

                    // Recomputed from the order fields. For example, 56.00 plus a 5.00 fee minus a
                    // 10.00 coupon gives 51.00.
                    decimal totalGeral = Convert.ToDecimal(r.valor_total) + Convert.ToDecimal(r.taxa_entrega);
                    decimal descontoValor;

                    if (r.cupom != null)
                    {
                        descontoValor = Convert.ToDecimal(r.cupom.desconto_valor);
                        totalGeral -= descontoValor;
                    }

                    nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, $" {totalGeral.ToString("C2", CultureInfo.CurrentCulture)}", "Total:");

                    nped += EscreveProdutoEPreco(MARGEM_COUPON_DIREITA, "", $"Pagamento: ({r.categoria_pagamento.ToString()}) {r.forma_pagamento.ToString()}") + Environment.NewLine;

                    nped += new string('_', MARGEM_COUPON_DIREITA) + Environment.NewLine + Environment.NewLine;
                    // The error reason is appended after the totals so the printed copy shows it
                    // was produced despite a failure.
                    if (motivoErro != "")
                    {
                        nped += $"Pedido impresso com erro(s): " + Environment.NewLine;
                        nped += motivoErro + Environment.NewLine;
                        nped += new string('_', MARGEM_COUPON_DIREITA) + Environment.NewLine + Environment.NewLine;
                    }

                    //Rodapé
                    nped += $"VALRALIN UaiRango {ProductVersion}" + Environment.NewLine;
                    // The print time, distinct from the order date in the header.
                    nped += $"{DateTime.Now}" + Environment.NewLine;
                    nped += $"- ESTE NÃO É UM CUPOM FISCAL -" + Environment.NewLine;


                    nped += new string('-', MARGEM_COUPON_DIREITA) + Environment.NewLine + Environment.NewLine;




                    //Imprime o pedido
                    string printerName = "";

                    //Ler a impressora do registro
                    try
                    {
                        // A missing key leaves printerName empty, which skips printing below.
                        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\VB and VBA Program Settings\ElmeVex\Config"))
                        {
                            if (key != null)
                            {
                                // A missing value makes printerName null, which passes the check
                                // below, and the default printer is used.
                                printerName = key.GetValue("ImpCupom")?.ToString();
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A registry failure is only logged; printerName stays empty, so nothing
                        // is printed.
                        Logs.GravarLog(ex.Message, true);
                    }


                    // Printing happens only when the setting is neither the skip value nor an
                    // empty string.
                    if (printerName != "Não Imprimir" && printerName != "")
                    {

                        Logs.GravarLog(String.Format("Inicio de impressão do pedido: {0}", Convert.ToString(r.cod_pedido)), true);

                        PrintDocument pd = new PrintDocument();

                        // With a null or blank name, the PrintDocument keeps the system default
                        // printer.
                        if (!String.IsNullOrWhiteSpace(printerName))
                        {
                            pd.PrinterSettings.PrinterName = printerName;
                        }

                        pd.PrintPage += (sender, e) =>
                        {
                            // HasMorePages is never set, so this runs once and the whole receipt
                            // is drawn as a single page from the top-left corner. The monospaced
                            // font keeps the 35-column layout aligned.
                            e.Graphics.DrawString(nped, new Font("Courier New", 9, FontStyle.Bold), Brushes.Black, 0, 0); };
                        // Print blocks until the page is sent, so the end log follows the actual
                        // print call.
                        pd.Print();


                        Logs.GravarLog(String.Format("Fim da impressão do pedido: {0}", Convert.ToString(r.cod_pedido)), true);
                    }
                }

            }
            catch (System.Exception e)
            {
                // Catches failures from removal, receipt building and printing alike; an error
                // before pd.Print means no receipt is printed.
                Logs.GravarLog(e.Message, true);
            }
        }
    }
}
