public partial class WebPage_Main_FunList_ASTree
{
    protected global::Geekees.Common.Controls.ASTreeView astvMyTree;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
