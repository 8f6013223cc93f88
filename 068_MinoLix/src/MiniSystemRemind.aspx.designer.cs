public partial class WebPage_Remind_MiniSystemRemind
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
