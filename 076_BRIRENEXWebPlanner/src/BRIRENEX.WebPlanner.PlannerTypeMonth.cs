/*
 * Lays out planner events on a grid with one cell per day of a month. PeriodStartDate and
 * PeriodEndDate come from StartOfMonth and the day count of CurrentDate's month. BeginCell and
 * BeginOffset give the first day, EndCell is exclusive, EndOffset counts days past the period, and
 * an end later than midnight covers its own day. SetEventTime and UpdateItemEndOffset set cells
 * from day-of-month numbers. GetEventTime and some string methods count from StartOfMonth, while
 * the rest count from PeriodStartDate. UpdateDisplayBoundaries sizes the grid to the month's day
 * count.
 */
using System;

namespace BRIRENEX.WebPlanner
{
    [Serializable]
    public class PlannerTypeMonth : PlannerType
    {
        public override string GetCaptionTimeString(WebPlanner planner, PlannerEvent plannerEvent)
        {
            PlannerDisplay display = planner.Display;
            PlannerMode mode = planner.Mode;

            string startHour = string.Empty;
            string endHour = string.Empty;

            // The start day is PeriodStartDate moved forward by BeginCell and back by BeginOffset;
            // BeginCell 0 with BeginOffset 2 gives two days before the period.
            DateTime date = mode.PeriodStartDate.AddDays(plannerEvent.BeginCell);

            date = date.AddDays(-plannerEvent.BeginOffset);


            string s;

			// Without a mode format, the culture's default string is cut at the first space to
			// drop the time part, and without ShowYear five more characters go.
			if (mode.DateTimeFormat.Length == 0)
            {
                s = date.ToString();

                if (!planner.SideBar.ShowYear)
                    s = s.Substring(0, s.IndexOf(' ') - 5);
                else
                    s = s.Substring(0, s.IndexOf(' '));
			}
			else
				s = date.ToString(mode.DateTimeFormat);

            startHour = s;

            // The last covered day is one before the exclusive EndCell, plus any EndOffset past
            // the period; EndCell 5 with no offset shows day 4.
            date = mode.PeriodStartDate.AddDays(plannerEvent.EndCell - 1);

            if (plannerEvent.EndOffset > 0)
                date = date.AddDays(plannerEvent.EndOffset);

            if (mode.DateTimeFormat.Length == 0)
            {
                s = date.ToString();

                if (!planner.SideBar.ShowYear)
                    s = s.Substring(0, s.IndexOf(' ') - 5);
                else
                    s = s.Substring(0, s.IndexOf(' '));
            }
            else
                s = date.ToString(mode.DateTimeFormat);

            // The end is appended only when EndCell exceeds BeginCell.
            if (plannerEvent.EndCell > plannerEvent.BeginCell)
                endHour = s;

            if (endHour.Length > 0)
                startHour = startHour + " - " + endHour;

            return startHour;		
        }

        /// <summary>
        /// Returns the stored time unless its date part is the zero-tick date. In that case the
        /// date is rebuilt from StartOfMonth and the cells, keeping the stored hour and minute.
        /// Other boundaries throw NotSupportedException.
        /// </summary>
        public override DateTime GetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToCalculate)
        {
            PlannerMode mode = planner.Mode;

            DateTime time = new DateTime(0);

            if (boundaryToCalculate.Equals(TimeBoundaries.End))
            {
                if (item.PlannerEndTime.Date == new DateTime(0))
                {
                    time = mode.StartOfMonth();

			        // An end later than midnight lies in the day before the exclusive EndCell +
			        // EndOffset, while a midnight end lies on that day itself.
			        if (item.PlannerEndTime.TimeOfDay.Ticks > 0)
                        time = time.AddDays(item.EndCell - 1 + item.EndOffset);
			        else
                        time = time.AddDays(item.EndCell + item.EndOffset);

                    time = new DateTime(time.Year, time.Month, time.Day, item.PlannerEndTime.Hour, item.PlannerEndTime.Minute, 0, 0);
                }
                else
                    time = item.PlannerEndTime;

                return time;		
            }
            
            if (boundaryToCalculate.Equals(TimeBoundaries.Start))
            {
                if (item.PlannerStartTime.Date == new DateTime(0))
                {
                    time = mode.StartOfMonth().AddDays(-item.BeginOffset + item.BeginCell);

			        time = new DateTime(time.Year, time.Month, time.Day, item.PlannerStartTime.Hour, item.PlannerStartTime.Minute, 0, 0);
                }
                else
                    time = item.PlannerStartTime;

                return time;		
            }
            
            throw new NotSupportedException("Time boundary not supported: " + boundaryToCalculate.ToString());            		
        }

