/*
 * Imports one incoming order, given as a JSON string, into the local delivery tables as a new
 * delivery with its customer, address, item lines and payment rows. It first skips orders whose
 * store and order code are already in the delivery table, then reserves the next delivery number
 * by reading the highest value in the sequences table and writing it back plus one. The customer
 * is found by phone or inserted, then the address is found by all its fields or inserted, and both
 * ids feed the item rows and the final delivery header. Each failed step logs a message and sends
 * the order to Impressao.imprimir with a reason text, and any exception takes the same route.
 */
using EvvoVik.Configuracoes;
using EvvoVik.Modelos;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvoVik.Modulos
{
    partial class Pedidos
    {
        /// <summary>
        /// The id_estabelecimento and cod_pedido arguments are used only for the duplicate check
        /// and in the catch block; the store and order code saved with the new delivery are read
        /// from the JSON itself, so the duplicate check only works while the two agree.
        /// </summary>
        public static async Task<Pedido> ImportarPedidosParaElmeVex(string id_estabelecimento, string cod_pedido, string pedido)
        {
            // The whole import sits in one try block, so a malformed JSON string, a missing field,
            // a failed int.Parse or any database exception ends in the catch block at the bottom
            // instead of leaving the method.
            try
            {
                // itemextra is set when inserting any item row fails, and mgmperm is set when any
                // product code is not found; the two flags together choose the final branch after
                // the item loop.
                bool itemextra = false;
                bool mgmperm = false;
                // Parameters bind to the question marks by position, so their order in the list
                // must match the order of the placeholders in the WHERE clause.
                using var consultaSegura = Banco.ConsultaSegura(new List<Banco.ParameterSQL>()
                {
                    new Banco.ParameterSQL("uairangoloja", id_estabelecimento, DbType.String),
                    new Banco.ParameterSQL("uairangopedido", cod_pedido, DbType.String)
                }, "SELECT uairangopedido FROM delivery where uairangoloja=? and uairangopedido=?");
                // The code takes a null result to mean no matching row, that is, the order has not
                // been imported yet; any other result goes to the "already imported" branch.
                if (consultaSegura == null)
                {
                    // The order is parsed as dynamic, so every field name used below is resolved
                    // at run time; reading a member through a field that is absent from the JSON
                    // throws, and the catch block then handles it.
                    dynamic jsonFile = JsonConvert.DeserializeObject<dynamic>(pedido);

                    Logs.GravarLog($"Importação do pedido {Convert.ToString(jsonFile.cod_pedido)}.", false);

                    Logs.GravarLog("Recuperando sequencia do delivery!", false);

                    // new() builds an empty parameter list here, since this query has no
                    // placeholders.
                    var consultaSeguraSeq = Banco.ConsultaSegura(new(), "SELECT MAX(seqdelivery) AS Proximo FROM sequencias");
                    if (consultaSeguraSeq != null)
                    {
                        string Fone = "";
                        // The next delivery number is the current maximum plus one: a stored
                        // maximum of 41 gives 42. If the column is NULL the value converts to an
                        // empty string, int.Parse throws and the catch block takes over.
                        var cod_pedido_novo = int.Parse(consultaSeguraSeq.Rows[0]["Proximo"].ToString()) + 1;
                        // The UPDATE has no WHERE clause, so the new number is written to every
                        // row of the sequences table; the number is reserved before anything else
                        // is written.
                        var atualizarSequencias = Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                        {
                            new Banco.ParameterSQL("seqdelivery", cod_pedido_novo, DbType.Int32)
                        }, "UPDATE sequencias SET seqdelivery = ?");

                        // When storing the sequence fails, nothing else is written, and the order
                        // is printed with the number that could not be saved.
                        if (atualizarSequencias)
                        {
                            Logs.GravarLog("Atualizando sequencia do delivery!", true);

                            int codigo_cliente = 0;
                            // IFNULL makes an empty clientes table yield 1, and otherwise the
                            // result is the highest code plus one: a maximum of 120 gives 121.
                            // This value is used only if a new customer has to be inserted.
                            var encontrarClienteExistente = Banco.ConsultaSegura(new(), "SELECT(IFNULL(MAX(Codigo), 0) + 1) AS Codigo FROM clientes");

                            if (encontrarClienteExistente != null)
                            {
                                codigo_cliente = int.Parse(encontrarClienteExistente.Rows[0].ItemArray[0].ToString());
                                // The phone key for the customer is taken from the order's
                                // usuario.id field, and it is used both to find an existing
                                // customer and as the phone saved with the address and the
                                // delivery.
                                Fone = jsonFile.usuario.id.ToString();

                                // Existing customers are found through the enderecos table, not
                                // clientes: a row with this phone supplies its idCliente as the
                                // customer code.
                                var consultaClienteComEteFone = Banco.ConsultaSegura(new List<Banco.ParameterSQL>() { new Banco.ParameterSQL("Fone", Fone, DbType.String) }, "SELECT idCliente FROM enderecos WHERE Fone = ?");

                                if (consultaClienteComEteFone == null)
                                {
                                    Logs.GravarLog("Inserindo cliente!", true);


                                    // The insert uses the code computed above and an empty email.
                                    // On failure the code is reset to 0, which sends control to
                                    // the "could not register customer" branch further down.
                                    if (!Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                                    {
                                        new Banco.ParameterSQL("Codigo", codigo_cliente, DbType.Int32),
                                        new Banco.ParameterSQL("Nome", jsonFile.usuario.nome.ToString(), DbType.String),
                                        new Banco.ParameterSQL("Telefone", Fone, DbType.String),
                                        new Banco.ParameterSQL("email", "", DbType.String),
                                    }, "INSERT INTO clientes (Codigo,Nome,Telefone,email) VALUES (?,?,?,?)"))
                                    {
                                        codigo_cliente = 0;
                                    }

                                }
                                else
                                {
                                    Logs.GravarLog("Recuperando cliente!", true);
                                    // When several addresses share the phone, the idCliente of the
                                    // first returned row is used.
                                    codigo_cliente = int.Parse(consultaClienteComEteFone.Rows[0].ItemArray[0].ToString());
                                }

                                int id_endereco_Atualizado = 0;
                                // A customer code of 0 here means the insert above failed; the
                                // code never reaches this check with 0 from the lookup branch
                                // unless the stored idCliente is itself 0.
                                if (codigo_cliente > 0)
                                {
                                    // All address parts start as empty strings and keep those
                                    // values for orders without an address; cep is never filled,
                                    // so it is always saved empty.
                                    string endereco = "";
                                    string bairro = "";
                                    string cep = "";
                                    string cidade = "";
                                    string estado = "";
                                    string referencia = "";
                                    string numero = "";
                                    string fone = Fone;
                                    bool possuiEndereco = true;
                                    // Convert.ToBoolean succeeds only when endereco holds a value
                                    // that can be read as a bool, such as false, and then the
                                    // order is treated as having no address; an address object
                                    // makes the call throw, the empty catch swallows it and
                                    // possuiEndereco stays true.
                                    try
                                    {
                                        Convert.ToBoolean(jsonFile.endereco);
                                        possuiEndereco = false;
                                    }
                                    catch { };

                                    if (possuiEndereco)
                                    {
                                        endereco = jsonFile.endereco.rua.ToString();
                                        bairro = jsonFile.endereco.bairro.ToString();
                                        cidade = jsonFile.endereco.cidade.ToString();
                                        estado = jsonFile.endereco.uf.ToString();
                                        // The reference text joins the complement and the
                                        // reference point with " - ", so "Apto 2" and "Near the
                                        // square" become "Apto 2 - Near the square".
                                        referencia = jsonFile.endereco.complemento.ToString() + " - " + jsonFile.endereco.ponto_referencia.ToString();
                                        numero = jsonFile.endereco.num.ToString();
                                    }


                                    // An existing address is reused only when all nine fields
                                    // match exactly, so a change in any one of them, including the
                                    // reference text, leads to a new address row.
                                    var consultaEncontrarEndereco = Banco.ConsultaSegura(new List<Banco.ParameterSQL>() {
                                        new Banco.ParameterSQL("idCliente", codigo_cliente, DbType.Int32),
                                        new Banco.ParameterSQL("Endereco", endereco, DbType.String),
                                        new Banco.ParameterSQL("Bairro", bairro, DbType.String),
                                        new Banco.ParameterSQL("CEP", cep, DbType.String),
                                        new Banco.ParameterSQL("Cidade", cidade, DbType.String),
                                        new Banco.ParameterSQL("Estado", estado, DbType.String),
                                        new Banco.ParameterSQL("Referencia", referencia, DbType.String),
                                        new Banco.ParameterSQL("Numero", numero, DbType.String),
                                        new Banco.ParameterSQL("Fone", fone, DbType.String),
                                    }, "SELECT id FROM enderecos WHERE idCliente = ? AND Endereco = ? AND Bairro = ? AND CEP = ? AND Cidade = ? AND Estado= ? AND Referencia = ? AND Numero = ? AND Fone = ?");

                                    if (consultaEncontrarEndereco == null)
                                    {
                                        Logs.GravarLog("Inserindo endereço!", true);

                                        // InserirSeguroID returns the id that is kept for the new
                                        // address, and the title is fixed to 'CASA' in the SQL. A
                                        // result of 0 or less is treated as a failure by the check
                                        // below.
                                        id_endereco_Atualizado = Banco.InserirSeguroID(new List<Banco.ParameterSQL>()
                                        {
                                            new Banco.ParameterSQL("idCliente", codigo_cliente, DbType.Int32),
                                            new Banco.ParameterSQL("Endereco", endereco, DbType.String),
                                            new Banco.ParameterSQL("Bairro", bairro, DbType.String),
                                            new Banco.ParameterSQL("CEP", cep, DbType.String),
                                            new Banco.ParameterSQL("Cidade", cidade, DbType.String),
                                            new Banco.ParameterSQL("Estado", estado, DbType.String),
                                            new Banco.ParameterSQL("Referencia", referencia, DbType.String),
                                            new Banco.ParameterSQL("Numero", numero, DbType.String),
                                            new Banco.ParameterSQL("Fone", fone, DbType.String),
                                        }, "INSERT INTO enderecos (idCliente, Titulo, Endereco, Bairro, CEP, Cidade, Estado, Referencia, Numero, Fone) VALUES (?, 'CASA', ?, ?, ?, ?, ?, ?, ?, ?)");
                                    }
                                    else
                                    {
                                        Logs.GravarLog("Recuperando endereço!", true);

                                        id_endereco_Atualizado = int.Parse(consultaEncontrarEndereco.Rows[0]["id"].ToString());
                                    }

                                    // Items, payments and the header are written only when a valid
                                    // address id exists, so an order without an address still
                                    // needs a matching or newly inserted address row with empty
                                    // fields.
                                    if (id_endereco_Atualizado > 0)
                                    {
                                        string itens = "";

                                        Logs.GravarLog("Limpando Itens do Delivery!", true);
                                        // Any item rows already stored under the new delivery
                                        // number are deleted first, so rows under a reused number
                                        // do not pile up with the new ones; the result of this
                                        // delete is not checked.
                                        Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                                        {
                                            new Banco.ParameterSQL("idPedido", cod_pedido_novo, DbType.Int32),
                                        }, "DELETE FROM idelivery WHERE idpedido = ?");


                                        // The loop goes through every product even after a
                                        // failure, so all missing products are gathered in itens
                                        // and every insertable item is written.
                                        foreach (var item in jsonFile.produtos)
                                        {
                                            int codigoItem = 0;
                                            int idMeia = 0;
                                            string Adicionais = "";

                                            decimal valor;
                                            // The line value is the product value plus the value
                                            // of each add-on: 20.00 with add-ons of 3.00 and 2.50
                                            // gives 25.50.
                                            valor = Convert.ToDecimal(item.valor);

                                            if (item != null)
                                            {
                                                if (item.adicionais != null)
                                                {
                                                    foreach (var adicional in item.adicionais)
                                                    {
                                                        // Add-on names are appended with a leading slash, so
                                                        // "Bacon" and "Cheddar" give "/Bacon/Cheddar", which
                                                        // is later added to the item note.
                                                        Adicionais += $"/{adicional.nome}";
                                                        valor += Convert.ToDecimal(adicional.valor);
                                                    }
                                                }

                                                // An empty codigo_2 leaves idMeia at 0, which is
                                                // saved as an empty string in the idmeia column;
                                                // otherwise the value from
                                                // Auxiliares.PegarApenasNumerosDeString is stored.
                                                if (item.codigo_2.ToString() != "")
                                                {
                                                    idMeia = Auxiliares.PegarApenasNumerosDeString(item.codigo_2.ToString());
                                                }

                                                // An empty product code leaves codigoItem at 0, and
                                                // that value is then checked against the product
                                                // catalog like any other code.
                                                if (item.codigo.ToString() != "")
                                                {
                                                    codigoItem = Auxiliares.PegarApenasNumerosDeString(item.codigo.ToString());
                                                }

                                                // When Acoes.ValidarSeExisteProduto rejects the
                                                // code, the product name is added to the missing
                                                // list and mgmperm is set instead of inserting a
                                                // row.
                                                if (Acoes.ValidarSeExisteProduto(codigoItem))
                                                {

                                                    // When this query returns null, the null-conditional
                                                    // reads below give a null preparation time and a
                                                    // null descricao2, and the status becomes "NÃO
                                                    // MONITORADO".
                                                    var produtoNaERP = Banco.ConsultaSegura(new List<Banco.ParameterSQL>() { new Banco.ParameterSQL("codigo", codigoItem, DbType.Int32) }, "SELECT tempopreparo, monitorado, descricao2 FROM produtos WHERE codigo = ?");

                                                    string tempoPreparoProduto = produtoNaERP?.Rows[0].ItemArray[0].ToString();
                                                    // The monitored column gives "PREPARANDO" when it
                                                    // reads "1" or parses as boolean true, for example
                                                    // "True"; any other value such as "0", or no row,
                                                    // gives "NÃO MONITORADO".
                                                    string monitorado = (produtoNaERP?.Rows[0].ItemArray[1].ToString() == null ? "NÃO MONITORADO" : (produtoNaERP.Rows[0].ItemArray[1].ToString().Equals("1") || (bool.TryParse(produtoNaERP.Rows[0].ItemArray[1].ToString(), out bool monitoradoFlag) && monitoradoFlag) ? "PREPARANDO" : "NÃO MONITORADO"));
                                                    string descricao2 = produtoNaERP?.Rows[0].ItemArray[2].ToString();

                                                    // The twelve parameters fill the twelve placeholders
                                                    // by position, so the ninth value, the monitored
                                                    // status, lands in the status column whatever its
                                                    // name in the list. Quantity is converted to int,
                                                    // the discount is fixed at 0.00 and the note is the
                                                    // item's obs followed by its add-on names.
                                                    if (!Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                                                    {
                                                        new Banco.ParameterSQL("idPedido", cod_pedido_novo, DbType.Int32),
                                                        new Banco.ParameterSQL("idProduto", codigoItem, DbType.Int32),
                                                        new Banco.ParameterSQL("qtde", Convert.ToInt32(item.quantidade), DbType.Int32),
                                                        new Banco.ParameterSQL("valor", valor, DbType.Decimal),
                                                        new Banco.ParameterSQL("desconto", "0.00", DbType.Decimal),
                                                        new Banco.ParameterSQL("Unidade", "UN", DbType.String),
                                                        new Banco.ParameterSQL("Obs", item.obs.ToString() + Adicionais, DbType.String),
                                                        new Banco.ParameterSQL("Lancado", "UaiRango", DbType.String),
                                                        new Banco.ParameterSQL("Lancado", monitorado, DbType.String),
                                                        new Banco.ParameterSQL("tempoPreparo", tempoPreparoProduto, DbType.String),
                                                        new Banco.ParameterSQL("idmeia", (idMeia == 0 ? "" : Convert.ToString(idMeia)), DbType.String),
                                                        new Banco.ParameterSQL("Descricao2", descricao2, DbType.String),
                                                    }, "INSERT INTO idelivery (idpedido, idProduto, qtde, valor, desconto, Unidade, Obs, Lancado, status, tempoPreparo, idmeia, Descricao2) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)"))
                                                    {
                                                        // A failed item insert only sets the flag, and the
                                                        // loop goes on to the next product.
                                                        itemextra = true;
                                                    }

                                                }
                                                else
                                                {
                                                    itens += $"{item.produto}{Environment.NewLine} ";
                                                    mgmperm = true;
                                                }
                                            }
                                        }

                                        // Payments and the delivery header are written only when
                                        // every product was found and every item row was inserted;
                                        // otherwise the item rows already inserted stay in
                                        // idelivery without a header.
                                        if (!itemextra && !mgmperm)
                                        {
                                            int Pago = 0;

                                            // Only the exact text "Pagamento Online" marks the
                                            // order as paid. Its payment row carries the order
                                            // total plus the delivery fee, so 50.00 and 5.00 give
                                            // 55.00, with condition 991.
                                            if (jsonFile.categoria_pagamento.ToString() == "Pagamento Online")
                                            {
                                                Pago = 1;
                                                Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                                                {
                                                    new Banco.ParameterSQL("Pedido", cod_pedido_novo, DbType.Int32),
                                                    new Banco.ParameterSQL("Comanda", cod_pedido_novo, DbType.Int32),
                                                    new Banco.ParameterSQL("Valor", Convert.ToDecimal(jsonFile.valor_total) + Convert.ToDecimal(jsonFile.taxa_entrega), DbType.Decimal),
                                                }, "INSERT INTO dpagamentos (Pedido,Comanda,idCond,Tipo,Valor) VALUES (?,?,991,'UAIRANGO',?)");

                                            }
                                            else
                                            {
                                                // For any other payment category, a coupon produces
                                                // a payment row for the discount amount rounded to
                                                // two places away from zero, so 4.125 becomes 4.13.
                                                // Neither payment insert has its result checked.
                                                if (jsonFile.cupom != null)
                                                {
                                                    Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                                                    {
                                                        new Banco.ParameterSQL("Pedido", cod_pedido_novo, DbType.Int32),
                                                        new Banco.ParameterSQL("Comanda", cod_pedido_novo, DbType.Int32),
                                                        new Banco.ParameterSQL("Valor", Math.Round(Convert.ToDecimal(jsonFile.cupom.desconto_valor), 2, MidpointRounding.AwayFromZero), DbType.Decimal),
                                                    }, "INSERT INTO dpagamentos (Pedido,Comanda,idCond,Tipo,Valor) VALUES (?,?,991,'UAIRANGO',?)");
                                                }
                                            }
                                            // The pedido column takes NOW() in the SQL, so the
                                            // list holds one parameter for each of the other
                                            // placeholders, in column order. A null troco becomes
                                            // 0. The observation joins the customer note, the
                                            // order code and any coupon: "Sem cebola", order 123
                                            // and no coupon give "Sem cebola -  Pedido: #123 ".
                                            // Any delivery type other than "Delivery" is saved as
                                            // pickup.
                                            var gravarVenda = Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                                            {
                                                new Banco.ParameterSQL("idPedido", cod_pedido_novo, DbType.Int32),
                                                new Banco.ParameterSQL("idCliente", codigo_cliente, DbType.Int32),
                                                new Banco.ParameterSQL("status", "PEDIDO", DbType.String),
                                                new Banco.ParameterSQL("Lancado", "UaiRango", DbType.String),
                                                new Banco.ParameterSQL("enderecoid", id_endereco_Atualizado, DbType.Int32),
                                                new Banco.ParameterSQL("fone", Fone, DbType.String),
                                                new Banco.ParameterSQL("taxentrega", Convert.ToDecimal(jsonFile.taxa_entrega), DbType.Decimal),
                                                new Banco.ParameterSQL("StatusImp", 0, DbType.Int32),
                                                new Banco.ParameterSQL("Liberado", 1, DbType.Int32),
                                                new Banco.ParameterSQL("Origem", "UaiRango", DbType.String),
                                                new Banco.ParameterSQL("Titulo", "Casa", DbType.String),
                                                new Banco.ParameterSQL("Endereco", endereco, DbType.String),
                                                new Banco.ParameterSQL("Bairro", bairro, DbType.String),
                                                new Banco.ParameterSQL("CEP", cep, DbType.String),
                                                new Banco.ParameterSQL("Cidade", cidade, DbType.String),
                                                new Banco.ParameterSQL("Estado", estado, DbType.String),
                                                new Banco.ParameterSQL("Referencia", referencia, DbType.String),
                                                new Banco.ParameterSQL("Numero", numero, DbType.String),
                                                new Banco.ParameterSQL("Integracao", Convert.ToString(jsonFile.cod_pedido), DbType.String),
                                                new Banco.ParameterSQL("Troco", (jsonFile.troco != null ? Convert.ToDecimal(jsonFile.troco) : 0), DbType.Decimal),
                                                new Banco.ParameterSQL("Pago", Pago, DbType.Int32),
                                                new Banco.ParameterSQL("Pagamento", jsonFile.forma_pagamento.ToString(), DbType.String),
                                                new Banco.ParameterSQL("Observacao", string.Format("{0} Pedido: #{1} {2}", (jsonFile.observacao.ToString() != "" ? jsonFile.observacao.ToString() + " - " : ""), Convert.ToString(jsonFile.cod_pedido), (jsonFile.cupom != null ? "- Cupom: " + jsonFile.cupom.desconto_valor.ToString("C2", System.Globalization.CultureInfo.CurrentCulture) + " " + Convert.ToString(jsonFile.cupom.codigo) : "")), DbType.String),
                                                new Banco.ParameterSQL("TipoEntrega", (jsonFile.tipo_entrega.ToString() != "Delivery" ? "CLIENTE VAI BUSCAR": "ENTREGAR NO ENDERECO"), DbType.String),
                                                new Banco.ParameterSQL("uairangopedido", Convert.ToString(jsonFile.cod_pedido), DbType.String),
                                                new Banco.ParameterSQL("uairangoloja", jsonFile.id_estabelecimento.ToString(), DbType.String)
                                            }, "INSERT INTO Delivery (idPedido, idCliente, pedido, status, Lancado, enderecoid, Fone, taxentrega, StatusImp, Liberado,Origem, Titulo,Endereco,Bairro,CEP,Cidade,Estado,Referencia,Numero,Integracao,Troco,Pago,Pagamento,Observacao,TipoEntrega,uairangopedido,uairangoloja) VALUES (?,?,NOW(),?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)");
                                            // Only this header insert decides whether the import
                                            // counts as done; payment and item rows written
                                            // earlier are not rolled back when it fails.
                                            if (gravarVenda)
                                            {
                                                Logs.GravarLog($"Inseriu Pedido {Convert.ToString(jsonFile.cod_pedido)} no Delivery {cod_pedido_novo}!", true);
                                            }
                                            else
                                            {
                                                Logs.GravarLog("Erro na inserção completa do delivery!", true);
                                                // The order is printed with the reserved delivery
                                                // number and a reason text.
                                                Impressao.imprimir(jsonFile, cod_pedido_novo, "Gravação do cbeçalho do delivery.");
                                            }
                                        }
                                        else if (itemextra)
                                        {
                                            Logs.GravarLog("Erro na inserção dos itens do delivery!", true);
                                            Impressao.imprimir(jsonFile, cod_pedido_novo, "Gravação de itens no delivery.");
                                        }
                                        else
                                        {
                                            // This branch is reached when at least one product
                                            // code was not found, and both the log and the
                                            // printout list the missing product names, one per
                                            // line.
                                            Logs.GravarLog("Alguns produtos não estão integrados.", true);
                                            Logs.GravarLog("Itens: " + itens, true);
                                            Impressao.imprimir(jsonFile, cod_pedido_novo, "Alguns produtos não estão integrados." + Environment.NewLine + "Itens: " + itens);
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the address insert returned 0 or less; the
                                        // customer row may already have been inserted at this
                                        // point.
                                        Logs.GravarLog("Erro ao cadastrar / consultar endereço!", true);
                                        Impressao.imprimir(jsonFile, cod_pedido_novo, "Consulta / gravação de endereço.");
                                    }
                                }
                                else
                                {
                                    // Reached when inserting the new customer failed and its code
                                    // was reset to 0.
                                    Logs.GravarLog("Não foi possivel cadastrar o cliente!", true);
                                    Impressao.imprimir(jsonFile, cod_pedido_novo, "Gravação de cadastro do cliente.");
                                }
                            }
                            else
                            {
                                // Reached when the next-customer-code query returned null; the
                                // delivery number has already been reserved at this point.
                                Logs.GravarLog("Erro ao verificar cliente cadastrado!", true);
                                Impressao.imprimir(jsonFile, cod_pedido_novo, "Verificar cliente cadastrado no sistema.");
                            }
                        }
                        else
                        {
                            // Reached when the new sequence value could not be written, so no
                            // customer, address or item rows have been touched.
                            Logs.GravarLog("Erro ao gravar a sequencia da venda no ELMEVEX ou Forma de Pagamento Inválida!", true);
                            Impressao.imprimir(jsonFile, cod_pedido_novo, "Gravação de uma nova sequencia.");
                        }
                    }
                    else
                    {
                        Logs.GravarLog("Erro na chamada de sequencia!", true);
                        // Delivery number 0 is passed because no sequence value could be read.
                        Impressao.imprimir(jsonFile, 0, "Consulta de sequencias.");
                    }
                }
                else
                {
                    // Already imported orders are only logged; nothing is written or printed.
                    Logs.GravarLog("Pedido AiqFome " + cod_pedido + " já foi importado!", true);
                }
            }
            catch (Exception err)
            {
                // Only the exception message is logged, not the stack trace.
                Logs.GravarLog(err.Message, true);
                // The raw JSON is parsed again here because jsonFile is out of scope. The printout
                // uses the incoming order code converted to int as its number, and it always shows
                // the fixed product-code reason whatever the actual error was.
                Impressao.imprimir(JsonConvert.DeserializeObject<dynamic>(pedido), Convert.ToInt32(cod_pedido), "Código de produto incorreto, ou produto não catalogado corretamente.");
            }
            // The returned Pedido is a new, empty instance on every path that reaches this line,
            // so callers get no data about the import from it.
            return new Pedido();
        }
    }
}
