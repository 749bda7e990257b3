/*
 * Drives the integration cycle. It reads orders and events from the remote API through the Pedidos
 * and Eventos modules, mirrors them into local tables, and writes status changes back through
 * Configuracoes.Banco. Orders go from PegarPedidosNaoLidos into an upsert on oimenupedidos, then
 * through ConfirmarPedido and an import step, with MudarStatus recording each stage. Events either
 * update the local comanda table directly or, for rows queued in oimenueventos, are sent to the
 * API and deleted once resolved. PegarToken fills the shared Configuracoes.token that the HTTP
 * calls read, so it must run before any of them.
 */
using MelreLix.Configuracoes;
using MelreLix.Modelos;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Threading.Tasks;

namespace MelreLix.Modulos
{
    class Acoes
    {
        #region [ MODULO - API ]
        /// <summary>
        /// Assigns a fixed string to the shared Configuracoes.token that every HTTP call in Eventos
        /// sends. It then logs two messages and returns true, with no request and no failure path.
        /// </summary>
        public static async Task<bool> PegarToken()
        {
            MelreLix.Configuracoes.Configuracoes.token = "YOUR_API_TOKEN";
            Logs.GravarLog("Capturando token de acesso!", true);
            Logs.GravarLog("Novo token capturado e pronto para uso!", true);
            return true;
        }
        #endregion


        #region [ MODULO - BANCO ]

        public static DataTable VerificarLojasAssociadas()
        {
            return null;
        }
        
        /// <summary>
        /// Returns every row of oimenuconfig ordered by id, as produced by ConsultaSegura with an
        /// empty parameter list.
        /// </summary>
        public static DataTable VerificarConfiguracoes()
        {
            using (DataTable resultado_interno = Configuracoes.Banco.ConsultaSegura(new(), "SELECT * FROM oimenuconfig order by id"))
            {
                return resultado_interno;
            }
        }

        /// <summary>
        /// Upserts a store row in uairangolojas. The SQL uses positional ? marks, so the four
        /// parameters are the same pair twice: the first pair fills VALUES and the second fills the
        /// ON DUPLICATE KEY UPDATE clause. Both pairs must stay identical and in this order.
        /// </summary>
        private static bool SalvarLojas(string id_estabelecimento, string token)
        {
            return Configuracoes.Banco.InserirSeguro(new()
            {
                new Configuracoes.Banco.ParameterSQL("id_estabelecimento",id_estabelecimento, DbType.String),
                new Configuracoes.Banco.ParameterSQL("token",token, DbType.String),
                new Configuracoes.Banco.ParameterSQL("id_estabelecimento",id_estabelecimento, DbType.String),
                new Configuracoes.Banco.ParameterSQL("token",token, DbType.String),
            }, "INSERT INTO uairangolojas(id_estabelecimento,token) VALUES(?,?) ON DUPLICATE KEY UPDATE id_estabelecimento=?, token=?");
        }

        /// <summary>
        /// Deletes the uairangolojas row for the given store id and passes on InserirSeguro's bool
        /// result.
        /// </summary>
        private static bool RemoverLojas(string id_estabelecimento)
        {
            return Configuracoes.Banco.InserirSeguro(new()
                        {
                            new Configuracoes.Banco.ParameterSQL("id_estabelecimento",id_estabelecimento, DbType.String)
                        }, "DELETE FROM uairangolojas WHERE id_estabelecimento=?");
        }

        #endregion


        #region [ MODULO - PEDIDOS ]

