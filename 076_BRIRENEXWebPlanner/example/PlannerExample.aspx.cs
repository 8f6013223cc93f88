using System;
using BRIRENEX.WebPlanner;

/// <summary>
/// The planner example page (068_MinoLix/src/PlannerExample.aspx): this month's events in the month
/// planner, and the same events in a three-day view of the web planner driven by a day controller.
/// </summary>
public partial class PlannerExample : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        DateTime today = DateTime.Today;

        DayView.Controller = DayControl;
        DayControl.NumberOfDays = 3;
        DayControl.Date = today;

        if (!IsPostBack)
        {
            MonthView.Month = today.Month;
            MonthView.Year = today.Year;
            // the month planner keeps its events in the session: start from this page's own
            MonthView.Items.Clear();
            MonthView.Items.Add(Event(MonthView, today.AddHours(9), today.AddHours(10.5), "Contract review"));
            MonthView.Items.Add(Event(MonthView, today.AddDays(1).AddHours(14), today.AddDays(1).AddHours(15), "Signing"));
        }

        DayView.Items.Clear();
        DayView.Items.Add(Event(null, today.AddHours(9), today.AddHours(10.5), "Contract review"));
        DayView.Items.Add(Event(null, today.AddDays(1).AddHours(14), today.AddDays(1).AddHours(15), "Signing"));
    }

    // an event of the planner owner (none: of the web planner's day view) from start to end, with its caption
    public static PlannerEvent Event(BRIRENEX.WebPlanner.IPlanner owner, DateTime start, DateTime end, string caption)
    {
        PlannerEvent item = owner == null ? new PlannerEvent() : new PlannerEvent(owner);
        item.PlannerStartTime = start;
        item.PlannerEndTime = end;
        item.Caption.Text = caption;
        return item;
    }
}
