/*
 * Drives the main window. It opens and closes the side menu with an animation timer and keeps a
 * one-second clock. It swaps a single embedded child form in the content area, and it polls each
 * linked store's status on StatusTick. HomeForm is created once and hidden, not closed, when
 * another child is opened. Every other child is closed and disposed when it is replaced. Status
 * polling runs off the UI thread. Log text updates are marshalled back to the view through Invoke.
 */
using Dapper;
using PelriRa.Models;
using PelriRa.Views;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PelriRa.Presenters
{
    public class MainFormPresenter : Presenter<IMainFormView>
    {
        /// <summary>
        /// Mouse-activate window message id, compared in CloseMenuMessage.
        /// </summary>
        private const int WM_MOUSEACTIVATE = 0X21;
        private Form childForm;
        /// <summary>
        /// True while the menu is collapsed. TSlide_Tick flips it only when an animation finishes.
        /// </summary>
        private bool hidden;
        /// <summary>
        /// Guards StatusTick so a new poll is skipped while the previous one is still running.
        /// </summary>
        private bool isPinging;
        /// <summary>
        /// Last window state other than minimized. NotificationClick uses it to restore the window.
        /// </summary>
        private FormWindowState lastWindowState;
        private readonly Timer tSlide;
        private readonly Timer tClock;
        private HomeForm homeForm;

        public MainFormPresenter(IMainFormView mainFormView) : base(mainFormView)
        {
            hidden = true;
            isPinging = false;
            View.ConfigsClick += ConfigsClick;
            View.FecharMenuClick += FecharMenuClick;
            View.FormClosed += FormClosed;
            View.FormClosing += FormClosing;
            View.HomeClick += HomeClick;
            View.Load += Load;
            View.NotificationClick += NotificationClick;
            View.PausarClick += PausarClick;
            View.Resize += Resize;
            View.SairClick += SairClick;
            View.Shown += Shown;
            View.SobreClick += SobreClick;
            View.StatusTick += StatusTick;
            View.SuporteClick += SuporteClick;
            View.ToggleMenuClick += ToggleMenuClick;
            // Created disabled. Each 30 ms tick moves the menu width by 10 until it reaches a
            // limit.
            tSlide = new Timer
            {
                Interval = 30
            };
            tSlide.Tick += TSlide_Tick;
            tClock = new Timer
            {
                Enabled = true,
                Interval = 1000
            };
            tClock.Tick += TClock_Tick;
            lastWindowState = FormWindowState.Normal;
        }

        private void FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing goes ahead only when the dialog returns Yes. Any other result cancels the
            // close.
            e.Cancel = new MessagesDialog("Ao fechar o QuameVel a sua loja também será fechada.\r\nTem certeza que deseja fechar?", retry: true, pergunta: true, pausar: true).ShowDialog(View) != DialogResult.Yes;
        }

        private void ConfigsClick(object sender, EventArgs e)
        {
            OpenChildForm(new ConfiguracoesForm());
        }

        private void FecharMenuClick(object sender, EventArgs e)
        {
            // Only starts the slide when the menu is open, so this always collapses and never
            // expands.
            if (!hidden)
            {
                tSlide.Start();
            }
        }

        private void FormClosed(object sender, FormClosedEventArgs e)
        {
            tClock.Stop();
            tClock.Dispose();
            tSlide.Stop();
            tSlide.Dispose();
            childForm.Close();
        }

        private void HomeClick(object sender, EventArgs e)
        {
            if (Configs.Credentials.Count > 0)
            {
                // Does nothing if HomeForm is already the current child.
                if (childForm == null || typeof(HomeForm) != childForm.GetType())
                {
                    if (childForm != null)
                    {
                        childForm.Close();
                    }
                    // HomeForm is built and shown only the first time. Later it is just made
                    // visible again, because OpenChildForm only hides it.
                    if (homeForm == null)
                    {
                        InitHome();
                        homeForm.Show();
                    }
                    homeForm.Visible = true;
                    childForm = homeForm;
                }
            }
        }

        private void Load(object sender, EventArgs e)
        {
            // The title carries the product version, and the welcome log message below reuses it.
            View.Text = "QuameVel - " + Application.ProductVersion;
            if (Configs.Credentials.Count > 0)
            {
                InitHome();
                homeForm.Show();
                childForm = homeForm;
            }
            else
            {
                // With no linked stores, the user is sent straight to the configuration form after
                // the welcome dialog.
                new MessagesDialog("Bem vindo ao QuameVel!\nVincule uma loja para começar a usar!").ShowDialog(View);
                ConfigsClick(sender, e);
            }
            Configs.LogText.Text = "Bem Vindo ao " + View.Text;
        }

        private void NotificationClick(object sender, EventArgs e)
        {
            View.WindowState = lastWindowState;
            View.Activate();
        }

        private void PausarClick(object sender, EventArgs e)
        {
            if (Configs.Credentials.Count > 0)
            {
                OpenChildForm(new PausarForm());
            }
        }

        private void Resize(object sender, EventArgs e)
        {
            // Minimizing is not recorded, so restoring from a notification returns to Normal or
            // Maximized.
            if (View.WindowState != FormWindowState.Minimized)
            {
                lastWindowState = View.WindowState;
            }
        }

        private void SairClick(object sender, EventArgs e)
        {
            View.Close();
        }

        private void Shown(object sender, EventArgs e)
        {
            View.Clock = DateTime.Now.ToString("HH:mm:ss");
        }

        private void SobreClick(object sender, EventArgs e)
        {
            OpenChildForm(new SobreForm());
        }

        private void SuporteClick(object sender, EventArgs e)
        {
            using var process = new Process();
            process.StartInfo.FileName = "https://jivo.chat/JIVO_WIDGET_ID";
            process.Start();
        }

        /// <summary>
        /// Polls each credential's store status and maps the returned state to StatusLoja.
        /// Credentials with an expired or blank access token are skipped.
        /// </summary>
        private async void StatusTick(object sender, EventArgs e)
        {
            if (!isPinging)
            {
                isPinging = true;
                // The loop runs on a worker thread. StatusLoja setters, and the
                // OnStatusLojaChanged callbacks they fire, run on that thread too.
                await Task.Run(async () =>
                {
                    foreach (var credential in Configs.Credentials)
                    {
                        if (!credential.Token.IsExpired && !string.IsNullOrWhiteSpace(credential.Token.AccessToken))
                        {
                            try
                            {
                                // Only the first element of the returned status list is used.
                                var statusLoja = (await IntgrIFood.GetStatusLojaAsync(credential.MerchantId, credential.Token.AccessToken))[0];
                                switch (statusLoja.State)
                                {
                                    case "ERROR":
                                        credential.StatusLoja = StatusLoja.ERROR;
                                        // LogText is bound to the view, so it is changed through
                                        // View.Invoke on the UI thread.
                                        View.Invoke(new MethodInvoker(delegate { Configs.LogText.Text = credential.Nome + ": Que pena! 😢 Ocorreu erro ao inciar a sua loja! "; }));
                                        LogToFile.SalvarLog("Loja com erro: " + statusLoja.Message?.Description);
                                        break;
                                    case "OK":
                                        credential.StatusLoja = StatusLoja.OPENED;
                                        // Clearing InterruptionId on an open or warning state
                                        // writes the empty id to the database, but only if it was
                                        // set.
                                        credential.InterruptionId = "";
                                        View.Invoke(new MethodInvoker(delegate { Configs.LogText.Text = credential.Nome + ": Que legal! 😁 Sua loja esta funcionando muito bem!"; }));
                                        LogToFile.SalvarLog("Loja aberta: " + statusLoja.Message?.Description);
                                        break;
                                    case "WARNING":
                                        credential.StatusLoja = StatusLoja.WARNING;
                                        credential.InterruptionId = "";
                                        View.Invoke(new MethodInvoker(delegate { Configs.LogText.Text = credential.Nome + ": Preciso de sua atenção! 🤔 A sua loja apresentou alguma restrição no funcionamento!"; }));
                                        LogToFile.SalvarLog("Loja aberta com restrição: " + statusLoja.Message?.Description);
                                        break;
                                    default:
                                        // Any other state counts as paused when a validation with
                                        // id "unavailabilities" is present, and as closed
                                        // otherwise.
                                        credential.StatusLoja = statusLoja.Validations.Find(v => v.Id == "unavailabilities") != null ? StatusLoja.PAUSED : StatusLoja.CLOSED;
                                        View.Invoke(new MethodInvoker(delegate { Configs.LogText.Text = credential.Nome + ": 😐 A sua está fechada neste momento!"; }));
                                        LogToFile.SalvarLog("Loja fechada: " + statusLoja.Message?.Description);
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                // The break ends the loop, so a failure on one store skips the
                                // remaining stores until the next tick.
                                LogToFile.SalvarLog("Erro ao recuperar Status da Loja " + ex.Message);
                                break;
                            }
                        }
                    }
                });
                // Reset only after the awaited task ends, which reopens the guard for the next
                // tick.
                isPinging = false;
            }
        }

        private void TClock_Tick(object sender, EventArgs e)
        {
            View.Clock = DateTime.Now.ToString("HH:mm:ss");
        }

        private void ToggleMenuClick(object sender, EventArgs e)
        {
            tSlide.Start();
        }

        /// <summary>
        /// Expanding adds 10 per tick and collapsing subtracts 10. The limits use &gt;= and &lt;=,
        /// so a width that jumps past them still stops the timer.
        /// </summary>
        private void TSlide_Tick(object sender, EventArgs e)
        {
            if (hidden)
            {
                View.MenuWidth += 10;
                if (View.MenuWidth >= View.MaxMenuWidth)
                {
                    tSlide.Stop();
                    hidden = false;
                    View.Refresh();
                }
            }
            else
            {
                View.MenuWidth -= 10;
                if (View.MenuWidth <= View.MinMenuWidth)
                {
                    tSlide.Stop();
                    hidden = true;
                    View.Refresh();
                }
            }
        }
        /// <summary>
        /// Starts the collapse when the open menu gets a mouse-activate message while the cursor is
        /// outside the menu.
        /// </summary>
        public void CloseMenuMessage(int msg)
        {
            // The cursor's screen position is converted to client coordinates before the menu hit
            // test.
            if (!hidden && !View.MenuContains(View.PointToClient(Cursor.Position)))
            {
                if (msg == WM_MOUSEACTIVATE)
                {
                    tSlide.Start();
                }
            }
        }

        private void InitHome()
        {
            homeForm = new HomeForm()
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                AutoScroll = true,
                MaximumSize = new Size(0, 0),
                Size = new Size(View.ConteudoWidth - 6, View.ConteudoWidth - 6)
            };
            // Disposed when closed, though OpenChildForm only hides it.
            homeForm.FormClosed += (s, ev) => homeForm.Dispose();
            View.ConteudoControls.Add(homeForm);
        }

        private void OpenChildForm(Form form)
        {
            // Asking for the same type as the current child does nothing, and the new form
            // instance is not shown or added.
            if (childForm == null || form.GetType() != childForm.GetType())
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                form.AutoScroll = true;
                form.MaximumSize = new Size(0, 0);
                form.Size = new Size(View.ConteudoWidth - 6, View.ConteudoWidth - 6);
                form.FormClosed += (sender, e) => form.Dispose();
                View.ConteudoControls.Add(form);
                form.Show();
                if (childForm != null)
                {
                    // HomeForm is only hidden so it can be shown again by HomeClick. Any other
                    // previous child is closed, which also disposes it.
                    if (childForm.GetType() == typeof(HomeForm))
                    {
                        homeForm.Visible = false;
                    }
                    else
                    {
                        childForm.Close();
                    }
                }
                childForm = form;
            }
        }
    }
}