        /// <summary>
        /// Fetches unread orders and, for each one, stores it locally, confirms it remotely and
        /// imports it. Returns true when the response succeeded and held at least one order, even
        /// if that order's confirmation or import failed. Returns false when the fetch failed or
        /// the list was empty.
        /// </summary>
        public static async Task<bool> PegarPedidosNaoLidos()
        {
            bool temnovopedido = false;
            Logs.GravarLog("Buscando novos pedidos.", true);
            Modelos.Pedido p = await Pedidos.PegarPedidosNaoLidos();
            if (p != null && p.success)
            {
                foreach (Pedido.Data data in p.data)
                {
                    // Table and card fall back to each other. With table "" and card "12", both
                    // mesa and comanda become "12". With both set, mesa keeps the table and
                    // comanda keeps the card.
                    string mesa = data.table != null && data.table != "" ? data.table : data.card;
                    string comanda = data.card != null && data.card != "" ? data.card : data.table;
                    Logs.GravarLog("Pedido " + data.id + " encontrado.", true);
                    // Upserts the order by id and stores its full JSON in completo. The twelve
                    // parameters are the six values twice, once for VALUES and once for the UPDATE
                    // clause. A repeated order id is therefore overwritten and its status set back
                    // to PENDENTE before confirmation runs again.
                    Configuracoes.Banco.InserirSeguro(new()
                    {
                        new Configuracoes.Banco.ParameterSQL("id",data.id, DbType.String),
                        new Configuracoes.Banco.ParameterSQL("data",data.date, DbType.String),
                        new Configuracoes.Banco.ParameterSQL("mesa",mesa, DbType.String),
                        new Configuracoes.Banco.ParameterSQL("comanda",comanda, DbType.String),
                        new Configuracoes.Banco.ParameterSQL("completo",JsonConvert.SerializeObject(data), DbType.String),
                        new Configuracoes.Banco.ParameterSQL("status","PENDENTE", DbType.String),
                        new Configuracoes.Banco.ParameterSQL("id",data.id, DbType.String),
                        new Configuracoes.Banco.ParameterSQL("data",data.date, DbType.String),
                        new Configuracoes.Banco.ParameterSQL("mesa",mesa, DbType.String),
                        new Configuracoes.Banco.ParameterSQL("comanda",comanda, DbType.String),
                        new Configuracoes.Banco.ParameterSQL("completo",JsonConvert.SerializeObject(data), DbType.String),
                        new Configuracoes.Banco.ParameterSQL("status","PENDENTE", DbType.String)
                    }, "INSERT INTO oimenupedidos(id,data,mesa,comanda,completo,status) VALUES(?,?,?,?,?,?) ON DUPLICATE KEY UPDATE id=?,data=?,mesa=?,comanda=?, completo=?, status=?");

                    string cod_pedido = data.id;
                    Logs.GravarLog("Processando confirmação do pedido " + cod_pedido + ".", true);
                    // ConfirmarPedido moves the local status through processando to confirmado or
                    // pendente. The import is attempted only after a successful confirmation.
                    if (await Modulos.Acoes.ConfirmarPedido(cod_pedido))
                    {
                        Logs.GravarLog("Pedido " + cod_pedido + " confirmado.", true);

                        if (await Pedidos.ImportarPedidosParaElmeVex(cod_pedido, data))
                        {
                            Logs.GravarLog("Pedido " + cod_pedido + " importado.", true);
                            // Marks the order importado only when the import returned true;
                            // otherwise its status stays confirmado.
                            Modulos.Acoes.MudarStatus(cod_pedido, "importado");
                        }
                    }
                    else
                    {
                        Logs.GravarLog("Erro ao confirmar pedido " + cod_pedido + ".", true);
                    }
                    temnovopedido = true;
                }
            }
            Logs.GravarLog("Fim da busca de pedidos.", true);
            return temnovopedido;
        }
        #endregion


        #region [ MODULO - EVENTOS ]

