public partial class WebPage_Remind_PreWarningFieldConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidUserID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden GridKey;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Status;
    protected global::System.Web.UI.WebControls.DropDownList ASPxLbxVisibleField;
    protected global::System.Web.UI.WebControls.DropDownList ASPxLbxInvisibleField;
}
