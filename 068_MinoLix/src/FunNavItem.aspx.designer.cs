public partial class WebPage_Main_FunNavItem
{
    protected global::DevExpress.Web.ASPxSiteMapDataSource ASPxSiteMapDataSource1;
    protected global::DevExpress.Web.ASPxCheckBox cbShowStartingNode;
    protected global::DevExpress.Web.ASPxComboBox ddlSiteMapProvider;
    protected global::DevExpress.Web.ASPxComboBox ddlStartingNodeUrl;
}
