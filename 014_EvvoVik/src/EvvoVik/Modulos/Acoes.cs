/*
 * Connects local database tables to a remote delivery service through the Autenticacao and Pedidos
 * modules. It fetches and stores an access token, links and unlinks stores, and copies unread
 * orders into uairangopedidos. It also moves orders through their statuses. Every status-changing
 * call first marks the order "processando", asks the remote side, then writes a final status or
 * puts back the one the caller passed. ConfirmarPedido and PegarPedidoCompleto call each other, so
 * an order still reported as "pendente" is confirmed again. Automatic confirmation runs only while
 * Configuracoes.automatico is "1".
 */
using EvvoVik.Configuracoes;
using EvvoVik.Modelos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Threading.Tasks;

namespace EvvoVik.Modulos
{
    class Acoes
    {
        /// <summary>
        /// Returns true only when the remote call reports success. The token is then held in
        /// Configuracoes.Configuracoes.token and also persisted to uairangotoken.
        /// </summary>
        public static async Task<bool> PegarToken()
        {
            Configuracoes.Logs.GravarLog("Capturando token de acesso!");
            
            Token token = await Autenticacao.PegarToken();

            if (token.success)
            {
                List<Banco.ParameterSQL> parametros = new List<Banco.ParameterSQL>()
                {

                    new Banco.ParameterSQL("token", token.token, System.Data.DbType.String),
                };

                // Kept in memory so later remote calls can read it without querying uairangotoken.
                Configuracoes.Configuracoes.token = token.token;
                
                // The table is emptied before the insert below, so after a successful run it holds
                // just the newly captured token.
                Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                {
                    new Banco.ParameterSQL("id", 0, System.Data.DbType.Int32),
                    
                },"DELETE FROM uairangotoken");

                
                Configuracoes.Banco.InserirSeguro(parametros ,"INSERT INTO uairangotoken(token) VALUES(?)");

                Configuracoes.Logs.GravarLog("Novo token capturado e pronto para uso!");

                return true;
            }
            else
            {
                // On failure the in-memory token is blanked, so nothing keeps using a stale value.
                Configuracoes.Configuracoes.token = "";
                return false;
            }
        }

        //VERIFICA LOJAS ASSOCIADAS
        public static DataTable VerificarLojasAssociadas()
        {
            // The query has no placeholders, so the parameter list stays empty; every stored store
            // row is returned.
            return Configuracoes.Banco.ConsultaSegura(new List<Banco.ParameterSQL>()
            {
               
            }, "SELECT * FROM uairangolojas");
        }

        public static DataTable VerificarConfiguracoes()
        {
            // Same pattern as above: no parameters, all rows of uairangoconfig.
            return Configuracoes.Banco.ConsultaSegura(new List<Banco.ParameterSQL>()
            {

            }, "SELECT * FROM uairangoconfig");
        }

