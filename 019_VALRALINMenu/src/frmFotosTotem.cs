/*
 * Keeps a folder of images on disk in step with a thumbnail list: it shows them, previews the
 * selected one, copies chosen files in and deletes selected ones. Load checks the folder, sets up
 * the list view and image list, starts a file system watcher and a 250 ms timer, then runs a full
 * reload. Image-file events restart the timer, so a burst of changes ends in one reload, which
 * builds thumbnails on a worker task and adds each one back on the UI thread. Each thumbnail's key
 * in the image list is the file's full path, which is also the list item's Tag, and the add and
 * remove handlers find entries by that path. Closing the form stops the watcher and timer, cancels
 * loading and disposes the images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LorlaRa
{
    public partial class frmFotosTotem : Form
    {
        /// <summary>
        /// Pasta das imagens do totem de auto-atendimento.
        /// Caminho fixo de configuração.
        /// Pode ser trocado, desde que respeite a sintaxe absoluta do Windows.
        /// </summary>
        private const string PastaImagens = @"C:\ElmeVex\xampp8.2\htdocs\mgmtotem\carrocel";

        /// <summary>
        /// Size of every thumbnail: it is the image list's ImageSize and so the canvas that
        /// CriarThumbSeguro and Placeholder draw on.
        /// </summary>
        private static readonly Size ThumbSize = new Size(160, 160);

        /// <summary>
        /// Thumbnails keyed by full file path; list items point at them through ImageKey.
        /// </summary>
        private ImageList _imgList;
        private FileSystemWatcher _fsw;
        /// <summary>
        /// Resets on each watcher event and fires once things go quiet, starting a single reload.
        /// </summary>
        private System.Windows.Forms.Timer _debounce;
        /// <summary>
        /// Token source of the reload in progress; each reload cancels and replaces it, so
        /// callbacks still queued from an older reload see a cancelled token and drop their
        /// thumbnail.
        /// </summary>
        private CancellationTokenSource _ctsLoad;

        public frmFotosTotem()
        {
            InitializeComponent();

            // Load is wired in the designer, but the cleanup handler is attached here.
            this.FormClosed += frmFotosSenha_FormClosed;
        }

        private void frmFotosSenha_Load(object sender, EventArgs e)
        {
            // Caso não exista a pasta, mostrar alerta e fechar
            if (!Directory.Exists(PastaImagens))
            {
                // Returning right after Close leaves the watcher, timer and image list null; the
                // cleanup handler checks each for null.
                MessageBox.Show(this, "Totem de auto atendimento não configurado, por favor verifique com o suporte", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            lstView.View = View.LargeIcon;
            lstView.MultiSelect = false;
            lstView.HideSelection = false;
            lstView.LabelEdit = false;
            // Ascending sort orders items by their Text, which is the file name.
            lstView.Sorting = SortOrder.Ascending;

            _imgList = new ImageList
            {
                ImageSize = ThumbSize,
                ColorDepth = ColorDepth.Depth32Bit
            };
            lstView.LargeImageList = _imgList;

            _debounce = new System.Windows.Forms.Timer { Interval = 250 };
            _debounce.Tick += (s, ev) =>
            {
                // Stopping first makes each burst of events produce one reload; the task is
                // discarded, so the Tick handler does not wait for it.
                _debounce.Stop();
                _ = RecarregarAsync();
            };

            // The watcher starts before the first reload, so a change during that load still
            // schedules another.
            IniciarWatcher();
            _ = RecarregarAsync();
        }

        private void frmFotosSenha_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Order matters: the watcher goes quiet first so no event restarts the timer, then the
            // token is cancelled so queued callbacks dispose their thumbnails instead of adding
            // them, and only then are images disposed. Any exception here is swallowed.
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
                    foreach (Image img in _imgList.Images)
                    {
                        try { img.Dispose(); } catch { }
                    }
                    _imgList.Images.Clear();
                    _imgList.Dispose();
                    _imgList = null;
                }

                // The preview holds its own bitmap copy, made in the selection handler, so it is
                // disposed separately.
                if (pctImg.Image != null)
                {
                    var tmp = pctImg.Image;
                    pctImg.Image = null;
                    try { tmp.Dispose(); } catch { }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The folder is created if it is missing; SynchronizingObject = this makes watcher events
        /// run on the form's thread, where the Windows Forms timer is started and stopped.
        /// </summary>
        private void IniciarWatcher()
        {
            if (!Directory.Exists(PastaImagens))
            {
                Directory.CreateDirectory(PastaImagens);
            }

            _fsw = new FileSystemWatcher(PastaImagens)
            {
                IncludeSubdirectories = false,
                Filter = "*.*",
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite,
                SynchronizingObject = this
            };

            // All four kinds of event go through the same filter; for Renamed, FullPath is the new
            // name, so the extension check applies to the name after renaming.
            _fsw.Created += (s, e) => OnFsChange(e.FullPath);
            _fsw.Changed += (s, e) => OnFsChange(e.FullPath);
            _fsw.Deleted += (s, e) => OnFsChange(e.FullPath);
            _fsw.Renamed += (s, e) => OnFsChange(e.FullPath);

            _fsw.EnableRaisingEvents = true;
        }

        private void OnFsChange(string path)
        {
            // Paths without an image extension never touch the timer.
            if (!EhImagem(path)) return;

            // Stop then Start restarts the 250 ms countdown: events at 0, 100 and 200 ms give one
            // reload at about 450 ms. The null check covers events arriving after close.
            if (_debounce != null)
            {
                _debounce.Stop();
                _debounce.Start();
            }
        }

        private static bool EhImagem(string path)
        {
            // Comparison is case-insensitive: "FOTO.JPG" gives ".jpg" and passes; a name with no
            // extension gives "" and fails.
            var ext = Path.GetExtension(path) ?? "";
            ext = ext.ToLowerInvariant();
            return ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".bmp" || ext == ".gif";
        }

        /// <summary>
        /// Clears the list at once, reads and sorts the file names on the UI thread, then builds
        /// each thumbnail on a worker thread and posts it back with BeginInvoke. The await ends
        /// when every callback has been posted, not when all have run.
        /// </summary>
        private async Task RecarregarAsync()
        {
            if (_ctsLoad != null)
            {
                _ctsLoad.Cancel();
                _ctsLoad.Dispose();
            }
            _ctsLoad = new CancellationTokenSource();
            var ct = _ctsLoad.Token;

            lstView.BeginUpdate();
            try
            {
                // Clearing happens before any await, so a new reload always starts from an empty
                // list while the old reload's late callbacks are dropped by their token.
                lstView.Items.Clear();
                _imgList.Images.Clear();
            }
            finally
            {
                lstView.EndUpdate();
            }

            if (!Directory.Exists(PastaImagens)) return;

            // The mask takes every file and EhImagem keeps the five image extensions; sorting by
            // file name sets the order thumbnails are added.
            var arquivos = Directory.GetFiles(PastaImagens, "*.*")
                .Where(EhImagem)
                .OrderBy(Path.GetFileName)
                .ToArray();

            await Task.Run(() =>
            {
                foreach (var arquivo in arquivos)
                {
                    // Checked before each file so a superseded reload stops reading files early.
                    if (ct.IsCancellationRequested) break;

                    // Declared inside the loop, so each posted callback captures its own
                    // thumbnail.
                    Image thumb = null;
                    try
                    {
                        // A file that cannot be read or decoded leaves thumb null and is not
                        // reported.
                        thumb = CriarThumbSeguro(arquivo, _imgList.ImageSize.Width, _imgList.ImageSize.Height);
                    }
                    catch
                    {
                    }

                    this.BeginInvoke(new Action(() =>
                    {
                        // Checked again on the UI thread, because a newer reload may have begun
                        // between posting and running; the unused thumbnail is disposed here.
                        if (ct.IsCancellationRequested)
                        {
                            if (thumb != null) thumb.Dispose();
                            return;
                        }

                        var key = arquivo;

                        if (thumb == null)
                        {
                            // Unreadable image files still get a list entry, shown as a plain grey
                            // box.
                            thumb = Placeholder(_imgList.ImageSize.Width, _imgList.ImageSize.Height);
                        }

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
        /// The whole file is read into memory, so the file is not held open while the image is
        /// used; the picture is drawn into a new bitmap before the stream is disposed, so the
        /// result does not depend on that stream. Decode errors propagate to the caller.
        /// </summary>
        private static Image CriarThumbSeguro(string caminho, int canvasW, int canvasH)
        {
            using (var ms = new MemoryStream(File.ReadAllBytes(caminho)))
            using (var img = Image.FromStream(ms, false, true))
            {
                canvasW = Math.Max(1, canvasW);
                canvasH = Math.Max(1, canvasH);

                var bmp = new Bitmap(canvasW, canvasH, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                // The smaller ratio fits the whole image inside the canvas: 1600x900 into 160x160
                // gives scale 0.1, a 160x90 picture at x 0, y 35. Small images are enlarged: 80x40
                // gives scale 2 and 160x80.
                double scaleX = canvasW / (double)Math.Max(1, img.Width);
                double scaleY = canvasH / (double)Math.Max(1, img.Height);
                double scale = Math.Min(scaleX, scaleY);

                int drawW = Math.Max(1, (int)Math.Round(img.Width * scale));
                int drawH = Math.Max(1, (int)Math.Round(img.Height * scale));

                int x = (canvasW - drawW) / 2;
                int y = (canvasH - drawH) / 2;

                using (var g = Graphics.FromImage(bmp))
                {
                    // The grey background fills the bands left around a picture whose shape
                    // differs from the canvas.
                    g.Clear(Color.Gainsboro);
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.CompositingQuality = CompositingQuality.HighQuality;

                    g.DrawImage(img, x, y, drawW, drawH);

                    // Width and height minus one keep the right and bottom border lines inside the
                    // bitmap.
                    using (var p = new Pen(Color.Silver))
                        g.DrawRectangle(p, 0, 0, canvasW - 1, canvasH - 1);
                }

                return bmp;
            }
        }

        /// <summary>
        /// Same background and border as a real thumbnail but no picture, so failed files look
        /// consistent in the list.
        /// </summary>
        private static Bitmap Placeholder(int w, int h)
        {
            w = Math.Max(1, w);
            h = Math.Max(1, h);

            var bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Gainsboro);
                using (var p = new Pen(Color.Silver))
                    g.DrawRectangle(p, 0, 0, w - 1, h - 1);
            }
            return bmp;
        }

        private void lstView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected the preview is cleared and its bitmap disposed.
            if (lstView.SelectedItems.Count == 0)
            {
                if (pctImg.Image != null)
                {
                    var antiga = pctImg.Image;
                    pctImg.Image = null;
                    try { antiga.Dispose(); } catch { }
                }
                return;
            }

            var caminho = lstView.SelectedItems[0].Tag as string;
            // A missing path or file leaves the current preview as it is.
            if (string.IsNullOrEmpty(caminho) || !File.Exists(caminho)) return;

            try
            {
                using (var ms = new MemoryStream(File.ReadAllBytes(caminho)))
                using (var img = Image.FromStream(ms, false, true))
                {
                    // The copy lets the preview outlive the memory stream and decoded image, both
                    // disposed at the end of the using blocks.
                    var copia = new Bitmap(img);

                    // The old preview is replaced only after the new image decoded, so a failed
                    // load keeps the previous one.
                    if (pctImg.Image != null)
                    {
                        var antiga = pctImg.Image;
                        pctImg.Image = null;
                        try { antiga.Dispose(); } catch { }
                    }

                    pctImg.Image = copia;
                }

                // btRemover_Click compares this Tag with a deleted file's path to know whether to
                // release the preview first.
                pctImg.Tag = caminho;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies each chosen file into the folder under a new time-based name, never overwriting,
        /// and adds it to the list at once; errors are reported per file and the loop moves on.
        /// </summary>
        private async void btProcurar_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Title = "Selecione imagens";
                ofd.Filter = "Imagens (*.jpg;*.png)|*.jpg;*.png";
                ofd.Multiselect = true;

                if (ofd.ShowDialog(this) != DialogResult.OK) return;
                if (ofd.FileNames == null || ofd.FileNames.Length == 0) return;

                if (!Directory.Exists(PastaImagens)) Directory.CreateDirectory(PastaImagens);

                int copiadas = 0;

                foreach (var origem in ofd.FileNames)
                {
                    try
                    {
                        var ext = (Path.GetExtension(origem) ?? "").ToLowerInvariant();
                        // Only .jpg and .png are copied; other extensions are skipped without a
                        // message.
                        if (ext != ".jpg" && ext != ".png") continue;

                        // Nome único: ex. 20260324_153500_123.jpg
                        var baseName = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
                        string destino;
                        int tentativa = 0;

                        // First try is the bare name; if taken, suffixes follow: 1 gives "_01", 2
                        // gives "_02", until a free name is found.
                        do
                        {
                            var nome = tentativa == 0 ? baseName : $"{baseName}_{tentativa:00}";
                            destino = Path.Combine(PastaImagens, nome + ext);
                            tentativa++;
                        }
                        while (File.Exists(destino));

                        File.Copy(origem, destino, overwrite: false);
                        copiadas++;

                        // O FileSystemWatcher também dispara — mas aqui já atualiza na hora:
                        AddOrUpdateOne(destino);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, $"Erro ao copiar \"{Path.GetFileName(origem)}\": {ex.Message}",
                            "Copiar imagens", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                if (copiadas > 0)
                {
                    MessageBox.Show(this, $"{copiadas} imagem(ns) adicionada(s).",
                        "Imagens", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Builds the thumbnail first, so a decode error propagates to the caller before the list
        /// changes. An existing thumbnail with the same key is removed and disposed, and the list
        /// item is found by its Tag path, ignoring case; it is updated if found and added
        /// otherwise.
        /// </summary>
        private void AddOrUpdateOne(string caminho)
        {
            if (!File.Exists(caminho)) return;
            if (!EhImagem(caminho)) return;

            var key = caminho;
            var thumb = CriarThumbSeguro(caminho, _imgList.ImageSize.Width, _imgList.ImageSize.Height);

            // Se já existe, remove antigo
            if (_imgList.Images.IndexOfKey(key) >= 0)
            {
                var antigo = _imgList.Images[key];
                _imgList.Images.RemoveByKey(key);
                try { antigo.Dispose(); } catch { }
            }

            _imgList.Images.Add(key, thumb);

            // Atualiza/insere item na lista
            var item = lstView.Items.Cast<ListViewItem>().FirstOrDefault(i => string.Equals((string)i.Tag, caminho, StringComparison.OrdinalIgnoreCase));
            if (item == null)
            {
                item = new ListViewItem(Path.GetFileName(caminho))
                {
                    ImageKey = key,
                    Tag = caminho
                };
                lstView.Items.Add(item);
            }
            else
            {
                item.Text = Path.GetFileName(caminho);
                item.ImageKey = key;
            }
        }

        /// <summary>
        /// Asks once for all selected items, then for each one releases the preview if it shows
        /// that file, removes and disposes its thumbnail, removes the item and deletes the file;
        /// the watcher's Deleted event then schedules a reload.
        /// </summary>
        private void btRemover_Click(object sender, EventArgs e)
        {
            if (lstView.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, "Selecione uma imagem para remover.", "Remover",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var itens = lstView.SelectedItems.Cast<ListViewItem>().ToList();

            string msg = itens.Count == 1
                ? $"Remover a imagem \"{itens[0].Text}\"?"
                : $"Remover {itens.Count} imagens?";

            var r = MessageBox.Show(this, msg, "Remover imagens", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (r != DialogResult.Yes) return;

            foreach (var item in itens)
            {
                // Items without a string Tag are skipped.
                if (!(item.Tag is string caminho) || string.IsNullOrWhiteSpace(caminho)) continue;

                // Libera o PictureBox se estiver mostrando este arquivo (para evitar lock no File.Delete)
                if (pctImg.Image != null && string.Equals(caminho, pctImg.Tag as string, StringComparison.OrdinalIgnoreCase))
                {
                    var tmp = pctImg.Image;
                    pctImg.Image = null;
                    pctImg.Tag = null;
                    try { tmp.Dispose(); } catch { }
                }

                // Remove thumb do ImageList
                var key = caminho; // nosso key é o mesmo caminho
                if (_imgList.Images.IndexOfKey(key) >= 0)
                {
                    var img = _imgList.Images[key];
                    _imgList.Images.RemoveByKey(key);
                    try { img.Dispose(); } catch { }
                }

                // Remove item da lista
                lstView.Items.Remove(item);

                // Exclui arquivo do disco
                try
                {
                    if (File.Exists(caminho))
                    {
                        // Se o totem estiver usando o arquivo no exato instante, pode dar exceção.
                        // Em teoria não vai dar pau aqui, mas caso dê, tenta novamente depois.
                        for (int i = 0; i < 3; i++)
                        {
                            try
                            {
                                File.Delete(caminho);
                                break;
                            }
                            catch when (i < 2)
                            {
                                System.Threading.Thread.Sleep(80);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, $"Não foi possível excluir \"{Path.GetFileName(caminho)}\": {ex.Message}",
                        "Remover", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which runs the cleanup above.
            this.Close();
        }

        private void pctImg_Click(object sender, EventArgs e)
        {

        }
    }
}
