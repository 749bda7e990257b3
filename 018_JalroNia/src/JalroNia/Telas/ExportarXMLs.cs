/*
 * Exports one selected month's fiscal XML files into a single zip archive that the user picks. The
 * Exportar click handler checks that at least one category is ticked, asks for the target file and
 * starts the background worker with that path. DoWork scans a fixed folder tree for each ticked
 * category, keeps only files whose status element holds an accepted code, adds them to the archive
 * and saves it once anything was found. Progress uses a two-step protocol through the shared
 * mudatamanho flag: a folder's file count first resets the bar's maximum, then each added file
 * reports an increment of one. RunWorkerCompleted shows any failure, and DtDispose puts the form
 * back into its idle state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Ionic.Zip;

using EntradaNF.Classes;

using Application = System.Windows.Forms.Application;

namespace EntradaNF
{
    public partial class ExportarXMLs : Form
    {
        /// <summary>
        /// Tables released by DtDispose. Each may be null, and every use checks for that first.
        /// </summary>
        DataTable dtAuto;
        DataTable dtCanc;
        DataTable dtInut;

        /// <summary>
        /// Set on the worker thread just before a folder's file count is reported, so the next
        /// ProgressChanged treats the value as a new Maximum instead of an increment.
        /// ProgressChanged clears it again after applying it.
        /// </summary>
        bool mudatamanho = false;

        #region Split
        private int DtCount()
        {
            int i = 0;
            if (dtAuto != null)
            {
                i = i + dtAuto.Rows.Count;
            }

            if (dtCanc != null)
            {
                i = i + dtCanc.Rows.Count;
            }

            if (dtInut != null)
            {
                i = i + dtInut.Rows.Count;
            }

            return i;
        }

        /// <summary>
        /// Returns the form to its idle state after an export ends, is cancelled or is rejected. It
        /// disposes whichever tables exist, re-enables the button and resets the bar. It is called
        /// from the click handler's early exits and from RunWorkerCompleted.
        /// </summary>
        private void DtDispose()
        {
            if (dtAuto != null)
            {
                dtAuto.Dispose();
            }
            if (dtCanc != null)
            {
                dtCanc.Dispose();
            }
            if (dtInut != null)
            {
                dtInut.Dispose();
            }

            // The button stays disabled for the whole run, and re-enabling it here is what allows
            // the next export. Enabling it before the worker finishes would let RunWorkerAsync be
            // called on a busy worker, which throws InvalidOperationException.
            btnExportar.Enabled = true;
            pbProgresso.Value = 0;
            // Maximum is restored to 100 because the previous run left it at the last scanned
            // folder's file count.
            pbProgresso.Maximum = 100;
        }
        #endregion

        public ExportarXMLs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entry point of an export: validates the options, asks for the zip path and hands that
        /// path to the worker as its argument.
        /// </summary>
        private void BtnExportar_Click(object sender, EventArgs e)
        {
            // Disabled first so a second click cannot start another run. Every path out of this
            // method either starts the worker or calls DtDispose to re-enable the button.
            btnExportar.Enabled = false;
            listBox1.Items.Clear();
            pbProgresso.Maximum = 100;
            // With all six boxes cleared there is nothing to export, so the run ends here before
            // any dialog is shown.
            if (!chknfceautorizadas.Checked && !chknfcecanceladas.Checked
                && !chknfceinutilizadas.Checked && !chknfeautorizadas.Checked
                && !chknfecanceladas.Checked && !chknfeInutilizadas.Checked)
            {
                MessageBox.Show("Nenhuma opção de exportação escolhida!", "Escolha uma opção!");
                DtDispose();
            }
            else
            {
                // The suggested name carries the chosen month as yyyy-MM. DefaultExt adds .zip
                // when the user types a name without an extension.
                SaveFileDialog f = new SaveFileDialog
                {
                    FileName = "XML_Notas" + dtpDtInicio.Value.ToString("yyyy-MM") + ".zip",
                    Title = "Exportar Notas",
                    DefaultExt = "zip",
                    Filter = "Zip|*.zip"
                };

                var i = f.ShowDialog();

                // Only OK or Yes starts the worker. Cancel or closing the dialog goes to DtDispose
                // so the button becomes usable again.
                if (i == DialogResult.OK || i == DialogResult.Yes)
                {
                    // The chosen path becomes e.Argument in DoWork, where the archive is saved to
                    // it.
                    bgwExportar.RunWorkerAsync(f.FileName);
                }
                else
                {
                    DtDispose();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. Each ticked category lists *.xml in its month folder, parses
        /// every file and adds it under an NFe or NFCe entry folder when its status element holds
        /// an accepted code. Failures are isolated at three levels: a bad file is logged and
        /// skipped, a missing or unlistable folder abandons only that scan, and anything else,
        /// including a failed save, marks the whole run as failed through backup.
        /// </summary>
        private void BgwExportar_DoWork(object sender, DoWorkEventArgs e)
        {
            // Destination zip path passed in by RunWorkerAsync.
            string argumento = e.Argument.ToString();

            // Becomes true only when the outer catch runs. Its negation is the success flag handed
            // to RunWorkerCompleted.
            bool backup = false;
            // Becomes true once any file is added in any category, and the archive is saved only
            // then.
            bool retOk = false;

            // Entries are only collected here. Nothing is written to the destination until
            // zipFile.Save, so a run with no accepted file leaves no archive behind.
            using (ZipFile zipFile = new ZipFile())
            {
                LogToFile.SalvarLog("Criou arquivo zip!");
                try
                {
                    // Each template keeps a {0} placeholder that string.Format later fills with
                    // the picked month as six yyyyMM digits. The Configs.cnpj value is inserted as
                    // one folder level above the document type.
                    string caminhoNfesaida = @"C:\ElmeVex\DFe\nfesaida\" + Configs.cnpj + @"\NFe\{0}\NFe\";
                    string caminhoNfesaidaInu = @"C:\ElmeVex\DFe\nfesaida\Inu\" + Configs.cnpj + @"\NFe\{0}\Inu\";
                    string caminhoNfesaidaEv = @"C:\ElmeVex\DFe\nfesaida\Eventos\" + Configs.cnpj + @"\NFe\{0}\Evento\Cancelamento";

                    string caminhoNfceSaida = @"C:\ElmeVex\DFe\nfesaida\" + Configs.cnpj + @"\NFCe\{0}\NFCe\";
                    string caminhoNfceSaidaInu = @"C:\ElmeVex\DFe\nfesaida\Inu\" + Configs.cnpj + @"\NFCe\{0}\Inu\";
                    string caminhoNfceSaidaEv = @"C:\ElmeVex\DFe\nfesaida\Eventos\" + Configs.cnpj + @"\NFCe\{0}\Evento\Cancelamento";
                    // NFC-e cancellations come from two event folders, this substitution one and
                    // the plain Cancelamento one, and both are scanned when NFC-e Canceladas is
                    // ticked.
                    string caminhoNfceSaidaEvs = @"C:\ElmeVex\DFe\nfesaida\Eventos\" + Configs.cnpj + @"\NFCe\{0}\Evento\CancelamentoPorSubstituicao";

                    LogToFile.SalvarLog("Definiu camniho dos arquivos a serem exportados!");

                    using (DataAccess dal = new DataAccess())
                    {
                        // NF-e authorized: only cStat 100 under protNFe/infProt is accepted here,
                        // whereas the NFC-e authorized block below also accepts 101.
                        if (chknfeautorizadas.Checked)
                        {
                            try
                            {
                                // A missing month folder makes this enumeration throw, which sends
                                // control to this category's catch without touching the other
                                // categories.
                                IEnumerable<string> diretorios =
                                    Directory.EnumerateFiles(string.Format(caminhoNfesaida, dtpDtInicio.Value.Date.ToString("yyyyMM")), "*.xml");

                                // Raised before the count is sent so ProgressChanged uses it as
                                // the bar's new Maximum. For example, 40 files in the folder give
                                // Maximum 40 and Value 0, and each accepted file then adds 1.
                                // Rejected files add nothing, so the bar ends short of full when
                                // some are skipped.
                                mudatamanho = true;
                                // ReportProgress carries a file count here rather than a
                                // percentage. The value reaches ProgressChanged as
                                // ProgressPercentage.
                                bgwExportar.ReportProgress(diretorios.Count());

                                foreach (string filePath in diretorios)
                                {
                                    try
                                    {
                                        XmlDocument xmlAux = new XmlDocument();
                                        // A fresh document is created for each file. A null
                                        // XmlResolver stops LoadXml from resolving external DTDs
                                        // or entities that the file references.
                                        xmlAux.XmlResolver = null;
                                        xmlAux.LoadXml(File.ReadAllText(filePath));

                                        // The element indexers return null for a missing child, so
                                        // the first two checks guard the path. A missing cStat
                                        // still throws on InnerText, and the per-file catch logs
                                        // that as a read error.
                                        if (
                                            xmlAux.DocumentElement["protNFe"] != null
                                            && xmlAux.DocumentElement["protNFe"]["infProt"] != null
                                            && xmlAux.DocumentElement["protNFe"]["infProt"]["cStat"].InnerText == "100"
                                            )
                                        {
                                            // The second argument is the folder inside the
                                            // archive, so every NF-e file, whatever its category,
                                            // ends up under NFe.
                                            zipFile.AddFile(filePath, "NFe");

                                            // DoWork runs off the UI thread, so the list box is
                                            // updated through Invoke, which waits until the UI
                                            // thread has added the name.
                                            this.Invoke(new MethodInvoker(() =>
                                            {
                                                listBox1.Items.Add(Path.GetFileName(filePath));
                                            }));

                                            // Reports one more accepted file, which
                                            // ProgressChanged adds to the bar's Value.
                                            bgwExportar.ReportProgress(1);
                                            Application.DoEvents();

                                            retOk = true;
                                        }
                                    }
                                    catch (Exception exArq)
                                    {
                                        // A file that cannot be read or parsed is skipped and
                                        // logged with its path, and the loop moves on to the next
                                        // file.
                                        LogToFile.SalvarLog("Erro ao ler arquivo " + filePath + ": " + exArq.Message);
                                    }
                                }
                            }
                            catch (Exception exDir)
                            {
                                // Reached when the month folder is missing or cannot be listed.
                                // Only this category is abandoned, and the remaining ticked
                                // categories still run. The other categories use an empty catch
                                // and log nothing in this case.
                                LogToFile.SalvarLog("Erro ao exportar NFe autorizadas: " + exDir.Message);
                            }
                        }
                        // NF-e inutilização results: the root must contain retInutNFe/infInut, and
                        // cStat must be 100 or 102.
                        if (chknfeInutilizadas.Checked)
                        {
                            try
                            {
                                IEnumerable<string> diretorios =
                                    Directory.EnumerateFiles(string.Format(@caminhoNfesaidaInu, dtpDtInicio.Value.Date.ToString("yyyyMM")), "*.xml");

                                mudatamanho = true;

                                bgwExportar.ReportProgress(diretorios.Count());

                                foreach (string filePath in diretorios)
                                {
                                    try
                                    {
                                        XmlDocument xmlAux = new XmlDocument();
                                        xmlAux.XmlResolver = null;
                                        xmlAux.LoadXml(File.ReadAllText(filePath));

                                        if (
                                            xmlAux.DocumentElement["retInutNFe"] != null
                                            && xmlAux.DocumentElement["retInutNFe"]["infInut"] != null
                                            && (xmlAux.DocumentElement["retInutNFe"]["infInut"]["cStat"].InnerText == "100"
                                            || xmlAux.DocumentElement["retInutNFe"]["infInut"]["cStat"].InnerText == "102")
                                            )
                                        {
                                            zipFile.AddFile(filePath, "NFe");

                                            bgwExportar.ReportProgress(1);

                                            this.Invoke(new MethodInvoker(() =>
                                            {
                                                listBox1.Items.Add(Path.GetFileName(filePath));
                                            }));

                                            Application.DoEvents();

                                            retOk = true;
                                        }
                                    }
                                    catch (Exception exArq)
                                    {
                                        LogToFile.SalvarLog("Erro ao ler arquivo " + filePath + ": " + exArq.Message);
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                        // NF-e cancellation events: files in the Cancelamento folder are accepted
                        // when retEvento/infEvento/cStat is 100, 102 or 135.
                        if (chknfecanceladas.Checked)
                        {
                            try
                            {
                                IEnumerable<string> diretorios =
                                    Directory.EnumerateFiles(string.Format(@caminhoNfesaidaEv, dtpDtInicio.Value.Date.ToString("yyyyMM")), "*.xml");

                                mudatamanho = true;

                                bgwExportar.ReportProgress(diretorios.Count());

                                foreach (string filePath in diretorios)
                                {
                                    try
                                    {
                                        XmlDocument xmlAux = new XmlDocument();
                                        xmlAux.XmlResolver = null;
                                        xmlAux.LoadXml(File.ReadAllText(filePath));

                                        if (
                                            xmlAux.DocumentElement["retEvento"] != null
                                            && xmlAux.DocumentElement["retEvento"]["infEvento"] != null
                                            && (xmlAux.DocumentElement["retEvento"]["infEvento"]["cStat"].InnerText == "100"
                                            || xmlAux.DocumentElement["retEvento"]["infEvento"]["cStat"].InnerText == "102"
                                            || xmlAux.DocumentElement["retEvento"]["infEvento"]["cStat"].InnerText == "135")
                                            )
                                        {

                                            zipFile.AddFile(filePath, "NFe");

                                            bgwExportar.ReportProgress(1);

                                            this.Invoke(new MethodInvoker(() =>
                                            {
                                                listBox1.Items.Add(Path.GetFileName(filePath));
                                            }));

                                            Application.DoEvents();

                                            retOk = true;
                                        }
                                    }
                                    catch (Exception exArq)
                                    {
                                        LogToFile.SalvarLog("Erro ao ler arquivo " + filePath + ": " + exArq.Message);
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }


                        // NFC-e authorized: uses the same protNFe path as the NF-e block, also
                        // accepts cStat 101, and places entries under the NFCe archive folder.
                        if (chknfceautorizadas.Checked)
                        {
                            try
                            {

                                IEnumerable<string> diretorios =
                                    Directory.EnumerateFiles(string.Format(@caminhoNfceSaida, dtpDtInicio.Value.Date.ToString("yyyyMM")), "*.xml");

                                mudatamanho = true;

                                bgwExportar.ReportProgress(diretorios.Count());

                                foreach (string filePath in diretorios)
                                {
                                    try
                                    {
                                        XmlDocument xmlAux = new XmlDocument();
                                        xmlAux.XmlResolver = null;
                                        xmlAux.LoadXml(File.ReadAllText(filePath));

                                        if (
                                            xmlAux.DocumentElement["protNFe"] != null
                                            && xmlAux.DocumentElement["protNFe"]["infProt"] != null
                                            && (xmlAux.DocumentElement["protNFe"]["infProt"]["cStat"].InnerText == "100"
                                            || xmlAux.DocumentElement["protNFe"]["infProt"]["cStat"].InnerText == "101")
                                            )
                                        {
                                            zipFile.AddFile(filePath, "NFCe");

                                            this.Invoke(new MethodInvoker(() =>
                                            {
                                                listBox1.Items.Add(Path.GetFileName(filePath));
                                            }));

                                            bgwExportar.ReportProgress(1);
                                            Application.DoEvents();

                                            retOk = true;
                                        }
                                    }
                                    catch (Exception exArq)
                                    {
                                        LogToFile.SalvarLog("Erro ao ler arquivo " + filePath + ": " + exArq.Message);
                                    }
                                }

                            }
                            catch
                            {

                            }

                        }
                        // NFC-e inutilização uses the same rule as the NF-e one, codes 100 or 102,
                        // with entries placed under NFCe.
                        if (chknfceinutilizadas.Checked)
                        {
                            try
                            {

                                IEnumerable<string> diretorios =
                                    Directory.EnumerateFiles(string.Format(@caminhoNfceSaidaInu, dtpDtInicio.Value.Date.ToString("yyyyMM")), "*.xml");

                                mudatamanho = true;

                                bgwExportar.ReportProgress(diretorios.Count());

                                foreach (string filePath in diretorios)
                                {
                                    try
                                    {
                                        XmlDocument xmlAux = new XmlDocument();
                                        xmlAux.XmlResolver = null;
                                        xmlAux.LoadXml(File.ReadAllText(filePath));

                                        if (
                                            xmlAux.DocumentElement["retInutNFe"] != null
                                            && xmlAux.DocumentElement["retInutNFe"]["infInut"] != null
                                            && (xmlAux.DocumentElement["retInutNFe"]["infInut"]["cStat"].InnerText == "100"
                                            || xmlAux.DocumentElement["retInutNFe"]["infInut"]["cStat"].InnerText == "102")
                                            )
                                        {

                                            zipFile.AddFile(filePath, "NFCe");

                                            bgwExportar.ReportProgress(1);

                                            this.Invoke(new MethodInvoker(() =>
                                            {
                                                listBox1.Items.Add(Path.GetFileName(filePath));
                                            }));

                                            Application.DoEvents();

                                            retOk = true;
                                        }
                                    }
                                    catch (Exception exArq)
                                    {
                                        LogToFile.SalvarLog("Erro ao ler arquivo " + filePath + ": " + exArq.Message);
                                    }
                                }

                            }
                            catch
                            {

                            }

                        }
                        // NFC-e Canceladas runs three independent scans, each in its own try so a
                        // missing folder in one does not stop the next. They cover plain
                        // cancellation events, cancellation-by-substitution events, and a rescan
                        // of the authorized NFC-e folder for files that carry a nested
                        // cancellation protocol.
                        if (chknfcecanceladas.Checked)
                        {
                            try
                            {
                                IEnumerable<string> diretorios =
                                    Directory.EnumerateFiles(string.Format(@caminhoNfceSaidaEv, dtpDtInicio.Value.Date.ToString("yyyyMM")), "*.xml");

                                mudatamanho = true;

                                bgwExportar.ReportProgress(diretorios.Count());

                                foreach (string filePath in diretorios)
                                {
                                    try
                                    {
                                        XmlDocument xmlAux = new XmlDocument();
                                        xmlAux.XmlResolver = null;
                                        xmlAux.LoadXml(File.ReadAllText(filePath));

                                        if (
                                            xmlAux.DocumentElement["retEvento"] != null
                                            && xmlAux.DocumentElement["retEvento"]["infEvento"] != null
                                            && (xmlAux.DocumentElement["retEvento"]["infEvento"]["cStat"].InnerText == "100"
                                            || xmlAux.DocumentElement["retEvento"]["infEvento"]["cStat"].InnerText == "102"
                                            || xmlAux.DocumentElement["retEvento"]["infEvento"]["cStat"].InnerText == "135")
                                            )
                                        {

                                            zipFile.AddFile(filePath, "NFCe");

                                            bgwExportar.ReportProgress(1);

                                            this.Invoke(new MethodInvoker(() =>
                                            {
                                                listBox1.Items.Add(Path.GetFileName(filePath));
                                            }));

                                            Application.DoEvents();

                                            retOk = true;
                                        }
                                    }
                                    catch (Exception exArq)
                                    {
                                        LogToFile.SalvarLog("Erro ao ler arquivo " + filePath + ": " + exArq.Message);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            // Accepts the same codes as the plain cancellation scan; only the
                            // folder differs.
                            try
                            {
                                // - cancelamento por substituição

                                IEnumerable<string> diretorios2 =
                                    Directory.EnumerateFiles(string.Format(@caminhoNfceSaidaEvs, dtpDtInicio.Value.Date.ToString("yyyyMM")), "*.xml");

                                mudatamanho = true;

                                bgwExportar.ReportProgress(diretorios2.Count());

                                foreach (string filePath in diretorios2)
                                {
                                    try
                                    {
                                        XmlDocument xmlAux = new XmlDocument();
                                        xmlAux.XmlResolver = null;
                                        xmlAux.LoadXml(File.ReadAllText(filePath));

                                        if (
                                            xmlAux.DocumentElement["retEvento"] != null
                                            && xmlAux.DocumentElement["retEvento"]["infEvento"] != null
                                            && (xmlAux.DocumentElement["retEvento"]["infEvento"]["cStat"].InnerText == "100"
                                            || xmlAux.DocumentElement["retEvento"]["infEvento"]["cStat"].InnerText == "102"
                                            || xmlAux.DocumentElement["retEvento"]["infEvento"]["cStat"].InnerText == "135")
                                            )
                                        {

                                            zipFile.AddFile(filePath, "NFCe");

                                            bgwExportar.ReportProgress(1);

                                            this.Invoke(new MethodInvoker(() =>
                                            {
                                                listBox1.Items.Add(Path.GetFileName(filePath));
                                            }));

                                            Application.DoEvents();

                                            retOk = true;
                                        }
                                    }
                                    catch (Exception exArq)
                                    {
                                        LogToFile.SalvarLog("Erro ao ler arquivo " + filePath + ": " + exArq.Message);
                                    }
                                }
                            }
                            catch
                            {

                            }

                            // Rescans the caminhoNfceSaida folder already listed by NFC-e
                            // Autorizadas, but looks for a different document shape. This lets it
                            // pick up files that the authorized block did not accept.
                            try
                            {
                                //- NFC?-e CANCELADA com protocolo de cancelamento
                                IEnumerable<string> diretorios =
                                   Directory.EnumerateFiles(string.Format(@caminhoNfceSaida, dtpDtInicio.Value.Date.ToString("yyyyMM")), "*.xml");

                                mudatamanho = true;

                                // Resets the bar again, so this rescan fills it from 0 against the
                                // authorized folder's full file count.
                                bgwExportar.ReportProgress(diretorios.Count());

                                foreach (string filePath in diretorios)
                                {
                                    try
                                    {
                                        XmlDocument xmlAux = new XmlDocument();
                                        xmlAux.XmlResolver = null;
                                        xmlAux.LoadXml(File.ReadAllText(filePath));

                                        // The status sits under two nested procEventoNFe levels,
                                        // then retEvento/infEvento/cStat. Each level is
                                        // null-checked before cStat is read, and codes 100, 102 or
                                        // 135 are accepted.
                                        if (
                                            xmlAux.DocumentElement["procEventoNFe"] != null
                                            && xmlAux.DocumentElement["procEventoNFe"]["procEventoNFe"] != null
                                            && xmlAux.DocumentElement["procEventoNFe"]["procEventoNFe"]["retEvento"] != null
                                            && xmlAux.DocumentElement["procEventoNFe"]["procEventoNFe"]["retEvento"]["infEvento"] != null
                                            && (xmlAux.DocumentElement["procEventoNFe"]["procEventoNFe"]["retEvento"]["infEvento"]["cStat"].InnerText == "100"
                                            || xmlAux.DocumentElement["procEventoNFe"]["procEventoNFe"]["retEvento"]["infEvento"]["cStat"].InnerText == "102"
                                            || xmlAux.DocumentElement["procEventoNFe"]["procEventoNFe"]["retEvento"]["infEvento"]["cStat"].InnerText == "135")
                                            )
                                        {
                                            zipFile.AddFile(filePath, "NFCe");

                                            bgwExportar.ReportProgress(1);

                                            this.Invoke(new MethodInvoker(() =>
                                            {
                                                listBox1.Items.Add(Path.GetFileName(filePath));
                                            }));

                                            Application.DoEvents();

                                            retOk = true;
                                        }
                                    }
                                    catch (Exception exArq)
                                    {
                                        LogToFile.SalvarLog("Erro ao ler arquivo " + filePath + ": " + exArq.Message);
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }

                        // Saving only when something was accepted means an empty result produces a
                        // message and a log entry instead of an empty archive. This path sets no
                        // failure flag, so RunWorkerCompleted treats it as a success.
                        if (retOk)
                        {
                            // Writes to the path chosen in the dialog. An exception here is caught
                            // by the outer catch and marks the run as failed.
                            zipFile.Save(argumento);
                        }
                        else
                        {
                            MessageBox.Show("Nenhum arquivo encontrado para exportação!", "Sem arquivos");

                            this.Invoke(new MethodInvoker(() =>
                            {
                                listBox1.Items.Add("Nenhum arquivo encontrado para exportação!");
                            }));
                        }
                    }
                }
                catch (Exception f)
                {
                    // Only errors that escape the per-file and per-category catches reach here.
                    // Setting backup turns into a false success flag in the result.
                    backup = true;
                    LogToFile.SalvarLog("Erro ao Exportar: " + f.Message);
                }

                // Read by RunWorkerCompleted: element 0 is the success flag and element 1 is the
                // archive path.
                e.Result = new object[] { !backup, argumento };

            }
        }

        /// <summary>
        /// Runs on the UI thread for every ReportProgress call and interprets the value according
        /// to mudatamanho.
        /// </summary>
        private void BgwExportar_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (mudatamanho)
            {
                // Each scan's file count becomes the Maximum and the bar restarts at 0. Each
                // category therefore fills the bar on its own instead of adding to the previous
                // one.
                pbProgresso.Maximum = e.ProgressPercentage;
                pbProgresso.Value = 0;
                mudatamanho = false;
            }
            else
            {
                try
                {
                    // Value must stay within 0..Maximum. If the increment would pass that range,
                    // the setter throws ArgumentOutOfRangeException, and the empty catch leaves
                    // the bar as it was.
                    pbProgresso.Value = pbProgresso.Value + e.ProgressPercentage;
                }
                catch
                {

                }
            }

            // Selecting the last entry scrolls the log to the newest file. With an empty list the
            // index is -1, which clears the selection.
            listBox1.SelectedIndex = listBox1.Items.Count - 1;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns or throws.
        /// </summary>
        private void BgwExportar_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reading e.Result after DoWork threw raises an exception, so Result is read only when
            // Error is null.
            object[] ret = e.Error == null ? e.Result as object[] : null;
            // The error dialog appears when DoWork threw or when it returned a false success flag
            // in element 0.
            if (e.Error != null || (ret != null && !(bool)ret[0]))
            {
                MessageBox.Show("Erro ao exportar os arquivos!", "Erro");
            }
            // Restores the idle state after both success and failure, so the button is usable
            // again for the next export.
            DtDispose();
        }
    }
}
