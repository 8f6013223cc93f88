public partial class WebPage_Remind_CreatRemind
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidKeyFieldValue;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidUserId;
}
