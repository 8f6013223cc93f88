public partial class AlviNo_OtherModule_ConfigButtonDisplayTitle_EditButtonDisplayTitle
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtChiDisTitle;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtChiProTitle;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtEngDisTitle;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtEngProTitle;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFanDisTitle;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFanProTitle;
}
