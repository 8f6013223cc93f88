public partial class AlviNo_OtherModule_SysRemind_SystemRemind
{
    protected global::UCFormalWebEMGrid FormalWebEMGrid1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGridGuid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabcontent;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtAppID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtLanguage;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
