namespace BRIRENEX.WebPlanner
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Web.UI.WebControls;

	/// <summary>
	///		Abstract class for all planner (emulation) types.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.Category("Appearance")]
    [System.ComponentModel.Description("The type of planner to emulate (e.g., Day, Week, Month).")]
    public abstract class PlannerType
	{ 
		/// <summary>
		///		Constant string equal to "Day".
		/// </summary>
		public const string Day = "Day";
		/// <summary>
		///		Constant string equal to "Day period".
		/// </summary>
		public const string DayPeriod = "Day period";
		/// <summary>
		///		Constant string equal to "Half day period".
		/// </summary>
		public const string HalfDayPeriod = "Half day period";
		/// <summary>
		///		Constant string equal to "Month".
		/// </summary>
		public const string Month = "Month";
		/// <summary>
		///		Constant string equal to "Multi month".
		/// </summary>
		public const string MultiMonth = "Multi month";
		/// <summary>
		///		Constant string equal to "Timeline".
		/// </summary>
		public const string Timeline = "Timeline";
		/// <summary>
		///		Constant string equal to "Week".
		/// </summary>
		public const string Week = "Week";
		/// <summary>
		///		Constant string equal to "Active Day".
		/// </summary>
		public const string ActiveDay = "Active Day";
		/// <summary>
		///		Constant string equal to "Disjunct Day".
		/// </summary>
		public const string DisjunctDay = "Disjunct Day";

		/// <summary>
		///		Abstract read-only <see cref="string"/> property returning the name of the
		///		type of planner emulated. This property must point to the mode in the const strings.
		/// </summary>
		public abstract string Name
		{
			get;
		}

        /// <summary>
        ///		Abstract read-only <see cref="bool"/> property returning whether the time of the day is
        ///		displayed or not.
        /// </summary>
        [Browsable(false)]
        public abstract bool TimeOfDayDisplayed 
		{ 
			get; 
		}

		/// <summary>
		///		Abstract method which returns the time caption for a <see cref="PlannerEvent"/> as to be displayed
		///		in the <see cref="PlannerEvent" />.
		/// </summary>
		/// <param name="planner">Planner object.</param>
		/// <param name="plannerEvent">The planner event object.</param>
		/// <returns>The time caption for a planner event.</returns>
		public abstract string GetCaptionTimeString(WebPlanner planner, PlannerEvent plannerEvent);
		/// <summary>
		///		Abstract method returning the start of end time of the passed <see cref="Event" />
		///		based on the display and mode variable values.
		/// </summary>
		/// <param name="planner">Current <see cref="WebPlanner" /> object.</param>
		/// <param name="item">Current <see cref="Event" />.</param>
		/// <param name="boundaryToCalculate">
		///		Boundary the time needs to be retrieved from. Choose from <see cref="TimeBoundaries.Start" />
		///		or <see cref="TimeBoundaries.End" />.
		///	</param>
		/// <returns>Calculated <see cref="DateTime" /> value.</returns>
		public abstract DateTime GetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToCalculate);
		/// <summary>
		///		Abstract method which returns a string of hours and minutes of the end of the passed
		///		<see cref="Event" /> as to be displayed on the event within a <see cref="MultiDayPlanner" />.
		/// </summary>
		/// <param name="item">The current <see cref="Event" />.</param>
		/// <param name="mode">The current <see cref="PlannerMode" />.</param>
		/// <param name="display">The current <see cref="PlannerDisplay" />.</param>
		public abstract string GetItemEndTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display);
		/// <summary>
		///		Abstract method which returns a string of hours and minutes of the start of the passed
		///		<see cref="Event" /> as to be displayed on the event within a <see cref="MultiDayPlanner" />.
		/// </summary>
		/// <param name="item">The current <see cref="Event" />.</param>
		/// <param name="mode">The current <see cref="PlannerMode" />.</param>
		/// <param name="display">The current <see cref="PlannerDisplay" />.</param>
		public abstract string GetItemStartTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display);
		/// <summary>
		///		Abstract method returning time string as to be displayed in the
		///		DayPlanner.
		/// </summary>
		/// <param name="index">Cell index (position within the planner) of which the time has to be retrieved.</param>
		/// <param name="position">Position of which the time has to be retrieved.</param>
		/// <param name="mode">Current <see cref="PlannerMode" /> object.</param>
		/// <param name="display">Current <see cref="PlannerDisplay" /> object.</param>
		/// <param name="sideBar">
		///		<see cref="PlannerSideBar" /> containing the number of rows to be displayed in one cell.
		/// </param>
		public abstract TimeStrings GetTimeStrings(int index, int position, PlannerMode mode, PlannerDisplay display, PlannerSideBar sideBar);
		/// <summary>
		///		Abstract method returning the <see cref="DateTime" /> value of which
		///		events have to be included for retrieval.<br />
		///		Keep in mind that events are checked to be included in a <see cref="WebPlanner" />
		///		display between <see cref="PlannerMode.PeriodStartDate" /> and <see cref="PlannerMode.PeriodEndDate" />.
		///		However, events overlapping these dates, will be excluded.
		/// </summary>
		/// <param name="planner">Current <see cref="WebPlanner" /> object.</param>
		public abstract DateTime PlacementBeginPeriod(WebPlanner planner);
		/// <summary>
		///		Abstract method returning the <see cref="DateTime" /> value of which
		///		events have to be included for retrieval.<br />
		///		Keep in mind that events are checked to be included in a <see cref="WebPlanner" />
		///		display between <see cref="PlannerMode.PeriodStartDate" /> and <see cref="PlannerMode.PeriodEndDate" />.
		///		However, events overlapping these dates, will be excluded.
		/// </summary>
		/// <param name="planner">Current <see cref="WebPlanner" /> object.</param>
		public abstract DateTime PlacementEndPeriod(WebPlanner planner);
		/// <summary>
		///		Abstract method setting the captions of the <see cref="WebPlanner" />.
		/// </summary>
		/// <param name="planner">Current <see cref="WebPlanner" /> object.</param>
		public abstract void SetCaptions(WebPlanner planner);
		/// <summary>
		///		Abstract method setting the start or end time of the passed <see cref="PlannerEvent" />.
		/// </summary>
		/// <param name="planner">Current <see cref="WebPlanner" /> object.</param>
		/// <param name="item">Current <see cref="PlannerEvent" />.</param>
		/// <param name="boundaryToSet">Boundary to set: start or end of the <see cref="PlannerEvent" />.</param>
		/// <param name="timeValue">Time value as to be set for the boundary.</param>
		public abstract void SetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToSet, DateTime timeValue);
		/// <summary>
		///		Abstract method updating the display boundaries of the <see cref="WebPlanner" />.
		/// </summary>
		/// <param name="planner">Current <see cref="WebPlanner" /> object.</param>
		public abstract void UpdateDisplayBoundaries(WebPlanner planner);
		/// <summary>
		///		Abstract method updating the end offset of the passed <see cref="PlannerEvent" />.
		/// </summary>
		/// <param name="planner">Current <see cref="WebPlanner" /> object.</param>
		/// <param name="item">Current <see cref="PlannerEvent" />.</param>
		/// <param name="itemEnd">Calculated end cell of the event.</param>
		/// <param name="itemPos">Position of the event.</param>
		/// <returns>The constrained end cell.</returns>
		public abstract int UpdateItemEndOffset(WebPlanner planner, PlannerEvent item, int itemEnd, int itemPos);
		/// <summary>
		///		Abstract method updating the planner times of the passed <see cref="PlannerEvent" />.
		/// </summary>
		/// <param name="mode">Current <see cref="PlannerMode" />.</param>
		/// <param name="display">Current <see cref="PlannerDisplay" />.</param>
		/// <param name="item">Current <see cref="PlannerEvent" />.</param>
		public abstract void UpdateItemTimes(PlannerMode mode, PlannerDisplay display, PlannerEvent item);
		/// <summary>
		///		Virtual method returning the end date of the current period
		///		based on the date the planner is showing minus one day.
		/// </summary>
		/// <param name="mode">Current <see cref="PlannerMode"/> object.</param>
		/// <param name="value">
		///		<see cref="DateTime" /> value from which is needs to be calculated.
		/// </param>
		/// <returns>
		///		The calculated end date of the start of the current selection minus 1 day
		///		(for planner mapping).
		///	</returns>
		public virtual DateTime PeriodEndDate(PlannerMode mode, DateTime value)
        {
		    return value;
		}
		/// <summary>
		///		Virtual method returning the start date of the current period
		///		based on if the <see cref="UseDisplayDates" /> is set to true.
		///		When it is set to true, the first date of the current period is returned;
		///		otherwise the current date.
		/// </summary>
		/// <param name="mode">Current <see cref="PlannerMode"/> object.</param>
		/// <param name="value">
		///		<see cref="DateTime" /> value from which is needs to be calculated.
		/// </param>
		/// <returns>The calculated start date of the date selection start.</returns>
		public virtual DateTime PeriodStartDate(PlannerMode mode,DateTime value)
        {
		    return value;
		}
        /// <summary>
        ///		Virtual method returning the last date in the current calendar view. This is not always the same
        ///		as <see cref="PlannerTypeDay.PlacementEndPeriod"/>.
        /// </summary>
        /// <param name="planner">
        ///		Current <see cref="WebPlanner"/> object.
        ///	</param>
        public virtual DateTime RetrievalEndDate(WebPlanner planner)
        {
            // One day is added so that the retrieval range includes all of the period's last date.
            return planner.Mode.PeriodEndDate.AddDays(1);
        }
        /// <summary>
        ///		Virtual method returning the first date in the current calendar view. This is not always the same
        ///		as <see cref="PlannerTypeDay.PlacementBeginPeriod"/>.
        /// </summary>
        /// <param name="planner">
        ///		Current <see cref="WebPlanner"/> object.
        ///	</param>
        public virtual DateTime RetrievalStartDate(WebPlanner planner)
        {
            return planner.Mode.PeriodStartDate;
        }
		/// <summary>
		///		Virtual method returning the periodical position an event should have to fit in the emulation
		///		based on the resource ID. This value can be three times the amount of Resources available
		///		in the planner, two times and once. The first one means that one resource contains 3 events
		///		for one day(<see cref="Resource"/>,<see cref="Day" /> and
		///		<see cref="DayTimeStamp" /> durations). The second means one Resource contains 2 Events for one day.
		///		If there are three resources there would be 6 positions (2 times the amount of Resources).
		///		The latter means that there are as many positions as Resources available.
		///		You have to override the method in combination with the override of the
		///		<see cref="WebPlanner.Resources" /> to be able to alter the positions.
		/// </summary>
		/// <param name="planner">
		///		Current <see cref="WebPlanner"/>.
		///	</param>
		/// <param name="item">
		///		Current <see cref="PlannerEvent"/>.
		///	</param>
		public virtual void SetPosition(WebPlanner planner, PlannerEvent item)
		{
            item.Position = this.ResourceToPosition(planner, item.ResourceID);
		}
        /// <summary>
        ///		Virtual method returning the <see cref="DateTime" /> value of the start of the
        ///		month based on the DayMapping (mode) setting, the mode argument and the current <see cref="Display" />
        ///		column count.
        /// </summary>
        /// <param name="mode">Current <see cref="PlannerMode"/> object.</param>
        public virtual DateTime StartOfMonth(PlannerMode mode) 
        {
            return new DateTime(mode.CurrentDate.Year,mode.CurrentDate.Month,1);
        }
        /// <summary>
        ///		Internally used method to constrain a value between two boundaries.
        /// </summary>
        /// <param name="value">Integer value of which the boundaries apply.</param>
        /// <param name="minimumValue">Minimum allowed value.</param>
        /// <param name="maximumValue">Maximum allowed value.</param>
        /// <returns>
        ///		The value constrained between <paramref name="minimumValue" /> and
        ///		<paramref name="maximumValue" />.
        ///	</returns>
        internal int Limit(int value, int minimumValue, int maximumValue)
        {
            int toReturn = value;
            // If the minimum is greater than the maximum, the maximum wins.
            if(value < minimumValue) toReturn = minimumValue;
            if(value > maximumValue) toReturn = maximumValue;

            return toReturn;
        }
        /// <summary>
        ///		Method returning the display cell index based on the passed
        ///		Resource ID.
        /// </summary>
        /// <param name="planner">Current <see cref="WebPlanner" />object.</param>
        /// <param name="resourceID">The Resource ID to match to a Position index.</param>
        /// <returns>Display cell index.</returns>
        protected int ResourceToPosition(WebPlanner planner, int resourceID)
        {
            Resource res = null;

            for(int i=0;i<planner.Resources.Count;i++)
            {
                res = (Resource)planner.Resources[i];
                if(res.ResourceID == resourceID) return i;
            }

            // An unknown resource ID maps to position 0 rather than -1, so the "> -1" checks in
            // SetPosition always pass for it.
            return 0;									
        }
    }

    /// <summary>
    ///		Helper class for <see cref="PlannerType" />.
    /// </summary>
    [Serializable()]
    public class PlannerTypeDay : PlannerType
    {
        /// <summary>
        ///		Read-only <see cref="string"/> property returning the name of the
        ///		type of planner emulated.
        /// </summary>
        public override string Name 
        { 
            get
            { 
                return PlannerType.Day;
            } 
        }
        /// <summary>
        ///		Read-only <see cref="bool"/> property returning whether the time of the day is
        ///		displayed or not.
        /// </summary>
        public override bool TimeOfDayDisplayed 
        { 
            get
            { 
                return true;
            } 
        }
        /// <summary>
        ///		<see cref="DayPlanner"/> specific method as is displayed in <see cref="PlannerEvent"/>.
        /// </summary>
        /// <param name="planner">Current <see cref="WebPlanner" />object.</param>
        /// <param name="plannerEvent">Current <see cref="Event" />.</param>
        public override string GetCaptionTimeString(WebPlanner planner, PlannerEvent plannerEvent)
        {
            PlannerDisplay display = planner.Display;
            PlannerMode mode = planner.Mode;
            // The base value walks back BeginOffset time units from BeginPrecision and adds 1440.
            // The 1440 presumably keeps the minute count from going negative when the offset
            // reaches past midnight. This value is used only if PlannerStartTime is unset; the
            // branch below replaces it otherwise.
            string strStartTime = DateUtil.GetTimeString(plannerEvent.BeginPrecision - plannerEvent.BeginOffset*display.TimeUnit+DateUtil.MinutesInaDay,display.HourFormat);
            string strEndTime = DateUtil.GetTimeString(plannerEvent.EndPrecision,display.HourFormat);				
            int totalMinutes;
            int hours;
            int minutes;
            int seconds;
            int milliSeconds;
            // When the planner times have been set, they take precedence over the precision-based
            // strings. Seconds and milliseconds are read but do not affect the caption.
            if(plannerEvent.PlannerStartTime != new DateTime(0))
            {
                DateTime startTimePlanner = plannerEvent.PlannerStartTime;
                DateTime endTimePlanner = plannerEvent.PlannerEndTime;
                hours = startTimePlanner.Hour;
                minutes = startTimePlanner.Minute;
                seconds = startTimePlanner.Second;
                milliSeconds = startTimePlanner.Millisecond;
                totalMinutes = minutes + hours*60;
                strStartTime = DateUtil.GetTimeString(totalMinutes,display.HourFormat);
                hours = endTimePlanner.Hour;
                minutes = endTimePlanner.Minute;
                seconds = endTimePlanner.Second;
                milliSeconds = endTimePlanner.Millisecond;
                totalMinutes = minutes + hours*60;
                strEndTime = DateUtil.GetTimeString(totalMinutes,display.HourFormat);
                // Both dates are appended only when the event crosses midnight, so a same-day
                // event shows just "start - end".
                if(startTimePlanner.Date != new DateTime(0) && startTimePlanner.Date.CompareTo(endTimePlanner.Date) != 0)
                {
                    // An empty DateTimeFormat falls back to the culture's short date. Otherwise
                    // the custom format is used for both dates.
                    if(mode.DateTimeFormat == "")
                        strStartTime = String.Concat(strStartTime,
                            " ",startTimePlanner.ToShortDateString(),
                            " - ",strEndTime,
                            " ",endTimePlanner.ToShortDateString());
                    else
                        strStartTime = String.Concat(strStartTime,
                            " ",startTimePlanner.ToString(mode.DateTimeFormat),
                            " - ",strEndTime,
                            " ",endTimePlanner.ToString(mode.DateTimeFormat));
                }
                else
                    strStartTime = strStartTime + " - " + strEndTime;
            }
            else
            {
                DateTime startTime = plannerEvent.StartTime;
                DateTime endTime = plannerEvent.EndTime;
                // Dates are appended only when both StartTime and EndTime are set and fall on
                // different days.
                if(startTime.Date.CompareTo(endTime.Date) != 0 && startTime.Date != new DateTime(0) &&
                    endTime.Date != new DateTime(0))
                {
                    if(mode.DateTimeFormat == "")
                        strStartTime = String.Concat(strStartTime,
                            " ",startTime.ToShortDateString(),
                            " - ",strEndTime,
                            " ",endTime.ToShortDateString());
                    else
                        strStartTime = String.Concat(strStartTime,
                            " ",startTime.ToString(mode.DateTimeFormat),
                            " - ",strEndTime,
                            " ",endTime.ToString(mode.DateTimeFormat));
                }
                else
                    strStartTime = strStartTime + " - " + strEndTime;
            }
            return strStartTime;
        }
        // <summary>
        // Abstract method returning the start of end time of the passed <see cref="Event" />
        //	based on the <see cref="Display" /> and <see cref="Mode" /> variable values.
        // </summary>
        /// <param name="planner">Current <see cref="WebPlanner" /> planner argument.</param>
        /// <param name="item">Current <see cref="Event" /> argument.</param>
        /// <param name="boundaryToCalculate">
        ///		<see cref="TimeBoundaries" /> value which indicates if the start or end time is needed from the
        ///		Event.
        ///	</param>
        public override DateTime GetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToCalculate) 
        {
            DateTime dtTime = new DateTime(0);
            PlannerMode mode = planner.Mode;
            PlannerDisplay display = planner.Display;
            int totalDays = 0;
            if(boundaryToCalculate.Equals(TimeBoundaries.End))
            {
                int precission;
                int hours;
                int minutes;
                precission = item.EndPrecision;
                // EndPrecision is in minutes from the start of the day and may pass 1440 when the
                // event runs into later days. Whole days are peeled off here and added back after
                // the date is built. For example, 1530 gives 1 day plus 90 minutes, which is 01:30
                // on the next day.
                while(precission >= DateUtil.MinutesInaDay) { precission-=DateUtil.MinutesInaDay; totalDays++; }
                hours = precission/60;
                minutes = precission%60;
                hours%=24;
                DateTime date = item.PlannerStartTime;
                // The mapped date is used only when PlannerStartTime has never been set, i.e. its
                // date part is the default DateTime. In that case the column position supplies the
                // day.
                if(date.Date == new DateTime(0)) 
                {
                    switch(mode.DayMapping)
                    {
                        case DayMapType.MultiResource: 
                            date = mode.CurrentDate;
                            break;
                        case DayMapType.MultiDay: 
                            date = mode.CurrentDate.AddDays(item.Position);
                            break;
                        case DayMapType.MultiDayResource:
                            // Integer division picks the day group. With 3 resources per day,
                            // positions 0-2 are day 0 and positions 3-5 are day 1. A
                            // PositionsPerGroup of 0 throws DivideByZeroException.
                            date = mode.CurrentDate.AddDays(item.Position/planner.PositionsPerGroup);									
                            break;
                        case DayMapType.MultiResourceDay: 
                            int groupCaptionCount = planner.PositionsPerGroup;
                            int day;
                            if(item.Position >= groupCaptionCount)
                            {
                                int result=item.Position;
                                while(groupCaptionCount > 0 && result >= groupCaptionCount) {result-=groupCaptionCount;}
                                // Any position past the first group is reduced by repeated
                                // subtraction, i.e. Position % PositionsPerGroup. With
                                // PositionsPerGroup 3, position 7 gives day 1. If
                                // PositionsPerGroup is 0 or less, the position itself is
                                // used as the day.
                                day = result;
                            }
                            else
                            {
                                day = item.Position;
                            }									
                            date = mode.CurrentDate.AddDays(day);
                            break;
                    }
                }
                // Seconds and milliseconds are always zero, so the planner works at minute
                // resolution.
                dtTime = new DateTime(date.Year,date.Month, date.Day,hours,minutes,0,0);
                if(totalDays > 0) dtTime = dtTime.AddDays(totalDays);
                return dtTime;
            }
            if(boundaryToCalculate.Equals(TimeBoundaries.Start))
            {
                // The precisions are refreshed from the event before BeginPrecision is read, so
                // the start is never built from stale minute values.
                item.SetPrecision();
                int precission;
                int hours;
                int minutes;
                precission = item.BeginPrecision;
                while(precission >= DateUtil.MinutesInaDay) { precission-=DateUtil.MinutesInaDay; totalDays++; };									
                hours = precission/60;
                minutes = precission%60;
                hours%=24;
                DateTime date = item.PlannerStartTime;
                if(date.Date == new DateTime(0)) 
                {
                    switch(mode.DayMapping) 
                    {
                        case DayMapType.MultiResource: 
                            date = mode.CurrentDate;
                            break;
                        case DayMapType.MultiDay: 
                            date = mode.CurrentDate.AddDays(item.Position);
                            break;
                        case DayMapType.MultiDayResource:
                            date = mode.CurrentDate.AddDays(item.Position/planner.PositionsPerGroup);
                            break;
                        case DayMapType.MultiResourceDay:
                            int groupCaptionCount = planner.PositionsPerGroup;
                            int day;
                            if(item.Position >= groupCaptionCount)
                            {										
                                int result=item.Position;
                                // The same remainder as in the End branch: position 7 with 3
                                // positions per group maps to day 1. A PositionsPerGroup of 0
                                // leaves the position itself as the day.
                                while(groupCaptionCount > 0 && result >= groupCaptionCount) {result-=groupCaptionCount;}									
                                day = result;
                            }
                            else
                            {											
                                day = item.Position;
                            }									
                            date = mode.CurrentDate.AddDays(day);
                            break;
                    }
                }
                dtTime = new DateTime(date.Year,date.Month, date.Day,hours,minutes,0,0);
                if(totalDays > 0) dtTime = dtTime.AddDays(totalDays);									
                // BeginOffset counts how many time units the event starts above the first visible
                // row. Going back that many minutes restores the real start. For example, an
                // offset of 2 with a TimeUnit of 30 subtracts 1 hour.
                if(item.BeginOffset > 0)
                {
                    precission = item.BeginOffset * display.TimeUnit;
                    dtTime = dtTime.AddHours(-(precission/60));
                    dtTime = dtTime.AddMinutes(-(precission%60));
                }
                return dtTime;
            }
            // This is reached only for a boundary that is neither Start nor End, because both of
            // those branches return.
            throw new NotSupportedException("Time boundary not supported: " + boundaryToCalculate.ToString());
        }
        // <summary>
        // Abstract method which returns a string of hours and minutes of the end of the passed
        //	<see cref="Event" /> as to be displayed on the event within a <see cref="DayPlanner" />.
        // </summary>
        /// <param name="item">Current <see cref="Event" />.</param>
        /// <param name="mode">Current <see cref="PlannerMode" />.</param>
        /// <param name="display">Current <see cref="PlannerDisplay" />.</param>
        public override string GetItemEndTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display) 
        {
            string toReturn = DateUtil.GetTimeString(item.EndPrecision,display.HourFormat);
            if(item.TimesAreSet(true)) toReturn = toReturn + " " + item.EndTime.ToShortDateString();
            return toReturn;
        }
        // <summary>
        // Abstract method which returns a string of hours and minutes of the start of the passed
        //	<see cref="Event" /> as to be displayed on the event within a <see cref="DayPlanner" />.
        // </summary>
        /// <param name="item">Current <see cref="Event" />.</param>
        /// <param name="mode">Current <see cref="PlannerMode" />.</param>
        /// <param name="display">Current <see cref="PlannerDisplay" />.</param>
        public override string GetItemStartTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display) 
        {
            string toReturn = DateUtil.GetTimeString(item.BeginPrecision,display.HourFormat);
            if(item.TimesAreSet(true)) toReturn = toReturn + " " + item.StartTime.ToShortDateString();
            return toReturn;
        }
        /// <summary>
        ///		<see cref="DayPlanner"/> specific method returning time string as to be displayed in the
        ///		DayPlanner.
        /// </summary>
        /// <param name="index">Cell index (position within the planner) of which the
        ///		time has to be retrieved.
        ///	</param>
        /// <param name="position">Position of which the time has to be retrieved.</param>
        /// <param name="mode">Current <see cref="PlannerMode" /> object.</param>
        /// <param name="display">Current <see cref="PlannerDisplay" /> object.</param>
        /// <param name="sideBar">
        ///		<see cref="PlannerSideBar" /> containing the number of rows to be displayed in one cell.
        ///	</param>
        public override TimeStrings GetTimeStrings(int index, int position, PlannerMode mode, PlannerDisplay display, PlannerSideBar sideBar) 
        {
            // The minutes from midnight for a row are the row index, shifted by the first visible
            // row, times the TimeUnit, plus Offset. For example, index 2, StartPosition 16,
            // TimeUnit 30 and Offset 0 give 540, which is 09:00.
            int minutes = (index + display.StartPosition) * display.TimeUnit + display.Offset;
            return DateUtil.GetTimeStrings(minutes, display.HourFormat);
        }
        /// <summary>
        ///		Returns the <see cref="DateTime" /> value of which
        ///		events have to be included for retrieval.<br />
        ///		Keep in mind that events are checked to be included in a <see cref="WebPlanner" />
        ///		display between <see cref="PlannerMode.PeriodStartDate" /> and <see cref="PlannerMode.PeriodEndDate" />.
        ///		However, events overlapping these dates, will be excluded.
        /// </summary>
        /// <param name="planner">Current <see cref="WebPlanner" /> object.</param>
        public override DateTime PlacementBeginPeriod(WebPlanner planner)
        {
            return planner.Mode.CurrentDate;
        }

        /// <summary>
        ///		Returns the <see cref="DateTime" /> value of which
        ///		events have to be included for retrieval.<br />
        ///		Keep in mind that events are checked to be included in a <see cref="WebPlanner" />
        ///		display between <see cref="PlannerMode.PeriodStartDate" /> and <see cref="PlannerMode.PeriodEndDate" />.
        ///		However, events overlapping these dates, will be excluded.
        /// </summary>
        /// <param name="planner">Current <see cref="WebPlanner" /> object.</param>
        public override DateTime PlacementEndPeriod(WebPlanner planner)
        {
            DateTime dt = planner.Mode.CurrentDate;
            switch(planner.Mode.DayMapping)
            {
                case DayMapType.MultiResource:
                    return dt.AddDays(1);
                case DayMapType.MultiDay:
                    return dt.AddDays(planner.Positions.Count);
                case DayMapType.MultiDayResource:
                    // A PositionsPerGroup of 0 would divide by zero, so every position is then
                    // treated as its own day.
                    if(planner.PositionsPerGroup == 0) return dt.AddDays(planner.Positions.Count);
                    // The division is done in floating point so that a partial group still moves
                    // the end forward by a fraction of a day. For example, 7 positions with 3 per
                    // group gives about 2.33 days.
                    return dt.AddDays(planner.Positions.Count/((double)planner.PositionsPerGroup));
                default:
                    // In MultiResourceDay, PositionsPerGroup holds the number of days per
                    // resource, so that is the span.
                    return dt.AddDays(planner.PositionsPerGroup);
            }
        }
        /// <summary>
        ///		Virtual method returning the last date in the current calendar view. This is not always the same
        ///		as <see cref="PlacementEndPeriod"/>.
        /// </summary>
        /// <param name="planner">
        ///		Current <see cref="WebPlanner"/> object.
        ///	</param>
        public override DateTime RetrievalEndDate(WebPlanner planner)
        {
            PlannerMode mode = planner.Mode;
            DateTime dt = mode.CurrentDate;
            switch(mode.DayMapping)
            {
                case DayMapType.MultiResource:
                    return dt.AddDays(1);
                case DayMapType.MultiDay:
                    return dt.AddDays(planner.Positions.Count);
                case DayMapType.MultiDayResource:
                    // With no group size, retrieval falls back to a single day. This differs from
                    // PlacementEndPeriod, which uses the position count.
                    if(planner.PositionsPerGroup == 0) return dt.AddDays(1);
                    return dt.AddDays((double)planner.Positions.Count/planner.PositionsPerGroup);
                case DayMapType.MultiResourceDay:
                    return dt.AddDays(planner.PositionsPerGroup);
                default:
                    return dt.AddDays(1);
            }
        }
        /// <summary>
        ///		Virtual method returning the first date in the current calendar view. This is not always the same
        ///		as <see cref="PlacementBeginPeriod"/>.
        /// </summary>
        /// <param name="planner">
        ///		Current <see cref="WebPlanner"/> object.
        ///	</param>
        public override DateTime RetrievalStartDate(WebPlanner planner)
        {
            // The time of day is cut off, so retrieval starts at midnight of the current date.
            return new DateTime(planner.Mode.CurrentDate.Year,planner.Mode.CurrentDate.Month,
                planner.Mode.CurrentDate.Day,0,0,0);
        }
        /// <summary>
        ///		<see cref="DayPlanner" /> specific method.<br />
        ///		Set the captions of the <see cref="WebPlanner" />; based on the <see cref="PlannerMode.CurrentDate" />,
        ///		<see cref="Display" /> column count and <see cref="PlannerMode.DayMapping" /> mode.<br />
        ///		Should be overriden when default action should be overruled.
        /// </summary>
        /// <param name="planner">Current <see cref="WebPlanner" /> planner object.</param>
        public override void SetCaptions(WebPlanner planner) 
        {
            DateTime dt = planner.Mode.CurrentDate;
            if(planner.Resources.Count == 0)
            {
                // Add a empty default resource to be able to 
                // add pictures next to the Resource names.
                Resource defaultRes = new Resource(0,"Default resource");
                planner.Resources.Add(defaultRes);
            }
            // At least one position is guaranteed so that the mappings below always have a column
            // to caption.
            if(planner.Positions.Count == 0) planner.Positions.SetCount(1);

            Position position;
            int groupcount;
            int resourcecount;
            int i,j,index;
            switch(planner.Mode.DayMapping) 
            {					
                case DayMapType.MultiDay:					
                    for(i = 0; i < planner.Positions.Count; i++) 
                    {
                        ((Position)planner.Positions[i]).Caption = DateUtil.GetShortDateString(dt,planner.Mode.DateTimeFormat);
                        dt = dt.AddDays(1);
                    }
                    break;
                case DayMapType.MultiDayResource:					
                    dt = planner.Mode.CurrentDate;
                    resourcecount = planner.Resources.Count;
                    // In MultiDayResource, each day group holds one position per resource.
                    // PositionsPerGroup is set here, and GetEventTime, SetPosition and
                    // UpdateItemEndOffset rely on it.
                    planner.PositionsPerGroup = resourcecount;
                    if(planner.PositionsPerGroup > 0)
                        groupcount = planner.Positions.Count / planner.PositionsPerGroup;
                    else groupcount = 0;
                    for(i = 0; i < groupcount; i++) 
                    {							
                        if(i < planner.GroupCaptions.Count)
                            planner.GroupCaptions[i].Text = DateUtil.GetShortDateString(dt,planner.Mode.DateTimeFormat);
                        else
                            planner.GroupCaptions.Add(DateUtil.GetShortDateString(dt,planner.Mode.DateTimeFormat));
                        dt = dt.AddDays(1);
                        for(j = 0; j < resourcecount; j++) 
                        {
                            //current position index
                            index = j + i * resourcecount;
                            Resource r;
                            r = (Resource)planner.Resources[j];
                            if(index < planner.Positions.Count)
                                position = (Position)planner.Positions[index];
                            else 
                            {
                                position = new Position();
                                planner.Positions.Add(position);
                            }
                            position.Caption = (r != null ? r.Name : string.Empty);
                        }
                    }
                    break;
                case DayMapType.MultiResourceDay:
                    int emptyPlaceCount = planner.Positions.Count;
                    resourcecount = planner.Resources.Count;
                    // The resource count is at least 1 here because of the default resource added
                    // above, so this division is never by zero. Trailing positions that do not
                    // fill a whole resource group are dropped from the count.
                    groupcount = planner.Positions.Count / resourcecount;
                    // In this mapping a group is one resource, and PositionsPerGroup counts the
                    // days shown for each resource.
                    planner.PositionsPerGroup = groupcount;
                    for(i = 0; i < resourcecount; i++) 
                    {							
                        for(j = 0; j < groupcount; j++) 
                        {
                            // The positions are laid out resource-major: resource i, day j maps to
                            // j + i * groupcount.
                            index = j + i * groupcount;
                            dt = planner.Mode.CurrentDate.AddDays(j);
                            if(index < planner.Positions.Count)
                                position = (Position)planner.Positions[index];
                            else 
                            {
                                position = new Position();
                                planner.Positions.Add(position);
                            }
                            position.Caption = DateUtil.GetShortDateString(dt,planner.Mode.DateTimeFormat);
                        }
                        Resource r = (Resource)planner.Resources[i];
                        string str = (r != null ? r.Name : string.Empty);
                        if(i < planner.GroupCaptions.Count)
                            planner.GroupCaptions[i].Text = str;
                        else planner.GroupCaptions.Add(str);
                    }							
                    break;
                case DayMapType.MultiResource:				
                    for(i = 0; i < planner.Positions.Count; i++) 
                    {
                        // Positions beyond the number of resources keep their existing captions.
                        if(i < planner.Resources.Count) 
                        {
                            Resource r = (Resource)planner.Resources[i];
                            ((Position)planner.Positions[i]).Caption = (r != null ? r.Name : string.Empty);
                        }
                    }
                    break;
            }
        }
        /// <summary>
        ///		<see cref="DayPlanner" /> specific method.<br />
        ///		Method for setting appointment time in the <see cref="Display" />.<br />
        ///		Based on the calculated or altered selection of time in the form.
        /// </summary>
        /// <param name="planner">Current <see cref="WebPlanner" /> planner object.</param>
        /// <param name="item">Current <see cref="Event" />.</param>
        /// <param name="boundaryToSet">
        ///		Boundary to set: start or end of the <see cref="PlannerEvent" />.
        ///	</param>
        /// <param name="timeValue">
        ///		Time value as to be set for one of the boundaries (end/start).
        ///	</param>
        public override void SetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToSet, System.DateTime timeValue) 
        {
            PlannerDisplay display = planner.Display;
            int minutes = 0;
            System.TimeSpan ts;
            long value;
            int cell;
            if (boundaryToSet.Equals(TimeBoundaries.End))
            {
                minutes = 0;												
                // The date difference between the new end and the planner start becomes whole days
                // of minutes, so the end precision can run past 1440.
                if(DateTime.Compare(timeValue.Date,item.PlannerStartTime.Date) > 0)
                {
                    ts = timeValue.Date.Subtract(item.PlannerStartTime.Date);
                    if(ts.TotalDays > 1) 
                    {
                        minutes = ((int)ts.TotalDays)*DateUtil.MinutesInaDay;															
                        if(item.AutoHeaderPositioning) item.InHeader = true;
                    }
                    else
                    {
                        // An end of exactly the next midnight counts as 1440 minutes and does not
                        // move the item to the header. Because timeValue.Date always has a zero
                        // time part, this check depends only on the day difference.
                        if(ts.TotalDays == 1 && 
                            timeValue.Date.Hour == 0 && 
                            timeValue.Date.Minute == 0 && 
                            timeValue.Date.Second == 0)
                        {
                            minutes = DateUtil.MinutesInaDay;
                        }
                        else
                        {
                            minutes = ((int)ts.TotalDays)*DateUtil.MinutesInaDay;
                            if(item.AutoHeaderPositioning) item.InHeader = true;
                        }
                    }
                }
                if(DateTime.Compare(timeValue.Date,item.PlannerStartTime.Date) < 0)
                {
                    ts = timeValue.Date.Subtract(item.PlannerStartTime.Date);
                    // For an end date before the start date, ts is negative, and negating it here
                    // produces a positive minute count.
                    minutes = -(((int)ts.TotalDays)*DateUtil.MinutesInaDay);					
                    if(item.AutoHeaderPositioning) item.InHeader = true;					
                }
                value = timeValue.Minute + timeValue.Hour * 60;
                value += minutes;
                item.EndPrecision = (int)value;
                // An end earlier than the begin is read as falling on the next day. For example,
                // begin 1320 and end 60 become end 1500.
                if(item.EndPrecision < item.BeginPrecision) 
                {
                    item.EndPrecision = item.EndPrecision + DateUtil.MinutesInaDay;
                    value += DateUtil.MinutesInaDay;
                }
                if(value > display.EndPrecision) //bottom of the display
                {
                    // EndOffset is the number of time units below the bottom of the display,
                    // rounded to the nearest unit. For example, 90 minutes past EndPrecision with
                    // a TimeUnit of 30 gives 3. The end cell is then clamped to the last visible
                    // row.
                    item.EndOffset = (int)
                        ((value - (double)display.EndPrecision)/
                        display.TimeUnit + 0.5);
                    item.EndCell = display.EndPosition - display.StartPosition;
                    if(item.BeginPrecision > display.EndPrecision || item.EndPrecision < display.StartPrecision ||
                        value > DateUtil.MinutesInaDay)
                        item.InHeader = true;
                }
                else
                {
                    if(item.BeginPrecision < display.StartPrecision) //item starts above display
                    {
                        if(value < display.StartPrecision) 
                        {
                            item.InHeader = true;
                            // The event lies wholly above the display. EndCell becomes a negative
                            // count of units above the first row, and the event is shown in the
                            // header.
                            cell = (display.StartPrecision - item.EndPrecision)/display.TimeUnit;
                            item.EndCell = -cell;
                        }
                        else 
                        {
                            item.BeginCell = 0;
                            // The event starts above the display but ends inside it. Drawing
                            // begins at cell 0, and BeginOffset keeps the hidden units so the
                            // start can be rebuilt later.
                            item.BeginOffset = (int)System.Math.Round((display.StartPrecision - 
                                (double)item.BeginPrecision)/display.TimeUnit);
                            // Subtracting 1 before dividing and adding 1 afterwards rounds up to
                            // the cell boundary, so an end that falls exactly on a boundary does
                            // not spill into the next cell. For example, value 600, Offset 0,
                            // TimeUnit 30 and StartPosition 16 give EndCell 4.
                            item.EndCell = (int)(value - 1 - display.Offset)/display.TimeUnit + 1 - display.StartPosition;
                        }
                    }
                    else 
                    {
                        item.EndCell = (int)(value - 1 - display.Offset)/display.TimeUnit + 1 - display.StartPosition;
                    }
                }
                // EndPrecision is written again because the clamping above may have added 1440 to
                // value.
                item.EndPrecision = (int)value;
                item.PlannerEndTime = timeValue;
            }
            if(boundaryToSet.Equals(TimeBoundaries.Start))
            {
                PlannerMode mode = planner.Mode;
                DateTime start = mode.PeriodStartDate;
                DateTime end = mode.PeriodEndDate;		
                item.BeginOffset = 0;
                value = timeValue.Minute + timeValue.Hour * 60;
                // A start above the first visible row gives a negative cell. That amount moves
                // into BeginOffset and the cell is clamped to 0.
                item.BeginCell = (int)(value - display.Offset)/display.TimeUnit - display.StartPosition;
                if(item.BeginCell < 0) 
                {
                    item.BeginOffset = -item.BeginCell;
                    item.BeginCell = 0;
                }
                item.BeginPrecision = (int)value;
                item.PlannerStartTime = timeValue;
            }
            // Any other boundary throws only after neither branch has run, so the item is not
            // changed.
            if(!boundaryToSet.Equals(TimeBoundaries.End) && !boundaryToSet.Equals(TimeBoundaries.Start))
                throw new NotSupportedException("Time boundary not supported: " + boundaryToSet.ToString());
        }
        /// <summary>
        ///		<see cref="DayPlanner" /> specific method that returns the periodical position an
        ///		event should have to fit in the emulation
        ///		based on the resource ID. This value can be three times the amount of Resources available
        ///		in the planner, two times and once. The first one means that one resource contains 3 events
        ///		for one day(<see cref="Resource"/>,<see cref="DayPlanner" /> and
        ///		<see cref="DayTimeStamp" /> durations). The second means one <see cref="Resource" /> contains
        ///		2 Events for one day. If there are three resources there would be 6 positions (2 times
        ///		the amount of Resources). The latter means that there are as many positions as Resources available.
        ///		You have to override the method in combination with the override of the
        ///		<see cref="WebPlanner.Resources" /> to be able to alter the positions.
        /// </summary>
        /// <param name="planner"><see cref="WebPlanner" /> object.</param>
        /// <param name="item">Current <see cref="Event" />.</param>
        public override void SetPosition(WebPlanner planner, PlannerEvent item)
        {
            TimeSpan ts;
            PlannerMode mode = planner.Mode;
            DateTime currentDate = mode.CurrentDate;
            switch(mode.DayMapping)
            {
                case DayMapType.MultiResource:
                    item.Position = this.ResourceToPosition(planner, item.ResourceID);
                    break;
                case DayMapType.MultiDay:
                    ts = item.StartTime.Date.Subtract(currentDate.Date);
                    item.Position = ts.Days;
                    // Events that start before the current date are placed in the first day
                    // column.
                    if(item.Position < 0) item.Position = 0;
                    break;
                case DayMapType.MultiDayResource:			
                    ts = item.StartTime.Date.Subtract(currentDate.Date);
                    item.Position = this.ResourceToPosition(planner, item.ResourceID);
                    // A header item that starts before the current date keeps its resource
                    // position with no day shift. A non-header item is shifted even when the day
                    // difference is negative.
                    if(item.InHeader == true)
                        {
                        if(item.Position > -1 && ts.Days > -1)
                            item.Position = item.Position + ts.Days * planner.PositionsPerGroup;
                    }
                    else
                    {
                        if(item.Position > -1)
                            item.Position = item.Position + ts.Days * planner.PositionsPerGroup;
                    }
                    break;
                case DayMapType.MultiResourceDay:
                    ts = item.StartTime.Date.Subtract(currentDate.Date);
                    item.Position = this.ResourceToPosition(planner, item.ResourceID);
                    if(item.InHeader == true)
                    {
                        if(item.Position > -1 && ts.Days > -1)
                            item.Position = item.Position * planner.PositionsPerGroup + ts.Days;
                    }
                    else
                    {
                        if(item.Position > -1)
                            item.Position = item.Position * planner.PositionsPerGroup + ts.Days;
                    }
                    break;
            }		
        }
        /// <summary>
        ///		<see cref="DayPlanner" /> specific method.<br />
        ///		This implementation is an operation in which there is no alteration
        ///		by default needed.
        /// </summary>
        /// <param name="planner">
        ///		Current <see cref="WebPlanner" /> planner object.
        ///	</param>
        public override void UpdateDisplayBoundaries(WebPlanner planner) 
        {
            
        }
        /// <summary>
        ///		<see cref="DayPlanner" /> specific method.
        ///		<br />
        ///		Method as called in <see cref="Resizing" /> and <see cref="Moving" /> events.<br />
        ///		Using this method instead of overriding the event members makes it possible to do all
        ///		cumbersome calculations within the <see cref="PlannerType.UpdateItemEndOffset" /> and
        ///		<see cref="PlannerType.UpdateItemTimes" />.
        /// </summary>
        /// <param name="planner">
        ///		Current <see cref="WebPlanner" /> planner object.
        ///	</param>
        /// <param name="item">
        ///		Current <see cref="Event" />.
        ///	</param>
        /// <param name="itemEnd">
        ///		Calculated offset based on <see cref="Display" /> and current position as calculated in
        ///		the <see cref="WebPlanner.ResizingEventInBounds"/> or 
        ///		<see cref="WebPlanner.MovingEventInBounds"/> event.
        ///	</param>
        /// <param name="itemPos"></param>
        public override int UpdateItemEndOffset(WebPlanner planner, PlannerEvent item, int itemEnd, int itemPos) 
        {
            PlannerDisplay display = planner.Display;
            PlannerMode mode = planner.Mode;
            // Rows past the visible end are turned into EndOffset, and the returned end cell is
            // clamped to the last row. An end reaching 1440 minutes or more moves the item to the
            // header.
            if(itemEnd > display.EndPosition - display.StartPosition) 
            {		
                if((itemEnd + display.StartPosition)*display.TimeUnit >= DateUtil.MinutesInaDay)
                    item.InHeader = true;
                item.EndOffset = itemEnd - (display.EndPosition - display.StartPosition);
                itemEnd = display.EndPosition - display.StartPosition;
            }
            else item.EndOffset = 0;
            DateTime tempDate;
            Resource res = null;
            DateTime oldTime = item.StartTime;			
            switch(mode.DayMapping) 
            {
                case DayMapType.MultiResource:
                    res = (Resource)planner.Resources[itemPos];
                    item.ResourceID = res.ResourceID;
                    break;
                case DayMapType.MultiDay:
                    // The new date is taken from CurrentDate plus the column's day, and the
                    // original time of day is kept with seconds dropped.
                    tempDate = new DateTime(mode.CurrentDate.Year,mode.CurrentDate.Month,mode.CurrentDate.Day,oldTime.Hour,oldTime.Minute,0);
                    item.StartTime = tempDate.AddDays(itemPos);
                    break;
                case DayMapType.MultiDayResource:
                    // This reverses the day-major layout: the remainder gives the resource and the
                    // quotient gives the day. For example, with 3 resources, position 5 is
                    // resource 2 on day 1.
                    res = (Resource)planner.Resources[itemPos%planner.PositionsPerGroup];
                    item.ResourceID = res.ResourceID;
                    tempDate = new DateTime(mode.CurrentDate.Year,mode.CurrentDate.Month,mode.CurrentDate.Day,oldTime.Hour,oldTime.Minute,0);
                    item.StartTime = tempDate.AddDays(itemPos/planner.PositionsPerGroup);
                    break;
                case DayMapType.MultiResourceDay:
                    // This reverses the resource-major layout: the quotient gives the resource and
                    // the remainder gives the day.
                    res = (Resource)planner.Resources[itemPos/planner.PositionsPerGroup];
                    item.ResourceID = res.ResourceID;
                    tempDate = new DateTime(mode.CurrentDate.Year,mode.CurrentDate.Month,mode.CurrentDate.Day,oldTime.Hour,oldTime.Minute,0);
                    item.StartTime = tempDate.AddDays(itemPos%planner.PositionsPerGroup);
                    break;
            }
            return itemEnd;
        }
        /// <summary>
        ///		<see cref="DayPlanner" /> specific method.
        ///		<br />
        ///		Method as called in <see cref="Resizing" /> and <see cref="Moving" /> events (once).<br />
        ///		Using this method instead of overriding the event members makes it possible to do all
        ///		cumbersome calculations within the <see cref="UpdateItemEndOffset" /> and
        ///		<see cref="UpdateItemTimes" />.
        /// </summary>
        /// <param name="mode">
        ///		Current <see cref="PlannerMode" />.
        ///	</param>
        /// <param name="display">
        ///		Current <see cref="PlannerDisplay" />.
        ///	</param>
        /// <param name="item">
        ///		Current <see cref="Event" />.
        ///	</param>
        public override void UpdateItemTimes(PlannerMode mode, PlannerDisplay display, PlannerEvent item) 
        {			
            item.SetPrecision();
            int precission = item.BeginPrecision;
            int daysTotal = 0;
            // Whole days over 1440 are split off from BeginPrecision and added back after the date
            // is built, as in GetEventTime.
            while(precission >= DateUtil.MinutesInaDay)
            {
                precission-=DateUtil.MinutesInaDay; daysTotal++;
            };						
            int minutes;
            int hours = precission/60;							
            minutes = precission%60;
            hours%=24;
            DateTime startTime = item.StartTime;
            // An unset StartTime defaults to CurrentDate and is written back, so later calls see a
            // real date.
            if(startTime.Date == new DateTime(0)) 
            {
                startTime = mode.CurrentDate;
                item.StartTime = startTime;
            }
            item.PlannerStartTime = new DateTime(startTime.Year,startTime.Month,startTime.Day,hours,minutes,0,0);
            if(daysTotal > 0) item.PlannerStartTime = item.PlannerStartTime.AddDays(daysTotal);
            if(item.BeginOffset > 0)
            {
                precission = item.BeginOffset * display.TimeUnit;
                item.PlannerStartTime = item.PlannerStartTime.AddHours(-(precission/60));
                item.PlannerStartTime = item.PlannerStartTime.AddMinutes(-(precission%60));
            }						
            // The end in minutes is (StartPosition + EndCell + EndOffset) times TimeUnit, plus
            // Offset. For example, StartPosition 16, EndCell 4, EndOffset 0, Offset 0 and
            // TimeUnit 30 give 600, which is 10:00.
            int cell = display.StartPosition*display.TimeUnit + (item.EndCell + item.EndOffset)*display.TimeUnit + display.Offset;
            daysTotal = 0;
            while(cell >= DateUtil.MinutesInaDay)
            {
                daysTotal++; cell-=DateUtil.MinutesInaDay;
            };
            int dhours = cell/60;
            int dminutes = cell%60;
            dhours%=24;
            // The end is built on the start's date, and the days peeled off above decide any
            // rollover past midnight.
            item.PlannerEndTime = new DateTime(startTime.Year,startTime.Month,startTime.Day,dhours,dminutes,0,0);
            if(daysTotal > 0) item.PlannerEndTime = item.PlannerEndTime.AddDays(daysTotal);
        }
    }
}
