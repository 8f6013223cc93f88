public partial class WorkFlow_WorkFlow_ChooseExpertMindMember
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Show;
}
