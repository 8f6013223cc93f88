public partial class WebPage_Office_WordTransferPDF
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divtitle;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddFunId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddPdfType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddTryTime;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddUserId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddkeyFieldValue;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
