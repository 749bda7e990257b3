/*
 * Implements ICachedReport on a Component so the comandas16 report can be held by Crystal Reports
 * caching. Each CreateReport call yields a new report object. Caching is fixed on, logon sharing
 * fixed off, and the timeout fixed at the library default. The empty setters mean changes must be
 * made in the getters.
 */
namespace PritaNor.Relatorios {
    
    using System.ComponentModel;
    using PritaNor.Relatorios;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    
    
    [System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class Cachedcomandas16 : Component, ICachedReport {
        
        public Cachedcomandas16() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public System.TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// A new comandas16 per call, sited in the same container as this component through the
        /// copied Site.
        /// </summary>
        virtual public ReportDocument CreateReport() {
            comandas16 rpt = new comandas16();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Returns null for every request without reading it.
        /// </summary>
        virtual public string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
}