        /// <summary>
        /// Fetches pending events and acts only on the-check events. call-waiter and any other type
        /// get no action and are not acknowledged. Returns true in every case, including when the
        /// fetch failed.
        /// </summary>
        public static async Task<bool> PegarEventos()
        {
            Logs.GravarLog("Buscando novos eventos.", true);
            Modelos.Eventos p = await Modulos.Eventos.PegarEventos();
            if (p != null && p.success)
            {
                foreach (Modelos.Eventos.Data data in p.data)
                {
                    switch (data.type)
                    {
                        case "the-check":
                            {
                                Modelos.Eventos.Data.Data_ event_data = data.data;
                                Logs.GravarLog("Evento " + data.id + " encontrado.", true);

                                // Sets Status '3' on the comanda row matching the event's card, or
                                // its table when card is null or empty. Only after that does it
                                // acknowledge the event through EventoRecebido.
                                Configuracoes.Banco.InserirSeguro(new()
                                {
                                    new Configuracoes.Banco.ParameterSQL("comanda", event_data.card != null && event_data.card != "" ? event_data.card : event_data.table, DbType.String)
                                }, "UPDATE comanda SET Status='3' WHERE comanda=?");
                                await Modulos.Eventos.EventoRecebido(data.id);
                                Logs.GravarLog("Evento notificado.", true);
                            }
                            break;
                        case "call-waiter":
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works through the queue in oimenueventos. ENCERRAR rows close the table remotely and
        /// CONTA rows request its bill. A row is deleted when the API reports success, or when its
        /// message exactly matches the not-found text for that table code. Any other outcome leaves
        /// the row for a later call. Returns true in every case.
        /// </summary>
        public static async Task<bool> FechaConsumoMesa() 
        {
            var mesas = Configuracoes.Banco.ConsultaSegura(new(), "SELECT id,mesa,tipo FROM oimenueventos");
            if (mesas != null)
            {
                foreach (DataRow dr in mesas.Rows)
                {
                    if (dr["tipo"].ToString() == "ENCERRAR")
                    {
                        Configuracoes.Logs.GravarLog("Verificando encerramento de mesa e comanda.", true);
                        var eventoEncerrado = await Eventos.EncerraMesa(dr["mesa"].ToString());
                        if (eventoEncerrado != null)
                        {
                            if (eventoEncerrado.success)
                            {
                                // The id column is read back through int.Parse, so it must hold a
                                // numeric value.
                                Deventos(int.Parse(dr["id"].ToString()));
                                Logs.GravarLog($"{dr["mesa"]} encerrada com sucesso!", true);
                            }
                            else
                            {
                                // The comparison is exact, so any difference in wording, accents
                                // or table code keeps the row queued.
                                if (eventoEncerrado.message.ToString().Equals($"Não foi possível localizar a mesa para o código: {dr["mesa"]}"))
                                {
                                    Deventos(int.Parse(dr["id"].ToString()));
                                    Logs.GravarLog($" {dr["mesa"]} nao encontrada para ENCERRAMENTO - removida com sucesso!", true);
                                }
                            }
                        }
                    }
                    if (dr["tipo"].ToString() == "CONTA")
                    {
                        Configuracoes.Logs.GravarLog("Verificando fechamento de consumo de mesa e comanda.", true);
                        var eventoConta = await Eventos.FechaConsumoMesa(dr["mesa"].ToString());
                        if (eventoConta != null)
                        {
                            if (eventoConta.success)
                            {
                                Deventos(int.Parse(dr["id"].ToString()));
                                Logs.GravarLog($"Conta da mesa {dr["mesa"]} enviada com sucesso!", true);
                            }
                            else
                            {
                                if (eventoConta.message.ToString().Equals($"Não foi possível localizar a mesa para o código: {dr["mesa"]}"))
                                {
                                    Deventos(int.Parse(dr["id"].ToString()));
                                    Logs.GravarLog($" {dr["mesa"]} não encontrada para CONTA - removida com sucesso!", true);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Logs, then awaits Produtos.EnviarProdutos and returns true whatever that call did.
        /// </summary>
        public static async Task<bool> EnviarProdutos()
        {
            
            Logs.GravarLog("Enviando produtos.", true);
            await Modulos.Produtos.EnviarProdutos();
            return true;
        }


        /// <summary>
        /// Deletes one oimenueventos row by its integer id. FechaConsumoMesa calls it once a queued
        /// row has been resolved.
        /// </summary>
        private static void Deventos(int idevento)
        {
           
            Configuracoes.Banco.InserirSeguro(new()
            {
                new Configuracoes.Banco.ParameterSQL("id",idevento, DbType.Int32)
            }, "DELETE FROM oimenueventos WHERE id = ?");
        }

        #endregion


        #region [ MODULO - DIVERSOS ]

        /// <summary>
        /// Records processando before the remote confirmation, then records confirmado on success
        /// or pendente otherwise, and returns that same outcome as a bool.
        /// </summary>
        public static async Task<bool> ConfirmarPedido(string cod_pedido,string status="")
        {
            Modulos.Acoes.MudarStatus(cod_pedido, "processando");
            if (Convert.ToBoolean((await Modulos.Pedidos.ConfirmarPedido(cod_pedido)).success))
            {
                Modulos.Acoes.MudarStatus(cod_pedido, "confirmado");
                return true;
            }
            else
            {
                Modulos.Acoes.MudarStatus(cod_pedido, "pendente");
                return false;
            }

        }

        /// <summary>
        /// Updates the status column of one oimenupedidos row. The parameters are listed status
        /// first and id second to match the order of the ? marks.
        /// </summary>
        public static void MudarStatus(string cod_pedido,string status,bool mudarconcluirparazero=false)
        {
            Configuracoes.Banco.InserirSeguro(new()
            {
                new Configuracoes.Banco.ParameterSQL("status",status, DbType.String),
                new Configuracoes.Banco.ParameterSQL("id",cod_pedido, DbType.String),
            }, "UPDATE oimenupedidos SET status=? where id=?");
        }

        /// <summary>
        /// Returns true whenever ConsultaSegura yields a table for the product code. The answer
        /// depends on whether that call returns null, not on how many rows the table holds.
        /// </summary>
        public static bool ValidarSeExisteProduto(string idProdutoOnline)
        {
            DataTable resultado_interno = Configuracoes.Banco.ConsultaSegura(new()
            {
                new Configuracoes.Banco.ParameterSQL("Codigo",idProdutoOnline, DbType.String)
            }, "SELECT Codigo FROM produtos WHERE Codigo = ?");
            if(resultado_interno != null)
            {
                return true;
            }
            else { return false; }
        }

        #endregion
    }
}
