/*
 * Keeps a grid of iFood orders for this terminal, shows the details of a chosen order, and imports
 * accepted orders into the local tables delivery, idelivery, dpagamentos, clientes and enderecos.
 * Timer ticks from the view drive the work: TokenTick renews each store's OAuth token, PedidosTick
 * polls events through VerificaPedidos into ifoodpedidos, RefreshGrid moves new or changed rows
 * into the grid, VendasTick pulls sales, and EntregueTick pushes queued dispatch or ready actions.
 * In automatic mode RefreshGrid confirms each new order through GetPedido and ConfirmarPedido. In
 * manual mode the user picks a row (GridCellClick sets PedidoAtual) and uses ConfirmarClick or
 * RejeitarClick. The pedidosPendentes set, the Events list and the isConfirmando and isEntregando
 * flags are shared across these handlers so ticks that overlap do not add or process the same
 * order twice.
 */
using Equin.ApplicationFramework;
using Microsoft.Win32;
using PelriRa.Models;
using PelriRa.Models.Comanda;
using PelriRa.Models.iFood;
using PelriRa.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using ZXing;

namespace PelriRa.Presenters
{
    /// <summary>
    /// Every view event is wired in the constructor, and most handlers are async void. A timer tick
    /// can therefore fire again while an earlier tick is still awaiting, which is why the handlers
    /// use the re-entry flags below.
    /// </summary>
    public class HomeFormPresenter : Presenter<IHomeFormView>
    {
        /// <summary>
        /// The five row styles are built from View.DefaultCellStyle so font and alignment carry
        /// over and only the colours change. GridRowPrePaint picks one of them from the order
        /// status.
        /// </summary>
        private readonly DataGridViewCellStyle blueStyle;
        private readonly DataGridViewCellStyle grayStyle;
        private readonly DataGridViewCellStyle greenStyle;
        private readonly DataGridViewCellStyle redStyle;
        private readonly DataGridViewCellStyle yellowStyle;

        /// <summary>
        /// Ids of PLACED orders that RefreshGrid has already handled or listed. The next
        /// RefreshGrid query excludes them so each new order is added or confirmed once. An id
        /// leaves the set when an update for that order arrives.
        /// </summary>
        private readonly HashSet<string> pedidosPendentes;

        /// <summary>
        /// The order last loaded by a grid click, or null. ConfirmarClick and RejeitarClick act on
        /// it, and RefreshGrid checks it to decide whether the action buttons stay enabled.
        /// </summary>
        private PedidoModel? PedidoAtual { get; set; }
        /// <summary>
        /// Filterable view bound to the grid. Its DataSource is always a
        /// List&lt;PedidoGridModel&gt;, which RefreshGrid casts back to List to insert rows at the
        /// top.
        /// </summary>
        private BindingListView<PedidoGridModel> Events { get; set; }

        /// <summary>
        /// Set while RefreshGrid is confirming a batch automatically. A refresh that finds it set
        /// skips confirming, and those orders come back on a later refresh because their ids were
        /// never added to pedidosPendentes.
        /// </summary>
        private bool isConfirmando;
        /// <summary>
        /// Blocks EntregueTick from starting a second pass while the previous pass is still posting
        /// actions.
        /// </summary>
        private bool isEntregando;
        /// <summary>
        /// Set by Load when the startup query returned orders. TokenTick clears it and runs one
        /// RefreshGrid after the tokens are valid.
        /// </summary>
        private bool loadPendents;

        public HomeFormPresenter(IHomeFormView homeFormView) : base(homeFormView)
        {
            // Each selection colour is a darker shade of its back colour, so a selected row still
            // shows which status colour it has.
            blueStyle = new DataGridViewCellStyle(View.DefaultCellStyle)
            {
                BackColor = Color.Blue,
                ForeColor = Color.White,
                SelectionBackColor = Color.FromArgb(0, 0, 230),
                SelectionForeColor = Color.White
            };
            grayStyle = new DataGridViewCellStyle(View.DefaultCellStyle)
            {
                BackColor = Color.DarkGray,
                ForeColor = Color.White,
                SelectionBackColor = Color.FromArgb(152, 152, 152),
                SelectionForeColor = Color.White,
            };
            greenStyle = new DataGridViewCellStyle(View.DefaultCellStyle)
            {
                BackColor = Color.Green,
                ForeColor = Color.White,
                SelectionBackColor = Color.FromArgb(0, 115, 0),
                SelectionForeColor = Color.White
            };
            redStyle = new DataGridViewCellStyle(View.DefaultCellStyle)
            {
                BackColor = Color.Red,
                ForeColor = Color.White,
                SelectionBackColor = Color.FromArgb(230, 0, 0),
                SelectionForeColor = Color.White
            };
            yellowStyle = new DataGridViewCellStyle(View.DefaultCellStyle)
            {
                BackColor = Color.Yellow,
                ForeColor = Color.Black,
                SelectionBackColor = Color.FromArgb(230, 230, 0),
                SelectionForeColor = Color.Black,
            };
            isConfirmando = false;
            isEntregando = false;
            loadPendents = false;

            // Starts false so the first TokenTick, called from Load, is allowed to run.
            View.IsSearchingToken = false;
            View.ConfirmarClick += ConfirmarClick;
            View.DetalhesLinkClicked += DetalhesLinkClicked;
            View.EntregueTick += EntregueTick;
            View.GridCellClick += GridCellClick;
            View.GridCellDoubleClick += GridCellDoubleClick;
            View.GridCellToolTipTextNeeded += GridCellToolTipTextNeeded;
            View.GridRowPrePaint += GridRowPrePaint;
            View.HideClick += HideClick;
            View.Load += Load;
            View.PedidosTick += PedidosTick;
            View.RejeitarClick += RejeitarClick;
            View.TokenTick += TokenTick;
            View.VendasTick += VendasTick;

            // Both start empty, and the grid is bound to an empty List so that later casts of
            // Events.DataSource to List<PedidoGridModel> hold from the first refresh.
            pedidosPendentes = new HashSet<string>();
            Events = new BindingListView<PedidoGridModel>(new List<PedidoGridModel>());
            View.GridSource = Events;
        }

        #region Click

        private void ConfirmarClick(object? sender, EventArgs e)
        {
            // Without a selected order the click does nothing.
            if (PedidoAtual != null)
            {
                // Buttons are disabled before the import begins so the same order cannot be
                // confirmed twice. A later grid click or RefreshGrid enables them again.
                View.BotoesEnabled = false;

                using var load = new LoadingDialog();
                // The import runs from the Shown handler, so the modal loading dialog is on screen
                // for the whole await and is closed only once ConfirmarPedido returns.
                // View.Reconfirmar, set by GridCellClick, decides whether the iFood confirm call
                // is skipped.
                load.Shown += async (s, ev) =>
                {
                    await ConfirmarPedido(PedidoAtual.Copy(), View.Reconfirmar);
                    load.Close();
                };
                load.ShowDialog(View);
            }
        }

        /// <summary>
        /// Starts a process with the clicked link text as its file name. The Process object is
        /// disposed right after Start, without waiting for it to exit.
        /// </summary>
        private void DetalhesLinkClicked(object? sender, LinkClickedEventArgs e)
        {
            using Process p = new Process();
            p.StartInfo.FileName = e.LinkText;
            p.Start();
        }

