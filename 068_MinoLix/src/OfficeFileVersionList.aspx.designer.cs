public partial class WebPage_Office_FileVersionList
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden DataJsons;
}
