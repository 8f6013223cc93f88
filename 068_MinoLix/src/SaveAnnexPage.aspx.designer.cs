public partial class WorkFlow_WorkFlow_SaveAnnexPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
