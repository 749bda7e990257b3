// Example host of the 009 LanvaRel library: creates the cached customer report, runs a query through its Banco and a
// command given as the second argument.
using System;
using System.Data;
using LanvaRel;

class Program
{
    static void Main(string[] args)
    {
        var relatorio = new Cachedclientes1();
        Console.WriteLine("relatorio: " + relatorio.CreateReport().GetType().Name + " cache " + relatorio.CacheTimeOut);

        if (args.Length > 1) Console.WriteLine("comando: " + Banco.ComandoSql(args[1]) + " " + configs.ErroBanco);
        DataTable tabela = Banco.consulta(args.Length > 0 ? args[0] : "SELECT NOW()");
        if (tabela == null) Console.WriteLine("nenhuma linha " + configs.ErroBanco);
        else foreach (DataRow linha in tabela.Rows) Console.WriteLine(string.Join(" | ", linha.ItemArray));
    }
}
