/*
 * Lays out a multi-week planner in which each cell is one day counted from a period start aligned
 * to the configured week start, and each position is a resource. Cells count days from
 * PeriodStartDate; BeginOffset counts days before the period, and EndCell is exclusive, one past
 * the last day, with EndOffset counting days past the period. SetEventTime turns dates into these
 * cell numbers and UpdateItemTimes turns them back, keeping each stored time of day.
 * UpdateDisplayBoundaries sizes the visible range to NumberOfWeeksToShow times seven days.
 */
namespace BRIRENEX.WebPlanner
{
	using System;

	/// <summary>
	/// Week type
	/// </summary>
	[Serializable]
	public class PlannerTypeWeek: PlannerType
	{
		public override string Name
		{
			get{return Week;}
		}

		public override bool TimeOfDayDisplayed
		{
			get{return false;}
		}

		public override string GetCaptionTimeString(WebPlanner planner, PlannerEvent plannerEvent)
		{
			PlannerDisplay 	display 	= planner.Display;
			PlannerMode		mode		= planner.Mode;
			string 			beginTime 	= string.Empty;
			string 			endTime 	= string.Empty;
			string 			dateTimeString;
			// The start day is the period start moved forward BeginCell days and back BeginOffset
			// days.
			DateTime 		calcDate 	= mode.PeriodStartDate.AddDays(plannerEvent.BeginCell);
			calcDate = calcDate.AddDays(- plannerEvent.BeginOffset);

			if (mode.DateTimeFormat.Length == 0)
			{
				if (planner.SideBar.ShowDayName)
					beginTime = display.DayNames[calcDate.DayOfWeek];

				dateTimeString = calcDate.ToString();

				// Default formatting keeps the text before the first space; without the year it
				// also drops the five characters before that space, which removes a trailing
				// separator and four-digit year when the date text ends that way.
				if (!planner.SideBar.ShowYear)
					dateTimeString = dateTimeString.Substring(0, dateTimeString.IndexOf(' ')	- 5);
				else
					dateTimeString = dateTimeString.Substring(0, dateTimeString.IndexOf(' '));
			}
			else
				dateTimeString = calcDate.ToString(mode.DateTimeFormat);

			beginTime += " " + dateTimeString;

			// EndCell is exclusive, so one day is taken back to get the last day shown.
			calcDate = mode.PeriodStartDate.AddDays(plannerEvent.EndCell);
			calcDate = calcDate.AddDays(plannerEvent.EndOffset - 1);

			if (mode.DateTimeFormat.Length == 0)
			{
				// The end day name appears only when the event spans more than one cell.
				if (planner.SideBar.ShowDayName && plannerEvent.EndCell > plannerEvent.BeginCell )
					endTime = display.DayNames[calcDate.DayOfWeek] + " ";

				dateTimeString = calcDate.ToString();

				if (!planner.SideBar.ShowYear)
					dateTimeString = dateTimeString.Substring(0, dateTimeString.IndexOf(' ')	- 5);
				else
					dateTimeString = dateTimeString.Substring(0, dateTimeString.IndexOf(' '));
			}
			else
				dateTimeString = calcDate.ToString(mode.DateTimeFormat);

			endTime += " " + dateTimeString;

			// endTime always begins with a space here, so the range separator is always added.
			if (endTime.Length > 0)
				beginTime += " - " + endTime;

			return beginTime;
		}


		public override DateTime GetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToCalculate)
		{
			PlannerMode mode 		= planner.Mode;
			DateTime    calcDate	= new DateTime(0);

			if (boundaryToCalculate.Equals(TimeBoundaries.End))
			{
				// A stored end time is returned as is; only when its date is unset is the date
				// rebuilt from cells counted from StartOfMonth, keeping the stored hour and
				// minute.
				if (item.PlannerEndTime.Date == new DateTime(0))
				{
					calcDate = mode.StartOfMonth();
					calcDate = calcDate.AddDays(-1 + item.EndCell + item.EndOffset);
					calcDate = new DateTime(calcDate.Year, calcDate.Month, calcDate.Day, item.PlannerEndTime.Hour, item.PlannerEndTime.Minute,0,0);
				}
				else
					calcDate = item.PlannerEndTime;

				return calcDate;
			}
			else
			{
				if (boundaryToCalculate.Equals(TimeBoundaries.Start))
				{
					if (item.PlannerStartTime.Date == new DateTime(0))
					{
						calcDate = mode.StartOfMonth().AddDays(- item.BeginOffset + item.BeginCell);
						calcDate = new DateTime(calcDate.Year, calcDate.Month, calcDate.Day, item.PlannerStartTime.Hour, item.PlannerStartTime.Minute,0,0);
					}
					else
						calcDate = item.PlannerStartTime;

					return calcDate;
				}
				else
					throw new NotSupportedException("Time boundary not supported: " + boundaryToCalculate.ToString());
			}
		}

