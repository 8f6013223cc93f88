public partial class WebPage_Auditing_FanAuditExpline
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
