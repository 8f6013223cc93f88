/*
 * Lays out planner events on a grid with two cells per day, covering PeriodStartDate through
 * PeriodEndDate: even cells are mornings and odd cells are afternoons. Cells and offsets count
 * half days. BeginCell and BeginOffset give the first half covered, EndCell and EndOffset give the
 * exclusive half after the last one, and the offsets hold the halves outside the period.
 * SetEventTime maps an absolute time to these numbers by its hour, and UpdateItemTimes maps them
 * back to midnight or noon. Caption and side bar strings divide a cell by two to find its day and
 * use its parity to pick the AM or PM designator.
 */
using System;

namespace BRIRENEX.WebPlanner
{
    [Serializable]
    public class PlannerTypeHalfDayPeriod : PlannerType
    {
        public override string GetCaptionTimeString(WebPlanner planner, PlannerEvent plannerEvent)
        {
            PlannerDisplay display = planner.Display;
            PlannerMode mode = planner.Mode;

            string startHour = string.Empty;
            string endHour = string.Empty;

            DateTime date = mode.PeriodStartDate.Date;

            // Dividing by 2.00 turns half days into days, so an odd cell adds twelve hours. Cell 5
            // lands at noon of day 2, and only the date part is shown.
            date = date.AddDays((plannerEvent.BeginCell - plannerEvent.BeginOffset) / 2.00);

            if (mode.DateTimeFormat.Length == 0)
                startHour = date.ToShortDateString();
            else
                startHour = date.ToString(mode.DateTimeFormat);

            // Odd cells are afternoons, so cell 5 shows day 2 with the PM designator.
            if (((plannerEvent.BeginCell - plannerEvent.BeginOffset) % 2) != 0)
                startHour = startHour + " " + DateUtil.PMDesignator();
            else
                startHour = startHour + " " + DateUtil.AMDesignator();

            date = mode.PeriodStartDate.Date;

            // The last covered half is EndCell - 1 + EndOffset. EndCell 6 with no offset gives
            // cell 5, the afternoon of day 2.
            date = date.AddDays((plannerEvent.EndCell - 1 + plannerEvent.EndOffset) / 2.00);

            if (mode.DateTimeFormat.Length == 0)
                endHour = date.ToShortDateString();
            else
                endHour = date.ToString(mode.DateTimeFormat);

            if (((plannerEvent.EndCell - 1 + plannerEvent.EndOffset) % 2) == 0)
                endHour = endHour + " " + DateUtil.AMDesignator();
            else
                endHour = endHour + " " + DateUtil.PMDesignator();

            // The range is always shown, even for a single half day, where start and end read the
            // same.
            startHour = startHour + " - " + endHour;

            return startHour;		
        }

