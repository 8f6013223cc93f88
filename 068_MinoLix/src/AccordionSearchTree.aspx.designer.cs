public partial class WebPage_SearchTree_AccordionSearchTree
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl SearchTreeDiv;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl accordionContainer;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserID;
}
