public partial class WebPage_Office_OfficeWordcComPares
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
