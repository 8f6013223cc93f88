public partial class WebPage_AdvSearchAndGroup_FastQuery
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivGrid;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFunId;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
}