		public override string GetItemEndTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
		{
			// Minus one because EndCell is one past the last day.
			double cell 	= item.EndCell + item.EndOffset - 1;
			DateTime dt;
			if (mode.DateTimeFormat.Length == 0)
			{
				dt = mode.StartOfMonth();
				dt = dt.AddDays(cell);
				return dt.ToShortDateString();
			}
			else
			{
				dt = mode.StartOfMonth();
				dt = dt.AddDays(cell);
				return dt.ToString(mode.DateTimeFormat);
			}
		}


		public override string GetItemStartTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
		{
			DateTime dt = mode.PeriodStartDate;
			dt = dt.AddDays(item.BeginCell - item.BeginOffset);
			return dt.ToShortDateString();
		}

		/// <summary>
		/// Only the middle string is filled: row index counts days from StartOfMonth, with an
		/// optional day name prefix.
		/// </summary>
		public override TimeStrings GetTimeStrings(int index, int position, PlannerMode mode, PlannerDisplay display, PlannerSideBar sideBar)
		{
			string dateTimeLeft = string.Empty;
			DateTime day;
			string strDateTime;

			if (sideBar.DateTimeFormat.Length == 0)
			{
                day = StartOfMonth(mode);
				day = day.AddDays(index);
				strDateTime = day.ToString();
				if (sideBar.ShowDayName)
					dateTimeLeft = display.DayNames[day.DayOfWeek] + " ";

				if (!sideBar.ShowYear)
					strDateTime = strDateTime.Substring(0, strDateTime.IndexOf(' ')	- 5);
				else
					strDateTime = strDateTime.Substring(0, strDateTime.IndexOf(' '));

				dateTimeLeft = dateTimeLeft + " " + strDateTime;
			}
			else
			{
				const string nameFormat = " ";

				day = StartOfMonth(mode);
				day = day.AddDays(index);
				dateTimeLeft = nameFormat + day.ToString(sideBar.DateTimeFormat);
			}

			return new TimeStrings(string.Empty, dateTimeLeft, string.Empty);
		}

        /// <summary>
        /// Runs as many days from the aligned start as the current month has: a 30-day month gives
        /// start plus 29 days.
        /// </summary>
        public override DateTime PeriodEndDate(PlannerMode mode, DateTime value)
		{
			DateTime sm = StartOfMonth(mode);
			return sm.AddDays(System.DateTime.DaysInMonth(mode.CurrentDate.Year, mode.CurrentDate.Month) - 1);
		}

        public override DateTime PeriodStartDate(PlannerMode mode, DateTime value)
		{
			return StartOfMonth(mode);
		}

		public override DateTime PlacementBeginPeriod(WebPlanner planner)
		{
			return planner.Mode.PeriodStartDate;
		}

		/// <summary>
		/// Exclusive bound: the day after the last shown week.
		/// </summary>
		public override DateTime PlacementEndPeriod(WebPlanner planner)
		{
			return planner.Mode.PeriodStartDate.AddDays(DateUtil.DaysPerWeek * planner.Mode.NumberOfWeeksToShow);
		}

		/// <summary>
		/// Positions take resource names by index; positions beyond the resource list get blank
		/// captions.
		/// </summary>
		public override void SetCaptions(WebPlanner planner)
		{
			Position pos;
			for(int i = 0; i < planner.Positions.Count; i++)
			{
				pos = (Position)planner.Positions[i];
				if(i < planner.Resources.Count)
					pos.Caption	= ((Resource)planner.Resources[i]).Name;
				else
					pos.Caption = string.Empty;
			}
		}

