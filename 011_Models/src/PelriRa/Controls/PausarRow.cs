/*
 * A user control for one store row, with a checkbox, the store name, a status light and a
 * countdown. Setting Status picks the label text and colour and repaints the label, whose Paint
 * handler draws a shadowed circle in that colour. PausarResumir toggles a pause: it saves the
 * current status, shows PAUSED and starts a BackgroundWorker that counts down once per second.
 * When the count ends or is cancelled, the worker is disposed and the saved status comes back. A
 * non-null bgwRegressiva means a pause is running.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelriRa
{
    public partial class PausarRow : UserControl
    {
        private StatusLoja pausedStatus,
                           status;

        /// <summary>
        /// Silver until Status first changes.
        /// </summary>
        private Color StatusColor { get; set; } = Color.Silver;

        #region Construtor, Property e Events

        public PausarRow()
        {
            InitializeComponent();
        }

        [DefaultValue(false)]
        public bool Checked
        {
            get => ckbItem.Checked;
            set => ckbItem.Checked = value;
        }

        [DefaultValue("")]
        public string Loja
        {
            get => lblLoja.Text;
            set => lblLoja.Text = value;
        }

        [DefaultValue(StatusLoja.CLOSED)]
        [Bindable(true, BindingDirection.TwoWay)]
        public StatusLoja Status
        {
            get => status;
            set
            {
                // Setting the current value again does nothing, so no repaint happens.
                if (value != status)
                {
                    status = value;

                    if (value == StatusLoja.OPENED || value == StatusLoja.WARNING)
                    {
                        lblStatus.Text = "Online";
                        StatusColor = value == StatusLoja.OPENED ? Color.LimeGreen : Color.Gold;
                    }
                    else if (value == StatusLoja.PAUSED)
                    {
                        lblStatus.Text = "Pausada";
                        StatusColor = Color.DodgerBlue;
                    }
                    else
                    {
                        lblStatus.Text = "Offline";
                        // ERROR shows red, and every other offline value shows light gray.
                        StatusColor = value == StatusLoja.ERROR ? Color.Red : Color.LightGray;
                    }

                    lblStatus.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Subscribers attach straight to the checkbox event, so the sender they receive is the
        /// CheckBox, not this row.
        /// </summary>
        public event EventHandler CheckedChanged
        {
            add => ckbItem.CheckedChanged += value;
            remove => ckbItem.CheckedChanged -= value;
        }

        #endregion

        #region BackGroundWorker

        private void BgwRegressiva_DoWork(object sender, DoWorkEventArgs e)
        {
            int segundos = (int)e.Argument;
            var worker = (BackgroundWorker)sender;

            // Cancellation is checked only once per loop, so a cancel can take up to about a
            // second to end the worker.
            while (!e.Cancel && !worker.CancellationPending && segundos > 0)
            {
                // The count is taken before the decrement. 45 shows "45 seg", and 90 gives
                // Ceiling(90/60)=2, then the suffix test sees 89, so it shows "02 min".
                int contagem = segundos <= 60 ? segundos-- : (int)Math.Ceiling(segundos-- / (decimal)60);
                // ProgressChanged carries the text to the control's thread, where the label is
                // updated.
                bgwRegressiva.ReportProgress(0, $"{contagem:D2} {(segundos > 60 ? "min" : "seg")}");
                System.Threading.Thread.Sleep(1000);
            }
        }

        private void BgwRegressiva_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblContagem.Text = e.UserState.ToString();
        }

        /// <summary>
        /// Runs after a normal end or a cancel. Nulling the field lets the next PausarResumir start
        /// a new pause.
        /// </summary>
        private void BgwRegressiva_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblContagem.Text = "";
            bgwRegressiva.Dispose();
            bgwRegressiva = null;
            Status = pausedStatus;
        }

        #endregion

        private void LblStatus_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            Rectangle sender2Rect = ((Control)sender).ClientRectangle;
            // A 30x30 circle at x=13, centred vertically, so a 50-pixel label gives y=10. It sits
            // inside the label's 46-pixel left padding.
            Rectangle rect = new Rectangle(13, (sender2Rect.Height - 30) / 2, 30, 30);

            //Draw a shadow
            Color c = Color.FromArgb(16, 16, 16);

            // Eight offset ellipses with alpha 80, 70 … 10 are drawn before the coloured disk, so
            // only their edges show as a shadow.
            for (int i = 0; i < 8; i++)
            {
                using (SolidBrush sb = new SolidBrush(Color.FromArgb(80 - (i * 10), c)))
                {
                    e.Graphics.FillEllipse(sb, rect.X + i, rect.Y + (i * 0.7F), rect.Width, rect.Height);
                }
            }
            using (SolidBrush brush = new SolidBrush(StatusColor))
            {
                e.Graphics.FillEllipse(brush, rect);
            }
        }

        private void Pausar(int contagem)
        {
            // Saved before switching to PAUSED so that completion can restore it.
            pausedStatus = status;
            Status = StatusLoja.PAUSED;

            bgwRegressiva = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true,
            };

            bgwRegressiva.DoWork += new DoWorkEventHandler(BgwRegressiva_DoWork);
            bgwRegressiva.ProgressChanged += new ProgressChangedEventHandler(BgwRegressiva_ProgressChanged);
            bgwRegressiva.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgwRegressiva_RunWorkerCompleted);

            // contagem is the countdown length in seconds, and it arrives as e.Argument.
            bgwRegressiva.RunWorkerAsync(contagem);
        }

        public void PausarResumir(int contagem)
        {
            // While a pause runs, any call cancels it and contagem is ignored. When idle, a
            // contagem of zero or less does nothing.
            if (bgwRegressiva != null)
            {
                bgwRegressiva.CancelAsync();
            }
            else if (contagem > 0)
            {
                Pausar(contagem);
            }

            lblStatus.Invalidate();
        }

        private void PausarRow_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                // Sample text so the countdown column is visible in the designer.
                lblContagem.Text = "60 min";
            }
        }
    }
}
