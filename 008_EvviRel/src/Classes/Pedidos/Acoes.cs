/*
 * Synchronises a remote ordering service with local MySQL tables. Each action calls a remote
 * module (Autenticacao, Lojas or Pedidos), writes the result through Configuracoes.Banco and logs
 * through Configuracoes.Logs. Per-config tokens go into the static dictionaries
 * Configuracoes.Configuracoes.token and refreshToken, and PegarPedidosNaoLidos polls only the
 * config ids found among token's keys, so PegarToken has to run before any config is polled. New
 * orders are upserted into aiqpedidos; PegarPedidoCompleto, ConfirmarPedido and ConcluirPedido
 * call one another and move the local status column through processando, lido and pronto. The
 * remaining methods read the store and config tables, delete one delivery's rows and check whether
 * a product exists.
 */
using MySqlConnector;
using EvviRel.Configuracoes;
using EvviRel.Modelos;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace EvviRel.Modulos
{
    /// <summary>
    /// Only static members and no fields, so all shared state lives in Configuracoes.Configuracoes
    /// and in the database.
    /// </summary>
    class Acoes
    {
        /// <summary>
        /// Returns true if at least one config row got a token, and false when the query yields
        /// null or every row fails. The default loja of -1 refreshes every config row; any other
        /// value refreshes only the aiqconfig row with that id.
        /// </summary>
        public static async Task<bool> PegarToken(int loja=-1)
        {
            bool tokencapturado = false;

            DataTable data = (loja == -1) ? Configuracoes.Configuracoes.TrazerConfigurações() : Configuracoes.Banco.Consultar(string.Format("SELECT * FROM aiqconfig WHERE id='{0}'", loja), null);

            if (data != null)
            {
                foreach (DataRow dr in data.Rows)
                {
                    // The parsed id is both the argument to Autenticacao.PegarToken and the key of
                    // the in-memory token dictionaries, so a non-numeric id throws here.
                    int i = int.Parse(dr["id"].ToString());
                    Configuracoes.Logs.GravarLog(String.Format("Capturando novo token PARA CONFIG {0}.", dr["id"]), true);
                    var token = await Autenticacao.PegarToken(i);

                    // A null data means no token was obtained. The else branch sets the cached
                    // entries to empty strings instead of removing them, so this id still appears
                    // among token.Keys.
                    if (token.data != null)
                    {
                        var segundos = Convert.ToInt32(token.data.expires_in);
                        // Expiry is local time plus expires_in seconds, e.g. expires_in 3600
                        // received at 10:00:00 gives expiraem 11:00:00. The value is bound with
                        // DbType.String.
                        DateTime novadatacapturada = DateTime.Now.AddSeconds(segundos);
                        // The ? placeholders are positional. The first eight entries fill the
                        // VALUES list in column order, and the repeated group after them feeds the
                        // ON DUPLICATE KEY UPDATE assignments, so both groups must keep the order
                        // of the SQL text.
                        List<Configuracoes.Banco.ParameterSQL> parameterSQLs = new List<Configuracoes.Banco.ParameterSQL>();
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("access_token", token.data.access_token, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("expires_in", token.data.expires_in, DbType.Int32));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("refresh_expires_in", token.data.refresh_expires_in, DbType.Int32));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("refresh_token", token.data.refresh_token, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("token_type", token.data.token_type, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("user_token", token.data.user_token, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("expiraem", novadatacapturada, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("idconfig", dr["id"], DbType.Int32));
                        //adicionando os mesmos parâmetros para o update
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("access_token", token.data.access_token, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("expires_in", token.data.expires_in, DbType.Int32));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("refresh_expires_in", token.data.refresh_expires_in, DbType.Int32));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("refresh_token", token.data.refresh_token, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("token_type", token.data.token_type, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("user_token", token.data.user_token, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("expiraem", novadatacapturada, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("idconfig", dr["id"], DbType.Int32));

                        // The in-memory cache is updated before the database write. The new token
                        // is usable by later calls even if the row is not stored.
                        Configuracoes.Configuracoes.token[i] = token.data.access_token;
                        Configuracoes.Configuracoes.refreshToken[i] = token.data.refresh_token;

                        // On a duplicate key the stored token fields are overwritten and
                        // datacadastro is stamped with the server's NOW(); idconfig is not among
                        // the updated columns.
                        Configuracoes.Banco.InserirSeguro(parameterSQLs, "INSERT INTO aiqtoken(access_token,expires_in,refresh_expires_in,refresh_token,token_type,user_token,expiraem,idconfig)  VALUES(?,?,?,?,?,?,?,?)  ON DUPLICATE KEY UPDATE access_token =?, expires_in =?, refresh_expires_in =?, refresh_token =?, token_type =?, user_token =?, expiraem =?, datacadastro = NOW()", null);
                        Configuracoes.Logs.GravarLog("Novo token capturado e pronto para uso!", true);
                        tokencapturado = true;
                    }
                    else
                    {
                        Configuracoes.Configuracoes.token[i] = "";
                        Configuracoes.Configuracoes.refreshToken[i] = "";
                    }
                }
                return tokencapturado;
            }
            else
            {
                return tokencapturado;
            }
        }

        /// <summary>
        /// For each config row, fetches that account's stores and upserts each one into aiqlojas
        /// linked to the config id. Configs whose response has null data are skipped without a log
        /// line. The full store list is logged as JSON.
        /// </summary>
        public static async Task PegarLojas()
        {
            DataTable countries = Configuracoes.Configuracoes.TrazerConfigurações();
            foreach (DataRow dr in countries.Rows)
            {
                var lojas = await Lojas.PegarLojas(int.Parse(dr["id"].ToString()));
                if (lojas.data != null)
                {
                    Configuracoes.Logs.GravarLog(string.Format("Loja RETORNO {0} ", int.Parse(dr["id"].ToString())) + string.Format("USER:{0} ", dr["usuario"]) + JsonConvert.SerializeObject(lojas.data), true);
                    foreach (var item in lojas.data)
                    {
                        List<Configuracoes.Banco.ParameterSQL> parameterSQLs = new List<Configuracoes.Banco.ParameterSQL>();
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("id", item.id, DbType.Int32));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("name", item.name, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("status", item.status, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("city_name", item.city_name, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("uf", item.uf, DbType.String));
                        // The update part sets idconfig again, so a store id that reappears under
                        // another config is re-linked to that config.
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("idconfig", int.Parse(dr["id"].ToString()), DbType.Int32));
                        //duplicado
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("name2", item.name, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("status2", item.status, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("city_name2", item.city_name, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("uf2", item.uf, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("idconfig", int.Parse(dr["id"].ToString()), DbType.Int32));
                        // id is only in the insert column list, so an existing store keeps its key
                        // while name, status, city and uf are refreshed.
                        Configuracoes.Banco.InserirSeguro(parameterSQLs, "INSERT INTO aiqlojas(id,name,status,city_name,uf,idconfig) VALUES(?,?,?,?,?,?) ON DUPLICATE KEY UPDATE name=?, status=?, city_name=?, uf=?, idconfig=?, datacadastro=NOW()", null);
                    }
                    Configuracoes.Logs.GravarLog("Todas as lojas foram lidas!", true);
                }
            }
        }

        /// <summary>
        /// Only logs the remote answer. aiqlojas is not updated here, so the local status changes
        /// only when PegarLojas runs again. FecharLoja and StandyByLoja follow the same pattern.
        /// </summary>
        public static async Task AbreLoja(string loja, int idconfig)
        {
            var result = await Lojas.AbrirLoja(loja, idconfig);
            if (result.data != null)
            {
                Configuracoes.Logs.GravarLog("Loja:" + result.data.store_id + " Status:" + result.data.status, true);
            }
        }

        public static async Task FecharLoja(string loja, int idconfig)
        {
            var result = await Lojas.FecharLoja(loja, idconfig);
            if (result.data != null)
            {
                Configuracoes.Logs.GravarLog("Loja:" + result.data.store_id + " Status:" + result.data.status, true);
            }
        }

        public static async Task StandyByLoja(string loja, int idconfig)
        {
            var result = await Lojas.StandyByLoja(loja, idconfig);
            if (result.data != null)
            {
                Configuracoes.Logs.GravarLog("Loja:" + result.data.store_id + " Status:" + result.data.status, true);
            }
        }

        /// <summary>
        /// Polls every config id that has a token entry, including ids whose token was blanked
        /// after a failed refresh. Configuracoes.Configuracoes.usuario must hold an entry for each
        /// of these ids because it is read for the log lines.
        /// </summary>
        public static async Task<bool> PegarPedidosNaoLidos()
        {
            bool temnovopedido = false;

            foreach (var tk in Configuracoes.Configuracoes.token.Keys)
            {
                Configuracoes.Logs.GravarLog(String.Format("Buscando novos pedidos para a loja {0} ({1}).", Configuracoes.Configuracoes.usuario[tk], tk), true);
                var result = await Pedidos.PegarPedidosNaoLidos(tk);
                if (result.data != null)
                {
                    // Every returned order sets temnovopedido, even one already stored, because
                    // the upsert does not tell new rows from existing ones.
                    foreach (var item in result.data)
                    {
                        Configuracoes.Logs.GravarLog("Pedido " + item.order_id + " encontrado.", true);
                        List<Configuracoes.Banco.ParameterSQL> parameterSQLs = new List<Configuracoes.Banco.ParameterSQL>();
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("order_id", item.order_id, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("user_name", item.user_name, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("order_is_pickup", item.order_is_pickup, DbType.Int32));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("created_at", item.created_at, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("store_name", item.store_name, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("idconfig", tk, DbType.Int32));
                        //duplicado
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("order_id", item.order_id, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("user_name", item.user_name, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("order_is_pickup", item.order_is_pickup, DbType.Int32));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("created_at", item.created_at, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("store_name", item.store_name, DbType.String));
                        parameterSQLs.Add(new Configuracoes.Banco.ParameterSQL("idconfig", tk, DbType.Int32));
                        // status and concluir are not in this statement, so re-fetching an order
                        // that is already stored keeps its local workflow state.
                        Configuracoes.Banco.InserirSeguro(parameterSQLs, "INSERT INTO aiqpedidos(order_id,user_name,order_is_pickup,created_at,store_name,idconfig) VALUES(?,?,?,?,?,?) ON DUPLICATE KEY UPDATE order_id=?,user_name=?,order_is_pickup=?,created_at=?,store_name=?,idconfig=?", null);

                        temnovopedido = true;
                    }
                }
                Configuracoes.Logs.GravarLog(String.Format("FIM busca de pedidos para a loja {0} ({1}).", Configuracoes.Configuracoes.usuario[tk], tk), true);
            }
            Configuracoes.Logs.GravarLog("Fim da busca de pedidos.", true);
            return temnovopedido;
        }

        /// <summary>
        /// The detail list is read by position: element 0 is compared with "pendente", and elements
        /// 2, 3 and 1 go to ImportarPedidosParaElmeVex in that order. Nothing happens unless
        /// Configuracoes.Configuracoes.automatico is the string "1".
        /// </summary>
        public static async Task PegarPedidoCompleto(string order_id, int loja)
        {
            var pedidocompleto = await Pedidos.PegarPedidoCompleto(order_id, loja);
            //requisito do estabelecimento pra automatico
            if (Configuracoes.Configuracoes.automatico == "1")
            {
                // An empty list means the detail is not available yet. The method waits 7 seconds
                // and calls itself again with the same arguments.
                if (pedidocompleto.Count > 0)
                {
                    if (pedidocompleto[0].Valor.ToString() == "pendente")
                    {
                        // ConfirmarPedido calls back into this method after 2 seconds, and that
                        // nested pass repeats the pending check. The import on the next line runs
                        // only after the whole nested call has returned.
                        await ConfirmarPedido(order_id, loja);
                        Modulos.Pedidos.ImportarPedidosParaElmeVex(pedidocompleto[2].Valor.ToString(), pedidocompleto[3].Valor.ToString(), pedidocompleto[1].Valor.ToString());
                    }
                }
                else
                {
                    await Task.Delay(7000);
                    PegarPedidoCompleto(order_id, loja);
                }
            }
        }

        /// <summary>
        /// The status is set to "processando" before the remote call. On success it becomes "lido"
        /// and the order detail is fetched again after 2 seconds. On failure the method returns
        /// false and the row stays at "processando".
        /// </summary>
        public static async Task<bool> ConfirmarPedido(string id, int loja = 0)
        {
            MudarStatus(id, "processando", false);
            var result = await Pedidos.ConfirmarPedido(id, loja);
            if (result.data != null)
            {
                MudarStatus(id, "lido", false);
                await Task.Delay(2000);
                await PegarPedidoCompleto(id, loja);
                return true;
            }
            return false;
        }

        /// <summary>
        /// On success the row becomes "pronto" and concluir is reset to "0", then the detail is
        /// fetched again after 10 seconds. On failure the status goes back to "lido" and concluir
        /// is left unchanged.
        /// </summary>
        public static async Task<bool> ConcluirPedido(string id, int loja)
        {
            MudarStatus(id, "processando", false);
            var result = await Pedidos.ConcluirPedido(id, loja);
            if (result.data != null)
            {
                MudarStatus(id, "pronto", true);
                await Task.Delay(10000);
                await PegarPedidoCompleto(id, loja);
                return true;
            }
            MudarStatus(id, "lido", false);
            return false;
        }

        /// <summary>
        /// Updates every aiqpedidos row with this order_id. When mudarconcluirparazero is true,
        /// concluir is also set to the string "0". The write runs synchronously within the async
        /// callers.
        /// </summary>
        private static void MudarStatus(string id, string status, bool mudarconcluirparazero = false)
        {
            if (mudarconcluirparazero == true)
            {
                List<Configuracoes.Banco.ParameterSQL> parameterSQlss = new List<Configuracoes.Banco.ParameterSQL>();
                parameterSQlss.Add(new Configuracoes.Banco.ParameterSQL("status", status, DbType.String));
                parameterSQlss.Add(new Configuracoes.Banco.ParameterSQL("concluir", "0", DbType.String));
                parameterSQlss.Add(new Configuracoes.Banco.ParameterSQL("order_id", id, DbType.String));
                Configuracoes.Banco.InserirSeguro(parameterSQlss, "UPDATE aiqpedidos SET status=?, concluir=? where order_id=?", null);
            }
            else
            {
                List<Configuracoes.Banco.ParameterSQL> parameterSQlss = new List<Configuracoes.Banco.ParameterSQL>();
                parameterSQlss.Add(new Configuracoes.Banco.ParameterSQL("status", status, DbType.String));
                parameterSQlss.Add(new Configuracoes.Banco.ParameterSQL("order_id", id, DbType.String));
                Configuracoes.Banco.InserirSeguro(parameterSQlss, "UPDATE aiqpedidos SET status=? where order_id=?", null);
            }
        }

        /// <summary>
        /// Returns every aiqlojas row ordered by id. ControleDeAberturaDoSoftware treats a null
        /// result as no stores being registered.
        /// </summary>
        public static DataTable VerificarSeTemLojas()
        {
            using (DataTable tbValor = Configuracoes.Banco.ConsultaSegura(new List<Configuracoes.Banco.ParameterSQL>(), "SELECT * FROM aiqlojas ORDER BY id ASC"))
            {
                return tbValor;
            }
        }

        /// <summary>
        /// Returns every aiqconfig row ordered by id. Nothing in this class calls it.
        /// </summary>
        public static DataTable VerificarUsuarioESenha()
        {
            using (DataTable tbValor = Configuracoes.Banco.ConsultaSegura(new List<Configuracoes.Banco.ParameterSQL>(), "SELECT * FROM aiqconfig order by id asc"))
            {
                return tbValor;
            }
        }

        /// <summary>
        /// Returns "normal" if any store row has status OPEN or STANDBY. It returns "lojas" if rows
        /// were returned but none has either status, and "ajustes" with a log line when the query
        /// gives null. For example, statuses CLOSED and STANDBY give "normal", and CLOSED alone
        /// gives "lojas".
        /// </summary>
        public static string ControleDeAberturaDoSoftware()
        {
            DataTable tbValor = VerificarSeTemLojas();
            if (tbValor != null)
            {
                bool abrito = false;
                foreach (DataRow dr in tbValor.Rows)
                {
                    // The comparison is exact and case-sensitive, so "open" or "Standby" do not
                    // count as open.
                    if (dr["status"].ToString() == "OPEN" || dr["status"].ToString() == "STANDBY")
                    {
                        abrito = true;
                    }
                }

                if (!abrito)
                {
                    return "lojas";
                }
                else
                {
                    return "normal";
                }
            }
            else
            {
                Configuracoes.Logs.GravarLog("Nenhuma loja cadastrada no integrador VALRALIN AiqFome. Insira seus dados.", true);
                return "ajustes";
            }
        }

        /// <summary>
        /// Deletes payment rows, then idelivery rows, then Delivery rows for the same id. The
        /// result is true in every case that does not throw, whether or not any rows matched.
        /// </summary>
        public static bool RemoverTodosOsDadosDeUmDeliveryErrado(int iddelivery)
        {
            DPagamentos(iddelivery);
            IDlivery(iddelivery);
            Delivery(iddelivery);

            return true;
        }

        private static void Delivery(int iddelivery)
        {
            Configuracoes.Banco.InserirSeguro(new List<Configuracoes.Banco.ParameterSQL>() {
                new Configuracoes.Banco.ParameterSQL("idPedido", iddelivery, DbType.Int32),
            }, "DELETE FROM Delivery WHERE idPedido = ?", null);
        }

        private static void IDlivery(int iddelivery)
        {
            Configuracoes.Banco.InserirSeguro(new List<Configuracoes.Banco.ParameterSQL>() {
                new Configuracoes.Banco.ParameterSQL("idPedido", iddelivery, DbType.Int32),
            }, "DELETE FROM idelivery WHERE idPedido = ?", null);
        }

        private static void DPagamentos(int iddelivery)
        {
            // Unlike the other two tables, dpagamentos links to the order through a column named
            // Pedido, not idPedido.
            Configuracoes.Banco.InserirSeguro(new List<Configuracoes.Banco.ParameterSQL>() {
                new Configuracoes.Banco.ParameterSQL("Pedido", iddelivery, DbType.Int32),
            }, "DELETE FROM dpagamentos WHERE Pedido = ?", null);
        }

        /// <summary>
        /// Returns true whenever ConsultaSegura gives a non-null table. The result depends on that
        /// method returning null when no product has this Codigo, the same null convention
        /// ControleDeAberturaDoSoftware uses.
        /// </summary>
        public static bool ValidarSeExisteProduto(int idProdutoOnline)
        {
            DataTable dt = Configuracoes.Banco.ConsultaSegura(new List<Configuracoes.Banco.ParameterSQL>() {
                new Configuracoes.Banco.ParameterSQL("Codigo", idProdutoOnline, DbType.Int32),
            }, "SELECT Codigo FROM produtos WHERE Codigo = ?");
            if (dt != null)
                return true;

            return false;
        }
    }
}
