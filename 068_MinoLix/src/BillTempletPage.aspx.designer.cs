public partial class WebPage_BillTempletManager_BillTempletPage
{
    protected global::DevExpress.Web.ASPxGridView BillTempletGridView;
    protected global::System.Web.UI.WebControls.TreeView BillTree;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden EMHeight;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden FocusTable;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden IfHasDetail;
    protected new global::System.Web.UI.HtmlControls.HtmlInputHidden UserID;
}
