// Example host of the 017 CaptureExample library: reads IPServidor through ini, runs a query through banco,
// runs a command given as the second argument, and reads and writes a setting of this exe's .config through Configs.
using System;
using System.Data;
using CaptureExample;

class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("IPServidor: " + new ini("").IniReadValue("ElmeVex", "IPServidor"));

        if (args.Length > 1) Console.WriteLine("comando: " + banco.ComandoSql(args[1]) + " " + Configs.ErroBanco);
        DataTable tabela = banco.consulta(args.Length > 0 ? args[0] : "SELECT NOW()");
        if (tabela == null) Console.WriteLine("nenhuma linha " + Configs.ErroBanco);
        else foreach (DataRow linha in tabela.Rows) Console.WriteLine(string.Join(" | ", linha.ItemArray));

        Console.WriteLine("ultimaExecucao: " + Configs.LerConfig("ultimaExecucao"));
        Console.WriteLine("gravou: " + Configs.GravaConfig("ultimaExecucao", Configs.data(DateTime.Now.ToString())));
    }
}
