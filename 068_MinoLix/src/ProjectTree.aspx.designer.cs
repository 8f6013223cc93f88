public partial class WebPage_ProjectTree_ProjectTree
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tvDiv;
    protected global::System.Web.UI.WebControls.TreeView ProjectTree;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl hidTree;
}
