public partial class WebPage_AdvSearchAndGroup_ProjectEMSort
{
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_projectItem;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTabName;
}