        private static bool SalvarLojas(string id_estabelecimento, string token)
        {
           // Placeholders are positional, so the four "?" need four values in order; the UPDATE
           // half repeats the INSERT values. An already existing key is updated instead of raising
           // a duplicate error.
           return  Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
            {
                  new Banco.ParameterSQL("id_estabelecimento", id_estabelecimento, System.Data.DbType.String),
                  new Banco.ParameterSQL("token", token, System.Data.DbType.String),
                  new Banco.ParameterSQL("id_estabelecimento", id_estabelecimento, System.Data.DbType.String),
                  new Banco.ParameterSQL("token", token, System.Data.DbType.String),
            }, "INSERT INTO uairangolojas(id_estabelecimento,token) VALUES(?,?) ON DUPLICATE KEY UPDATE id_estabelecimento=?, token=?");
        }

        private static bool RemoverLojas(string id_estabelecimento)
        {
            // Deletes only the local row; callers run this after the remote unlink succeeded.
            return Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
            {
                  new Banco.ParameterSQL("id_estabelecimento", id_estabelecimento, System.Data.DbType.String),
                  

            }, "DELETE FROM uairangolojas WHERE id_estabelecimento=?");
        }

        //VINCULAR LOJA
        public static async Task<int> VincularLoja(string token)
        {
            // Returns 1 when the remote link and the local save both succeed, and 0 when the save
            // fails. On remote failure it returns 0 if id_estabelecimento is 0, otherwise 2.
            // Example: failed response with id_estabelecimento 15 gives 2.
            Loja loja = await Modulos.Autenticacao.VincularLoja(token);

            if (loja.success)
            {
                // The numeric id is stored as a string together with the token used for the link.
                if (SalvarLojas(Convert.ToString(loja.id_estabelecimento), token))
                {
                    Configuracoes.Logs.GravarLog("Loja vinculada com sucesso!");
                    return 1;
                }
                else
                {
                    Configuracoes.Logs.GravarLog("Erro ao salvar loja.");
                    return 0;
                }

                
            }
            else
            {
                if (loja.id_estabelecimento == 0)
                {
                    return 0;
                }
                else
                {
                    return 2;

                }
                
            }
                
        }

        //REMOVER LOJA
        public static async Task<int> RemoverLoja(string id_estabelecimento)
        {
            // The local row is removed only after the remote side confirms. A remote failure
            // returns 0 and leaves the local table untouched.
            Loja status = await Modulos.Autenticacao.RemoverLoja(id_estabelecimento);

            if (status.success)
            {
                if (RemoverLojas(Convert.ToString(id_estabelecimento)))
                {
                    Configuracoes.Logs.GravarLog("Loja desvinculada com sucesso!");
                    return 1;
                }
                else
                {
                    Configuracoes.Logs.GravarLog("Erro ao desvincular loja.");
                    return 0;
                }

                
            }
            else
            {
                return 0;
            }
                
        }

        //pegar pedidos nao lidos
        public static async Task< bool> PegarPedidosNaoLidos()
        {

            // Stays false when the list is null or empty. It becomes true once at least one order
            // has been processed.
            bool temnovopedido = false;

            Configuracoes.Logs.GravarLog("Buscando novos pedidos.");

            List<Pedido> lista = await Modulos.Pedidos.PegarPedidosNaoLidos();

            if (lista != null)
            { 

            foreach( Pedido pedido in lista)
            {

                    Configuracoes.Logs.GravarLog("Pedido "+ pedido.cod_pedido + " encontrado.");

                    // Each order is upserted, so fetching the same cod_pedido again overwrites its
                    // row instead of failing. The five values appear twice because the ten
                    // positional placeholders are filled in order. The cabecalho column gets the
                    // string form of the Pedido object.
                    Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                    {
                         new Banco.ParameterSQL("cod_pedido", pedido.cod_pedido, System.Data.DbType.String),
                         new Banco.ParameterSQL("tipo_entrega", pedido.tipo_entrega, System.Data.DbType.String),
                         new Banco.ParameterSQL("data", pedido.data, System.Data.DbType.String),
                         new Banco.ParameterSQL("id_estabelecimento", pedido.id_estabelecimento, System.Data.DbType.String),
                         new Banco.ParameterSQL("cabecalho", Convert.ToString(pedido), System.Data.DbType.String),

                         new Banco.ParameterSQL("cod_pedido", pedido.cod_pedido, System.Data.DbType.String),
                         new Banco.ParameterSQL("tipo_entrega", pedido.tipo_entrega, System.Data.DbType.String),
                         new Banco.ParameterSQL("data", pedido.data, System.Data.DbType.String),
                         new Banco.ParameterSQL("id_estabelecimento", pedido.id_estabelecimento, System.Data.DbType.String),
                         new Banco.ParameterSQL("cabecalho", Convert.ToString(pedido), System.Data.DbType.String),


                    }, "INSERT INTO uairangopedidos(cod_pedido,tipo_entrega,data,id_estabelecimento,cabecalho) VALUES(?,?,?,?,?) ON DUPLICATE KEY UPDATE cod_pedido=?,tipo_entrega=?,data=?,id_estabelecimento=?,cabecalho=?");

                // Set regardless of the upsert's return value.
                temnovopedido = true;

                }



            }

            Configuracoes.Logs.GravarLog("Fim da busca de pedidos.");

            return temnovopedido;
        }


        //Pegar pedido completo quando pendente.
        public static async Task PegarPedidoCompleto(string cod_pedido)
        {
            // The returned list is read by index: 0 holds the status, while 2 and 1 are passed as
            // first and third arguments to ImportarPedidosParaElmeVex. With automatico other than
            // "1" nothing further happens.
            List <Banco.ParameterSQL> pedidocompleto = await Modulos.Pedidos.PegarPedidoCompleto(cod_pedido);

            if (Configuracoes.Configuracoes.automatico == "1") {

                if (pedidocompleto != null)
                {
                    if (pedidocompleto[0].Valor.ToString() == "pendente")
                    {
                        // The order is confirmed first and imported afterwards. ConfirmarPedido
                        // itself calls back into this method after its delay.
                        await ConfirmarPedido(cod_pedido);
                        Modulos.Pedidos.ImportarPedidosParaElmeVex(pedidocompleto[2].Valor.ToString(), cod_pedido, pedidocompleto[1].Valor.ToString());
                    }
                }
                else
                {
                    // On a null result it waits 7 seconds and starts another attempt. That attempt
                    // is not awaited, so this call returns while the retry keeps running.
                    await Task.Delay(7000);
                    PegarPedidoCompleto(cod_pedido);
                }
            }
        }



        //apaga os dados de um delivery importado errado
        public static bool RemoverTodosOsDadosDeUmDeliveryErrado(int iddelivery)
        {
            // Deletes rows for the same id from three tables in the order payments, idelivery,
            // Delivery. Return values are ignored and the method returns true in every case.
            DPagamentos(iddelivery);
            IDlivery(iddelivery);
            Delivery(iddelivery);

            return true;
        }

       


        private static void Delivery(int iddelivery)
        {

            Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                  {
                        new Banco.ParameterSQL("idPedido",iddelivery, System.Data.DbType.Int32),
                  }, "DELETE FROM Delivery WHERE idPedido = ?");
        }

        private static void IDlivery(int iddelivery)
        {   
          
            Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                  {
                        new Banco.ParameterSQL("idPedido",iddelivery, System.Data.DbType.Int32),
                  }, "DELETE FROM idelivery WHERE idPedido = ?");
        }

        private static void DPagamentos(int iddelivery)
        {

            Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                  {
                        new Banco.ParameterSQL("Pedido",iddelivery, System.Data.DbType.Int32),
                  }, "DELETE FROM dpagamentos WHERE Pedido = ?");
        }



        //CONFIRMAR PEDIDO
        public static async Task<bool> ConfirmarPedido(string cod_pedido, string status = "")
        {

            // Marked "processando" before the remote call so the row shows a request in flight.
            MudarStatus(cod_pedido, "processando");

            bool autorizacao = Convert.ToBoolean((await Modulos.Pedidos.ConfirmarPedido(cod_pedido)).success);

            if (autorizacao)
            {
                MudarStatus(cod_pedido, "lido");

                // Waits 2 seconds after a successful confirmation before fetching the full order.
                await Task.Delay(2000);

                await PegarPedidoCompleto(cod_pedido);


                return true;
            }
            else
            {
                // On failure the caller's previous status is restored. When no status is passed,
                // the default empty string is written.
                MudarStatus(cod_pedido, status);

                return false;
            }
            
        }

        //MUDAR STATUS
        private static void MudarStatus(string cod_pedido, string status, bool mudarconcluirparazero=false)
        {
            // When the flag is set, concluir is also reset to "0" in the same UPDATE. Successful
            // conclusion and cancellation use this path.
            if(mudarconcluirparazero)
            {
                Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                {
                     new Banco.ParameterSQL("status", status, System.Data.DbType.String),
                     new Banco.ParameterSQL("concluir", "0", System.Data.DbType.String),
                     new Banco.ParameterSQL("cod_pedido", cod_pedido, System.Data.DbType.String),

                }, "UPDATE uairangopedidos SET status=?, concluir=? where cod_pedido=?");
            }
            else
            {
                Configuracoes.Banco.InserirSeguro(new List<Banco.ParameterSQL>()
                {
                     new Banco.ParameterSQL("status", status, System.Data.DbType.String),
                     new Banco.ParameterSQL("cod_pedido", cod_pedido, System.Data.DbType.String),

                }, "UPDATE uairangopedidos SET status=? where cod_pedido=?");
            }

          
                
        }

        //CONCLUIR PEDIDO
        public static async Task<bool> ConcluirPedido(string cod_pedido, string status = "")
        {
            // Three outcomes. On success it sets "pronto", resets concluir, waits 10 seconds and
            // returns true. If the remote message is exactly "Este pedido já foi notificado."
            // after trimming, the order becomes "pronto" without touching concluir and false is
            // returned. Any other failure restores the caller's status and returns false.
            MudarStatus(cod_pedido, "processando");

            Status autorizacao = await Modulos.Pedidos.ConcluirPedido(cod_pedido);

            if (Convert.ToBoolean(autorizacao.success))
            {
                MudarStatus(cod_pedido, "pronto", true);
                await Task.Delay(10000);

                
                return true;
            }
            else if (autorizacao.message.ToString().Trim() == "Este pedido já foi notificado.")
            {
                MudarStatus(cod_pedido, "pronto");
            }
            else
            {   
                MudarStatus(cod_pedido, status);

                return false;
            }
            return false;

        }

        //CANCELAR PEDIDO
        public static async Task<bool> CancelarPedido(string cod_pedido, string status = "", string justificativa = "")
        {
            MudarStatus(cod_pedido, "processando");

            // The justification text is forwarded to the remote cancel call. Success sets
            // "cancelado" with concluir reset and waits 10 seconds before returning true.
            bool autorizacao = Convert.ToBoolean((await Modulos.Pedidos.CancelarPedido(cod_pedido, justificativa)).success);

            if (autorizacao)
            {
                MudarStatus(cod_pedido, "cancelado", true);
                await Task.Delay(10000);

                return true;
            }
           
           
            else
            {
                MudarStatus(cod_pedido, status);

                return false;
            }
            
        }

        /// <summary>
        /// VERIFICAR SE EXISTE O ID DO PRODUTO NO SISTEMA
        /// </summary>
        public static bool ValidarSeExisteProduto(int idProdutoOnline)
        {
            // The online id is matched against the Codigo column through one Int32 positional
            // parameter.
            DataTable lista = Configuracoes.Banco.ConsultaSegura(new List<Banco.ParameterSQL>()
            {
                    new Banco.ParameterSQL("Codigo", idProdutoOnline, System.Data.DbType.Int32),

            }, "SELECT Codigo FROM produtos WHERE Codigo = ?");
            return lista != null;
        }

    }
}
