/*
 * Lays out planner events on a grid with one cell per day of the mode's period, from
 * PeriodStartDate through PeriodEndDate inclusive. SetEventTime turns an absolute start or end
 * into cell numbers, BeginCell and EndCell, plus offsets that count days lying outside the period.
 * GetEventTime and UpdateItemTimes turn those numbers back into dates and keep the stored hour and
 * minute. EndCell is exclusive: an end later than midnight also covers its own day, so it lands
 * one cell further than a midnight end. The string methods format captions and side bar labels
 * from the same cell arithmetic, and UpdateDisplayBoundaries sizes the grid to the period's day
 * count.
 */
using System;

namespace BRIRENEX.WebPlanner
{
    [Serializable]
    public class PlannerTypeDayPeriod : PlannerType
    {
        public override string GetCaptionTimeString(WebPlanner planner, PlannerEvent plannerEvent)
        {
            PlannerDisplay display = planner.Display;
            PlannerMode mode = planner.Mode;

            string startHour = string.Empty;
            string endHour = string.Empty;

            // The start day is PeriodStartDate moved forward by BeginCell and then back by
            // BeginOffset. For an event begun two days before the period, BeginCell 0 and
            // BeginOffset 2 give the day two days before PeriodStartDate.
            DateTime date = mode.PeriodStartDate.AddDays(plannerEvent.BeginCell);

            date = date.AddDays(-plannerEvent.BeginOffset);

            string s;

            // Without a mode format, the date comes from the culture's default ToString, cut at
            // the first space to drop the time part. With ShowYear off, five more characters are
            // removed, which drops a trailing separator and four-digit year when the culture
            // writes the year last.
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
            // The last covered day is one before the exclusive EndCell, moved forward by EndOffset
            // days past the period. EndCell 4 with EndOffset 0 shows day 3.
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

            // The end is appended only when EndCell exceeds BeginCell, so an event whose EndCell
            // equals BeginCell shows its start day alone.
            if (plannerEvent.EndCell > plannerEvent.BeginCell)
                endHour = s;

            if (endHour.Length > 0)
                startHour = startHour + " - " + endHour;

            return startHour;		
        }