        /// <summary>
        /// Returns the stored time unless its date part is the zero-tick date. In that case the
        /// date comes from the half-day cells, converted to days by dividing by two, and the hour
        /// and minute come from the stored value. Other boundaries throw NotSupportedException.
        /// </summary>
        public override DateTime GetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToCalculate)
        {
            DateTime time = new DateTime(0);

            PlannerMode mode = planner.Mode;


            if (boundaryToCalculate.Equals(TimeBoundaries.End))
            {
                if (item.PlannerEndTime.Date == new DateTime(0))
                {
                    time = mode.PeriodStartDate;

		            // EndCell 6 with no offset gives cell 5, which is 2.5 days after
		            // PeriodStartDate. That is day 2 when PeriodStartDate is at midnight, and the
		            // stored hour and minute then replace the time.
		            time = time.AddDays((item.EndCell - 1 + item.EndOffset) / 2.00);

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
			        // The base here is the date part of PeriodStartDate, so an odd cell only
			        // reaches noon of its day. Cell -1, the afternoon before the period, gives the
			        // day before.
			        time = startDate.AddDays((-item.BeginOffset + item.BeginCell) / 2.00);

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
            // The division is done on integers before the result becomes a double, so cell 5 gives
            // 2 days; the parity test below adds AM or PM.
            double endCell = (item.EndCell - 1 + item.EndOffset) / 2;

            string hour;

            DateTime endTime = mode.PeriodStartDate.AddDays(endCell);

            hour = DateUtil.GetShortDateString(endTime, mode.DateTimeFormat);

            if (((item.EndCell - 1 + item.EndOffset) % 2) == 0)
                hour = hour + " " + DateUtil.AMDesignator();
            else
                hour = hour + " " + DateUtil.PMDesignator();

            return hour;					
        }

        public override string GetItemStartTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
        {
            string hour;
            // Math.Floor keeps negative cells on the right day. Cell -1, the afternoon before the
            // period, gives -1 day, and since -1 % 2 is -1 the parity test picks PM.
            double startCell = Math.Floor((item.BeginCell - item.BeginOffset) / 2.00);

            DateTime startTime = mode.PeriodStartDate.AddDays(startCell);

            hour = DateUtil.GetShortDateString(startTime, mode.DateTimeFormat);

            if (((item.BeginCell - item.BeginOffset) % 2) != 0)
                hour = hour + " " + DateUtil.PMDesignator();
            else
                hour = hour + " " + DateUtil.AMDesignator();

            return hour;			
        }

        /// <summary>
        /// Builds the side bar label for half-day column index. It holds the date index / 2.00 days
        /// after PeriodStartDate, an optional day name, and an AM or PM meridian chosen by the
        /// parity of index. Index 3 labels day 1 PM.
        /// </summary>
        public override TimeStrings GetTimeStrings(int index, int position, PlannerMode mode, PlannerDisplay display, PlannerSideBar sideBar)
        {
            string day = string.Empty;
            string time = string.Empty;
            string meridian = string.Empty;

            string s;

            if (sideBar.DateTimeFormat.Length == 0)
            {
                DateTime date = mode.PeriodStartDate;
                date = date.AddDays(index / 2.00);

                s = date.ToString();

                if (sideBar.ShowDayName)
                    day = display.DayNames[date.DayOfWeek] + " ";

                // The date is cut at the first space to drop the time part, and without ShowYear
                // five more characters go.
                if (!sideBar.ShowYear)
                    s = s.Substring(0, s.IndexOf(' ') - 5);
                else
                    s = s.Substring(0, s.IndexOf(' '));

                time = s;
			}
            else
            {
                DateTime date = mode.PeriodStartDate;
                date = date.AddDays(index / 2.00);
                time = date.ToString(sideBar.DateTimeFormat);
            }

            if ((index % 2) != 0)
                meridian = " " + DateUtil.PMDesignator();
            else
                meridian = " " + DateUtil.AMDesignator();
  
            return new TimeStrings(day, time, meridian);;
        }

        public override DateTime PlacementBeginPeriod(WebPlanner planner)
        {
            return planner.Mode.PeriodStartDate;
        }

        public override DateTime PlacementEndPeriod(WebPlanner planner)
        {
            return planner.Mode.PeriodEndDate;
        }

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
            PlannerDisplay display = planner.Display;
            PlannerMode mode = planner.Mode;

            DateTime periodStart = mode.PeriodStartDate;
            DateTime periodEnd = mode.PeriodEndDate;

            if (boundaryToSet.Equals(TimeBoundaries.End))
            {
                item.EndOffset = 0;

                TimeSpan difference = timeValue.Date.Subtract(periodStart.Date);

                // Each whole day before the end date covers two cells; the hour then decides how
                // much of the end's own day is covered.
                int endCell = difference.Days * 2;

                // Only the hour counts. Hours 1 to 12 add the morning cell and later hours add
                // both cells, so 12:00 on day 2 gives 5 and 15:00 gives 6. An end at 00:30 adds
                // nothing and gives 4.
                if (timeValue.TimeOfDay.Hours > 0 && timeValue.TimeOfDay.Hours <= 12)
                    endCell++;

                if (timeValue.TimeOfDay.Hours > 12)
                    endCell = endCell + 2;

                if (endCell < 0)
                    endCell = 0;

                // Values beyond the display span become span + 1. UpdateDisplayBoundaries sets the
                // span to two cells per day, so a 7-day period starting at position 0 has a span
                // of 14 and a cap of 15.
                if (endCell > (display.EndPosition - display.StartPosition))
                    endCell = display.EndPosition - display.StartPosition + 1;

                item.EndCell = endCell;

                difference = timeValue.Date.Subtract(periodEnd.Date);

                if (DateTime.Compare(timeValue.Date, periodEnd.Date) > 0)
                {
                    // For an end after PeriodEndDate, EndCell covers the whole period and
                    // EndOffset counts the halves beyond it. In a 7-day period, 15:00 on day 8
                    // gives EndOffset (2 - 1) * 2 + 2 = 4 and EndCell 14. Their sum, 18, matches 8
                    // * 2 + 2.
                    item.EndOffset = (difference.Days - 1) * 2;
                    TimeSpan diff = periodEnd.Date.Subtract(periodStart.Date);
                    item.EndCell = ((int) diff.TotalDays + 1) * 2;

                    if (timeValue.TimeOfDay.Hours > 0 && timeValue.TimeOfDay.Hours <= 12)
                        item.EndOffset = item.EndOffset + 1;

                    if (timeValue.TimeOfDay.Hours > 12)
                        item.EndOffset = item.EndOffset + 2;
                }

                item.PlannerEndTime = timeValue;
            }
            else if (boundaryToSet.Equals(TimeBoundaries.Start))
            {
                item.BeginOffset = 0;

                // A start inside the period, both ends inclusive, becomes BeginCell: two cells per
                // day, plus one from noon on, so 14:00 on day 2 gives 5.
                if (DateTime.Compare(timeValue.Date, periodStart.Date) >= 0 && DateTime.Compare(timeValue.Date, periodEnd.Date) <= 0)
                {
                    TimeSpan difference = timeValue.Date.Subtract(periodStart.Date);
                    item.BeginCell = difference.Days * 2;

                    if (timeValue.TimeOfDay.Hours >= 12)
                        item.BeginCell++;
                }
                else
                {
                    TimeSpan difference = periodStart.Date.Subtract(timeValue.Date);
                    // A start outside the period becomes BeginOffset, counted in halves back to
                    // the period start, with BeginCell 0. A start at 14:00 one day before gives 2
                    // - 1 = 1, the afternoon before the period.
                    item.BeginOffset = difference.Days * 2;

                    if (timeValue.TimeOfDay.Hours >= 12)
                        item.BeginOffset--;

                    item.BeginCell = 0;
                }

                // The full time is stored here; UpdateItemTimes later snaps it to midnight or
                // noon.
                item.PlannerStartTime = timeValue;
            }
            else
                throw new NotSupportedException("Time boundary not supported: " + boundaryToSet.ToString());
        }

        public override void UpdateDisplayBoundaries(WebPlanner planner)
        {
            planner.Display.StartPosition = 0;	
            TimeSpan difference = planner.Mode.PeriodEndDate.Date.Subtract(planner.Mode.PeriodStartDate.Date);
            // Two cells per day: a PeriodEndDate six days after PeriodStartDate gives EndPosition
            // 14.
            planner.Display.EndPosition = (difference.Days + 1) * 2;
        }

        /// <summary>
        /// Caps an exclusive end cell from layout at the period's two cells per day and moves the
        /// excess into EndOffset. In a 7-day period, itemEnd 18 gives EndOffset 4 and returns 14.
        /// The event then takes the resource at itemPos, which must index planner.Resources.
        /// </summary>
        public override int UpdateItemEndOffset(WebPlanner planner, PlannerEvent item, int itemEnd, int itemPos)
        {
            DateTime periodStart = planner.Mode.PeriodStartDate;
            TimeSpan difference = planner.Mode.PeriodEndDate.Date.Subtract(periodStart.Date);

            if (itemEnd > ((difference.Days + 1) * 2))
            {
                item.EndOffset = itemEnd - ((difference.Days + 1) * 2);
                itemEnd = (difference.Days + 1) * 2;
            }
            else
                item.EndOffset = 0;

            Resource resource = (Resource) planner.Resources[itemPos];
            item.ResourceID = resource.ResourceID;
            return itemEnd;
        }

        /// <summary>
        /// Rebuilds start and end from the cells alone, mapping even cells to midnight and odd
        /// cells to noon; the stored hour and minute are not kept.
        /// </summary>
        public override void UpdateItemTimes(PlannerMode mode, PlannerDisplay display, PlannerEvent item)
        {
            item.SetPrecision();


            DateTime periodStart = mode.PeriodStartDate;

            DateTime startDate = periodStart.AddDays((-item.BeginOffset + item.BeginCell) / 2.00);
            // The end uses the exclusive EndCell + EndOffset. An event whose last half is cell 5,
            // the afternoon of day 2, has EndCell 6 and ends at midnight of day 3. EndCell 5 ends
            // at noon of day 2.
            DateTime endDate = periodStart.AddDays((item.EndCell + item.EndOffset) / 2.00);
            DateTime startTime = item.PlannerStartTime;
            DateTime endTime = item.PlannerEndTime;


            // For a negative odd cell the remainder is -1, which still selects noon. When
            // PeriodStartDate is at midnight, cell -1 gives noon of the day before the period.
            if (((item.BeginCell - item.BeginOffset) % 2) == 0)
                item.PlannerStartTime = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0, 0);
            else
                item.PlannerStartTime = new DateTime(startDate.Year, startDate.Month, startDate.Day, 12, 0, 0, 0);

            if (((item.EndCell + item.EndOffset) % 2) == 0)
                item.PlannerEndTime = new DateTime(endDate.Year, endDate.Month, endDate.Day, 0, 0, 0, 0);
            else
                item.PlannerEndTime = new DateTime(endDate.Year, endDate.Month, endDate.Day, 12, 0, 0, 0);
        }

        public override string Name
        {
            get { return HalfDayPeriod; }
        }

        public override bool TimeOfDayDisplayed
        {
            get { return false; }
        }
    }
}
