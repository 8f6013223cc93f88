public partial class WebPage_Main_NavTreeList
{
    protected global::DevExpress.Web.ASPxTreeView FunTree;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
