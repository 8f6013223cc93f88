public partial class WorkFlow_WorkFlow_ModifyMootNodePost
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
