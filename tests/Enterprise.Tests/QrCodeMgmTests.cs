/*
 * Runs qrcodemgm.exe in a fresh folder and checks both of its cases: with an input text file it
 * exits 0 and writes a JPEG whose decoded QR code gives the text back, and with no input file it
 * exits 0 and writes nothing.
 */
using System.Drawing;
using System.IO;
using Xunit;
using ZXing;

namespace Enterprise.Tests
{
    public class QrCodeMgmTests
    {
        [Fact]
        public void TextoViraQrCodeJpegQueLeDeVoltaSemQuebras()
        {
            string pasta = Processo.Pasta("qrcode");
            // The input text is split by a CRLF.
            File.WriteAllText(Path.Combine(pasta, @"C:\elmevex\qrcode.txt"), "00020126360014BR.GOV.BCB.PIX\r\n0114+5531999999999");

            var (codigo, _) = Processo.Rodar(Processo.Exe("qrcodemgm.exe"), "", pasta);

            Assert.Equal(0, codigo);
            using (var imagem = new Bitmap(Path.Combine(pasta, @"c:\elmevex\qrcode.jpg")))
            {
                var lido = new BarcodeReader().Decode(imagem);
                // The text read back from the image is the written text with the CRLF removed.
                Assert.Equal("00020126360014BR.GOV.BCB.PIX0114+5531999999999", lido.Text);
            }
        }

        [Fact]
        public void SemArquivoDeEntradaSaiSemGravarNada()
        {
            string pasta = Processo.Pasta("qrcode-vazio");

            var (codigo, _) = Processo.Rodar(Processo.Exe("qrcodemgm.exe"), "", pasta);

            Assert.Equal(0, codigo);
            // An empty folder shows that no image and no other file was written.
            Assert.Empty(Directory.GetFiles(pasta));
        }
    }
}
