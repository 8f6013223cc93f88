using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using BRIRENEX.WebPlanner;
using Xunit;

namespace MinoLix.Tests.Planner
{
    // The planner's date and period rules: what a controller makes of its date, where the day type
    // puts an event's times, and what a recurrence rule generates.
    public class PlannerRulesTests
    {
        static WebPlanner Driven(Controller controller)
        {
            var planner = new WebPlanner();
            controller.Planner = planner;
            return planner;
        }

        [Theory]
        [InlineData(2024, 2, 17, 29)]   // leap February
        [InlineData(2023, 2, 5, 28)]
        [InlineData(2024, 12, 31, 31)]
        public void MonthControllerShowsTheWholeMonth(int year, int month, int day, int lastDay)
        {
            var controller = new MonthController();
            var planner = Driven(controller);
            controller.Date = new DateTime(year, month, day);

            Assert.Equal("Month", planner.Mode.PlannerType);
            Assert.Equal(new DateTime(year, month, 1), planner.Mode.PeriodStartDate);
            Assert.Equal(new DateTime(year, month, lastDay), planner.Mode.PeriodEndDate);
            Assert.Equal(0, planner.Display.StartPosition);
            Assert.Equal(lastDay - 1, planner.Display.EndPosition);
            // retrieval runs up to the day after the period
            Assert.Equal(new DateTime(year, month, lastDay).AddDays(1), planner.Mode.Type.RetrievalEndDate(planner));
        }

        [Fact]
        public void MonthControllerStepsAcrossTheYear()
        {
            var controller = new MonthController();
            var planner = Driven(controller);
            controller.Date = new DateTime(2024, 12, 10);

            controller.Next();
            Assert.Equal(new DateTime(2025, 1, 1), planner.Mode.PeriodStartDate);
            Assert.Equal(new DateTime(2025, 1, 31), planner.Mode.PeriodEndDate);
            controller.Prev();
            controller.Prev();
            Assert.Equal(new DateTime(2024, 11, 1), planner.Mode.PeriodStartDate);
        }

        [Theory]
        [InlineData(0, 31)]    // 1 April at midnight: the event ends with 31 March
        [InlineData(10, 32)]   // 1 April at 10:00: the event takes one day past the month
        public void MonthTypePlacesAnEndInTheNextMonth(int hour, int endIndex)
        {
            var controller = new MonthController();
            var planner = Driven(controller);
            controller.Date = new DateTime(2024, 3, 10);
            var item = new PlannerEvent();

            planner.Mode.Type.SetEventTime(planner, item, TimeBoundaries.End, new DateTime(2024, 4, 1, hour, 0, 0));

            Assert.Equal(31, item.EndCell);
            Assert.Equal(endIndex, item.EndCell + item.EndOffset);
        }

        [Theory]
        [InlineData(6, 10, 3)]    // 6 March 10:00: the end takes its day, cell 2, so the exclusive end is 3
        [InlineData(6, 0, 2)]     // 6 March at midnight: the event stops after 5 March
        [InlineData(20, 10, 17)]  // 20 March 10:00, past the 14 days shown: counted on in the offset
        public void DayPeriodTypeReadsBackAnEndKeptWithoutItsDate(int day, int hour, int end)
        {
            var controller = new DayPeriodController();
            var planner = Driven(controller);
            controller.StartDate = new DateTime(2024, 3, 4);
            var item = new PlannerEvent();
            var time = new DateTime(2024, 3, day, hour, 0, 0);

            planner.Mode.Type.SetEventTime(planner, item, TimeBoundaries.End, time);
            item.PlannerEndTime = new DateTime(0).AddHours(hour);   // only the time of day is kept

            Assert.Equal(end, item.EndCell + item.EndOffset);
            Assert.Equal(time, planner.Mode.Type.GetEventTime(planner, item, TimeBoundaries.End));
            planner.Mode.Type.UpdateItemTimes(planner.Mode, planner.Display, item);
            Assert.Equal(time, item.PlannerEndTime);
        }

