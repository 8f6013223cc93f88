public partial class ErrorInfo
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divInfo;
}
