public partial class WebPage_Remind_WidgetDesk
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMain;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentUserID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidPH;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidPW;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSessionID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSessionXml;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidlanguage;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
