/*
 * Hosts the main window: a left menu panel whose buttons swap one borderless child form at a time
 * into the content panel, and a footer that mirrors the shared log text. On load it exits if the
 * process check in Configuracoes returns true, records serial and version, trims logs, then runs
 * the configuration check. That check, repeated every 300000 ms (five minutes) by the token timer,
 * either sends the user to settings when no token is stored or copies token and port into the
 * static Configuracoes fields and shows the orders screen. A one-second timer refreshes the clock
 * and the footer text.
 */
using MelreLix.Configuracoes;
using MelreLix.Modulos;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Security.AccessControl;

namespace MelreLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// True only while the orders screen is the embedded form; every other menu screen clears
        /// it, so the next validation, including a token timer tick, replaces that screen with
        /// orders whenever a token is present.
        /// </summary>
        private bool formPedidosAberto;
        public Form1()
        {
            InitializeComponent();
            this.Text = $"VALRALIN Dordabex {ProductVersion}";
            // Stored in the shared static settings so other code can read the running version.
            Configuracoes.Configuracoes.versao = ProductVersion;
        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            // Toggles between full and collapsed width; the designer's MinimumSize of 65 holds the
            // collapsed width at 65, which equals pLayout's left padding, so the content panel is
            // not covered.
            if (pMenu.Width == 220)
            {
                pMenu.Width = 24;
            }
            else
            {
                pMenu.Width = 220;
            }
            pMenu.Top = btnLojas.Top;
        }

        private void btnPedidos_Click(object sender, EventArgs e)
        {
            ValidacaoDeDadosDeEntrada();
        }

        /// <summary>
        /// TopLevel must be false before a Form can be added to pConteudo as a child control, and
        /// clearing first leaves only one hosted screen. Exceptions are written to the log rather
        /// than rethrown.
        /// </summary>
        private void AbrirTelaPedidos()
        {
            try
            {
                pConteudo.Controls.Clear();
                FormPedidos ff = new FormPedidos();
                ff.TopLevel = false;
                ff.AutoScroll = true;
                ff.FormBorderStyle = FormBorderStyle.None;
                ff.Dock = DockStyle.Fill;
                pConteudo.Controls.Add(ff);
                pMenu.Height = btnLojas.Height;
                pMenu.Width = 24;
                pMenu.Top = btnLojas.Top;
                this.formPedidosAberto = true;
                ff.Show();
            }
            catch (Exception ex)
            {
                Logs.GravarLog(ex.Message, true);
            }
        }

        private async Task PegarTokenAsync()
        {
            await Acoes.PegarToken();
        }

        /// <summary>
        /// Returns false and opens settings when there is no configuration or the first row's token
        /// is empty; otherwise stores the token, switches the operation mode and returns true.
        /// </summary>
        private bool ValidacaoDeDadosDeEntrada()
        {
            var config = Acoes.VerificarConfiguracoes();
            if (config is null || config != null && config.Rows[0]["token"].ToString() == "")
            {
                Logs.GravarLog("Loja sem configuração / token definido.", true);
                btnAjustes.PerformClick();
                return false;
            }
            else
            {
                Configuracoes.Configuracoes.token = config.Rows[0]["token"].ToString();
                try
                {
                    // The port is read from the token column of the second row; when that row is
                    // missing the exception is swallowed and the previous port value stays.
                    Configuracoes.Configuracoes.porta = config.Rows[1]["token"].ToString();
                }
                catch { }

                Configuracoes.Configuracoes.ModoDeOperacao(true);
                // Skips rebuilding while orders is already shown, so repeated timer ticks do not
                // reset that screen.
                if (!formPedidosAberto) AbrirTelaPedidos();
            }

            return true;
        }

        /// <summary>
        /// Same hosting steps as the orders screen but with the settings form; validation also
        /// reaches this handler through PerformClick when the token is missing.
        /// </summary>
        private void btnAjustes_Click(object sender, EventArgs e)
        {
            try
            {
                pConteudo.Controls.Clear();
                FormConfiguracoes ff = new FormConfiguracoes();
                ff.TopLevel = false;
                ff.AutoScroll = true;
                ff.FormBorderStyle = FormBorderStyle.None;
                ff.Dock = DockStyle.Fill;
                pConteudo.Controls.Add(ff);
                pMenu.Height = btnLojas.Height;
                pMenu.Width = 24;
                pMenu.Top = btnLojas.Top;
                this.formPedidosAberto = false;
                ff.Show();
            }
            catch (Exception ex)
            {
                Logs.GravarLog(ex.Message, true);
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // When the process check returns true the application exits before any serial, version
            // or log work is done.
            if (Configuracoes.Configuracoes.VerificarOperacaoRecorrenteDeProcesso())
            {
                Application.Exit();
                return;
            }

            Configuracoes.Configuracoes.GravarSerialEVersao();

            Configuracoes.Configuracoes.ModoDeOperacao(true);
            Logs.RemoverUltimosLogs(5);

            // DoEvents lets the form paint and the welcome message appear before Sleep blocks the
            // UI thread for two seconds ahead of the first validation.
            Application.DoEvents();
            Logs.GravarLog($"Seja bem vindo ao integrador VALRALIN OiMenu", true);
            Application.DoEvents();
            System.Threading.Thread.Sleep(2000);
            ValidacaoDeDadosDeEntrada();
        }

        private void tToken_Tick(object sender, EventArgs e)
        {
            ValidacaoDeDadosDeEntrada();
        }

        /// <summary>
        /// Runs every 1000 ms; the footer shows whatever text Configuracoes.log holds at each tick,
        /// so new log text appears within a second.
        /// </summary>
        private void timerHora_Tick(object sender, EventArgs e)
        {
            lblClock.Text = DateTime.Now.ToString("HH:mm:ss");
            Application.DoEvents();
            this.lblLogGeral.Text = Configuracoes.Configuracoes.log;
            Application.DoEvents();
        }

        private void lblLogGeral_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                DateTime _base = DateTime.Now;
                Process.Start($"{Application.StartupPath}\\oimenu\\logs_geral_{_base:dd-MM-yyyy}.txt");
            }
            catch { }
        }

        /// <summary>
        /// Opens the same settings form as Ajustes and likewise marks orders as closed.
        /// </summary>
        private void btnLojas_Click(object sender, EventArgs e)
        {
            try
            {
                pConteudo.Controls.Clear();
                FormConfiguracoes ff = new FormConfiguracoes();
                ff.TopLevel = false;
                ff.AutoScroll = true;
                ff.FormBorderStyle = FormBorderStyle.None;
                ff.Dock = DockStyle.Fill;
                pConteudo.Controls.Add(ff);
                pMenu.Height = btnLojas.Height;
                pMenu.Width = 24;
                pMenu.Top = btnLojas.Top;
                this.formPedidosAberto = false;
                ff.Show();
            }
            catch (Exception ex)
            {
                Logs.GravarLog(ex.Message, true);
            }
        }

        /// <summary>
        /// The support and about screens use the same hosting pattern and leave orders marked
        /// closed.
        /// </summary>
        private void btnSuporte_Click(object sender, EventArgs e)
        {
            try
            {
                pConteudo.Controls.Clear();
                FormSuporte ff = new FormSuporte();
                ff.TopLevel = false;
                ff.AutoScroll = true;
                ff.FormBorderStyle = FormBorderStyle.None;
                ff.Dock = DockStyle.Fill;
                pConteudo.Controls.Add(ff);
                pMenu.Height = btnLojas.Height;
                pMenu.Width = 24;
                pMenu.Top = btnLojas.Top;
                this.formPedidosAberto = false;
                ff.Show();

            }
            catch (Exception ex)
            {
                Logs.GravarLog(ex.Message, true);
            }
        }

        private void btnSobre_Click(object sender, EventArgs e)
        {
            try
            {
                pConteudo.Controls.Clear();
                FormSobre ff = new FormSobre();
                ff.TopLevel = false;
                ff.AutoScroll = true;
                ff.FormBorderStyle = FormBorderStyle.None;
                ff.Dock = DockStyle.Fill;
                pConteudo.Controls.Add(ff);
                pMenu.Height = btnLojas.Height;
                pMenu.Width = 24;
                pMenu.Top = btnLojas.Top;
                this.formPedidosAberto = false;
                ff.Show();
            }
            catch (Exception ex)
            {
                Logs.GravarLog(ex.Message, true);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens today's general log, named with two-digit day, two-digit month and four-digit
        /// year, from the oimenu folder under the startup path; a missing file or a failure to
        /// start it is ignored.
        /// </summary>
        private void lblLogGeral_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DateTime _base = DateTime.Now;
                Process.Start($"{Application.StartupPath}\\oimenu\\logs_geral_{_base:dd-MM-yyyy}.txt");
            }
            catch { }
        }
    }
}
