/*
 * Lists the image files of one fixed folder as 160x160 thumbnails, shows the selected one full
 * size, and lets the user copy new JPG/PNG files in or delete selected ones. On load the form
 * checks the folder, sets up the list view and image list, starts a file watcher and runs a first
 * reload. Watcher events for image extensions restart a 250 ms timer whose tick calls
 * RecarregarAsync. That method cancels any earlier load through the shared token source, clears
 * the list, and builds thumbnails on a worker thread, posting each one to the UI thread.
 * Image-list keys and each item's Tag both hold the full file path, which removal and single-file
 * updates rely on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LorlaRa.Properties;

namespace LorlaRa
{
    /// <summary>
    /// The designer fields and InitializeComponent sit in this same class; Dispose frees only the
    /// designer container, while the watcher, timer, token source and images are released in the
    /// FormClosed handler.
    /// </summary>
    public class frmFotosSenha : Form
    {
        /// <summary>
        /// Read on every reload, watched for changes, and used as the destination for copies; the
        /// form closes itself on load if the folder is missing.
        /// </summary>
        private const string PastaImagens = @"C:\ElmeVex\xampp8.2\htdocs\mgmsenhas\imagens";
        /// <summary>
        /// Holds one thumbnail per file, keyed by full path; its ImageSize is the canvas size
        /// passed to CriarThumbSeguro and Placeholder.
        /// </summary>
        private System.Windows.Forms.ImageList _imgList;
        private FileSystemWatcher _fsw;
        /// <summary>
        /// Each relevant file event stops and restarts this timer, so a burst of events less than
        /// 250 ms apart yields a single reload.
        /// </summary>
        private System.Windows.Forms.Timer _debounce;
        /// <summary>
        /// Belongs to the most recent reload; each new reload cancels and replaces it, so posts
        /// from an older reload discard their results.
        /// </summary>
        private CancellationTokenSource _ctsLoad;
        private static readonly Size ThumbSize = new Size(160, 160);

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel2;
        private PictureBox pctImg;
        private ListView lstView;
        private Button btProcurar;
        private Button button2;
        private Button btRemover;

        public frmFotosSenha()
        {
            InitializeComponent();
            // Both handlers are attached here rather than in InitializeComponent, which wires only
            // the empty frmFotosSenha_Load_1.
            this.Load += frmFotosSenha_Load;
            this.FormClosed += frmFotosSenha_FormClosed;
        }

        private void frmFotosSenha_Load(object sender, EventArgs e)
        {
            // If the folder is missing, the form closes before the watcher, timer or image list
            // exist; the FormClosed handler finds them null and skips them.
            if (!Directory.Exists(PastaImagens))
            {
                MessageBox.Show(this, "Sistema de senha não configurado, por favor verifique com o suporte", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            lstView.View = View.LargeIcon;
            lstView.MultiSelect = false;
            lstView.HideSelection = false;
            lstView.LabelEdit = false;
            // Ascending sort on item text keeps the list in file-name order, including items
            // appended later by AddOrUpdateOne.
            lstView.Sorting = SortOrder.Ascending; // opcional: ordena por nome

            _imgList = new System.Windows.Forms.ImageList
            {
                ImageSize = ThumbSize,
                ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit
            };
            lstView.LargeImageList = _imgList;

            // Debounce para QUALQUER mudança de FS
            _debounce = new System.Windows.Forms.Timer { Interval = 250 };
            // The timer is stopped first, so it fires once per burst instead of repeating every
            // 250 ms.
            _debounce.Tick += (s, ev) =>
            {
                _debounce.Stop();
                _ = RecarregarAsync();
            };

            // The watcher starts before the first load, so a file that arrives while that load
            // runs still schedules another reload.
            IniciarWatcher();

            // Carga inicial
            _ = RecarregarAsync();
        }

        private void frmFotosSenha_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The watcher is silenced first and then the timer, so no new reload can be scheduled;
            // cancelling the token then makes any queued thumbnail posts dispose their bitmaps
            // instead of adding them.
            try
            {
                // Para e descarta o watcher e o timer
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

                // Cancela eventual recarga em andamento
                if (_ctsLoad != null)
                {
                    _ctsLoad.Cancel();
                    _ctsLoad.Dispose();
                    _ctsLoad = null;
                }

                // Libera imagens do ListView
                if (_imgList != null)
                {
                    foreach (System.Drawing.Image img in _imgList.Images)
                    {
                        try { img.Dispose(); } catch { /* ignore */ }
                    }
                    _imgList.Images.Clear();
                    _imgList.Dispose();
                    _imgList = null;
                }

                // Libera a imagem do PictureBox (caso esteja mostrando uma Bitmap criada aqui)
                if (pctImg.Image != null)
                {
                    // The image is detached before disposal so the control never paints a disposed
                    // bitmap.
                    var open = pctImg.Image;
                    pctImg.Image = null;
                    try { open.Dispose(); } catch { /* ignore */ }
                }
            }
            catch
            {
                // evita exceção ao fechar
            }
        }

        private void IniciarWatcher()
        {
            if (!Directory.Exists(PastaImagens))
                Directory.CreateDirectory(PastaImagens);

            // SynchronizingObject = this makes the watcher raise its events on the form's UI
            // thread, so OnFsChange can restart the timer directly. Size and LastWrite in the
            // filter mean rewriting a file's contents also triggers a reload, not only create,
            // delete and rename.
            _fsw = new FileSystemWatcher(PastaImagens)
            {
                IncludeSubdirectories = false,
                Filter = "*.*",
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite,
                SynchronizingObject = this
            };
            _fsw.Created += (s, e) => OnFsChange(e.FullPath);
            _fsw.Changed += (s, e) => OnFsChange(e.FullPath);
            _fsw.Deleted += (s, e) => OnFsChange(e.FullPath);
            // For renames only the new path reaches EhImagem, so renaming an image to a non-image
            // extension schedules no reload.
            _fsw.Renamed += (s, e) => OnFsChange(e.FullPath);
            _fsw.EnableRaisingEvents = true;
        }

        private void OnFsChange(string path)
        {
            // The null check stops scheduling once the FormClosed handler has cleared the timer.
            if (!EhImagem(path)) return;
            // Chama recarga com debounce (vários eventos em rajada são comuns)
            if (_debounce != null)
            {
                _debounce.Stop(); _debounce.Start();
            }
        }

        private static bool EhImagem(string path)
        {
            // The comparison ignores case: "FOTO.JPG" yields ".jpg" and passes, while a name
            // without an extension yields "" and fails.
            var ext = (Path.GetExtension(path) ?? "").ToLowerInvariant();
            return ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".bmp" || ext == ".gif";
        }

        /// <summary>
        /// Must start on the UI thread, because it clears the controls before its first await.
        /// </summary>
        private async Task RecarregarAsync()
        {
            // cancela carga anterior
            if (_ctsLoad != null) { _ctsLoad.Cancel(); _ctsLoad.Dispose(); }
            _ctsLoad = new CancellationTokenSource();
            var ct = _ctsLoad.Token;

            // limpa UI e ImageList
            lstView.BeginUpdate();
            try
            {
                lstView.Items.Clear();
                _imgList.Images.Clear();
            }
            finally { lstView.EndUpdate(); }

            // The folder can vanish between loads; the list then just stays empty.
            if (!Directory.Exists(PastaImagens)) return;

            // prepara lista de arquivos (ordenada por nome)
            var arquivos = Directory.GetFiles(PastaImagens, "*.*")
                                    .Where(EhImagem)
                                    .OrderBy(Path.GetFileName)
                                    .ToArray();

            // Gera thumbs em segundo plano
            await Task.Run(() =>
            {
                foreach (var arquivo in arquivos)
                {
                    // Cancellation is checked once per file, so a file that is already being
                    // decoded finishes, and its post then drops the result.
                    if (ct.IsCancellationRequested) break;

                    Image thumb = null;
                    try
                    {
                        // Any decoding failure, such as a corrupt, locked or non-image file,
                        // leaves thumb null, and the file still appears with a placeholder.
                        thumb = CriarThumbSeguro(arquivo, _imgList.ImageSize.Width, _imgList.ImageSize.Height);
                    }
                    catch
                    {
                        // se não der para carregar, usa placeholder
                    }

                    // Publica na UI
                    this.BeginInvoke(new Action(() =>
                    {
                        if (ct.IsCancellationRequested)
                        {
                            if (thumb != null) thumb.Dispose();
                            return;
                        }

                        // The same string is stored in the item's Tag, so removal can find the
                        // thumbnail from the item.
                        var key = arquivo; // usa caminho como chave (único)
                        if (thumb == null) thumb = Placeholder(_imgList.ImageSize.Width, _imgList.ImageSize.Height);
                        _imgList.Images.Add(key, thumb);

                        var item = new ListViewItem(Path.GetFileName(arquivo))
                        {
                            ImageKey = key,
                            Tag = arquivo // guarda caminho completo para abrir depois
                        };
                        lstView.Items.Add(item);
                    }));
                }
            });
        }

        // ===== Thumbnail com Canvas sempre 160x160, imagem letterboxed =====
        private static System.Drawing.Image CriarThumbSeguro(string caminho, int canvasW, int canvasH)
        {
            // Lê completamente para não travar o arquivo
            using (var ms = new MemoryStream(File.ReadAllBytes(caminho)))
            using (var orig = System.Drawing.Image.FromStream(ms, useEmbeddedColorManagement: false, validateImageData: true))
            {
                // Clamping to at least 1 keeps the Bitmap constructor from receiving zero or
                // negative sizes.
                canvasW = Math.Max(1, canvasW);
                canvasH = Math.Max(1, canvasH);

                var bmp = new Bitmap(canvasW, canvasH, PixelFormat.Format32bppArgb);

                // fator de escala (mantém proporção)
                double fator = Math.Min(
                    (double)canvasW / Math.Max(1, orig.Width),
                    (double)canvasH / Math.Max(1, orig.Height));

                // For a 640x480 source on a 160x160 canvas: fator = min(160/640, 160/480) = 0.25,
                // giving dw = 160 and dh = 120.
                int dw = Math.Max(1, (int)Math.Round(orig.Width  * fator));
                int dh = Math.Max(1, (int)Math.Round(orig.Height * fator));

                // centraliza
                int dx = (canvasW - dw) / 2;
                // Continuing that example, dx = 0 and dy = (160 - 120) / 2 = 20, leaving 20-pixel
                // bands at top and bottom; with an odd remainder, integer division puts the extra
                // pixel at the bottom or right.
                int dy = (canvasH - dh) / 2;

                using (var g = Graphics.FromImage(bmp))
                {
                    // The background colour matches Placeholder, so the letterbox bands look like
                    // an empty canvas.
                    g.Clear(System.Drawing.Color.Gainsboro);                 // fundo do canvas
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.CompositingQuality = CompositingQuality.HighQuality;

                    // Small sources are enlarged as well: a 40x20 image gets fator = min(4, 8) = 4
                    // and is drawn at 160x80.
                    g.DrawImage(orig, dx, dy, dw, dh);

                    // moldura no canvas
                    using (var pen = new System.Drawing.Pen(System.Drawing.Color.Silver))
                        g.DrawRectangle(pen, 0, 0, canvasW - 1, canvasH - 1);
                }

                // The caller owns the returned bitmap; the decoded source and its memory stream
                // are disposed when the using blocks exit.
                return bmp; // canvas pronto pro ImageList
            }
        }

        private static System.Drawing.Image CriarThumbSeguro2(string caminho, int maxW, int maxH)
        {
            using (var ms = new MemoryStream(File.ReadAllBytes(caminho)))
            using (var orig = System.Drawing.Image.FromStream(ms, false, true))
            {
                maxW = Math.Max(1, maxW); maxH = Math.Max(1, maxH);

                double ratio = Math.Min(
                    (double)maxW / Math.Max(1, orig.Width),
                    (double)maxH / Math.Max(1, orig.Height));

                int w = Math.Max(1, (int)Math.Round(orig.Width  * ratio));
                int h = Math.Max(1, (int)Math.Round(orig.Height * ratio));

                var thumb = new Bitmap(w, h, PixelFormat.Format32bppArgb);
                using (var g = Graphics.FromImage(thumb))
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.DrawImage(orig, 0, 0, w, h);
                }
                return thumb;
            }
        }

        /// <summary>
        /// Drawn at the same size and in the same colours as the thumbnail canvas; it has no
        /// transparency, so 24-bit RGB is enough.
        /// </summary>
        private static Bitmap Placeholder(int w, int h)
        {
            w = Math.Max(1, w); h = Math.Max(1, h);
            var bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(System.Drawing.Color.Gainsboro);
                using (var p = new System.Drawing.Pen(System.Drawing.Color.Silver))
                    g.DrawRectangle(p, 0, 0, w - 1, h - 1);
            }
            return bmp;
        }

        private void lstView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection also empties the preview and frees its bitmap.
            if (lstView.SelectedItems.Count == 0)
            {
                // libera o image atual, se existir
                if (pctImg.Image != null)
                {
                    var atual = pctImg.Image;
                    pctImg.Image = null;
                    try { atual.Dispose(); } catch { /* ignore */ }
                }
                return;
            }

            string caminho = lstView.SelectedItems[0].Tag as string;
            // If the file has disappeared, the preview keeps showing the previously selected
            // image.
            if (string.IsNullOrEmpty(caminho) || !File.Exists(caminho)) return;

            try
            {
                // carrega sem “lock” do arquivo e sem dependência do stream
                using (var fs = new MemoryStream(File.ReadAllBytes(caminho)))
                using (var img = Image.FromStream(fs, useEmbeddedColorManagement: false, validateImageData: true))
                {
                    // “clone” para descolar da origem
                    var novo = new Bitmap(img);

                    // libere a antiga antes de atribuir a nova
                    if (pctImg.Image != null)
                    {
                        var antiga = pctImg.Image;
                        pctImg.Image = null;
                        try { antiga.Dispose(); } catch { /* ignore */ }
                    }

                    pctImg.Image = novo;
                }
                // btRemover_Click compares this Tag with the path being deleted to decide whether
                // the preview must be released; any failure above leaves the previous preview in
                // place.
                pctImg.Tag = caminho; // guarda o path atual
            }
            catch
            {
                // silencioso
            }
        }

        private void frmFotosSenha_Load_1(object sender, EventArgs e)
        {

        }

        private async void btProcurar_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Title = "Selecione imagens";
                // The dialog offers only .jpg and .png, and the loop below checks the extension
                // again for each chosen file.
                ofd.Filter = "Imagens (*.jpg;*.png)|*.jpg;*.png";
                ofd.Multiselect = true;

                if (ofd.ShowDialog(this) != DialogResult.OK) return;
                if (ofd.FileNames == null || ofd.FileNames.Length == 0) return;

                // garante a pasta destino
                if (!Directory.Exists(PastaImagens))
                    Directory.CreateDirectory(PastaImagens);

                int copiados = 0;

                foreach (var src in ofd.FileNames)
                {
                    try
                    {
                        // valida extensão (segurança extra)
                        var ext = (Path.GetExtension(src) ?? "").ToLowerInvariant();
                        if (ext != ".jpg" && ext != ".png") continue;

                        // destino com timestamp + _NN se já existir
                        string baseName = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
                        string destPath;
                        int dup = 0;
                        do
                        {
                            string nome = dup == 0 ? baseName : $"{baseName}_{dup:00}";
                            destPath = Path.Combine(PastaImagens, nome + ext);
                            dup++;
                        } while (File.Exists(destPath));

                        // copia sem sobrescrever
                        File.Copy(src, destPath, overwrite: false);
                        copiados++;

                        // já adiciona na lista sem esperar o watcher
                        AddOrUpdateOne(destPath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, $"Erro ao copiar \"{Path.GetFileName(src)}\": {ex.Message}",
                            "Copiar imagens", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // Counts only copies that succeeded; failures were already reported one by one.
                if (copiados > 0)
                {
                    MessageBox.Show(this, $"{copiados} imagem(ns) adicionada(s).",
                        "Imagens", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // o watcher já vai disparar o recarregamento
                }
            }
        }

        /// <summary>Adiciona/atualiza 1 arquivo na lista sem recarregar tudo.</summary>
        private void AddOrUpdateOne(string caminho)
        {
            if (!File.Exists(caminho)) return;
            if (!EhImagem(caminho)) return;

            var key = caminho;

            // cria/atualiza thumb
            Image thumb = CriarThumbSeguro(caminho, _imgList.ImageSize.Width, _imgList.ImageSize.Height);

            // se já existia, remove antigo e substitui
            if (_imgList.Images.IndexOfKey(key) >= 0)
            {
                var old = _imgList.Images[key];
                _imgList.Images.RemoveByKey(key);
                try { old.Dispose(); } catch { /* ignore */ }
            }
            _imgList.Images.Add(key, thumb);

            // se o item já está na lista, atualiza; senão, adiciona
            var existente = lstView.Items.Cast<ListViewItem>().FirstOrDefault(i =>
                string.Equals((string)i.Tag, caminho, StringComparison.OrdinalIgnoreCase));

            if (existente == null)
            {
                var item = new ListViewItem(Path.GetFileName(caminho))
                {
                    ImageKey = key,
                    Tag = caminho
                };
                lstView.Items.Add(item);
            }
            else
            {
                existente.Text = Path.GetFileName(caminho);
                existente.ImageKey = key;
            }
        }

        private void btRemover_Click(object sender, EventArgs e)
        {
            if (lstView.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, "Selecione uma imagem para remover.", "Remover",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // usa Cast porque SelectedItems não é genérico
            var selecionados = lstView.SelectedItems.Cast<ListViewItem>().ToList();

            string msg = selecionados.Count == 1
                ? $"Remover a imagem \"{selecionados[0].Text}\"?"
                : $"Remover {selecionados.Count} imagens?";

            var ans = MessageBox.Show(this, msg, "Remover imagens",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (ans != DialogResult.Yes) return;

            foreach (var item in selecionados)
            {
                string caminho = item.Tag as string;
                if (string.IsNullOrWhiteSpace(caminho)) continue;

                // Se a imagem está no PictureBox, libere antes
                if (pctImg.Image != null &&
                    string.Equals(caminho, pctImg.Tag as string, StringComparison.OrdinalIgnoreCase))
                {
                    var atual = pctImg.Image;
                    pctImg.Image = null;
                    pctImg.Tag = null;
                    try { atual.Dispose(); } catch { }
                }

                // Remove do ImageList (liberando handle) e da lista
                var key = caminho; // a chave é o caminho completo
                if (_imgList.Images.IndexOfKey(key) >= 0)
                {
                    var thumb = _imgList.Images[key];
                    _imgList.Images.RemoveByKey(key);
                    try { thumb.Dispose(); } catch { }
                }
                // The item leaves the list before the file is deleted, so if deletion fails the
                // file only reappears after the next reload.
                lstView.Items.Remove(item);

                // Exclui o arquivo físico (com retry curto para locks momentâneos)
                try
                {
                    if (File.Exists(caminho))
                    {
                        // Up to three attempts: the first two failures sleep 80 ms and retry; on
                        // the third (i = 2) the filter does not match, so the exception reaches
                        // the outer catch and is shown. A successful delete fires the watcher,
                        // which schedules a reload.
                        for (int i = 0; i < 3; i++)
                        {
                            try { File.Delete(caminho); break; }
                            catch when (i < 2) { Thread.Sleep(80); }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this,
                        $"Não foi possível excluir \"{Path.GetFileName(caminho)}\": {ex.Message}",
                        "Remover", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void pctImg_Click(object sender, EventArgs e)
        {

        }
        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, where the watcher, timer, pending load and images are
            // released.
            this.Close();
        }

        /// <summary>
        /// Only the designer container is disposed here; the form's own resources are released
        /// earlier, in the FormClosed handler.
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
        /// Layout: three columns of 70/15/15 percent, with the list spanning all four rows of
        /// column 0 and the preview spanning columns 1 and 2 of row 0; Add sits at row 1, column 1,
        /// Remove at row 1, column 2, and Close at row 3, column 2, with a 25-pixel spacer in row
        /// 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.lstView = new ListView();
            this.button2 = new Button();
            this.btRemover = new Button();
            this.pctImg = new PictureBox();
            this.btProcurar = new Button();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.pctImg)).BeginInit();
            this.SuspendLayout();
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel2.Controls.Add(this.button2, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.btRemover, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.pctImg, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lstView, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btProcurar, 1, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(4, 4, 4, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 123F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 123F));
            this.tableLayoutPanel2.Size = new Size(1356, 702);
            this.tableLayoutPanel2.TabIndex = 1;
            this.tableLayoutPanel2.Paint += new PaintEventHandler(this.tableLayoutPanel2_Paint);
            //
            // lstView
            //
            this.lstView.Dock = DockStyle.Fill;
            this.lstView.HideSelection = false;
            this.lstView.Location = new Point(4, 4);
            this.lstView.Margin = new Padding(4, 4, 4, 4);
            this.lstView.Name = "lstView";
            this.tableLayoutPanel2.SetRowSpan(this.lstView, 4);
            this.lstView.Size = new Size(941, 694);
            this.lstView.TabIndex = 116;
            this.lstView.UseCompatibleStateImageBehavior = false;
            this.lstView.SelectedIndexChanged += new EventHandler(this.lstView_SelectedIndexChanged);
            //
            // button2
            //
            this.button2.Dock = DockStyle.Fill;
            this.button2.Image = Resources.Home;
            this.button2.Location = new Point(1156, 583);
            this.button2.Margin = new Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new Size(196, 115);
            this.button2.TabIndex = 119;
            this.button2.Text = "Fechar";
            this.button2.TextAlign = ContentAlignment.BottomCenter;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            //
            // btRemover
            //
            this.btRemover.Dock = DockStyle.Fill;
            this.btRemover.Image = Resources.delete;
            this.btRemover.Location = new Point(1156, 435);
            this.btRemover.Margin = new Padding(4);
            this.btRemover.Name = "btRemover";
            this.btRemover.Size = new Size(196, 115);
            this.btRemover.TabIndex = 118;
            this.btRemover.Text = "Remover Imagem";
            this.btRemover.TextAlign = ContentAlignment.BottomCenter;
            this.btRemover.UseVisualStyleBackColor = true;
            this.btRemover.Click += new EventHandler(this.btRemover_Click);
            //
            // pctImg
            //
            this.tableLayoutPanel2.SetColumnSpan(this.pctImg, 2);
            this.pctImg.Dock = DockStyle.Fill;
            this.pctImg.Location = new Point(953, 4);
            this.pctImg.Margin = new Padding(4);
            this.pctImg.Name = "pctImg";
            this.pctImg.Size = new Size(399, 423);
            this.pctImg.SizeMode = PictureBoxSizeMode.Zoom;
            this.pctImg.TabIndex = 115;
            this.pctImg.TabStop = false;
            this.pctImg.Click += new EventHandler(this.pctImg_Click);
            //
            // btProcurar
            //
            this.btProcurar.Dock = DockStyle.Fill;
            this.btProcurar.Image = Resources.confirmar;
            this.btProcurar.Location = new Point(953, 435);
            this.btProcurar.Margin = new Padding(4);
            this.btProcurar.Name = "btProcurar";
            this.btProcurar.Size = new Size(195, 115);
            this.btProcurar.TabIndex = 117;
            this.btProcurar.Text = "Adicionar Imagem";
            this.btProcurar.TextAlign = ContentAlignment.BottomCenter;
            this.btProcurar.UseVisualStyleBackColor = true;
            this.btProcurar.Click += new EventHandler(this.btProcurar_Click);
            //
            // frmFotosSenha
            //
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1356, 702);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "frmFotosSenha";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Fotos para Painel de Senha";
            this.Load += new EventHandler(this.frmFotosSenha_Load_1);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.pctImg)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
