// Example host of the 013 PritaNor library: creates each cached comandas report, runs a query through its Banco and a
// command given as the second argument.
using System;
using System.Data;
using CrystalDecisions.ReportSource;
using PritaNor;
using PritaNor.Relatorios;

class Program
{
    static void Main(string[] args)
    {
        foreach (ICachedReport relatorio in new ICachedReport[] { new Cachedcomandas11(), new Cachedcomandas13(), new Cachedcomandas14(),
            new Cachedcomandas15(), new Cachedcomandas16(), new Cachedcomandas17(), new Cachedcomandas18() })
            Console.WriteLine("relatorio: " + relatorio.CreateReport().GetType().Name + " cache " + relatorio.CacheTimeOut);

        if (args.Length > 1) Console.WriteLine("comando: " + Banco.ComandoSql(args[1]) + " " + configs.ErroBanco);
        DataTable tabela = Banco.consulta(args.Length > 0 ? args[0] : "SELECT NOW()");
        if (tabela == null) Console.WriteLine("nenhuma linha " + configs.ErroBanco);
        else foreach (DataRow linha in tabela.Rows) Console.WriteLine(string.Join(" | ", linha.ItemArray));
    }
}
