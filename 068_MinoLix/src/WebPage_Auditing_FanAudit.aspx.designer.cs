public partial class WebPage_Auditing_FanAudit
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divButton;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_function_;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
