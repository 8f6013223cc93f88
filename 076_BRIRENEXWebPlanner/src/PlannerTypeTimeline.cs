using System;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Shows resources as rows against a time-of-day line. Each cell spans display.TimeUnit
	/// minutes, starting at CurrentDate, and display.Offset shifts the labels.
	/// </summary>
	[Serializable]
	public class PlannerTypeTimeline : PlannerType
	{

		#region Definitions

		/// <summary>
		/// Get Name property.
		/// </summary>
		public override string Name
		{
			get {return Timeline;}
		}

		/// <summary>
		/// Get TimeOfDayDisplayed property.
		/// </summary>
		public override bool TimeOfDayDisplayed
		{
			get{return true;}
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
			PlannerDisplay display = planner.Display;
			PlannerMode mode = planner.Mode;
			string startTime = String.Empty;
			string endTime = String.Empty;

			//	Calculate position cell time -- w/offset
			plannerEvent.BeginPrecision = (plannerEvent.BeginCell + display.StartPosition) * display.TimeUnit + display.Offset;
			// Precision values are in minutes from the start of CurrentDate's day. Cells are
			// counted from StartPosition, and each covers TimeUnit minutes. EndPrecision already
			// counts the EndOffset cells past the row.
			plannerEvent.EndPrecision = (plannerEvent.EndCell + plannerEvent.EndOffset + display.StartPosition) * display.TimeUnit + display.Offset;

			// A full day is added before the start offset is subtracted, so the modulo loops below
			// usually begin from a non-negative value. For example, BeginPrecision 30, BeginOffset
			// 2 and TimeUnit 30 give 30 - 60 + 1440 = 1410, which is 23:30.
			int timeCStart = plannerEvent.BeginPrecision - plannerEvent.BeginOffset * display.TimeUnit + 24 * 60;
			int timeCEnd = plannerEvent.EndPrecision;

			//	Normalize positive offsets
			while (timeCStart >= 24*60)	timeCStart -= 24*60;
			//	Normalize negative offsets
			while (timeCStart < 0)		timeCStart += 24*60;

			//	Normalize positive offsets
			while (timeCEnd >= 24*60)	timeCEnd -= 24*60;
			//	Normalize negative offsets
			while (timeCEnd < 0)		timeCEnd += 24*60;

			startTime = DateUtil.GetTimeString(timeCStart, display.HourFormat);
			endTime = DateUtil.GetTimeString(timeCEnd, display.HourFormat);


			string retVal;
			
			// A real start date that is not flagged InHeader is formatted from the Planner times.
			// Events that overflow the row use day counts derived from the cells instead.
			if ( plannerEvent.PlannerStartTime.Date != new DateTime(0) && plannerEvent.InHeader == false )
			{
				if ( plannerEvent.PlannerStartTime.Date.CompareTo(plannerEvent.PlannerEndTime.Date) != 0 )
				{
					retVal = plannerEvent.PlannerStartTime.ToString(mode.DateTimeFormat) + " - " + plannerEvent.PlannerEndTime.ToString(mode.DateTimeFormat);
				}
				else
				{
					if ( mode.DateTimeFormat == "" )
					{
						retVal = plannerEvent.PlannerStartTime.ToShortTimeString() + " - " + plannerEvent.PlannerEndTime.ToShortTimeString() + " " + plannerEvent.PlannerEndTime.ToShortDateString();
					}
					else
					{
						retVal = plannerEvent.PlannerStartTime.ToShortTimeString() + " - " + plannerEvent.PlannerEndTime.ToString(mode.DateTimeFormat);
					}
				}
			}
			else
			{
				// Cell indices are converted to whole days after CurrentDate. With TimeUnit 30,
				// cell 50 is 1500 minutes, which is day 1.
				int daysStart = plannerEvent.BeginCell * display.TimeUnit / (24 * 60);
				int daysEnd = (plannerEvent.EndCell + plannerEvent.EndOffset) * display.TimeUnit / (24 * 60);

				// A start before the first cell steps back one day, plus one more for each full
				// day of BeginOffset.
				if ( plannerEvent.BeginOffset > 0 )
					daysStart = daysStart - 1 - plannerEvent.BeginOffset * display.TimeUnit / (24 * 60);

				DateTime beginDate = mode.CurrentDate.AddDays(daysStart);
				DateTime endDate = mode.CurrentDate.AddDays(daysEnd);
				DateTime startDateTime = new DateTime(beginDate.Year,beginDate.Month,beginDate.Day,timeCStart/60,timeCStart%60,0,0);
				DateTime endDateTime = new DateTime(endDate.Year,endDate.Month,endDate.Day,timeCEnd/60,timeCEnd%60,0,0);

				if ( daysStart != daysEnd )
				{
					retVal = startDateTime.ToString(mode.DateTimeFormat) + " - " + endDateTime.ToString(mode.DateTimeFormat);
				}
				else
				{
					if ( mode.DateTimeFormat == "" )
					{
						retVal = startDateTime.ToShortTimeString() + " - " + endDateTime.ToShortTimeString() + " " + endDateTime.ToShortDateString();
					}
					else
					{
						retVal = startDateTime.ToShortTimeString() + " - " + endDateTime.ToString(mode.DateTimeFormat);
					}
				}
			}

			return retVal;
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
			PlannerMode mode = planner.Mode;
			PlannerDisplay display = planner.Display;
			DateTime retVal = new DateTime(0);

			//	Calculate time in minutes and repair for negative days.
			int timeCStart;
			int timeCEnd;
			int daysCStart = 0;

			//	End Time
			if (boundaryToCalculate.Equals(TimeBoundaries.End))
			{
				timeCEnd = item.EndPrecision;
				int tmpTime = timeCEnd;
				// The end time of day is reduced modulo a day, and each whole day removed moves
				// the end date one day past CurrentDate.
				while (timeCEnd >= 24*60)	{timeCEnd -= 24*60;}
				DateTime endDate = mode.CurrentDate.Date;

				//	When calculating for ending time, if it crosses a day boundary then assume it to be the next day from the starting date.
				while (tmpTime >= 24*60)	{daysCStart ++; tmpTime -= 24*60;}
				endDate = endDate.AddDays(daysCStart);
				retVal = new DateTime(endDate.Year, endDate.Month, endDate.Day, timeCEnd/60, timeCEnd%60, 0, 0);

				return retVal;
			}
				
			//	Start Time
			else if (boundaryToCalculate.Equals(TimeBoundaries.Start))
			{
				// This refreshes BeginPrecision before it is read. The End branch reads
				// EndPrecision without refreshing it.
				item.SetPrecision();

				timeCStart = item.BeginPrecision - item.BeginOffset * display.TimeUnit + 24 * 60;
				int tmpTime = item.BeginPrecision;
				while (tmpTime >= 24*60)	{tmpTime -= 24*60; daysCStart ++;}

				//	Normalize positive offsets
				while (timeCStart >= 24*60) 	timeCStart -= 24*60;
				//	Normalize negative offsets
				while (timeCStart < 0)			timeCStart += 24*60;

				DateTime startDate = mode.CurrentDate.Date;
				int startDays = daysCStart;
				if (item.BeginOffset > 0)
					startDays = startDays - 1 - item.BeginOffset / (24 * 60 / display.TimeUnit);
				startDate = startDate.AddDays(startDays);

				retVal = new DateTime(startDate.Year, startDate.Month, startDate.Day, timeCStart/60, timeCStart%60, 0, 0);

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

			if (date.Date == new DateTime(0))
			{
				if (mode.DateTimeFormat.Length == 0)
					return item.EndTime.ToString();
				else
					return item.EndTime.ToString(mode.DateTimeFormat);
			}
			else
			{
				if (mode.DateTimeFormat.Length == 0)
					return date.ToString();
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
					return item.StartTime.ToString();
				else
					return item.StartTime.ToString(mode.DateTimeFormat);
			}
			else
			{
				if (mode.DateTimeFormat.Length == 0)
					return date.ToString();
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
			// The label time includes display.Offset, but the midnight test below uses the
			// unshifted cellTime.
			int time = (index + display.StartPosition) * display.TimeUnit + display.Offset;

			TimeStrings retVal = DateUtil.GetTimeStrings(time, display.HourFormat);

			int cellTime = (display.StartPosition + index) * display.TimeUnit;

			//	Number midnight
			if (((cellTime >= 24 * 60) && (cellTime % (24 * 60) <= display.TimeUnit)) || (index == 0))
			{
				int days = cellTime / (24 * 60);
				DateTime now = mode.CurrentDate.AddDays(days);

				if (sideBar.DateTimeFormat.Length == 0)
				{
					if (!sideBar.ShowYear)
					{
						// This cuts the short date at the second '/' found from index 3 to drop
						// the year. It depends on a short date pattern with '/' separators.
						int index2 = now.ToShortDateString().IndexOf('/', 3);
						retVal.Line3 += " " + now.ToShortDateString().Substring(0, index2);
					}
					else
					{
						retVal.Line3 += " " + now.ToShortDateString();
					}
				}
				else
				{
					retVal.Line3 += " " + now.ToString(sideBar.DateTimeFormat);
				}
			}

			return retVal;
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
		/// Sets the captions of each position.
		/// </summary>
		/// <param name="planner">The WebPlanner object.</param>
		public override void SetCaptions(WebPlanner planner)
		{
			Position position;

			for (int i = 0; i < planner.Positions.Count; i ++)
			{
				position = (Position) planner.Positions[i];

				// Positions beyond the number of resources get empty captions, so rows and
				// resources line up by index.
				if (i < planner.Resources.Count)
					position.Caption = ((Resource) planner.Resources[i]).Name;
				else
					position.Caption = string.Empty;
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
			long hour = timeValue.Hour;
			long minute = timeValue.Minute;
			long second = timeValue.Second;
			long ms = timeValue.Millisecond;

			// Minutes since midnight. Seconds and milliseconds are read but never used.
			minute += hour * 60;

			PlannerDisplay display = planner.Display;
			PlannerMode mode = planner.Mode;


			//	End time
			if (boundaryToSet.Equals(TimeBoundaries.End))
			{
				item.EndPrecision = (int)minute;

				TimeSpan diff = timeValue.Date.Subtract(planner.Mode.PeriodStartDate.Date);
				// Each whole day after PeriodStartDate adds 1440 / TimeUnit cells, so with
				// TimeUnit 30 day 2 starts at cell 96. This branch measures from PeriodStartDate,
				// while the Start branch measures from CurrentDate. UpdateDisplayBoundaries makes
				// the two equal.
				int days = (int)(diff.Days * (DateUtil.MinutesInaDay / (double)display.TimeUnit));

				minute = minute / display.TimeUnit - display.StartPosition;

				// An end past the last cell is clamped to the last cell, and the overflow is kept
				// in EndOffset.
				if (minute + days > display.EndPosition)
				{
					item.EndOffset = (int)minute + days - display.EndPosition + display.StartPosition + 1;	// 1 should not be needed, but created planner used an offset of 0 when ending at top which caused an endPosition index of display.EndPosition - display.StartPosition, so the extra 1 is added on here to be safe.
					item.EndCell = display.EndPosition - display.StartPosition - 0;
				}
				else
				{
					item.EndCell = (int)(minute + days);
				}

				item.PlannerEndTime = timeValue;
			}

			//	Start Time
			else if (boundaryToSet.Equals(TimeBoundaries.Start))
			{
				item.BeginPrecision = (int)minute;

				TimeSpan diff = timeValue.Date.Subtract(mode.CurrentDate.Date);
				// This uses integer division, unlike the End branch, so the result matches only
				// when TimeUnit divides 1440.
				int days = diff.Days * (DateUtil.MinutesInaDay / display.TimeUnit);

				minute = minute / display.TimeUnit - display.StartPosition;

				// A start before the first cell is pinned to cell 0, and the number of cells it
				// reaches back is stored in BeginOffset.
				if (minute + days < 0)
				{
					item.BeginCell = 0;
					item.BeginOffset = -(int)(minute + days);
				}
				else
					item.BeginCell = (int)(minute + days);

				item.PlannerStartTime = timeValue;
			}

			//	Default Case
			else
			{
				throw new NotSupportedException(string.Format("Time boundary not supported: {0}",boundaryToSet.ToString()));
			}
		}


		/// <summary>
		/// Sets the display boundaries for the PlannerType that are only updated by the PlannerType itself.
		/// </summary>
		/// <param name="planner">The DisplayMode to act upon.</param>
		public override void UpdateDisplayBoundaries(WebPlanner planner)
		{
			// Timeline always starts at the period start, which keeps CurrentDate-based and
			// PeriodStartDate-based calculations in step.
			planner.Mode.CurrentDate = planner.Mode.PeriodStartDate;

			TimeSpan span = planner.Mode.PeriodEndDate - planner.Mode.PeriodStartDate;

			planner.Display.StartPosition = 0;
			
			if (planner.Display.TimeUnit > 0)
				planner.Display.EndPosition = (span.Days + 1) * DateUtil.MinutesInaDay / planner.Display.TimeUnit;
			else
				throw new System.InvalidOperationException("PlannerDisplay.TimeUnit must be greater than zero.");

		}


		/// <summary>
		/// Calculate the item EndOffset and assign the item's resource from its position.
		/// </summary>
		/// <param name="planner">Reference to parent WebPlanner class.</param>
		/// <param name="item">The item to check.</param>
		/// <param name="itemEnd">The item End.</param>
		/// <param name="itemPos">The item Position.</param>
		/// <returns>The item End.</returns>
		public override int UpdateItemEndOffset(WebPlanner planner, PlannerEvent item, int itemEnd, int itemPos)
		{
			PlannerDisplay display = planner.Display;
			if (itemEnd > display.EndPosition - display.StartPosition)
			{
				item.EndOffset = itemEnd - (display.EndPosition - display.StartPosition);
				itemEnd = display.EndPosition - display.StartPosition;
			}
			else
			{
				item.EndOffset = 0;
			}

			// The row index doubles as the resource index, so itemPos must be less than
			// Resources.Count or the cast throws.
			Resource res = (Resource)planner.Resources[itemPos];
			item.ResourceID = res.ResourceID;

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
			item.SetPrecision();

			//	Calculate time in minutes and repair for negative days.
			int timeCStart = item.BeginPrecision - item.BeginOffset * display.TimeUnit + 24 * 60;
			//	Normalize positive offsets
			while (timeCStart >= 24*60) 	timeCStart -= 24*60;
			//	Normalize negative offsets
			while (timeCStart < 0)			timeCStart += 24*60;

			DateTime startDate = mode.CurrentDate.Date;
			int tmpTime = item.BeginPrecision;
			int startDays = 0;
			while (tmpTime >= 24 * 60)	{tmpTime -= 24 * 60; startDays ++;}
			if (item.BeginOffset > 0)
				startDays = startDays - 1 - (int)(item.BeginOffset / ( (double) 24 * 60 / display.TimeUnit));
			startDate = startDate.AddDays(startDays);
			item.PlannerStartTime = new DateTime(startDate.Year, startDate.Month, startDate.Day, timeCStart/60, timeCStart%60, 0, 0);


			//	End time
			int timeCEnd = item.EndPrecision;

			//	Each full day of minutes moves the ending time to a following day.
			int endDays = 0;
			tmpTime = timeCEnd;
			// Each whole day of EndPrecision moves the end date one day past CurrentDate, and the
			// remainder becomes the time of day.
			while (tmpTime >= 24 * 60)	{tmpTime -= 24 * 60; endDays ++;}
			//	Normalize positive offsets
			while (timeCEnd >= 24*60)	timeCEnd -= 24*60;
			//	Normalize negative offsets
			while (timeCEnd < 0)		timeCEnd += 24*60;

			DateTime endDate = mode.CurrentDate.Date;
			endDate = endDate.AddDays(endDays);
			item.PlannerEndTime = new DateTime(endDate.Year, endDate.Month, endDate.Day, timeCEnd/60, timeCEnd%60, 0, 0);

			return;
		}


		#endregion
	}
}
