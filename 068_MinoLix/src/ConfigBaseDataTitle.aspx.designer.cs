public partial class WebPage_BaseData_ConfigBaseDataTitle
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden KeyField;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden TName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divContentcontrol;
}
