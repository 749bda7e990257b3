/*
 * Runs a borderless tray window that watches delivery orders for one store account and shows them
 * in a grid. On load it reads the account user, password and two flags (notify and automatic) from
 * a MySQL `config` table through `Integration`, then either builds an `IFOODIntegratorClass` and
 * shows a `Pedidos` view in `panel3`, or shows a `Config` view when the credentials are blank.
 * Timers drive the rest: `timer1` starts a polling thread every 30 s, `timer3` checks connectivity
 * every 10 s, `timer4` refreshes a clock each second, and `timerUpToken` rebuilds the integrator
 * every 25 minutes. `timer5` and `contagemDeTempo` run a store-pause countdown that sets
 * `lojaPausada`, which `VerificaIfoodPendentes` checks before it handles events. App setting
 * values are stored RSA-encrypted and Base64-encoded through `Encryption` and `Decryption`.
 */
using IFOODIntegrator;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace IFOODIntegration
{
  public class Form1 : Form
  {
    /// <summary>
    /// The orders view hosted in `panel3`. `Form1_Load` and `StartProcess` replace it, and
    /// `VerificaIfoodPendentes` reads and writes its `dataGridView1`.
    /// </summary>
    private Pedidos pedidos;
    /// <summary>
    /// `StartProcess`, `VerificaIfoodPendentes` and `timerUpToken_Tick` each rebuild this from
    /// `Credentials` and `Senha`. `VerificaIfoodPendentes` uses its `GetTK` value to decide whether
    /// to poll.
    /// </summary>
    private IFOODIntegratorClass integratorClass;
    /// <summary>
    /// Account user from the `POS_IFOOD` config row. The constructor sets it to "" before anything
    /// else, so the `Equals("")` checks in `Button1_Click` and `Timer1_Tick_1` work before the
    /// database has been read.
    /// </summary>
    public static string Credentials { get; internal set; }
    /// <summary>
    /// Account password from the `POS_IFOODSENHA` config row.
    /// </summary>
    public static string Senha { get; internal set; }
    /// <summary>
    /// True from a confirmed pause until `timer5` fires or the user reopens the store. While it is
    /// set, `VerificaIfoodPendentes` skips its event handling.
    /// </summary>
    public bool lojaPausada;
    /// <summary>
    /// True when the `IFOOD_AUTOMATICO` row holds "1". In that case pending rows are confirmed
    /// without user action and the notification text changes.
    /// </summary>
    public static bool FlagAutomatica { get; internal set; }
    /// <summary>
    /// True when the `IFOOD_NOTIFICACAO` row holds "1". It gates the pending-orders balloon and its
    /// sound.
    /// </summary>
    public static bool FlagNot { get; internal set; }
    /// <summary>
    /// 131072 is 0x20000, the window class style that `CreateParams` adds to give the borderless
    /// form a drop shadow.
    /// </summary>
    private const int CS_DROPSHADOW = 131072;
    private bool tratandoEntregas;
    /// <summary>
    /// Counts offline results from `timer3`. At 2 a balloon is shown and the count resets to 0. It
    /// is changed only inside `Invoke`, so always on the UI thread.
    /// </summary>
    private int count;
    /// <summary>
    /// Minutes left in the current pause. It is shown on `btnPausar` and reduced by one on each 60
    /// s `contagemDeTempo` tick.
    /// </summary>
    private int tempoContagemRegressiva;
    /// <summary>
    /// Lock object for event handling. `timer1` can start a new polling thread while an earlier one
    /// is still running, and this lock makes them take turns.
    /// </summary>
    private object obj = new object();
    /// <summary>
    /// Maps an order key to the value that came with its PLACED event. Terminal statuses remove the
    /// entry, and automatic confirmation attaches it to the order. At the end of each pass this
    /// same dictionary instance is handed to `pedidos`.
    /// </summary>
    private Dictionary<string, string> allAcknowledgmentEvents = new Dictionary<string, string>();
    private IContainer components;
    private Timer timer1;
    private Panel panel2;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem toolStripMenuItem1;
    private Timer timer2;
    private Panel tempoDesabilitarIfood;
    private Button button3;
    public NotifyIcon notifyIcon1;
    private Timer timer3;
    private Timer timer4;
    private Panel panel11;
    private Label label2;
    private Panel panel3;
    private Button button1;
    private Button button7;
    private Panel SidePanel;
    private Label label3;
    private PictureBox pictureBox1;
    private Panel panel5;
    private Panel panel6;
    private Panel panel7;
    private Panel panel8;
    private Label label5;
    private Panel panel9;
    private Panel panel10;
    private Panel panel1;
    private Timer timerUpToken;
    private Button button2;
    private Timer timer5;
    private Panel panel4;
    private Panel panel12;
    private TextBox txtTempoPausarLoja;
    private Button btnPausar;
    private Label label1;
    private Timer contagemDeTempo;

    /// <summary>
    /// `SendMessage` and `ReleaseCapture` let the borderless window be dragged. Releasing mouse
    /// capture and posting a non-client button-down on the caption makes Windows start a normal
    /// window move.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
    public static extern bool ReleaseCapture();

    /// <summary>
    /// 161 is 0xA1 (`WM_NCLBUTTONDOWN`) and 2 is `HT_CAPTION`. The drag handlers pass these values
    /// as literals rather than through the constants.
    /// </summary>
    public const int WM_NCLBUTTONDOWN = 161;
    public const int HT_CAPTION = 2;

    /// <summary>
    /// `FormBorderStyle` is `None`, so the window has no frame shadow of its own. This override ORs
    /// `CS_DROPSHADOW` into the class style before the handle is created.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams createParams = base.CreateParams;
        createParams.ClassStyle |= CS_DROPSHADOW;
        return createParams;
      }
    }

    /// <summary>
    /// Makes the tray icon visible and shows a 5-second info balloon. The third argument becomes
    /// the icon's hover text, not balloon content. Any exception is shown in a message box instead
    /// of being thrown.
    /// </summary>
    public void gerarNotificacao(
      string BalloonTipTitle,
      string BalloonTipText,
      string BallonText)
    {
      try
      {
        this.notifyIcon1.Visible = true;
        this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
        this.notifyIcon1.BalloonTipTitle = BalloonTipTitle;
        this.notifyIcon1.BalloonTipText = BalloonTipText;
        this.notifyIcon1.Text = BallonText;
        this.notifyIcon1.ShowBalloonTip(5000);
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Encrypts the UTF-8 bytes of `strText` with the RSA public key in the embedded XML, using
    /// OAEP padding (the `true` argument), and returns Base64. OAEP limits plaintext to the modulus
    /// size minus 42 bytes; for a 1024-bit key that is 86 bytes. Longer or failing input shows a
    /// message box and returns "".
    /// </summary>
    public static string Encryption(string strText)
    {
      try
      {
        string xmlString = "<RSAKeyValue><Modulus>21wEnTU+mcD2w0Lfo1Gv4rtcSWsQJQTNa6gio05AOkV/Er9w3Y13Ddo5wGtjJ19402S71HUeN0vbKILLJdRSES5MHSdJPSVrOqdrll/vLXxDxWs/U0UT1c8u6k/Ogx9hTtZxYwoeYqdhDblof3E75d9n2F0Zvf6iTb4cI7j6fMs=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        byte[] bytes = Encoding.UTF8.GetBytes(strText);
        using (RSACryptoServiceProvider cryptoServiceProvider = new RSACryptoServiceProvider(1024))
        {
          try
          {
            cryptoServiceProvider.FromXmlString(xmlString.ToString());
            return Convert.ToBase64String(cryptoServiceProvider.Encrypt(bytes, true));
          }
          finally
          {
            // Clears persistence so the imported key is not kept in the machine's key container
            // when the provider is disposed. This runs whether encryption succeeds or throws.
            cryptoServiceProvider.PersistKeyInCsp = false;
          }
        }
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message);
        return "";
      }
    }

    /// <summary>
    /// Reverses `Encryption`: it decodes Base64, decrypts with OAEP and returns UTF-8 text. Bad
    /// Base64 or a key mismatch shows a message box and returns "", which is what `ReadSetting`
    /// then passes on.
    /// </summary>
    public static string Decryption(string strText)
    {
      try
      {
        string xmlString = "RSA_PRIVATE_KEY_XML_PLACEHOLDER";
        Encoding.UTF8.GetBytes(strText);
        using (RSACryptoServiceProvider cryptoServiceProvider = new RSACryptoServiceProvider(1024))
        {
          try
          {
            string s = strText;
            cryptoServiceProvider.FromXmlString(xmlString);
            byte[] rgb = Convert.FromBase64String(s);
            byte[] bytes = cryptoServiceProvider.Decrypt(rgb, true);
            return Encoding.UTF8.GetString(bytes).ToString();
          }
          finally
          {
            cryptoServiceProvider.PersistKeyInCsp = false;
          }
        }
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message);
        return "";
      }
    }

    /// <summary>
    /// Adds or updates one app setting in the exe's config file, encrypting the value unless
    /// `encript` is false. If `Encryption` fails, it writes "". Saving with `Modified` writes only
    /// changed entries. `RefreshSection` makes the next `ConfigurationManager.AppSettings` read see
    /// the new value without a restart. Only `ConfigurationErrorsException` is turned into false;
    /// other exceptions propagate.
    /// </summary>
    public static bool AddUpdateAppSettings(
      string key,
      string value,
      bool encript = true)
    {
      try
      {
        Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        KeyValueConfigurationCollection settings = configuration.AppSettings.Settings;
        if (settings[key] == null)
        {
          if (encript)
            settings.Add(key, Form1.Encryption(value));
          else
            settings.Add(key, value);
        }
        else if (encript)
          settings[key].Value = Form1.Encryption(value);
        else
          settings[key].Value = value;
        configuration.Save(ConfigurationSaveMode.Modified);
        ConfigurationManager.RefreshSection(configuration.AppSettings.SectionInformation.Name);
        return true;
      }
      catch (ConfigurationErrorsException ex)
      {
        return false;
      }
    }

    /// <summary>
    /// Returns "" for a missing or empty key without trying to decrypt. Otherwise it returns the
    /// decrypted text. For example, a key "auto" holding "" yields "", and one holding a Base64
    /// cipher yields its plaintext.
    /// </summary>
    public static string ReadSetting(string key)
    {
      try
      {
        string str1 = ConfigurationManager.AppSettings[key] ?? "";
        if (!str1.Equals(""))
          str1 = Form1.Decryption(str1);
        return str1;
      }
      catch (ConfigurationErrorsException ex)
      {
        return "";
      }
    }

    /// <summary>
    /// Credentials start as "" so that later checks can call `Equals` on them.
    /// </summary>
    public Form1()
    {
      Form1.Credentials = "";
      this.InitializeComponent();
      try
      {
        DateTime now = DateTime.Now;
        Directory.CreateDirectory("C:\\elmevex\\ifood");
        File.WriteAllText("C:\\elmevex\\ifood\\ifoodTksdts.txt", "");
      }
      catch (Exception ex)
      {
      }
      // `GetProcessesByName` counts this process too, so a length above 1 means another copy is
      // running. In that case the user is told, and the form closes.
      if (Process.GetProcessesByName("IFOODIntegration").Length <= 1)
        return;
      int num = (int) new OldMessages("Este programa está aberto em outro processo. Não foi possível abrir o programa.", false, false, false).ShowDialog();
      this.Close();
    }

    /// <summary>
    /// When a `.new.config` file sits beside the exe, the first block copies the old app settings
    /// into database rows, swaps the config files and restarts. Otherwise the second block loads
    /// credentials and flags, and the last block probes the database.
    /// </summary>
    private void Form1_Load(object sender, EventArgs e)
    {
      try
      {
        if (File.Exists(Application.StartupPath + "\\IFOODIntegration.exe.new.config"))
        {
          // An aggregate without GROUP BY yields exactly one row, and `HAVING COUNT(id) = 0` drops
          // that row when the variable already exists. The insert therefore runs only once,
          // however many times this is executed.
          Integration.InserirSeguro(new List<Integration.ParameterSQL>(), "INSERT INTO config (variavel, valor) SELECT 'POS_IFOOD', '' FROM config WHERE variavel = 'POS_IFOOD' HAVING COUNT(id) = 0", (List<MySqlParameter>) null);
          // Seeds `POS_IFOODSENHA` with the current `POS_IFOOD` value, but only when no password
          // row exists yet (the LEFT JOIN finds no match, so `p.id IS NULL`).
          Integration.InserirSeguro(new List<Integration.ParameterSQL>(), "INSERT INTO config (variavel, valor) SELECT 'POS_IFOODSENHA', u.valor FROM config u LEFT JOIN config p ON p.variavel = 'POS_IFOODSENHA' WHERE u.variavel = 'POS_IFOOD' AND p.id IS NULL", (List<MySqlParameter>) null);
          // The old settings stored "SIM" for enabled. Any other value, including a missing key
          // read as "", becomes "0" in the database.
          string s1 = Form1.ReadSetting("not").ToString();
          object obj = (s1 == "SIM" ? "1" : "0");
          Integration.InserirSeguro(new List<Integration.ParameterSQL>()
          {
            new Integration.ParameterSQL("IFOOD_NOTIFICACAO", obj, DbType.String)
          }, "INSERT INTO config (variavel, valor) SELECT 'IFOOD_NOTIFICACAO', ? FROM config WHERE variavel = 'IFOOD_NOTIFICACAO' HAVING COUNT(id) = 0", (List<MySqlParameter>) null);
          string s2 = Form1.ReadSetting("auto").ToString();
          object obj1 = (s2 == "SIM" ? "1" : "0");
          Integration.InserirSeguro(new List<Integration.ParameterSQL>()
          {
            new Integration.ParameterSQL("IFOOD_AUTOMATICO", obj1, DbType.String)
          }, "INSERT INTO config (variavel, valor) SELECT 'IFOOD_AUTOMATICO', ? FROM config WHERE variavel = 'IFOOD_AUTOMATICO' HAVING COUNT(id) = 0", (List<MySqlParameter>) null);
          // The old file is deleted first because `File.Move` fails when the destination exists.
          // The restart makes `ConfigurationManager` load the new file.
          File.Delete(Application.StartupPath + "\\IFOODIntegration.exe.config");
          File.Move(Application.StartupPath + "\\IFOODIntegration.exe.new.config", Application.StartupPath + "\\IFOODIntegration.exe.config");
          Thread.Sleep(5000);
          Application.Restart();
          return;
        }
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message);
      }
      try
      {
        // The four one-column subqueries are cross-joined. A row comes back only when all four
        // variables exist; if any is missing, the result is empty and the else branch runs.
        // `IFNULL` covers only a NULL `valor`, not a missing row.
        string cSql = "SELECT IFNULL(ifoodUsu.usuario, '') AS 'Usuario', IFNULL(ifoodPass.senha, '') AS 'Senha', IFNULL(ifoodNot.notificacao, '1') AS 'Notificacao', IFNULL(ifoodAuto.automatico, '1') AS 'Automatico' FROM (SELECT valor AS 'usuario' FROM config WHERE variavel = 'POS_IFOOD') AS ifoodUsu, (SELECT valor AS 'senha' FROM config WHERE variavel = 'POS_IFOODSENHA') AS ifoodPass, (SELECT valor AS 'notificacao' FROM config WHERE variavel = 'IFOOD_NOTIFICACAO') AS ifoodNot, (SELECT valor AS 'automatico' FROM config WHERE variavel = 'IFOOD_AUTOMATICO') AS ifoodAuto";
        using (DataTable dataTable = Integration.ConsultaSegura(new List<Integration.ParameterSQL>(), cSql))
        {
          if (dataTable != null && dataTable.Rows.Count > 0)
          {
            Form1.Credentials = dataTable.Rows[0].ItemArray[0].ToString();
            Form1.Senha = dataTable.Rows[0].ItemArray[1].ToString();
            Form1.FlagAutomatica = dataTable.Rows[0].ItemArray[3].ToString() == "1";
            Form1.FlagNot = dataTable.Rows[0].ItemArray[2].ToString() == "1";
          }
          else
          {
            // Seeds both flag rows with '1' for later runs, but keeps the flags off for this
            // session. It then re-reads just the user and password with a two-way join.
            Integration.InserirSeguro(new List<Integration.ParameterSQL>(), "INSERT INTO config (variavel, valor) SELECT 'IFOOD_NOTIFICACAO', '1' FROM config WHERE variavel = 'IFOOD_NOTIFICACAO' HAVING COUNT(id) = 0", (List<MySqlParameter>) null);
            Integration.InserirSeguro(new List<Integration.ParameterSQL>(), "INSERT INTO config (variavel, valor) SELECT 'IFOOD_AUTOMATICO', '1' FROM config WHERE variavel = 'IFOOD_AUTOMATICO' HAVING COUNT(id) = 0", (List<MySqlParameter>) null);
            Form1.FlagAutomatica = false;
            Form1.FlagNot = false;
            using (DataTable dataTable1 = Integration.ConsultaSegura(new List<Integration.ParameterSQL>(), "SELECT IFNULL(ifoodUsu.usuario, '') AS 'Usuario', IFNULL(ifoodPass.senha, '') AS 'Senha' FROM (SELECT valor AS 'usuario' FROM config WHERE variavel = 'POS_IFOOD') AS ifoodUsu, (SELECT valor AS 'senha' FROM config WHERE variavel = 'POS_IFOODSENHA') AS ifoodPass "))
            {
              if (dataTable1 != null && dataTable1.Rows.Count > 0)
              {
                Form1.Credentials = dataTable1.Rows[0].ItemArray[0].ToString();
                Form1.Senha = dataTable1.Rows[0].ItemArray[1].ToString();
              }
            }
          }
        }
        // With both values present, `Timer1_Tick_1` is called directly so the first poll runs now
        // instead of after 30 s. `Pedidos` receives `VerificaIfoodPendentes` as its refresh
        // callback.
        if (!string.IsNullOrWhiteSpace(Form1.Credentials) && !string.IsNullOrWhiteSpace(Form1.Senha))
        {
          this.integratorClass = new IFOODIntegratorClass(Form1.Credentials, Form1.Senha);
          this.Timer1_Tick_1(sender, e);
          this.pedidos = new Pedidos(new Action(this.VerificaIfoodPendentes), this.notifyIcon1);
          this.panel3.Controls.Add((Control) this.pedidos);
          this.SidePanel.Height = this.button1.Height;
          this.SidePanel.Top = this.button1.Top;
        }
        else
        {
          // With blank credentials, the user is sent to the `Config` view, which also stops the
          // polling timers.
          int num = (int) new OldMessages("Bem vindo ao Gerenciador Ifood ElmeVex! Insira as crendencias do Ifood para começar a usar!", false, false, false).ShowDialog();
          this.button7_Click(sender, e);
        }
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message);
      }
      try
      {
        // `SELECT NOW()` serves as a reachability probe. The server time is written to the error
        // file on success, and the exception message on failure. File errors are ignored.
        DataTable dataTable = Integration.ConsultaSegura(new List<Integration.ParameterSQL>(), "SELECT NOW( ) AS DATA");
        if (dataTable == null)
          return;
        try
        {
          Directory.CreateDirectory("C:\\elmevex");
          File.WriteAllText("C:\\elmevex\\ifoodErroDb.txt", dataTable.Rows[0]["DATA"].ToString());
        }
        catch (Exception ex)
        {
        }
      }
      catch (Exception ex)
      {
        try
        {
          Directory.CreateDirectory("C:\\elmevex");
          File.WriteAllText("C:\\elmevex\\ifoodErroDb.txt", ex.Message);
        }
        catch (Exception ex1)
        {
        }
      }
    }

    /// <summary>
    /// Passed to `Config` as its callback. The integrator must exist before
    /// `VerificaIfoodPendentes` runs, because that method reads `GetTK` first. The method then
    /// swaps `panel3` to the new orders view, marks `button1` active and restarts the polling,
    /// connectivity and token timers.
    /// </summary>
    private void StartProcess()
    {
      try
      {
        Integration.CreateTrigger();
        this.integratorClass = new IFOODIntegratorClass(Form1.Credentials, Form1.Senha);
        this.pedidos = new Pedidos(new Action(this.VerificaIfoodPendentes), this.notifyIcon1);
        this.VerificaIfoodPendentes();
        this.panel3.Controls.Clear();
        this.panel3.Controls.Add((Control) this.pedidos);
        this.SidePanel.Height = this.button1.Height;
        this.SidePanel.Top = this.button1.Top;
        this.button1.Font = new Font(this.button1.Font, FontStyle.Bold);
        this.button7.Font = new Font(this.button1.Font, FontStyle.Regular);
        this.timer1.Enabled = true;
        this.timer1.Start();
        this.timer2.Enabled = true;
        this.timer2.Start();
        this.timer3.Enabled = true;
        this.timer3.Start();
        this.timerUpToken.Enabled = true;
        this.timerUpToken.Start();
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message + ": startProccess");
      }
    }

    /// <summary>
    /// An empty user sends the click to the `Config` view instead of starting the process.
    /// </summary>
    private void Button1_Click(object sender, EventArgs e)
    {
      if (Form1.Credentials.Equals(""))
      {
        int num = (int) new OldMessages("Bem vindo ao Gerenciador Ifood ElmeVex! Insira as crendencias do Ifood para começar a usar!", false, false, false).ShowDialog();
        this.button7_Click(sender, e);
      }
      else
        this.StartProcess();
    }

    /// <summary>
    /// Shows `Config` and stops `timer1`, `timer2`, `timer3` and `timerUpToken`, so no poll runs
    /// while settings are edited. The clock and pause timers keep running.
    /// </summary>
    private void button7_Click(object sender, EventArgs e)
    {
      try
      {
        Config config = new Config(new Action(this.StartProcess));
        this.panel3.Controls.Clear();
        this.panel3.Controls.Add((Control) config);
        this.SidePanel.Height = this.button7.Height;
        this.SidePanel.Top = this.button7.Top;
        this.button1.Font = new Font(this.button1.Font, FontStyle.Regular);
        this.button7.Font = new Font(this.button1.Font, FontStyle.Bold);
        this.timer1.Enabled = false;
        this.timer1.Stop();
        this.timer2.Enabled = false;
        this.timer2.Stop();
        this.timer3.Enabled = false;
        this.timer3.Stop();
        this.timerUpToken.Enabled = false;
        this.timerUpToken.Stop();
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message + ": Button7");
      }
    }

    /// <summary>
    /// Minimizes to the tray. The window leaves the taskbar and comes back on a tray icon click, a
    /// double-click or a balloon click.
    /// </summary>
    private void button3_Click(object sender, EventArgs e)
    {
      this.gerarNotificacao("IFOOD - ElmeVex", "IFOOD - ElmeVex foi minimizado", "IFOOD - ElmeVex");
      this.WindowState = FormWindowState.Minimized;
      this.ShowInTaskbar = false;
    }

    /// <summary>
    /// Always rebuilds the integrator. When its token is empty, it stops there. Otherwise a
    /// background thread handles events under `obj`. Exceptions thrown inside that thread are not
    /// caught by this method's catch block.
    /// </summary>
    public void VerificaIfoodPendentes()
    {
      try
      {
        if (this.integratorClass.GetTK.Equals(""))
        {
          Integration.CreateTrigger();
          this.integratorClass = new IFOODIntegratorClass(Form1.Credentials, Form1.Senha);
        }
        else
        {
          Integration.CreateTrigger();
          this.integratorClass = new IFOODIntegratorClass(Form1.Credentials, Form1.Senha);
          new Thread((ThreadStart) (() =>
          {
            lock (this.obj)
            {
              string events = null;
              // Events are handled only while the store is not paused and the events text is
              // non-empty.
              if (!this.lojaPausada && !string.IsNullOrEmpty(events))
              {
                new List<string>();
                // Each item pairs (timestamp, value) with (order key, status code). Sorting by
                // timestamp applies later events last. For example, order A with PLACED at 10:00
                // and CONFIRMED at 10:02 ends as "CONFIRMADO", and A's acknowledgment entry is
                // added and then removed.
                foreach (KeyValuePair<KeyValuePair<DateTime, string>, KeyValuePair<string, string>> @value in this.integratorClass.GetEvents(events).OrderBy<KeyValuePair<KeyValuePair<DateTime, string>, KeyValuePair<string, string>>, DateTime>(s => s.Key.Key))
                {
                  KeyValuePair<string, string> keyValuePair = @value.Value;
                  string key = keyValuePair.Key;
                  keyValuePair = @value.Value;
                  string status = keyValuePair.Value;
                  string str = status;
                  // Maps API status codes to display labels. A code not listed keeps its raw text.
                  switch (str)
                  {
                    case "ASSIGN_DRIVER":
                    case "ARRIVED_AT_ORIGIN":
                      status = "ENTREGADOR ALOCADO";
                      break;
                    case "CANCELLED":
                      status = "CANCELADO";
                      if (this.allAcknowledgmentEvents.ContainsKey(key))
                        this.allAcknowledgmentEvents.Remove(key);
                      break;
                    case "CONCLUDED":
                      status = "CONCLUÍDO";
                      if (this.allAcknowledgmentEvents.ContainsKey(key))
                        this.allAcknowledgmentEvents.Remove(key);
                      break;
                    case "CONFIRMED":
                      status = "CONFIRMADO";
                      if (this.allAcknowledgmentEvents.ContainsKey(key))
                        this.allAcknowledgmentEvents.Remove(key);
                      break;
                    case "DELIVERED":
                      status = "ENTREGUE";
                      if (this.allAcknowledgmentEvents.ContainsKey(key))
                        this.allAcknowledgmentEvents.Remove(key);
                      break;
                    case "DISPATCHED":
                      status = "ENTREGANDO";
                      if (this.allAcknowledgmentEvents.ContainsKey(key))
                        this.allAcknowledgmentEvents.Remove(key);
                      break;
                    case "INTEGRATED":
                      status = "PENDENTE";
                      break;
                    // Only PLACED records the event's value for later acknowledgment. INTEGRATED
                    // shows the same "PENDENTE" label but records nothing.
                    case "PLACED":
                      status = "PENDENTE";
                      if (!this.allAcknowledgmentEvents.ContainsKey(key))
                        this.allAcknowledgmentEvents.Add(key, @value.Key.Value);
                      break;
                    case "READY_TO_DELIVER":
                      status = "CONFIRMADO";
                      break;
                    case "REQUEST_DRIVER":
                    case "REQUEST_DRIVER_AVAILABILITY":
                      status = "SOLICITANDO ENTREGADOR";
                      break;
                    case "REQUEST_DRIVER_FAILED":
                      status = "NENHUM ENTREGADOR ENCONTRADO";
                      break;
                    case "REQUEST_DRIVER_SUCCESS":
                      status = "ENTREGADOR ENCONTRADO";
                      break;
                  }
                  // Grid changes are marshalled to the UI thread. `Invoke` blocks this worker
                  // until they finish. A key found by substring match in column 0 has its status
                  // updated only if it differs. A new key is inserted at the top, and an empty
                  // grid gets an `Add`.
                  this.Invoke((MethodInvoker) (() =>
                  {
                    if (this.pedidos.dataGridView1 != null)
                    {
                      if (this.pedidos.dataGridView1.Rows.Count > 0)
                      {
                        if (Enumerable.Any<DataGridViewRow>(Enumerable.Cast<DataGridViewRow>(this.pedidos.dataGridView1.Rows), row => row.Cells[0].Value.ToString().Contains(key)))
                        {
                          DataGridViewRow dataGridViewRow = Enumerable.ToList<DataGridViewRow>(Enumerable.Cast<DataGridViewRow>(this.pedidos.dataGridView1.Rows)).Find(row => row.Cells[0].Value.ToString().Contains(key) && !row.Cells[1].Value.ToString().Equals(status));
                          if (dataGridViewRow != null)
                            dataGridViewRow.Cells[1].Value = (object) status;
                        }
                        else
                          this.pedidos.dataGridView1.Rows.Insert(0, (object) key, (object) status);
                      }
                      else
                        this.pedidos.dataGridView1.Rows.Add((object) key, (object) status);
                    }
                    else
                      this.pedidos.dataGridView1.Rows.Add((object) key, (object) status);
                  }));
                  Enumerable.ToList<DataGridViewRow>(Enumerable.Cast<DataGridViewRow>(this.pedidos.dataGridView1.Rows)).FindAll(row => row.Cells[0].Value.ToString().Contains(key) && !row.Cells[1].Value.ToString().Equals(status));
                  // Recolors every row after each event, checking in this order: CANCELADO red,
                  // CONFIRMADO or any text containing "ENTREGADOR" green, CONCLUÍDO or ENTREGANDO
                  // blue, PENDENTE yellow, anything else white. So "NENHUM ENTREGADOR ENCONTRADO"
                  // also turns green.
                  this.Invoke((MethodInvoker) (() =>
                  {
                  foreach (DataGridViewRow dataGridViewRow in this.pedidos.dataGridView1.Rows)
                  {
                    if (dataGridViewRow.Cells[1].Value.ToString().Equals("CANCELADO"))
                    {
                      dataGridViewRow.DefaultCellStyle.BackColor = Color.Red;
                      dataGridViewRow.DefaultCellStyle.ForeColor = Color.White;
                    }
                    else if (dataGridViewRow.Cells[1].Value.ToString().Equals("CONFIRMADO") || dataGridViewRow.Cells[1].Value.ToString().Contains("ENTREGADOR"))
                    {
                      dataGridViewRow.DefaultCellStyle.BackColor = Color.Green;
                      dataGridViewRow.DefaultCellStyle.ForeColor = Color.White;
                    }
                    else if (dataGridViewRow.Cells[1].Value.ToString().Equals("CONCLUÍDO") || dataGridViewRow.Cells[1].Value.ToString().Equals("ENTREGANDO"))
                    {
                      dataGridViewRow.DefaultCellStyle.BackColor = Color.Blue;
                      dataGridViewRow.DefaultCellStyle.ForeColor = Color.White;
                    }
                    else if (dataGridViewRow.Cells[1].Value.ToString().Equals("PENDENTE"))
                    {
                      dataGridViewRow.DefaultCellStyle.BackColor = Color.Yellow;
                      dataGridViewRow.DefaultCellStyle.ForeColor = Color.Black;
                    }
                    else
                    {
                      dataGridViewRow.DefaultCellStyle.BackColor = Color.White;
                      dataGridViewRow.DefaultCellStyle.ForeColor = Color.Black;
                    }
                  }
                  }));
                }
                // Counts rows still labelled "PENDENTE". A balloon and `noti.wav` from the current
                // directory play only when that count is above 0 and `FlagNot` is set. A failing
                // sound is ignored.
                int num = Enumerable.Count<DataGridViewRow>(Enumerable.ToList<DataGridViewRow>(Enumerable.Cast<DataGridViewRow>(this.pedidos.dataGridView1.Rows)), row => row.Cells[1].Value.ToString().Equals("PENDENTE"));
                if (num > 0 && Form1.FlagNot)
                {
                  if (Form1.FlagAutomatica)
                  {
                    this.gerarNotificacao("Novos Pedidos Integrados ", "Pedido recebido pelo IFood e está sendo integrado ao ElmeVex", "IFOOD - ElmeVex");
                    try
                    {
                      new SoundPlayer(Directory.GetCurrentDirectory() + "\\noti.wav").Play();
                    }
                    catch
                    {
                    }
                  }
                  else
                  {
                    this.gerarNotificacao("Novos Pedidos Pendentes ", "Há " + num.ToString() + " Pedido(s) Pendentes de Aprovação", "IFOOD - ElmeVex");
                    try
                    {
                      new SoundPlayer(Directory.GetCurrentDirectory() + "\\noti.wav").Play();
                    }
                    catch
                    {
                    }
                  }
                }
                // In automatic mode, `timer1` is stopped while pending rows are confirmed, so no
                // new poll thread is started meanwhile. The `finally` block restarts it even when
                // confirmation throws.
                if (Form1.FlagAutomatica)
                {
                  this.Invoke((MethodInvoker) (() =>
                  {
                    this.timer1.Enabled = false;
                    this.timer1.Stop();
                  }));
                  try
                  {
                    Enumerable.ToList<DataGridViewRow>(Enumerable.Cast<DataGridViewRow>(this.pedidos.dataGridView1.Rows)).FindAll(row => row.Cells[1].Value.ToString().Equals("PENDENTE")).ForEach(item =>
                    {
                      // A null detail result is logged and reported in a dialog, and the loop
                      // moves to the next row. Otherwise the stored PLACED value is attached
                      // before `ConfirmarPedido`. `Remove` returns false without throwing when the
                      // key is absent.
                      if ((this.pedidos.pedidoAtual = this.pedidos.TrazerInformaçõesIFOOD(item.Cells[0].Value.ToString(), item.Cells[1].Value.ToString())) == null)
                      {
                        LogToFile.SalvarLog(string.Format("Pedido {0} Não Retornou Informações Detalhadas do iFood!", item.Cells[0].Value));
                        this.Invoke((MethodInvoker) (() =>
                        {
                          int num1 = (int) new OldMessages("Erro ao consultar o Pedido! Tente Novamente.", true, false, false).ShowDialog();
                        }));
                      }
                      else
                      {
                        LogToFile.SalvarLog(string.Format("Adicionou o Pedido {0} a Listagem de Confirmação!", item.Cells[0].Value));
                        if (this.allAcknowledgmentEvents.ContainsKey(this.pedidos.pedidoAtual.Reference))
                          this.pedidos.pedidoAtual.AcknowledgmentEvents.Add(this.allAcknowledgmentEvents[this.pedidos.pedidoAtual.Reference].ToString());
                        this.allAcknowledgmentEvents.Remove(this.pedidos.pedidoAtual.Reference);
                        LogToFile.SalvarLog(string.Format("Confirmando Pedido {0}(Automático)!", item.Cells[0].Value));
                        this.pedidos.ConfirmarPedido();
                      }
                    });
                  }
                  catch (Exception ex)
                  {
                    LogToFile.SalvarLog("Erro automatizar Pedido Pendente!\r\n" + ex.Message);
                  }
                  finally
                  {
                    this.Invoke((MethodInvoker) (() =>
                    {
                      this.timer1.Enabled = true;
                      this.timer1.Start();
                    }));
                  }
                }
                // `Pedidos` receives the same dictionary instance, so later edits on either side
                // are seen by both.
                this.pedidos.allAcknowledgmentEvents = this.allAcknowledgmentEvents;
                this.pedidos.dataGridView1.ClearSelection();
              }
            }
          })).Start();
        }
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message + ": Pendentes");
      }
    }

    /// <summary>
    /// Polls on a new thread so the 30 s tick does not block the UI. Blank credentials end the
    /// thread without polling.
    /// </summary>
    private void Timer1_Tick_1(object sender, EventArgs e)
    {
      try
      {
        new Thread((ThreadStart) (() =>
        {
          if (Form1.Credentials.Equals("") || Form1.Senha.Equals(""))
            return;
          this.VerificaIfoodPendentes();
        })).Start();
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// A left-button drag on the title strip moves the window, the same as dragging a caption.
    /// </summary>
    private void panel4_MouseMove_1(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;
      Form1.ReleaseCapture();
      Form1.SendMessage(this.Handle, 161, 2, 0);
    }

    private void panel5_MouseMove(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;
      Form1.ReleaseCapture();
      Form1.SendMessage(this.Handle, 161, 2, 0);
    }

    /// <summary>
    /// Restores the window from the tray and puts it back on the taskbar.
    /// </summary>
    private void notifyIcon1_DoubleClick(object sender, EventArgs e)
    {
      this.WindowState = FormWindowState.Normal;
      this.ShowInTaskbar = true;
    }

    /// <summary>
    /// Also wired to the tray icon's single `Click`, so one click restores the window as well.
    /// </summary>
    private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
    {
      this.WindowState = FormWindowState.Normal;
      this.ShowInTaskbar = true;
    }

    /// <summary>
    /// The tray menu's exit item closes the form and then ends the message loop.
    /// </summary>
    private void toolStripMenuItem1_Click(object sender, EventArgs e)
    {
      this.Close();
      Application.Exit();
    }

    private void timer2_Tick(object sender, EventArgs e)
    {
    }

    private void label2_MouseMove(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;
      Form1.ReleaseCapture();
      Form1.SendMessage(this.Handle, 161, 2, 0);
    }

    /// <summary>
    /// Any successful open of the probe address counts as online and clears
    /// `IFOODIntegratorClass.SemConexao`. Any exception returns false without changing that flag.
    /// </summary>
    public static bool CheckNet()
    {
      try
      {
        using (WebClient webClient = new WebClient())
        {
          using (webClient.OpenRead(new Uri("http://www.connectivity-check.example/ifood.html")))
          {
            IFOODIntegratorClass.SemConexao = false;
            return true;
          }
        }
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// The check runs off the UI thread, and label updates go through `Invoke`. `count` is not
    /// reset on ONLINE, so a balloon appears on every second OFFLINE result, even with online
    /// results in between.
    /// </summary>
    private void timer3_Tick(object sender, EventArgs e)
    {
      try
      {
        new Thread((ThreadStart) (() =>
        {
          if (Form1.CheckNet())
          {
            if (!IFOODIntegratorClass.SemConexao)
            {
              this.Invoke((MethodInvoker) (() =>
              {
                this.label3.Text = "ONLINE";
                this.label3.ForeColor = Color.LightGreen;
              }));
            }
            else
            {
              this.Invoke((MethodInvoker) (() =>
              {
                this.label3.Text = "OFFLINE";
                this.label3.ForeColor = Color.Red;
                ++this.count;
                if (this.count != 2)
                  return;
                this.gerarNotificacao("IFOOD - ELMEVEX", "SEM CONEXÃO", "SEM CONEXÃO");
                this.count = 0;
              }));
            }
          }
          else
            this.Invoke((MethodInvoker) (() =>
            {
              this.label3.Text = "OFFLINE";
              this.label3.ForeColor = Color.Red;
              ++this.count;
              if (this.count != 2)
                return;
              this.gerarNotificacao("IFOOD - ELMEVEX", "SEM CONEXÃO", "SEM CONEXÃO");
              this.count = 0;
            }));
        })).Start();
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Shows the local date and time. `timer4` ticks every 1000 ms.
    /// </summary>
    private void timer4_Tick(object sender, EventArgs e)
    {
      try
      {
        this.label5.Text = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message);
      }
    }

    private void panel1_Paint(object sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// Runs every 1,500,000 ms (25 minutes) on the UI thread. It recreates the trigger and a new
    /// integrator from the current credentials.
    /// </summary>
    private void timerUpToken_Tick(object sender, EventArgs e)
    {
      Integration.CreateTrigger();
      this.integratorClass = new IFOODIntegratorClass(Form1.Credentials, Form1.Senha);
    }

    /// <summary>
    /// Continues only on an explicit Yes. It then marks `button2` active, stops the polling and
    /// token timers, and closes the form.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
      if (new OldMessages("Deseja realmente sair do sistema ?", true, true, false).ShowDialog() != DialogResult.Yes)
        return;
      this.SidePanel.Height = this.button2.Height;
      this.SidePanel.Top = this.button2.Top;
      this.button1.Font = new Font(this.button1.Font, FontStyle.Regular);
      this.button7.Font = new Font(this.button1.Font, FontStyle.Regular);
      this.button2.Font = new Font(this.button2.Font, FontStyle.Bold);
      this.timer1.Enabled = false;
      this.timer1.Stop();
      this.timer2.Enabled = false;
      this.timer2.Stop();
      this.timer3.Enabled = false;
      this.timer3.Stop();
      this.timerUpToken.Enabled = false;
      this.timerUpToken.Stop();
      this.Close();
    }

    /// <summary>
    /// `timer5` acts as a one-shot: on its first tick after the pause length it disables itself,
    /// stops the countdown, clears `lojaPausada` and restores the button.
    /// </summary>
    private void timer5_Tick(object sender, EventArgs e)
    {
      try
      {
        this.timer5.Enabled = false;
        this.timer5.Stop();
        this.contagemDeTempo.Enabled = false;
        this.contagemDeTempo.Stop();
        this.lojaPausada = false;
        this.btnPausar.BackColor = Color.Green;
        this.btnPausar.Text = "PAUSAR\nLOJA POR:";
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Toggles pausing. When `timer5` is idle, the text is checked: commas and periods are stripped
    /// before `int.Parse`, so "1,5" means 15 minutes, and non-numeric text falls into the catch.
    /// When `timer5` is running, the click offers to reopen the store.
    /// </summary>
    private void btnPausar_Click(object sender, EventArgs e)
    {
      if (!this.timer5.Enabled)
      {
        try
        {
          if (this.txtTempoPausarLoja.Text.Equals(""))
          {
            int num1 = (int) new OldMessages("Digite um valor numérico em minutos para pausar a loja.", false, false, false).ShowDialog();
          }
          else if (int.Parse(this.txtTempoPausarLoja.Text.Replace(",", "").Replace(".", "")) <= 0)
          {
            int num2 = (int) new OldMessages("Digite um valor numérico maior que 0 para pausar a loja.", false, false, false).ShowDialog();
          }
          else
          {
            if (new OldMessages("Deseja realmente pausar a loja por " + this.txtTempoPausarLoja.Text.Replace(",", "").Replace(".", "") + " minuto(s) ?", true, true, true).ShowDialog() != DialogResult.Yes)
              return;
            // Minutes become milliseconds. For example, 15 gives 900,000 ms, at which point
            // `timer5` ends the pause. The text box allows at most two characters, so the longest
            // pause is 99 minutes.
            this.timer5.Interval = 60000 * int.Parse(this.txtTempoPausarLoja.Text.Replace(",", "").Replace(".", ""));
            this.timer5.Enabled = true;
            this.timer5.Start();
            this.lojaPausada = true;
            int num = (int) new OldMessages("Loja pausada com sucesso.", false, false, false).ShowDialog();
            this.btnPausar.BackColor = Color.Red;
            // Setting `Enabled` starts the countdown. Its first tick comes 60 s later, so the
            // label reads 15, then 14, and so on.
            this.contagemDeTempo.Enabled = true;
            this.tempoContagemRegressiva = int.Parse(this.txtTempoPausarLoja.Text.Replace(",", "").Replace(".", ""));
            this.btnPausar.Text = this.tempoContagemRegressiva.ToString() + "min P/\nABERTURA";
          }
        }
        catch
        {
          int num = (int) new OldMessages("Erro ao processar a pausa do sistema.", true, false, false).ShowDialog();
        }
      }
      else
      {
        if (new OldMessages("Deseja abrir novamente a loja?", true, true, true).ShowDialog() != DialogResult.Yes)
          return;
        this.timer5.Enabled = false;
        this.timer5.Stop();
        this.contagemDeTempo.Enabled = false;
        this.contagemDeTempo.Stop();
        this.lojaPausada = false;
        this.btnPausar.BackColor = Color.Green;
        this.btnPausar.Text = "PAUSAR\nLOJA POR:";
      }
    }

    /// <summary>
    /// Lowers the remaining minutes by one and redraws the button text. `timer5_Tick`, not this
    /// countdown, ends the pause.
    /// </summary>
    private void contagemDeTempo_Tick(object sender, EventArgs e)
    {
      try
      {
        Button btnPausar = this.btnPausar;
        Form1 form1 = this;
        int num = form1.tempoContagemRegressiva - 1;
        form1.tempoContagemRegressiva = num;
        string str = num.ToString() + "min P/\nABERTURA";
        btnPausar.Text = str;
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// With `KeyPreview` on, the form sees F12 before its child controls. The key loads an order
    /// from a file the user picks and validates it into `pedidos.pedidoAtual` as "PENDENTE".
    /// </summary>
    private void Form1_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode != Keys.F12)
        return;
      OpenFileDialog openFileDialog = new OpenFileDialog();
      if (openFileDialog.ShowDialog() != DialogResult.OK)
        return;
      PedidoModel pedido = IFOODIntegratorClass.ParsePedidoModel(openFileDialog.FileName);
      this.pedidos.pedidoAtual = this.pedidos.ValidarInformacaoJSON(pedido, "PENDENTE");
    }

    /// <summary>
    /// Disposes the designer components, including the timers and tray icon, then the form itself.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds every control. `timer1`, `timer2`, `timer3`, `timer4` and `timerUpToken` are enabled
    /// here, so they tick from construction onward. `timer5` and `contagemDeTempo` start only from
    /// `btnPausar`.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (Form1));
      this.contextMenuStrip1 = new ContextMenuStrip(this.components);
      this.toolStripMenuItem1 = new ToolStripMenuItem();
      this.timer1 = new Timer(this.components);
      this.panel2 = new Panel();
      this.tempoDesabilitarIfood = new Panel();
      this.panel11 = new Panel();
      this.label2 = new Label();
      this.button3 = new Button();
      this.timer2 = new Timer(this.components);
      this.notifyIcon1 = new NotifyIcon(this.components);
      this.timer3 = new Timer(this.components);
      this.timer4 = new Timer(this.components);
      this.panel3 = new Panel();
      this.button1 = new Button();
      this.button7 = new Button();
      this.SidePanel = new Panel();
      this.label3 = new Label();
      this.pictureBox1 = new PictureBox();
      this.panel5 = new Panel();
      this.panel6 = new Panel();
      this.panel7 = new Panel();
      this.panel8 = new Panel();
      this.label5 = new Label();
      this.panel9 = new Panel();
      this.panel10 = new Panel();
      this.panel1 = new Panel();
      this.label1 = new Label();
      this.panel4 = new Panel();
      this.panel12 = new Panel();
      this.txtTempoPausarLoja = new TextBox();
      this.btnPausar = new Button();
      this.button2 = new Button();
      this.timerUpToken = new Timer(this.components);
      this.timer5 = new Timer(this.components);
      this.contagemDeTempo = new Timer(this.components);
      this.contextMenuStrip1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.tempoDesabilitarIfood.SuspendLayout();
      ((ISupportInitialize) this.pictureBox1).BeginInit();
      this.panel5.SuspendLayout();
      this.panel7.SuspendLayout();
      this.panel9.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel4.SuspendLayout();
      this.SuspendLayout();
      this.contextMenuStrip1.ImageScalingSize = new Size(20, 20);
      this.contextMenuStrip1.Items.AddRange(new ToolStripItem[1]
      {
        (ToolStripItem) this.toolStripMenuItem1
      });
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new Size(94, 26);
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new Size(93, 22);
      this.toolStripMenuItem1.Text = "Sair";
      this.toolStripMenuItem1.Click += new EventHandler(this.toolStripMenuItem1_Click);
      this.timer1.Enabled = true;
      this.timer1.Interval = 30000;
      this.timer1.Tick += new EventHandler(this.Timer1_Tick_1);
      this.panel2.Controls.Add((Control) this.tempoDesabilitarIfood);
      this.panel2.Dock = DockStyle.Fill;
      this.panel2.Location = new Point(79, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new Size(1071, 583);
      this.panel2.TabIndex = 0;
      this.tempoDesabilitarIfood.BackColor = Color.FromArgb(32, 0, 0);
      this.tempoDesabilitarIfood.BorderStyle = BorderStyle.FixedSingle;
      this.tempoDesabilitarIfood.Controls.Add((Control) this.panel11);
      this.tempoDesabilitarIfood.Controls.Add((Control) this.label2);
      this.tempoDesabilitarIfood.Controls.Add((Control) this.button3);
      this.tempoDesabilitarIfood.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.tempoDesabilitarIfood.Location = new Point(0, 0);
      this.tempoDesabilitarIfood.Name = "tempoDesabilitarIfood";
      this.tempoDesabilitarIfood.Size = new Size(1150, 30);
      this.tempoDesabilitarIfood.TabIndex = 0;
      this.tempoDesabilitarIfood.MouseMove += new MouseEventHandler(this.panel4_MouseMove_1);
      this.panel11.BackColor = SystemColors.InfoText;
      this.panel11.Location = new Point(0, 25);
      this.panel11.Name = "panel11";
      this.panel11.Size = new Size(984, 2);
      this.panel11.TabIndex = 7;
      this.label2.Font = new Font("Microsoft PhagsPa", 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.label2.ForeColor = SystemColors.ButtonHighlight;
      this.label2.Location = new Point(3, 2);
      this.label2.Name = "label2";
      this.label2.Size = new Size(254, 21);
      this.label2.TabIndex = 6;
      this.label2.Text = "ElmeVex - IFood Gerenciador";
      this.label2.TextAlign = ContentAlignment.MiddleLeft;
      this.label2.MouseMove += new MouseEventHandler(this.label2_MouseMove);
      this.button3.BackgroundImage = (Image) componentResourceManager.GetObject("button3.BackgroundImage");
      this.button3.BackgroundImageLayout = ImageLayout.Stretch;
      this.button3.FlatAppearance.BorderSize = 0;
      this.button3.FlatStyle = FlatStyle.Flat;
      this.button3.Location = new Point(1039, 0);
      this.button3.Name = "button3";
      this.button3.Size = new Size(26, 25);
      this.button3.TabIndex = 1;
      this.button3.UseVisualStyleBackColor = true;
      this.button3.Click += new EventHandler(this.button3_Click);
      this.timer2.Enabled = true;
      this.timer2.Interval = 60000;
      this.timer2.Tick += new EventHandler(this.timer2_Tick);
      this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
      this.notifyIcon1.BalloonTipText = "ElmeVex - IFood";
      this.notifyIcon1.BalloonTipTitle = "ElmeVex - IFood";
      this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
      this.notifyIcon1.Icon = (Icon) componentResourceManager.GetObject("notifyIcon1.Icon");
      this.notifyIcon1.Text = "ElmeVex - IFood";
      this.notifyIcon1.Visible = true;
      this.notifyIcon1.BalloonTipClicked += new EventHandler(this.notifyIcon1_BalloonTipClicked);
      this.notifyIcon1.Click += new EventHandler(this.notifyIcon1_BalloonTipClicked);
      this.notifyIcon1.DoubleClick += new EventHandler(this.notifyIcon1_DoubleClick);
      this.timer3.Enabled = true;
      this.timer3.Interval = 10000;
      this.timer3.Tick += new EventHandler(this.timer3_Tick);
      this.timer4.Enabled = true;
      this.timer4.Interval = 1000;
      this.timer4.Tick += new EventHandler(this.timer4_Tick);
      this.panel3.Location = new Point(79, 27);
      this.panel3.Name = "panel3";
      this.panel3.Size = new Size(1080, 556);
      this.panel3.TabIndex = 8;
      this.button1.FlatAppearance.BorderSize = 0;
      this.button1.FlatStyle = FlatStyle.Flat;
      this.button1.Font = new Font("Microsoft PhagsPa", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.button1.ForeColor = Color.White;
      this.button1.Image = (Image) componentResourceManager.GetObject("button1.Image");
      this.button1.Location = new Point(12, 4);
      this.button1.Name = "button1";
      this.button1.Size = new Size(66, 59);
      this.button1.TabIndex = 4;
      this.button1.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new EventHandler(this.Button1_Click);
      this.button7.FlatAppearance.BorderSize = 0;
      this.button7.FlatStyle = FlatStyle.Flat;
      this.button7.Font = new Font("Microsoft PhagsPa", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.button7.ForeColor = Color.White;
      this.button7.Image = (Image) componentResourceManager.GetObject("button7.Image");
      this.button7.Location = new Point(13, 63);
      this.button7.Name = "button7";
      this.button7.Size = new Size(65, 54);
      this.button7.TabIndex = 4;
      this.button7.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.button7.UseVisualStyleBackColor = true;
      this.button7.Click += new EventHandler(this.button7_Click);
      this.SidePanel.BackColor = Color.FromArgb(byte.MaxValue, 102, 0);
      this.SidePanel.Location = new Point(-2, -4);
      this.SidePanel.Name = "SidePanel";
      this.SidePanel.Size = new Size(13, 62);
      this.SidePanel.TabIndex = 4;
      this.label3.Font = new Font("Microsoft PhagsPa", 10.2f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.label3.ForeColor = Color.Red;
      this.label3.Location = new Point(0, 490);
      this.label3.Name = "label3";
      this.label3.Size = new Size(74, 26);
      this.label3.TabIndex = 7;
      this.label3.Text = "OFFLINE";
      this.label3.TextAlign = ContentAlignment.MiddleCenter;
      this.pictureBox1.Image = (Image) componentResourceManager.GetObject("pictureBox1.Image");
      this.pictureBox1.Location = new Point(25, 204);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new Size(27, 26);
      this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
      this.pictureBox1.TabIndex = 8;
      this.pictureBox1.TabStop = false;
      this.pictureBox1.Visible = false;
      this.panel5.BackColor = Color.LavenderBlush;
      this.panel5.Controls.Add((Control) this.panel6);
      this.panel5.Location = new Point(-1, 521);
      this.panel5.Name = "panel5";
      this.panel5.Size = new Size(200, 1);
      this.panel5.TabIndex = 11;
      this.panel6.BackColor = SystemColors.ControlLightLight;
      this.panel6.Location = new Point(0, -55);
      this.panel6.Name = "panel6";
      this.panel6.Size = new Size(200, 10);
      this.panel6.TabIndex = 12;
      this.panel7.BackColor = Color.Black;
      this.panel7.Controls.Add((Control) this.panel8);
      this.panel7.Location = new Point(161, -3);
      this.panel7.Name = "panel7";
      this.panel7.Size = new Size(1, 587);
      this.panel7.TabIndex = 12;
      this.panel8.BackColor = SystemColors.ControlLightLight;
      this.panel8.Location = new Point(0, -55);
      this.panel8.Name = "panel8";
      this.panel8.Size = new Size(200, 10);
      this.panel8.TabIndex = 12;
      this.label5.Font = new Font("Microsoft PhagsPa", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.label5.ForeColor = Color.White;
      this.label5.Location = new Point(0, 523);
      this.label5.Name = "label5";
      this.label5.Size = new Size(78, 57);
      this.label5.TabIndex = 13;
      this.label5.Text = "12:00:00";
      this.label5.TextAlign = ContentAlignment.MiddleCenter;
      this.panel9.BackColor = Color.LavenderBlush;
      this.panel9.Controls.Add((Control) this.panel10);
      this.panel9.Location = new Point(-6, 486);
      this.panel9.Name = "panel9";
      this.panel9.Size = new Size(200, 1);
      this.panel9.TabIndex = 14;
      this.panel10.BackColor = SystemColors.ControlLightLight;
      this.panel10.Location = new Point(0, -55);
      this.panel10.Name = "panel10";
      this.panel10.Size = new Size(200, 10);
      this.panel10.TabIndex = 12;
      this.panel1.BackColor = Color.FromArgb(32, 0, 0);
      this.panel1.BorderStyle = BorderStyle.FixedSingle;
      this.panel1.Controls.Add((Control) this.label1);
      this.panel1.Controls.Add((Control) this.panel4);
      this.panel1.Controls.Add((Control) this.txtTempoPausarLoja);
      this.panel1.Controls.Add((Control) this.btnPausar);
      this.panel1.Controls.Add((Control) this.button2);
      this.panel1.Controls.Add((Control) this.panel9);
      this.panel1.Controls.Add((Control) this.label5);
      this.panel1.Controls.Add((Control) this.panel7);
      this.panel1.Controls.Add((Control) this.panel5);
      this.panel1.Controls.Add((Control) this.pictureBox1);
      this.panel1.Controls.Add((Control) this.label3);
      this.panel1.Controls.Add((Control) this.SidePanel);
      this.panel1.Controls.Add((Control) this.button7);
      this.panel1.Controls.Add((Control) this.button1);
      this.panel1.Dock = DockStyle.Left;
      this.panel1.Location = new Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(79, 583);
      this.panel1.TabIndex = 0;
      this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
      this.label1.Font = new Font("Microsoft PhagsPa", 10.2f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.label1.ForeColor = Color.White;
      this.label1.Location = new Point(38, 452);
      this.label1.Name = "label1";
      this.label1.Size = new Size(45, 26);
      this.label1.TabIndex = 19;
      this.label1.Text = "min";
      this.label1.TextAlign = ContentAlignment.MiddleLeft;
      this.panel4.BackColor = Color.LavenderBlush;
      this.panel4.Controls.Add((Control) this.panel12);
      this.panel4.Location = new Point(-62, 391);
      this.panel4.Name = "panel4";
      this.panel4.Size = new Size(200, 1);
      this.panel4.TabIndex = 18;
      this.panel12.BackColor = SystemColors.ControlLightLight;
      this.panel12.Location = new Point(0, -55);
      this.panel12.Name = "panel12";
      this.panel12.Size = new Size(200, 10);
      this.panel12.TabIndex = 12;
      this.txtTempoPausarLoja.Location = new Point(9, 457);
      this.txtTempoPausarLoja.Margin = new Padding(2);
      this.txtTempoPausarLoja.MaxLength = 2;
      this.txtTempoPausarLoja.Name = "txtTempoPausarLoja";
      this.txtTempoPausarLoja.Size = new Size(30, 20);
      this.txtTempoPausarLoja.TabIndex = 17;
      this.txtTempoPausarLoja.Text = "1";
      this.txtTempoPausarLoja.TextAlign = HorizontalAlignment.Right;
      this.btnPausar.BackColor = Color.Green;
      this.btnPausar.Cursor = Cursors.Hand;
      this.btnPausar.FlatAppearance.BorderSize = 0;
      this.btnPausar.FlatStyle = FlatStyle.Flat;
      this.btnPausar.Font = new Font("Microsoft PhagsPa", 7.8f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.btnPausar.ForeColor = Color.White;
      this.btnPausar.Location = new Point(1, 399);
      this.btnPausar.Name = "btnPausar";
      this.btnPausar.Size = new Size(75, 45);
      this.btnPausar.TabIndex = 16;
      this.btnPausar.Text = "PAUSAR\r\nLOJA POR:";
      this.btnPausar.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.btnPausar.UseVisualStyleBackColor = false;
      this.btnPausar.Click += new EventHandler(this.btnPausar_Click);
      this.button2.FlatAppearance.BorderSize = 0;
      this.button2.FlatStyle = FlatStyle.Flat;
      this.button2.Font = new Font("Microsoft PhagsPa", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.button2.ForeColor = Color.White;
      this.button2.Location = new Point(-1, 123);
      this.button2.Name = "button2";
      this.button2.Size = new Size(79, 54);
      this.button2.TabIndex = 15;
      this.button2.Text = "  SAIR";
      this.button2.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Click += new EventHandler(this.button2_Click);
      this.timerUpToken.Enabled = true;
      this.timerUpToken.Interval = 1500000;
      this.timerUpToken.Tick += new EventHandler(this.timerUpToken_Tick);
      this.timer5.Interval = 1000;
      this.timer5.Tick += new EventHandler(this.timer5_Tick);
      this.contagemDeTempo.Interval = 60000;
      this.contagemDeTempo.Tick += new EventHandler(this.contagemDeTempo_Tick);
      this.AutoScaleMode = AutoScaleMode.None;
      this.ClientSize = new Size(1150, 583);
      this.Controls.Add((Control) this.panel3);
      this.Controls.Add((Control) this.panel2);
      this.Controls.Add((Control) this.panel1);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
      this.KeyPreview = true;
      this.Name = nameof (Form1);
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "IFOOD - ElmeVex";
      this.Load += new EventHandler(this.Form1_Load);
      this.KeyDown += new KeyEventHandler(this.Form1_KeyDown);
      this.contextMenuStrip1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.tempoDesabilitarIfood.ResumeLayout(false);
      ((ISupportInitialize) this.pictureBox1).EndInit();
      this.panel5.ResumeLayout(false);
      this.panel7.ResumeLayout(false);
      this.panel9.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel4.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
