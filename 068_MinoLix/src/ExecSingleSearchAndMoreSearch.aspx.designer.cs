public partial class WebPage_DController_ExecSingleSearchAndMoreSearch
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl SearchTr;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl SingleSearch;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow TrSingleSearch;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_MoreSearch;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSearchHeight;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSearchMode;
}
