public partial class WebPage_BillTempletManager_CiteBillTemplet
{
    protected global::DevExpress.Web.ASPxGridView BillTempletGridView;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFunID;
}
