/*
 * Serves as the order screen's view: the designer builds an order grid, a collapsible details
 * panel with confirm, reject and hide buttons, and four timers, and this class exposes those
 * controls to a presenter only through IHomeFormView. The constructor hands the form to
 * HomeFormPresenter after the controls exist. Properties forward reads and writes to single
 * controls, and each event's add and remove go straight to a control or timer event, so handlers
 * receive the control or timer as sender. tPedidos (30 s) and tEntregue (60 s) start enabled;
 * tToken (5 min) and tVendas (24 h) stay off until switched on here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PelriRa.Models;
using PelriRa.Presenters;
using RaldeRa;
using PelriRa.Properties;

namespace PelriRa.Views
{
    public partial class HomeForm : Form, IHomeFormView
    {
        private bool reconfirmar;

        public HomeForm()
        {
            InitializeComponent();
            // With this off, assigning GridSource shows only the five designer columns, bound by
            // DataPropertyName to NomeLoja, Numero, TipoEntrega, Nome and Status, instead of one
            // column per public property of the bound items.
            dgvPedidos.AutoGenerateColumns = false;
            dgvPedidos.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft PhagsPa", 19, FontStyle.Bold, GraphicsUnit.Pixel);
            // Runs after InitializeComponent so that anything the presenter attaches through the
            // view's events lands on controls that already exist.
            new HomeFormPresenter(this);
        }

        /// <summary>
        /// The chained assignment gives both buttons the same value.
        /// </summary>
        public bool BotoesEnabled { set => btnConfirmar.Enabled = btnRejeitar.Enabled = value; }
        public bool CancelarEnabled { set => btnRejeitar.Enabled = value; }
        public DataGridViewAutoSizeColumnMode ColumnNome { set => txtDgvColNome.AutoSizeMode = value; }
        /// <summary>
        /// The designer sets column 0 to 100% and column 1 to 0%, so the details panel starts
        /// collapsed; changing these percentages shows or hides it.
        /// </summary>
        public TableLayoutColumnStyleCollection Columns => tlpLayout.ColumnStyles;
        public DataGridViewCellStyle DefaultCellStyle => dgvPedidos.DefaultCellStyle;
        /// <summary>
        /// The value must be RTF markup, not plain text; RichTextBox rejects text that is not valid
        /// RTF.
        /// </summary>
        public string Detalhes { set => rtxtPedido.Rtf = value; }
        /// <summary>
        /// Applies only to the current selection, keeping the family and size of the box's base
        /// font and changing just the style.
        /// </summary>
        public FontStyle DetalhesFontStyle { set => rtxtPedido.SelectionFont = new Font(rtxtPedido.Font, value); }
        public bool IsSearchingToken { get; set; }
        public bool IsShown { get => Visible; set => Visible = value; }
        public TreeNodeCollection Items => tvItens.Nodes;
        public object GridSource { set => dgvPedidos.DataSource = value; }
        public DataGridViewRowCollection Pedidos => dgvPedidos.Rows;
        public Image QRCode { get => pbQRCode.Image; set => pbQRCode.Image = value; }
        public bool Reconfirmar
        {
            get => reconfirmar;
            set
            {
                reconfirmar = value;
                // Only true forces Confirm on; false reverts the caption but leaves Enabled as it
                // was.
                if (value)
                {
                    btnConfirmar.Enabled = value;
                    btnConfirmar.Text = "Reconfirmar Pedido";
                }
                else
                {
                    btnConfirmar.Text = "Confirmar Pedido";
                }
            }
        }
        public bool TimerVendasEnabled { get => tVendas.Enabled; set => tVendas.Enabled = value; }


        public event EventHandler ConfirmarClick
        {
            add => btnConfirmar.Click += value;
            remove => btnConfirmar.Click -= value;
        }
        public event LinkClickedEventHandler DetalhesLinkClicked
        {
            add => rtxtPedido.LinkClicked += value;
            remove => rtxtPedido.LinkClicked -= value;
        }
        public event EventHandler EntregueTick
        {
            add => tEntregue.Tick += value;
            remove => tEntregue.Tick -= value;
        }
        public event DataGridViewCellEventHandler GridCellClick
        {
            add => dgvPedidos.CellClick += value;
            remove => dgvPedidos.CellClick -= value;
        }
        public event DataGridViewCellEventHandler GridCellDoubleClick
        {
            add => dgvPedidos.CellDoubleClick += value;
            remove => dgvPedidos.CellDoubleClick -= value;
        }
        public event DataGridViewCellToolTipTextNeededEventHandler GridCellToolTipTextNeeded
        {
            add => dgvPedidos.CellToolTipTextNeeded += value;
            remove => dgvPedidos.CellToolTipTextNeeded -= value;
        }
        public event DataGridViewRowPrePaintEventHandler GridRowPrePaint
        {
            add => dgvPedidos.RowPrePaint += value;
            remove => dgvPedidos.RowPrePaint -= value;
        }
        public event EventHandler HideClick
        {
            add => btnHide.Click += value;
            remove => btnHide.Click -= value;
        }
        public event EventHandler PedidosTick
        {
            add => tPedidos.Tick += value;
            remove => tPedidos.Tick -= value;
        }
        public event EventHandler RejeitarClick
        {
            add => btnRejeitar.Click += value;
            remove => btnRejeitar.Click -= value;
        }
        public event EventHandler TokenTick
        {
            add => tToken.Tick += value;
            remove => tToken.Tick -= value;
        }
        public event EventHandler VendasTick
        {
            add => tVendas.Tick += value;
            remove => tVendas.Tick -= value;
        }


        public void ClearDetalhes()
        {
            rtxtPedido.Text = "";
            tvItens.Nodes.Clear();
            pbQRCode.Image = null;
        }
        public void ClearGridSelection()
        {
            dgvPedidos.ClearSelection();
        }
        /// <summary>
        /// Enabling also resets IsSearchingToken to false; with the 300000 ms interval the first
        /// Tick arrives five minutes after the call.
        /// </summary>
        public void ToggleTimerToken(bool enabled)
        {
            tToken.Enabled = enabled;

            if (enabled)
            {
                tToken.Start();
                IsSearchingToken = false;
            }
            else
            {
                tToken.Stop();
            }
        }


        /// <summary>
        /// These explicit members route the interface's Load, Hide, Invoke and Show to the Form's
        /// own members; Invoke runs the delegate on the thread that owns the form's handle and
        /// waits for it to finish.
        /// </summary>
        event EventHandler IHomeFormView.Load
        {
            add => Load += value;
            remove => Load -= value;
        }
        void IHomeFormView.Hide() => Hide();
        object IHomeFormView.Invoke(Delegate method) => Invoke(method);
        void IHomeFormView.Show() => Show();
    }
}