        /// <summary>
        /// Returns the stored start or end unless its date part is the zero-tick date. In that case
        /// the date is rebuilt from the cells and offsets, while the hour and minute still come
        /// from the stored value. Any boundary other than Start or End throws
        /// NotSupportedException.
        /// </summary>
        public override DateTime GetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToCalculate)
        {
            PlannerMode mode = planner.Mode;

            DateTime time = new DateTime(0);

            if (boundaryToCalculate.Equals(TimeBoundaries.End))
            {
                if (item.PlannerEndTime.Date == new DateTime(0))
                {
                    time = mode.PeriodStartDate;

			        // An end time later than midnight falls inside the last covered day, one before
			        // the exclusive EndCell + EndOffset, hence the -1. An end of exactly midnight
			        // falls on day EndCell + EndOffset itself, as SetEventTime placed it.
			        if (item.PlannerEndTime.TimeOfDay.Ticks > 0)
                        time = time.AddDays(item.EndCell - 1 + item.EndOffset);
			        else
                        time = time.AddDays(item.EndCell + item.EndOffset);

                    // The rebuilt time drops seconds and milliseconds.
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
                    DateTime startDate = mode.PeriodStartDate.Date;
			        // BeginCell counts forward and BeginOffset counts backward from the date part
			        // of the period start. BeginCell 3 with BeginOffset 0 gives day 3.
			        time = startDate.AddDays(-item.BeginOffset + item.BeginCell);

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
            // Because EndCell is exclusive, the last covered day is EndCell + EndOffset - 1.
            // EndCell 7 and EndOffset 2 give day 8, counted from PeriodStartDate.
            double endCell = item.EndCell + item.EndOffset - 1;

            DateTime startTime = mode.PeriodStartDate.AddDays(endCell);

            return DateUtil.GetShortDateString(startTime, mode.DateTimeFormat);
        }

        public override string GetItemStartTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
        {
            DateTime startTime = mode.PeriodStartDate;
            startTime = startTime.AddDays(item.BeginCell - item.BeginOffset);

            // Uses the culture's short date whatever mode.DateTimeFormat holds.
            return startTime.ToShortDateString();
        }

        /// <summary>
        /// Builds the side bar label for day column index: an optional day name from
        /// display.DayNames plus the date. When sideBar.DateTimeFormat is empty, the date is
        /// trimmed the same way as in GetCaptionTimeString. The third string stays empty.
        /// </summary>
        public override TimeStrings GetTimeStrings(int index, int position, PlannerMode mode, PlannerDisplay display, PlannerSideBar sideBar)
        {
            string day = string.Empty;
            string time = string.Empty;

            DateTime date = mode.PeriodStartDate.AddDays(index);

            string s;

            if (sideBar.DateTimeFormat.Length == 0)
            {
                if (sideBar.ShowDayName)
                    day = display.DayNames[date.DayOfWeek] + " ";

                s = date.ToString();

                if (!sideBar.ShowYear)
                    s = s.Substring(0, s.IndexOf(' ') - 5);
                else
                    s = s.Substring(0, s.IndexOf(' '));

                time = s;
            }
            else
                time = date.ToString(sideBar.DateTimeFormat);

            return new TimeStrings(day, time, string.Empty);
        }

        public override DateTime PlacementBeginPeriod(WebPlanner planner)
        {
            return planner.Mode.PeriodStartDate;
        }

        public override DateTime PlacementEndPeriod(WebPlanner planner)
        {
            return planner.Mode.PeriodEndDate;
        }

        /// <summary>
        /// Each position is captioned with the name of the resource at the same index; positions
        /// beyond the last resource get an empty caption.
        /// </summary>
        public override void SetCaptions(WebPlanner planner)
        {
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
                // Any time past midnight, even a single tick, counts the end's own day as covered.
                if (timeValue.TimeOfDay.Ticks > 0)
                    offset = 1;

                item.PlannerEndTime = timeValue;
                item.EndOffset = 0;

                TimeSpan difference = timeValue.Date.Date.Subtract(periodEnd.Date.Date);

                // Only dates after PeriodEndDate produce an offset, counted like EndCell: one more
                // for an end with a time of day. Ending at midnight one day after the period gives
                // EndOffset 0, so the else branch computes EndCell from the date instead.
                if (DateTime.Compare(timeValue.Date.Date, periodEnd.Date) > 0)
                    item.EndOffset = difference.Days - 1 + offset;

                // Take a 7-day period, days 0 to 6. An end at 10:00 on day 8 gives EndOffset 2 - 1
                // + 1 = 2 and EndCell 7, so EndCell + EndOffset is 9, the exclusive cell after day
                // 8. An end at midnight on day 8 gives EndOffset 1 and exclusive cell 8.
                if (item.EndOffset > 0)
                {
                    TimeSpan diff = periodEnd.Date.Date.Subtract(periodStart.Date.Date);
                    // Once the end lies past the period, EndCell is pinned to the period's
                    // inclusive day count and EndOffset carries the rest.
                    item.EndCell = diff.Days + 1;
                }
                else
                {
                    TimeSpan diff = timeValue.Date.Date.Subtract(periodStart.Date.Date);
                    // Inside the period, EndCell is the day index plus the one-day offset: 10:00
                    // on day 3 gives 4, and midnight on day 3 gives 3.
                    item.EndCell = diff.Days + offset;
                }
            }
            else if (boundaryToSet.Equals(TimeBoundaries.Start))
            {
                // A start date from PeriodStartDate through PeriodEndDate, both inclusive, becomes
                // a plain BeginCell with no offset.
                if (DateTime.Compare(timeValue.Date, periodStart.Date) >= 0 && (DateTime.Compare(timeValue.Date, periodEnd.Date) < 0 || DateTime.Compare(timeValue.Date, periodEnd.Date) == 0))
                {
                    TimeSpan difference = timeValue.Date.Date.Subtract(periodStart.Date.Date);
                    item.BeginCell = difference.Days;
                    item.BeginOffset = 0;
                }
                else
                {
                    // Any other start sets BeginCell to 0 and counts the days back to the period
                    // start in BeginOffset. A start after the period makes that count negative,
                    // for example -8 for day 8 of a 7-day period, which still rebuilds to day 8 in
                    // GetEventTime and UpdateItemTimes.
                    TimeSpan difference = periodStart.Date.Date.Subtract(timeValue.Date.Date);
                    item.BeginOffset = difference.Days;
                    item.BeginCell = 0;
                }

                // PlannerStartTime keeps the full value, including the time of day that the cells
                // do not hold.
                item.PlannerStartTime = timeValue;
            }
            else
                throw new NotSupportedException("Time boundary not supported: " + boundaryToSet.ToString());
        }

        public override void UpdateDisplayBoundaries(WebPlanner planner)
        {
            planner.Display.StartPosition = 0;
            TimeSpan difference = planner.Mode.PeriodEndDate.Date.Subtract(planner.Mode.PeriodStartDate.Date);
            // Cells run from 0 up to the inclusive day count: a PeriodEndDate six days after
            // PeriodStartDate gives EndPosition 7.
            planner.Display.EndPosition = difference.Days + 1;
        }

        /// <summary>
        /// Splits an exclusive end cell from layout into a cell inside the grid and an EndOffset
        /// past it. It then assigns the event to the resource at itemPos, which must be a valid
        /// index into planner.Resources. For a 7-day period, itemEnd 9 gives EndOffset 2 and
        /// returns 7, matching SetEventTime. An itemEnd of 7 or less leaves EndOffset 0 and is
        /// returned unchanged.
        /// </summary>
        public override int UpdateItemEndOffset(WebPlanner planner, PlannerEvent item, int itemEnd, int itemPos)
        {
            DateTime periodStart = planner.Mode.PeriodStartDate;
            TimeSpan difference = planner.Mode.PeriodEndDate.Date.Subtract(periodStart.Date);

            if (itemEnd > difference.Days)
            {
                item.EndOffset = itemEnd - difference.Days - 1;
                itemEnd = difference.Days + 1;
            }
            else
                item.EndOffset = 0;

            Resource resource = (Resource) planner.Resources[itemPos];
            item.ResourceID = resource.ResourceID;
            return itemEnd;
        }

        public override void UpdateItemTimes(PlannerMode mode, PlannerDisplay display, PlannerEvent item)
        {
            // Rebuilds the absolute start and end from the cells, keeping the stored hour and
            // minute. The end uses the exclusive EndCell, less one day for an end later than
            // midnight, as SetEventTime placed it.
            item.SetPrecision();

            DateTime periodStart = mode.PeriodStartDate;
            DateTime startDate = periodStart.AddDays(-item.BeginOffset + item.BeginCell);
            DateTime endDate = periodStart.AddDays(item.EndCell + item.EndOffset);
            DateTime startTime = item.PlannerStartTime;
            DateTime endTime = item.PlannerEndTime;

            // EndCell 4 with EndOffset 0 rebuilds to day 4. That moves back to day 3 when the
            // stored end is 10:00 and stays at day 4 when it is midnight.
            if (endTime.TimeOfDay.Ticks > 0)
                endDate = endDate.AddDays(-1);

            item.PlannerStartTime = new DateTime(startDate.Year, startDate.Month, startDate.Day, startTime.Hour, startTime.Minute, 0, 0);
            item.PlannerEndTime = new DateTime(endDate.Year, endDate.Month, endDate.Day, endTime.Hour, endTime.Minute, 0, 0);
        }

        public override string Name
        {
            get { return DayPeriod; }
        }

        public override bool TimeOfDayDisplayed
        {
            get { return false; }
        }
    }
}
