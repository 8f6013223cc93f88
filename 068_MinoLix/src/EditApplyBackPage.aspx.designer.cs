public partial class WebPage_ApplyBack_EditApplyBackPage
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidApplyBackID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidFKManID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidFromWhere;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGnid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidPrincipalID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidSourceID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidsubMitTextName;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtApplyTarget;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtLimitTime;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtZRR;
}
