/*
 * Manages the image files in one fixed folder for a checkout totem: it lists them as thumbnails,
 * previews the selected one, copies new JPG/PNG files in and deletes removed ones. On load it
 * fills the list, and a FileSystemWatcher feeding a 250 ms debounce timer triggers a full reload
 * whenever an image file in the folder changes. Each reload decodes thumbnails on a worker thread
 * and posts each one back to the UI thread with BeginInvoke. A CancellationTokenSource shared
 * between reloads lets a newer reload stop an older one. The form owns every image in the
 * ImageList and PictureBox and disposes it when the image is replaced, removed or the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LorlaRa
{
    public class frmFotosTotemCheckout : Form
    {
        /// <summary>
        /// Size of every thumbnail canvas and placeholder; CriarThumbSeguro letterboxes images into
        /// this square.
        /// </summary>
        private static readonly Size ThumbSize = new Size(160, 160);
        /// <summary>
        /// Folder that is listed, watched, copied into and deleted from.
        /// </summary>
        private const string PastaImagens = @"C:\ElmeVex\xampp8.2\htdocs\mgmcheckout\carrocel";

        /// <summary>
        /// Thumbnails keyed by full file path; list items point at them through ImageKey, and the
        /// same path is stored in each item's Tag.
        /// </summary>
        private ImageList _imgList;

        private FileSystemWatcher _fsw;
        /// <summary>
        /// Restarted on every relevant file event, so a burst of events ends in one reload 250 ms
        /// after the last event.
        /// </summary>
        private System.Windows.Forms.Timer _debounce;
        /// <summary>
        /// Token source for the reload in progress; each RecarregarAsync call cancels and replaces
        /// it, and FormClosed cancels it.
        /// </summary>
        private CancellationTokenSource _ctsLoad;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lstView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btRemover;
        private System.Windows.Forms.PictureBox pctImg;
        private System.Windows.Forms.Button btProcurar;

        public frmFotosTotemCheckout()
        {
            InitializeComponent();

            // Releases the watcher, timer, pending load and images when the form closes.
            this.FormClosed += frmFotosTotemCheckou_FormClosed;
        }

        private void frmFotosTotemCheckout_Load(object sender, EventArgs e)
        {

            // If the folder is missing the form closes before any control or watcher is set up.
            if (!Directory.Exists(PastaImagens))
            {
                MessageBox.Show(this, "Totem de Checkout não configurado, por favor verifique com o suporte",  "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            lstView.View = View.LargeIcon;
            lstView.MultiSelect = false;
            lstView.HideSelection = false;
            lstView.LabelEdit = false;
            // Items are ordered by their text, which is the file name.
            lstView.Sorting = SortOrder.Ascending;

            _imgList = new ImageList
            {
                ImageSize = ThumbSize,
                ColorDepth = ColorDepth.Depth32Bit
            };
            lstView.LargeImageList = _imgList;

            // A Windows Forms timer, so Tick runs on the UI thread and may touch the ListView
            // directly.
            _debounce = new System.Windows.Forms.Timer { Interval = 250 };
            _debounce.Tick += (s, ev) =>
            {
                // Stopping first makes the timer fire once per burst rather than every 250 ms.
                _debounce.Stop();
                _ = RecarregarAsync();
            };

            // The watcher starts before the first reload, so files that change during that load
            // still schedule another reload.
            IniciarWatcher();

            _ = RecarregarAsync();
        }

        /// <summary>
        /// Teardown order matters: the watcher goes first so no new events arrive, then the timer,
        /// then the running load is cancelled before the images it would add are disposed. Any
        /// failure here is swallowed so closing always completes.
        /// </summary>
        private void frmFotosTotemCheckou_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (_fsw != null)
                {
                    _fsw.EnableRaisingEvents = false;
                    _fsw.Dispose();
                    _fsw = null;
                }

                if (_debounce != null)
                {
                    _debounce.Stop();
                    _debounce.Dispose();
                    _debounce = null;
                }

                if (_ctsLoad != null)
                {
                    _ctsLoad.Cancel();
                    _ctsLoad.Dispose();
                    _ctsLoad = null;
                }

                if (_imgList != null)
                {
                    // ImageList images are disposed one by one before the collection is cleared.
                    foreach (Image img in _imgList.Images)
                    {
                        try { img.Dispose(); } catch { }
                    }
                    _imgList.Images.Clear();
                    _imgList.Dispose();
                    _imgList = null;
                }

                // The preview holds its own cloned bitmap, so it is disposed separately.
                if (pctImg.Image != null)
                {
                    var old = pctImg.Image;
                    pctImg.Image = null;
                    try { old.Dispose(); } catch { }
                }
            }
            catch
            {
                
            }
        }

        private void IniciarWatcher()
        {
            if (!Directory.Exists(PastaImagens))
            {
                Directory.CreateDirectory(PastaImagens);
            }

            // SynchronizingObject makes the watcher raise its events on the UI thread, so
            // OnFsChange can restart the timer safely.
            _fsw = new FileSystemWatcher(PastaImagens)
            {
                IncludeSubdirectories = false,
                Filter = "*.*",
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite,
                SynchronizingObject = this
            };

            // All four event kinds go to one handler; for Renamed, the new path is the one
            // checked.
            _fsw.Created += (s, e) => OnFsChange(e.FullPath);
            _fsw.Changed += (s, e) => OnFsChange(e.FullPath);
            _fsw.Deleted += (s, e) => OnFsChange(e.FullPath);
            _fsw.Renamed += (s, e) => OnFsChange(e.FullPath);

            _fsw.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Ignores non-image paths, then restarts the debounce window. Copying one file raises
        /// Created followed by several Changed events, and each event pushes the reload back
        /// another 250 ms.
        /// </summary>
        private void OnFsChange(string path)
        {
            if (!EhImagem(path)) return;

            // The timer is null after FormClosed, so late events do nothing.
            if (_debounce != null)
            {
                _debounce.Stop();
                _debounce.Start();
            }
        }

        /// <summary>
        /// Compares the extension case-insensitively, so "FOTO.JPG" gives ".jpg" and matches. A
        /// name with no extension gives "" and is rejected. BMP and GIF files are listed here, but
        /// btProcurar only copies JPG and PNG.
        /// </summary>
        private static bool EhImagem(string path)
        {
            var ext = Path.GetExtension(path) ?? "";
            ext = ext.ToLowerInvariant();
            return ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".bmp" || ext == ".gif";
        }

        private async Task RecarregarAsync()
        {
            // Cancels an earlier reload so that its pending BeginInvoke callbacks drop their
            // thumbnails instead of adding them.
            if (_ctsLoad != null)
            {
                _ctsLoad.Cancel();
                _ctsLoad.Dispose();
            }
            _ctsLoad = new CancellationTokenSource();
            var ct = _ctsLoad.Token;

            // The list is emptied synchronously on the UI thread before any new thumbnails are
            // posted.
            lstView.BeginUpdate();
            try
            {
                lstView.Items.Clear();
                _imgList.Images.Clear();
            }
            finally
            {
                lstView.EndUpdate();
            }

            if (!Directory.Exists(PastaImagens)) return;

            // The file list is taken once, sorted by file name, so thumbnails arrive in name
            // order.
            var arquivos = Directory.GetFiles(PastaImagens, "*.*")
                .Where(EhImagem)
                .OrderBy(Path.GetFileName)
                .ToArray();

            // Decoding and scaling run on a pool thread so the form stays responsive while a large
            // folder loads.
            await Task.Run(() =>
            {
                foreach (var arquivo in arquivos)
                {
                    // Stops decoding further files once a newer reload or the form's close has
                    // cancelled this one.
                    if (ct.IsCancellationRequested) break;

                    Image thumb = null;
                    // A file that cannot be read or decoded leaves thumb null, and it is shown
                    // with a placeholder below.
                    try
                    {
                        thumb = CriarThumbSeguro(arquivo, _imgList.ImageSize.Width, _imgList.ImageSize.Height);
                    }
                    catch
                    {
                        
                    }


                    // Each thumbnail is posted back to the UI thread, because the ImageList and
                    // ListView may only be touched there.
                    this.BeginInvoke(new Action(() =>
                    {
                        // The token is checked again because cancellation can happen between
                        // posting and running; a thumbnail that is not added is disposed here.
                        if (ct.IsCancellationRequested)
                        {
                            thumb?.Dispose();
                            return;
                        }

                        // The full path is the key, matching the key used by AddOrUpdateOne and
                        // btRemover_Click.
                        var key = arquivo;

                        if (thumb == null) thumb = Placeholder(_imgList.ImageSize.Width, _imgList.ImageSize.Height);

                        _imgList.Images.Add(key, thumb);
                        var item = new ListViewItem(Path.GetFileName(arquivo))
                        {
                            ImageKey = key,
                            Tag = arquivo
                        };
                        lstView.Items.Add(item);
                    }));
                }
            });
        }

        /// <summary>
        /// Scales the image to fit inside the canvas while keeping its aspect ratio, then centres
        /// it on a grey background with a border. For an 800x400 file on a 160x160 canvas, scale =
        /// min(0.2, 0.4) = 0.2, the image is drawn at 160x80, x = 0 and y = 40. Read and decode
        /// errors propagate to the caller.
        /// </summary>
        private static Image CriarThumbSeguro(string caminho, int canvasW, int canvasH)
        {
            // Decoding from an in-memory copy means the file is not held open after this returns.
            byte[] bytes = File.ReadAllBytes(caminho);
            using (var ms = new MemoryStream(bytes))
            using (var orig = Image.FromStream(ms, useEmbeddedColorManagement: false, validateImageData: true))
            {
                // Keeps the Bitmap constructor from receiving a zero or negative size.
                canvasW = Math.Max(1, canvasW);
                canvasH = Math.Max(1, canvasH);

                var thumb = new Bitmap(canvasW, canvasH, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                // The smaller ratio wins, so neither side overflows the canvas; Max(1, ...) avoids
                // dividing by zero.
                double scale = Math.Min(
                    (double)canvasW / Math.Max(1, orig.Width),
                    (double)canvasH / Math.Max(1, orig.Height));

                int newW = Math.Max(1, (int)Math.Round(orig.Width * scale));
                int newH = Math.Max(1, (int)Math.Round(orig.Height * scale));

                int x = (canvasW - newW) / 2;
                int y = (canvasH - newH) / 2;

                using (var g = Graphics.FromImage(thumb))
                {
                    // Fills the bars left around a non-square image.
                    g.Clear(Color.Gainsboro);
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.CompositingQuality = CompositingQuality.HighQuality;

                    g.DrawImage(orig, x, y, newW, newH);
                    // The width - 1 and height - 1 keep the one-pixel border inside the bitmap.
                    using (var pen = new Pen(Color.Silver))
                        g.DrawRectangle(pen, 0, 0, canvasW - 1, canvasH - 1);
                }

                return thumb;
            }
        }

        /// <summary>
        /// Like CriarThumbSeguro, but the result is exactly the scaled size, with no canvas,
        /// background or border: an 800x400 file with a 160x160 limit gives a 160x80 bitmap.
        /// </summary>
        private static Image CriarThumbSeguro2(string caminho, int maxW, int maxH)
        {
            byte[] bytes = File.ReadAllBytes(caminho);
            using (var ms = new MemoryStream(bytes))
            using (var orig = Image.FromStream(ms, useEmbeddedColorManagement: false, validateImageData: true))
            {
                maxW = Math.Max(1, maxW);
                maxH = Math.Max(1, maxH);

                double scale = Math.Min((double)maxW / Math.Max(1, orig.Width),
                                        (double)maxH / Math.Max(1, orig.Height));

                int newW = Math.Max(1, (int)Math.Round(orig.Width * scale));
                int newH = Math.Max(1, (int)Math.Round(orig.Height * scale));

                var thumb = new Bitmap(newW, newH, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (var g = Graphics.FromImage(thumb))
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.CompositingQuality = CompositingQuality.HighQuality;

                    g.DrawImage(orig, 0, 0, newW, newH);
                }

                return thumb;
            }
        }

        /// <summary>
        /// Grey bordered square drawn the same way as a thumbnail's background, used when a file
        /// cannot be decoded.
        /// </summary>
        private static Bitmap Placeholder(int w, int h)
        {
            w = Math.Max(1, w);
            h = Math.Max(1, h);
            var bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Gainsboro);
                using (var pen = new Pen(Color.Silver))
                    g.DrawRectangle(pen, 0, 0, w - 1, h - 1);
            }
            return bmp;
        }
 
        private void lstView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection the preview is cleared and its bitmap disposed.
            if (lstView.SelectedItems.Count == 0)
            {
                if (pctImg.Image != null)
                {
                    var old = pctImg.Image;
                    pctImg.Image = null;
                    try { old.Dispose(); } catch { }
                }
                return;
            }

            var caminho = lstView.SelectedItems[0].Tag as string;
            // A missing file leaves whatever preview was already shown.
            if (string.IsNullOrEmpty(caminho) || !File.Exists(caminho))
            {
                return;
            }

            try
            {
                var bytes = File.ReadAllBytes(caminho);
                using (var ms = new MemoryStream(bytes))
                using (var imgTemp = Image.FromStream(ms, false, true))
                {
                    // The image is cloned because an image from Image.FromStream needs its stream
                    // for its whole life, and this stream is disposed at the end of the block.
                    var clone = new Bitmap(imgTemp);

                    // The old preview is disposed only after the clone succeeds, so a decode error
                    // keeps the previous image visible.
                    if (pctImg.Image != null)
                    {
                        var old = pctImg.Image;
                        pctImg.Image = null;
                        try { old.Dispose(); } catch { }
                    }

                    pctImg.Image = clone;
                }

                // The path is remembered so btRemover_Click can tell whether it is deleting the
                // previewed file.
                pctImg.Tag = caminho;
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Copies the chosen files into the folder under timestamp names, adds each thumbnail at
        /// once, and reports a count at the end.
        /// </summary>
        private async void btProcurar_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Title = "Selecione imagens";
                dlg.Filter = "Imagens (*.jpg;*.png)|*.jpg;*.png";
                dlg.Multiselect = true;

                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                if (dlg.FileNames == null || dlg.FileNames.Length == 0) return;

                if (!Directory.Exists(PastaImagens))
                    Directory.CreateDirectory(PastaImagens);

                int copiados = 0;

                foreach (var origem in dlg.FileNames)
                {
                    try
                    {
                        var ext = (Path.GetExtension(origem) ?? "").ToLowerInvariant();
                        // The extension is checked again because the dialog lets the user type any
                        // name.
                        if (ext != ".jpg" && ext != ".png") continue; // aceita só jpg/png

                        // The base name is the current time down to milliseconds (year, month,
                        // day, hour, minute, second, millisecond).
                        var checarNome = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");


                        string destino;
                        int tentativa = 0;
                        // Tries the bare timestamp first, then appends _01, _02 and so on until
                        // the name is free, so two files copied in the same millisecond do not
                        // collide.
                        do
                        {
                            var sufixo = tentativa == 0 ? checarNome : $"{checarNome}_{tentativa:00}";
                            destino = Path.Combine(PastaImagens, sufixo + ext);
                            tentativa++;
                        } while (File.Exists(destino));

                        // If a file appears at that name after the check, Copy throws and the
                        // catch below reports it.
                        File.Copy(origem, destino, overwrite: false);
                        copiados++;

                        // Shows the new file at once; the watcher's Created event will also
                        // schedule a full reload shortly after.
                        AddOrUpdateOne(destino);
                    }
                    catch (Exception ex)
                    {
                        // A failure is reported per file, and the loop goes on with the remaining
                        // files.
                        MessageBox.Show(this,
                            "Erro ao copiar \"" + Path.GetFileName(origem) + "\": " + ex.Message,
                            "Copiar imagens",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }

                if (copiados > 0)
                {
                    MessageBox.Show(this, $"{copiados} imagem(ns) adicionada(s).",
                        "Imagens",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Adds the thumbnail for one file, or replaces it if the file is already listed. Errors
        /// from CriarThumbSeguro propagate to the caller.
        /// </summary>
        private void AddOrUpdateOne(string caminho)
        {
            if (!File.Exists(caminho)) return;
            if (!EhImagem(caminho)) return;

            var key = caminho;

            // The thumbnail is built before the old one is removed, so a decode failure leaves the
            // list as it was.
            var thumb = CriarThumbSeguro(caminho, _imgList.ImageSize.Width, _imgList.ImageSize.Height);

            if (_imgList.Images.IndexOfKey(key) >= 0)
            {
                var old = _imgList.Images[key];
                _imgList.Images.RemoveByKey(key);
                try { old.Dispose(); } catch { }
            }
            _imgList.Images.Add(key, thumb);

            // Linear search over the items, comparing stored paths case-insensitively.
            var existing = lstView.Items.Cast<ListViewItem>()
                .FirstOrDefault(i => string.Equals((string)i.Tag, caminho, StringComparison.OrdinalIgnoreCase));

            if (existing == null)
            {
                var item = new ListViewItem(Path.GetFileName(caminho))
                { ImageKey = key, Tag = caminho };
                lstView.Items.Add(item);
            }
            else
            {
                existing.Text = Path.GetFileName(caminho);
                existing.ImageKey = key;
            }
        }

        /// <summary>
        /// After confirmation, removes each selected file from the preview, the ImageList, the list
        /// and the disk, in that order.
        /// </summary>
        private void btRemover_Click(object sender, EventArgs e)
        {
            if (lstView.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, "Selecione uma imagem para remover.", "Remover",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The items are copied to a list because removing items changes SelectedItems during
            // the loop.
            var selecionados = lstView.SelectedItems.Cast<ListViewItem>().ToList();
            var pergunta = selecionados.Count == 1
                ? $"Remover a imagem \"{selecionados[0].Text}\"?"
                : $"Remover {selecionados.Count} imagens?";

            var confirm = MessageBox.Show(this, pergunta, "Remover imagens",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (confirm != DialogResult.Yes) return;

            foreach (var item in selecionados)
            {
                var path = item.Tag as string;
                if (string.IsNullOrWhiteSpace(path)) continue;

                // The preview is cleared only if it is showing the file being removed.
                if (pctImg.Image != null && string.Equals(path, pctImg.Tag as string, StringComparison.OrdinalIgnoreCase))
                {
                    var old = pctImg.Image;
                    pctImg.Image = null;
                    pctImg.Tag = null;
                    try { old.Dispose(); } catch { }
                }

                string key = path;
                if (_imgList.Images.IndexOfKey(key) >= 0)
                {
                    var img = _imgList.Images[key];
                    _imgList.Images.RemoveByKey(key);
                    try { img.Dispose(); } catch { }
                }

                lstView.Items.Remove(item);

                try
                {
                    if (File.Exists(path))
                    {
                        // Tries the delete up to three times. The first two failures are caught
                        // and followed by an 80 ms pause. The third failure bypasses the filter
                        // and reaches the outer catch, which shows the message.
                        for (int tent = 0; tent < 3; tent++)
                        {
                            try { File.Delete(path); break; }
                            catch when (tent < 2) { Thread.Sleep(80); }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this,
                        "Não foi possível excluir \"" + Path.GetFileName(path) + "\": " + ex.Message,
                        "Remover", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Closing runs the FormClosed cleanup.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pctImg_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases only the designer container; the watcher, timer and images are released in
        /// FormClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: a grid of three columns (70/15/15 %) and four rows. The list fills column 0
        /// across all rows, the preview spans columns 1 and 2 in the top row, Add and Remove sit in
        /// row 1, and Close sits in column 2 of the last row.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstView = new System.Windows.Forms.ListView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.button2 = new System.Windows.Forms.Button();
            this.btRemover = new System.Windows.Forms.Button();
            this.pctImg = new System.Windows.Forms.PictureBox();
            this.btProcurar = new System.Windows.Forms.Button();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctImg)).BeginInit();
            this.SuspendLayout();
            // 
            // lstView
            // 
            this.lstView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstView.HideSelection = false;
            this.lstView.Location = new System.Drawing.Point(3, 3);
            this.lstView.Name = "lstView";
            this.tableLayoutPanel2.SetRowSpan(this.lstView, 4);
            this.lstView.Size = new System.Drawing.Size(635, 606);
            this.lstView.TabIndex = 116;
            this.lstView.UseCompatibleStateImageBehavior = false;
            this.lstView.SelectedIndexChanged += new System.EventHandler(this.lstView_SelectedIndexChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel2.Controls.Add(this.button2, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.btRemover, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.pctImg, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lstView, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btProcurar, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(917, 612);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // button2
            // 
            this.button2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button2.Image = global::LorlaRa.Properties.Resources.Home;
            this.button2.Location = new System.Drawing.Point(781, 515);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(133, 94);
            this.button2.TabIndex = 119;
            this.button2.Text = "Fechar";
            this.button2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btRemover
            // 
            this.btRemover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btRemover.Image = global::LorlaRa.Properties.Resources.delete;
            this.btRemover.Location = new System.Drawing.Point(781, 395);
            this.btRemover.Name = "btRemover";
            this.btRemover.Size = new System.Drawing.Size(133, 94);
            this.btRemover.TabIndex = 118;
            this.btRemover.Text = "Remover Imagem";
            this.btRemover.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btRemover.UseVisualStyleBackColor = true;
            this.btRemover.Click += new System.EventHandler(this.btRemover_Click);
            // 
            // pctImg
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.pctImg, 2);
            this.pctImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pctImg.Location = new System.Drawing.Point(644, 3);
            this.pctImg.Name = "pctImg";
            this.pctImg.Size = new System.Drawing.Size(270, 386);
            this.pctImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctImg.TabIndex = 115;
            this.pctImg.TabStop = false;
            this.pctImg.Click += new System.EventHandler(this.pctImg_Click);
            // 
            // btProcurar
            // 
            this.btProcurar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btProcurar.Image = global::LorlaRa.Properties.Resources.confirmar;
            this.btProcurar.Location = new System.Drawing.Point(644, 395);
            this.btProcurar.Name = "btProcurar";
            this.btProcurar.Size = new System.Drawing.Size(131, 94);
            this.btProcurar.TabIndex = 117;
            this.btProcurar.Text = "Adicionar Imagem";
            this.btProcurar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btProcurar.UseVisualStyleBackColor = true;
            this.btProcurar.Click += new System.EventHandler(this.btProcurar_Click);
            // 
            // frmFotosTotemCheckout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(917, 612);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "frmFotosTotemCheckout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fotos para Totem de Checkout";
            this.Load += new System.EventHandler(this.frmFotosTotemCheckout_Load);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctImg)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
