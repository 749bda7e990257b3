/*
 * A WinForms user control lists delivery orders in a grid and, for a clicked order, shows its
 * details, items and a QR code, then writes an accepted order into the local tables sequencias,
 * clientes, enderecos, idelivery, dpagamentos and Delivery. Row clicks and the confirm button do
 * their work on new threads and send UI changes back with Invoke or BeginInvoke, while the shared
 * lock object serializes rendering, click handling and confirmation. VerificaIDandOPCProduto maps
 * each order item to a local product code and observation text; both the display and
 * ConfirmarPedido depend on it, and one unmapped item makes an order non-importable. pedidoAtual
 * carries the selected order from the click worker into the confirm path, and Form1.FlagAutomatica
 * switches error reporting between modal retry dialogs and tray balloon notifications.
 */
#pragma warning disable CS0168
using System;
using System.Collections.Generic;
using System.Threading;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using IFOODIntegrator;
using System.Data.Odbc;
using MySqlConnector;
using ZXing;
using System.Drawing;
using System.Drawing.Imaging;

namespace IFOODIntegration {
    public partial class Pedidos : UserControl {

        /// <summary>
        /// The order most recently loaded by a grid click; VerificarFormaPagamento, ConfirmarPedido
        /// and BtnConfirmar all read it, so it must be set before a confirmation starts.
        /// </summary>
        public PedidoModel pedidoAtual;
        /// <summary>
        /// Callback passed to the constructor; BtnConfirmar invokes it after every ConfirmarPedido
        /// call, and ConfirmarPedido invokes it itself after a successful insert in automatic mode.
        /// </summary>
        private Action actionReloadIfood;
        private bool reconfirmar = false;
        /// <summary>
        /// Pending acknowledgment events keyed by order Reference; BtnConfirmar moves the entry for
        /// the current order into pedidoAtual.AcknowledgmentEvents and deletes it, so each entry is
        /// attached at most once.
        /// </summary>
        public Dictionary<string, string> allAcknowledgmentEvents = new Dictionary<string, string>();
        /// <summary>
        /// Lock shared by ValidarInformacaoJSON, the click worker, ConfirmarPedido and the confirm
        /// worker, so only one of them works on pedidoAtual and the buttons at a time. A C# lock is
        /// reentrant on the same thread, which lets the confirm worker call ConfirmarPedido, and a
        /// retry call it again, while already holding it.
        /// </summary>
        private object obj = new object();
        /// <summary>
        /// Tray icon used by GerarMensagemErro to show a balloon instead of a dialog when
        /// Form1.FlagAutomatica is set.
        /// </summary>
        private NotifyIcon notify;
        /// <summary>
        /// Builds the designer controls first, then forces the grid into read-only, single,
        /// full-row selection so that SelectedCells[0] and SelectedCells[1] in the click worker are
        /// the PEDIDO and STATUS cells of one row.
        /// </summary>
        public Pedidos(Action Action, NotifyIcon notifyIcon) {

            InitializeComponent();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToOrderColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            this.actionReloadIfood = Action;
            this.notify = notifyIcon;

            // One loading dialog is created here and captured by the EnabledChanged lambda, so
            // every disable and re-enable of the grid shows and closes this same window.
            OldLoading load = new OldLoading();

            dataGridView1.EnabledChanged += (object sender, EventArgs EventArgs) => DataGridEnabledChanged(sender, EventArgs, load);
        }
        /// <summary>
        /// Renders text as a QR code bitmap of the requested pixel size with a zero margin;
        /// ValidarInformacaoJSON calls it with 150×150 and the order's Localizer.Id. Exceptions
        /// from ZXing reach the caller, which catches them and leaves the picture box hidden.
        /// </summary>
        public Bitmap GerarQRCode(int width, int height, string text) {
            try {

                BarcodeWriter _BarcodeWriter = new BarcodeWriter();
                ZXing.Common.EncodingOptions encodingOptions = new ZXing.Common.EncodingOptions { Width = width, Height = height, Margin = 0 };
                _BarcodeWriter.Options = encodingOptions;
                _BarcodeWriter.Format = BarcodeFormat.QR_CODE;

                return new Bitmap(_BarcodeWriter.Write(text));

            }
            catch { throw; }
        }
        /// <summary>
        /// Result of item mapping: Id is the local product code stored in idelivery and Obs the
        /// observation line built from the item's notes and sub-items. It is returned as a
        /// nullable, and null means the item has no local match.
        /// </summary>
        private struct PedidoTMP {
            public string Id { get; set; }
            public string Obs { get; set; }
            public PedidoTMP(string id, string obs = "") {
                this.Id = id;
                this.Obs = obs;
            }
        }
        /// <summary>
        /// Resolves one order item to a local product by the shape of its ExternalCode, tested in a
        /// fixed order: containing "G" (product is the sub-item with a "P" code), containing "P"
        /// (the item itself), containing "T" (looked up by a gifood/iifood pair), or an empty code
        /// with a single "P" sub-item. The first character of each code is dropped with
        /// Substring(1) before querying, e.g. "P123" queries codigo "123". Because of that order, a
        /// code holding both G and P takes the G branch. Any exception yields null.
        /// </summary>
        private PedidoTMP? VerificaIDandOPCProduto(ItemModel itens) {

            try {

                //Complemento Glovo
                if (itens.ExternalCode?.Contains("G") == true) {
                    // A G item without sub-items cannot name its product, so it is unmatched.
                    if (itens.SubItems.Count > 0) {

                        string opcstr = "";

                        // Find returns null when no sub-item code contains "P"; reading
                        // ExternalCode then throws, and the catch turns that into a null result.
                        SubItemModel subItemPcode = itens.SubItems.Find(x => x.ExternalCode.Contains("P"));
                        string pcode = subItemPcode.ExternalCode;

                        DataTable data = Integration.ConsultaSegura(new List<Integration.ParameterSQL> {
                            new Integration.ParameterSQL("codigo", pcode.Substring(1), DbType.String),
                        }, "SELECT 1 FROM produtos WHERE codigo = ?");

                        // The product counts as known only when the first row's first column reads
                        // "1"; a null table means no match.
                        if (data != null && data.Rows[0].ItemArray[0].ToString().Equals("1")) {
                            // Every sub-item other than the product one goes into the observation
                            // text.
                            List<SubItemModel> complementsList = itens.SubItems.FindAll(x => !x.ExternalCode.Equals(pcode));

                            // Notes come first and are separated from the sub-items by " \", the
                            // same separator that follows every later entry.
                            if (!itens.Observations.Equals("")) opcstr = itens.Observations + " \\";

                            complementsList.ForEach(s => opcstr += s.Quantity + " " + s.Name + " \\");
                            // With Observations "sem cebola" and one sub-item 2 × "Bacon", opcstr
                            // becomes "sem cebola \2 Bacon \"; Trim removes nothing because the
                            // text ends in a backslash, and TrimEnd strips that backslash, giving
                            // "sem cebola \2 Bacon " with its trailing space kept.
                            return new PedidoTMP(pcode.Substring(1), opcstr.Trim().TrimEnd('\\'));
                        }
                        return null;
                    }
                    return null;
                }

                //Produto
                if (itens.ExternalCode?.Contains("P") == true) {
                    DataTable data = Integration.ConsultaSegura(new List<Integration.ParameterSQL>() {
                        new Integration.ParameterSQL("codigo", itens.ExternalCode.Substring(1), DbType.String)
                    }, "Select 1 from produtos where codigo = ?");

                    if (data != null && data.Rows[0].ItemArray[0].ToString().Equals("1")) {

                        string opcstr = "";

                        if (!itens.Observations.Equals("")) opcstr = itens.Observations + " \\";

                        itens.SubItems.ForEach(s => opcstr += s.Quantity + " " + s.Name + " \\");
                        return new PedidoTMP(itens.ExternalCode.Substring(1), opcstr.Trim().TrimEnd('\\'));
                    }
                    return null;
                }

                // T item: the item's code and the code of its "P" sub-item together select a
                // product row by gifood and iifood, and that row's codigo becomes the Id.
                if (itens.ExternalCode?.Contains("T") == true) {
                    SubItemModel item = itens.SubItems.Find(x => x.ExternalCode.Contains("P"));

                    // Without a "P" sub-item the pair cannot be formed, so the item is unmatched.
                    if (item == null) {
                        return null;
                    }

                    DataTable Data = Integration.ConsultaSegura(new List<Integration.ParameterSQL>() {
                        new Integration.ParameterSQL("gifood", itens.ExternalCode.Substring(1), DbType.String),
                        new Integration.ParameterSQL("iifood", item.ExternalCode.Substring(1), DbType.String)
                    }
                    , "Select codigo,gifood,iifood from produtos where gifood = ? AND iifood = ?");

                    // This branch accepts any non-null table, with no check for a "1" value, and
                    // takes the Id from the codigo of the first row returned.
                    if (Data != null) {

                        string opcstr = "";

                        // The sub-item used for the lookup is left out of the observation text;
                        // Equals against the instance returned by Find decides which one that is.
                        List<SubItemModel> subItemsFiltered = itens.SubItems.FindAll(x => !x.Equals(item));

                        if (!itens.Observations.Equals("")) opcstr = itens.Observations + " \\";

                        subItemsFiltered.ForEach(s =>  opcstr += s.Quantity + " " + s.Name + " \\");

                        return new PedidoTMP(Data.Rows[0].ItemArray[0].ToString(), opcstr.Trim().TrimEnd('\\'));
                    }
                    return null;
                }

                //Para casos de proudtos que estao no comboitem
                if (string.IsNullOrEmpty(itens.ExternalCode) && itens.SubItems.Count == 1 && itens.SubItems[0].ExternalCode?.Contains("P") == true) {
                    DataTable data = Integration.ConsultaSegura(new List<Integration.ParameterSQL>() {
                        new Integration.ParameterSQL("codigo", itens.SubItems[0].ExternalCode.Substring(1), DbType.String)
                    }, "SELECT 1 FROM produtos WHERE codigo = ?");

                    if (data != null && data.Rows[0].ItemArray[0].ToString().Equals("1")) {
                        string opcstr = "";

                        SubItemModel subitem = itens.SubItems[0];

                        if (!itens.Observations.Equals("")) opcstr = itens.Observations + " \\";

                        opcstr += subitem.Quantity + " " + subitem.Name + " \\";
                        return new PedidoTMP(subitem.ExternalCode.Substring(1), opcstr.Trim().TrimEnd('\\'));
                    }
                    return null;

                }
                // Items whose code contains none of G, P or T, and which do not fit the
                // single-sub-item case, are unmatched.
                return null;
            } catch (Exception e) { return null; }
        }
        /// <summary>
        /// Queues enabling or disabling of both action buttons on the UI thread; BeginInvoke
        /// returns at once, so worker threads do not block. Callers that want only one button
        /// enabled call this with false and then queue that button on its own, relying on
        /// BeginInvoke running queued actions in order.
        /// </summary>
        private void HabilitaButton(bool opt) {
            this.BeginInvoke(new Action(() => this.button1.Enabled = opt));
            this.BeginInvoke(new Action(() => this.button2.Enabled = opt));
        }
        /// <summary>
        /// Displays an order: clears the panel, draws a QR code for the localizer, writes header
        /// lines into the rich text box, lists each item as a tree node (red when unmapped), and
        /// then decides from the status string whether the buttons may be used. It returns the same
        /// order on success and null if anything throws, and in both cases re-enables the grid,
        /// which closes the loading dialog.
        /// </summary>
        public PedidoModel ValidarInformacaoJSON(PedidoModel pedido, string status) {

            try {
                // Holding the shared lock keeps this rendering from interleaving with a click
                // worker or a confirmation that touches the same controls.
                lock (this.obj) {

                    // Both buttons stay disabled while rendering; only a fully mapped order with
                    // status PENDENTE or INTEGRADO in manual mode turns them back on.
                    HabilitaButton(false);

                    bool erro = false;

                    // Invoke waits until the UI thread has cleared the previous order, so the next
                    // block starts from an empty tree, text box and address label.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        treeView1.Nodes.Clear();
                        labelPedido.Text = "";
                        labelEndereco.Text = "";
                    }));
                    this.Invoke(new MethodInvoker(() =>
                    {

                        this.pictureBox1.Visible = false;

                        //QR CODE
                        try
                        {
                            int width = 150;
                            int height = 150;

                            // The QR image encodes Localizer.Id; if generating or saving it fails,
                            // the empty catch leaves the picture hidden and rendering continues.
                            this.pictureBox1.Image = GerarQRCode(width, height, pedido.Localizer.Id);

                            this.pictureBox1.Visible = true;
                            // CreateDirectory does nothing when the folder already exists, so each
                            // order writes or replaces C:\elmevex\qrcode\<localizer>.jpg.
                            Directory.CreateDirectory("C:\\elmevex\\qrcode");
                            this.pictureBox1.Image.Save("C:\\elmevex\\qrcode\\" + pedido.Localizer.Id + ".jpg", ImageFormat.Jpeg);

                        }
                        catch (Exception e) { }

                        // Each caption/value pair sets SelectionFont before AppendText so the
                        // appended run takes that font: bold for the caption, regular for the
                        // value.
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Bold);
                        labelPedido.AppendText("Pedido: ");
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Regular);

                        // Windows zone id for Brasília time. The UTC delivery and preparation
                        // times are converted with it and then shifted back one hour for display,
                        // and ConfirmarPedido stores them with the same conversion and shift, so
                        // screen and database agree. If the id is not installed the call throws
                        // and the method ends in its catch with null.
                        TimeZoneInfo horarioBrasilia = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");

                        labelPedido.AppendText(pedido.Reference);
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Bold);
                        labelPedido.AppendText(" #" + pedido.ShortReference);
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Regular);
                        labelPedido.AppendText(" - " + TimeZoneInfo.ConvertTimeFromUtc(pedido.DeliveryDateTime, horarioBrasilia).AddHours(-1).ToShortDateString() + " " + TimeZoneInfo.ConvertTimeFromUtc(pedido.DeliveryDateTime, horarioBrasilia).AddHours(-1).ToShortTimeString() + Environment.NewLine);
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Bold);
                        labelPedido.AppendText("Entrega: ");
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Regular);
                        // PICKUP shows "VAI BUSCAR", any other mode "ENTREGAR"; {0:N} uses the
                        // current culture's grouping and two decimals, e.g. 1234.5 becomes
                        // "1,234.50" or "1.234,50".
                        labelPedido.AppendText("R$ " + string.Format("{0:N}", pedido.DeliveryFee) + " - " + (pedido.DeliveryMethod.Mode.Equals("PICKUP") ? "VAI BUSCAR" : "ENTREGAR") + " - " + pedido.Localizer.Id + Environment.NewLine);
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Bold);
                        labelPedido.AppendText("Preço: ");
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Regular);
                        labelPedido.AppendText("R$ " + string.Format("{0:N}", pedido.TotalPrice) + Environment.NewLine);
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Bold);
                        labelPedido.AppendText("Forma de Pgto: ");
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Regular);
                        // The first payment is always read and a second one is appended after " /
                        // "; payments beyond the second are not shown.
                        labelPedido.AppendText(pedido.Payments[0].Name + (pedido.Payments.Count <= 1 ? "" : " / " + pedido.Payments[1].Name) + Environment.NewLine);
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Bold);
                        labelPedido.AppendText("Nome: ");
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Regular);
                        labelPedido.AppendText(pedido.Customer.Name + " (" + pedido.Customer.Id + ")" + Environment.NewLine);
                        // The CPF line is skipped when the tax id is the empty string.
                        if (!pedido.Customer.TaxPayerIdentificationNumber.Equals("")) {
                            labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Bold);
                            labelPedido.AppendText("CPF: ");
                            labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Regular);
                            labelPedido.AppendText(pedido.Customer.TaxPayerIdentificationNumber + Environment.NewLine);
                        }
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Bold);
                        labelPedido.AppendText("Telefone: ");
                        labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Regular);
                        labelPedido.AppendText(pedido.Customer.Phone + Environment.NewLine);
                        // Differing delivery and preparation-start times mark a scheduled order,
                        // so both times are shown; ConfirmarPedido sets deliveryagendado from the
                        // same comparison.
                        if (pedido.DeliveryDateTime != pedido.PreparationStartDateTime) {
                            labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Bold);
                            labelPedido.AppendText("Hora da entrega do pedido: ");
                            labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Regular);
                            labelPedido.AppendText(pedido.Reference + " - " + TimeZoneInfo.ConvertTimeFromUtc(pedido.DeliveryDateTime, horarioBrasilia).AddHours(-1).ToShortDateString() + " " + TimeZoneInfo.ConvertTimeFromUtc(pedido.DeliveryDateTime, horarioBrasilia).AddHours(-1).ToShortTimeString() + Environment.NewLine);
                            labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Bold);
                            labelPedido.AppendText("Inicio do preparo: ");
                            labelPedido.SelectionFont = new Font(labelPedido.Font, FontStyle.Regular);
                            labelPedido.AppendText(pedido.Reference + " - " + TimeZoneInfo.ConvertTimeFromUtc(pedido.PreparationStartDateTime, horarioBrasilia).AddHours(-1).ToShortDateString() + " " + TimeZoneInfo.ConvertTimeFromUtc(pedido.PreparationStartDateTime, horarioBrasilia).AddHours(-1).ToShortTimeString() + Environment.NewLine);
                        }

                        // Appends to the label cleared at the start, so it holds just this order's
                        // address as "street,number neighborhood city/state".
                        labelEndereco.Text += pedido.DeliveryAddress.StreetName + "," + pedido.DeliveryAddress.StreetNumber + " " + pedido.DeliveryAddress.Neighborhood + " " + pedido.DeliveryAddress.City + "/" + pedido.DeliveryAddress.State;

                        // i is the index of the top-level node added for the current item, so its
                        // child nodes attach under it; it must advance once per item, and the tree
                        // must start empty, which the earlier Clear ensures.
                        int i = 0;
                        foreach (ItemModel itens in pedido.Items) {
                            string nameproduto = "";
                            // Items with a sub-item list, even an empty one, get a 43-column name
                            // followed by sub-item nodes; items whose list is null get a 60-column
                            // name and no sub-item nodes.
                            if (itens.SubItems != null) {
                                nameproduto = itens.Name ?? "";
                                // Names of up to 43 characters are right-padded with spaces to 43
                                // so the quantity column lines up in the monospaced Courier New
                                // tree; longer names are cut to their first 42 characters.
                                if (nameproduto.Length <= 43)
                                    nameproduto = nameproduto.PadRight(43, ' ');
                                else
                                    nameproduto = nameproduto.Substring(0, 42);
                                // Line total is Quantity × TotalPrice, e.g. 2 × 15.50 = 31.00,
                                // shown as "2x R$15.50 = 31.00".
                                decimal Tvalue = itens.Quantity * itens.TotalPrice;
                                var id = this.VerificaIDandOPCProduto(itens);
                                // One unmapped item makes the whole order non-importable: erro is
                                // set, and the node and its children are drawn red.
                                if (!id.HasValue) {
                                    erro = true;
                                    TreeNode node03 = new TreeNode(nameproduto + "" + itens.Quantity + "x R$" + string.Format("{0:N}", itens.TotalPrice) + " = " + string.Format("{0:N}", Tvalue)) { ForeColor = Color.Red };
                                    this.treeView1.Nodes.Add(node03);
                                    if (!itens.Observations.Equals(""))
                                        // Adiciona aos subnós
                                        this.treeView1.Nodes[i].Nodes.Add(itens.Observations);
                                    foreach (SubItemModel subitens in itens.SubItems) {
                                        int qtd = subitens.Quantity;
                                        TreeNode node04 = new TreeNode(qtd.ToString() + "x " + subitens.Name) { ForeColor = Color.Red };
                                        this.treeView1.Nodes[i].Nodes.Add(node04);
                                    }
                                } else {
                                    this.treeView1.Nodes.Add(nameproduto + "" + itens.Quantity + "x R$" + string.Format("{0:N}", itens.TotalPrice) + " = " + string.Format("{0:N}", Tvalue));
                                    if (!itens.Observations.Equals(""))
                                        // Adiciona aos subnós
                                        this.treeView1.Nodes[i].Nodes.Add(itens.Observations);
                                    foreach (SubItemModel subitens in itens.SubItems) {
                                        int qtd = subitens.Quantity;
                                        this.treeView1.Nodes[i].Nodes.Add(qtd.ToString() + "x " + subitens.Name + "");
                                    }
                                }
                            } else {
                                nameproduto = itens.Name ?? "";
                                // Names longer than 60 characters are kept whole in this branch,
                                // so such lines run past the column.
                                if (nameproduto.Length <= 60)
                                    nameproduto = nameproduto.PadRight(60, ' ');
                                decimal Tvalue = itens.Quantity * itens.TotalPrice;
                                var id = this.VerificaIDandOPCProduto(itens);
                                if (!id.HasValue) {
                                    erro = true;
                                    TreeNode node03 = new TreeNode(nameproduto + "" + itens.Quantity + "x " + string.Format("{0:N}", itens.TotalPrice) + " = " + string.Format("{0:N}", Tvalue)) { ForeColor = Color.Red };
                                    this.treeView1.Nodes.Add(node03);
                                    if (!itens.Observations.Equals(""))
                                        // Adiciona aos subnós
                                        this.treeView1.Nodes[i].Nodes.Add(itens.Observations);
                                } else {
                                    this.treeView1.Nodes.Add(nameproduto + "" + itens.Quantity + "x " + string.Format("{0:N}", itens.TotalPrice) + " = " + string.Format("{0:N}", Tvalue));
                                    if (!itens.Observations.Equals(""))
                                        // Adiciona aos subnós
                                        this.treeView1.Nodes[i].Nodes.Add(itens.Observations);
                                }
                            }
                            i++;
                        }

                        // With every item mapped, manual mode enables both buttons only for
                        // PENDENTE or INTEGRADO; automatic mode leaves them as they were set at
                        // the start of this method.
                        if (!erro) {
                            if (!Form1.FlagAutomatica) {
                                if (status.Equals("PENDENTE") || status.Equals("INTEGRADO")) {
                                    HabilitaButton(true);
                                } else {
                                    HabilitaButton(false);
                                }
                            }
                        } else {
                            // The warning about red items appears only for orders still awaiting a
                            // decision and only in manual mode, so automatic runs do not stop on a
                            // modal dialog here.
                            if (status.Equals("PENDENTE") || status.Equals("INTEGRADO")) {
                                if (!Form1.FlagAutomatica) {
                                    new OldMessages("Itens em vermelho indicam que o produto não esta associado. Vá ao painel administrativo do IFood e coloque o código do produto no código PDV. Este pedido não pode ser importado agora, receba através do software do IFood.", false, false, false).ShowDialog();
                                }
                            }
                        }
                        // Re-enabling the grid fires DataGridEnabledChanged, which closes the
                        // loading dialog opened when the row was clicked; ClearSelection removes
                        // the row highlight.
                        this.dataGridView1.Enabled = true;
                        this.dataGridView1.ClearSelection();
                    }));
                    return pedido;
                }
            } catch (Exception e) {
                // On any failure the grid is still re-enabled so another order can be picked, and
                // the null result tells the caller that nothing was displayed.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.dataGridView1.ClearSelection();
                    this.dataGridView1.Enabled = true;
                }));
                return null;
            }
        }

        public PedidoModel TrazerInformaçõesIFOOD(string id, string status) { return null; }
        /// <summary>
        /// Checks that the first payment's code has a row in ifoodpgto joined to condpgto; a null
        /// table counts as no mapping. On failure, or on an exception, it leaves only the reject
        /// button usable and returns false. Only Payments[0] is tested here; ConfirmarPedido later
        /// resolves every payment.
        /// </summary>
        private bool VerificarFormaPagamento() {
            try {
                DataTable metodosdepagamentos = Integration.ConsultaSegura(new List<Integration.ParameterSQL>()
                {
                    new Integration.ParameterSQL("idifood", pedidoAtual.Payments[0].Code, DbType.String),
                }
                , " Select condpgto.Descricao,ifoodpgto.tipo " +
                  "From ifoodpgto INNER JOIN condpgto on  condpgto.idCond = idpgto  and ifoodpgto.idifood = ? ");
                if (metodosdepagamentos != null) {
                    return true;
                } else {
                    HabilitaButton(false);
                    this.BeginInvoke(new Action(() => this.button2.Enabled = true));
                    return false;
                }
            } catch (Exception e) {
                HabilitaButton(false);
                this.BeginInvoke(new Action(() => this.button2.Enabled = true));
                return false;
            }
        }
        /// <summary>
        /// Row click handler: disables the grid, which opens the loading dialog, then loads and
        /// checks the selected order on a new thread. The worker takes the shared lock, reads the
        /// order id and status from the first two selected cells, and sets the buttons according to
        /// the status.
        /// </summary>
        private void DataGridView1_CellClick(object sender, DataGridViewCellEventArgs e) {
            try {

                this.dataGridView1.Enabled = false;

                Thread thread = new Thread(() =>
                {
                    try {
                        lock (this.obj) {

                            // Resets the confirm caption so a "Reconfirmar Pedido" label left from
                            // a previous order does not carry over.
                            this.BeginInvoke(new Action(() => this.button1.Text = "Confirmar Pedido"));

                            // The lookup result becomes pedidoAtual; on null, Retry runs this
                            // whole handler again with a fresh worker, and any other answer just
                            // re-enables the grid.
                            if ((this.pedidoAtual = this.TrazerInformaçõesIFOOD(this.dataGridView1.SelectedCells[0].Value.ToString(), this.dataGridView1.SelectedCells[1].Value.ToString())) == null) {
                                if (new OldMessages("Erro ao consultar o Pedido! Tente Novamente.", true, false, false).ShowDialog() == DialogResult.Retry) {
                                    this.DataGridView1_CellClick(sender, e);
                                } else {
                                    this.BeginInvoke(new Action(() => this.dataGridView1.Enabled = true));
                                }
                                return;
                            }

                            int index = 0;
                            try {
                                // e.RowIndex is -1 for a header click; the clamp below turns any
                                // negative index into row 0.
                                index = e.RowIndex;
                            } catch (Exception) {
                                index = 0;
                            }

                            #region Verificar se a venda já foi integrada anteriormente
                            if (index <= 0)
                                index = 0;

                            // For a CONFIRMADO row the Delivery table is searched by the order
                            // Reference; when no stored row carries it, only the confirm button is
                            // made usable, relabeled "Reconfirmar Pedido", so the local insert can
                            // be run again.
                            if (this.dataGridView1.Rows[index].Cells[1].Value.ToString().Equals("CONFIRMADO")) {
                                List<Integration.ParameterSQL> parameterSQL = new List<Integration.ParameterSQL> {
                                    new Integration.ParameterSQL("integracao", pedidoAtual.Reference,  DbType.String),
                                };

                                using (DataTable Data = Integration.ConsultaSegura(parameterSQL, "SELECT integracao FROM delivery WHERE integracao = ?")) {
                                    if (Data == null || Data.Rows[0].ItemArray[0].ToString() != pedidoAtual.Reference) {
                                        // Both buttons are queued off first and button1 is queued
                                        // on after, and BeginInvoke keeps that order, so the
                                        // confirm button ends up as the only one enabled.
                                        HabilitaButton(false);
                                        this.BeginInvoke(new Action(() => this.button1.Enabled = true));
                                        this.BeginInvoke(new Action(() => this.button1.Text = "Reconfirmar Pedido"));
                                    }
                                }
                            }

                            else if (this.dataGridView1.Rows[index].Cells[1].Value.ToString().Equals("PENDENTE") || this.dataGridView1.Rows[index].Cells[1].Value.ToString().Equals("INTEGRADO")) {
                                // For orders still awaiting a decision, reject is enabled at once,
                                // and a failed payment mapping check leaves confirm disabled.
                                this.BeginInvoke(new Action(() => this.button2.Enabled = true));
                                if (!this.VerificarFormaPagamento()) {
                                    // Retry colors the detail text red and re-runs the whole click
                                    // handler, which disables the grid again and starts a new
                                    // worker.
                                    if (new OldMessages("Erro ao integrar a Forma de Pagamento no ElmeVex! Tente Novamente. ", true, false, false).ShowDialog() == DialogResult.Retry) {
                                        labelPedido.ForeColor = Color.Red;
                                        dataGridView1.Enabled = true;
                                        this.DataGridView1_CellClick(sender, e);
                                        return;
                                    }
                                }
                            }
                            #endregion
                        }
                    } catch (Exception ex) {
                        // Any exception re-enables the grid, closing the loading dialog, and shows
                        // the message.
                        this.BeginInvoke(new Action(() => this.dataGridView1.Enabled = true));
                        new OldMessages("Erro ao clicar no pedido. " + ex.Message, false, false, false).ShowDialog();
                    }
                });
                thread.Start();

            } catch {
                // Covers failures while creating or starting the worker thread.
                this.dataGridView1.Enabled = true;
            }
        }
        /// <summary>
        /// Writes the current order into the local database as a fixed chain in which each step
        /// runs only if the previous one succeeded: payment mapping, item mapping, next delivery
        /// number, customer, address, item lines, payment rows and finally the Delivery header. The
        /// first failing step logs its reason and calls GerarMensagemErro, whose retry starts this
        /// method again from the top. Because the lock is reentrant, calls from BtnConfirmar's
        /// worker or from a retry on the same thread proceed.
        /// </summary>
        public void ConfirmarPedido() {
            try {

                lock (this.obj) {

                    IFOODIntegratorClass Client = new IFOODIntegratorClass(Form1.Credentials, Form1.Senha);

                    // Every item is mapped up front, so one unmapped item stops the import before
                    // anything is written.
                    bool flagerror = pedidoAtual.Items.Any(x => !this.VerificaIDandOPCProduto(x).HasValue);

                    // Automatic runs log the validation outcome; manual runs log only that a
                    // manual confirmation started.
                    if (Form1.FlagAutomatica) {
                        LogToFile.SalvarLog("Validando ID e Opcionais do Pedido " + pedidoAtual.Reference + "!");
                        LogToFile.SalvarLog("Pedido " + pedidoAtual.Reference + " " + (flagerror ? "Inválido" : "Válido") + "!");
                    } else {
                        LogToFile.SalvarLog("Confirmando Pedido " + pedidoAtual.Reference + "(Manual)!");
                    }

                    if (this.VerificarFormaPagamento()) {
                        if (!flagerror) {
                            int seqdelivery = 0;
                            // The next delivery number is the stored maximum plus one, e.g. 120
                            // gives 121, and it is written back to sequencias before use. It
                            // becomes idPedido in idelivery and Delivery, and Pedido and Comanda
                            // in dpagamentos.
                            DataTable tabseq = Integration.ConsultaSegura(new List<Integration.ParameterSQL> { }, "SELECT MAX(seqdelivery) AS Proximo FROM sequencias");
                            if (tabseq != null) {
                                seqdelivery = int.Parse(tabseq.Rows[0]["Proximo"].ToString()) + 1;
                                if (Integration.InserirSeguro(new List<Integration.ParameterSQL>()
                                {
                                new Integration.ParameterSQL("seqdelivery", seqdelivery,  DbType.Int32)
                                },
                                "UPDATE sequencias SET seqdelivery = ?", null)) {

                                    int idClienteVALRALIN = 0;

                                    // Candidate code for a new customer: MAX(Codigo) + 1, with 0
                                    // used for an empty table, so 41 gives 42 and an empty table
                                    // gives 1. It is used only if no existing customer is found
                                    // below.
                                    DataTable clientesTabela = Integration.ConsultaSegura(new List<Integration.ParameterSQL> { }
                                    , "SELECT(IFNULL(MAX(Codigo), 0) + 1) AS Codigo FROM clientes");
                                    if (clientesTabela != null) {

                                    idClienteVALRALIN = int.Parse(clientesTabela.Rows[0].ItemArray[0].ToString());

                                    // Existing customers are looked up through enderecos, matching
                                    // Fone against Customer.Id, and the first matching row's
                                    // idCliente is reused.
                                    DataTable dataTable = Integration.ConsultaSegura(new List<Integration.ParameterSQL>()
                                    {
                                        new Integration.ParameterSQL("CGC_CPF", pedidoAtual.Customer.Id,  DbType.String),
                                    }, "SELECT idCliente FROM enderecos WHERE Fone = ?");

                                    // A null result is taken as no match, so the customer is
                                    // inserted under the candidate code; a failed insert sets the
                                    // id to 0, which stops the chain at the customer-error branch.
                                    if (dataTable == null) {
                                        if (!Integration.InserirSeguro(new List<Integration.ParameterSQL> {
                                            new Integration.ParameterSQL("Codigo", idClienteVALRALIN,  DbType.Int32),
                                            new Integration.ParameterSQL("Nome", pedidoAtual.Customer.Name,  DbType.String),
                                            new Integration.ParameterSQL("CGC_CPF", pedidoAtual.Customer.TaxPayerIdentificationNumber,  DbType.String)
                                        }, "INSERT INTO clientes (Codigo,Nome,CGC_CPF) VALUES (?,?,?)", null)) {
                                            idClienteVALRALIN = 0;
                                        }
                                    } else {
                                        idClienteVALRALIN = int.Parse(dataTable.Rows[0].ItemArray[0].ToString());
                                    }

                                    int idenderecoVALRALIN = 0;
                                    // An address is reused only on an exact match of all nine
                                    // fields; Referencia is built here as Reference + " " +
                                    // Complement, the same form used when inserting, so a stored
                                    // address matches again on the next order.
                                    if (idClienteVALRALIN > 0) {
                                        DataTable endercli = Integration.ConsultaSegura(new List<Integration.ParameterSQL> {
                                            new Integration.ParameterSQL("idCliente", idClienteVALRALIN,  DbType.Int32),
                                            new Integration.ParameterSQL("Endereco", pedidoAtual.DeliveryAddress.StreetName,  DbType.String),
                                            new Integration.ParameterSQL("Bairro", pedidoAtual.DeliveryAddress.Neighborhood,  DbType.String),
                                            new Integration.ParameterSQL("CEP", pedidoAtual.DeliveryAddress.PostalCode,  DbType.String),
                                            new Integration.ParameterSQL("Cidade", pedidoAtual.DeliveryAddress.City,  DbType.String),
                                            new Integration.ParameterSQL("Estado", pedidoAtual.DeliveryAddress.State,  DbType.String),
                                            new Integration.ParameterSQL("Referencia", pedidoAtual.DeliveryAddress.Reference + " " + pedidoAtual.DeliveryAddress.Complement,  DbType.String),
                                            new Integration.ParameterSQL("Numero", pedidoAtual.DeliveryAddress.StreetNumber,  DbType.String),
                                            new Integration.ParameterSQL("Fone", pedidoAtual.Customer.Id,  DbType.String),
                                        }
                                        , "SELECT id FROM enderecos WHERE idCliente = ? AND Endereco = ? AND Bairro = ? AND CEP = ? AND Cidade = ? AND Estado= ? AND Referencia = ? AND Numero = ? AND Fone = ?"
                                        );
                                        if (endercli == null) {

                                            // The value from InserirSeguroID is taken as the
                                            // address id, with Titulo fixed to 'CASA'; a value of
                                            // 0 or less ends at the address-error branch.
                                            idenderecoVALRALIN = Integration.InserirSeguroID(new List<Integration.ParameterSQL> {
                                                new Integration.ParameterSQL("idCliente", idClienteVALRALIN,  DbType.Int32),
                                                new Integration.ParameterSQL("Endereco", pedidoAtual.DeliveryAddress.StreetName,  DbType.String),
                                                new Integration.ParameterSQL("Bairro", pedidoAtual.DeliveryAddress.Neighborhood,  DbType.String),
                                                new Integration.ParameterSQL("CEP", pedidoAtual.DeliveryAddress.PostalCode,  DbType.String),
                                                new Integration.ParameterSQL("Cidade", pedidoAtual.DeliveryAddress.City,  DbType.String),
                                                new Integration.ParameterSQL("Estado", pedidoAtual.DeliveryAddress.State,  DbType.String),
                                                new Integration.ParameterSQL("Referencia", pedidoAtual.DeliveryAddress.Reference + " " + pedidoAtual.DeliveryAddress.Complement,  DbType.String),
                                                new Integration.ParameterSQL("Numero", pedidoAtual.DeliveryAddress.StreetNumber,  DbType.String),
                                                new Integration.ParameterSQL("Fone", pedidoAtual.Customer.Id,  DbType.String),
                                            }
                                            , "INSERT INTO enderecos (idCliente,Titulo,Endereco,Bairro,CEP,Cidade,Estado,Referencia,Numero,Fone) VALUES (?,'CASA',?,?,?,?,?,?,?,?)"
                                            );

                                        } else {
                                            idenderecoVALRALIN = int.Parse(endercli.Rows[0]["id"].ToString());
                                        }


                                        if (idenderecoVALRALIN > 0) {

                                                // Any item lines already stored under this delivery
                                                // number are removed before new ones are inserted;
                                                // the result of this delete is not checked.
                                                Integration.InserirSeguro(new List<Integration.ParameterSQL>()
                                                {
                                                new Integration.ParameterSQL("idPedido", seqdelivery,  DbType.Int32),
                                                }, "DELETE FROM idelivery WHERE idpedido = ?"
                                                , null);

                                                foreach (var item in pedidoAtual.Items) {
                                                var id = this.VerificaIDandOPCProduto(item);

                                                // Only mapped items are written; orders with
                                                // unmapped items were already stopped by the
                                                // up-front check.
                                                if (id?.Id != null) {

                                                    DataTable produtosTempoPreparo = Integration.ConsultaSegura(new List<Integration.ParameterSQL> {
                                                        new Integration.ParameterSQL("codigo", id.Value.Id,  DbType.Int32),
                                                    }, "SELECT tempopreparo, monitorado, descricao2 FROM produtos WHERE codigo = ?");

                                                    // tempopreparo and descricao2 come from the product
                                                    // row and are null when the query returns no table.
                                                    string tempoPreparo = produtosTempoPreparo?.Rows[0].ItemArray[0].ToString();
                                                    // The line status is "PREPARANDO" when the product's
                                                    // monitorado column reads "1" or parses as true
                                                    // (e.g. "True"), and "NÃO MONITORADO" otherwise,
                                                    // including when the product row is missing.
                                                    string monitorado = produtosTempoPreparo?.Rows[0].ItemArray[1].ToString() == null ? "NÃO MONITORADO" : produtosTempoPreparo.Rows[0].ItemArray[1].ToString().Equals("1") || (bool.TryParse(produtosTempoPreparo.Rows[0].ItemArray[1].ToString(), out bool monitoradoBool) && monitoradoBool) ? "PREPARANDO" : "NÃO MONITORADO";
                                                    string descricao2 = produtosTempoPreparo?.Rows[0].ItemArray[2].ToString();

                                                    // A failed line insert sets flagerror, which skips
                                                    // the payments and the header and ends at the "Erro
                                                    // na inserção do delivery" branch; lines already
                                                    // written remain.
                                                    if (!Integration.InserirSeguro(new List<Integration.ParameterSQL>()
                                                    {
                                                        new Integration.ParameterSQL("idPedido", seqdelivery,  DbType.Int32),
                                                        new Integration.ParameterSQL("idProduto",  id?.Id,  DbType.Int32),
                                                        new Integration.ParameterSQL("qtde", item.Quantity,  DbType.Int32),
                                                        new Integration.ParameterSQL("valor", item.TotalPrice,  DbType.Decimal),
                                                        new Integration.ParameterSQL("desconto", "0.00",  DbType.Decimal),
                                                        new Integration.ParameterSQL("Unidade", "UN",  DbType.String),
                                                        new Integration.ParameterSQL("Obs",  id?.Obs,  DbType.String),
                                                        new Integration.ParameterSQL("Lancado", "iFood",  DbType.String),
                                                        new Integration.ParameterSQL("status", monitorado,  DbType.String),
                                                        new Integration.ParameterSQL("tempoPreparo", tempoPreparo,  DbType.String),
                                                        new Integration.ParameterSQL("idmeia", "",  DbType.String),
                                                        new Integration.ParameterSQL("Descricao2", descricao2,  DbType.String),
                                                        },
                                                        "INSERT INTO idelivery (idpedido, idProduto, qtde, valor, desconto, Unidade, Obs, Lancado, status, tempoPreparo, idmeia,  Descricao2)" +
                                                        " VALUES (?,?,?,?,?,?,?,?,?,?,?,?)"
                                                        , null)) {
                                                        flagerror = true;
                                                    }
                                                }
                                            }
                                                if (!flagerror) {

                                                int tipoentrega = 0;
                                                bool flag2 = false;
                                                string pagamento = "";
                                                decimal TotalTroco = 0;
                                                // Each payment is resolved through ifoodpgto and
                                                // condpgto, and change amounts are summed with null
                                                // counted as 0, e.g. ChangeFor 50 and null give
                                                // Troco 50. pagamento and tipoentrega are
                                                // overwritten for each payment, so the header gets
                                                // the last resolved payment's values.
                                                foreach (var item in pedidoAtual.Payments) {
                                                    TotalTroco += item.ChangeFor ?? 0;

                                                    DataTable pagamentoB = Integration.ConsultaSegura(new List<Integration.ParameterSQL>() {
                                                        new Integration.ParameterSQL("idifood", item.Code, DbType.String),
                                                    }
                                                    , " SELECT condpgto.Descricao,ifoodpgto.tipo " +
                                                        "FROM ifoodpgto INNER JOIN condpgto ON condpgto.idCond = idpgto WHERE ifoodpgto.idifood = ?"
                                                    );

                                                    if (pagamentoB != null) {
                                                        pagamento = pagamentoB.Rows[0].ItemArray[0].ToString();
                                                        // The types "CARTAO ONLINE", "APP ONLINE" and
                                                        // "VOUCHER*" count as paid (tipoentrega 1), and only
                                                        // those get a dpagamentos row; the comparison is
                                                        // exact, so "VOUCHER*" must be stored with its
                                                        // asterisk.
                                                        tipoentrega = (pagamentoB.Rows[0].ItemArray[1].ToString().Equals("CARTAO ONLINE") || pagamentoB.Rows[0].ItemArray[1].ToString().Equals("APP ONLINE") || pagamentoB.Rows[0].ItemArray[1].ToString().Equals("VOUCHER*")) ? 1 : 0;
                                                        if (tipoentrega == 1) {
                                                            if (!Integration.InserirSeguro(new List<Integration.ParameterSQL>() {
                                                            new Integration.ParameterSQL("Pedido", seqdelivery,  DbType.Int32),
                                                            new Integration.ParameterSQL("Comanda", seqdelivery,  DbType.Int32),
                                                            new Integration.ParameterSQL("idCond", pagamentoB.Rows[0].ItemArray[1].ToString().Equals("VOUCHER*") ? 995 : 996,  DbType.Int32),
                                                            new Integration.ParameterSQL("Tipo", pagamentoB.Rows[0].ItemArray[0].ToString(),  DbType.String),
                                                            new Integration.ParameterSQL("Valor", item.Value,  DbType.Decimal)
                                                            }
                                                            , "INSERT INTO dpagamentos (Pedido,Comanda,idCond,Tipo,Valor) VALUES (?,?,?,?,?)"
                                                            , null)) {
                                                                flag2 = true;
                                                                this.GerarMensagemErro("Erro ao gravar a venda no ELMEVEX. Forma de Pagamento Inválida.");
                                                            }
                                                        }
                                                    } else {
                                                        // An unmapped payment sets flag2, which skips the
                                                        // header insert after the loop ends.
                                                        flag2 = true;
                                                        this.GerarMensagemErro("Erro ao gravar a venda no ELMEVEX. Forma de Pagamento Inválida.");
                                                    }

                                                }


                                                if (!flag2) {

                                                    decimal desCarIfood = 0;
                                                    decimal desCarRest = 0;
                                                    decimal descItemIfood = 0;
                                                    decimal descItemRest = 0;
                                                    decimal descDeliIfood = 0;
                                                    decimal descDeliRest = 0;

                                                    // Each target (CART, ITEM, DELIVERY_FEE) takes its
                                                    // iFood and merchant amounts from its benefit; when
                                                    // several benefits share a target the last one's
                                                    // values remain, with no summing, and targets
                                                    // without a benefit stay 0.
                                                    foreach (var benefit in pedidoAtual.Benefits) {

                                                        if (benefit.Target == "CART") {
                                                            desCarIfood = benefit.SponsorshipValues.IFood;
                                                            desCarRest = benefit.SponsorshipValues.Merchant;

                                                        } else if (benefit.Target == "ITEM") {

                                                            descItemIfood = benefit.SponsorshipValues.IFood;
                                                            descItemRest = benefit.SponsorshipValues.Merchant;

                                                        } else if (benefit.Target == "DELIVERY_FEE") {

                                                            descDeliIfood = benefit.SponsorshipValues.IFood;
                                                            descDeliRest = benefit.SponsorshipValues.Merchant;

                                                        }

                                                    }

                                                    TimeZoneInfo horarioBrasilia = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");

                                                    // Values fill the "?" placeholders in list order,
                                                    // while pedido = NOW(), StatusImp = 0, Origem =
                                                    // 'IFOOD' and Titulo = 'CASA' are written literally,
                                                    // so the second "TipoEntrega" entry fills
                                                    // LocalizerIfood. Referencia here is Complement + "
                                                    // - " + Reference, unlike the enderecos row. Pago is
                                                    // 1 when the last resolved payment was an online
                                                    // type, and deliveryagendado is 1 when delivery and
                                                    // preparation-start times differ.
                                                    if (Integration.InserirSeguro(new List<Integration.ParameterSQL> {
                                                        new Integration.ParameterSQL("idPedido", seqdelivery,  DbType.Int32),
                                                        new Integration.ParameterSQL("idCliente", idClienteVALRALIN,  DbType.Int32),
                                                        new Integration.ParameterSQL("status", "PEDIDO",  DbType.String),
                                                        new Integration.ParameterSQL("Lancado", "iFood",  DbType.String),
                                                        new Integration.ParameterSQL("enderecoid", idenderecoVALRALIN,  DbType.Int32),
                                                        new Integration.ParameterSQL("Fone", pedidoAtual.Customer.Id,  DbType.String),
                                                        new Integration.ParameterSQL("taxentrega", pedidoAtual.DeliveryFee,  DbType.Decimal),
                                                        new Integration.ParameterSQL("Liberado", 1,  DbType.Int32),
                                                        new Integration.ParameterSQL("Endereco", pedidoAtual.DeliveryAddress.StreetName,  DbType.String),
                                                        new Integration.ParameterSQL("Bairro", pedidoAtual.DeliveryAddress.Neighborhood,  DbType.String),
                                                        new Integration.ParameterSQL("CEP", pedidoAtual.DeliveryAddress.PostalCode,  DbType.String),
                                                        new Integration.ParameterSQL("Cidade", pedidoAtual.DeliveryAddress.City,  DbType.String),
                                                        new Integration.ParameterSQL("Estado", pedidoAtual.DeliveryAddress.State,  DbType.String),
                                                        new Integration.ParameterSQL("Referencia", pedidoAtual.DeliveryAddress.Complement + " - " + pedidoAtual.DeliveryAddress.Reference,  DbType.String),
                                                        new Integration.ParameterSQL("Numero", pedidoAtual.DeliveryAddress.StreetNumber,  DbType.String),
                                                        new Integration.ParameterSQL("Integracao", pedidoAtual.Reference,  DbType.String),
                                                        new Integration.ParameterSQL("Troco", TotalTroco,  DbType.Decimal),
                                                        new Integration.ParameterSQL("Pago", tipoentrega,  DbType.Int32),
                                                        new Integration.ParameterSQL("Pagamento", pagamento,  DbType.String),
                                                        new Integration.ParameterSQL("Observacao", pedidoAtual.Customer.Phone + "  Pedido: #" + pedidoAtual.ShortReference,  DbType.String),
                                                        new Integration.ParameterSQL("TipoEntrega", pedidoAtual.DeliveryMethod.Mode.Equals("PICKUP") ? "CLIENTE VAI BUSCAR" : "ENTREGAR NO ENDERECO",  DbType.String),
                                                        new Integration.ParameterSQL("TipoEntrega", pedidoAtual.Localizer.Id,  DbType.String),
                                                        new Integration.ParameterSQL("DataHoraEntrega", TimeZoneInfo.ConvertTimeFromUtc(pedidoAtual.DeliveryDateTime, horarioBrasilia).AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"),  DbType.String),
                                                        new Integration.ParameterSQL("DataHoraPreparo", TimeZoneInfo.ConvertTimeFromUtc(pedidoAtual.PreparationStartDateTime, horarioBrasilia).AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"),  DbType.String),
                                                        new Integration.ParameterSQL("deliveryagendado", pedidoAtual.DeliveryDateTime == pedidoAtual.PreparationStartDateTime ? 0 : 1,  DbType.Int32),
                                                        new Integration.ParameterSQL("desCarIfood", desCarIfood,  DbType.Decimal),
                                                        new Integration.ParameterSQL("desCarRest", desCarRest,  DbType.Decimal),
                                                        new Integration.ParameterSQL("descItemIfood", descItemIfood,  DbType.Decimal),
                                                        new Integration.ParameterSQL("descItemRest", descItemRest,  DbType.Decimal),
                                                        new Integration.ParameterSQL("descDeliIfood", descDeliIfood,  DbType.Decimal),
                                                        new Integration.ParameterSQL("descDeliRest", descDeliRest,  DbType.Decimal),
                                                        }, " INSERT INTO Delivery (idPedido, idCliente, pedido, status, Lancado, enderecoid, Fone, taxentrega, StatusImp, Liberado,"+
                                                                                 "Endereco,Bairro,CEP,Cidade,Estado,Referencia,Numero,Origem,Titulo,Integracao,Troco,Pago,Pagamento,Observacao,TipoEntrega,LocalizerIfood,"+
                                                                                           "DataHoraEntrega,DataHoraPreparo,deliveryagendado,desCarIfood,desCarRest,descItemIfood,descItemRest,descDeliIfood,descDeliRest)" +
                                                                                " VALUES (?,?,NOW(),?,?,?,?,?,0,?,?,?,?,?,?,?,?,'IFOOD','CASA',?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)"
                                                                                , null)) {

                                                        LogToFile.SalvarLog(string.Format("Inseriu Pedido {0} no Delivery {1}!", pedidoAtual.Reference, seqdelivery));
                                                        LogToFile.SalvarLog("Cofirmou Pedido " + pedidoAtual.Reference + " no iFood!");
                                                        // On success a manual run disables both buttons,
                                                        // while an automatic run triggers the reload
                                                        // callback.
                                                        if (!Form1.FlagAutomatica) {
                                                            HabilitaButton(false);
                                                        } else {
                                                            actionReloadIfood.Invoke();
                                                        }

                                                    } else {

                                                        LogToFile.SalvarLog("Erro na inserção completa do delivery!");
                                                        GerarMensagemErro("Erro na inserção completa do delivery!");
                                                    }
                                                } else {
                                                    LogToFile.SalvarLog("Erro na inserção dos pagamentos do delivery!");
                                                }
                                            } else {
                                                LogToFile.SalvarLog("Erro na inserção do delivery!");
                                                GerarMensagemErro("Erro na inserção do delivery!");
                                            }
                                        } else {
                                            LogToFile.SalvarLog("Erro ao cadastrar / consultar endereço!");
                                            GerarMensagemErro("Erro ao cadastrar / consultar endereço.");
                                        }
                                    } else {
                                        LogToFile.SalvarLog("Não foi possivel cadastrar o cliente!");
                                        GerarMensagemErro("Não foi possivel cadastrar o cliente.");
                                    }
                                    } else {
                                        LogToFile.SalvarLog("Erro ao verificar cliente cadastrado!");
                                        GerarMensagemErro("Erro ao verificar cliente cadastrado!");
                                    }
                                } else {
                                    LogToFile.SalvarLog("Erro ao gravar a sequencia da venda no ELMEVEX ou Forma de Pagamento Inválida!");
                                    GerarMensagemErro("Erro ao gravar a sequencia da venda no ELMEVEX ou Forma de Pagamento Inválida.");
                                }
                            } else {
                                LogToFile.SalvarLog("Erro na chamada de sequencia!");
                                GerarMensagemErro("Erro na chamada de sequencia!");
                            }
                        } else {
                            LogToFile.SalvarLog("Erro, falta associação de produtos!");
                            GerarMensagemErro("Erro, falta associação de produtos!");
                        }
                    } else {
                        LogToFile.SalvarLog("Erro ao integrar a Forma de Pagamento!");
                        GerarMensagemErro("Erro ao integrar a Forma de Pagamento!");
                    }
                }
            } catch(Exception e) {
                // Any exception in the chain is logged with the order reference and reported
                // through GerarMensagemErro.
                LogToFile.SalvarLog("Ocorreu um erro ao Integrar o Pedido " + pedidoAtual.Reference + "!\r\n" + e.Message);
                this.GerarMensagemErro(e.Message);
            }
        }
        /// <summary>
        /// Reports a failed confirmation: leaves only the reject button usable, then either shows a
        /// tray balloon with a sound in automatic mode or asks whether to retry in manual mode.
        /// Retry calls ConfirmarPedido on the current thread, so a failure on retry comes back here
        /// and can repeat until the user declines.
        /// </summary>
        private void GerarMensagemErro(string titulo = "Erro ao gravar a venda no ELMEVEX") {

            this.HabilitaButton(false);
            this.BeginInvoke(new Action(() => this.button2.Enabled = true));

            if (Form1.FlagAutomatica) {
                this.notify.Visible = true;
                this.notify.BalloonTipIcon = ToolTipIcon.Info;
                this.notify.BalloonTipTitle = "Erro ao Gerar o Pedido";
                this.notify.BalloonTipText = titulo;
                this.notify.Text = "IFOOD - ElmeVex";
                // The balloon timeout is 5000 ms.
                this.notify.ShowBalloonTip(5000);
                try {
                    // noti.wav is loaded from the working directory; a missing or unreadable file
                    // is ignored by the empty catch.
                    System.Media.SoundPlayer soundPlayer = new System.Media.SoundPlayer(Directory.GetCurrentDirectory() + "\\noti.wav");
                    soundPlayer.Play();
                }
                catch { }
            } else {
                if (new OldMessages(titulo + " Deseja tentar novamente?", true, false, false).ShowDialog() == DialogResult.Retry) {
                    this.ConfirmarPedido();
                }
            }
        }

        /// <summary>
        /// Confirm button handler: runs the confirmation on a new thread under the shared lock with
        /// the loading dialog open, then invokes the reload callback and, after a reconfirmation,
        /// restores the caption once the Delivery row exists.
        /// </summary>
        private void BtnConfirmar(object sender, EventArgs e) {

            if (this.button1.Text == "Reconfirmar Pedido") {
                reconfirmar = true;
            }

            try {

                OldLoading load = new OldLoading();

                Thread thread = new Thread(() =>
                {
                    lock (obj) {
                        // BeginInvoke opens the modal dialog on the UI thread without blocking
                        // this worker.
                        this.BeginInvoke(new Action(() => load.ShowDialog()));

                        #region AcknowledgmentEvents
                        try {
                            // Attaches the stored acknowledgment event for this order and removes
                            // it from the dictionary; a missing key throws KeyNotFoundException,
                            // which the empty catch treats as having no event to attach.
                            this.pedidoAtual.AcknowledgmentEvents.Add(this.allAcknowledgmentEvents[pedidoAtual.Reference].ToString());
                            this.allAcknowledgmentEvents.Remove(pedidoAtual.Reference);
                        } catch { }
                        #endregion

                        this.ConfirmarPedido();
                        // The reload callback runs after every attempt, whether it succeeded or
                        // not; in automatic mode ConfirmarPedido may already have run it once.
                        this.actionReloadIfood.Invoke();
                        try {
                            // Invoke waits for the dialog to close before the reconfirmation check
                            // below.
                            this.Invoke(new Action(() => load.Close()));
                        } catch (Exception ex) {
                            this.Invoke(new Action(() => load.Close()));
                        }

                        #region Verificar se a venda já foi integrada anteriormente
                        // After a reconfirmation the caption returns to "Confirmar Pedido" only if
                        // the Delivery table now holds a row with this Reference; otherwise it
                        // stays so the insert can be tried again.
                        if (this.button1.Text == "Reconfirmar Pedido") {

                            reconfirmar = false;

                            List<Integration.ParameterSQL> parameterSQL = new List<Integration.ParameterSQL> {
                                new Integration.ParameterSQL("integracao", pedidoAtual.Reference,  DbType.String),
                            };

                            using (DataTable Data = Integration.ConsultaSegura(parameterSQL, "SELECT integracao FROM delivery WHERE integracao = ?")) {
                                if (Data != null && Data.Rows[0].ItemArray[0].ToString() == pedidoAtual.Reference) {

                                    this.BeginInvoke(new Action(() => this.button1.Text = "Confirmar Pedido"));

                                }
                            }
                        }
                        #endregion
                    }
                });
                thread.Start();
            } catch (Exception ex) {
                // Reached only if creating or starting the thread fails; Retry then calls
                // ConfirmarPedido directly on the UI thread.
                if (new OldMessages("Erro ao gravar a venda no ELMEVEX, Deseja tentar novamente? \n\nErro:" + ex.Message, true, false, false).ShowDialog() == DialogResult.Retry) {
                    this.ConfirmarPedido();
                }
            }
        }

        private void Button2_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Draws the button caption over the paint clip rectangle, centered both ways and wrapped
        /// at word breaks, in the button's own font and text color.
        /// </summary>
        private void button1_Paint(object sender, PaintEventArgs e) {
            Button btn = (Button)sender;
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(e.Graphics, btn.Text, btn.Font, e.ClipRectangle, btn.ForeColor, flags);
        }

        /// <summary>
        /// Colors follow the enabled state: white text on green when usable, on light green when
        /// disabled.
        /// </summary>
        private void Button1_EnabledChanged(object sender, EventArgs e) {
            Button btn = (Button)sender;

            this.button1.ForeColor = Color.White;
            this.button1.BackColor = btn.Enabled == false ? Color.LightGreen : Color.Green;


        }

        /// <summary>
        /// Same caption drawing as the confirm button: centered both ways and wrapped at word
        /// breaks.
        /// </summary>
        private void button2_Paint(object sender, PaintEventArgs e) {
            Button btn = (Button)sender;
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(e.Graphics, btn.Text, btn.Font, e.ClipRectangle, btn.ForeColor, flags);
        }

        /// <summary>
        /// Colors follow the enabled state: white text on red when usable, on salmon when disabled.
        /// </summary>
        private void Button2_EnabledChanged(object sender, EventArgs e) {
            Button btn = (Button)sender;

            this.button2.ForeColor = Color.White;
            this.button2.BackColor = btn.Enabled == false ? Color.Salmon : Color.Red;

        }

        /// <summary>
        /// Opens the maps window for the loaded order; nothing happens while no order has been
        /// selected.
        /// </summary>
        private void gMapControl1_DoubleClick(object sender, EventArgs e) {
            if (this.pedidoAtual != null) {
                new maps(this.pedidoAtual).Show();
            }
        }

        /// <summary>
        /// Shows the shared loading dialog when the grid is disabled and closes it when the grid is
        /// re-enabled; both go through BeginInvoke because ShowDialog is modal and would otherwise
        /// block inside the code that changed the grid's state.
        /// </summary>
        private void DataGridEnabledChanged(object sender, EventArgs e, OldLoading load) {
            if (!((DataGridView)sender).Enabled) {
                this.BeginInvoke(new Action(() => load.ShowDialog()));
            } else {
                this.BeginInvoke(new Action(() => load.Close()));
            }
        }
    }
}
