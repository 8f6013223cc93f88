public partial class WebPage_FlowNavConfig_UpLoadFunImg
{
    protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton cmdSaveClick;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