        [Fact]
        public void TimelineCaptionOfAnEventPastTheLastCellEndsAtItsEnd()
        {
            var controller = new TimelineController();
            var planner = Driven(controller);
            controller.Date = new DateTime(2024, 3, 4);
            controller.NumberOfDays = 1;
            planner.Mode.Type.UpdateDisplayBoundaries(planner);
            planner.Mode.DateTimeFormat = "yyyy-MM-dd HH:mm";
            // 20:00 on the 4th to 2:00 on the 5th: the row ends at cell 48, four 30-minute cells are left over
            var item = new PlannerEvent { BeginCell = 40, EndCell = 48, EndOffset = 4 };

            Assert.Equal("2024-03-04 20:00 - 2024-03-05 02:00", planner.Mode.Type.GetCaptionTimeString(planner, item));
        }

        [Fact]
        public void MultiMonthRowsHaveACellForEachDayOfTheFirstMonth()
        {
            var controller = new MultiMonthController();
            var planner = Driven(controller);
            controller.Date = new DateTime(2025, 1, 1);
            controller.NumberOfMonths = 1;

            planner.Mode.Type.UpdateDisplayBoundaries(planner);

            Assert.Equal(31, planner.Display.EndPosition);   // January, not the February after it
        }

        [Fact]
        public void TimelineControllerCoversItsNumberOfDays()
        {
            var planner = Driven(new TimelineController());

            // three days by default: today through the day after tomorrow
            Assert.Equal(DateTime.Today, planner.Mode.PeriodStartDate);
            Assert.Equal(DateTime.Today.AddDays(2), planner.Mode.PeriodEndDate);
        }

