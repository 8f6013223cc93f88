public partial class WorkFlow_WorkFlow_ChooseSimilarWF
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGnid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidOldWFID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidPrincipalID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidSourceID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidUserID;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDetail;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divList;
}
