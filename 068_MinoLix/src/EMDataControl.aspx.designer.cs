public partial class WebPage_SL_EMDataControl
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtKeyField;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtLanguage;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserCode;
}
