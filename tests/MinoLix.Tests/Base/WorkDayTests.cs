/*
 * Checks the work-day calendar and the Gantt effort of a task on fixed dates.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using EMOnWorkTime;
using Xunit;

namespace MinoLix.Tests.Base
{
    public class WorkDayTests
    {
        /// <summary>
        /// Builds the calendar from a non-work-date table, one row per given date, and an empty
        /// table of work spans.
        /// </summary>
        static EMWorkDayBiz Biz(params DateTime[] holidays)
        {
            var notWork = new DataSet();
            var t = notWork.Tables.Add();
            t.Columns.Add("NoWorkDate", typeof(DateTime));
            foreach (var d in holidays) t.Rows.Add(d);
            var spans = new DataSet();
            var s = spans.Tables.Add();
            s.Columns.Add("StartDate", typeof(DateTime));
            s.Columns.Add("OverDate", typeof(DateTime));
            foreach (var c in new[] { "StartHour", "StartMinute", "OverHour", "OverMinute" }) s.Columns.Add(c, typeof(int));
            return new EMWorkDayBiz(notWork, spans);
        }

        [Fact]
        public void LatestWorkDaySkipsHolidays()
        {
            var biz = Biz(new DateTime(2026, 10, 1), new DateTime(2026, 10, 2));
            // 3 October 2026 is a Saturday, so only the listed dates are skipped, not weekends; a
            // work day returns itself.
            Assert.Equal(new DateTime(2026, 10, 3), biz.LatestedWorkDay(new DateTime(2026, 10, 1)));
            Assert.Equal(new DateTime(2026, 9, 30), biz.LatestedWorkDay(new DateTime(2026, 9, 30)));
        }

        [Fact]
        public void GanttEffortOfATaskWithinOneDayIsItsLength()
        {
            // the Gantt service's effort of a task from 09:00 to 11:00 on a Monday (the BL's DAO, which reads the
            // calendar from the database when it is made, takes no part in it)
            var bl = (ProjectNodePlanBL)FormatterServices.GetUninitializedObject(typeof(ProjectNodePlanBL));
            // The object's fields stay at their defaults, so this holds only while TimeToEffort
            // reads none that the constructor sets.
            Assert.Equal(TimeSpan.FromHours(2), bl.TimeToEffort(new DateTime(2026, 3, 2, 9, 0, 0), new DateTime(2026, 3, 2, 11, 0, 0)));
        }
    }
}