        public override string GetItemEndTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
        {
            // EndCell 5 with no offset gives 4 days after StartOfMonth. Both branches compute the
            // same date and differ only in how they format it.
            double endCell = item.EndCell + item.EndOffset - 1;

            if (mode.DateTimeFormat.Length == 0)
            {
                DateTime d = mode.StartOfMonth();
                d = d.AddDays(endCell);

                return d.ToShortDateString();
            }

            else
            {
                DateTime d = mode.StartOfMonth();
                d = d.AddDays(endCell);

                return d.ToString(mode.DateTimeFormat);
            }
        }

        public override string GetItemStartTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
        {
            DateTime startTime = mode.PeriodStartDate;
            startTime = startTime.AddDays(item.BeginCell - item.BeginOffset);

            // Always uses the culture's short date, whatever mode.DateTimeFormat holds.
            return startTime.ToShortDateString();
        }

        /// <summary>
        /// Builds the side bar label for day index, counted from StartOfMonth. The default branch
        /// trims the culture string and may add a day name. The custom branch formats the same date
        /// with sideBar.DateTimeFormat.
        /// </summary>
        public override TimeStrings GetTimeStrings(int index, int position, PlannerMode mode, PlannerDisplay display, PlannerSideBar sideBar)
        {
            string day = string.Empty;
            string time = string.Empty;

            DateTime startOfMonth = StartOfMonth(mode);
            DateTime date = startOfMonth.AddDays(index);

            string s = date.ToString();

            if (sideBar.DateTimeFormat.Length == 0)
            {
                if (sideBar.ShowDayName)
                    day = display.DayNames[date.DayOfWeek] + " ";

                if (!sideBar.ShowYear)
                    s = s.Substring(0, s.IndexOf(' ') - 5);
                else
                    s = s.Substring(0, s.IndexOf(' '));

                time = s;
            }
            else
            {
                startOfMonth = StartOfMonth(mode);
                startOfMonth = startOfMonth.AddDays(index);
                time = startOfMonth.ToString(sideBar.DateTimeFormat);
            }

            return new TimeStrings(day, time, string.Empty);
        }

        public override DateTime PeriodEndDate(PlannerMode mode, DateTime value)
        {
            DateTime start = StartOfMonth(mode);
            // The period ends at StartOfMonth plus the length of CurrentDate's month minus one, so
            // a 30-day month gives 29 days later.
            return start.AddDays(DateTime.DaysInMonth(mode.CurrentDate.Year, mode.CurrentDate.Month) - 1);
        }

        public override DateTime PeriodStartDate(PlannerMode mode, DateTime value)
        {
            return StartOfMonth(mode);
        }

        public override DateTime PlacementBeginPeriod(WebPlanner planner)
        {
            return StartOfMonth(planner.Mode);
        }

        public override DateTime PlacementEndPeriod(WebPlanner planner)
        {
            DateTime start = StartOfMonth(planner.Mode);
            // Here the month length comes from the year and month of the StartOfMonth date rather
            // than from CurrentDate.
            return start.AddDays(DateTime.DaysInMonth(start.Year, start.Month) - 1);
        }

        public override void SetCaptions(WebPlanner planner)
        {
            // Each position is captioned with the name of the resource at the same index;
            // positions beyond the last resource get an empty caption.
            for (int i = 0; i < planner.Positions.Count; i++)
            {
                Position position = (Position) planner.Positions[i];
                if (i < planner.Resources.Count)
                    position.Caption = ((Resource) planner.Resources[i]).Name;
                else
                    position.Caption = string.Empty;
            }	
        }

