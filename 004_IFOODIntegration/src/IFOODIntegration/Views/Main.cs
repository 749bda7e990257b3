/*
 * Implements IMainView by forwarding each view property and event straight to a designer control
 * or timer, so the presenter created in the constructor drives the form only through that
 * interface. Event accessors add and remove handlers on the underlying controls; two events each
 * forward to a pair of controls. Showing or hiding the order panel starts or stops the entregue,
 * pedidos and status polling timers together, while the token timer is switched on its own.
 * Closing the form disposes those four timers, the notification sound and the tray icon.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using IFOODIntegration.Properties;
using IFOODIntegration.Presenters;
using System.ComponentModel;

namespace IFOODIntegration.Views
{
    public partial class Main : Form, IMainView
    {
        /// <summary>
        /// Backing field for Reconfirmar; only that property's getter and setter touch it.
        /// </summary>
        private bool reconfirmar = false;
        /// <summary>
        /// Loaded asynchronously in the constructor, played by PlaySound and disposed when the form
        /// closes.
        /// </summary>
        private readonly SoundPlayer playernotify = null;
        
        public Main()
        {
            // InitializeComponent must run first: the following lines and the presenter use
            // controls that only exist after it.
            InitializeComponent();
            playernotify = new SoundPlayer(Resources.notify);
            // LoadAsync lets the form open without waiting for the sound, so PlaySound must check
            // whether loading has finished.
            playernotify.LoadAsync();
            // With auto-generation off, a bound data source cannot add columns beyond the three
            // defined in the designer.
            dgvPedido.AutoGenerateColumns = false;            
            niOpcoes.Icon = Resources.order_food;

            // The presenter instance is not kept in a field here; it receives this view as its
            // only argument.
            new MainPresenter(this);
        }
        #region IMainView
        #region Properties
        public bool BotoesEnabled { set { btnConfirmar.Enabled = btnRejeitar.Enabled = value; } }
        public IContainer Components { get { return components; } }
        public Control.ControlCollection ConteudoControls { get { return pConteudo.Controls; } }
        public DataGridViewCellStyle DefaultCellStyle { get { return dgvPedido.DefaultCellStyle; } }
        public Color DetalhesForeColor { set { rtxtPedido.ForeColor = value; } }
        /// <summary>
        /// Builds a font from the rich text box's base font with the given style and applies it to
        /// the box's current selection.
        /// </summary>
        public FontStyle DetalhesFontStyle { set { rtxtPedido.SelectionFont = new Font(rtxtPedido.Font, value); } }
        public DataGridViewRowCollection GridRows { get { return dgvPedido.Rows; } }
        /// <summary>
        /// Formats as two lines, date then 24-hour time, the same layout as the designer
        /// placeholder in lblClock.
        /// </summary>
        public DateTime Hora { set { lblClock.Text = value.ToString("dd/MM/yyyy\r\nHH:mm:ss"); } }
        public TreeNodeCollection Items { get { return tvItens.Nodes; } }
        /// <summary>
        /// Paused state is stored as the read-only flag of the minutes box, so the box cannot be
        /// edited while paused.
        /// </summary>
        public bool IsPausado { get { return txtPausar.ReadOnly; } set { txtPausar.ReadOnly = value; } }
        /// <summary>
        /// Besides showing or hiding the order panel, the setter starts or stops the three polling
        /// timers to match.
        /// </summary>
        public bool IsPedidoVisible { get { return tlpPedido.Visible; } set { tlpPedido.Visible = value; ToggleTimers(value); } }
        /// <summary>
        /// Plain flag with no control behind it; ToggleTimerToken(true) resets it to false.
        /// </summary>
        public bool IsSearchingToken { get; set; }
        public bool IsShown { get { return Visible; } set { Visible = value; } }
        /// <summary>
        /// Menu positions are button Top values; passing one to MenuSelecionado moves the pSelected
        /// marker beside that button.
        /// </summary>
        public int MenuHome { get { return btnHome.Top; } }
        public int MenuSelecionado { set { pSelected.Top = value; } }
        public int MenuSettings { get { return btnSettings.Top; } }
        public Image QRCode { get { return pbQRCode.Image; } set { pbQRCode.Image = value; } }
        /// <summary>
        /// True enables the confirm button and relabels it; false only restores the label and
        /// leaves Enabled unchanged.
        /// </summary>
        public bool Reconfirmar { get { return this.reconfirmar; } set { reconfirmar = value; if (value) { btnConfirmar.Enabled = value; btnConfirmar.Text = "Reconfirmar Pedido"; } else { btnConfirmar.Text = "Confirmar Pedido"; } } }
        public string StatusLoja { get { return lblStatusLoja.Text; } set { lblStatusLoja.Text = value; } } 
        public string StatusDetalhe { get { return lblstatusGeral.Text; } set { lblstatusGeral.Text = value; } }
        public string TempoLabel { get { return lblMinutos.Text; } set { lblMinutos.Text = value; } }
        /// <summary>
        /// Lowers or raises the allowed minimum; the designer range is 1 to 60 minutes.
        /// </summary>
        public decimal TempoMinimo { set { txtPausar.Minimum = value; } }
        public decimal TempoPausa { get { return txtPausar.Value; } set { txtPausar.Value = value; } }
        #endregion
        #region Events
        public event EventHandler ClockTick { add { tClock.Tick += value; } remove { tClock.Tick -= value; } }
        public event EventHandler ConfirmarClick { add { btnConfirmar.Click += value; } remove { btnConfirmar.Click -= value; } }
        public event LinkClickedEventHandler DetalhesLinkClicked { add { rtxtPedido.LinkClicked += value; } remove { rtxtPedido.LinkClicked -= value; } }
        public event EventHandler EntregueTick { add { tEntregue.Tick += value; } remove { tEntregue.Tick -= value; } }
        public event DataGridViewCellEventHandler GridCellClick { add { dgvPedido.CellClick += value; } remove { dgvPedido.CellClick -= value; } }
        public event DataGridViewRowPrePaintEventHandler GridRowPrePaint { add { dgvPedido.RowPrePaint += value; } remove { dgvPedido.RowPrePaint -= value; } }
        public event EventHandler HomeClick { add { btnHome.Click += value; } remove { btnHome.Click -= value; } }
        /// <summary>
        /// One handler is attached to both a double-click on the tray icon and a click on its
        /// balloon tip.
        /// </summary>
        public event EventHandler NotificationClick { add { niOpcoes.DoubleClick += value; niOpcoes.BalloonTipClicked += value; } remove { niOpcoes.DoubleClick -= value; niOpcoes.BalloonTipClicked -= value; } }
        public event EventHandler PausarClick { add { btnPausar.Click += value; } remove { btnPausar.Click -= value; } }
        public event EventHandler PedidosTick { add { tPedidos.Tick += value; } remove { tPedidos.Tick -= value; } }
        public event EventHandler RejeitarClick { add { btnRejeitar.Click += value; } remove { btnRejeitar.Click -= value; } }
        /// <summary>
        /// The same handler serves the side-menu exit button and the tray menu exit item.
        /// </summary>
        public event EventHandler SairClick { add { btnSair.Click += value; tsmiSair.Click += value; } remove { btnSair.Click -= value; tsmiSair.Click -= value; } }
        public event EventHandler SettingsClick { add { btnSettings.Click += value; } remove { btnSettings.Click -= value; } }
        public event EventHandler StatusLojaTextChanged { add { lblStatusLoja.TextChanged += value; } remove { lblStatusLoja.TextChanged -= value; } }
        public event EventHandler StatusTick { add { tStatus.Tick += value; } remove { tStatus.Tick -= value; } }
        public event EventHandler TokenTick { add { tToken.Tick += value; } remove { tToken.Tick -= value; } }
        public event EventHandler SupportClick { add { btnSupport.Click += value; } remove { btnSupport.Click -= value; } }
        #endregion
        #region Methods
        public void AppendDetalhes(string text) { rtxtPedido.AppendText(text); }
        /// <summary>
        /// Resets every part of the order detail: text, item tree and QR code image.
        /// </summary>
        public void ClearDetalhes() { rtxtPedido.Text = ""; tvItens.Nodes.Clear(); pbQRCode.Image = null; }
        public void ClearGridSelection() { dgvPedido.ClearSelection(); }
        public void PlaySound()
        {
            try
            {
                // PlaySync blocks the UI thread until the sound ends; before loading completes
                // Play is used instead, and any playback exception is swallowed so callers never
                // fail on sound.
                if (playernotify.IsLoadCompleted) playernotify.PlaySync();
                else playernotify.Play();
            }
            catch{}
        }
        public void ShowBalloonTip(string tipTitle, string tipText, bool playSound = false)
        {
            // The balloon is requested for 5000 ms with an info icon.
            niOpcoes.ShowBalloonTip(5000, tipTitle, tipText, ToolTipIcon.Info);
            if (playSound) PlaySound();
        }
        private void ToggleTimers(bool enabled)
        {
            // Only these three timers are affected; tClock keeps ticking and tToken is handled by
            // ToggleTimerToken.
            tEntregue.Enabled = tPedidos.Enabled = tStatus.Enabled = enabled;
            if (enabled)
            {
                tEntregue.Start();
                tPedidos.Start();
                tStatus.Start();
            }
            else
            {
                tEntregue.Stop();
                tPedidos.Stop();
                tStatus.Stop();
            }
        }
        public void ToggleTimerToken(bool enabled)
        {
            // Enabling the token timer also clears IsSearchingToken; disabling leaves that flag as
            // it is.
            tToken.Enabled = enabled;
            if (enabled)
            {
                tToken.Start();
                IsSearchingToken = false;
            }
            else tToken.Stop();
        }
        #endregion    
        #region Wires
        /// <summary>
        /// Disposing the tray icon removes it from the notification area; the field is then nulled
        /// so later code sees no icon.
        /// </summary>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.tEntregue != null)
                this.tEntregue.Dispose();
            if (this.tPedidos != null)
                this.tPedidos.Dispose();
            if (this.tStatus != null)
                this.tStatus.Dispose();
            if (this.tToken != null)
                this.tToken.Dispose();
            if (this.playernotify != null)
                this.playernotify.Dispose();
            if (this.niOpcoes != null)
            {
                this.niOpcoes.Dispose();
                niOpcoes = null;
            }
        }
        #endregion
        #endregion
    }
}
