public partial class WebPage_FormatHTDraft_AddItem
{
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox ckTableJoin;
    protected global::System.Web.UI.HtmlControls.HtmlSelect selItemDuty;
    protected global::System.Web.UI.HtmlControls.HtmlSelect selItemType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanTitle;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl txtTableJoin;
}
