public partial class BudgetReport
{
    protected global::FastReport.Web.WebReport rpt;
}
