public partial class WebPage_SearchTree_SearchTree
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidIfrmHeight;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidIfrmWidth;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl SearchContentDiv;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl SearchTreeDiv;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
