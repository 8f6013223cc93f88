// The server controls of PlannerExample.aspx.
public partial class PlannerExample
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::BRIRENEX.WebPlanner.MonthPlanner MonthView;
    protected global::BRIRENEX.WebPlanner.DayController DayControl;
    protected global::BRIRENEX.WebPlanner.WebPlanner DayView;
}
