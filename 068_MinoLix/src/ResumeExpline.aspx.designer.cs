public partial class WorkFlow_WorkFlow_ResumeExpline
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
