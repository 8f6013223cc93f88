public partial class WebPage_DataStatisticor_SelChartProjectByDateSegment
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_ProjectList;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tab_content;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl td_ProjectList;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtProjectId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtprojectName;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
