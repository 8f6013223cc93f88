public partial class AdvancedSearchPage
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_ConditionGrid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_OrderGrid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidHeight;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidWidth;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserId;
}
