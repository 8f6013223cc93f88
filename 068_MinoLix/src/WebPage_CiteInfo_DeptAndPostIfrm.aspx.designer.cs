public partial class WebPage_CiteInfo_DeptAndPostIfrm
{
    protected global::System.Web.UI.WebControls.TreeView SearchTree;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl TreeDiv;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
