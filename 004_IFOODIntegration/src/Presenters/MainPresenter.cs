/*
 * Runs the main window of an iFood order integration: it polls the iFood API for order events,
 * lists each order as a grid row and imports confirmed orders into local delivery tables through
 * parameterised SQL. The constructor wires every view event to a handler here, and timer ticks
 * drive polling, store status, token refresh and delivery reporting. Grid cell 0 holds the order
 * reference, cell 1 a status text and cell 2 a flag set once the order is stored locally.
 * AllAcknowledgmentEvents carries event ids from polling to confirmation, and the static flags
 * loaded in Load choose automatic or manual handling of every prompt.
 */
using IFOODIntegration.Views;
using IFOODIntegrator;
using static IFOODIntegrator.Integration;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZXing;

namespace IFOODIntegration.Presenters
{
    /// <summary>
    /// Presenter for IMainView. The static members below are visible outside the class but can only
    /// be set from inside the assembly.
    /// </summary>
    public class MainPresenter : Presenter<Views.IMainView>
    {
        #region Fields

        /// <summary>
        /// iFood client id used together with Senha to request the API token. Load sets it to an
        /// empty string when this terminal has no settings row, and HomeClick and PedidosTick read
        /// an empty value as "not configured".
        /// </summary>
        public static string Credentials { get; internal set; }
        /// <summary>
        /// Single API client that every iFood call in this class goes through. It is created in the
        /// constructor and stored statically, and PedidosTick and StatusTick check it for null
        /// before using it.
        /// </summary>
        internal static IFOODIntegratorClass Integrador { get; set; }

        #endregion Fields

        #region Private Fields

        /// <summary>
        /// Maps an order's correlation id to the id of its PLACED event. VerificaPedidos adds an
        /// entry for each new order and removes it when a later state arrives. Confirmation moves
        /// the id into the order's own acknowledgment list, looking it up by the order Reference,
        /// so this relies on the reference matching the event's correlation id.
        /// </summary>
        private Dictionary<string, string> AllAcknowledgmentEvents { get; set; }

        /// <summary>
        /// Row colours that GridRowPrePaint picks from the status cell. Each one copies the view's
        /// default cell style and uses a slightly darker selection colour, so a selected row still
        /// shows its status colour.
        /// </summary>
        private readonly DataGridViewCellStyle blueStyle;
        private readonly DataGridViewCellStyle grayStyle;
        private readonly DataGridViewCellStyle greenStyle;
        private readonly DataGridViewCellStyle redStyle;
        private readonly DataGridViewCellStyle yellowStyle;

        /// <summary>
        /// en-US is used for map coordinates so that decimals keep a period. pt-BR formats money on
        /// the printed receipt, so 1234.5 prints as 1.234,50.
        /// </summary>
        private readonly System.Globalization.CultureInfo enUS;
        private readonly System.Globalization.CultureInfo ptBR;

        /// <summary>
        /// Seconds left in the current store pause. PausarClick sets it and ClockTick counts it
        /// down while the store is paused.
        /// </summary>
        private decimal contagemRegressiva = 0;
        /// <summary>
        /// One-shot timer that ends a pause. A new one is created for each pause, and
        /// FinalizarPausa_Tick disposes it.
        /// </summary>
        private System.Windows.Forms.Timer finalizarPausa;
        /// <summary>
        /// When true, orders are confirmed and imported without asking, and every error prompt
        /// becomes a balloon tip with a fixed answer. When false, the user is asked instead. Load
        /// reads this value per terminal.
        /// </summary>
        public static bool FlagAutomatica { get; internal set; } = true;
        /// <summary>
        /// Controls whether pending orders found by a poll raise a balloon tip.
        /// </summary>
        public static bool FlagNot { get; internal set; } = true;
        /// <summary>
        /// Re-entrancy guards. Each one stops a timer-driven stage from starting again while an
        /// earlier run of the same stage is still awaiting network or database work.
        /// </summary>
        private bool isConfirmando = false;
        private bool isEntregando = false;
        private bool isImportando = false;

        /// <summary>
        /// Result of the last CheckNet probe, which StatusTick uses to choose its offline message.
        /// isPinging stops a second probe from starting while one is running.
        /// </summary>
        private bool isOnline = false;
        private bool isPinging = false;

        /// <summary>
        /// Last window state that was not minimised, restored when the tray notification is
        /// clicked.
        /// </summary>
        private FormWindowState lastWindowState = FormWindowState.Normal;

        /// <summary>
        /// Order last opened from the grid, which the Confirm and Reject actions work on. It stays
        /// null until a row has been loaded, and a failed lookup sets it back to null.
        /// </summary>
        private IFOODIntegrator.PedidoModel PedidoAtual { get; set; }

        /// <summary>
        /// Password paired with Credentials for token requests.
        /// </summary>
        public static string Senha { get; internal set; }
        /// <summary>
        /// Terminal id read in Load; it selects this machine's row in the settings table.
        /// </summary>
        public static string Terminal { get; internal set; }

        #endregion Private Fields

        #region Public Constructors

        public MainPresenter(IMainView mainView) : base(mainView)
        {
            // Assigns the shared static client, so the presenter created last owns the instance
            // every static reader sees.
            Integrador = new IFOODIntegratorClass();

            enUS = new System.Globalization.CultureInfo("en-US");
            ptBR = new System.Globalization.CultureInfo("pt-BR");

            isConfirmando = false;
            isEntregando = false;
            isImportando = false;

            isOnline = false;
            isPinging = false;

            // Routes each view event to a handler in this class. Those handlers run on the UI
            // thread, which is why background work further down changes the grid through
            // View.Invoke.
            View.ClockTick += ClockTick;
            View.ConfirmarClick += ConfirmarClick;
            View.DetalhesLinkClicked += DetalhesLinkClicked;
            View.EntregueTick += EntregueTick;
            View.GridCellClick += GridCellClick;
            View.GridRowPrePaint += GridRowPrePaint;
            View.HomeClick += HomeClick;
            View.KeyDown += KeyDown;
            View.Load += Load;
            View.NotificationClick += NotificationClick;
            View.PausarClick += PausarClick;
            View.PedidosTick += PedidosTick;
            View.RejeitarClick += RejeitarClick;
            View.Resize += Resize;
            View.SairClick += SairClick;
            View.SettingsClick += SettingsClick;
            View.StatusLojaTextChanged += StatusLojaTextChanged;
            View.StatusTick += StatusTick;
            View.TokenTick += TokenTick;
            View.SupportClick += SupportClick;

            // Starts with no pending acknowledgments; entries come only from PLACED events seen by
            // this instance.
            AllAcknowledgmentEvents = new Dictionary<string, string>();
            contagemRegressiva = 0;
            lastWindowState = FormWindowState.Normal;
            // Each selection colour is a darker shade of its back colour, for example blue 0,0,255
            // is drawn as 0,0,230 when selected.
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
                SelectionForeColor = Color.White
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
                SelectionForeColor = Color.Black
            };
            // Clears the flag so that the first TokenTick is allowed to start a token search.
            View.IsSearchingToken = false;
        }

        /// <summary>
        /// Opens the support chat page in the default browser.
        /// </summary>
        private void SupportClick(object sender, EventArgs e)
        {
            Process.Start("https://jivo.chat/YOUR_WIDGET_ID");
        }

        #endregion Public Constructors

        #region Private Methods

