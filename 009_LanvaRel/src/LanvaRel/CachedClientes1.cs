/*
 * Crystal Reports cache wrapper that lets the report engine create and cache instances of the
 * clientes1 report. Its settings are fixed: cacheable, no shared logon info, and the default
 * timeout. CreateReport builds a new report each time it is called.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace LanvaRel
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class Cachedclientes1 : Component, ICachedReport
    {
        public Cachedclientes1()
        { }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            { return true; }
            // The setter ignores assignments, so the values cannot be changed by the designer or
            // by callers.
            set
            { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            { return false; }
            set
            { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set
            {}
        }

        public virtual ReportDocument CreateReport()
        {
            clientes1 rpt = new clientes1();
            // Passing Site gives the new report the same container context as this component.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null means no customized cache key is supplied.
            string key = null;
            return key;
        }
    }
}
