using CrystalDecisions.CrystalReports.Engine;

namespace LanvaRel
{
    /// <summary>
    /// Relatório de clientes (gerado do clientes1.rpt, que não está no código).
    /// </summary>
    public class clientes1 : ReportDocument
    {
    }
}
