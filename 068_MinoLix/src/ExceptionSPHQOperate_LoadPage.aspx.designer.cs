public partial class WorkFlow_ExceptionSPHQOperate_LoadPage
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGnid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidKeyValue;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidUserID;
}
