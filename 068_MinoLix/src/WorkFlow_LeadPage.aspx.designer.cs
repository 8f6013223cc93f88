public partial class WorkFlow_WorkFlow_LeadPage
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtKeyFieldVal;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtPostID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden ZeRenRen;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidFirstUserID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidWidth;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidHeight;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
