public partial class WebPage_BillTempletManager_AddDetailChildTempletPage
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden DetailIndex;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAppGuid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden ThisType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden tablename;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
}