        /// <summary>
        /// Sends iFood the state changes queued in ifoodstatus by GridCellDoubleClick. For each
        /// store it lists pending rows: ENTREGANDO posts dispatch, RETIRANDO posts readyToPickup,
        /// and ENTREGUE needs no call. Rows whose post succeeded, and all ENTREGUE rows, are marked
        /// done together. A failed post leaves its row pending for the next tick.
        /// </summary>
        private async void EntregueTick(object? sender, EventArgs e)
        {
            if (!isEntregando)
            {
                isEntregando = true;

                // The whole pass runs on a worker thread. That is why the error dialog below has
                // to go through View.Invoke.
                await Task.Run(async () =>
                {
                    if (Configs.Credentials.Count > 0)
                    {
                        foreach (CredentialsModel code in Configs.Credentials)
                        {
                            try
                            {
                                // Rows are fetched per store, so each action is posted with the
                                // access token of the store the row belongs to.
                                List<IFoodStatusModel>? entregas = (await IFoodStatusModel.ListIFoodStatusEntregaAsync(code.Loja))?.ToList();
                                if (entregas?.Count > 0)
                                {
                                    List<int> where = new List<int>();
                                    foreach (IFoodStatusModel item in entregas)
                                    {
                                        // && binds tighter than ||, so a call is made only for the
                                        // description that matches, and evaluation stops at the
                                        // first clause that is true. For example, a RETIRANDO row
                                        // fails the first clause without a call, posts
                                        // readyToPickup in the second, and is collected if that
                                        // post returns true.
                                        if (item.Descricao == "ENTREGANDO" && await IntgrIFood.PostActionsAsync(IFoodActions.dispatch, item.IdIFood, code.Token.AccessToken) ||
                                            item.Descricao == "RETIRANDO" && await IntgrIFood.PostActionsAsync(IFoodActions.readyToPickup, item.IdIFood, code.Token.AccessToken) ||
                                            item.Descricao == "ENTREGUE")
                                        {
                                            where.Add(item.Id);
                                        }

                                        // A one-second pause follows every row, ENTREGUE rows
                                        // included, so a store with 10 pending rows takes about 10
                                        // seconds.
                                        await Task.Delay(1000);
                                    }

                                    if (where.Count > 0)
                                    {
                                        // Only the collected ids are updated. Rows whose post
                                        // returned false stay pending and are tried again on the
                                        // next tick.
                                        IFoodStatusModel.UpdateIFoodStatusEntrega(where);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception for one store shows its message and the loop moves
                                // on to the next store.
                                View.Invoke(new MethodInvoker(() =>
                                {
                                    MessageBox.Show(View, ex.Message);
                                }));
                            }
                        }
                    }
                });

                // Cleared only after the awaited pass has finished, so the timer can start the
                // next pass.
                isEntregando = false;
            }
        }

        /// <summary>
        /// Loads the clicked order into the detail panel and enables the action buttons according
        /// to the row status. The loop reloads the order whenever the user answers Retry in one of
        /// the error dialogs.
        /// </summary>
        private async void GridCellClick(object? sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Gives the detail column its width again. HideClick sets column 1 back to 0.
                View.ColumnNome = DataGridViewAutoSizeColumnMode.DisplayedCells;
                View.Columns[1].Width = 58F;
                View.Columns[0].Width = 42F;
                // Reset on every click. Only the final status branch sets it, so a stale value
                // never reaches ConfirmarClick.
                View.Reconfirmar = false;
                bool retry;
                do
                {
                    retry = false;
                    // The row at e.RowIndex is read again on each retry. If the grid changed while
                    // the dialog was open, the retry loads whatever order now sits at that index.
                    PedidoGridModel? model = (View.Pedidos[e.RowIndex].DataBoundItem as ObjectView<PedidoGridModel>)?.Object;
                    try
                    {
                        // Assigns PedidoAtual and tests it in one step. GetPedido returns null
                        // when the stored JSON is missing or deserialising it failed.
                        if ((PedidoAtual = await GetPedido(model)) == null)
                        {
                            View.BotoesEnabled = false;
                            retry = new MessagesDialog("Erro ao consultar o Pedido! Tente Novamente.", true).ShowDialog(View) == DialogResult.Retry;
                        }
                        else if (model.Status.Equals("ATUALIZANDO") || model.Status.Equals("CANCELADO"))
                        {
                            // An action is already in flight, or the order was cancelled, so both
                            // confirm and reject stay off.
                            View.BotoesEnabled = false;
                        }
                        else if (model.Status.Equals("PENDENTE") || model.Status.Equals("INTEGRADO"))
                        {
                            // PENDENTE and INTEGRADO orders can be acted on only when their
                            // payment methods map to local payment conditions.
                            if (!PedidoAtual.PagamentoValido)
                            {
                                View.BotoesEnabled = false;
                                retry = new MessagesDialog("Erro ao integrar a Forma de Pagamento no ElmeVex! Tente Novamente.", true).ShowDialog(View) == DialogResult.Retry;
                            }
                            else
                            {
                                View.BotoesEnabled = true;
                            }
                        }
                        else if (model.Status.Equals("CONFIRMADO"))
                        {
                            // Confirmed orders keep the buttons enabled so they can still be
                            // confirmed again or rejected.
                            View.BotoesEnabled = true;
                        }
                        else if (!model.Status.Equals("CANCELADO"))
                        {
                            // Any other status disables the buttons. When no delivery row
                            // references this order id, Reconfirmar is set, and ConfirmarPedido
                            // then only imports the order without posting confirm to iFood.
                            View.BotoesEnabled = false;

                            if (await DataAccess.QueryFirstAsync<int>("SELECT COUNT(integracao) FROM delivery WHERE integracao = @Id", new { PedidoAtual.Id }) == 0)
                            {
                                View.Reconfirmar = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception shows its message and ends the loop, because retry is still
                        // false.
                        new MessagesDialog("Erro ao clicar no pedido. " + ex.Message).ShowDialog(View);
                    }
                } while (retry);
            }
        }

        /// <summary>
        /// For a CONFIRMADO order with no ifoodstatus row yet, asks whether to notify the courier
        /// (ENTREGA orders) or the customer (all others). It then queues an ENTREGANDO or RETIRANDO
        /// row with status 0 for EntregueTick to post.
        /// </summary>
        private async void GridCellDoubleClick(object? sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                try
                {
                    PedidoGridModel? model = (View.Pedidos[e.RowIndex].DataBoundItem as ObjectView<PedidoGridModel>)?.Object;
                    if (model.Status == "CONFIRMADO")
                    {
                        // Any existing ifoodstatus row for the order skips the prompt, so at most
                        // one action is queued per order from here.
                        if (!await DataAccess.QueryFirstAsync<bool>("SELECT 1 FROM ifoodstatus WHERE idifood = @IdPedido", new { model.IdPedido }))
                        {
                            if (model.TipoEntrega == "ENTREGA")
                            {
                                if (new MessagesDialog($"Deseja notificar o entregador que o pedido ({model.Numero}) está pronto?", true, true, true).ShowDialog(View) == DialogResult.Yes)
                                {
                                    await DataAccess.ExecuteAsync("INSERT INTO ifoodstatus(descricao, idifood, status, loja) VALUES ('ENTREGANDO', @IdPedido, 0, @Loja)", new { model.IdPedido, model.Loja });
                                    // The row turns grey (ATUALIZANDO) until the status update
                                    // from iFood comes back through RefreshGrid.
                                    model.Status = "ATUALIZANDO";
                                }
                            }
                            else if (new MessagesDialog($"Deseja notificar o cliente que o pedido ({model.Numero}) está pronto?", true, true, true).ShowDialog(View) == DialogResult.Yes)
                            {
                                await DataAccess.ExecuteAsync("INSERT INTO ifoodstatus(descricao, idifood, status, loja) VALUES ('RETIRANDO', @IdPedido, 0, @Loja)", new { model.IdPedido, model.Loja });
                                model.Status = "ATUALIZANDO";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures here are only logged; no dialog is shown.
                    LogToFile.SalvarLog($"Erro gerar comando de envio!\r\n{ex.Message}");
                }
            }
        }

        private void GridCellToolTipTextNeeded(object? sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Negative row indexes are header cells, which get no tooltip.
            if (e.RowIndex >= 0)
            {
                e.ToolTipText = "Clique para exibir detalhes do pedido, e clique duas vezes para confirmar que o pedido ficou pronto!";
            }
        }

        /// <summary>
        /// Colours each data row by the status of its bound order just before it is painted. Every
        /// status is compared exactly except ENTREGADOR, which matches any status containing that
        /// word. Statuses that match nothing get the default style, so a row whose status changed
        /// does not keep its old colour.
        /// </summary>
        private void GridRowPrePaint(object? sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (sender is DataGridView gridView && e.RowIndex >= 0)
            {
                DataGridViewRow row = gridView.Rows[e.RowIndex];
                PedidoGridModel? item = (row.DataBoundItem as ObjectView<PedidoGridModel>)?.Object;
                if (item.Status == "ATUALIZANDO")
                {
                    row.DefaultCellStyle = grayStyle;
                }
                else if (item.Status == "CANCELADO")
                {
                    row.DefaultCellStyle = redStyle;
                }
                else if (item.Status == "CONFIRMADO" || item.Status.Contains("ENTREGADOR"))
                {
                    row.DefaultCellStyle = greenStyle;
                }
                else if (item.Status == "CONCLUÍDO" || item.Status == "ENTREGANDO")
                {
                    row.DefaultCellStyle = blueStyle;
                }
                else if (item.Status == "PENDENTE")
                {
                    row.DefaultCellStyle = yellowStyle;
                }
                else
                {
                    row.DefaultCellStyle = View.DefaultCellStyle;
                }
            }
        }

        /// <summary>
        /// Undoes the layout change made by GridCellClick: clears the selection, lets the name
        /// column fill the grid again and collapses the detail column.
        /// </summary>
        private void HideClick(object? sender, EventArgs e)
        {
            View.ClearGridSelection();
            View.ColumnNome = DataGridViewAutoSizeColumnMode.Fill;
            View.Columns[1].Width = 0F;
        }

        /// <summary>
        /// Runs once when the form loads. It disables the buttons, deletes orders last changed more
        /// than 8 hours ago, starts token renewal, and then loads every remaining order for this
        /// terminal into the grid, newest first.
        /// </summary>
        private async void Load(object? sender, EventArgs e)
        {
            View.BotoesEnabled = false;
            await DataAccess.ExecuteAsync("DELETE FROM ifoodpedidos WHERE ultimaAlteracao < NOW() - INTERVAL 8 HOUR");

            // TokenTick is async void, so this call returns at its first await and the query below
            // runs while the tokens are still being renewed.
            TokenTick(sender, e);

            // ifoodpedidos keeps the store code without hyphens, so the join strips them from
            // lojaifood.AuthCode before comparing.
            List<PedidoGridModel>? pendentes = (await DataAccess.QueryAsync<PedidoGridModel>("SELECT i.idPedido, i.status, i.numero, i.nome, i.loja, i.integrado, i.outroApp, i.tipoEntrega, l.Nome AS 'NomeLoja' FROM ifoodpedidos i INNER JOIN lojaifood l ON i.loja = REPLACE(l.AuthCode, '-', '') WHERE l.Terminal = @Terminal ORDER BY i.ultimaAlteracao DESC", new { Configs.Terminal }))?.ToList();
            if (pendentes?.Count > 0)
            {
                // Replaces the empty list with the query result, which is still a List, as
                // RefreshGrid expects. loadPendents makes TokenTick run RefreshGrid once the
                // tokens are ready.
                Events.DataSource = pendentes;
                loadPendents = true;
            }
        }

        /// <summary>
        /// Polls stores one at a time. Stores that are paused or whose token has expired are
        /// skipped until TokenTick renews their token.
        /// </summary>
        private async void PedidosTick(object? sender, EventArgs e)
        {
            if (Configs.Credentials.Count > 0)
            {
                foreach (var code in Configs.Credentials)
                {
                    if (!code.IsPaused && !code.Token.IsExpired)
                    {
                        await VerificaPedidos(code.Token.AccessToken, code.Loja);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for a reason and sends iFood a cancellation request for the selected order. When
        /// the request succeeds, the grid row turns grey. When it fails and the user picks Retry,
        /// the reason dialog opens again. Cancelling the reason dialog ends the loop with the
        /// buttons left disabled.
        /// </summary>
        private async void RejeitarClick(object? sender, EventArgs e)
        {
            // Id and token are read once, before any dialog, so a change of PedidoAtual during the
            // dialogs does not change the order being cancelled. The presenter enables the buttons
            // only once PedidoAtual has been assigned.
            string? idReference = PedidoAtual.Id;
            string? token = PedidoAtual.Token;

            View.BotoesEnabled = false;
            bool retry;
            do
            {
                retry = false;
                using RejeitarDialog cancelar = new RejeitarDialog();

                if (cancelar.ShowDialog(View) == DialogResult.OK)
                {
                    if (await IntgrIFood.PostRequestCancellationAsync(idReference, cancelar.Motivo, token))
                    {
                        // The grid row is found by order id. If the order is not in the grid, only
                        // the success message is shown.
                        PedidoGridModel? items = Events.DataSource.Cast<PedidoGridModel>().FirstOrDefault(row => row.IdPedido == idReference);
                        if (items != null)
                        {
                            items.Status = "ATUALIZANDO";
                        }

                        new MessagesDialog("Solicitação de cancelamento enviada com Sucesso, em alguns minutos o iFood vai cancelar o Pedido!").ShowDialog(View);
                    }
                    else
                    {
                        if (new MessagesDialog("Erro ao cancelar a Venda no iFood, Deseja tentar novamente?", true).ShowDialog(View) == DialogResult.Retry)
                        {
                            retry = true;
                        }
                    }
                }
            } while (retry);
        }

        /// <summary>
        /// Renews the OAuth token of every configured store, then starts the sales timer and runs
        /// the first grid refresh. The token timer is stopped during the pass and restarted at the
        /// end, and the IsSearchingToken flag blocks re-entry while it is set.
        /// </summary>
        private async void TokenTick(object? sender, EventArgs e)
        {
            if (!View.IsSearchingToken)
            {
                View.ToggleTimerToken(false);
                View.IsSearchingToken = true;
                // Old orders are purged on each pass as well as at load, so the grid query never
                // returns orders last changed more than 8 hours ago.
                await DataAccess.ExecuteAsync("DELETE FROM ifoodpedidos WHERE ultimaAlteracao < NOW() - INTERVAL 8 HOUR");

                // Token calls and the waits between retries run on a worker thread. Every view
                // update inside goes through View.Invoke.
                await Task.Run(async () =>
                {
                    TokenModel? token;

                    if (Configs.Credentials.Count > 0)
                    {
                        string lojas = "";
                        foreach (var code in Configs.Credentials)
                        {
                            View.Invoke(new MethodInvoker(() =>
                            {
                                Configs.LogText.Text = $"Conectando QuameVel a sua loja: {code.Nome}";
                            }));

                            // Collects the store names, each followed by a space, for the status
                            // text and the log line at the end.
                            lojas = $"{lojas}{code.Nome} ";

                            // Keeps trying until this store has a valid token, 5 seconds apart,
                            // and later stores wait for it. A fresh authorization-code grant is
                            // used when the refresh token has also expired; otherwise the refresh
                            // grant is used.
                            while (code.Token.IsExpired)
                            {
                                token = code.Token.IsRefreshExpired ?
                                            await IntgrIFood.GetOAuthTokenAsync(code.AuthCode, code.AuthCodeVerifier) :
                                            await IntgrIFood.GetOAuthTokenRefreshAsync(code.Token.RefreshToken, code.Loja);

                                code.Token = token;
                                await Task.Delay(TimeSpan.FromSeconds(5));
                            }
                        }

                        // Runs the first sales fetch right away and then switches its timer on.
                        // The enabled check keeps later passes from starting it again.
                        View.Invoke(new MethodInvoker(() =>
                        {
                            if (!View.TimerVendasEnabled)
                            {
                                VendasTick(sender, e);
                                View.TimerVendasEnabled = true;
                            }
                        }));

                        if (loadPendents)
                        {
                            loadPendents = false;

                            // RefreshGrid touches the grid and View, so it is started on the UI
                            // thread through Invoke. Its continuations return to the UI thread,
                            // while the task it returns is awaited here so that any exception from
                            // it is logged.
                            Task? refresh = null;
                            View.Invoke(new MethodInvoker(() =>
                            {
                                refresh = RefreshGrid();
                            }));
                            if (refresh != null)
                            {
                                try
                                {
                                    await refresh;
                                }
                                catch (Exception ex)
                                {
                                    LogToFile.SalvarLog(ex.Message);
                                }
                            }
                        }

                        View.Invoke(new MethodInvoker(() =>
                        {
                            Configs.LogText.Text = $"Tudo certo até aqui! Agora vamos abrir as suas lojas: {lojas}. Aguarde um momento!";
                        }));

                        LogToFile.SalvarLog($"Tokens Recuperados para as lojas: {lojas}!");
                    }
                });

                // Restarts the timer only after every store has a token and the refresh has
                // finished.
                View.ToggleTimerToken(true);
            }
        }

        /// <summary>
        /// Downloads sales for each store that has a valid token, from that store's most recent
        /// stored orderDateTime up to today. A store with no stored sales starts from the first day
        /// of the current month.
        /// </summary>
        private async void VendasTick(object? sender, EventArgs e)
        {
            if (Configs.Credentials.Count > 0)
            {
                // GROUP BY gives one row per store, holding its latest sale time, which Find
                // matches by store code below.
                List<UltimasVendasModel> ultimasVendas = (await DataAccess.QueryAsync<UltimasVendasModel>("SELECT loja, MAX(orderDateTime) AS 'orderDateTime' FROM ifoodvendas GROUP BY loja"))?.ToList();
                if (ultimasVendas == null)
                {
                    ultimasVendas = new List<UltimasVendasModel>();
                }
                DateTime hoje = DateTime.Today;
                foreach (var code in Configs.Credentials)
                {
                    if (!code.Token.IsExpired)
                    {
                        DateTime ultimaVenda = ultimasVendas.Find(v => v.Loja == code.Loja)?.OrderDateTime ?? new DateTime(hoje.Year, hoje.Month, 1);

                        // Each download is awaited before the next starts, so stores are fetched
                        // one after another.
                        await Task.Run(async () =>
                        {
                            await IntgrIFood.GetSalesAsync(code.MerchantId, code.Token.AccessToken, code.Loja, beginOrderDate: ultimaVenda, endOrderDate: hoje);
                        });
                    }
                }
            }
        }

        #endregion Click

        /// <summary>
        /// Imports one order into the local tables and, when the import fails and the failure is
        /// accepted, confirms it in iFood and prints a "not integrated" ticket. The whole pass
        /// repeats while retry is true, which happens when GerarMensagemErro returns Retry in
        /// manual mode.
        /// </summary>
        private async Task ConfirmarPedido(PedidoModel pedidoAtual, bool reconfirmar)
        {
            // Holds the grid row found after a successful confirm, or for an order that was
            // already imported. With reconfirmar the confirm step is skipped, so the row is not
            // marked Integrado after the insert.
            PedidoGridModel? item = null;
            while (true)
            {
                // Both flags are reset at the start of every pass. retry repeats the pass;
                // continuar means an import error was accepted and triggers the confirm-and-print
                // block.
                bool retry = false;
                bool continuar = false;
                try
                {
                    if (Configs.FlagAutomatica)
                    {
                        LogToFile.SalvarLog($"Confirmando Pedido {pedidoAtual.Id}(Automático)!");
                    }
                    else
                    {
                        LogToFile.SalvarLog($"Confirmando Pedido {pedidoAtual.Id}(Manual)!");
                    }

                    LogToFile.SalvarLog($"Validando ID e Opcionais do Pedido {pedidoAtual.Id}!");
                    // Any item without a valid product link makes the whole order invalid. Nothing
                    // is imported, and only the accept-with-errors path at the end can still
                    // confirm it.
                    bool error = pedidoAtual.Items.Any(i => !i.IsValid);
                    LogToFile.SalvarLog($"Pedido {pedidoAtual.Id} {(error ? "Inválido" : "Válido")}!");

                    string erroRetorno = "";
                    if (!error)
                    {
                        // Short-circuit: reconfirmar skips the call entirely. A failed confirm
                        // post does not stop the import that follows.
                        if (!reconfirmar && await IntgrIFood.PostActionsAsync(IFoodActions.confirm, pedidoAtual.Id, pedidoAtual.Token))
                        {
                            LogToFile.SalvarLog($"Cofirmou Pedido {pedidoAtual.Id} no iFood!");
                            item = Events.DataSource.Cast<PedidoGridModel>().FirstOrDefault(row => row.IdPedido == pedidoAtual.Id);
                            if (item != null)
                            {
                                item.Status = "ATUALIZANDO";
                            }
                        }

                        //VERIFICO SE O PEDIDO JÁ FOI IMPORTADO, CASO POSITIVO, PULO PARA O PRÓXIMO PEDIDO
                        LogToFile.SalvarLog($"Validando se já existe Delivery!");
                        // The order counts as imported when its id appears as integracao in
                        // delivery or in mdelivery. No rows are written then, and continuar stays
                        // false, so nothing is printed.
                        if (await DataAccess.QueryFirstAsync<int>("SELECT COUNT(*) FROM (SELECT integracao FROM delivery WHERE integracao = @Id UNION SELECT integracao FROM mdelivery WHERE integracao = @Id) i", new { pedidoAtual.Id }) > 0)
                        {
                            LogToFile.SalvarLog($"Pedido já importado!");
                            item = Events.DataSource.Cast<PedidoGridModel>().FirstOrDefault(row => row.IdPedido == pedidoAtual.Id);
                            if (item != null)
                            {
                                item.Integrado = true;
                            }
                        }
                        else
                        {
                            //BUSCO O PROXIMO PEDIDO DO ELMEVEX A SER INSERIDO
                            LogToFile.SalvarLog($"Recuperando sequencia do delivery!");
                            // The next delivery number is the highest seqdelivery plus one,
                            // written back before use. For example, 120 becomes 121, and 121 is
                            // then the key for the items, payments and delivery row. A null
                            // result, meaning no sequence row, goes to the error at the end of
                            // this chain.
                            int? idPedido = await DataAccess.QueryFirstAsync<int?>("SELECT MAX(seqdelivery) FROM sequencias");
                            if (idPedido != null)
                            {
                                idPedido += 1;
                                if (await DataAccess.ExecuteAsync("UPDATE sequencias SET seqdelivery = @IdPedido", new { IdPedido = idPedido }))
                                {
                                    LogToFile.SalvarLog($"Atualziando sequencia do delivery!");
                                    //Buscando sequencia de cliente
                                    int? codigo = await DataAccess.QueryFirstAsync<int?>("SELECT(IFNULL(MAX(Codigo), 0) + 1) FROM clientes");
                                    if (codigo != null)
                                    {
                                        //VERIFICANDO SE JÁ EXISTE O CLIENTE
                                        int idCliente = (int)codigo;
                                        // An existing customer is found by an address whose phone
                                        // equals the iFood customer id. In that case the code
                                        // computed above is discarded and the existing idCliente
                                        // is reused.
                                        codigo = await DataAccess.QueryFirstAsync<int?>("SELECT idCliente FROM enderecos WHERE Fone = @Phone", new { Phone = pedidoAtual.Customer.Id });
                                        if (codigo != null)
                                        {
                                            LogToFile.SalvarLog($"Recuperando cliente!");
                                            idCliente = (int)codigo;
                                        }
                                        else
                                        {
                                            LogToFile.SalvarLog($"Inserindo cliente!");
                                            if (!await DataAccess.ExecuteAsync("INSERT INTO clientes (Codigo, Nome, CGC_CPF) VALUES (@Id, @Name, @Documento)", new { Id = idCliente, Name = pedidoAtual.Customer.Name, Documento = pedidoAtual.Customer.DocumentNumber }))
                                            {
                                                // A failed customer insert sets the id to 0, which
                                                // sends the flow to the "could not register the
                                                // customer" message.
                                                idCliente = 0;
                                            }
                                        }

                                        if (idCliente > 0)
                                        {
                                            // entregar starts true, so a delivery order whose
                                            // address lookup and insert both give no id ends in
                                            // the address-error branch.
                                            int idEndereco = 0;
                                            bool entregar = true;
                                            DeliveryAddressModel? address = null;
                                            DateTime deliverySchedule = DateTime.Now;
                                            string mesa = "";
                                            string descOrigem;

                                            //VERIFICO SE É DELIVERY, OU SERÁ BALCÃO
                                            if (pedidoAtual.Delivery != null)
                                            {
                                                descOrigem = "ENTREGAR NO ENDERECO";
                                                // An address is reused only when every field
                                                // matches, including Referencia, built as reference
                                                // and complement joined by a space. For example,
                                                // reference "casa" with an empty complement is
                                                // stored and compared as "casa ". Any difference
                                                // inserts a new address row.
                                                codigo = await DataAccess.QueryFirstAsync<int?>("SELECT id FROM enderecos WHERE idCliente = @IdCliente AND Endereco = @Logradouro AND Bairro = @Bairro AND CEP = @CEP AND Cidade = @Cidade AND Estado= @Estado AND Referencia = @Referencia AND Numero = @Numero AND Fone = @Id", new { IdCliente = idCliente, Logradouro = pedidoAtual.Delivery.DeliveryAddress.StreetName, Bairro = pedidoAtual.Delivery.DeliveryAddress.Neighborhood, CEP = pedidoAtual.Delivery.DeliveryAddress.PostalCode, Cidade = pedidoAtual.Delivery.DeliveryAddress.City, Estado = pedidoAtual.Delivery.DeliveryAddress.State, Referencia = $"{pedidoAtual.Delivery.DeliveryAddress.Reference} {pedidoAtual.Delivery.DeliveryAddress.Complement}", Numero = pedidoAtual.Delivery.DeliveryAddress.StreetNumber, Id = pedidoAtual.Customer.Id });
                                                if (codigo != null)
                                                {
                                                    LogToFile.SalvarLog($"Recuperando endereço!");
                                                    idEndereco = (int)codigo;
                                                }
                                                else
                                                {
                                                    LogToFile.SalvarLog($"Inserindo endereço!");
                                                    // A null id from the insert becomes 0, which keeps
                                                    // entregar true and leads to the address-error
                                                    // branch.
                                                    idEndereco = (int)(await DataAccess.ExecuteGetIdAsync("INSERT INTO enderecos (idCliente, Titulo, Endereco, Bairro, CEP, Cidade, Estado, Referencia, Numero, Fone) VALUES (@IdCliente, 'CASA', @Logradouro, @Bairro, @CEP, @Cidade, @Estado, @Referencia, @Numero, @Id)", new { IdCliente = idCliente, Logradouro = pedidoAtual.Delivery.DeliveryAddress.StreetName, Bairro = pedidoAtual.Delivery.DeliveryAddress.Neighborhood, CEP = pedidoAtual.Delivery.DeliveryAddress.PostalCode, Cidade = pedidoAtual.Delivery.DeliveryAddress.City, Estado = pedidoAtual.Delivery.DeliveryAddress.State, Referencia = $"{pedidoAtual.Delivery.DeliveryAddress.Reference} {pedidoAtual.Delivery.DeliveryAddress.Complement}", Numero = pedidoAtual.Delivery.DeliveryAddress.StreetNumber, Id = pedidoAtual.Customer.Id }) ?? 0);
                                                }

                                                // The import block below runs only when entregar is
                                                // false. For delivery orders that means an address
                                                // id above 0 was found or created.
                                                entregar = idEndereco <= 0;
                                                deliverySchedule = pedidoAtual.Delivery.DeliveryDateTime;
                                                address = pedidoAtual.Delivery.DeliveryAddress.Copy();
                                            }
                                            else
                                            {
                                                // Takeout orders store blank address fields in the
                                                // delivery row.
                                                if (pedidoAtual.Takeout != null)
                                                {
                                                    descOrigem = "CLIENTE VAI BUSCAR";
                                                    entregar = false;
                                                    deliverySchedule = pedidoAtual.Takeout.TakeoutDateTime;
                                                    address = new DeliveryAddressModel
                                                    {
                                                        City = "",
                                                        Complement = "",
                                                        Coordinates = null,
                                                        Country = "",
                                                        FormattedAddress = "",
                                                        Neighborhood = "",
                                                        PostalCode = "",
                                                        Reference = "",
                                                        State = "",
                                                        StreetName = "",
                                                        StreetNumber = ""
                                                    };
                                                }
                                                else
                                                {
                                                    // An order with neither Delivery nor Takeout is
                                                    // treated as an indoor order. Its table name,
                                                    // upper-cased, goes into mesa, which ends up in the
                                                    // observation text.
                                                    descOrigem = "ESPERANDO BALCÃO";
                                                    entregar = false;
                                                    deliverySchedule = pedidoAtual.Indoor.DeliveryDateTime;
                                                    mesa = $"PEDIDO NA {pedidoAtual.Indoor.Table.ToUpper()}";
                                                    address = new DeliveryAddressModel
                                                    {
                                                        City = "",
                                                        Complement = "",
                                                        Coordinates = null,
                                                        Country = "",
                                                        FormattedAddress = "",
                                                        Neighborhood = "",
                                                        PostalCode = "",
                                                        Reference = "",
                                                        State = "",
                                                        StreetName = "",
                                                        StreetNumber = ""
                                                    };
                                                }
                                            }

                                            //INSERIDO DELIVERY
                                            if (!entregar)
                                            {
                                                LogToFile.SalvarLog($"Limpando Itens do Delivery!");
                                                // Items already stored under this delivery number
                                                // are removed first, so a retried pass does not
                                                // duplicate them.
                                                await DataAccess.ExecuteAsync("DELETE FROM idelivery WHERE idpedido = @IdPedido", new { IdPedido = idPedido });
                                                foreach (ItemModel i in pedidoAtual.Items)
                                                {
                                                    if (i.IsValid)
                                                    {
                                                        // Preparation time, monitoring flag and second
                                                        // description come from the local product. A product
                                                        // that is missing or not monitored gets the status
                                                        // "NÃO MONITORADO"; otherwise the item starts as
                                                        // "PREPARANDO".
                                                        dynamic? produto = await DataAccess.QueryFirstAsync<dynamic>("SELECT TempoPreparo, Monitorado, Descricao2 FROM produtos WHERE codigo = @IdProduto", new { i.ItemValido.IdProduto });
                                                        string? preparo = produto?.TempoPreparo?.ToString();
                                                        string status;
                                                        if (produto?.Monitorado == null || !produto.Monitorado)
                                                        {
                                                            status = "NÃO MONITORADO";
                                                        }
                                                        else
                                                        {
                                                            status = "PREPARANDO";
                                                        }
                                                        string? desc2 = produto?.Descricao2?.ToString();

                                                        //INSERÇÃO DE ITENS DO PEDIDO DO IFOOD EM ITENS DO PEDIDO NO TABLET/COMANDA
                                                        if (!await DataAccess.ExecuteAsync("INSERT INTO idelivery (idpedido, idProduto, qtde, valor, desconto, Unidade, Obs, Lancado, status, tempoPreparo, idmeia, Descricao2,DataHoraLiberado) VALUES (@IdPedido, @IdProduto, @Quantity, @TotalPrice, 0, 'UN', @OBS, 'iFood', @Status, @TempoPreparo, @IdMeia, @Descricao2,NOW())",
                                                            new { IdPedido = idPedido, i.ItemValido.IdProduto, i.Quantity, TotalPrice = i.TotalPrice / i.Quantity, i.ItemValido.OBS, Status = status, TempoPreparo = preparo, i.ItemValido.IdMeia, Descricao2 = desc2 }))
                                                        {
                                                            error = true;
                                                            break;
                                                        }
                                                    }
                                                }

                                                if (!error)
                                                {
                                                    //INSERÇÃO DOS PAGAMENTOS IFOOD EM PAGAMENTOS NO TABLET/COMANDA
                                                    int pago = 0;
                                                    bool baixando = false;

                                                    string dinheiro = "";
                                                    decimal troco = 0;
                                                    foreach (PaymentMethodsModel pm in pedidoAtual.Payments.Methods)
                                                    {
                                                        troco += pm.Cash?.ChangeFor ?? 0;
                                                        // Offline methods look for a mapping whose tipo does
                                                        // not contain ONLINE; online methods look for one
                                                        // whose tipo does. Only the fixed word " NOT" is
                                                        // interpolated; the method itself is a parameter.
                                                        dynamic? condPgto = await DataAccess.QueryFirstAsync<dynamic>($"SELECT c.Descricao, i.tipo AS 'Tipo', i.idpgto AS 'IdPgto' FROM ifoodpgto i INNER JOIN condpgto c ON c.idCond = i.idpgto WHERE i.idifood = @Method AND i.tipo{(pm.Type.Equals("OFFLINE") ? " NOT" : "")} LIKE '%ONLINE%'", new { pm.Method });
                                                        if (condPgto != null)
                                                        {
                                                            dinheiro = condPgto.Descricao.ToString();
                                                            // Only prepaid methods are written to dpagamentos.
                                                            // The delivery number goes into both Pedido and
                                                            // Comanda.
                                                            pago = pm.Prepaid ? 1 : 0;
                                                            if (pago == 1)
                                                            {
                                                                if (!await DataAccess.ExecuteAsync("INSERT INTO dpagamentos (Pedido, Comanda, idCond, Tipo, Valor) VALUES (@IdPedido, @IdPedido, @IdPgto, @Tipo, @Value)", new { IdPedido = idPedido, IdPgto = condPgto.IdPgto, Tipo = dinheiro, pm.Value }))
                                                                {
                                                                    // baixando sends the flow to the payments-error
                                                                    // branch below, which asks ContinuarComErros after
                                                                    // GerarMensagemErro has already set retry.
                                                                    baixando = true;
                                                                    retry = GerarMensagemErro("Erro ao gravar a venda no ELMEVEX. Forma de Pagamento Inválida.");
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // An offline method with no mapping cannot be
                                                            // recorded and stops the loop. An online method with
                                                            // no mapping falls back to the IFOOD type with the
                                                            // fixed condition id 996.
                                                            if (pm.Type.Equals("OFFLINE"))
                                                            {
                                                                baixando = true;
                                                                retry = GerarMensagemErro("Erro ao gravar a venda no ELMEVEX. Forma de Pagamento Inválida.");
                                                                break;
                                                            }

                                                            dinheiro = "IFOOD";
                                                            pago = pm.Prepaid ? 1 : 0;
                                                            if (pago == 1)
                                                            {
                                                                if (!await DataAccess.ExecuteAsync("INSERT INTO dpagamentos (Pedido, Comanda, idCond, Tipo, Valor) VALUES (@IdPedido, @IdPedido, @IdPgto, @Tipo, @Value)", new { IdPedido = idPedido, IdPgto = "996", Tipo = dinheiro, pm.Value }))
                                                                {
                                                                    baixando = true;
                                                                    retry = GerarMensagemErro("Erro ao gravar a venda no ELMEVEX. Forma de Pagamento Inválida.");
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    if (!baixando)
                                                    {
                                                        decimal totalOrdem = pedidoAtual.Total.OrderAmount;

                                                        decimal repasseDesconto = 0m;
                                                        decimal repasseFrete = 0m;
                                                        decimal repasseAddicional = 0m;

                                                        decimal descontoIfood = 0;
                                                        decimal freteIfood = 0;
                                                        decimal descontoLoja = 0;
                                                        decimal freteLoja = 0;

                                                        // Each benefit's sponsorship is split into the iFood
                                                        // part and the store part. All iFood parts add up to
                                                        // repasseDesconto, whatever the target. The target
                                                        // then decides the columns: CART goes to desCar,
                                                        // ITEM and PROGRESSIVE_DISCOUNT_ITEM go to descItem,
                                                        // DELIVERY_FEE goes to descDeli. For example, an
                                                        // ITEM benefit with IFOOD 5 and store 3 gives
                                                        // descontoIfood 5, descontoLoja 3 and
                                                        // repasseDesconto 5.
                                                        foreach (BenefitModel benefit in pedidoAtual.Benefits)
                                                        {
                                                            decimal repasseIfood = 0m;
                                                            decimal repasseLoja = 0m;
                                                            foreach (SponsorshipValuesModel sv in benefit.SponsorshipValues)
                                                            {
                                                                if (sv.Name == "IFOOD")
                                                                {
                                                                    repasseIfood += sv.Value;
                                                                }
                                                                else
                                                                {
                                                                    repasseLoja += sv.Value;
                                                                }
                                                            }
                                                            repasseDesconto += repasseIfood;

                                                            switch (benefit.Target)
                                                            {
                                                                case "CART":
                                                                    repasseFrete += repasseIfood;
                                                                    repasseAddicional += repasseLoja;
                                                                    break;
                                                                case "ITEM":
                                                                    descontoIfood += repasseIfood;
                                                                    descontoLoja += repasseLoja;
                                                                    break;
                                                                case "DELIVERY_FEE":
                                                                    freteIfood += repasseIfood;
                                                                    freteLoja += repasseLoja;
                                                                    break;
                                                                case "PROGRESSIVE_DISCOUNT_ITEM":
                                                                    descontoIfood += repasseIfood;
                                                                    descontoLoja += repasseLoja;
                                                                    break;
                                                            }
                                                        }

                                                        // The iFood-sponsored total is recorded as one extra
                                                        // IFOOD payment, only when it is above zero. Its
                                                        // result is not checked.
                                                        if (repasseDesconto > 0)
                                                        {
                                                            await DataAccess.ExecuteAsync("INSERT INTO dpagamentos (Pedido, Comanda, idCond, Tipo, Valor) VALUES (@IdPedido, @IdPedido, 996, 'IFOOD', @Valor)",
                                                                new { IdPedido = idPedido, Valor = repasseDesconto });
                                                        }

                                                        // Writes the delivery header. Integracao stores the
                                                        // iFood order id, which the duplicate check above
                                                        // relies on. Agendado is 0 for IMMEDIATE orders and
                                                        // 1 otherwise, and both dates are stored as
                                                        // yyyy-MM-dd HH:mm:ss text.
                                                        if (await DataAccess.ExecuteAsync("INSERT INTO Delivery (idPedido, idCliente, pedido, status, Lancado, enderecoid, Fone, taxentrega, StatusImp, Liberado, Endereco, Bairro, CEP, Cidade, Estado, Referencia, Numero, Origem, Titulo, Integracao, Troco, Pago, Pagamento, Observacao, TipoEntrega, LocalizerIfood, DataHoraEntrega, DataHoraPreparo, deliveryagendado, desCarIfood, desCarRest, descItemIfood, descItemRest, descDeliIfood, descDeliRest, TotalIfood, PedidoIfood, lojaIfood, additionalFees) VALUES (@IdPedido, @IdCliente, NOW(), 'PEDIDO',@Lancado, @IdEndereco, @CliId, @DeliveryFee, 0, 1, @Logradouro, @Bairro, @CEP, @Cidade, @Estado, @Referencia, @Numero, @Intermediador, 'CASA', @IdReferencia, @Troco, @Pago, @Pagamento, @Observacao, @TipoEntrega, @LocalizerIfood, @Entregar, @Preparar, @Agendado, @DescCarInter, @DescCarLoja, @DescItemInter, @DescItemLoja, @DescDeliInter, @DescDeliLoja, @TotalIfood, @PedidoIfood, @LojaIfood, @AdditionalFees)",
                                                            new { IdPedido = idPedido, IdCliente = idCliente, Lancado = "iFood", IdEndereco = idEndereco, CliId = pedidoAtual.Customer.Id, DeliveryFee = pedidoAtual.Total.DeliveryFee, Logradouro = address.StreetName, Bairro = address.Neighborhood, CEP = address.PostalCode, Cidade = address.City, Estado = address.State, Referencia = address.FormattedReference, Numero = address.StreetNumber, Intermediador = "IFOOD", IdReferencia = pedidoAtual.Id, Troco = troco, Pago = pago, Pagamento = dinheiro, Observacao = $"{pedidoAtual.Customer.Phone.Number} Pedido: #{pedidoAtual.DisplayId}\r\n{mesa}", TipoEntrega = descOrigem, LocalizerIfood = pedidoAtual.Customer.Phone.Localizer, Entregar = deliverySchedule.ToString("yyyy-MM-dd HH:mm:ss"), Preparar = pedidoAtual.PreparationStartDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Agendado = pedidoAtual.OrderTiming == "IMMEDIATE" ? 0 : 1, DescCarInter = repasseFrete, DescCarLoja = repasseAddicional, DescItemInter = descontoIfood, DescItemLoja = descontoLoja, DescDeliInter = freteIfood, DescDeliLoja = freteLoja, TotalIfood = totalOrdem, PedidoIfood = pedidoAtual.DisplayId, LojaIfood = pedidoAtual.Loja, AdditionalFees = pedidoAtual.Total.AdditionalFees }))
                                                        {
                                                            LogToFile.SalvarLog($"Inseriu Pedido {pedidoAtual.Id} no Delivery {idPedido}!");
                                                            if (item != null)
                                                            {
                                                                item.Integrado = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            LogToFile.SalvarLog($"Erro na inserção completa do delivery!");
                                                            erroRetorno = "Erro na inserção do delivery!";
                                                            continuar = ContinuarComErros(erroRetorno);
                                                        }

                                                        dinheiro = null;
                                                    }
                                                    else
                                                    {
                                                        LogToFile.SalvarLog($"Erro na inserção dos pagamentos do delivery!");
                                                        erroRetorno = "Erro na inserção dos pagamentos do delivery!";
                                                        continuar = ContinuarComErros(erroRetorno);
                                                    }
                                                }
                                                else
                                                {
                                                    LogToFile.SalvarLog($"Erro na inserção dos itens do delivery!");
                                                    erroRetorno = "Erro na inserção dos itens do delivery!";
                                                    continuar = ContinuarComErros(erroRetorno);
                                                }
                                                address = null;
                                                mesa = null;
                                                descOrigem = null;
                                            }
                                            else
                                            {
                                                LogToFile.SalvarLog($"Erro ao cadastrar / consultar endereço!");
                                                erroRetorno = "Erro ao cadastrar / consultar endereço.";
                                                continuar = ContinuarComErros(erroRetorno);
                                            }
                                        }
                                        else
                                        {
                                            LogToFile.SalvarLog($"Não foi possivel cadastrar o cliente!");
                                            erroRetorno = "Não foi possivel cadastrar o cliente.";
                                            continuar = ContinuarComErros(erroRetorno);
                                        }
                                    }
                                    else
                                    {
                                        LogToFile.SalvarLog($"Erro ao verificar cliente cadastrado!");
                                        erroRetorno = "Erro ao verificar cliente cadastrado!";
                                        continuar = ContinuarComErros(erroRetorno);
                                    }
                                }
                                else
                                {
                                    LogToFile.SalvarLog($"Erro ao gravar a sequencia da venda no ELMEVEX ou Forma de Pagamento Inválida!");
                                    erroRetorno = "Erro ao gravar a sequencia da venda no ELMEVEX ou Forma de Pagamento Inválida.";
                                    continuar = ContinuarComErros(erroRetorno);
                                }
                            }
                            else
                            {
                                LogToFile.SalvarLog($"Erro na chamada de sequencia!");
                                erroRetorno = "Erro na chamada de sequencia!";
                                continuar = ContinuarComErros(erroRetorno);
                            }
                        }
                    }
                    else
                    {
                        // When products are unlinked and this is a reconfirmation, nothing is done
                        // and the pass ends. Otherwise the message names the unlinked products
                        // and, when the payment mapping is also invalid, the payment as well.
                        if (!reconfirmar)
                        {
                            LogToFile.SalvarLog($"Erro, falta associação de produtos!");
                            erroRetorno = "Produto sem Vínculo com o iFood";
                            if (!pedidoAtual.PagamentoValido)
                            {
                                erroRetorno += " & Forma de Pagamento não associada ao iFood";
                            }
                            erroRetorno += "!";
                            continuar = ContinuarComErros(erroRetorno);
                        }
                    }

                    // Runs only when an import error was accepted and this is not a
                    // reconfirmation. It confirms the order in iFood, and if that succeeds and
                    // printing is not turned off, it prints a ticket marked "PEDIDO NÃO
                    // INTEGRADO".
                    if (!reconfirmar && continuar)
                    {
                        string? imprimir = "";

                        try
                        {
                            using RegistryKey? key = Registry.CurrentUser.OpenSubKey(@"Software\VB and VBA Program Settings\ElmeVex\Config");
                            if (key != null)
                            {
                                imprimir = key.GetValue("ImpCupom")?.ToString();
                            }
                        }
                        catch (Exception) { }

                        //SE A IMPRESSÃO ESTÁ ATIVA, FAÇO A IMPRESSÃO TERMICA
                        bool confirmado = await IntgrIFood.PostActionsAsync(IFoodActions.confirm, pedidoAtual.Id, pedidoAtual.Token);
                        if (imprimir != "Não Imprimir" && confirmado)
                        {
                            dynamic? page = null;
                            try
                            {
                                LogToFile.SalvarLog($"Cofirmou Pedido {pedidoAtual.Id} no iFood com Erros!");
                                item = Events.DataSource.Cast<PedidoGridModel>().FirstOrDefault(row => row.IdPedido == pedidoAtual.Id);
                                if (item != null)
                                {
                                    item.Status = "ATUALIZANDO";
                                }
                            }
                            catch (Exception) { }

                            //MONTANDO O PEDIDO
                            LogToFile.SalvarLog($"Imprimindo com Erros!");
                            dynamic? empresa = await DataAccess.QueryFirstAsync<dynamic>("SELECT fantasia AS 'Nome', endereco AS 'Endereco', numero AS 'Numero', cidade AS 'Cidade', estado AS 'Estado' FROM empresa LIMIT 1");
                            // The ticket is 44 characters wide, the same width FormatarImpressao
                            // wraps to and the dash separators use.
                            page = new StringBuilder("PEDIDO NÃO INTEGRADO" + Environment.NewLine)
                                .AppendLine(FormatarImpressao($"MOTIVO      : {erroRetorno.ToUpper()}"))
                                .AppendLine($"Pedido iFood: {pedidoAtual.Id}")
                                .AppendLine(new string('-', 44))
                                .AppendLine(FormatarImpressao(empresa.Nome.ToUpper()))
                                .AppendLine(FormatarImpressao($"{empresa.Endereco.ToUpper()} {empresa.Numero}"))
                                .AppendLine(FormatarImpressao($"{empresa.Cidade}-{empresa.Estado}"))
                                .AppendLine(string.Format("Impressão  : {0:dd/MM/yyyy - HH:mm}", DateTime.Now))
                                .AppendLine(string.Format("Data Pedido: {0:dd/MM/yyyy - HH:mm:ss}", pedidoAtual.CreatedAt))
                                .AppendLine(new string('-', 44));

                            // DELIVERY orders print the street line, then neighbourhood and
                            // complement joined by ", " (only the ones that are present), then
                            // city-state.
                            if (pedidoAtual.OrderType.Equals("DELIVERY"))
                            {
                                page.AppendLine("ENTREGAR NO ENDERECO")
                                    .AppendLine(FormatarImpressao($"{pedidoAtual.Delivery.DeliveryAddress.StreetName.ToUpper()} {pedidoAtual.Delivery.DeliveryAddress.StreetNumber}"));

                                string outros = "";
                                if (!string.IsNullOrWhiteSpace(pedidoAtual.Delivery.DeliveryAddress.Neighborhood))
                                {
                                    outros += pedidoAtual.Delivery.DeliveryAddress.Neighborhood;
                                }
                                if (!string.IsNullOrWhiteSpace(pedidoAtual.Delivery.DeliveryAddress.Complement))
                                {
                                    if (!string.IsNullOrEmpty(outros))
                                    {
                                        outros += ", ";
                                    }
                                    outros += pedidoAtual.Delivery.DeliveryAddress.Complement;
                                }
                                if (!string.IsNullOrEmpty(outros))
                                {
                                    page.AppendLine(FormatarImpressao(outros));
                                }
                                page.AppendLine(FormatarImpressao($"{pedidoAtual.Delivery.DeliveryAddress.City}-{pedidoAtual.Delivery.DeliveryAddress.State}"));
                            }
                            else if (pedidoAtual.OrderType.Equals("TAKEOUT"))
                            {
                                page.AppendLine("CLIENTE VAI RETIRAR");
                            }
                            else
                            {
                                // Indoor orders print their table name as the first line of the
                                // ticket.
                                page.Insert(0, $"{pedidoAtual.Indoor.Table.ToUpper()}{Environment.NewLine}");
                            }

                            page.AppendLine(FormatarImpressao($"Cliente : {pedidoAtual.Customer.Name}"))
                                .AppendLine(FormatarImpressao($"Telefone: {pedidoAtual.Customer.Phone.Number}"))
                                .AppendLine(new string('-', 44))
                                .AppendLine("Produtos do Pedido");

                            foreach (ItemModel itemPedido in pedidoAtual.Items)
                            {
                                string texto = $"{itemPedido.Quantity}x {itemPedido.Name} = ";
                                decimal total = itemPedido.TotalPrice;
                                // Prices are formatted with two decimals using Configs.PtBR.
                                string nItem = $"{texto}{total.ToString("N2", Configs.PtBR)}";

                                page.AppendLine(FormatarImpressao(nItem));

                                foreach (SubItemModel sub in itemPedido.Options)
                                {
                                    page.AppendLine(FormatarImpressao($" {sub.Quantity}x {sub.Name}"));
                                }
                            }

                            page.AppendLine(Environment.NewLine + new string('-', 44))
                                .Append("Subtotal    : ");
                            decimal valorTotal = pedidoAtual.Total.SubTotal;
                            page.AppendLine(valorTotal.ToString("N2", Configs.PtBR))
                                .Append("Desconto    : ");
                            // The printed discount is the sum of benefit values, not the
                            // sponsorship split used for the delivery row.
                            valorTotal = pedidoAtual.Benefits.Sum(b => b.Value);
                            page.AppendLine(valorTotal.ToString("N2", Configs.PtBR))
                                .Append("Taxa Entrega: ");
                            valorTotal = pedidoAtual.Total.DeliveryFee;
                            page.AppendLine(valorTotal.ToString("N2", Configs.PtBR))
                                .Append("Total       : ");
                            valorTotal = pedidoAtual.Total.OrderAmount;
                            page.AppendLine(valorTotal.ToString("N2", Configs.PtBR))
                                .AppendLine(new string('-', 44));

                            // Maps iFood payment codes to printed labels. A code missing from this
                            // table throws KeyNotFoundException, which the outer catch turns into
                            // an error message, and nothing is printed.
                            Dictionary<string, string> dicionario = new Dictionary<string, string>
                        {
                            { "CASH", "DINHEIRO" },
                            { "CREDIT", "CARTÃO (CRÉDITO)" },
                            { "DEBIT", "CARTÃO (DÉBITO)" },
                            { "MEAL_VOUCHER", "MEAL VOUCHER" },
                            { "FOOD_VOUCHER", "FOOD VOUCHER" },
                            { "GIFT_CARD", "GIFT CARD" },
                            { "DIGITAL_WALLET", "CARTEIRA DIGITAL" },
                            { "PIX", "PIX" },
                            { "OTHER", "OUTRO" }
                        };
                            for (int i = 0; i < pedidoAtual.Payments.Methods.Count; i++)
                            {
                                PaymentMethodsModel pm = pedidoAtual.Payments.Methods[i];
                                page.AppendLine($"Tipo Pagamento: {dicionario[pm.Method]}")
                                    .AppendLine($"Status        : {(pm.Prepaid ? "PAGO ONLINE" : "À RECEBER")}")
                                    .Append("Valor         : ")
                                    .AppendLine(pm.Value.ToString("N2", Configs.PtBR));

                                if (pm.Cash?.ChangeFor > 0)
                                {
                                    page.Append("Troco Parar   : ")
                                        .AppendLine(pm.Cash.ChangeFor.ToString("N2", Configs.PtBR));
                                }

                                // Payments are separated by a blank line, with none after the last
                                // one.
                                if (i + 1 != pedidoAtual.Payments.Methods.Count)
                                {
                                    page.AppendLine();
                                }
                            }

                            page.AppendLine(new string('-', 44))
                                .AppendLine("Obrigado pela Preferência")
                                .AppendLine($"ElmeVex - IFood Gerenciador v {FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion}")
                                .AppendLine(new string('-', 44));

                            // With an empty printer name the PrintDocument keeps the default
                            // printer.
                            PrintDocument pd = new PrintDocument();
                            if (!string.IsNullOrWhiteSpace(imprimir))
                            {
                                pd.PrinterSettings.PrinterName = imprimir;
                            }

                            // The whole ticket text is drawn at the top-left of a single page in
                            // an 8-point bold font.
                            pd.PrintPage += (object sender, PrintPageEventArgs e) =>
                            {
                                e.Graphics.DrawString(page.ToString(), new Font("Larabiefont", 8, FontStyle.Bold), Brushes.Black, 0, 0);
                            };

                            pd.Print();
                            page = null;
                        }
                        imprimir=null;
                    }
                    erroRetorno=null;
                }
                catch (Exception ex)
                {
                    // Any exception in the pass is logged, and GerarMensagemErro decides whether
                    // to retry. In automatic mode it returns false, so the order is not retried
                    // there.
                    LogToFile.SalvarLog($"Ocorreu um erro ao Integrar o Pedido {pedidoAtual.Id}!\r\n{ex.Message}");
                    retry = GerarMensagemErro(ex.Message);
                }

                // The loop exits after every pass except one that asked for a retry.
                if (!retry)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Decides whether a failed import may still be accepted in iFood. Automatic mode shows a
        /// balloon and always returns true. Manual mode returns true only when the user answers
        /// Yes.
        /// </summary>
        private bool ContinuarComErros(string msg)
        {
            if (Configs.FlagAutomatica)
            {
                Configs.Notificar.ShowBalloonTip("Erro de Integração", msg, true);
                return true;
            }
            return new MessagesDialog($"{msg}\r\nDeseja aceitar o pedido sem importar para o sistema?", true, true, false).ShowDialog(View) == DialogResult.Yes;
        }

        /// <summary>
        /// Wraps text to lines of at most 44 characters. Each cut goes right after the last space,
        /// comma, period, hyphen, slash or backslash within the first 44 characters; when there is
        /// none, the text is cut at 44. Example: 50 characters with a space at index 39 give a
        /// first line of characters 0 to 38 (the space is trimmed) and a second line of the
        /// remaining 10. Each cut removes at least one character, so the loop always ends.
        /// </summary>
        private string FormatarImpressao(string valor)
        {
            valor = valor.TrimEnd();
            string valores = "";
            if (valor.Length > 44)
            {
                // RightToLeft makes Match return the separator closest to the 44-character limit.
                Regex regex = new Regex(@"[ ,.\-/\\]", RegexOptions.RightToLeft);
                do
                {
                    Match? m = regex.Match(valor.Substring(0, 44));
                    if (m.Success)
                    {
                        valores += valor.Substring(0, m.Index + 1).TrimEnd() + Environment.NewLine;
                        valor = valor.Substring(m.Index + 1);
                    }
                    else
                    {
                        valores += valor.Substring(0, 44) + Environment.NewLine;
                        valor = valor.Substring(44);
                    }
                } while (valor.Length > 44);

                valores += valor;
            }
            else
            {
                valores = valor;
            }

            return valores;
        }

        /// <summary>
        /// Decides whether ConfirmarPedido repeats its pass. Automatic mode shows a balloon and
        /// returns false, so it never retries. Manual mode retries when the user picks Retry.
        /// </summary>
        private bool GerarMensagemErro(string titulo)
        {
            if (Configs.FlagAutomatica)
            {
                Configs.Notificar.ShowBalloonTip("Erro ao Gerar o Pedido", titulo, true);
                return false;
            }
            return new MessagesDialog($"{titulo} Deseja tentar novamente?", true).ShowDialog(View) == DialogResult.Retry;
        }

        /// <summary>
        /// Rebuilds a full order from the JSON stored in ifoodpedidos, attaches the store code and
        /// that store's current access token, and fills the detail panel. It returns null when no
        /// JSON is stored or an exception occurs. In manual mode, for PENDENTE or INTEGRADO rows,
        /// it warns about unlinked (red) items.
        /// </summary>
        private async Task<PedidoModel?> GetPedido(PedidoGridModel item)
        {
            PedidoModel? pedido;
            LogToFile.SalvarLog($"Formatando Informações do Pedido!");

            bool erro = false;
            try
            {
                // Invoke runs the clear on the UI thread whether the caller is on it or not. This
                // must happen before SetDetalhesPedido adds nodes, because that method indexes the
                // tree from 0.
                View.Invoke(new MethodInvoker(() =>
                {
                    View.ClearDetalhes();
                }));

                string cod = await DataAccess.QueryFirstAsync<string>("SELECT pedido FROM ifoodpedidos WHERE idPedido = @IdPedido", new { item.IdPedido });
                pedido = JsonConvert.DeserializeObject<PedidoModel>(cod);
                if (pedido != null)
                {
                    pedido.Loja = item.Loja;
                    // The token is left null when no configured store matches the order's store.
                    pedido.Token = Configs.Credentials.Find(c => c.Loja == item.Loja)?.Token?.AccessToken;

                    View.Invoke(new MethodInvoker(() =>
                    {
                        // erro is true when at least one item is unlinked. It only affects the
                        // warning below; the order is still returned.
                        erro = SetDetalhesPedido(pedido);
                    }));
                }
                else
                {
                    LogToFile.SalvarLog($"Pedido não encontrado no iFood!");
                }
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog($"Houve um erro ao formatar as informações do Pedido!\r\n{ex.Message}!");
                pedido = null;
            }

            if (erro && !Configs.FlagAutomatica)
            {
                if (item.Status.Equals("PENDENTE") || item.Status.Equals("INTEGRADO"))
                {
                    View.Invoke(new MethodInvoker(() =>
                    {
                        new MessagesDialog("Itens em vermelho indicam que o produto não esta associado. Vá ao painel administrativo do iFood e coloque o código do produto no código PDV. Este pedido não pode ser importado agora, receba através do software do iFood.", false).ShowDialog(View);
                    }));
                }
            }

            return pedido;
        }

        /// <summary>
        /// Loads an order from its grid row and imports it again without posting the confirm to
        /// iFood. Nothing happens when the order cannot be loaded.
        /// </summary>
        private async Task PedidoConfirmado(PedidoGridModel item)
        {
            if (await GetPedido(item) is PedidoModel pedido)
            {
                await ConfirmarPedido(pedido, true);
            }
        }

        /// <summary>
        /// Brings the grid up to date in two steps. First it takes PLACED orders for this terminal
        /// that are not yet in pedidosPendentes; these are confirmed automatically or listed for
        /// approval. Then it takes orders flagged with atualizar = 1, copies their new status into
        /// the grid, and adds any that are not listed yet.
        /// </summary>
        private async Task RefreshGrid()
        {
            // The {0} placeholder gets either nothing or an exclusion of the ids already handled,
            // and the exclusion is added only when the set is not empty.
            string sql = "SELECT i.idPedido, i.status, i.numero, i.nome, i.loja, i.integrado, i.outroApp, i.tipoEntrega, l.Nome AS 'NomeLoja' FROM ifoodpedidos i INNER JOIN lojaifood l ON i.loja = REPLACE(l.AuthCode, '-', '') WHERE l.Terminal = @Terminal AND i.status = 'PLACED' {0}ORDER BY i.ultimaAlteracao DESC";
            List<PedidoGridModel>? pendentes;
            if (pedidosPendentes.Count == 0)
            {
                pendentes = (await DataAccess.QueryAsync<PedidoGridModel>(string.Format(sql, ""), new { Configs.Terminal }))?.ToList();
            }
            else
            {
                pendentes = (await DataAccess.QueryAsync<PedidoGridModel>(string.Format(sql, "AND i.idPedido NOT IN @Ids "), new { Configs.Terminal, Ids = pedidosPendentes }))?.ToList();
            }

            if (pendentes?.Count > 0)
            {
                // Automatic mode confirms each new order. Manual mode lists them only when
                // notifications are on. With neither, this step adds nothing and leaves the ids
                // out of pedidosPendentes.
                if (Configs.FlagAutomatica)
                {
                    if (Configs.FlagNotification)
                    {
                        Configs.Notificar.ShowBalloonTip("Novos Pedidos Integrados", "Pedido recebido pelo iFood e está sendo integrado ao ElmeVex", true);
                    }

                    if (!isConfirmando)
                    {
                        isConfirmando = true;

                        try
                        {
                            foreach (PedidoGridModel item in pendentes)
                            {
                                // The id is recorded before confirming, so a later refresh does
                                // not offer the order again even when its confirmation fails.
                                pedidosPendentes.Add(item.IdPedido);

                                // Inserting at index 0 keeps the newest order at the top of the
                                // grid.
                                if (Events.Count == 0)
                                {
                                    Events.DataSource.Add(item);
                                }
                                else
                                {
                                    Events.DataSource.Insert(0, item);
                                }
                                Events.Refresh();

                                PedidoModel? pedidoAtual = null;
                                try
                                {
                                    // Exceptions from GetPedido are swallowed here and treated the
                                    // same as a null result.
                                    pedidoAtual = await GetPedido(item);
                                }
                                catch { }
                                if (pedidoAtual == null)
                                {
                                    LogToFile.SalvarLog($"Pedido {item.Numero} Não Retornou Informações Detalhadas do iFood!");
                                    View.Invoke(new MethodInvoker(() =>
                                    {
                                        new MessagesDialog("Erro ao consultar o Pedido! Tente Novamente.", true).ShowDialog(View);
                                    }));
                                }
                                else
                                {
                                    // The token is read again from the credentials of the order's
                                    // store just before confirming.
                                    pedidoAtual.Token = Configs.Credentials.Find(c => c.Loja == pedidoAtual.Loja).Token.AccessToken;
                                    LogToFile.SalvarLog($"Confirmando Pedido {item.Numero}(Automático)!");
                                    // Orders are confirmed one at a time, and each is awaited
                                    // before the next is added to the grid.
                                    await ConfirmarPedido(pedidoAtual.Copy(), false);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogToFile.SalvarLog($"Erro automatizar Pedido Pendente!\r\n{ex.Message}");
                        }
                        isConfirmando = false;
                    }
                }
                else if (Configs.FlagNotification)
                {
                    // In manual mode the whole batch is recorded, announced with its count and put
                    // at the top of the grid at once.
                    pedidosPendentes.UnionWith(pendentes.Select(p => p.IdPedido));
                    Configs.Notificar.ShowBalloonTip("Novos Pedidos Pendentes", $"Há {pendentes.Count} Pedido(s) Pendentes de Aprovação", true);

                    List<PedidoGridModel>? items = (List<PedidoGridModel>)Events.DataSource;
                    if (items.Count == 0)
                    {
                        items.AddRange(pendentes);
                    }
                    else
                    {
                        items.InsertRange(0, pendentes);
                    }
                    Events.DataSource = items;
                    Events.Refresh();
                }
            }

            // atualizar is set to 1 by VerificaPedidos whenever an event updates an order that
            // already exists.
            pendentes = (await DataAccess.QueryAsync<PedidoGridModel>("SELECT i.idPedido, i.status, i.numero, i.nome, i.loja, i.integrado, i.outroApp, i.tipoEntrega, l.Nome AS 'NomeLoja' FROM ifoodpedidos i INNER JOIN lojaifood l ON i.loja = REPLACE(l.AuthCode, '-', '') WHERE l.Terminal = @Terminal AND i.atualizar = 1 ORDER BY i.ultimaAlteracao DESC", new { Configs.Terminal }))?.ToList();
            if (pendentes?.Count > 0)
            {
                // The buttons stay enabled only when an order is selected and it is not among the
                // updated ones. An update to the selected order turns them off until the user
                // clicks it again.
                View.BotoesEnabled = PedidoAtual != null && pendentes.Find(p => p.IdPedido == PedidoAtual?.Id) == null;
                // The flag is cleared before the changes are applied, so the same updates are not
                // picked up twice.
                await DataAccess.ExecuteAsync("UPDATE ifoodpedidos SET atualizar = 0 WHERE idPedido IN @Ids", new { Ids = pendentes.Select(p => p.IdPedido) });

                // Rows already listed receive their new status. Their matches are removed from the
                // update list and from pedidosPendentes, so whatever remains are orders not in the
                // grid yet.
                foreach (PedidoGridModel? item in Events.DataSource)
                {
                    PedidoGridModel? itemPedido = pendentes.Find(p => p.IdPedido == item.IdPedido);
                    if (itemPedido != null)
                    {
                        item.Status = itemPedido.Status;
                        pendentes.Remove(itemPedido);
                        _ = pedidosPendentes.Remove(item.IdPedido);
                    }
                }

                if (pendentes.Count > 0)
                {
                    List<PedidoGridModel>? items = (List<PedidoGridModel>)Events.DataSource;
                    if (items.Count == 0)
                    {
                        items.AddRange(pendentes);
                    }
                    else
                    {
                        items.InsertRange(0, pendentes);
                    }
                    // The leftovers go on top, and the list is reassigned after Distinct so the
                    // view rebinds to it.
                    Events.DataSource = items.Distinct().ToList();
                    Events.Refresh();
                }
            }
        }

        /// <summary>
        /// Shows the selected order: a QR code made from the customer phone localizer, the order
        /// text, and one tree node per item with its observations and options as child nodes.
        /// Unlinked items are drawn in red, and the method returns true when there is at least one.
        /// A QR failure is only logged, and the rest of the details are still shown.
        /// </summary>
        private bool SetDetalhesPedido(PedidoModel pedido)
        {
            try
            {
                try
                {
                    BarcodeWriter writer = new BarcodeWriter();
                    writer.Options = new ZXing.Common.EncodingOptions
                    {
                        Width = 150,
                        Height = 150,
                        Margin = 0
                    };
                    writer.Format = BarcodeFormat.QR_CODE;
                    // The code is 150 by 150 pixels with no margin, and is also saved as a JPEG
                    // named after the localizer under the QRCode folder of Configs.DirPadrao.
                    View.QRCode = new Bitmap(writer.Write(pedido.Customer.Phone.Localizer));
                }
                catch
                {
                    throw;
                }

                Directory.CreateDirectory($@"{Configs.DirPadrao}\QRCode");
                View.QRCode.Save($@"{Configs.DirPadrao}\QRCode\{pedido.Customer.Phone.Localizer}.jpg", ImageFormat.Jpeg);
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog($"Pedido {pedido.Id} Não Gerou QRCode!\r\n{ex.Message}");
            }

            View.Detalhes = pedido.GetParagraph();
            // i is the index of the node just added for the current item, so child nodes attach to
            // the right parent. This holds because GetPedido clears the tree first.
            int i = 0;
            bool erro = false;
            foreach (ItemModel item in pedido.Items)
            {
                decimal itemQuantidade = item.TotalPrice / item.Quantity;

                Color cor;
                if (!item.IsValid)
                {
                    erro = true;
                    cor = Color.Red;
                }
                else
                {
                    cor = SystemColors.WindowText;
                }

                // The label reads quantity, name and item total. For example, 2 units of a pizza
                // totalling 30 read "2x Pizza R$30.00" in the current culture's number format.
                View.Items.Add(new TreeNode(string.Format("{0}x {1} R${2:N}", item.Quantity, item.Name, item.TotalPrice)) { ForeColor = cor });
                if (!string.IsNullOrWhiteSpace(item.Observations))
                {
                    _ = View.Items[i].Nodes.Add(item.Observations);
                }

                if (item.Options.Count > 0)
                {
                    foreach (SubItemModel subItem in item.Options)
                    {
                        TreeNode sub = new TreeNode(string.Format("{0}x {1}", subItem.Quantity, subItem.Name))
                        {
                            ForeColor = cor
                        };
                        View.Items[i].Nodes.Add(sub);
                    }
                }
                i++;
            }
            return erro;
        }

        /// <summary>
        /// Polls iFood events for one store, oldest first. For each event it fetches the order and
        /// upserts it into ifoodpedidos: a new order is inserted with the event code as its status,
        /// and an existing one gets the new status and atualizar = 1. Events whose upsert succeeds
        /// are acknowledged; the rest are left unacknowledged.
        /// </summary>
        private async Task VerificaPedidos(string token, string loja)
        {
            List<EventModel>? eventos = await IntgrIFood.GetEventsPollingAsync(token);

            if (eventos?.Count > 0)
            {
                try
                {
                    _ = Events.Count;
                    HashSet<object> ackEvents = new HashSet<object>();

                    eventos = eventos.OrderBy(pe => pe.CreatedAt).ToList();
                    foreach (EventModel ev in eventos)
                    {
                        PedidoModel? pedido = await IntgrIFood.GetPedidoAsync(ev.OrderId, token);

                        // Outro is true when the event has metadata and its ownerName differs from
                        // the fixed value in the comparison. Integrado is true only when Outro is
                        // false and the event is not PLACED.
                        string docNumber = ev.MetaData == null ? null : ev.MetaData.ownerName;
                        bool validCNPJ = ev.MetaData != null && docNumber != "welvivel";
                        bool allowed = !validCNPJ && ev.FullCode != "PLACED";

                        if (pedido != null && await DataAccess.ExecuteAsync("INSERT INTO `ifoodpedidos` (idPedido, status, numero, nome, loja, integrado, outroApp, pedido, tipoEntrega) VALUES (@OrderId, @FullCode, @DisplayId, @Name, @Loja, @Integrado, @Outro, @Pedido, @OrderType) ON DUPLICATE KEY UPDATE status = @FullCode, atualizar = 1;",
                                                     new
                                                     {
                                                         ev.OrderId,
                                                         ev.FullCode,
                                                         pedido.DisplayId,
                                                         pedido.Customer.Name,
                                                         Loja = loja,
                                                         Integrado = allowed,
                                                         Outro = validCNPJ,
                                                         Pedido = JsonConvert.SerializeObject(pedido),
                                                         pedido.OrderType
                                                     }))
                        {
                            // Anonymous types compare by value, so the same event id appearing
                            // twice is acknowledged once.
                            ackEvents.Add(new { ev.Id });
                        }
                    }

                    if (ackEvents.Count > 0)
                    {
                        // RefreshGrid is started without being awaited, so the acknowledgment
                        // below is sent without waiting for the grid refresh to finish.
                        RefreshGrid();

                        //LIMITADO A 2000 ITENS
                        if (ackEvents.Count > 2000)
                        {
                            // Acknowledgments go out in batches of 2000. For example, 4500 events
                            // make ceil(4500/2000) = 3 calls, with 2000, 2000 and 500 events.
                            int max = (int)Math.Ceiling((decimal)ackEvents.Count / (int)2000);
                            for (int i = 0; i < max; i++)
                            {
                                await IntgrIFood.PostEventsAcknowledgmentAsync(ackEvents.Skip(2000 * i).Take(2000), token);
                            }
                        }
                        else
                        {
                            await IntgrIFood.PostEventsAcknowledgmentAsync(ackEvents, token);
                        }
                    }
                    else if (Configs.FlagNotification)
                    {
                        // When nothing was acknowledged and notifications are on, the balloon
                        // counts every PLACED order in ifoodpedidos, from all stores and
                        // terminals.
                        List<PedidoGridModel>? pedidos = (await DataAccess.QueryAsync<PedidoGridModel>("SELECT idPedido, status, numero, nome, loja, integrado, outroApp FROM ifoodpedidos i WHERE status = 'PLACED' ORDER BY ultimaAlteracao desc"))?.ToList();

                        if (pedidos?.Count > 0)
                        {
                            if (Configs.FlagAutomatica)
                            {
                                Configs.Notificar.ShowBalloonTip("Novos Pedidos Integrados", "Pedido recebido pelo iFood e está sendo integrado ao ElmeVex", true);
                            }
                            else
                            {
                                Configs.Notificar.ShowBalloonTip("Novos Pedidos Pendentes", $"Há {pedidos.Count} Pedido(s) Pendentes de Aprovação", true);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogToFile.SalvarLog($"Erro ao Verificar Pedidos: {ex.Message}");
                }
            }
        }
    }
}
