public partial class WebPage_WorkFlow_MindTemplateMaintenance
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidUesrId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidOperateSign;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidMindId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtMindType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden ValueHidd;
}
