/*
 * Reads the text in C:\elmevex\qrcode.txt, removes its CRLF pairs and saves it as a QR code JPEG
 * in the same folder, exiting quietly when the file is missing or empty. A CRC-16/CCITT-FALSE
 * helper returns four uppercase hex digits.
 */
using System;
using System.IO;
using QRCoder;
using System.Drawing;
using System.Drawing.Imaging;

namespace qrcodepix
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                if (!File.Exists(@"C:\elmevex\qrcode.txt")) { Environment.Exit(0); }

                /** MONTA O ARQUIVO JPG COM O QRCODE **/
                string Txt = new StreamReader(@"C:\elmevex\qrcode.txt").ReadToEnd();
                if (!string.IsNullOrEmpty(Txt))
                {
                    // Only "\r\n" pairs are removed, so a lone "\n" or "\r" stays in the encoded
                    // text.
                    Txt = Txt.Replace("\r\n", "");

                    var text = Txt;
                    GerarQRCode(150, 150, text, @"c:\elmevex\qrcode.jpg");
                }
                Environment.Exit(0);

            }
            catch (Exception Erro)
            {
                // The error is printed, but the process still exits with code 0.
                Console.WriteLine(Erro.Message);
                Environment.Exit(0);
            }
            finally { }
        }

        /// <summary>
        /// PEGA O BYTE PARA CRIAÇÃO DO HASH
        /// </summary>
        public static string CRC_16_CCITT_FALSE(byte[] bytes)
        {
            int cont, i;
            // The register starts at 0xFFFF and gets no final XOR.
            int crc = 0xffff;
            int polynom = 0x1021; // Polinomio de CRC

            for (cont = 0; cont < bytes.Length; cont++)
            {
                byte b = bytes[cont];
                for (i = 0; i < 8; i++)
                {
                    // Bits are read most significant first.
                    bool bit = ((b >> (7 - i) & 1) == 1);
                    bool c15 = ((crc >> 15 & 1) == 1);
                    // Bits shifted past bit 15 build up in the int and are only dropped by the
                    // mask after the loop.
                    crc <<= 1;

                    if (c15 ^ bit)
                    {
                        crc = (crc ^ polynom);
                    }
                }
            }

            crc &= 0xffff;
            return crc.ToString("X4").ToUpper(); // Alterei para vir em CAPSLOCK
        }

        public static Bitmap GerarQRCode(int width, int height, string text, string Arquivo = "")
        {
            try
            {
                Bitmap qrCodeImage;
                QRCodeGenerator qrGenerator = new QRCodeGenerator();
                // ECC level Q lets roughly a quarter of the symbol be damaged and still read.
                QRCodeData qrCodeData = qrGenerator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q);
                QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);
                // Each QR module is drawn as 3x3 pixels.
                qrCodeImage = qrCode.GetGraphic(3);



                if (!string.IsNullOrEmpty(Arquivo))
                {
                    // Nothing is written when the path is empty, and the caller gets the Bitmap
                    // either way.
                    qrCodeImage.Save(Arquivo, ImageFormat.Jpeg);
                }
                return qrCodeImage;
            }
            catch
            {
                throw;
            }
        }
    }
}
