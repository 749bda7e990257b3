/*
 * A Windows Forms window that installs, uninstalls, starts and stops a Windows service through
 * ServiceInstaller, either through four buttons or from the command line. When the first argument
 * is "-i" or "-u", Load minimizes the window and skips the status check, and Shown then runs
 * install-and-start or uninstall and closes the application. Otherwise Load queries the service
 * state and CheckService sets the label and button enablement to match it. Each button handler
 * shows a marquee progress bar while its operation is awaited, then refreshes the state through
 * CheckService.
 */
using InstallServiceBackup.Utilities;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading.Tasks;

namespace InstallServiceBackup
{
    public class ServiceInstallerForm : Form
    {
        /// <summary>
        /// Command-line arguments as received. Only the first element is examined, and Length is
        /// read directly, so the array must not be null.
        /// </summary>
        private readonly string[] args;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tlpLayout;
        private Label lblDescStatus;
        private Label lblStatus;
        private ProgressBar progressBar;
        private Button btnInstalar;
        private Button btnDesinstalar;
        private Button btnIniciar;
        private Button btnParar;

        public ServiceInstallerForm(string[] args)
        {
            InitializeComponent();
            // Storing args after InitializeComponent is enough because Load and Shown only fire
            // once the form is shown, after construction.
            this.args = args;
        }

        #region Eventos do Form
        private async void ServiceInstallerForm_Load(object sender, EventArgs e)
        {
            if (args.Length != 0 && (args[0] == "-i" || args[0] == "-u"))
            {
                // Unattended mode: the window stays minimized and no status query runs, because
                // Shown will perform the operation and exit.
                this.WindowState = FormWindowState.Minimized;
                return;
            }

            await CheckService();
        }

        private async void ServiceInstallerForm_Shown(object sender, EventArgs e)
        {
            if (args.Length == 0)
                return;

            // The try has no catch, so a failed install or uninstall is not reported here, but the
            // finally block still closes the form and exits.
            try
            {
                // Install and start if "-i" is passed as argument
                if (args[0] == "-i")
                {
                    // The service executable path is built from this program's base directory, so
                    // BackupDRADATOSystem.exe must sit in the same folder.
                    await ServiceInstaller.InstallAndStart(
                        "BackupDRADATOSystem",
                        "Backup automatico dos softwares da DRADATO Sistemas",
                        AppDomain.CurrentDomain.BaseDirectory + "BackupDRADATOSystem.exe");
                }

                // Uninstall the service if "-u" is passed as argument
                else if (args[0] == "-u")
                {
                    await ServiceInstaller.Uninstall();
                }
			}
			finally
			{
                this.Close();
                Application.Exit();
				Application.ExitThread();
			}
		}
        #endregion

        #region Ações
        /// <summary>
        /// Exactly one of Install and Uninstall is enabled in each case. Start is enabled only when
        /// the service is stopped, and Stop only when it is running.
        /// </summary>
        private async Task CheckService()
        {
            switch(await ServiceInstaller.GetServiceStatus())
            {
                case ServiceState.SERVICE_NOT_FOUND:
                    lblStatus.Text = "Desintalado";
                    lblStatus.ForeColor = Color.Gray;
                    btnInstalar.Enabled = true;
                    btnDesinstalar.Enabled = false;
                    btnIniciar.Enabled = false;
                    btnParar.Enabled = false;
                    break;

                case ServiceState.SERVICE_STOPPED:
                    lblStatus.Text = "Parado";
                    lblStatus.ForeColor = Color.Red;
                    btnInstalar.Enabled = false;
                    btnDesinstalar.Enabled = true;
                    btnIniciar.Enabled = true;
                    btnParar.Enabled = false;
                    break;

                case ServiceState.SERVICE_RUNNING:
                    lblStatus.Text = "Em execução";
                    lblStatus.ForeColor = Color.DarkGreen;
                    btnInstalar.Enabled = false;
                    btnDesinstalar.Enabled = true;
                    btnIniciar.Enabled = false;
                    btnParar.Enabled = true;
                    break;

                // Any other state is treated like an absent service, which leaves only Install
                // available.
                default:
                    lblStatus.Text = "Desconhecido";
                    lblStatus.ForeColor = SystemColors.MenuHighlight;
                    btnInstalar.Enabled = true;
                    btnDesinstalar.Enabled = false;
                    btnIniciar.Enabled = false;
                    btnParar.Enabled = false;
                    break;
            }
        }
        #endregion

