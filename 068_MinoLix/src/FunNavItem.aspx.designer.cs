public partial class WebPage_Main_FunNavItem
{
    protected global::DevExpress.Web.ASPxSiteMapDataSource ASPxSiteMapDataSource1;
    protected global::System.Web.UI.WebControls.CheckBox cbShowStartingNode;
    protected global::System.Web.UI.WebControls.DropDownList ddlSiteMapProvider;
    protected global::System.Web.UI.WebControls.DropDownList ddlStartingNodeUrl;
}
