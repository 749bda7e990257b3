// Stand-in for the Henry turnstile (catraca) that 003 CatracaLib talks to over TCP. The turnstile is a device: this plain
// TCP server frames what it sends as CatracaCli does (STX, length low and high byte, data, BCC = XOR of the length bytes
// and the data, ETX), sends a card read "01+REON+000+0]<comanda>]<data hora>]1]0]" to the connected client and records
// the data of every frame the client answers with (a frame whose BCC or ETX is wrong is recorded as "QUADRO INVALIDO ...").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.Catraca
{
    public class Catraca
    {
        readonly TcpListener listener;
        TcpClient cliente;
        public List<string> Recebidos { get; } = new List<string>();
        public int Conexoes { get; private set; }

        public Catraca(int porta)
        {
            listener = new TcpListener(IPAddress.Loopback, porta);
        }

        public void Iniciar()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = listener.AcceptTcpClient(); } catch { return; }
                    lock (Recebidos) { cliente = c; Conexoes++; Monitor.PulseAll(Recebidos); }
                    Console.WriteLine("catraca: cliente conectado (" + Conexoes + ")");
                    new Thread(() => Ler(c)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Parar()
        {
            listener.Stop();
            lock (Recebidos) cliente?.Close();
        }

        public static byte[] Quadro(string dados)
        {
            var quadro = new List<byte> { 2, (byte)(dados.Length & 0xFF), (byte)(dados.Length >> 8) };
            quadro.AddRange(Encoding.ASCII.GetBytes(dados));
            byte bcc = quadro[1];
            for (int i = 2; i < quadro.Count; i++) bcc ^= quadro[i];
            quadro.Add(bcc);
            quadro.Add(3);
            return quadro.ToArray();
        }

        // A comanda's card passed at the reader: the number goes zero-padded, as the reader gives it.
        public void LerCartao(string comanda)
        {
            byte[] quadro = Quadro("01+REON+000+0]" + comanda.PadLeft(8, '0') + "]" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "]1]0]");
            lock (Recebidos) cliente.GetStream().Write(quadro, 0, quadro.Length);
        }

        // The turnstile drops the connection (restart, network): the client is expected to connect again.
        public void Desconectar()
        {
            lock (Recebidos) cliente.Close();
        }

        // Waits until the condition holds (checked under the lock on Recebidos) or the time runs out.
        public bool Esperar(Func<bool> condicao, int segundos)
        {
            DateTime fim = DateTime.Now.AddSeconds(segundos);
            lock (Recebidos)
            {
                while (!condicao())
                {
                    TimeSpan resta = fim - DateTime.Now;
                    if (resta <= TimeSpan.Zero) return false;
                    Monitor.Wait(Recebidos, resta);
                }
                return true;
            }
        }

        void Ler(TcpClient c)
        {
            try
            {
                Stream s = c.GetStream();
                int b;
                while ((b = s.ReadByte()) >= 0)
                {
                    if (b != 2) continue;
                    int baixo = s.ReadByte(), alto = s.ReadByte();
                    byte[] dados = new byte[baixo + 256 * alto];
                    for (int lidos = 0, n; lidos < dados.Length; lidos += n)
                        if ((n = s.Read(dados, lidos, dados.Length - lidos)) == 0) return;
                    int bcc = baixo ^ alto;
                    foreach (byte d in dados) bcc ^= d;
                    bool valido = s.ReadByte() == bcc & s.ReadByte() == 3;
                    string registro = (valido ? "" : "QUADRO INVALIDO ") + Encoding.ASCII.GetString(dados);
                    Console.WriteLine("catraca: recebido " + registro);
                    lock (Recebidos) { Recebidos.Add(registro); Monitor.PulseAll(Recebidos); }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        // catraca.exe [porta]: each line typed is a comanda read at the turnstile; "fechar" drops the connection.
        static void Main(string[] args)
        {
            var catraca = new Catraca(args.Length > 0 ? int.Parse(args[0]) : 3000);
            catraca.Iniciar();
            Console.WriteLine("catraca: ouvindo; digite o numero de uma comanda, ou fechar");
            string linha;
            while ((linha = Console.ReadLine()) != null)
            {
                try
                {
                    if (linha.Trim() == "fechar") catraca.Desconectar();
                    else if (linha.Trim() != "") catraca.LerCartao(linha.Trim());
                }
                catch (Exception e) { Console.WriteLine("catraca: " + e.Message); }
            }
            catraca.Parar();
        }
    }
}
