public partial class WorkFlow_WorkFlow_ModifyMootNodePost
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGnid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidSourceid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidFsid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidWfid;
}
