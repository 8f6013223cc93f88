public partial class WorkFlow_WorkFlow_AddAppMootNode
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGnid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidPrinpleID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidSourceID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidUserID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidWfid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_scrollApp;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_scrollMoot;
}
