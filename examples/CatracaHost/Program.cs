// Example host of 003 CatracaLib (the library has no program of its own): it starts the turnstile client set in App.config
// (ip, porta, semConsumo, the message keys) and prints CatracaCli.Logs as they come, until Enter.
// With arguments it runs one statement through 007's ELMEVEX instead: CatracaHost.exe "<sql with ?>" [value ...]
using CatracaCliente;
using IntegracaoVALRALIN;
using System;
using System.Data;
using System.Linq;
using System.Threading;

namespace CatracaHost
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                var parametros = args.Skip(1).Select((valor, i) => new ELMEVEX.ParameterSQL("p" + i, valor, DbType.String)).ToList();
                if (!args[0].TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase))
                    Console.WriteLine(ELMEVEX.InserirSeguro(parametros, args[0]));
                else
                    foreach (DataRow linha in ELMEVEX.ConsultaSegura(parametros, args[0])?.Rows.Cast<DataRow>() ?? new DataRow[0])
                        Console.WriteLine(string.Join(";", linha.ItemArray));
                return;
            }

            new Thread(() => new CatracaCli.Cliente().AbrirSocket()) { IsBackground = true }.Start();
            var enter = new Thread(() => Console.ReadLine()) { IsBackground = true };
            enter.Start();
            int mostrados = 0;
            bool fim;
            do
            {
                fim = enter.Join(200);
                while (mostrados < CatracaCli.Logs.Count) Console.WriteLine(CatracaCli.Logs[mostrados++]);
            } while (!fim);
            Environment.Exit(0);
        }
    }
}
