using System;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Lays out consecutive months as rows, one Position per month starting at Mode.CurrentDate's
	/// month, with one cell per day of the month.
	/// </summary>
	[Serializable]
	public class PlannerTypeMultiMonth : PlannerType
	{


		#region Definitions

		/// <summary>
		/// Get Name property.
		/// </summary>
		public override string Name
		{
			get {return MultiMonth;}
		}

		/// <summary>
		/// Get TimeOfDayDisplayed property.
		/// </summary>
		public override bool TimeOfDayDisplayed
		{
			get{return false;}
		}


		#endregion


		#region Public Methods

		/// <summary>
		/// Get the formatted time string for the Item Captions.
		/// </summary>
		/// <param name="planner">Planner object for WebDiary.</param>
		/// <param name="plannerEvent">The PlannerEvent object for the time string to be based upon.</param>
		/// <returns></returns>
		public override string GetCaptionTimeString(WebPlanner planner, PlannerEvent plannerEvent)
		{
			string caption = string.Empty;

			string end = string.Empty;
			string timeString = string.Empty;

			DateTime dt;

			PlannerDisplay display = planner.Display;
			PlannerMode mode = planner.Mode;

			//	If we have a real time set, display the time, else display in date format
			if (plannerEvent.PlannerStartTime.Date != new DateTime(0))
			{
				caption = this.GetItemStartTimeString(plannerEvent, mode, display) + " - " + this.GetItemEndTimeString(plannerEvent, mode, display);
			}
			else
			{
				// With no precise start time set, the dates are rebuilt from cells. StartOfMonth
				// plus BeginCell gives the day, and BeginOffset moves it back into earlier days
				// that fall before the row.
				dt = mode.StartOfMonth().AddDays(plannerEvent.BeginCell);
				dt = dt.AddDays(-plannerEvent.BeginOffset);

				if (mode.DateTimeFormat.Length == 0)
				{
					timeString = dt.ToString();
					if (!planner.SideBar.ShowYear)
					{
						// Cutting five characters before the first space drops a trailing "/yyyy"
						// from a culture-default date string, e.g. "3/14/2024 10:00" becomes
						// "3/14".
						timeString = timeString.Substring(0, timeString.IndexOf(' ') - 5);
					}
					else
					{
						timeString = timeString.Substring(0, timeString.IndexOf(' '));
					}
				}
				else
				{
					timeString = dt.ToString(mode.DateTimeFormat);
				}

				caption = timeString;
				
				// EndCell is one-based while BeginCell is zero-based, hence the minus one. EndCell
				// 14 ends on the 14th of the month.
				dt = mode.StartOfMonth().AddDays(plannerEvent.EndCell - 1);
				if (plannerEvent.EndOffset > 0)
				{
					dt = dt.AddDays(plannerEvent.EndOffset);
				}

				if (mode.DateTimeFormat.Length == 0)
				{
					timeString = dt.ToString();
					if (!planner.SideBar.ShowYear)
					{
						timeString = timeString.Substring(0, timeString.IndexOf(' ') - 5);
					}
					else
					{
						timeString = timeString.Substring(0, timeString.IndexOf(' '));
					}
				}
				else
				{
					timeString = dt.ToString(mode.DateTimeFormat);
				}
				
				// A single-cell event shows only its start date. The end date is appended only
				// when the event spans more than one cell.
				if (plannerEvent.EndCell > plannerEvent.BeginCell)
				{
					end = timeString;
				}

				if (end.Length > 0)
				{
					caption += " - " + end;
				}
			}

			return caption;
		}


		/// <summary>
		/// Get the calculated DateTime object for the item time.
		/// <para/>
		/// This method should be called overridden by each different PlannerType specialized to it's specific requirements.
		/// </summary>
		/// <param name="planner">The WebPlanner object.</param>
		/// <param name="item">The PlannerEvent item to calculate the time object for.</param>
		/// <param name="boundaryToCalculate"><see cref="TimeBoundaries"/> enum specifying which end of the Item to calculate.</param>
		/// <returns>A DateTime object for the Item time.</returns>
		public override DateTime GetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToCalculate)
		{
			DateTime retVal = new DateTime(0);
			PlannerMode mode = planner.Mode;

			int year = mode.CurrentDate.Year;
			// Position counts months from CurrentDate's month, so the month number can exceed 12
			// and rolls into following years. For example, month 11 with Position 3 gives month 2
			// of the next year.
			int month = mode.CurrentDate.Month + item.Position;
			while (month > 12)
			{
				month -= 12;
				year ++;
			}

			//	End Time
			if (boundaryToCalculate.Equals(TimeBoundaries.End))
			{
				//	Do not override time if we already have a precise time set.
				if (item.PlannerEndTime.Date == new DateTime(0))
				{
					retVal = new DateTime(year, month, 1);
					// EndOffset carries the end past the last day of the row into the next month.
					// On a 31-day row, EndCell 31 with EndOffset 2 lands on the 2nd of the next
					// month.
					retVal = retVal.AddDays(item.EndCell - 1 + item.EndOffset);
					retVal = new DateTime(retVal.Year, retVal.Month, retVal.Day, item.PlannerEndTime.Hour, item.PlannerEndTime.Minute, 0, 0);
				}
				else
				{
					retVal = item.PlannerEndTime;
				}

				return retVal;
			}

			//	Start Time
			else if (boundaryToCalculate.Equals(TimeBoundaries.Start))
			{
				//	Do not override time if we already have a precise time set.
				if (item.PlannerStartTime.Date == new DateTime(0))
				{
					retVal = new DateTime(year, month, 1);
					retVal = retVal.AddDays(item.BeginCell - item.BeginOffset);
					retVal = new DateTime(retVal.Year, retVal.Month, retVal.Day, item.PlannerStartTime.Hour, item.PlannerStartTime.Minute, 0, 0);
				}
				else
				{
					retVal = item.PlannerStartTime;
				}

				return retVal;
			}

			//	Default Case
			else
			{
				throw new NotSupportedException(string.Format("Time boundary not supported: {0}",boundaryToCalculate.ToString()));
			}
		}


		/// <summary>
		/// Gets the formatted ending time string for an Item constrained by mode and display context.
		/// </summary>
		/// <param name="item">The Item to get the time string for.</param>
		/// <param name="mode">The WebPlanner Mode class.</param>
		/// <param name="display">The WebPlanner Display class.</param>
		/// <returns>A string representing the formatted ending time.</returns>
		public override string GetItemEndTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
		{
			DateTime date;
			if (item.PlannerEndTime != new DateTime(0))
				date = item.PlannerEndTime;
			else
				date = item.EndTime;

			// A zero date falls back to EndTime in either case. The two branches differ only in
			// which value is formatted.
			if (date.Date == new DateTime(0))
			{
				if (mode.DateTimeFormat.Length == 0)
					return item.EndTime.ToShortDateString();
				else
					return item.EndTime.ToString(mode.DateTimeFormat);
			}
			else
			{
				if (mode.DateTimeFormat.Length == 0)
					return date.ToShortDateString();
				else
					return date.ToString(mode.DateTimeFormat);
			}
		}


		/// <summary>
		/// Gets the formatted starting time string for an Item constrained by mode and display context.
		/// </summary>
		/// <param name="item">The Item to get the time string for.</param>
		/// <param name="mode">The WebPlanner Mode class.</param>
		/// <param name="display">The WebPlanner Display class.</param>
		/// <returns>A string representing the formatted starting time.</returns>
		public override string GetItemStartTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
		{
			DateTime date;
			if (item.PlannerStartTime != new DateTime(0))
				date = item.PlannerStartTime;
			else
				date = item.StartTime;
			
			if (date.Date == new DateTime(0))
			{
				if (mode.DateTimeFormat.Length == 0)
					return item.StartTime.ToShortDateString();
				else
					return item.StartTime.ToString(mode.DateTimeFormat);
			}
			else
			{
				if (mode.DateTimeFormat.Length == 0)
					return date.ToShortDateString();
				else
					return date.ToString(mode.DateTimeFormat);
			}
		}


		/// <summary>
		/// Gets the time strings to be used in the Header.
		/// </summary>
		/// <param name="index">The index of the cell.</param>
		/// <param name="position">The positon of the cell.</param>
		/// <param name="mode">The WebPlanner Mode class.</param>
		/// <param name="display">The WebPlanner Display class.</param>
		/// <param name="sideBar">The WebPlanner Sidebar class.</param>
		/// <returns>A TimeStrings object.</returns>
		public override TimeStrings GetTimeStrings(int index, int position, PlannerMode mode, PlannerDisplay display, PlannerSideBar sideBar)
		{
			string calendarDay = string.Empty;

			//	Number day of month
			if (index < 31)
			{
				calendarDay = (index + 1).ToString();
			}

			return new TimeStrings(string.Empty, calendarDay, string.Empty);
		}


		/// <summary>
		/// Gets the start date of the planner.
		/// </summary>
		/// <param name="planner">The WebPlanner object.</param>
		/// <returns></returns>
		public override DateTime PlacementBeginPeriod(WebPlanner planner)
		{
			return planner.Mode.PeriodStartDate;
		}


		/// <summary>
		/// Gets the end date of the planner.
		/// </summary>
		/// <param name="planner">The WebPlanner object.</param>
		/// <returns></returns>
		public override DateTime PlacementEndPeriod(WebPlanner planner)
		{
			return planner.Mode.PeriodEndDate;
		}


		/// <summary>
		/// Sets the caption of each position.  Since we are only available to have one row, we can ignore setting the TimeCaption properties.
		/// </summary>
		/// <param name="planner">The PlannerMode to act upon.</param>
		public override void SetCaptions(WebPlanner planner)
		{
			// This uses an invariant-culture DateTimeFormatInfo, so month captions are in English
			// whatever the current culture is.
			System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo();
			
			int month = planner.Mode.CurrentDate.Month;

			for (int i = 0; i < planner.Positions.Count; i ++)
			{
				((Position)planner.Positions[i]).Caption = dtfi.MonthNames[month - 1];
				month ++;
				
				// The month wraps from 12 back to 1. The year is not needed here because captions
				// show the month name only.
				if (month > 12)
				{
					month = 1;
				}
			}
		}

		
		/// <summary>
		/// Sets the event time to the specified time constrained by planner mode and display.
		/// </summary>
		/// <param name="planner">The planner object.</param>
		/// <param name="item">The PlannerEvent object to set.</param>
		/// <param name="boundaryToSet">The <see cref="TimeBoundaries"/> boundary to set.</param>
		/// <param name="timeValue">The <see cref="DateTime"/> time to set.</param>
		public override void SetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToSet, DateTime timeValue)
		{
			PlannerMode mode = planner.Mode;

			// Despite their names, these locals hold year, month and day. The loop below folds
			// extra years into the month count, so a December date seen from a January CurrentDate
			// of the previous year becomes month 24.
			long hour = timeValue.Year;
			long minute = timeValue.Month;
			long second = timeValue.Day;

			//	Normalize for negative period
			while (mode.CurrentDate.Year < hour)
			{
				minute += 12;
				hour --;
			}


			//	End time
			if (boundaryToSet.Equals(TimeBoundaries.End))
			{
				DateTime start = item.StartTime;
				TimeSpan diff = timeValue.Date.Subtract(new DateTime(start.Year, start.Month, 1));
				
				// An end date past the start month's last day is clamped to that month's last
				// cell, and the overflow days go into EndOffset. For example, a start on 1 Jan and
				// an end on 3 Feb gives diff 33, EndCell 31 and EndOffset 3. InHeader marks such
				// events.
				if (start.Date != new DateTime(0) && diff.Days >= DateTime.DaysInMonth(start.Year,start.Month))
				{
					item.EndOffset = diff.Days - DateTime.DaysInMonth(start.Year,start.Month) + 1;
					item.EndCell = DateTime.DaysInMonth(start.Year,start.Month);
					item.InHeader = true;
				}
				else
				{
					// Position is clamped to the displayed month rows, so dates before or after
					// the range fall on the first or last row.
					item.Position = Limit((int)minute - mode.CurrentDate.Month, 0, planner.Positions.Count - 1);
					item.EndCell = (int)second;
				}

				item.PlannerEndTime = timeValue;
			}

			//	Start Time
			else if (boundaryToSet.Equals(TimeBoundaries.Start))
			{
				item.Position = Limit((int)(minute - mode.CurrentDate.Month), 0, planner.Positions.Count - 1);
				// BeginCell is the zero-based day index, so the 1st maps to cell 0.
				item.BeginCell = (int)second - 1;
				item.PlannerStartTime = timeValue;
			}

			//	Default Case
			else
			{
				throw new NotSupportedException(string.Format("Time boundary not supported: {0}",boundaryToSet.ToString()));
			}
		}
		

		/// <summary>
		/// Sets the Position to display the specified item.
		/// </summary>
		/// <param name="planner">The WebPlanner object.</param>
		/// <param name="item">The PlannerEvent item to set position for.</param>
		public override void SetPosition(WebPlanner planner, PlannerEvent item)
		{
			DateTime [] dates = this.CalcMultiMonthRange(planner);
			DateTime start = item.StartTime;
			int pos = -1;

			for (int i = 0; i < dates.Length; i ++)
			{
				if (dates[i].Year == start.Year && dates[i].Month == start.Month)
				{
					pos = i;
					break;
				}
			}

			// When the start month is not shown, an event that begins before the first shown month
			// and still runs into it goes on row 0. Otherwise Position stays -1.
			if (pos == -1)
			{
				DateTime compare = new DateTime(dates[0].Year, dates[0].Month, 1);
				if (DateTime.Compare(start, compare) <= 0 && DateTime.Compare(item.EndTime, compare) >= 0)
					pos = 0;
			}

			item.Position = pos;
		}


		/// <summary>
		/// Sets the display boundaries for the PlannerType that are only updated by the PlannerType itself.
		/// </summary>
		/// <param name="planner">The DisplayMode to act upon.</param>
		public override void UpdateDisplayBoundaries(WebPlanner planner)
		{
			int max = 0;
			int month, year;

			month = planner.Mode.CurrentDate.Month - 1;
			year = planner.Mode.CurrentDate.Year;

			// The month starts one before CurrentDate's month (0 for January, never used) and is
			// advanced before the check, so this takes the longest of the displayed months,
			// CurrentDate's month included. EndPosition is set to that number of day cells.
			for (int i = 0; i < planner.Positions.Count; i ++)
			{
				month ++;
				if (month > 12)
				{
					year ++;
					month = 1;
				}

				if (DateTime.DaysInMonth(year, month) > max)
				{
					max = DateTime.DaysInMonth(year, month);
				}
			}

			planner.Display.StartPosition = 0;
			planner.Display.EndPosition = max;

			planner.Mode.PeriodStartDate = new DateTime(planner.Mode.CurrentDate.Year, planner.Mode.CurrentDate.Month, 1);
			// The period runs from the 1st of CurrentDate's month to the day before the month
			// after the last row. With 3 rows from March, that is 1 Mar to 31 May.
			planner.Mode.PeriodEndDate = planner.Mode.PeriodStartDate.AddMonths(planner.Positions.Count).AddDays(-1);
		}


		/// <summary>
		/// Calculate the item EndOffset (minor visual defect in MultiMonth mode).
		/// </summary>
		/// <param name="planner">Reference to parent WebPlanner class.</param>
		/// <param name="item">The item to check.</param>
		/// <param name="itemEnd">The item End.</param>
		/// <param name="itemPos">The item Position.</param>
		/// <returns>The item End.</returns>
		public override int UpdateItemEndOffset(WebPlanner planner, PlannerEvent item, int itemEnd, int itemPos)
		{
			int year = planner.Mode.CurrentDate.Year;
			int month = planner.Mode.CurrentDate.Month + itemPos;
			while (month > 12)
			{
				month -= 12;
				year ++;
			}

			// An itemEnd beyond the row month's length is clamped to its last day, and the
			// remainder is moved into EndOffset. For example, February in a non-leap year with
			// itemEnd 30 gives EndOffset 2 and a returned value of 28.
			if ((itemEnd) > DateTime.DaysInMonth(year,month))
			{
				item.EndOffset = itemEnd - DateTime.DaysInMonth(year,month);
				itemEnd = DateTime.DaysInMonth(year,month);
				item.InHeader = true;
			}
			else
			{
				item.EndOffset = 0;
			}
				
			return itemEnd;
		}


		/// <summary>
		/// Updates the DateTime properties of the PlannerEvent class.
		/// </summary>
		/// <param name="mode">The WebPlanner Mode class.</param>
		/// <param name="display">The WebPlanner Display class.</param>
		/// <param name="item">The Item to update times for.</param>
		public override void UpdateItemTimes(PlannerMode mode, PlannerDisplay display, PlannerEvent item)
		{
			// This runs before the time parts are read back, so the precision fields are current
			// when the times are rebuilt.
			item.SetPrecision();

			int year = mode.CurrentDate.Year;
			int month = mode.CurrentDate.Month + item.Position;
			while (month > 12)
			{
				month -= 12;
				year ++;
			}

			//	Make start-time and account for included minutes and hours.
			DateTime start = new DateTime(year, month, 1);
			start = start.AddDays(-(item.BeginOffset) + item.BeginCell);
			
			//	Make end-time and account for included minutes and hours.
			DateTime end = new DateTime(year, month, 1);
			end = end.AddDays(item.EndCell - 1 + item.EndOffset);
			
			//	Set the Time portions - does not affect the Sql time.
			DateTime tmpStart = item.PlannerStartTime;
			DateTime tmpEnd = item.PlannerEndTime;
			// The dates come from the cells, while hour and minute are kept from the existing
			// Planner times. Seconds and milliseconds are zeroed.
			item.PlannerStartTime = new DateTime(start.Year, start.Month, start.Day, tmpStart.Hour, tmpStart.Minute, 0, 0);
			item.PlannerEndTime = new DateTime(end.Year, end.Month, end.Day, tmpEnd.Hour, tmpEnd.Minute, 0, 0);
		}


		#endregion


		#region Private Methods

		/// <summary>
		/// Calculates the range of dates to be displayed in the WebPlanner.
		/// </summary>
		/// <param name="planner">The WebPlanner object.</param>
		/// <returns>An array of datetimes representing the firstof each month in the planner.</returns>
		private DateTime [] CalcMultiMonthRange(WebPlanner planner)
		{
			DateTime [] retVal = new DateTime[planner.Positions.Count];

			int month = planner.Mode.CurrentDate.Month;
			int year = planner.Mode.CurrentDate.Year;

			// This assumes at least one Position. With none, the array is empty and this
			// assignment throws.
			retVal[0] = new DateTime(year, month, 1);

			for (int i = 1; i < planner.Positions.Count; i ++)
			{
				month ++;

				if (month > 12)
				{
					year ++;
					month = 1;
				}

				retVal[i] = new DateTime(year, month, 1);
			}

			return retVal;
		}
		

		#endregion
	}
}
