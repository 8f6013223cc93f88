/*
 * Sets the search GUID, the function code and a page height for the chart page's markup to read.
 * The height defaults to "100%". For browsers whose version string contains "9.0", a per-user
 * value stored in Application state under "<UserID>-tabHeight" replaces it when present. A
 * "height" XML parameter overrides both.
 */
namespace ContractSoftWare.DataStatisticor
{
    using System;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class WebPage_DataStatisticor_DataSegmentChartSLPage : EMSessionPage
    {
        public int GNID;
        public string SearchGUID;
        protected HtmlForm form1;
        public string strPageHeight;

        public WebPage_DataStatisticor_DataSegmentChartSLPage()
        {
            this.strPageHeight = "100%";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            this.SearchGUID = base.GUID;
            this.GNID = base.EMModuleInfo.FunCode;
            // This is a substring test, so a version such as "19.0" also matches.
            if (base.Request.Browser.Version.Contains("9.0"))
            {
                object storedHeight = base.Application.Get(base.UserID + "-tabHeight");
                if (storedHeight != null)
                {
                    this.strPageHeight = storedHeight.ToString() + "px";
                }
            }
            // This runs last, so an explicit height parameter always wins over the stored tab
            // height.
            if ((base.XmlParam != null) && base.XmlParam.Contains("height"))
            {
                this.strPageHeight = base.XmlParam.GetParamValue("height") + "px";
            }
        }
    }
}