        public override void SetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToSet, DateTime timeValue)
        {
            PlannerMode mode = planner.Mode;

            DateTime periodStart = mode.PeriodStartDate;
            DateTime periodEnd = mode.PeriodEndDate;

            if (boundaryToSet.Equals(TimeBoundaries.End))
            {
                // Decide after what we need to offset the time, 0 or 1 day
                int offset = 0;
                // Any time past midnight counts the end's own day as covered.
                if (timeValue.TimeOfDay.Ticks > 0)
                    offset = 1;

                item.PlannerEndTime = timeValue;
                item.EndOffset = 0;

                TimeSpan difference = timeValue.Date.Date.Subtract(periodEnd.Date.Date);

                // With the period ending on day 30, an end at 10:00 two days later gives EndOffset
                // 2 - 1 + 1 = 2 and EndCell 30, for an exclusive sum of 32. Inside the period,
                // EndCell is the day of month less one plus the offset: 10:00 on day 5 gives 5,
                // and midnight gives 4.
                if (DateTime.Compare(timeValue.Date.Date, periodEnd.Date) > 0)
                {
                    item.EndOffset = difference.Days - 1 + offset;
                    item.EndCell = periodEnd.Day;
                }
                else
                    item.EndCell = timeValue.Day - 1 + offset;
            }
            else if (boundaryToSet.Equals(TimeBoundaries.Start))
            {
                periodStart = mode.PeriodStartDate;
                periodEnd = mode.PeriodEndDate;

                item.BeginOffset = 0;

                // The lower test is strict: only dates after PeriodStartDate and up to
                // PeriodEndDate inclusive get a BeginCell from the day difference.
                if (DateTime.Compare(timeValue.Date, periodStart.Date) > 0 && (DateTime.Compare(timeValue.Date, periodEnd.Date) < 0 || DateTime.Compare(timeValue.Date, periodEnd.Date) == 0))
                {
                    TimeSpan difference = timeValue.Date.Date.Subtract(periodStart.Date);
                    item.BeginCell = difference.Days;
                    item.BeginOffset = 0;
                }
                else
                {
                    // A start on PeriodStartDate itself lands here with a difference of 0, so
                    // BeginOffset is 0 and BeginCell is periodStart.Day - 1. An earlier start puts
                    // its days before the period into BeginOffset.
                    TimeSpan difference = periodStart.Date.Date.Subtract(timeValue.Date);
                    item.BeginOffset = difference.Days;
                    item.BeginCell = periodStart.Day - 1;
                }

                item.PlannerStartTime = timeValue;
            }
            else
                throw new NotSupportedException("Time boundary not supported: " + boundaryToSet.ToString());
        }

        public override void UpdateDisplayBoundaries(WebPlanner planner)
        {
            planner.Display.StartPosition = 0;
            // EndPosition is the length of CurrentDate's month, for example 30.
            planner.Display.EndPosition = DateTime.DaysInMonth(planner.Mode.CurrentDate.Year, planner.Mode.CurrentDate.Month);
        }

        /// <summary>
        /// Caps an exclusive end cell at periodEnd.Day and moves the whole excess into EndOffset.
        /// With the period ending on day 30, itemEnd 32 gives EndOffset 2 and returns 30, matching
        /// SetEventTime. The event then takes the resource at itemPos, which must index
        /// planner.Resources.
        /// </summary>
        public override int UpdateItemEndOffset(WebPlanner planner, PlannerEvent item, int itemEnd, int itemPos)
        {
            DateTime periodEnd = planner.Mode.PeriodEndDate;

            if (itemEnd > periodEnd.Day)
            {
                item.EndOffset = itemEnd - periodEnd.Day;
                itemEnd = periodEnd.Day;
            }
            else
                item.EndOffset = 0;

            Resource resource = (Resource) planner.Resources[itemPos];
            item.ResourceID = resource.ResourceID;
            return itemEnd;
        }

        /// <summary>
        /// Rebuilds the start and end dates from PeriodStartDate and the cells, keeping the stored
        /// hour and minute.
        /// </summary>
        public override void UpdateItemTimes(PlannerMode mode, PlannerDisplay display, PlannerEvent item)
        {
            item.SetPrecision();

            DateTime periodStart = mode.PeriodStartDate;

            DateTime startDate = periodStart.AddDays(-item.BeginOffset + item.BeginCell);
            DateTime endDate = periodStart.AddDays(item.EndCell + item.EndOffset);
            DateTime startTime = item.PlannerStartTime;
            DateTime endTime = item.PlannerEndTime;

            // An end with any hour or minute past midnight moves back one day into its last
            // covered day, so EndCell 5 at 10:00 rebuilds to day 4.
            if (endTime.Hour > 0 || endTime.Minute > 0)
                endDate = endDate.AddDays(-1);

            item.PlannerStartTime = new DateTime(startDate.Year, startDate.Month, startDate.Day, startTime.Hour, startTime.Minute, 0, 0);
            item.PlannerEndTime = new DateTime(endDate.Year, endDate.Month, endDate.Day, endTime.Hour, endTime.Minute, 0, 0);
        }

        public override string Name
        {
            get { return Month; }
        }

        public override bool TimeOfDayDisplayed
        {
            get { return false; }
        }
    }
}
