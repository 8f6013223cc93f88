public partial class WebPage_Budget_BudgetStatReport
{
    protected global::System.Web.UI.WebControls.GridView GridView2;
    protected global::System.Web.UI.WebControls.Button btnXlsExport;
    protected global::System.Web.UI.WebControls.Button btnXlsxExport;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl masterRecordWrapper;
}
