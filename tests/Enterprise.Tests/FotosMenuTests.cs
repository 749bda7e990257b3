/*
 * Opens each of the three LorlaRa image-folder forms on the test thread and drives it through its
 * controls. A Janelas instance supplies the files picked in dialogs (Arquivos) and the answer to
 * confirmations (Resposta), and records the shown messages (Mensagens). Dialogos feeds both
 * theories the form key, the image folder relative to a scratch root, and the warning expected
 * when that folder is missing. NaPasta makes the root the current directory while a form runs, so
 * the form's literal "C:\..." folder resolves inside it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LorlaRa;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>019 LorlaRa: the image-folder dialogs of the totem, the password panel and the checkout.</summary>
    public class FotosMenuTests
    {
        /// <summary>
        /// The third column is read only by SemAPastaAvisaEFecha; the other theory discards it.
        /// </summary>
        public static readonly object[][] Dialogos =
        {
            new object[] { "totem", @"C:\ElmeVex\xampp8.2\htdocs\mgmtotem\carrocel", "Totem de auto atendimento não configurado" },
            new object[] { "senha", @"C:\ElmeVex\xampp8.2\htdocs\mgmsenhas\imagens", "não configurado" },
            new object[] { "checkout", @"C:\ElmeVex\xampp8.2\htdocs\mgmcheckout\carrocel", "não configurado" },
        };

        /// <summary>
        /// Any key other than "senha" or "checkout" opens frmFotosTotem.
        /// </summary>
        static Form Abrir(string qual) =>
            qual == "senha" ? new frmFotosSenha() : qual == "checkout" ? (Form)new frmFotosTotemCheckout() : new frmFotosTotem();

        /// <summary>
        /// Fills the whole image with one colour and saves it as PNG when the name ends in ".png",
        /// otherwise as JPEG.
        /// </summary>
        static string Imagem(string arquivo, Color cor, int largura, int altura)
        {
            using (var bmp = new Bitmap(largura, altura))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(cor);
                bmp.Save(arquivo, arquivo.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
            }
            return arquivo;
        }

        /// <summary>The folders are literal "C:\..." names in the working directory (see BUILD.md).</summary>
        static void NaPasta(string pasta, Action acao)
        {
            string antes = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(pasta);
            Janelas.NestaThread();
            // The finally restores the old directory even when an assertion throws, so later tests
            // do not run inside the scratch folder.
            try { acao(); } finally { Directory.SetCurrentDirectory(antes); }
        }

        [Theory, MemberData(nameof(Dialogos))]
        public void ListaMostraAdicionaRemoveEAcompanhaAPasta(string qual, string pastaImagens, string _)
        {
            string raiz = Processo.Pasta("fotos-" + qual);
            Directory.CreateDirectory(Path.Combine(raiz, pastaImagens));
            // A red 300x200 PNG starts out in the folder, and a blue 100x300 JPEG sits outside it,
            // ready to be added.
            Imagem(Path.Combine(raiz, pastaImagens, "vermelha.png"), Color.Red, 300, 200);
            string nova = Imagem(Path.Combine(raiz, "azul.jpg"), Color.Blue, 100, 300);

            NaPasta(raiz, () =>
            {
                using (var janelas = new Janelas())
                using (var form = Abrir(qual))
                {
                    form.Show();
                    var lista = Janelas.Controle<ListView>(form, "lstView");
                    Janelas.Esperar(() => lista.Items.Count == 1);
                    Assert.Equal("vermelha.png", lista.Items[0].Text);
                    // The list thumbnail is 160x160 whatever the source size.
                    Assert.Equal(new Size(160, 160), lista.LargeImageList.Images[lista.Items[0].ImageKey].Size);

                    lista.Items[0].Selected = true;
                    var preview = Janelas.Controle<PictureBox>(form, "pctImg");
                    Janelas.Esperar(() => preview.Image != null);
                    // The preview shows the image at its full 300x200.
                    Assert.Equal(new Size(300, 200), preview.Image.Size);

                    // The next file dialog the form opens returns this file.
                    janelas.Arquivos = new[] { nova };
                    Janelas.Controle<Button>(form, "btProcurar").PerformClick();
                    Janelas.Esperar(() => lista.Items.Count == 2 && janelas.Mensagens.Count == 1);
                    Assert.Equal("1 imagem(ns) adicionada(s).", janelas.Mensagens[0]);
                    string copiada = Directory.GetFiles(Path.Combine(raiz, pastaImagens), "*.jpg").Single();
                    // The copy is renamed to three digit groups (8_6_3) but keeps the original
                    // bytes.
                    Assert.Matches(@"^\d{8}_\d{6}_\d{3}\.jpg$", Path.GetFileName(copiada));
                    Assert.Equal(File.ReadAllBytes(nova), File.ReadAllBytes(copiada));

                    // With No, the confirmation is counted as a message but the file stays.
                    janelas.Resposta = DialogResult.No;
                    Janelas.Controle<Button>(form, "btRemover").PerformClick();
                    Janelas.Esperar(() => janelas.Mensagens.Count == 2);
                    Assert.Equal("Remover a imagem \"vermelha.png\"?", janelas.Mensagens[1]);
                    Assert.True(File.Exists(Path.Combine(raiz, pastaImagens, "vermelha.png")));

                    janelas.Resposta = DialogResult.Yes;
                    Janelas.Controle<Button>(form, "btRemover").PerformClick();
                    // With Yes, the file is deleted and the list drops back to one item.
                    Janelas.Esperar(() => janelas.Mensagens.Count == 3 && lista.Items.Count == 1);
                    Assert.False(File.Exists(Path.Combine(raiz, pastaImagens, "vermelha.png")));

                    // The file is written straight into the folder while the form is open; the
                    // list must pick it up without any click.
                    Imagem(Path.Combine(raiz, pastaImagens, "verde.png"), Color.Green, 50, 50);
                    Janelas.Esperar(() => lista.Items.Cast<ListViewItem>().Any(i => i.Text == "verde.png"));
                }
            });
        }

        [Theory, MemberData(nameof(Dialogos))]
        public void SemAPastaAvisaEFecha(string qual, string _, string aviso)
        {
            NaPasta(Processo.Pasta("fotos-sem-pasta"), () =>
            {
                using (var janelas = new Janelas())
                using (var form = Abrir(qual))
                {
                    form.Show();
                    // Without the folder, the form shows one warning and hides itself.
                    Janelas.Esperar(() => !form.Visible);
                    Assert.Contains(aviso, janelas.Mensagens.Single());
                }
            });
        }
    }
}
