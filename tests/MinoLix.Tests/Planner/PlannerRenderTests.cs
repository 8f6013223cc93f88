using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;
using BRIRENEX.WebPlanner;
using Xunit;

namespace MinoLix.Tests.Planner
{
    // The planner controls rendered with events given to them: the month planner's month view, the
    // web planner's day view and the vCalendar file of an event.
    public class PlannerRenderTests
    {
        // the page's last steps for the control: pre-render (when it needs no request), then render
        static string Render(Control control, bool preRender)
        {
            var page = new Page();
            page.Controls.Add(control);
            if (preRender) Invoke(control, "OnPreRender", EventArgs.Empty);
            var writer = new StringWriter();
            Invoke(control, "Render", new HtmlTextWriter(writer));
            return writer.ToString();
        }

        static void Invoke(Control control, string method, object argument)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { argument.GetType() }, null)
                .Invoke(control, new[] { argument });
        }

        [Fact]
        public void MonthViewShowsTheEventsOfTheMonth()
        {
            var planner = new MonthPlanner { ID = "mp", Month = 3, Year = 2024, StartDay = DayOfWeek.Monday };
            planner.Items.Add(PlannerExample.Event(planner, new DateTime(2024, 3, 5, 9, 0, 0), new DateTime(2024, 3, 5, 10, 0, 0), "Contract review"));
            planner.Items.Add(PlannerExample.Event(planner, new DateTime(2024, 3, 20, 14, 0, 0), new DateTime(2024, 3, 21, 15, 0, 0), "Site visit"));

            string html = Render(planner, false);   // its pre-render registers scripts for the browser of the request

            Assert.Contains("Contract review", html);
            Assert.Contains("Site visit", html);
            Assert.Contains(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[2] + " 2024", html);
        }

        [Fact]
        public void DayViewPlacesEventsInTheirColumnsAndRows()
        {
            var controller = new DayController { ID = "day" };
            var planner = new WebPlanner { ID = "wp" };
            controller.Planner = planner;
            controller.Date = new DateTime(2024, 3, 4);
            controller.NumberOfDays = 2;
            planner.Items.Add(PlannerExample.Event(null, new DateTime(2024, 3, 4, 9, 0, 0), new DateTime(2024, 3, 4, 10, 30, 0), "Signing"));
            planner.Items.Add(PlannerExample.Event(null, new DateTime(2024, 3, 5, 13, 0, 0), new DateTime(2024, 3, 5, 14, 0, 0), "Handover"));

            string html = Render(planner, true);

            Assert.Contains("rowspan=\"3\"", html);          // 9:00-10:30 covers three 30-minute cells
            Assert.Contains("Signing", html);
            Assert.Contains("Handover", html);
            Assert.Equal(1, planner.Items[1].Position);      // the second day's column
            Assert.True(html.IndexOf("Signing") < html.IndexOf("Handover"));
        }

        [Fact]
        public void VCalendarFileKeepsAMultiLineNoteInItsProperty()
        {
            var writer = new StringWriter();
            var page = new Page();
            typeof(Page).GetField("_response", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, new HttpResponse(writer));
            var item = PlannerExample.Event(null, new DateTime(2024, 3, 4, 9, 0, 0), new DateTime(2024, 3, 4, 10, 0, 0), "Signing");
            item.Notes = "Bring the contract\r\nFee = 100";

            typeof(WebPlanner).Assembly.GetType("BRIRENEX.WebPlanner.vCalendar").GetMethod("GeneratevCalendarFile")
                .Invoke(null, new object[] { item, page });

            // quoted-printable: the line break and "=" are encoded, so the note stays one property line
            Assert.Contains("\nDESCRIPTION;ENCODING=QUOTED-PRINTABLE:Bring the contract=0D=0AFee =3D 100=0D=0A\nPRIORITY:3\n", writer.ToString());
        }
    }
}