        private void KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Background connectivity probe that sets isOnline. An HTTP request to the iFood POS API
        /// host counts as online if its response stream opens at all. Any failure falls back to an
        /// ICMP ping with a 60-second timeout, and an exception from the ping counts as offline.
        /// The task is created unstarted so the completion callback is attached before Start runs.
        /// </summary>
        private void CheckNet()
        {
            if (!isPinging)
            {
                isPinging = true;
                Task check = new Task(() =>
                {
                    try
                    {
                        using (WebClient wc = new WebClient())
                        using (wc.OpenRead("https://pos-api.ifood.com.br/"))
                            isOnline = true;
                    }
                    catch
                    {
                        try
                        {
                            using (Ping ping = new Ping())
                            {
                                PingReply pingReply = ping.Send("pos-api.ifood.com.br", 60000);
                                isOnline = pingReply.Status == IPStatus.Success;
                            }
                        }
                        catch
                        {
                            isOnline = false;
                        }
                    }
                }
                );
                // Runs once the probe ends, whether it succeeded or not. It disposes the task and
                // clears isPinging so that a later call can probe again.
                check.GetAwaiter().OnCompleted(() =>
                {
                    check.Dispose();
                    isPinging = false;
                });
                check.Start();
            }
        }
        /// <summary>
        /// Imports one iFood order into the local delivery tables. Unless reconfirmar is set, it
        /// first confirms the order on iFood; with reconfirmar the order is already confirmed and
        /// only the import runs. Each stage runs only if the one before it succeeded. A stage
        /// failure sets motivo and asks ContinuarComErros whether to accept the order anyway, while
        /// a failed integration call or an exception asks GerarMensagemErro whether to retry. On
        /// retry, the do/while repeats the whole pipeline starting from validation.
        /// </summary>
        private async Task ConfirmarPedido(PedidoModel pedidoAtual, bool reconfirmar)
        {
            // Grid row for this order, looked up after confirmation so that its cells can be
            // updated.
            DataGridViewRow pedido = null;
            bool retry;
            do
            {
                retry = false;
                try
                {
                    bool erro = false;
                    bool aceitarErros = false;
                    // Only automatic mode checks product links here. An item whose Valido is null
                    // has no linked local product, which blocks the import. In manual mode this
                    // check is skipped and the import step further down skips unlinked items
                    // instead.
                    if (FlagAutomatica)
                    {
                        LogToFile.SalvarLog($"Validando ID e Opcionais do Pedido {pedidoAtual.Reference}!");
                        erro = pedidoAtual.Items.Any(i => i.Valido == null);
                        LogToFile.SalvarLog($"Pedido {pedidoAtual.Reference} {(erro ? "Inválido" : "Válido")}!");
                    }
                    else LogToFile.SalvarLog($"Confirmando Pedido {pedidoAtual.Reference}(Manual)!");

                    string motivo = "";
                    if (!erro)
                    {
                        if (pedidoAtual.PagamentoValido)
                        {
                            // With reconfirmar, both API calls are skipped and the import starts
                            // directly. Otherwise the integration event must succeed. If the
                            // confirmation call then returns false, acknowledgment and the row
                            // update are skipped, but the import below still runs.
                            if (reconfirmar || await Integrador.IntegrationEvents(pedidoAtual.Reference))
                            {
                                if (!reconfirmar && await Integrador.ConfirmationEvents(pedidoAtual.Reference))
                                {
                                    LogToFile.SalvarLog($"Cofirmou Pedido {pedidoAtual.Reference} no iFood!");
                                    // Acknowledges the PLACED event ids gathered during polling,
                                    // then shows the row as ATUALIZANDO until the next poll
                                    // reports its new status.
                                    Integrador.AcknowledgmentEvents(pedidoAtual.AcknowledgmentEvents);

                                    pedido = View.GridRows.Cast<DataGridViewRow>().FirstOrDefault(row => pedidoAtual.Reference.Equals(row.Cells[0].Value));
                                    if (pedido != null) View.Invoke(new MethodInvoker(() => pedido.Cells[1].Value = "ATUALIZANDO"));
                                }

                                LogToFile.SalvarLog($"Validando se já existe Delivery!");
                                List<ParameterSQL> parans = new List<ParameterSQL>()
                                {
                                    new ParameterSQL("integracao", pedidoAtual.Reference, DbType.String),
                                    new ParameterSQL("integracao2", pedidoAtual.Reference, DbType.String),
                                };
                                // Prevents a second import: the reference is searched in both
                                // delivery and mdelivery. If any row is found, the grid row is
                                // marked as imported and the method stops. The continue jumps to
                                // the while test, and because retry is still false the loop ends
                                // there.
                                using (DataTable verify = Integration.ConsultaSegura(parans, "SELECT integracao FROM delivery WHERE integracao = ? UNION SELECT integracao FROM mdelivery WHERE integracao = ? "))
                                    if (verify != null && verify.Rows.Count > 0)
                                    {
                                        LogToFile.SalvarLog($"Pedido já importado!");

                                        pedido = View.GridRows.Cast<DataGridViewRow>().FirstOrDefault(row => pedidoAtual.Reference.Equals(row.Cells[0].Value));
                                        if (pedido != null) View.Invoke(new MethodInvoker(() => pedido.Cells[2].Value = true));
                                        continue;
                                    }

                                // Allocates the next delivery number by reading MAX(seqdelivery)
                                // and writing back that value plus one, so 41 becomes 42. The read
                                // and the update are separate statements.
                                int proximo = 0;
                                LogToFile.SalvarLog($"Recuperando sequencia do delivery!");
                                using (DataTable getDelivery = Integration.ConsultaSegura(new List<ParameterSQL>(),
                                    "SELECT MAX(seqdelivery) AS Proximo FROM sequencias"))
                                    if (getDelivery != null)
                                    {
                                        // If MAX returns NULL, ToString gives an empty string and
                                        // int.Parse throws. That exception lands in the catch at
                                        // the end of the method, which offers a retry.
                                        proximo = int.Parse(getDelivery.Rows[0]["Proximo"].ToString()) + 1;
                                        if (Integration.InserirSeguro(new List<ParameterSQL>() { new ParameterSQL("seqdelivery", proximo, DbType.Int32) }, "UPDATE sequencias SET seqdelivery = ?"))
                                        {
                                            LogToFile.SalvarLog($"Atualziando sequencia do delivery!");
                                            int idCliente = 0;
                                            // Computes a new client code in advance as the highest
                                            // Codigo plus one, with IFNULL giving 1 on an empty
                                            // table. The code is used only when no existing client
                                            // is found.
                                            using (DataTable getCliente = Integration.ConsultaSegura(new List<ParameterSQL>(), "SELECT(IFNULL(MAX(Codigo), 0) + 1) AS Codigo FROM clientes"))
                                                if (getCliente != null)
                                                {
                                                    idCliente = int.Parse(getCliente.Rows[0].ItemArray[0].ToString());
                                                    // Looks for an existing client through the enderecos
                                                    // table by phone, where the iFood customer id is
                                                    // stored as Fone. A null result is treated as a new
                                                    // customer, who is then inserted with the
                                                    // precomputed code.
                                                    using (DataTable verificaCliente = Integration.ConsultaSegura(new List<ParameterSQL>()
                                                    {
                                                        new ParameterSQL("CGC_CPF", pedidoAtual.Customer.Id, DbType.String)
                                                    }, "SELECT idCliente FROM enderecos WHERE Fone = ?"))
                                                        if (verificaCliente == null)
                                                        {
                                                            LogToFile.SalvarLog($"Inserindo cliente!");
                                                            // A failed client insert sets idCliente to 0, which
                                                            // leads to the "could not register client" branch
                                                            // further down.
                                                            if (!Integration.InserirSeguro(
                                                                    new List<ParameterSQL>()
                                                                    {
                                                                        new ParameterSQL("Codigo", idCliente, DbType.Int32),
                                                                        new ParameterSQL("Nome", pedidoAtual.Customer.Name, DbType.String),
                                                                        new ParameterSQL("CGC_CPF", pedidoAtual.Customer.TaxPayerIdentificationNumber, DbType.String)
                                                                    }, "INSERT INTO clientes (Codigo,Nome,CGC_CPF) VALUES (?,?,?)")) idCliente = 0;
                                                        }
                                                        else
                                                        {
                                                            LogToFile.SalvarLog($"Recuperando cliente!");
                                                            // Reuses the idCliente from the first matching
                                                            // address row and discards the precomputed code.
                                                            idCliente = int.Parse(verificaCliente.Rows[0].ItemArray[0].ToString());
                                                        }

                                                    int idEndereco = 0;
                                                    if (idCliente > 0)
                                                    {
                                                        // Reuses an address only when every field matches,
                                                        // including the combined "Reference Complement"
                                                        // text. Any change in the delivery address therefore
                                                        // creates a new enderecos row for the same client.
                                                        using (DataTable verificaEndereco = Integration.ConsultaSegura(new List<ParameterSQL>()
                                                        {
                                                            new ParameterSQL("idCliente", idCliente, DbType.Int32),
                                                            new ParameterSQL("Endereco", pedidoAtual.DeliveryAddress.StreetName, DbType.String),
                                                            new ParameterSQL("Bairro", pedidoAtual.DeliveryAddress.Neighborhood, DbType.String),
                                                            new ParameterSQL("CEP", pedidoAtual.DeliveryAddress.PostalCode, DbType.String),
                                                            new ParameterSQL("Cidade", pedidoAtual.DeliveryAddress.City, DbType.String),
                                                            new ParameterSQL("Estado", pedidoAtual.DeliveryAddress.State, DbType.String),
                                                            new ParameterSQL("Referencia", pedidoAtual.DeliveryAddress.Reference + " " + pedidoAtual.DeliveryAddress.Complement, DbType.String),
                                                            new ParameterSQL("Numero", pedidoAtual.DeliveryAddress.StreetNumber, DbType.String),
                                                            new ParameterSQL("Fone", pedidoAtual.Customer.Id, DbType.String),
                                                        }, "SELECT id FROM enderecos WHERE idCliente = ? AND Endereco = ? AND Bairro = ? AND CEP = ? AND Cidade = ? AND Estado= ? AND Referencia = ? AND Numero = ? AND Fone = ?"))
                                                            if (verificaEndereco == null)
                                                            {
                                                                LogToFile.SalvarLog($"Inserindo endereço!");
                                                                // InserirSeguroID returns the new row id, and a
                                                                // value of 0 or less is treated as failure by the
                                                                // check below. Titulo is fixed to 'CASA' in the SQL,
                                                                // so nine parameters fill the nine placeholders.
                                                                idEndereco = Integration.InserirSeguroID(new List<ParameterSQL>()
                                                                {
                                                                    new ParameterSQL("idCliente", idCliente, DbType.Int32),
                                                                    new ParameterSQL("Endereco", pedidoAtual.DeliveryAddress.StreetName, DbType.String),
                                                                    new ParameterSQL("Bairro", pedidoAtual.DeliveryAddress.Neighborhood, DbType.String),
                                                                    new ParameterSQL("CEP", pedidoAtual.DeliveryAddress.PostalCode, DbType.String),
                                                                    new ParameterSQL("Cidade", pedidoAtual.DeliveryAddress.City, DbType.String),
                                                                    new ParameterSQL("Estado", pedidoAtual.DeliveryAddress.State, DbType.String),
                                                                    new ParameterSQL("Referencia", pedidoAtual.DeliveryAddress.Reference + " " + pedidoAtual.DeliveryAddress.Complement, DbType.String),
                                                                    new ParameterSQL("Numero", pedidoAtual.DeliveryAddress.StreetNumber, DbType.String),
                                                                    new ParameterSQL("Fone", pedidoAtual.Customer.Id, DbType.String)
                                                                }, "INSERT INTO enderecos (idCliente, Titulo, Endereco, Bairro, CEP, Cidade, Estado, Referencia, Numero, Fone) VALUES (?, 'CASA', ?, ?, ?, ?, ?, ?, ?, ?)");
                                                            }
                                                            else
                                                            {
                                                                LogToFile.SalvarLog($"Recuperando endereço!");
                                                                idEndereco = int.Parse(verificaEndereco.Rows[0]["id"].ToString());
                                                            }

                                                        if (idEndereco > 0)
                                                        {
                                                            LogToFile.SalvarLog($"Limpando Itens do Delivery!");
                                                            // Clears any idelivery rows that already carry this
                                                            // delivery number before items are written, so the
                                                            // delivery's item list is exactly what the loop
                                                            // below inserts.
                                                            Integration.InserirSeguro(new List<ParameterSQL>() { new ParameterSQL("idPedido", proximo, DbType.Int32) }, "DELETE FROM idelivery WHERE idpedido = ?");
                                                            // Items without a linked product are skipped. An
                                                            // order confirmed in manual mode with unlinked items
                                                            // is therefore imported without those items.
                                                            foreach (ItemModel item in pedidoAtual.Items)
                                                                if (item.Valido != null)
                                                                {
                                                                    // Reads the product's preparation time, monitoring
                                                                    // flag and second description. The item status
                                                                    // becomes PREPARANDO when the flag is "1" or parses
                                                                    // as true, and NÃO MONITORADO otherwise or when the
                                                                    // product query returns null. For example, "True"
                                                                    // gives PREPARANDO and "0" gives NÃO MONITORADO.
                                                                    DataTable prod = Integration.ConsultaSegura(new List<ParameterSQL>() { new ParameterSQL("codigo", item.Valido.Id, DbType.Int32) }, "SELECT tempopreparo, monitorado, descricao2 FROM produtos WHERE codigo = ?");

                                                                    string tempoPreparo = prod?.Rows[0].ItemArray[0].ToString();
                                                                    string monitorado = prod?.Rows[0].ItemArray[1].ToString() == null ? "NÃO MONITORADO" : prod.Rows[0].ItemArray[1].ToString().Equals("1") || (bool.TryParse(prod.Rows[0].ItemArray[1].ToString(), out bool monitoradoBool) && monitoradoBool) ? "PREPARANDO" : "NÃO MONITORADO";
                                                                    string descricao2 = prod?.Rows[0].ItemArray[2].ToString();

                                                                    // A failed item insert sets erro, but the loop
                                                                    // continues with the remaining items. The failure is
                                                                    // reported once, after the loop.
                                                                    if (!Integration.InserirSeguro(new List<ParameterSQL>()
                                                                    {
                                                                        new ParameterSQL("idPedido", proximo, DbType.Int32),
                                                                        new ParameterSQL("idProduto", item.Valido.Id, DbType.Int32),
                                                                        new ParameterSQL("qtde", item.Quantity, DbType.Int32),
                                                                        new ParameterSQL("valor", item.TotalPrice, DbType.Decimal),
                                                                        new ParameterSQL("desconto", "0.00", DbType.Decimal),
                                                                        new ParameterSQL("Unidade", "UN", DbType.String),
                                                                        new ParameterSQL("Obs", item.Valido.Obs, DbType.String),
                                                                        new ParameterSQL("Lancado", "iFood", DbType.String),
                                                                        new ParameterSQL("status", monitorado, DbType.String),
                                                                        new ParameterSQL("tempoPreparo", tempoPreparo, DbType.String),
                                                                        new ParameterSQL("idmeia", "", DbType.String),
                                                                        new ParameterSQL("Descricao2", descricao2, DbType.String)
                                                                    }, "INSERT INTO idelivery (idpedido, idProduto, qtde, valor, desconto, Unidade, Obs, Lancado, status, tempoPreparo, idmeia, Descricao2) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)"))
                                                                        erro = true;
                                                                }

                                                            if (!erro)
                                                            {
                                                                // pago and nomeFormaPagamento are overwritten for
                                                                // each payment, so with several payments the
                                                                // delivery row records the last payment's name and
                                                                // online flag. troco adds up ChangeFor across all
                                                                // payments, counting null as 0.
                                                                int pago = 0;
                                                                bool erroPagamento = false;
                                                                string nomeFormaPagamento = "";
                                                                decimal troco = 0;

                                                                foreach (PaymentModel item in pedidoAtual.Payments)
                                                                {
                                                                    troco += (item.ChangeFor ?? 0);
                                                                    // Maps the iFood payment code to a local payment
                                                                    // condition through ifoodpgto. Only methods of type
                                                                    // "PAG. ONLINE" get a dpagamentos row with the
                                                                    // payment value; other methods appear only on the
                                                                    // delivery row. A payment with no mapping is treated
                                                                    // as a payment error.
                                                                    using (DataTable getFormaPagamento = Integration.ConsultaSegura(new List<ParameterSQL>()
                                                                    {
                                                                        new ParameterSQL("idifood", item.Code, DbType.String),
                                                                    }, " SELECT condpgto.Descricao,ifoodpgto.tipo,ifoodpgto.idpgto FROM ifoodpgto INNER JOIN condpgto ON condpgto.idCond = ifoodpgto.idpgto WHERE ifoodpgto.idifood = ?"))
                                                                        if (getFormaPagamento != null)
                                                                        {
                                                                            nomeFormaPagamento = getFormaPagamento.Rows[0].ItemArray[0].ToString();
                                                                            pago = getFormaPagamento.Rows[0].ItemArray[1].ToString().Equals("PAG. ONLINE") ? 1 : 0;
                                                                            if (pago == 1)
                                                                            {
                                                                                if (!Integration.InserirSeguro(new List<ParameterSQL>()
                                                                                {
                                                                                    new ParameterSQL("Pedido", proximo, DbType.Int32),
                                                                                    new ParameterSQL("Comanda", proximo, DbType.Int32),
                                                                                    new ParameterSQL("idCond", getFormaPagamento.Rows[0].ItemArray[2].ToString(), DbType.Int32),
                                                                                    new ParameterSQL("Tipo", getFormaPagamento.Rows[0].ItemArray[0].ToString(), DbType.String),
                                                                                    new ParameterSQL("Valor", item.Value, DbType.Decimal),
                                                                                }, "INSERT INTO dpagamentos (Pedido,Comanda,idCond,Tipo,Valor) VALUES (?,?,?,?,?)"))
                                                                                {
                                                                                    erroPagamento = true;
                                                                                    retry = GerarMensagemErro("Erro ao gravar a venda no ELMEVEX. Forma de Pagamento Inválida.");
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            erroPagamento = true;
                                                                            retry = GerarMensagemErro("Erro ao gravar a venda no ELMEVEX. Forma de Pagamento Inválida.");
                                                                        }
                                                                }

                                                                if (!erroPagamento)
                                                                {
                                                                    // Splits discounts by who funds them. The
                                                                    // store-funded share is subtracted from the order
                                                                    // total to give TotalIfood, and the iFood-funded
                                                                    // share is summed overall and per target. Example:
                                                                    // TotalPrice 50.00 with one CART benefit funded 5.00
                                                                    // by iFood and 3.00 by the merchant gives
                                                                    // totalPagamentos 47.00, valorIfood 5.00,
                                                                    // desCarIfood 5.00 and desCarRest 3.00. Targets
                                                                    // other than the three listed still count in the
                                                                    // totals but in no per-target column.
                                                                    decimal totalPagamentos = pedidoAtual.TotalPrice;
                                                                    decimal valorIfood = 0;
                                                                    decimal pagIfoodCart = 0;
                                                                    decimal pagLojaCart = 0;
                                                                    decimal pagIfoodItem = 0;
                                                                    decimal pagLojaItem = 0;
                                                                    decimal pagIfoodDeliFee = 0;
                                                                    decimal pagLojaDeliFee = 0;
                                                                    foreach (BenefitModel benefit in pedidoAtual.Benefits)
                                                                    {
                                                                        totalPagamentos -= benefit.SponsorshipValues.Merchant;

                                                                        valorIfood += benefit.SponsorshipValues.IFood;

                                                                        switch (benefit.Target)
                                                                        {
                                                                            case "CART":
                                                                                pagIfoodCart += benefit.SponsorshipValues.IFood;
                                                                                pagLojaCart += benefit.SponsorshipValues.Merchant;
                                                                                break;

                                                                            case "ITEM":
                                                                                pagIfoodItem += benefit.SponsorshipValues.IFood;
                                                                                pagLojaItem += benefit.SponsorshipValues.Merchant;
                                                                                break;

                                                                            case "DELIVERY_FEE":
                                                                                pagIfoodDeliFee += benefit.SponsorshipValues.IFood;
                                                                                pagLojaDeliFee += benefit.SponsorshipValues.Merchant;
                                                                                break;
                                                                        }
                                                                    }

                                                                    // The iFood-funded discount is booked as its own
                                                                    // payment line with a fixed condition and type
                                                                    // 'IFOOD'. The result of this insert is not checked.
                                                                    if (valorIfood > 0)
                                                                    {
                                                                        Integration.InserirSeguro(new List<ParameterSQL>()
                                                                            {
                                                                                new ParameterSQL("Pedido", proximo, DbType.Int32),
                                                                                new ParameterSQL("Comanda", proximo, DbType.Int32),
                                                                                new ParameterSQL("Valor", valorIfood, DbType.Decimal)
                                                                            }, "INSERT INTO dpagamentos (Pedido,Comanda,idCond,Tipo,Valor) VALUES (?,?,996,'IFOOD',?)");
                                                                    }

                                                                    // Both order times are converted from UTC to
                                                                    // Brasília time using the Windows zone id, shifted
                                                                    // one hour earlier, and written as text in
                                                                    // yyyy-MM-dd HH:mm:ss format. If the zone id is not
                                                                    // found, the exception goes to the method's catch.
                                                                    TimeZoneInfo timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
                                                                    // Parameters are bound by position, one for each "?"
                                                                    // in order. NOW(), StatusImp 0 and the literals
                                                                    // 'IFOOD' and 'CASA' fill the remaining columns.
                                                                    // deliveryagendado is 1 when the delivery time and
                                                                    // preparation start differ, the same test
                                                                    // SetDetalhesPedido uses to show the scheduled
                                                                    // times.
                                                                    if (Integration.InserirSeguro(new List<ParameterSQL>()
                                                                        {
                                                                            new ParameterSQL("idPedido", proximo, DbType.Int32),
                                                                            new ParameterSQL("idCliente", idCliente, DbType.Int32),
                                                                            new ParameterSQL("status", "PEDIDO", DbType.String),
                                                                            new ParameterSQL("Lancado", "iFood", DbType.String),
                                                                            new ParameterSQL("enderecoid", idEndereco, DbType.Int32),
                                                                            new ParameterSQL("Fone", pedidoAtual.Customer.Id, DbType.String),
                                                                            new ParameterSQL("taxentrega", pedidoAtual.DeliveryFee, DbType.Decimal),
                                                                            new ParameterSQL("Liberado", 1, DbType.Int32),
                                                                            new ParameterSQL("Endereco", pedidoAtual.DeliveryAddress.StreetName, DbType.String),
                                                                            new ParameterSQL("Bairro", pedidoAtual.DeliveryAddress.Neighborhood, DbType.String),
                                                                            new ParameterSQL("CEP", pedidoAtual.DeliveryAddress.PostalCode, DbType.String),
                                                                            new ParameterSQL("Cidade", pedidoAtual.DeliveryAddress.City, DbType.String),
                                                                            new ParameterSQL("Estado", pedidoAtual.DeliveryAddress.State, DbType.String),
                                                                            new ParameterSQL("Referencia", pedidoAtual.DeliveryAddress.Complement + " - " + pedidoAtual.DeliveryAddress.Reference, DbType.String),
                                                                            new ParameterSQL("Numero", pedidoAtual.DeliveryAddress.StreetNumber, DbType.String),
                                                                            new ParameterSQL("Integracao", pedidoAtual.Reference, DbType.String),
                                                                            new ParameterSQL("Troco", troco, DbType.Decimal),
                                                                            new ParameterSQL("Pago", pago, DbType.Int32),
                                                                            new ParameterSQL("Pagamento", nomeFormaPagamento, DbType.String),
                                                                            new ParameterSQL("Observacao", pedidoAtual.Customer.Phone + " Pedido: #" + pedidoAtual.ShortReference, DbType.String),
                                                                            new ParameterSQL("TipoEntrega", pedidoAtual.DeliveryMethod.Mode.Equals("PICKUP") ? "CLIENTE VAI BUSCAR" : "ENTREGAR NO ENDERECO", DbType.String),
                                                                            new ParameterSQL("TipoEntrega", pedidoAtual.Localizer.Id, DbType.String),
                                                                            new ParameterSQL("DataHoraEntrega", TimeZoneInfo.ConvertTimeFromUtc(pedidoAtual.DeliveryDateTime, timeZoneInfo).AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"), DbType.String),
                                                                            new ParameterSQL("DataHoraPreparo", TimeZoneInfo.ConvertTimeFromUtc(pedidoAtual.PreparationStartDateTime, timeZoneInfo).AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"), DbType.String),
                                                                            new ParameterSQL("deliveryagendado", pedidoAtual.DeliveryDateTime == pedidoAtual.PreparationStartDateTime ? 0 : 1, DbType.Int32),
                                                                            new ParameterSQL("desCarIfood", pagIfoodCart, DbType.Decimal),
                                                                            new ParameterSQL("desCarRest", pagLojaCart, DbType.Decimal),
                                                                            new ParameterSQL("descItemIfood", pagIfoodItem, DbType.Decimal),
                                                                            new ParameterSQL("descItemRest", pagLojaItem, DbType.Decimal),
                                                                            new ParameterSQL("descDeliIfood", pagIfoodDeliFee, DbType.Decimal),
                                                                            new ParameterSQL("descDeliRest", pagLojaDeliFee, DbType.Decimal),
                                                                            new ParameterSQL("TotalIfood", totalPagamentos, DbType.Decimal),
                                                                            new ParameterSQL("PedidoIfood", pedidoAtual.ShortReference, DbType.Decimal),
                                                                        }, "INSERT INTO Delivery (idPedido, idCliente, pedido, status, Lancado, enderecoid, Fone, taxentrega, StatusImp, Liberado,Endereco,Bairro,CEP,Cidade,Estado,Referencia,Numero,Origem,Titulo,Integracao,Troco,Pago,Pagamento,Observacao,TipoEntrega,LocalizerIfood,DataHoraEntrega,DataHoraPreparo,deliveryagendado,desCarIfood,desCarRest,descItemIfood,descItemRest,descDeliIfood,descDeliRest,TotalIfood,PedidoIfood) VALUES (?,?,NOW(),?,?,?,?,?,0,?,?,?,?,?,?,?,?,'IFOOD','CASA',?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)"))
                                                                    {
                                                                        LogToFile.SalvarLog($"Inseriu Pedido {pedidoAtual.Reference} no Delivery {proximo}!");
                                                                        if (pedido != null)
                                                                            View.Invoke(new MethodInvoker(() => pedido.Cells[2].Value = true));
                                                                    }
                                                                    else
                                                                    {
                                                                        // From here outward, each failure branch sets motivo
                                                                        // and asks whether to accept the order without
                                                                        // importing it. In that case motivo is also printed
                                                                        // on the receipt.
                                                                        LogToFile.SalvarLog($"Erro na inserção completa do delivery!");
                                                                        motivo = "Erro na inserção do delivery!";
                                                                        aceitarErros = ContinuarComErros(motivo);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    LogToFile.SalvarLog($"Erro na inserção dos pagamentos do delivery!");
                                                                    motivo = "Erro na inserção dos pagamentos do delivery!";
                                                                    aceitarErros = ContinuarComErros(motivo);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                LogToFile.SalvarLog($"Erro na inserção dos itens do delivery!");
                                                                motivo = "Erro na inserção dos itens do delivery!";
                                                                aceitarErros = ContinuarComErros(motivo);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            LogToFile.SalvarLog($"Erro ao cadastrar / consultar endereço!");
                                                            motivo = "Erro ao cadastrar / consultar endereço.";
                                                            aceitarErros = ContinuarComErros(motivo);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        LogToFile.SalvarLog($"Não foi possivel cadastrar o cliente!");
                                                        motivo = "Não foi possivel cadastrar o cliente.";
                                                        aceitarErros = ContinuarComErros(motivo);
                                                    }
                                                }
                                                else
                                                {
                                                    LogToFile.SalvarLog($"Erro ao verificar cliente cadastrado!");
                                                    motivo = "Erro ao verificar cliente cadastrado!";
                                                    aceitarErros = ContinuarComErros(motivo);
                                                }
                                        }
                                        else
                                        {
                                            LogToFile.SalvarLog($"Erro ao gravar a sequencia da venda no ELMEVEX ou Forma de Pagamento Inválida!");
                                            motivo = "Erro ao gravar a sequencia da venda no ELMEVEX ou Forma de Pagamento Inválida.";
                                            aceitarErros = ContinuarComErros(motivo);
                                        }
                                    }
                                    else
                                    {
                                        LogToFile.SalvarLog($"Erro na chamada de sequencia!");
                                        motivo = "Erro na chamada de sequencia!";
                                        aceitarErros = ContinuarComErros(motivo);
                                    }
                            }
                            else
                            {
                                // A failed integration event offers a retry rather than
                                // acceptance, because in this case nothing has been confirmed on
                                // iFood yet.
                                LogToFile.SalvarLog($"Erro na integração!");
                                retry = GerarMensagemErro("Erro na integração.");
                            }
                        }
                        else if (!reconfirmar)
                        {
                            // Reached when the payment method is not linked and this is a first
                            // confirmation. On a reconfirm, an unlinked payment skips every stage.
                            LogToFile.SalvarLog($"Erro ao integrar a Forma de Pagamento!");
                            motivo = "Forma de Pagamento não associada ao iFood!";
                            aceitarErros = ContinuarComErros(motivo);
                        }
                    }
                    else if (!reconfirmar)
                    {
                        // Unlinked products block the import, and this check happens only in
                        // automatic mode. If the payment is also unlinked, the reason mentions
                        // both, giving "Produto sem Vínculo com o iFood & Forma de Pagamento não
                        // associada ao iFood!".
                        LogToFile.SalvarLog($"Erro, falta associação de produtos!");
                        motivo = "Produto sem Vínculo com o iFood";
                        if (!pedidoAtual.PagamentoValido) motivo += " & Forma de Pagamento não associada ao iFood";
                        motivo += "!";
                        aceitarErros = ContinuarComErros(motivo);
                    }
                    // Accepting with errors confirms the order on iFood without importing it, then
                    // prints a receipt headed PEDIDO NÃO INTEGRADO with the reason, address,
                    // items, totals and payments. Reconfirmations never reach this branch.
                    if (!reconfirmar & aceitarErros)
                    {
                        string defaultPrinter = "";
                        try
                        {
                            // The receipt printer name comes from a per-user registry value. A
                            // missing key or a read error leaves the name empty, and the system
                            // default printer is then used.
                            using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\VB and VBA Program Settings\ElmeVex\Config"))
                            {
                                if (key != null)
                                    defaultPrinter = key.GetValue("ImpCupom")?.ToString();
                            }
                        }
                        catch { }
                        // The integration and confirmation events are sent again here. If either
                        // returns false, the order is neither acknowledged nor printed.
                        if (await Integrador.IntegrationEvents(pedidoAtual.Reference) && await Integrador.ConfirmationEvents(pedidoAtual.Reference))
                        {
                            try
                            {
                                LogToFile.SalvarLog($"Cofirmou Pedido {pedidoAtual.Reference} no iFood com Erros!");
                                Integrador.AcknowledgmentEvents(pedidoAtual.AcknowledgmentEvents);

                                pedido = View.GridRows.Cast<DataGridViewRow>().FirstOrDefault(row => pedidoAtual.Reference.Equals(row.Cells[0].Value));
                                if (pedido != null) View.Invoke(new MethodInvoker(() => pedido.Cells[1].Value = "ATUALIZANDO"));
                            }
                            catch { }

                            LogToFile.SalvarLog($"Imprimindo com Erros!");
                            // The receipt is laid out for 44 columns, matching the dashed
                            // separators, and longer free-text lines are wrapped by
                            // FormatarImpressao.
                            StringBuilder page = new StringBuilder("PEDIDO NÃO INTEGRADO" + Environment.NewLine)
                                .AppendLine(FormatarImpressao("MOTIVO      : " + motivo.ToUpper()))
                                .AppendLine("Pedido iFood: " + pedidoAtual.Reference)
                                .AppendLine(new string('-', 44))
                                .AppendLine(FormatarImpressao(pedidoAtual.Merchant.Name.ToUpper()))
                                .AppendLine(FormatarImpressao(pedidoAtual.Merchant.Address.StreetName.ToUpper() + " " + pedidoAtual.Merchant.Address.StreetNumber))
                                .AppendLine(FormatarImpressao(pedidoAtual.Merchant.Address.City + "-" + pedidoAtual.Merchant.Address.State))
                                .AppendLine(string.Format("Impressão  : {0:dd/MM/yyyy - HH:mm}", DateTime.Now))
                                .AppendLine(string.Format("Data Pedido: {0:dd/MM/yyyy - HH:mm:ss}", pedidoAtual.CreatedAt))
                                .AppendLine(new string('-', 44));
                            // Delivery orders print the address, plus the neighbourhood and
                            // complement joined by ", " only when they are present, for example
                            // "Centro, Apto 12". Pickup orders print a single line instead.
                            if (!pedidoAtual.DeliveryMethod.Mode.Equals("PICKUP"))
                            {
                                page.AppendLine("ENTREGAR NO ENDERECO").AppendLine(FormatarImpressao(pedidoAtual.DeliveryAddress.StreetName.ToUpper() + " " + pedidoAtual.DeliveryAddress.StreetNumber));
                                string complemento = "";
                                if (!string.IsNullOrWhiteSpace(pedidoAtual.DeliveryAddress.Neighborhood))
                                    complemento += pedidoAtual.DeliveryAddress.Neighborhood;

                                if (!string.IsNullOrWhiteSpace(pedidoAtual.DeliveryAddress.Complement))
                                {
                                    if (!string.IsNullOrEmpty(complemento)) complemento += ", ";
                                    complemento += pedidoAtual.DeliveryAddress.Complement;
                                }

                                if (!string.IsNullOrEmpty(complemento))
                                    page.AppendLine(FormatarImpressao(complemento));

                                page.AppendLine(FormatarImpressao(pedidoAtual.DeliveryAddress.City + "-" + pedidoAtual.DeliveryAddress.State));
                            }
                            else
                                page.AppendLine("CLIENTE VAI RETIRAR");

                            page.AppendLine(FormatarImpressao("Cliente : " + pedidoAtual.Customer.Name))
                                .AppendLine(FormatarImpressao("Telefone: " + pedidoAtual.Customer.Phone))
                                .AppendLine(new string('-', 44))
                                .AppendLine("Produtos do Pedido");
                            foreach (ItemModel item in pedidoAtual.Items)
                            {
                                // Each item line reads like "2x Pizza = 59,90" in pt-BR format.
                                // Its sub-items follow, indented by one space and without a price.
                                string resultado = string.Format("{0}x {1} = ", item.Quantity, item.Name);
                                resultado += item.TotalPrice.ToString("N2", ptBR);
                                page.AppendLine(FormatarImpressao(resultado));
                                foreach (SubItemModel subitem in item.SubItems)
                                    page.AppendLine(FormatarImpressao(string.Format(" {0}x {1}", subitem.Quantity, subitem.Name)));
                            }
                            // Desconto is the sum of all benefit values, whoever funds them.
                            page.AppendLine(Environment.NewLine + new string('-', 44))
                                .Append("Subtotal    : ").AppendLine(pedidoAtual.SubTotal.ToString("N2", ptBR))
                                .Append("Desconto    : ").AppendLine(pedidoAtual.Benefits.Sum(b => b.Value).ToString("N2", ptBR))
                                .Append("Taxa Entrega: ").AppendLine(pedidoAtual.DeliveryFee.ToString("N2", ptBR))
                                .Append("Total       : ").AppendLine(pedidoAtual.TotalPrice.ToString("N2", ptBR))
                                .AppendLine(new string('-', 44));

                            // Payments are separated by a blank line, with none after the last
                            // one. The change line appears only when ChangeFor is above zero.
                            for (int i = 0; i < pedidoAtual.Payments.Count; i++)
                            {
                                PaymentModel payment = pedidoAtual.Payments[i];
                                page.AppendLine("Tipo Pagamento: " + payment.Name)
                               .AppendLine("Status        : " + (payment.Prepaid ? "PAGO ONLINE" : "À RECEBER"))
                               .Append("Valor         : ").AppendLine(payment.Value.ToString("N2", ptBR));
                                if (payment.ChangeFor > 0)
                                    page.Append("Troco Parar   : ").AppendLine((payment.ChangeFor ?? 0).ToString("N2", ptBR));
                                if (i + 1 != pedidoAtual.Payments.Count)
                                    page.AppendLine();
                            }
                            page.AppendLine(new string('-', 44))
                                .AppendLine("Obrigado pela Preferência")
                                .AppendLine("ElmeVex - IFood Gerenciador v " + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion)
                                .AppendLine(new string('-', 44));

                            // The whole text is drawn as one string at the top-left corner of a
                            // single page, so anything that does not fit is not continued on a
                            // second page.
                            PrintDocument pDoc = new PrintDocument();
                            if (!string.IsNullOrWhiteSpace(defaultPrinter))
                                pDoc.PrinterSettings.PrinterName = defaultPrinter;

                            pDoc.PrintPage += (sender, e) =>
                            {
                                e.Graphics.DrawString(
                                    page.ToString(),
                                    new Font("Larabiefont", 8, FontStyle.Bold),
                                    Brushes.Black, 0, 0);
                            };
                            // A printer setting of "Não Imprimir" disables printing, although the
                            // receipt text is still built.
                            if (defaultPrinter != "Não Imprimir")
                                pDoc.Print();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the current pass. In manual mode the user can retry the
                    // whole import; in automatic mode GerarMensagemErro returns false and the
                    // method returns.
                    LogToFile.SalvarLog("Ocorreu um erro ao Integrar o Pedido " + pedidoAtual.Reference + "!\r\n" + ex.Message);
                    retry = GerarMensagemErro(ex.Message);
                }
            } while (retry);
        }
        /// <summary>
        /// Asks whether to accept an order that failed to import. Automatic mode shows a balloon
        /// tip and returns true without asking. Manual mode shows a dialog and returns true only
        /// for Yes.
        /// </summary>
        private bool ContinuarComErros(string msg)
        {
            if (FlagAutomatica)
            {
                View.ShowBalloonTip("Erro de Integração", msg, true);
                return true;
            }
            else
            {
                using (Messages messages = new Messages(msg + "\r\nDeseja aceitar o pedido sem importar para o sistema?", true, true))
                    return messages.ShowDialog(View) == DialogResult.Yes;
            }
        }

        /// <summary>
        /// Word-wraps receipt text to 44 columns after removing trailing spaces. While more than 44
        /// characters remain, the last space, comma, period, hyphen or slash within the first 44
        /// ends the line; text with none of these is cut hard at 44. Example: 40 "A"s, a space and
        /// 9 "B"s (50 characters) finds the space at index 40, so the A's go on one line and the
        /// B's on the next.
        /// </summary>
        private string FormatarImpressao(string valor)
        {
            valor = valor.TrimEnd();
            string resultado = "";

            if (valor.Length > 44)
            {
                // RightToLeft makes Match return the last separator inside the 44-character window
                // rather than the first.
                Regex regex = new Regex(@"[ ,.\-/\\]", RegexOptions.RightToLeft);
                do
                {
                    Match m = regex.Match(valor.Substring(0, 44));
                    if (m.Success)
                    {
                        // The separator stays at the end of the current line, trailing spaces are
                        // trimmed, and the text after the separator starts the next pass.
                        resultado += valor.Substring(0, m.Index + 1).TrimEnd() + Environment.NewLine;
                        valor = valor.Substring(m.Index + 1);
                    }
                    else
                    {
                        resultado += valor.Substring(0, 44) + Environment.NewLine;
                        valor = valor.Substring(44);
                    }
                }
                while (valor.Length > 44);
                resultado += valor;
            }
            else resultado = valor;

            return resultado;
        }

        /// <summary>
        /// Asks whether to retry a failed step. Automatic mode only shows a balloon tip and returns
        /// false, so the retry loops in automatic mode do not repeat. Manual mode returns true when
        /// the user picks Retry.
        /// </summary>
        private bool GerarMensagemErro(string titulo)
        {
            if (FlagAutomatica)
            {
                View.ShowBalloonTip("Erro ao Gerar o Pedido", titulo, true);
                return false;
            }
            else
            {
                using (Messages messages = new Messages(titulo + " Deseja tentar novamente?", true, false))
                    return messages.ShowDialog(View) == DialogResult.Retry;
            }
        }

        /// <summary>
        /// Uses ZXing to render text as a QR code bitmap of the requested size with zero margin,
        /// then copies the result into a new Bitmap.
        /// </summary>
        private Bitmap GerarQRCode(int width, int height, string text)
        {
            try
            {
                BarcodeWriter writer = new BarcodeWriter();
                ZXing.Common.EncodingOptions options = new ZXing.Common.EncodingOptions
                {
                    Width = width,
                    Height = height,
                    Margin = 0
                };
                writer.Options = options;
                writer.Format = BarcodeFormat.QR_CODE;
                return new Bitmap(writer.Write(text));
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Fetches the full order from iFood and fills the details panel on the UI thread. It
        /// returns null when iFood has no such order or an exception occurs. Afterwards it shows a
        /// warning about unlinked products in two cases: the order has red items, the app is in
        /// manual mode and the status is PENDENTE; or the status is INTEGRADO.
        /// </summary>
        private async Task<PedidoModel> GetPedido(string id, string status)
        {
            PedidoModel pedido;
            LogToFile.SalvarLog($"Formatando Informações do Pedido!");
            bool erro = false;
            try
            {
                // Clearing first is needed because SetDetalhesPedido indexes item nodes from zero
                // and assumes the tree starts empty.
                View.Invoke(new MethodInvoker(() => View.ClearDetalhes()));
                pedido = await Integrador.GetEventReference(id);
                if (pedido != null)
                    View.Invoke(new MethodInvoker(() => erro = SetDetalhesPedido(pedido)));
                else
                    LogToFile.SalvarLog($"Pedido não encontrado no iFood!");
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog("Houve um erro ao formatar as informações do Pedido!\r\n" + ex.Message + "!");
                pedido = null;
            }
            View.Invoke(new MethodInvoker(() =>
            {
                if ((erro && !FlagAutomatica && status.Equals("PENDENTE")) || status.Equals("INTEGRADO"))
                    new Messages("Itens em vermelho indicam que o produto não esta associado. Vá ao painel administrativo do iFood e coloque o código do produto no código PDV. Este pedido não pode ser importado agora, receba através do software do iFood.").ShowDialog(View);
            }));

            return pedido;
        }
        /// <summary>
        /// Writes the order summary into the details box and the item tree, and returns true when
        /// any item lacks a linked product. Labels are appended in bold and values in regular text
        /// by switching DetalhesFontStyle before each append. The whole text turns red when the
        /// payment method is not linked.
        /// </summary>
        private bool SetDetalhesPedido(PedidoModel pedido)
        {
            bool erro = false;
            try
            {
                // The QR code encodes the order's localizer id and is also saved as a JPEG named
                // after that id. Any failure is logged and the rest of the details still render.
                int size = 150;
                int pixels = 150;
                View.QRCode = GerarQRCode(size, pixels, pedido.Localizer.Id);
                Directory.CreateDirectory(@"C:\elmevex\qrcode");
                View.QRCode.Save(@"C:\elmevex\qrcode\" + pedido.Localizer.Id + ".jpg", ImageFormat.Jpeg);
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog("Pedido " + pedido.Reference + " Não Gerou QRCode!\r\n" + ex.Message);
            }

            View.DetalhesForeColor = pedido.PagamentoValido ? SystemColors.ControlDarkDark : Color.Red;

            View.DetalhesFontStyle = FontStyle.Bold;
            View.AppendDetalhes("Pedido: ");
            View.DetalhesFontStyle = FontStyle.Regular;

            TimeZoneInfo timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
            View.AppendDetalhes(pedido.Reference);
            View.DetalhesFontStyle = FontStyle.Bold;
            View.AppendDetalhes(" #" + pedido.ShortReference);
            View.DetalhesFontStyle = FontStyle.Regular;
            // Displayed times are converted from UTC to Brasília time and shifted one hour
            // earlier, the same adjustment used when the order is stored.
            var time = TimeZoneInfo.ConvertTimeFromUtc(pedido.DeliveryDateTime, timeZoneInfo).AddHours(-1);
            View.AppendDetalhes(" - " + time.ToShortDateString() + " " + time.ToShortTimeString() + Environment.NewLine);

            View.DetalhesFontStyle = FontStyle.Bold;
            View.AppendDetalhes("Entrega: ");
            View.DetalhesFontStyle = FontStyle.Regular;
            View.AppendDetalhes($"R$ {(pedido.DeliveryFee):N} - {(pedido.DeliveryMethod.Mode.Equals("PICKUP") ? "VAI BUSCAR" : "ENTREGAR")} - {pedido.Localizer.Id}{Environment.NewLine}");

            // Only DELIVERY mode shows a map search link built from the coordinates. en-US
            // formatting writes "-23.5" rather than "-23,5", so the comma only separates latitude
            // from longitude.
            if (pedido.DeliveryMethod.Mode.Equals("DELIVERY"))
            {
                View.DetalhesFontStyle = FontStyle.Bold;
                View.AppendDetalhes("Local de Entrega: ");
                View.DetalhesFontStyle = FontStyle.Regular;
                View.AppendDetalhes("https://www.google.com/maps/search/?api=1&query=" + pedido.DeliveryAddress.Coordinates.Latitude.ToString(enUS) + "," + pedido.DeliveryAddress.Coordinates.Longitude.ToString(enUS) + Environment.NewLine);
                View.AppendDetalhes(pedido.DeliveryAddress.ToString() + Environment.NewLine);
            }

            View.DetalhesFontStyle = FontStyle.Bold;
            View.AppendDetalhes("Preço: ");
            View.DetalhesFontStyle = FontStyle.Regular;
            View.AppendDetalhes($"R$ {(pedido.TotalPrice):N}{Environment.NewLine}");

            View.DetalhesFontStyle = FontStyle.Bold;
            View.AppendDetalhes("Forma de Pgto: ");
            View.DetalhesFontStyle = FontStyle.Regular;
            View.AppendDetalhes(string.Join(" / ", pedido.Payments) + Environment.NewLine);

            View.DetalhesFontStyle = FontStyle.Bold;
            View.AppendDetalhes("Nome: ");
            View.DetalhesFontStyle = FontStyle.Regular;
            View.AppendDetalhes(pedido.Customer.Name + " (" + pedido.Customer.Id + ")" + Environment.NewLine);

            if (!string.IsNullOrWhiteSpace(pedido.Customer.TaxPayerIdentificationNumber))
            {
                View.DetalhesFontStyle = FontStyle.Bold;
                View.AppendDetalhes("CPF: ");
                View.DetalhesFontStyle = FontStyle.Regular;
                View.AppendDetalhes(pedido.Customer.TaxPayerIdentificationNumber + Environment.NewLine);
            }

            View.DetalhesFontStyle = FontStyle.Bold;
            View.AppendDetalhes("Telefone: ");
            View.DetalhesFontStyle = FontStyle.Regular;
            View.AppendDetalhes(pedido.Customer.Phone + Environment.NewLine);

            // Delivery and preparation times are listed only when the two timestamps differ. At
            // this point time still holds the converted delivery time.
            if (pedido.DeliveryDateTime != pedido.PreparationStartDateTime)
            {
                View.DetalhesFontStyle = FontStyle.Bold;
                View.AppendDetalhes("Hora da entrega do pedido: ");
                View.DetalhesFontStyle = FontStyle.Regular;
                View.AppendDetalhes(pedido.Reference + " - " + time.ToShortDateString() + " " + time.ToShortTimeString() + Environment.NewLine);

                View.DetalhesFontStyle = FontStyle.Bold;
                View.AppendDetalhes("Inicio do preparo: ");
                View.DetalhesFontStyle = FontStyle.Regular;
                time = TimeZoneInfo.ConvertTimeFromUtc(pedido.PreparationStartDateTime, timeZoneInfo).AddHours(-1);
                View.AppendDetalhes(pedido.Reference + " - " + time.ToShortDateString() + " " + time.ToShortTimeString() + Environment.NewLine);
            }

            // index points to the tree node just added, so that observations and sub-items attach
            // under the right item.
            int index = 0;

            foreach (ItemModel itemPost in pedido.Items)
            {
                // Item names fill a 50-character column: longer names are cut to 49 characters and
                // shorter ones are padded with spaces, so a 10-character name gets 40 spaces.
                string itemNome = itemPost.Name.Length > 50 ? itemPost.Name.Substring(0, 49) : itemPost.Name.PadRight(50, ' ');
                // The line total is quantity times the item's TotalPrice, so 2 and 29.90 show
                // 59.80.
                decimal subItemQuantity = itemPost.Quantity * itemPost.TotalPrice;
                Color cor;
                if (itemPost.Valido == null)
                {
                    erro = true;
                    cor = Color.Red;
                }
                else
                    cor = SystemColors.WindowText;

                View.Items.Add(new TreeNode(string.Format("{0}{1}x R${2:N} = {3:N}", itemNome, itemPost.Quantity, itemPost.TotalPrice, subItemQuantity))
                {
                    ForeColor = cor
                });
                if (!string.IsNullOrWhiteSpace(itemPost.Observations))
                    View.Items[index].Nodes.Add(itemPost.Observations);
                if (itemPost.SubItems.Count > 0)
                {
                    foreach (SubItemModel subItemPost in itemPost.SubItems)
                    {
                        // Each sub-item shows the padded name, the quantity and then the full name
                        // again, in the parent item's colour.
                        string subItemNome = subItemPost.Name.Length > 50 ? subItemPost.Name.Substring(0, 49) : subItemPost.Name.PadRight(50, ' ');
                        TreeNode item = new TreeNode(string.Format("{0}{1}x {2}", subItemNome, subItemPost.Quantity, subItemPost.Name))
                        {
                            ForeColor = cor
                        };
                        View.Items[index].Nodes.Add(item);
                    }
                }
                index++;
            }

            return erro;
        }
        /// <summary>
        /// One polling cycle. Events are fetched and applied to the grid oldest first, so the
        /// newest status wins for each order. Depending on the automatic flag, pending orders are
        /// then confirmed, and confirmed orders that are not yet imported are imported. Each stage
        /// handles orders one at a time and is skipped while a run of the same stage is still
        /// active. Any exception is logged and shown in a message box.
        /// </summary>
        private async Task VerificaPedidos()
        {
            try
            {
                string id = await Integrador.PollingEvents();
                if (!string.IsNullOrEmpty(id))
                {
                    // Captured before rows are added, so that the selection can be cleared after
                    // the grid's first fill.
                    bool firstRequest = View.GridRows.Count == 0;
                    foreach (PollModel evento in Integrador.GetPollModel(id).OrderBy(ev => ev.CreatedAt))
                    {
                        string status;
                        // Translates iFood event codes into the status text for cell 1, and
                        // unknown codes are shown unchanged. PLACED records its event id for later
                        // acknowledgment, while cancel, confirm, dispatch, delivery and conclusion
                        // drop the stored id. INTEGRATED is acknowledged at once but still listed
                        // as PENDENTE.
                        switch (evento.Code)
                        {
                            case "CANCELLED":
                                status = "CANCELADO";
                                if (AllAcknowledgmentEvents.ContainsKey(evento.CorrelationId))
                                    AllAcknowledgmentEvents.Remove(evento.CorrelationId);
                                break;

                            case "CONFIRMED":
                                status = "CONFIRMADO";
                                if (AllAcknowledgmentEvents.ContainsKey(evento.CorrelationId))
                                    AllAcknowledgmentEvents.Remove(evento.CorrelationId);
                                break;

                            case "INTEGRATED":
                                status = "PENDENTE";
                                Integrador.AcknowledgmentEvents(new List<string>() { evento.Id });
                                break;

                            case "PLACED":
                                status = "PENDENTE";
                                if (!AllAcknowledgmentEvents.ContainsKey(evento.CorrelationId))
                                    AllAcknowledgmentEvents.Add(evento.CorrelationId, evento.Id);
                                break;

                            case "DISPATCHED":
                                status = "ENTREGANDO";
                                if (AllAcknowledgmentEvents.ContainsKey(evento.CorrelationId))
                                    AllAcknowledgmentEvents.Remove(evento.CorrelationId);
                                break;

                            case "DELIVERED":
                                status = "ENTREGUE";
                                if (AllAcknowledgmentEvents.ContainsKey(evento.CorrelationId))
                                    AllAcknowledgmentEvents.Remove(evento.CorrelationId);
                                break;

                            case "CONCLUDED":
                                status = "CONCLUÍDO";
                                if (AllAcknowledgmentEvents.ContainsKey(evento.CorrelationId))
                                    AllAcknowledgmentEvents.Remove(evento.CorrelationId);
                                break;

                            case "READY_TO_DELIVER":
                                status = "CONFIRMADO";
                                break;

                            case "REQUEST_DRIVER_AVAILABILITY":
                            case "REQUEST_DRIVER":
                                status = "SOLICITANDO ENTREGADOR";
                                break;

                            case "REQUEST_DRIVER_SUCCESS":
                                status = "ENTREGADOR ENCONTRADO";
                                break;

                            case "REQUEST_DRIVER_FAILED":
                                status = "NENHUM ENTREGADOR ENCONTRADO";
                                break;

                            case "ASSIGN_DRIVER":
                            case "ARRIVED_AT_ORIGIN":
                                status = "ENTREGADOR ALOCADO";
                                break;

                            default:
                                status = evento.Code;
                                break;
                        }
                        // Grid changes go through Invoke. A new order is inserted at the top with
                        // its imported flag set to false, while an existing row only has its
                        // status replaced.
                        View.Invoke(new MethodInvoker(delegate ()
                        {
                            if (View.GridRows.Count == 0)
                                View.GridRows.Add(evento.CorrelationId, status, false);
                            else if (View.GridRows.Cast<DataGridViewRow>().FirstOrDefault(row => evento.CorrelationId.Equals(row.Cells[0].Value)) is DataGridViewRow row)
                                row.Cells[1].Value = status;
                            else View.GridRows.Insert(0, evento.CorrelationId, status, false);
                        }));
                    }
                    // Collects every row whose status is PENDENTE after this cycle's updates,
                    // including orders seen in earlier cycles.
                    List<DataGridViewRow> gridPendente = View.GridRows.Cast<DataGridViewRow>().Where(row => row.Cells[1].Value.ToString().Equals("PENDENTE")).ToList();
                    if (gridPendente.Count > 0)
                    {
                        if (FlagNot)
                        {
                            if (FlagAutomatica)
                                View.ShowBalloonTip("Novos Pedidos Integrados",
                                    "Pedido recebido pelo iFood e está sendo integrado ao ElmeVex", true);
                            else
                                View.ShowBalloonTip("Novos Pedidos Pendentes",
                                    $"Há {gridPendente.Count} Pedido(s) Pendentes de Aprovação", true);
                        }
                        // isConfirmando is cleared after the loop, and the outer catch makes sure
                        // an exception does not leave it set.
                        if (FlagAutomatica && !isConfirmando)
                        {
                            isConfirmando = true;
                            try
                            {
                                foreach (DataGridViewRow item in gridPendente)
                                {
                                    PedidoModel pedidoAtual = await GetPedido(item.Cells[0].Value.ToString(), item.Cells[1].Value.ToString());
                                    if (pedidoAtual == null)
                                    {
                                        LogToFile.SalvarLog($"Pedido {item.Cells[0].Value} Não Retornou Informações Detalhadas do iFood!");
                                        View.Invoke(new MethodInvoker(() =>
                                        {
                                            new Messages("Erro ao consultar o Pedido! Tente Novamente.", true, false).ShowDialog(View);
                                        }));
                                    }
                                    else
                                    {
                                        LogToFile.SalvarLog($"Adicionou o Pedido {item.Cells[0].Value} a Listagem de Confirmação!");
                                        try
                                        {
                                            // Moves the stored PLACED event id into the order so
                                            // that ConfirmarPedido acknowledges it. If there is no
                                            // entry, for example because this instance never saw
                                            // the order's PLACED event, KeyNotFoundException is
                                            // caught and the order is skipped.
                                            pedidoAtual.AcknowledgmentEvents.Add(AllAcknowledgmentEvents[pedidoAtual.Reference]);
                                            AllAcknowledgmentEvents.Remove(pedidoAtual.Reference);
                                        }
                                        catch (Exception ex)
                                        {
                                            LogToFile.SalvarLog($"Erro automatizar Pedido Pendente!\r\n" + ex.Message);
                                            continue;
                                        }

                                        LogToFile.SalvarLog($"Confirmando Pedido {item.Cells[0].Value}(Automático)!");
                                        await ConfirmarPedido(pedidoAtual, false);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogToFile.SalvarLog($"Erro automatizar Pedido Pendente!\r\n" + ex.Message);
                            }
                            isConfirmando = false;
                        }
                    }
                    // Automatic import picks rows not yet marked as imported whose status is
                    // CONFIRMADO or contains ENTREGADOR, and reconfirms them, which runs only the
                    // database import. The finally block clears isImportando even when a lookup or
                    // import throws.
                    if (FlagAutomatica)
                    {
                        // The cast requires cell 2 to hold a bool, which is true of every row
                        // added in this method.
                        List<DataGridViewRow> gridImportar = View.GridRows.Cast<DataGridViewRow>().Where(row => !(bool)row.Cells[2].Value && (row.Cells[1].Value.ToString().Equals("CONFIRMADO") || row.Cells[1].Value.ToString().Contains("ENTREGADOR"))).ToList();
                        if (gridImportar.Count > 0 && !isImportando)
                        {
                            isImportando = true;
                            try
                            {
                                foreach (DataGridViewRow item in gridImportar)
                                {
                                    PedidoModel pedidoAtual = await GetPedido(item.Cells[0].Value.ToString(), item.Cells[1].Value.ToString());
                                    if (pedidoAtual == null)
                                    {
                                        LogToFile.SalvarLog($"Pedido {item.Cells[0].Value} Não Retornou Informações Detalhadas do iFood!");
                                    }
                                    else
                                    {
                                        LogToFile.SalvarLog($"Reconfirmando Pedido {item.Cells[0].Value}(Automático)!");
                                        await ConfirmarPedido(pedidoAtual, true);
                                    }
                                }
                            }
                            finally
                            {
                                isImportando = false;
                            }
                        }
                    }
                    // After the grid's first fill, the selection is cleared.
                    if (firstRequest) View.ClearGridSelection();
                }
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog(ex.Message);

                MessageBox.Show(View, $"{ex.Message}: Pendentes");
            }
        }
        #endregion Private Methods

        #region EventsActions

        /// <summary>
        /// Confirms the order selected in the grid while a modal loading dialog blocks other input.
        /// The stored PLACED event id is moved into the order first; if it is missing the error is
        /// ignored and that event is not acknowledged. View.Reconfirmar switches to import-only
        /// mode. The completion callback closes and disposes the dialog, which lets ShowDialog
        /// return.
        /// </summary>
        private void ConfirmarClick(object sender, EventArgs e)
        {
            if (PedidoAtual != null)
            {
                Loading load = new Loading();
                try
                {
                    PedidoAtual.AcknowledgmentEvents.Add(AllAcknowledgmentEvents[PedidoAtual.Reference]);
                    AllAcknowledgmentEvents.Remove(PedidoAtual.Reference);
                }
                catch { }
                Task confirmar = ConfirmarPedido(PedidoAtual, View.Reconfirmar);
                confirmar.GetAwaiter().OnCompleted(() =>
                {
                    load.Close();
                    load.Dispose();
                    confirmar.Dispose();
                });
                load.ShowDialog(View);
            }
        }

        /// <summary>
        /// On each tick, refreshes the clock and the latest log status text. While paused, the
        /// countdown drops by one; above 60 it is shown in whole minutes (125 shows 2), and from 60
        /// down it is shown in seconds, with the unit label switched once.
        /// </summary>
        private void ClockTick(object sender, EventArgs e)
        {
            View.Hora = DateTime.Now;
            View.StatusDetalhe = LogToFile.textoStatusDetalhe;

            if (View.IsPausado)
            {
                int tempoPausa = (int)(--contagemRegressiva);
                if (tempoPausa > 60)
                {
                    tempoPausa = tempoPausa / 60;
                }
                else
                {
                    if (View.TempoLabel == "min")
                        View.TempoLabel = "seg";
                }

                View.TempoPausa = tempoPausa;
            }
        }

        /// <summary>
        /// Opens a link clicked in the details text, such as the map search link, with the shell's
        /// default handler.
        /// </summary>
        private void DetalhesLinkClicked(object sender, LinkClickedEventArgs e)
        {
            using (Process process = new Process())
            {
                process.StartInfo.FileName = e.LinkText;
                process.Start();
            }
        }

        /// <summary>
        /// Reports dispatch and delivery status changes recorded locally back to iFood. A group of
        /// rows per order and status qualifies only while none of it is marked as sent (MAX(status)
        /// = 0) and its earliest row is within the last eight hours. Each successful call adds a
        /// placeholder and a uniquely named parameter, and one UPDATE then marks them all sent; two
        /// successes give "WHERE id IN (?, ?)". Orders are one second apart, and errors appear in a
        /// message box on the UI thread.
        /// </summary>
        private void EntregueTick(object sender, EventArgs e)
        {
            if (!isEntregando)
            {
                isEntregando = true;
                // Because of the async lambda this is a Task<Task>, and the outer task ends at the
                // first await. The callback therefore waits on Unwrap, so isEntregando is released
                // only after all the work is done.
                Task<Task> entregras = new Task<Task>(async () =>
                {
                    try
                    {
                        using (DataTable data = Integration.Consultar("SELECT * FROM ifoodstatus GROUP BY idifood, descricao HAVING MAX(status) = 0 AND MIN(dataCadastro) >= NOW() - INTERVAL 8 HOUR"))
                            if (data != null)
                            {
                                List<ParameterSQL> param = new List<ParameterSQL>();
                                List<string> where = new List<string>();
                                foreach (DataRow datarow in data.Rows)
                                {
                                    string idiFood = datarow["idifood"].ToString();

                                    bool ok = datarow["descricao"].Equals("ENTREGANDO");
                                    if (ok)
                                        ok = await Integrador.DispatchEvents(idiFood);

                                    if (ok)
                                    {
                                        where.Add("?");
                                        // The "A" and "B" suffixes keep parameter names distinct
                                        // when one order has both a dispatch group and a delivery
                                        // group.
                                        param.Add(new ParameterSQL(idiFood + "A", datarow["id"].ToString(), DbType.Int32));
                                    }

                                    ok = datarow["descricao"].Equals("ENTREGUE");
                                    if (ok)
                                        ok = await Integrador.DeliveryEvents(idiFood);

                                    if (ok)
                                    {
                                        where.Add("?");
                                        param.Add(new ParameterSQL(idiFood + "B", datarow["id"].ToString(), DbType.Int32));
                                    }
                                    await Task.Delay(1000);
                                }
                                if (param.Count > 0)
                                    Integration.ExecutarComando("UPDATE ifoodstatus SET status = 1 WHERE id IN (" + string.Join(", ", where) + ")", param);
                            }
                    }
                    catch (Exception ex)
                    {
                        View.Invoke(new MethodInvoker(() =>
                        {
                            MessageBox.Show(View, ex.Message);
                        }));
                    }
                });
                entregras.Unwrap().GetAwaiter().OnCompleted(() =>
                {
                    entregras.Dispose();
                    isEntregando = false;
                });
                entregras.Start();
            }
        }

        /// <summary>
        /// Ends a pause, whether the timer fired or the user reopened the store early. sender must
        /// be the pause timer; it is stopped and disposed, and the pause controls go back to one
        /// minute.
        /// </summary>
        private void FinalizarPausa_Tick(object sender, EventArgs e)
        {
            (sender as System.Windows.Forms.Timer).Enabled = false;
            System.Windows.Forms.Timer ti = sender as System.Windows.Forms.Timer;
            ti.Stop();
            ti.Dispose();
            View.IsPausado = false;
            View.TempoLabel = "min";
            View.TempoPausa = 1;
            View.TempoMinimo = 1;
        }

        /// <summary>
        /// Loads the clicked order into the details panel and sets the action buttons by status. A
        /// failed lookup or an unlinked payment method disables the buttons and offers a retry that
        /// reloads the same row. PENDENTE and INTEGRADO enable the buttons, ATUALIZANDO disables
        /// them and CANCELADO leaves them as they are. For any other status the buttons are
        /// disabled, and View.Reconfirmar is set when the order is not found in the delivery table;
        /// ConfirmarClick passes that flag to ConfirmarPedido.
        /// </summary>
        private async void GridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                bool retry;
                do
                {
                    retry = false;
                    string status = View.GridRows[e.RowIndex].Cells[1].Value.ToString();
                    try
                    {
                        // PedidoAtual is replaced even when the lookup fails, leaving it null.
                        if ((PedidoAtual = await GetPedido(View.GridRows[e.RowIndex].Cells[0].Value.ToString(), status)) == null)
                        {
                            View.BotoesEnabled = false;
                            retry = new Messages("Erro ao consultar o Pedido! Tente Novamente.", true, false).ShowDialog(View) == DialogResult.Retry;
                            continue;
                        }
                        else if (status.Equals("ATUALIZANDO"))
                        {
                            View.BotoesEnabled = false;
                        }
                        else if (status.Equals("PENDENTE") || status.Equals("INTEGRADO"))
                        {
                            if (!PedidoAtual.PagamentoValido)
                            {
                                View.BotoesEnabled = false;
                                retry = new Messages("Erro ao integrar a Forma de Pagamento no ElmeVex! Tente Novamente. ", true, false).ShowDialog(View) == DialogResult.Retry;
                                continue;
                            }
                            else View.BotoesEnabled = true;
                        }
                        else if (!status.Equals("CANCELADO"))
                        {
                            using (DataTable verificaVenda = Integration.Consultar("SELECT integracao FROM delivery WHERE integracao = ?", new List<ParameterSQL>() { new ParameterSQL("integracao", PedidoAtual.Reference, DbType.String) }))
                            {
                                View.BotoesEnabled = false;
                                if (verificaVenda == null || verificaVenda.Rows[0].ItemArray[0].ToString() != PedidoAtual.Reference)
                                    View.Reconfirmar = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        new Messages("Erro ao clicar no pedido. " + ex.Message).ShowDialog(View);
                    }
                } while (retry);
            }
        }

        /// <summary>
        /// Colours each row from its status text before it is painted: grey while updating, red
        /// when cancelled, green when confirmed or in any courier state, blue when dispatched or
        /// concluded, yellow when pending, and the default style otherwise.
        /// </summary>
        private void GridRowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataGridView gridView = sender as DataGridView;
            if (gridView != null && e.RowIndex >= 0)
            {
                DataGridViewRow row = gridView.Rows[e.RowIndex];

                string valorCelula = row.Cells[1].Value?.ToString(); // Coluna Status

                // Aplica o estilo com base na condição
                if (valorCelula == "ATUALIZANDO")
                {
                    row.DefaultCellStyle = grayStyle;
                }
                else if (valorCelula == "CANCELADO")
                {
                    row.DefaultCellStyle = redStyle;
                }
                else if (valorCelula == "CONFIRMADO" || valorCelula.Contains("ENTREGADOR"))
                {
                    row.DefaultCellStyle = greenStyle;
                }
                else if (valorCelula == "CONCLUÍDO" || valorCelula == "ENTREGANDO")
                {
                    row.DefaultCellStyle = blueStyle;
                }
                else if (valorCelula == "PENDENTE")
                {
                    row.DefaultCellStyle = yellowStyle;
                }
                else
                {
                    row.DefaultCellStyle = View.DefaultCellStyle; // Estilo padrão
                }
            }
        }

        /// <summary>
        /// Returns to the orders view. When neither credentials nor a password is stored, a welcome
        /// message sends the user to settings instead. Otherwise any open settings panel is removed
        /// from the content area and disposed before the orders are shown.
        /// </summary>
        private void HomeClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Credentials) && string.IsNullOrEmpty(Senha))
            {
                new Messages("Bem vindo ao Gerenciador iFood ElmeVex! Insira as crendencias do iFood para começar a usar!").ShowDialog(View);
                SettingsClick(sender, e);
            }
            else
            {
                if (View.ConteudoControls.ContainsKey("Configuracoes"))
                {
                    Control control = View.ConteudoControls[View.ConteudoControls.IndexOfKey("Configuracoes")];
                    View.ConteudoControls.Remove(control);
                    control.Dispose();
                }
                if (!View.IsPedidoVisible)
                {
                    View.IsPedidoVisible = true;
                    View.MenuSelecionado = View.MenuHome;
                }
            }
        }

        /// <summary>
        /// Start-up. Takes this terminal's id from the second ";"-separated field of a local
        /// version file, so "x;3" gives "3", then loads that terminal's credentials and flags. When
        /// both credentials are set, it requests a token; the callback starts the retrying token
        /// search if no token came back, then runs a first poll. Without credentials the user is
        /// sent to settings. A notice about this version is always shown before the window appears.
        /// </summary>
        private void Load(object sender, EventArgs e)
        {
            try
            {
                Terminal = File.ReadAllText(@"C:\ElmeVex\versao.txt").Replace("\r", "").Replace("\n", "").Split(';')[1];
                using (DataTable dados = Integration.Consultar("SELECT pos_ifood, pos_senha, automatico, notificacoes FROM pos_ifood WHERE terminal = @terminal", new List<ParameterSQL>() { new ParameterSQL("terminal", Terminal, DbType.String) }))
                    if (dados != null && dados.Rows.Count > 0)
                    {
                        Credentials = dados.Rows[0].ItemArray[0].ToString();
                        Senha = dados.Rows[0].ItemArray[1].ToString();
                        // Convert.ToBoolean accepts numeric or boolean column values, so 1 becomes
                        // true.
                        FlagAutomatica = Convert.ToBoolean(dados.Rows[0].ItemArray[2]);
                        FlagNot = Convert.ToBoolean(dados.Rows[0].ItemArray[3]);
                    }
                    else
                    {
                        Credentials = "";
                        Senha = "";
                        FlagAutomatica = true;
                        FlagNot = true;
                    }

                if (!string.IsNullOrWhiteSpace(Credentials) && !string.IsNullOrWhiteSpace(Senha))
                {
                    Task token = Integrador.GetToken(Credentials, Senha);
                    token.GetAwaiter().OnCompleted(() =>
                    {
                        if (string.IsNullOrWhiteSpace(Integrador.GetTK))
                        {
                            TokenTick(sender, e);
                        }
                        PedidosTick(sender, e);
                        token.Dispose();
                    }
                    );
                }
                else
                {
                    new Messages("Bem vindo ao Gerenciador iFood ElmeVex! Insira as crendencias do iFood para começar a usar!").ShowDialog(View);
                    SettingsClick(sender, e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(View, ex.Message);
            }
            new Messages("Esta versão do Gerenciador iFood ElmeVex está desatualizada e será encerrado o uso em 31/01/2022!\n\n Contate o Suporte para realizar a atualização.").ShowDialog(View);
            View.Show();
        }

        /// <summary>
        /// Restores the window to its last state that was not minimised and brings it to the front.
        /// </summary>
        private void NotificationClick(object sender, EventArgs e)
        {
            View.WindowState = lastWindowState;
            View.Activate();
        }

        /// <summary>
        /// Toggles the store pause. Pausing converts the chosen minutes to seconds for the
        /// countdown and starts a one-shot timer for the same span, so 15 minutes gives 900 seconds
        /// and an interval of 900000 ms. Reopening early runs FinalizarPausa_Tick on that timer.
        /// The sending button is then recoloured and relabelled for the resulting state, so sender
        /// must be a Button.
        /// </summary>
        private void PausarClick(object sender, EventArgs e)
        {
            if (View.IsPausado)
            {
                if (new Messages("Deseja abrir novamente a loja?", true, true, true).ShowDialog(View) == DialogResult.Yes)
                    FinalizarPausa_Tick(finalizarPausa, e);
            }
            else
            {
                if (new Messages($"Deseja realmente pausar a loja por {View.TempoPausa} minuto(s) ?", true, true, true).ShowDialog(View) == DialogResult.Yes)
                {
                    View.TempoMinimo = 0;
                    contagemRegressiva = (60 * View.TempoPausa);
                    // The view's component container owns the timer, so it is disposed with the
                    // form even if the pause never ends.
                    finalizarPausa = new System.Windows.Forms.Timer(View.Components)
                    {
                        Interval = (int)(contagemRegressiva * 1000),
                        Enabled = true
                    };
                    contagemRegressiva = Math.Floor(contagemRegressiva);
                    finalizarPausa.Tick += FinalizarPausa_Tick;
                    finalizarPausa.Start();
                    View.IsPausado = true;
                    new Messages("Loja pausada com sucesso.").ShowDialog(View);
                }
            }
            Button p = sender as Button;
            if (View.IsPausado)
            {
                p.BackColor = Color.Red;
                p.Text = "ABERTURA\r\nEM";
            }
            else
            {
                p.BackColor = Color.Green;
                p.Text = "PAUSAR\r\nLOJA POR:";
            }
        }

        /// <summary>
        /// Polling entry point, skipped while the store is paused or credentials are missing.
        /// Overlapping cycles are not blocked here; only the confirm and import stages inside
        /// VerificaPedidos guard themselves.
        /// </summary>
        private void PedidosTick(object sender, EventArgs e)
        {
            if (!View.IsPausado && !string.IsNullOrEmpty(Credentials) && !string.IsNullOrEmpty(Senha) && Integrador != null)
            {
                Task getPedidos = VerificaPedidos();
                getPedidos.GetAwaiter().OnCompleted(() =>
                {
                    getPedidos.Dispose();
                });
            }
        }

        /// <summary>
        /// Asks for a cancellation reason and sends it for PedidoAtual, which must already have
        /// been set by a grid click. On success the row shows ATUALIZANDO until polling reports the
        /// cancellation. A failed request offers a retry, which reopens the reason dialog.
        /// </summary>
        private async void RejeitarClick(object sender, EventArgs e)
        {
            bool retry;
            do
            {
                retry = false;
                using (Rejeitar cancelar = new Rejeitar())
                {
                    if (cancelar.ShowDialog(View) == DialogResult.OK)
                    {
                        if (await Integrador.CancelEvents(PedidoAtual.Reference, cancelar.Motivo.Json))
                        {
                            DataGridViewRow pedido = View.GridRows.Cast<DataGridViewRow>().FirstOrDefault(row => PedidoAtual.Reference.Equals(row.Cells[0].Value));
                            if (pedido != null) pedido.Cells[1].Value = "ATUALIZANDO";

                            new Messages("Solicitação de cancelamento enviada com Sucesso, em alguns minutos o iFood vai cancelar o Pedido!").ShowDialog(View);
                        }
                        else if (new Messages("Erro ao cancelar a Venda no iFood, Deseja tentar novamente?", true, false).ShowDialog(View) == DialogResult.Retry)
                            retry = true;
                    }
                }
            } while (retry);
        }

        /// <summary>
        /// Records the state unless the window is being minimised, so NotificationClick restores it
        /// as normal or maximised, never minimised.
        /// </summary>
        private void Resize(object sender, EventArgs e)
        {
            if (View.WindowState != FormWindowState.Minimized)
            {
                lastWindowState = View.WindowState;
            }
        }

        private void SairClick(object sender, EventArgs e)
        {
            View.Close();
        }

        /// <summary>
        /// Opens the settings panel only once; clicking again while it is open does nothing.
        /// ResetConfigs goes back through HomeClick, and the panel is given the ability to toggle
        /// the token timer.
        /// </summary>
        private void SettingsClick(object sender, EventArgs e)
        {
            if (!View.ConteudoControls.ContainsKey("Configuracoes"))
            {
                Configuracoes configuracoes = new Configuracoes(View.PlaySound)
                {
                    Dock = DockStyle.Fill,
                    ResetConfigs = () => HomeClick(sender, e),
                    ToggleTimerToken = View.ToggleTimerToken
                };
                View.IsPedidoVisible = false;
                View.MenuSelecionado = View.MenuSettings;
                View.ConteudoControls.Add(configuracoes);
            }
        }

        /// <summary>
        /// The label is red for OFFLINE and light green for any other text.
        /// </summary>
        private void StatusLojaTextChanged(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label.Text == "OFFLINE")
                label.ForeColor = Color.Red;
            else
                label.ForeColor = Color.LightGreen;
        }

        /// <summary>
        /// Shows ONLINE only when the client reports no connection failure and holds a token.
        /// Otherwise the logged reason is chosen in this order: failed connectivity probe, then API
        /// error flag, then missing token.
        /// </summary>
        private void StatusTick(object sender, EventArgs e)
        {
            if (!IFOODIntegratorClass.SemConexao && Integrador != null && !string.IsNullOrWhiteSpace(Integrador.GetTK))
            {
                View.StatusLoja = "ONLINE";
                LogToFile.SalvarLog("Tudo certo, agora sua loja está online! 😁 Aproveite!");
            }
            else
            {
                if (!isOnline)
                    LogToFile.SalvarLog("Sem conexão com a API do iFood! Vamos conectar novamente, ou se preferir verifique sua conexão de internet. 😢");
                else if (IFOODIntegratorClass.SemConexao)
                    LogToFile.SalvarLog("API do iFood retornou Erro! Vamos conectar novamente, ou se preferir verifique sua conexão de internet. 😢");
                else
                    LogToFile.SalvarLog("Sem Token de Conexão! Vamos conectar novamente, ou se preferir verifique sua conexão de internet. 😢");

                View.StatusLoja = "OFFLINE";
            }
        }
        /// <summary>
        /// Runs a background loop that requests a token every five seconds until one is returned.
        /// The periodic token timer is off during the loop and is switched back on when it ends.
        /// Credentials and Senha are read again on each attempt, and Thread.Sleep blocks the worker
        /// thread between attempts. As in EntregueTick, Unwrap makes the callback wait for the
        /// whole loop rather than just its first await.
        /// </summary>
        private void TokenTick(object sender, EventArgs e)
        {
            if (!View.IsSearchingToken)
            {
                View.ToggleTimerToken(false);
                View.IsSearchingToken = true;
                Task<Task> tkn = new Task<Task>(async () =>
                    {
                        do
                        {
                            await Integrador.GetToken(Credentials, Senha);
                            Thread.Sleep(TimeSpan.FromSeconds(5));
                        }
                        while (string.IsNullOrWhiteSpace(Integrador.GetTK));
                    });
                tkn.Unwrap().GetAwaiter().OnCompleted(() =>
                {
                    tkn.Dispose();
                    View.ToggleTimerToken(true);
                });
                tkn.Start();
            }
        }
        #endregion EventsActions
    }
}
