public partial class WebPage_DataStatisticor_ChartContentByDateSegment
{
    protected global::DevExpress.Web.ASPxGridView GridData;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_ChartType;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_Mode;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFunId;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSchemaID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSchemaTitle;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSearchField;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtXAxisName;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtYAxisName;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtbegindate;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtenddate;
}
