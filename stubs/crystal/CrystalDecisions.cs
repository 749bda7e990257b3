// Stand-in for SAP Crystal Reports (a report renderer with no package here): only the members the report wrappers of
// 009 LanvaRel, 013 PritaNor and 018 EntradaNF use. A report document is a plain Component; nothing is rendered.
using System;
using System.ComponentModel;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
    }
}

namespace CrystalDecisions.Shared
{
    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromMinutes(10);
    }
}
