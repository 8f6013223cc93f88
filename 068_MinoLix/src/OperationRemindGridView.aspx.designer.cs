public partial class WebPage_Remind_OperationRemindGridView
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtKeyField;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divContextmenu;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidFunID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidUserID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::WebPage_UserControls_WebEMGrid WebEMGrid1;
}
