/*
 * Lays out a planner in which each position is one active day, starting at the mode's current date
 * and skipping weekdays flagged in InactiveDays, while cells along a position are time slots of
 * TimeUnit minutes. Event times are stored as minute counts (BeginPrecision, EndPrecision) plus
 * cell indices and offsets counting cells hidden outside the visible range. SetEventTime turns a
 * DateTime into those counts and cells; GetEventTime and UpdateItemTimes rebuild DateTimes from
 * them. Minute counts of MinutesInaDay or more are folded into whole days added to the base date,
 * and every position-to-date lookup goes through DaysInSpan.
 */
using System;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner
{
	[Serializable]
	public class PlannerTypeActiveDay: PlannerType
	{
		public override string GetCaptionTimeString(WebPlanner planner, PlannerEvent plannerEvent)
		{
			PlannerDisplay 	display 	= planner.Display;
			PlannerMode		mode		= planner.Mode;
			// The default text starts from BeginPrecision moved back by the hidden cells in
			// BeginOffset; adding one day of minutes keeps the count from going negative when that
			// offset reaches back past midnight.
			string 			beginTime 	= DateUtil.GetTimeString(plannerEvent.BeginPrecision - plannerEvent.BeginOffset * display.TimeUnit + DateUtil.MinutesInaDay, display.HourFormat);
			string 			endTime 	= DateUtil.GetTimeString(plannerEvent.EndPrecision, display.HourFormat);
			int 			hour, min, sec, ms;

			// A stored PlannerStartTime takes priority: its time of day is reduced to minutes
			// since midnight and overrides both precision-based strings.
			if (plannerEvent.PlannerStartTime != new DateTime(0))
			{
				DateTime ts = plannerEvent.PlannerStartTime;
				DateTime te = plannerEvent.PlannerEndTime;

				hour	= ts.Hour;	min	= ts.Minute;	sec	= ts.Second;	ms	= ts.Millisecond;
				min += hour * 60;
				beginTime	= DateUtil.GetTimeString(min, display.HourFormat);

				hour	= te.Hour;	min	= te.Minute;	sec	= te.Second;	ms	= te.Millisecond;
				min += hour * 60;
				endTime		= DateUtil.GetTimeString(min, display.HourFormat);

				// Dates are appended to both ends only when start and end fall on different days;
				// same-day events show just the two times.
				if (ts.Date != new DateTime(0) && ts.Date.CompareTo(te.Date)!=0)
				{
					if (mode.DateTimeFormat == "")
						beginTime = beginTime + " " + ts.ToShortDateString() + " - " + endTime + " " + te.ToShortDateString();
					else
						beginTime = beginTime + " " + ts.ToString(mode.DateTimeFormat) + " - " + endTime + " " + te.ToString(mode.DateTimeFormat);
				}
				else
					beginTime = beginTime + " - " + endTime;
			}
			else
			{
				DateTime ts = plannerEvent.StartTime;
				DateTime te = plannerEvent.EndTime;

				// Without planner times, the date suffix needs both StartTime and EndTime set to a
				// real date, not DateTime(0), and on different days.
				if ((ts.Date.CompareTo(te.Date)!=0) && (ts.Date != new DateTime(0)) && (te.Date != new DateTime(0)))
				{
					if (mode.DateTimeFormat == "")
						beginTime = beginTime + " " + ts.ToShortDateString() + " - " + endTime + " " + te.ToShortDateString();
					else
						beginTime = beginTime + " " + ts.ToString(mode.DateTimeFormat) + " - " + endTime + " " + te.ToString(mode.DateTimeFormat);
				}
				else
					beginTime = beginTime + " - " + endTime;
			}

			return beginTime;
		}

		/// <summary>
		/// name
		/// </summary>
		public override string Name
		{
			get{return ActiveDay;}
		}

		public override bool TimeOfDayDisplayed
		{
			get{return true;}
		}

		/// <summary>
		/// Returns the date of position Span by counting from CurrentDate and stepping the result
		/// forward over inactive weekdays. For example, with Saturday and Sunday inactive and
		/// CurrentDate a Saturday, Span 0 steps twice and returns Monday, and Span 1 returns
		/// Tuesday.
		/// </summary>
		private DateTime DaysInSpan(WebPlanner planner, int Span)
		{
			int S = 0, i = 0;
			PlannerMode mode = planner.Mode;
			DateTime day = mode.CurrentDate;
			DateTime start = mode.CurrentDate;

			bool[] DayFlags = planner.InactiveDays.DayFlags;
			bool OK = false;

			// DayFlags is indexed by DayOfWeek, 0 through 6; if all seven are set the stepping
			// loop below could never end, so this case throws instead.
			for (int B = 0; B <= 6; B++)
			{
				if ( ! DayFlags[B] )
					OK = true;
			}
			if (!OK)
				throw new NotSupportedException("All days set inactive is not allowed in PlannerTypeActiveDay!");

			for (S = 0; S <= Span; S++)
			{
				// i keeps counting days already skipped, so each later S tests the weekday that
				// lies after those skipped days.
				while (DayFlags[(int)mode.CurrentDate.AddDays(S + i).DayOfWeek])
				{
					day = day.AddDays(1);
					i++;
				}
			}

			return day.AddDays(Span);
		}

		private DateTime PosToDay(WebPlanner planner, int aPos)
		{
			DateTime span;

			span = DaysInSpan(planner, aPos);
			return span;
		}

		/// <summary>
		/// Scans every position and returns the index whose day matches aDay's date, or -1 if none
		/// does; each step calls PosToDay again.
		/// </summary>
		private int DayToPos(WebPlanner planner, DateTime aDay)
		{
			int Result = -1;
			for (int i=1; i <= planner.Positions.Count; i++)
			{
				DateTime currentDay = PosToDay(planner, i-1);
				currentDay	= currentDay.Date;
				if (currentDay.Equals(aDay.Date))
					Result = i - 1;
			}
			return Result;
		}

		public override DateTime GetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToCalculate)
		{
			DateTime 		calcDate 	= new DateTime(0);
			PlannerMode 	mode 		= planner.Mode;
			PlannerDisplay 	display 	= planner.Display;
			int 			diff 		= 0;

			// The end is rebuilt from EndPrecision alone: for instance 1530 minutes folds to 90
			// minutes with diff 1, giving 01:30 on the day after the base date.
			if (boundaryToCalculate.Equals(TimeBoundaries.End))
			{
				int  totalTime 	= item.EndPrecision;
                while (!(totalTime < DateUtil.MinutesInaDay))
				{
					totalTime = totalTime - DateUtil.MinutesInaDay;
					diff++;
				}

				int hour		= totalTime / 60;
				int min 		= totalTime % 60;
                hour %= 24;

				DateTime plannerBegin	= item.PlannerStartTime;
				// With no planner start date, the base date comes from the event's position.
				if(plannerBegin.Date == new DateTime(0))
				{
					plannerBegin = PosToDay(planner, item.Position);
				}
				calcDate		= new DateTime(plannerBegin.Year, plannerBegin.Month, plannerBegin.Day, hour, min, 0, 0);
				if ( diff > 0)
					calcDate		= calcDate.AddDays(diff);

				return calcDate;
			}
			else
			{
				if (boundaryToCalculate.Equals(TimeBoundaries.Start))
				{
					// SetPrecision runs first so BeginPrecision reflects the item's current cells
					// before it is read.
					item.SetPrecision();

                    int totalTime = item.BeginPrecision;
                    while (!(totalTime < DateUtil.MinutesInaDay))
					{
                        totalTime = totalTime - DateUtil.MinutesInaDay;
						diff++;
					}
					int hour			= totalTime / 60;
					int min 		= totalTime % 60;
					hour %= 24;

					DateTime plannerBegin	= item.PlannerStartTime;
					if(plannerBegin.Date == new DateTime(0))
					{
						plannerBegin = PosToDay(planner, item.Position);
					}
					calcDate				= new DateTime(plannerBegin.Year, plannerBegin.Month, plannerBegin.Day, hour, min, 0, 0);
					if (diff > 0)
						calcDate = calcDate.AddDays(diff);

					// BeginOffset counts cells hidden before the visible start; with TimeUnit 30
					// an offset of 2 moves the start back 60 minutes.
					if (item.BeginOffset > 0)
					{
						totalTime	= item.BeginOffset * display.TimeUnit;
						calcDate 	= calcDate.AddHours(- (totalTime / 60));
						calcDate	= calcDate.AddMinutes(- (totalTime % 60));
					}

					return calcDate;
				}
				else
					throw new NotSupportedException("Time boundary not supported: " + boundaryToCalculate.ToString());
			}
		}

		public override string GetItemEndTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
		{
			string time = DateUtil.GetTimeString(item.EndPrecision, display.HourFormat);
			if(item.TimesAreSet(true))
				time = time + " " + item.EndTime.ToShortDateString();
			return time;
		}

		public override string GetItemStartTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
		{
			string time = DateUtil.GetTimeString(item.BeginPrecision, display.HourFormat);		
			if(item.TimesAreSet(true))
				time = time + " " + item.StartTime.ToShortDateString();
			return time;
		}

		/// <summary>
		/// Row index maps to minutes since midnight: index 3, StartPosition 16, TimeUnit 30 and
		/// Offset 0 give 570 minutes.
		/// </summary>
		public override TimeStrings GetTimeStrings(int index, int position, PlannerMode mode, PlannerDisplay display, PlannerSideBar sideBar)
		{		
			int precision	= (index + display.StartPosition) * display.TimeUnit + display.Offset;
			return DateUtil.GetTimeStrings(precision, display.HourFormat);						
		}

		public override DateTime PlacementBeginPeriod(WebPlanner planner)
		{
			return planner.Mode.CurrentDate;
		}

		/// <summary>
		/// Uses the position one past the last, so the day after the last visible day bounds
		/// placement.
		/// </summary>
		public override DateTime PlacementEndPeriod(WebPlanner planner)
		{
			return PosToDay(planner, planner.Positions.Count);
		}

		public override DateTime RetrievalEndDate(WebPlanner planner)
		{
			return PosToDay(planner, planner.Positions.Count);
		}

		public override DateTime RetrievalStartDate(WebPlanner planner)
		{
			// Midnight of the current date, so retrieval covers that whole first day.
			return new DateTime(planner.Mode.CurrentDate.Year, planner.Mode.CurrentDate.Month, planner.Mode.CurrentDate.Day, 0, 0, 0);
		}

		/// <summary>
		/// Guarantees at least one resource and one position exist before labelling each position
		/// with the date PosToDay gives it.
		/// </summary>
		public override void SetCaptions(WebPlanner planner)
		{
			DateTime d = planner.Mode.CurrentDate;
		
			if (planner.Resources.Count == 0)
			{
				Resource res	= new Resource(0, "Default resource");
				planner.Resources.Add(res);
			}

			if (planner.Positions.Count == 0)
				planner.Positions.SetCount(1);

			for(int i = 0;i < planner.Positions.Count; i++)
			{
				((Position)planner.Positions[i]).Caption = DateUtil.GetShortDateString(PosToDay(planner, i), planner.Mode.DateTimeFormat);
			}
		}

		public override void SetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToSet, DateTime timeValue)
		{
			PlannerDisplay display = planner.Display;

			if (boundaryToSet.Equals(TimeBoundaries.End))
			{
				int dayOffset = 0;

				// A later end date adds whole days of minutes to the end count; spanning more than
				// one day also moves auto-positioned items into the header.
				if (DateTime.Compare(timeValue.Date, item.PlannerStartTime.Date) > 0)
				{
					TimeSpan ts	= timeValue.Date.Subtract(item.PlannerStartTime.Date);

					if (ts.TotalDays > 1)
					{
						dayOffset = (int)ts.TotalDays * DateUtil.MinutesInaDay;
						if (item.AutoHeaderPositioning)
							item.InHeader	 = true;
					}
					else
						if (ts.TotalDays == 1 && (timeValue.Date.Hour != 0 || timeValue.Date.Minute != 0 || timeValue.Date.Second != 0))
					{
						dayOffset = (int)ts.TotalDays * DateUtil.MinutesInaDay;
						if (item.AutoHeaderPositioning)
							item.InHeader = true;
					}
					else
						dayOffset = DateUtil.MinutesInaDay;
				}

				if (DateTime.Compare(timeValue.Date, item.PlannerStartTime.Date) < 0)
				{
					TimeSpan ts	= timeValue.Date.Subtract(item.PlannerStartTime.Date);
					dayOffset = - ((int)ts.TotalDays * DateUtil.MinutesInaDay);
					if (item.AutoHeaderPositioning)
						item.InHeader = true;
				}

				// timeCalc is the end time of day in minutes plus the day offset, and it is long
				// so the cell arithmetic below uses long division.
				long timeCalc  = timeValue.Minute + timeValue.Hour * 60;
				timeCalc = timeCalc + dayOffset;
				item.EndPrecision = (int)timeCalc;

				// An end earlier than the begin wraps past midnight: begin 1320 (22:00) with end
				// 60 (01:00) becomes 1500.
				if (item.EndPrecision < item.BeginPrecision)
				{
					item.EndPrecision = item.EndPrecision + DateUtil.MinutesInaDay;
					timeCalc = timeCalc + DateUtil.MinutesInaDay;
				}

				// Past the visible end the item is clipped to the last cell, with EndOffset
				// counting the hidden cells rounded to nearest: 60 extra minutes at TimeUnit 30
				// give (2 + 0.5) truncated to 2.
				if(timeCalc > display.EndPrecision)
				{
					item.EndOffset 	= (int)((timeCalc - (double)display.EndPrecision) / display.TimeUnit + 0.5);
					item.EndCell	= display.EndPosition - display.StartPosition;
					if (item.BeginPrecision > display.EndPrecision || item.EndPrecision < display.StartPrecision || timeCalc > DateUtil.MinutesInaDay)
						item.InHeader = true;
				}
				else
				{
					if (item.BeginPrecision < display.StartPrecision)
					{
						// An item that both starts and ends before the visible start goes to the
						// header with a negative EndCell measuring how far before the start it
						// ends.
						if (timeCalc < display.StartPrecision)
						{
							item.InHeader	= true;
							int offSett		= (display.StartPrecision - item.EndPrecision) / display.TimeUnit;
							item.EndCell 	= -offSett;													
						}
						else
						{
							item.BeginCell		= 0;
							item.BeginOffset	= (int)System.Math.Round((display.StartPrecision - (double)item.BeginPrecision) / display.TimeUnit);
							// EndCell is the cell containing the last minute before timeCalc: 600
							// minutes at TimeUnit 30 gives (599 / 30) + 1 = 20, minus
							// StartPosition 16 gives 4.
							item.EndCell 		= (int)( ( (timeCalc - 1) / display.TimeUnit) + 1) - display.StartPosition;
						}
					}
					else
					{
						item.EndCell 	= (int)( ( (timeCalc - 1) / display.TimeUnit) + 1) - display.StartPosition;
					}
				}
				// Stored again from timeCalc so the end keeps any day added for the midnight wrap
				// above.
				item.EndPrecision		= (int)timeCalc;
				item.PlannerEndTime		= timeValue;
			}
			else
			{
				if (boundaryToSet.Equals(TimeBoundaries.Start))
				{
					PlannerMode mode = planner.Mode;
					DateTime periodStart = mode.PeriodStartDate;
					DateTime periodEnd = mode.PeriodEndDate;

					item.BeginOffset = 0;
					// The begin cell is the slot holding the time of day; a slot before the
					// visible start is clipped to 0, e.g. 07:00 is 420 minutes, 420 / 30 = 14,
					// minus 16 gives -2, so BeginOffset 2 and BeginCell 0.
					long timeCalc = timeValue.Minute + timeValue.Hour * 60;
					item.BeginCell = (int)(timeCalc / display.TimeUnit ) - display.StartPosition;
					if (item.BeginCell < 0)
					{
						item.BeginOffset = -item.BeginCell;
						item.BeginCell = 0;
					}
					item.BeginPrecision		= (int)timeCalc;
					item.PlannerStartTime	= timeValue;
				}
				else
					throw new NotSupportedException("Time boundary not supported: " + boundaryToSet.ToString());
			}
		}

		/// <summary>
		/// Position comes from matching StartTime's date against each position's day; no match
		/// leaves -1.
		/// </summary>
		public override void SetPosition(WebPlanner planner, PlannerEvent item)
		{
			item.Position	= DayToPos(planner, item.StartTime);
		}

		public override void UpdateDisplayBoundaries(WebPlanner planner)
		{
		}

		public override int UpdateItemEndOffset(WebPlanner planner, PlannerEvent item, int itemEnd, int itemPos)
		{
			PlannerDisplay display	= planner.Display;
			PlannerMode mode		= planner.Mode;
            // An end past the last visible cell is clipped there with the excess kept in
            // EndOffset, and it goes to the header when it reaches midnight or later.
            if (itemEnd > (display.EndPosition - display.StartPosition))
			{
				if( !(((itemEnd + display.StartPosition) * display.TimeUnit) < DateUtil.MinutesInaDay)) item.InHeader = true;
				item.EndOffset 	= itemEnd - (display.EndPosition - display.StartPosition);
				itemEnd 		= display.EndPosition - display.StartPosition;
			}
			else
                item.EndOffset = 0;

            // Moves StartTime onto the day of the position it now sits in, keeping hour and minute
            // and dropping seconds.
            DateTime newStartTime = item.StartTime;
            DateTime positionDay = PosToDay(planner, itemPos);
            newStartTime = new DateTime(positionDay.Year,
                positionDay.Month, positionDay.Day,
                newStartTime.Hour, newStartTime.Minute, 0);
			item.StartTime = newStartTime;
			return itemEnd;
		}

		/// <summary>
		/// Rebuilds PlannerStartTime and PlannerEndTime from the item's cells after a move or
		/// resize, folding minute counts over a day into added days.
		/// </summary>
		public override void UpdateItemTimes(PlannerMode mode, PlannerDisplay display, PlannerEvent item)
		{
			item.SetPrecision();

            int dayOffset = 0;
            int precision = item.BeginPrecision;
            while (!(precision < DateUtil.MinutesInaDay))
			{
				precision = precision - DateUtil.MinutesInaDay;
				dayOffset++;
			}
			int min;
			int hour				= precision / 60;
			min 					= precision % 60;
			hour %= 24;

			DateTime Start			= item.StartTime;
			// An unset StartTime defaults to the current date and is written back to the item.
			if(Start.Date == new DateTime(0))
			{
				Start	= mode.CurrentDate;
				item.StartTime = Start;
			}
			item.PlannerStartTime	= new DateTime(Start.Year, Start.Month, Start.Day, hour, min, 0, 0);
			if( dayOffset > 0)
				item.PlannerStartTime = item.PlannerStartTime.AddDays(dayOffset);
			if (item.BeginOffset > 0)
			{
				precision				= item.BeginOffset * display.TimeUnit;
				item.PlannerStartTime 	= item.PlannerStartTime.AddHours(- (precision / 60));
				item.PlannerStartTime	= item.PlannerStartTime.AddMinutes(-(precision % 60));
			}


            // End minutes count from midnight through the visible start plus EndCell and EndOffset
            // cells, so hidden trailing cells extend the end time.
            int PrecisionE = (display.StartPosition * display.TimeUnit + 
                (item.EndCell + item.EndOffset) * display.TimeUnit);
			dayOffset = 0;
            while (!(PrecisionE < DateUtil.MinutesInaDay))
			{
				dayOffset++;
				PrecisionE = PrecisionE - DateUtil.MinutesInaDay;
			}
			int hourEnd = PrecisionE / 60;
			int minEnd  = PrecisionE % 60;
			hourEnd %= 24;
			// The end shares the start's calendar date before day folding, not PlannerStartTime's
			// date after BeginOffset.
			item.PlannerEndTime		= new DateTime(Start.Year, Start.Month, Start.Day, hourEnd, minEnd, 0, 0);
			if( dayOffset > 0)
			{
				item.PlannerEndTime	= item.PlannerEndTime.AddDays(dayOffset);
			}
		}
	}
}
