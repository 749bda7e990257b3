/*
 * Acts as the main window for a presenter: it builds the sidebar, content area, footer, tray icon
 * and status timer, then creates MainFormPresenter with itself as the view. It does not handle
 * clicks itself. Its events pass the presenter's handlers straight onto the matching controls, so
 * the presenter does the work. It gives the presenter content and menu sizes and the control
 * collections to fill. Every window message is also shown to the presenter. The form also
 * registers itself as the global notifier in Configs.
 */
using PelriRa.Presenters;
using PelriRa.Properties;

using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using RaldeRa;

namespace PelriRa.Views
{
    public partial class MainForm : Form, IMainFormView, INotificaView
    {
        readonly SoundPlayer playerNotify;
        readonly MainFormPresenter presenter;

        public MainForm()
        {
            InitializeComponent();

            Icon = Resources.Icon;

            playerNotify = new SoundPlayer(Resources.Notification);
            // Starts loading the notification sound in the background so the constructor does not
            // wait on it.
            playerNotify.LoadAsync();

            // Starts the menu collapsed at 65 pixels. This matches pLayout's 65-pixel left
            // padding, so the collapsed menu sits beside the content rather than over it.
            pMenu.Width = pMenu.MinimumSize.Width;

            niOpcoes.Icon = Resources.Icon;

            // The presenter is created only after the controls and icons are set up, because it
            // receives this fully built view.
            presenter = new MainFormPresenter(this);

            Configs.Notificar = this;
            // Disposing the tray icon on close removes it from the notification area right away
            // instead of leaving it until finalization.
            FormClosed += (s, e) => niOpcoes.Dispose();

            // Binds the footer label to Configs.LogText's Text property, so new log text shows up
            // in the footer.
            lblLogGeral.DataBindings.Add("Text", Configs.LogText, "Text");
        }

        ~MainForm()
        {
            if (niOpcoes != null)
            {
                niOpcoes.Icon = null;
                niOpcoes.Dispose();
            }

            playerNotify?.Dispose();
        }

        #region Implementação de IMainFormView

        /// <summary>
        /// These explicit implementations reroute interface subscriptions onto the Form's own
        /// events.
        /// </summary>
        event FormClosedEventHandler IMainFormView.FormClosed
        {
            add { FormClosed += value; }
            remove { FormClosed -= value; }
        }

        event FormClosingEventHandler IMainFormView.FormClosing
        {
            add { FormClosing += value; }
            remove { FormClosing -= value; }
        }

        event EventHandler IMainFormView.Load
        {
            add { Load += value; }
            remove { Load -= value; }
        }

        event EventHandler IMainFormView.Resize
        {
            add { Resize += value; }
            remove { Resize -= value; }
        }

        event EventHandler IMainFormView.Shown
        {
            add { Shown += value; }
            remove { Shown -= value; }
        }

        FormWindowState IMainFormView.WindowState
        {
            get => WindowState;
            set => WindowState = value;
        }

        void IMainFormView.Activate() => Activate();

        void IMainFormView.Close() => Close();

        object IMainFormView.Invoke(Delegate method) => Invoke(method);

        Point IMainFormView.PointToClient(Point p) => PointToClient(p);
        
        #endregion

        protected override void WndProc(ref Message m)
        {
            // Every message number reaches the presenter, which can react, such as by closing the
            // menu, before normal handling runs.
            presenter.CloseMenuMessage(m.Msg);
            base.WndProc(ref m);
        }
        
        public string Clock
        {
            set => lblClock.Text = value;
        }

        public System.Windows.Forms.Control.ControlCollection ConteudoControls => pConteudo.Controls;

        public int ConteudoHeight => pConteudo.Height;
        
        public int ConteudoWidth => pConteudo.Width;
        
        public System.Windows.Forms.Control.ControlCollection FooterControls => flpFooter.Controls;

        /// <summary>
        /// Any value set here is held by WinForms between the designer limits of 65 and 220.
        /// </summary>
        public int MenuWidth { get => pMenu.Width; set => pMenu.Width = value; }

        public int MaxMenuWidth => pMenu.MaximumSize.Width;

        public int MinMenuWidth => pMenu.MinimumSize.Width;

        public event EventHandler ConfigsClick
        {
            add { btnConfigs.Click += value; }
            remove { btnConfigs.Click -= value; }
        }

        /// <summary>
        /// btnFecharMenu is zero-sized and is the form's CancelButton, so pressing Esc raises this
        /// event.
        /// </summary>
        public event EventHandler FecharMenuClick
        {
            add { btnFecharMenu.Click += value; }
            remove { btnFecharMenu.Click -= value; }
        }

        public event EventHandler HomeClick
        {
            add { btnHome.Click += value; }
            remove { btnHome.Click -= value; }
        }

        public event EventHandler NotificationClick
        {
            // Both a double-click on the tray icon and a click on its balloon call the same
            // handler.
            add { niOpcoes.DoubleClick += value; niOpcoes.BalloonTipClicked += value; }
            remove { niOpcoes.DoubleClick -= value; niOpcoes.BalloonTipClicked -= value; }
        }

        public event EventHandler PausarClick
        {
            add { btnPausar.Click += value; }
            remove { btnPausar.Click -= value; }
        }

        public event EventHandler SairClick
        {
            // The sidebar button and the tray menu item share one handler.
            add { btnSair.Click += value; tsmiSair.Click += value; }
            remove { btnSair.Click -= value; tsmiSair.Click -= value; }
        }

        public event EventHandler SobreClick
        {
            add { btnSobre.Click += value; }
            remove { btnSobre.Click -= value; }
        }

        public event EventHandler StatusTick
        {
            // The timer is enabled from the start with a 30000 ms interval, so it ticks every 30
            // seconds.
            add { tStatus.Tick += value; }
            remove { tStatus.Tick -= value; }
        }

        public event EventHandler SuporteClick
        {
            add { btnSupport.Click += value; }
            remove { btnSupport.Click -= value; }
        }

        public event EventHandler ToggleMenuClick
        {
            add { btnToggleMenu.Click += value; }
            remove { btnToggleMenu.Click -= value; }
        }

        public void GoHome()
        {
            btnHome.Focus();
            // PerformClick runs the HomeClick subscribers as if the user had clicked.
            btnHome.PerformClick();
        }

        /// <summary>
        /// pMenu sits at the form's origin, so a point converted with the form's PointToClient
        /// lines up with the menu's client rectangle.
        /// </summary>
        public bool MenuContains(Point pt) => pMenu.ClientRectangle.Contains(pt);

        public void PlaySound()
        {
            // Any exception from playback is discarded, so a notification still goes ahead without
            // sound.
            try
            {
                playerNotify.Play();
            }
            catch { }
        }

        public void ShowBalloonTip(string tipTitle, string tipText, bool playSound = false)
        {
            // The balloon is requested for 5000 ms.
            niOpcoes.ShowBalloonTip(5000, tipTitle, tipText, ToolTipIcon.Info);

            if (playSound)
                PlaySound();
        }
    }
}
