// Stand-in for FastReport.Web's WebReport control: written from the project's calls, not the vendor's library.
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FastReport.Web
{
    /// <summary>
    /// Shows a report on a page. Prepare loads ReportFile (keeping the data already registered), raises
    /// StartReport for the page to load data and parameters, fills the report, and the control writes its pages.
    /// </summary>
    public class WebReport : WebControl
    {
        Report report;
        bool prepared;
        public WebReport() : base(HtmlTextWriterTag.Div) { }

        public Report Report
        {
            get { return report ?? (report = new Report()); }
            set { report = value; }
        }
        public string ReportFile { get; set; }
        public event EventHandler StartReport;

        public void Prepare()
        {
            if (!string.IsNullOrEmpty(ReportFile))
            {
                string path = Path.IsPathRooted(ReportFile) || HttpContext.Current == null ? ReportFile : HttpContext.Current.Server.MapPath(ReportFile);
                Report.Load(path);
            }
            EventHandler h = StartReport;
            if (h != null) h(this, EventArgs.Empty);
            Report.Prepare();
            prepared = true;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!prepared) Prepare();
            foreach (string page in Report.PreparedPages) writer.Write(page);
        }
    }
}
