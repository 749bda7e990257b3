using CrystalDecisions.CrystalReports.Engine;

namespace PritaNor.Relatorios
{
    // Relatórios de comandas (gerados dos comandasNN.rpt, que não estão no código).
    public class comandas11 : ReportDocument { }
    public class comandas13 : ReportDocument { }
    public class comandas14 : ReportDocument { }
    public class comandas15 : ReportDocument { }
    public class comandas16 : ReportDocument { }
    public class comandas17 : ReportDocument { }
    public class comandas18 : ReportDocument { }
}
