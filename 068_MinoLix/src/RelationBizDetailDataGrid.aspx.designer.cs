public partial class WebPage_DVindication_DetailVindicator_RelationBizDetailDataGrid
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden DBNull;
}