        #region Botões

        private async void BtnDesinstalar_Click(object sender, EventArgs e)
        {
            try
            {
                // The marquee animates while the await yields to the UI thread. The finally block
                // restores Blocks style even when the operation throws.
                progressBar.Style = ProgressBarStyle.Marquee;
                await ServiceInstaller.Uninstall();
                await CheckService();
            }
            catch(Exception ex)
            {
                // Only exception messages beginning with "Não" are shown to the user. Any other
                // exception ends the handler silently, without refreshing the status.
                if (ex.Message.StartsWith("Não"))
                    MessageBox.Show(this, ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { progressBar.Style = ProgressBarStyle.Blocks; }
        }

        private async void BtnIniciar_Click(object sender, EventArgs e)
        {
            try
            {
                progressBar.Style = ProgressBarStyle.Marquee;
                await ServiceInstaller.StartService();
                await CheckService();
            }
            catch(Exception ex)
            {
                if (ex.Message.StartsWith("Não"))
                    MessageBox.Show(this, ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { progressBar.Style = ProgressBarStyle.Blocks; }
        }

        private async void BtnInstalar_Click(object sender, EventArgs e)
        {
            try
            {
                progressBar.Style = ProgressBarStyle.Marquee;
                // Uses the same service name, description and path as the "-i" command-line
                // install.
                await ServiceInstaller.InstallAndStart("BackupDRADATOSystem", "Backup automatico dos softwares da DRADATO Sistemas", AppDomain.CurrentDomain.BaseDirectory + "BackupDRADATOSystem.exe");
                await CheckService();
            }
            catch (Exception ex)
            {
                if (ex.Message.StartsWith("Não"))
                    MessageBox.Show(this, ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { progressBar.Style = ProgressBarStyle.Blocks; }
        }

        private async void BtnParar_Click(object sender, EventArgs e)
        {
            try
            {
                progressBar.Style = ProgressBarStyle.Marquee;
                await ServiceInstaller.StopService();
                await CheckService();
            }
            catch (Exception ex)
            {
                if (ex.Message.StartsWith("Não"))
                    MessageBox.Show(this, ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { progressBar.Style = ProgressBarStyle.Blocks; }
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a grid with four equal columns and three rows. The two status labels each span
        /// two columns in a 13-pixel top row. The progress bar spans all four columns in the
        /// stretching middle row. The four buttons fill the 29-pixel bottom row. This method also
        /// wires the Load, Shown and Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpLayout = new TableLayoutPanel();
            this.lblDescStatus = new Label();
            this.lblStatus = new Label();
            this.progressBar = new ProgressBar();
            this.btnInstalar = new Button();
            this.btnDesinstalar = new Button();
            this.btnIniciar = new Button();
            this.btnParar = new Button();
            this.tlpLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpLayout
            // 
            this.tlpLayout.ColumnCount = 4;
            this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpLayout.Controls.Add(this.lblDescStatus, 0, 0);
            this.tlpLayout.Controls.Add(this.lblStatus, 2, 0);
            this.tlpLayout.Controls.Add(this.progressBar, 0, 1);
            this.tlpLayout.Controls.Add(this.btnInstalar, 0, 2);
            this.tlpLayout.Controls.Add(this.btnDesinstalar, 1, 2);
            this.tlpLayout.Controls.Add(this.btnIniciar, 2, 2);
            this.tlpLayout.Controls.Add(this.btnParar, 3, 2);
            this.tlpLayout.Dock = DockStyle.Fill;
            this.tlpLayout.Location = new Point(12, 12);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 3;
            this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 13F));
            this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.tlpLayout.Size = new Size(323, 67);
            this.tlpLayout.TabIndex = 0;
            // 
            // lblDescStatus
            // 
            this.lblDescStatus.AutoSize = true;
            this.tlpLayout.SetColumnSpan(this.lblDescStatus, 2);
            this.lblDescStatus.Dock = DockStyle.Fill;
            this.lblDescStatus.Location = new Point(3, 0);
            this.lblDescStatus.Name = "lblDescStatus";
            this.lblDescStatus.Size = new Size(154, 13);
            this.lblDescStatus.TabIndex = 4;
            this.lblDescStatus.Text = "Status do Serviço:";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.tlpLayout.SetColumnSpan(this.lblStatus, 2);
            this.lblStatus.Dock = DockStyle.Fill;
            this.lblStatus.ForeColor = SystemColors.MenuHighlight;
            this.lblStatus.Location = new Point(163, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(157, 13);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "Desconhecido";
            this.lblStatus.TextAlign = ContentAlignment.TopRight;
            // 
            // progressBar
            // 
            this.tlpLayout.SetColumnSpan(this.progressBar, 4);
            this.progressBar.Dock = DockStyle.Fill;
            this.progressBar.Location = new Point(3, 16);
            this.progressBar.MarqueeAnimationSpeed = 40;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(317, 19);
            this.progressBar.TabIndex = 6;
            // 
            // btnInstalar
            // 
            this.btnInstalar.Dock = DockStyle.Fill;
            this.btnInstalar.Location = new Point(3, 41);
            this.btnInstalar.Name = "btnInstalar";
            this.btnInstalar.Size = new Size(74, 23);
            this.btnInstalar.TabIndex = 0;
            this.btnInstalar.Text = "Instalar";
            this.btnInstalar.UseVisualStyleBackColor = true;
            this.btnInstalar.Click += new EventHandler(this.BtnInstalar_Click);
            // 
            // btnDesinstalar
            // 
            this.btnDesinstalar.Dock = DockStyle.Fill;
            this.btnDesinstalar.Location = new Point(83, 41);
            this.btnDesinstalar.Name = "btnDesinstalar";
            this.btnDesinstalar.Size = new Size(74, 23);
            this.btnDesinstalar.TabIndex = 1;
            this.btnDesinstalar.Text = "Desinstalar";
            this.btnDesinstalar.UseVisualStyleBackColor = true;
            this.btnDesinstalar.Click += new EventHandler(this.BtnDesinstalar_Click);
            // 
            // btnIniciar
            // 
            this.btnIniciar.Dock = DockStyle.Fill;
            this.btnIniciar.Location = new Point(163, 41);
            this.btnIniciar.Name = "btnIniciar";
            this.btnIniciar.Size = new Size(74, 23);
            this.btnIniciar.TabIndex = 2;
            this.btnIniciar.Text = "Iniciar";
            this.btnIniciar.UseVisualStyleBackColor = true;
            this.btnIniciar.Click += new EventHandler(this.BtnIniciar_Click);
            // 
            // btnParar
            // 
            this.btnParar.Dock = DockStyle.Fill;
            this.btnParar.Location = new Point(243, 41);
            this.btnParar.Name = "btnParar";
            this.btnParar.Size = new Size(77, 23);
            this.btnParar.TabIndex = 3;
            this.btnParar.Text = "Parar";
            this.btnParar.UseVisualStyleBackColor = true;
            this.btnParar.Click += new EventHandler(this.BtnParar_Click);
            // 
            // ServiceInstallerForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(347, 91);
            this.Controls.Add(this.tlpLayout);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceInstallerForm";
            this.Padding = new Padding(12);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "InstallSevice Backup";
            this.Load += new EventHandler(this.ServiceInstallerForm_Load);
            this.Shown += new EventHandler(this.ServiceInstallerForm_Shown);
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
