public partial class WebPage_BillTempletManager_ChildTempletViewPage
{
    protected global::DevExpress.Web.ASPxGridView ChildTemplet;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden TempStoreGUID;
}