        // the next request of the same session: a new controller reads back what the last one saved
        static T NextRequest<T>(T saved) where T : Controller, new()
        {
            var controller = new T { ID = saved.ID };
            typeof(Control).GetMethod("SaveViewState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(saved, null);
            typeof(Control).GetMethod("TrackViewState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controller, null);
            return controller;
        }

        [Fact]
        public void ControllersKeepTheirSettingsInTheSession()
        {
            var context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            try
            {
                var timeline = NextRequest(new TimelineController { ID = "timeline", NumberOfDays = 5 });
                var planner = Driven(timeline);
                timeline.Date = new DateTime(2024, 3, 4);
                Assert.Equal(new DateTime(2024, 3, 8), planner.Mode.PeriodEndDate);

                planner = Driven(NextRequest(new WeekController { ID = "week", StartAtWeek = 3 }));
                Assert.Equal(3, planner.Mode.StartAtWeek);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        static DayController DayView(out WebPlanner planner)
        {
            var controller = new DayController();
            planner = Driven(controller);
            controller.Date = new DateTime(2024, 3, 4);
            controller.StartTime = new TimeSpan(6, 0, 0);
            controller.EndTime = new TimeSpan(19, 0, 0);
            controller.NumberOfDays = 3;
            return controller;
        }

        [Fact]
        public void DayControllerSetsTheCellsOfTheDay()
        {
            WebPlanner planner;
            DayView(out planner);

            Assert.Equal("Day", planner.Mode.PlannerType);
            // 30-minute cells: 6:00 is cell 12, 19:00 is cell 38
            Assert.Equal(12, planner.Display.StartPosition);
            Assert.Equal(38, planner.Display.EndPosition);
            Assert.Equal(3, planner.Positions.Count);
        }

        [Theory]
        // start, end (hours and minutes on the planner's date + days), begin cell, begin offset, end cell, position
        [InlineData(9, 0, 10, 30, 0, 6, 0, 9, 0)]     // 9:00-10:30: rows 6 to 8
        [InlineData(5, 0, 7, 0, 0, 0, 2, 2, 0)]       // starts before 6:00: clipped to row 0, two cells above
        [InlineData(13, 0, 14, 0, 1, 14, 0, 16, 1)]   // next day: second column
        public void DayTypePlacesAnEvent(int sh, int sm, int eh, int em, int dayOffset,
            int beginCell, int beginOffset, int endCell, int position)
        {
            WebPlanner planner;
            DayView(out planner);
            var day = new DateTime(2024, 3, 4).AddDays(dayOffset);
            var item = new PlannerEvent { PlannerStartTime = day.AddHours(sh).AddMinutes(sm), PlannerEndTime = day.AddHours(eh).AddMinutes(em) };

            planner.Mode.Type.SetEventTime(planner, item, TimeBoundaries.Start, item.PlannerStartTime);
            planner.Mode.Type.SetEventTime(planner, item, TimeBoundaries.End, item.PlannerEndTime);
            planner.Mode.Type.SetPosition(planner, item);

            Assert.Equal(beginCell, item.BeginCell);
            Assert.Equal(beginOffset, item.BeginOffset);
            Assert.Equal(endCell, item.EndCell);
            Assert.Equal(position, item.Position);
            Assert.False(item.InHeader);
        }

        [Fact]
        public void AnEventOverMidnightGoesToTheHeader()
        {
            WebPlanner planner;
            DayView(out planner);
            var item = new PlannerEvent { PlannerStartTime = new DateTime(2024, 3, 4, 20, 0, 0), PlannerEndTime = new DateTime(2024, 3, 5, 9, 0, 0) };

            planner.Mode.Type.SetEventTime(planner, item, TimeBoundaries.Start, item.PlannerStartTime);
            planner.Mode.Type.SetEventTime(planner, item, TimeBoundaries.End, item.PlannerEndTime);

            Assert.True(item.InHeader);
        }

        [Theory]
        [InlineData(2024, 3, DayOfWeek.Monday, 2024, 2, 26)]    // 1 March 2024 is a Friday
        [InlineData(2024, 3, DayOfWeek.Sunday, 2024, 2, 25)]
        [InlineData(2024, 9, DayOfWeek.Sunday, 2024, 9, 1)]     // the month starts on the week's first day: no days before it
        public void MonthGridStartsOnTheWeeksFirstDay(int year, int month, DayOfWeek startDay, int y, int m, int d)
        {
            var planner = new MonthPlanner { Year = year, Month = month, StartDay = startDay };

            Assert.Equal(new DateTime(y, m, d), MonthPlannerUtil.CellToDate(planner, 0, 0));
            Assert.Equal(new DateTime(y, m, d), planner.RetrievalStartDate);
            // six weeks are shown; retrieval runs up to the day after the last
            Assert.Equal(new DateTime(y, m, d).AddDays(42), planner.RetrievalEndDate);
        }

        [Fact]
        public void RecurrenceGeneratesTheOccurrences()
        {
            var recurrence = new PlanRecurr();
            recurrence.StartTime = new DateTime(2024, 3, 1, 9, 0, 0);
            recurrence.EndTime = new DateTime(2024, 3, 1, 10, 0, 0);

            recurrence.Generate("RRULE:FREQ=DAILY;INTERVAL=2;COUNT=3");
            Assert.Equal(3, recurrence.Dates.Count);
            Assert.Equal(new DateTime(2024, 3, 1, 9, 0, 0), recurrence.MinTime);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 0, 0), recurrence.MaxTime);

            recurrence.Generate(string.Empty);
            Assert.Equal(1, recurrence.Dates.Count);
        }

        [Fact]
        public void YearlyRecurrenceByMonthFromTheLastDayOfAMonth()
        {
            var recurrence = new PlanRecurr();
            recurrence.StartTime = new DateTime(2024, 1, 31, 9, 0, 0);
            recurrence.EndTime = new DateTime(2024, 1, 31, 10, 0, 0);

            recurrence.Generate("RRULE:FREQ=YEARLY;BYMONTH=1,2;COUNT=3");

            Assert.Equal(3, recurrence.Dates.Count);
            // February has no 31st: its occurrence falls on the month's last day
            Assert.Equal(new DateTime(2024, 2, 29, 9, 0, 0), ((SEDate)recurrence.Dates[2]).StartDate);
        }
    }
}
