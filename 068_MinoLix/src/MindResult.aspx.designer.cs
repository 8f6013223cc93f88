public partial class WorkFlow_WorkFlow_MindResult
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
