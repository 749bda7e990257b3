/*
 * Runs as a Windows service that backs up the databases of up to three systems on a schedule and
 * copies a folder of XML documents. OnStart reads folders and on/off switches from
 * configBackup.ini into properties that all the timer handlers share. It then starts the database
 * timer and, if the XML source folder exists, the XML timer. A third timer polls for a trigger
 * file that starts an immediate database run. Every database job goes through
 * ControlBackup.StartProcess, once for the primary folder and again for the optional secondary
 * one, and XML copies go through ControlBackup.BackupXML.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace BackupDRADATOSystem
{
    public class BackupService : ServiceBase
    {
        private IContainer components;
        /// <summary>
        /// Polls every 100 ms for the manual trigger file, because no Interval is set and 100 ms is
        /// the Timer default; it is enabled from construction.
        /// </summary>
        private System.Timers.Timer timerManual;
        /// <summary>
        /// Fires every two hours (7.2E+06 ms) to copy XML files; it is started only in OnStart.
        /// </summary>
        private System.Timers.Timer timerXML;
        /// <summary>
        /// Database backup timer: a one-shot at first, then switched in OnStart to repeat every 30
        /// minutes.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// The ElmeVex, DRADATOLoja and CEVSis switches enable a system only when they are exactly
        /// "1". The *Local2 folders are optional second destinations that are skipped when blank.
        /// </summary>
        private string ElmeVex { get; set; }
        private string ElmeVexErr { get; set; }
        private string ElmeVexLocalMySQL { get; set; }
        private string ElmeVexLog { get; set; }
        private string ElmeVexLocal { get; set; }
        private string ElmeVexLocal2 { get; set; }
        private string DRADATOLoja { get; set; }
        private string DRADATOLojaDir { get; set; }
        private string DRADATOLojaLocalMySQL { get; set; }
        private string DRADATOLojaLog { get; set; }
        private string DRADATOLojaLocal { get; set; }
        private string DRADATOLojaLocal2 { get; set; }
        private string DRADATOLojaSenha { get; set; }
        private string CEVSis { get; set; }
        private string CEVSisLocalMySQL { get; set; }
        private string CEVSisLog { get; set; }
        private string CEVSisLocal { get; set; }
        private string CEVSisLocal2 { get; set; }
        /// <summary>
        /// Source folder of XML documents; whether it exists also decides whether the wpsdfe
        /// database is backed up.
        /// </summary>
        private string XMLLocal { get; } = @"C:\ElmeVex\DFe\nfesaida";
        private string XMLLocalBackup { get; } = @"C:\ElmeVex\backups\XML";
        /// <summary>
        /// Cleared while a BackupXML run is in progress, so a tick that arrives before that run
        /// finishes is skipped rather than starting a second copy.
        /// </summary>
        private bool fazerBkpXML = true;

        public BackupService()
        {
            InitializeComponent();
        }
        protected async override void OnStart(string[] args)
        {
            LogClass.WriteLog("Inicio do serviço de backup");

            // Each setting comes from configBackup.ini beside the executable, and the last
            // argument is its default. Only ElmeVex defaults to "1", so with no ini file only the
            // elmevex backup runs, plus wpsdfe if XMLLocal exists.
            ElmeVex = ExternalMethods.INIGetKeyValue("Backup", "ElmeVex", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), "1");
            ElmeVexLocalMySQL = ExternalMethods.INIGetKeyValue("Backup", "ElmeVexMysql", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), @"C:\ElmeVex\xampp\mysql\bin\");
            ElmeVexLog = ExternalMethods.INIGetKeyValue("Backup", "ElmeVexDefaultLog", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), @"C:\ElmeVex\backups\");
            ElmeVexLocal = ExternalMethods.INIGetKeyValue("Backup", "ElmeVexlocal", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), @"C:\ElmeVex\backups\");
            ElmeVexLocal2 = ExternalMethods.INIGetKeyValue("Backup", "ElmeVexlocalsecundario", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), @"");

            DRADATOLoja = ExternalMethods.INIGetKeyValue("Backup", "WPSLOJA", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), "");
            DRADATOLojaDir = ExternalMethods.INIGetKeyValue("Backup", "WPSLOJADir", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), @"C:\wpsloja\");
            DRADATOLojaLocalMySQL = ExternalMethods.INIGetKeyValue("Backup", "WPSLOJAMysql", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), "");
            DRADATOLojaLog = ExternalMethods.INIGetKeyValue("Backup", "WPSLOJADefaultLog", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), "");
            DRADATOLojaLocal = ExternalMethods.INIGetKeyValue("Backup", "WPSLOJAlocal", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), @"C:\wpsloja\backups\");
            DRADATOLojaLocal2 = ExternalMethods.INIGetKeyValue("Backup", "WPSLOJAlocalsecundario", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), @"");
            // The path is built by plain concatenation, so DRADATOLojaDir needs a trailing
            // backslash: "C:\wpsloja" would give "C:\wpslojaconfig.ini".
            DRADATOLojaSenha = ExternalMethods.INIGetKeyValue("Estoque", "Senha", DRADATOLojaDir + "config.ini", "<ESTOQUE_DB_PASSWORD>");

            CEVSis = ExternalMethods.INIGetKeyValue("Backup", "CEVSIS", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), "");
            CEVSisLocalMySQL = ExternalMethods.INIGetKeyValue("Backup", "CEVSISMysql", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), "");
            CEVSisLog = ExternalMethods.INIGetKeyValue("Backup", "CEVSISDefaultLog", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), "");
            CEVSisLocal = ExternalMethods.INIGetKeyValue("Backup", "CEVSISlocal", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), @"C:\cevsis\backups\");
            CEVSisLocal2 = ExternalMethods.INIGetKeyValue("Backup", "CEVSISlocalsecundario", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configBackup.ini"), @"");

            // The database timer runs only if at least one system is enabled.
            if (ElmeVex == "1" || DRADATOLoja == "1" || CEVSis == "1")
            {
                // With AutoReset false and the default 100 ms Interval, this start gives one
                // backup run about 100 ms after OnStart.
                timer.Start();
                // Waiting 110 ms lets that first tick fire before the interval is changed below.
                await Task.Factory.StartNew(() => Thread.Sleep(110));
                // From then on the timer repeats every 1,800,000 ms.
                timer.Interval = TimeSpan.FromMinutes(30).TotalMilliseconds; //30 minutos
                timer.AutoReset = true;
                timer.Start();
            }
            // XML backups are scheduled only if the source folder exists at start-up, so a folder
            // created later is picked up only after a restart.
            if (Directory.Exists(XMLLocal))
                timerXML.Start();
        }
        /// <summary>
        /// Stops all three timers; a run already in progress is not awaited here.
        /// </summary>
        protected override void OnStop()
        {
            LogClass.WriteLog("Backup do banco está sendo desligado");
            timer.Stop();
            timerXML.Stop();
            timerManual.Stop();
        }

        /// <summary>
        /// Runs the enabled backups one after another, because each StartProcess call is awaited
        /// before the next. The order is elmevex, wpsdfe, wpsestoque, then cevsis, each to its
        /// primary folder and then to its secondary folder if one is set.
        /// </summary>
        private async void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (ElmeVex == "1")
            {
                // A subfolder and a trailing backslash are appended: ElmeVexLocal
                // "C:\ElmeVex\backups\" becomes "C:\ElmeVex\backups\elmevex\".
                await ControlBackup.StartProcess
                (
                    Path.Combine(ElmeVexLocal, @"elmevex") + @"\",
                    "elmevex",
                    ElmeVexLocalMySQL,
                    ElmeVexLog,
                    "root",
                    "<ELMEVEX_DB_PASSWORD>"

                );
                if (!string.IsNullOrWhiteSpace(ElmeVexLocal2))
                {
                    await ControlBackup.StartProcess
                    (
                        Path.Combine(ElmeVexLocal2, @"elmevex") + @"\",
                        "elmevex",
                        ElmeVexLocalMySQL,
                        ElmeVexLog,
                        "root",
                        "<ELMEVEX_DB_PASSWORD>"

                    );
                }

                // wpsdfe is backed up only together with elmevex, and only when the XML source
                // folder exists.
                if (Directory.Exists(XMLLocal))
                {
                    await ControlBackup.StartProcess
                    (
                        Path.Combine(ElmeVexLocal, @"wpsdfe") + @"\",
                        "wpsdfe",
                        ElmeVexLocalMySQL,
                        ElmeVexLog,
                        "root",
                        "<ELMEVEX_DB_PASSWORD>"

                    );
                    if (!string.IsNullOrWhiteSpace(ElmeVexLocal2))
                    {
                        await ControlBackup.StartProcess
                        (
                            Path.Combine(ElmeVexLocal2, @"wpsdfe") + @"\",
                            "wpsdfe",
                            ElmeVexLocalMySQL,
                            ElmeVexLog,
                            "root",
                            "<ELMEVEX_DB_PASSWORD>"

                        );
                    }
                }
            }
            // Unlike the ElmeVex jobs, wpsestoque and cevsis are written straight into the
            // configured folders with no subfolder appended.
            if (DRADATOLoja == "1")
            {
                // Uses the password read from config.ini in DRADATOLojaDir.
                await ControlBackup.StartProcess
                (
                    DRADATOLojaLocal,
                    "wpsestoque",
                    DRADATOLojaLocalMySQL,
                    DRADATOLojaLog,
                    "root",
                    DRADATOLojaSenha
                );
                if (!string.IsNullOrWhiteSpace(DRADATOLojaLocal2))
                {
                    await ControlBackup.StartProcess
                    (
                        DRADATOLojaLocal2,
                        "wpsestoque",
                        DRADATOLojaLocalMySQL,
                        DRADATOLojaLog,
                        "root",
                        DRADATOLojaSenha
                    );
                }
            }
            // cevsis uses its own database account rather than root.
            if (CEVSis == "1")
            {
                await ControlBackup.StartProcess
                (
                    CEVSisLocal,
                    "cevsis",
                    CEVSisLocalMySQL,
                    CEVSisLog,
                    "backupuser",
                    "<CEVSIS_DB_PASSWORD>"
                );
                if (!string.IsNullOrWhiteSpace(CEVSisLocal2))
                {
                    await ControlBackup.StartProcess
                    (
                        CEVSisLocal2,
                        "cevsis",
                        CEVSisLocalMySQL,
                        CEVSisLog,
                        "backupuser",
                        "<CEVSIS_DB_PASSWORD>"
                    );
                }
            }
        }
        /// <summary>
        /// Skips the run if the source folder is gone or a previous copy is still running.
        /// </summary>
        private async void TimerXML_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Directory.Exists(XMLLocal) && fazerBkpXML)
            {
                fazerBkpXML = false;
                await ControlBackup.BackupXML(XMLLocal, XMLLocalBackup);
                fazerBkpXML = true;
            }

        }
        /// <summary>
        /// Lets an operator request an immediate database backup by creating iniciarBkpManual.txt
        /// in LogClass.Directory, which the 100 ms polling picks up.
        /// </summary>
        private void TimerManual_Elapsed(object sender, ElapsedEventArgs e)
        {
            var file = LogClass.Directory + "iniciarBkpManual.txt";
            if (File.Exists(file))
            {
                // The file is deleted before the run so the next poll does not start another.
                File.Delete(file);
                // Calls the scheduled handler directly, so a manual run backs up the same enabled
                // systems as the 30-minute timer.
                Timer_Elapsed(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Only timerManual is enabled here; timer and timerXML wait for OnStart, which relies on
        /// timer still having AutoReset false and the default interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.timerManual = new System.Timers.Timer();
            this.timerXML = new System.Timers.Timer();
            this.timer = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.timerManual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerXML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timer)).BeginInit();
            // 
            // timerManual
            // 
            this.timerManual.Enabled = true;
            this.timerManual.Elapsed += new System.Timers.ElapsedEventHandler(this.TimerManual_Elapsed);
            // 
            // timerXML
            // 
            this.timerXML.Interval = 7.2E+06D;
            this.timerXML.Elapsed += new System.Timers.ElapsedEventHandler(this.TimerXML_Elapsed);
            // 
            // timer
            // 
            this.timer.AutoReset = false;
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.Timer_Elapsed);
            // 
            // BackupService
            // 
            this.ServiceName = "BackupService";
            ((System.ComponentModel.ISupportInitialize)(this.timerManual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerXML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timer)).EndInit();

        }
    }
}
