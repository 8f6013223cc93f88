public partial class WebPage_BaseData_BaseDataContent
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
