public partial class ChooseGDWorkFlow
{
    protected global::System.Web.UI.WebControls.Button ChooseWorkFlow;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAppPerson;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAppPost;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAutoSubmitApp;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidEmpInfo;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidFirstUserID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGnid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidKeyValue;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidLoginUserID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidWFTemplateID;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDetail;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divList;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdChooseWF;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdShowWFImage;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdWFDetail;
}