		public override void SetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToSet, DateTime timeValue)
		{
			PlannerMode 	mode 		= planner.Mode;
			DateTime		periodStart	= mode.PeriodStartDate;
			DateTime		periodEnd	= periodStart.AddDays(DateUtil.DaysPerWeek * mode.NumberOfWeeksToShow - 1);
			TimeSpan		tsDiff;

			if (boundaryToSet.Equals(TimeBoundaries.End))
			{
				// Ends after the last shown day are clipped to the final cell with EndOffset
				// holding the overrun: with 5 weeks shown and an end 3 days past, EndOffset is 3
				// and EndCell becomes 34 + 1 = 35.
				tsDiff	= timeValue.Date.Subtract(periodEnd.Date);

				item.EndOffset = 0;
				if (DateTime.Compare(timeValue.Date, periodEnd.Date) > 0)
					item.EndOffset			= tsDiff.Days;

				TimeSpan ts;
				if ( item.EndOffset > 0)
				{
					ts 	= periodEnd.Date.Subtract(periodStart.Date);
					item.EndCell 	= DateUtil.DaysPerWeek * mode.NumberOfWeeksToShow - 1;
				}
				else
				{
					ts 	= timeValue.Date.Subtract(periodStart.Date);
					item.EndCell 	= ts.Days;
				}

				// Incremented to make EndCell exclusive.
				item.EndCell 				= item.EndCell + 1;
				item.PlannerEndTime 		= timeValue;

			}
			else
			{
				if (boundaryToSet.Equals(TimeBoundaries.Start))
				{
					// Here periodEnd is the day after the last shown week, and start dates up to
					// and including it get a cell directly.
					periodEnd	= periodStart.AddDays(DateUtil.DaysPerWeek * mode.NumberOfWeeksToShow);

					if (DateTime.Compare(timeValue.Date, periodStart.Date) > 0 && (DateTime.Compare(timeValue.Date, periodEnd.Date) < 0 || DateTime.Compare(timeValue.Date, periodEnd.Date) == 0))
					{
						tsDiff 				= timeValue.Date.Subtract(periodStart.Date);
						item.BeginCell 		= tsDiff.Days;
						item.BeginOffset	= 0;
					}
					else
					{
						// Earlier starts are pinned to cell 0 with BeginOffset counting days
						// before the period; a start on the period's first day also lands here
						// with offset 0.
						tsDiff 				= periodStart.Date.Subtract(timeValue.Date);
						item.BeginOffset 	= tsDiff.Days;
						item.BeginCell 		= 0;
					}

					item.PlannerStartTime 	= timeValue;
				}
				else
					throw new NotSupportedException("Time boundary not supported: " + boundaryToSet.ToString());
			}
		}

		/// <summary>
		/// Moves the base start forward StartAtWeek - 1 weeks, then back to the week start: a
		/// Wednesday (3) with WeekStart 1 gives 3 + 6 = 9, reduced to 2, so it steps back 2 days to
		/// Monday.
		/// </summary>
		public override DateTime StartOfMonth(PlannerMode mode)
		{
			DateTime calcDate = base.StartOfMonth(mode).AddDays(DateUtil.DaysPerWeek * (mode.StartAtWeek - 1));

			int dX = (int)calcDate.DayOfWeek + (DateUtil.DaysPerWeek - (int)mode.WeekStart);
			if ( dX > 6) dX = dX - DateUtil.DaysPerWeek;
			if (dX > 0) dX = -dX;

			return calcDate.AddDays(dX);
		}

		public override void UpdateDisplayBoundaries(WebPlanner planner)
		{
			planner.Display.StartPosition 	= 0;
			planner.Display.EndPosition 	= planner.Mode.NumberOfWeeksToShow * DateUtil.DaysPerWeek;
		}

		/// <summary>
		/// Clips the end to the shown span of days, keeping the overrun in EndOffset, and assigns
		/// the item to the resource at its position.
		/// </summary>
		public override int UpdateItemEndOffset(WebPlanner planner, PlannerEvent item, int itemEnd, int itemPos)
		{
			DateTime	periodStart	= planner.Mode.PeriodStartDate;
			DateTime periodEnd = periodStart.AddDays(DateUtil.DaysPerWeek * planner.Mode.NumberOfWeeksToShow);

			TimeSpan tSpan = periodEnd.Date.Subtract(periodStart.Date);
			if (itemEnd > tSpan.Days)
			{
				item.EndOffset 	= itemEnd - tSpan.Days;
				itemEnd 		= tSpan.Days;
			}
			else
				item.EndOffset 	= 0;

			Resource res = (Resource)planner.Resources[itemPos];
			item.ResourceID = res.ResourceID;

			return itemEnd;
		}


		/// <summary>
		/// Dates come from cells (start minus BeginOffset, end minus one for exclusivity plus
		/// EndOffset), while hour and minute are kept from the stored planner times.
		/// </summary>
		public override void UpdateItemTimes(PlannerMode mode, PlannerDisplay display, PlannerEvent item)
		{
			item.SetPrecision();

			DateTime periodStart 	= mode.PeriodStartDate;
			DateTime startTime 		= periodStart.AddDays(-item.BeginOffset + item.BeginCell);
			DateTime endTime 		= periodStart.AddDays(item.EndCell - 1 + item.EndOffset);

			DateTime dt				= item.PlannerStartTime;
			item.PlannerStartTime	= new DateTime(startTime.Year, startTime.Month, startTime.Day, dt.Hour, dt.Minute,0,0);

			dt						= item.PlannerEndTime;
			item.PlannerEndTime		= new DateTime(endTime.Year, endTime.Month, endTime.Day, dt.Hour, dt.Minute,0,0);
		}		
	}
}
