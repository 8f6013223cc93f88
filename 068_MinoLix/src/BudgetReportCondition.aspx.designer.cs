public partial class FastReport_BudgetReportCondition
{
    protected global::System.Web.UI.WebControls.Button btnCreateReport;
    protected global::System.Web.UI.WebControls.DropDownList ddlMonth;
    protected global::System.Web.UI.WebControls.DropDownList ddlTeams;
    protected global::System.Web.UI.WebControls.DropDownList ddlYear;
}
