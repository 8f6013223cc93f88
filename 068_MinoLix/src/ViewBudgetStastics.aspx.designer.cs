public partial class WebPage_Budget_ViewBudgetStastics
{
    protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
    protected global::System.Web.UI.WebControls.Button btnXlsExport;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl masterRecordWrapper;
    protected global::System.Web.UI.WebControls.Button btnXlsxExport;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
