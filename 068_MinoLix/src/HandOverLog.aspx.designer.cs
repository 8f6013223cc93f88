public partial class WebPage_BatchRemove_HandOverLog
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGridGuid;
    protected global::UCFormalWebEMGrid FormalWebEMGrid1;
}
