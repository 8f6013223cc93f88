public partial class WebPage_Main_NavPage
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
