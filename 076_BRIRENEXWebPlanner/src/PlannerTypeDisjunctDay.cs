namespace BRIRENEX.WebPlanner
{
  using System;

  /// <summary>
  /// Summary description for PlannerTypeDisjunctDay.
  /// </summary>
  [Serializable]
  public class PlannerTypeDisjunctDay : PlannerType
  {
    /// <summary>
    /// Name of the planner
    /// </summary>
    public override string Name
    {
      get
      {
        return PlannerType.DisjunctDay;
      }
    }

    /// <summary>
    /// Returns true if the Planner has a time-of-day part that should be displayed
    /// </summary>
    public override bool TimeOfDayDisplayed
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Returns a string representing start and end time of an event, to be displayed in the caption
    /// </summary>
    /// <param name="planner">Planner</param>
    /// <param name="plannerEvent">Event fo which a caption has to be generated</param>
    public override string GetCaptionTimeString(WebPlanner planner, PlannerEvent plannerEvent)
    {
      PlannerDisplay display = planner.Display;
      PlannerMode mode = planner.Mode;
      // Fallback caption built from precisions: adding 1440 keeps the value positive when the
      // begin offset reaches back before midnight, e.g. begin 30, offset 2, unit 30 gives
      // 30-60+1440 = 1410.
      string timeStr = DateUtil.GetTimeString(plannerEvent.BeginPrecision - plannerEvent.BeginOffset*display.TimeUnit+DateUtil.MinutesInaDay,display.HourFormat);
      string endStr = DateUtil.GetTimeString(plannerEvent.EndPrecision,display.HourFormat);

      int h, s, ms, mins;
      DateTime startTime, endTime, beginTime, finishTime;

      // A zero DateTime marks "no planner time set", so the caption falls back to the event's own
      // StartTime and EndTime below.
      if (plannerEvent.PlannerStartTime != new DateTime(0))
      {
        startTime = plannerEvent.PlannerStartTime;
        endTime = plannerEvent.PlannerEndTime;
        h = startTime.Hour;
        mins = startTime.Minute;
        s = startTime.Second;
        ms = startTime.Millisecond;
        mins += h*60;
        timeStr = DateUtil.GetTimeString(mins,display.HourFormat);
        h = endTime.Hour;
        mins = endTime.Minute;
        s = endTime.Second;
        ms = endTime.Millisecond;
        mins += h*60;
        endStr = DateUtil.GetTimeString(mins,display.HourFormat);
        // Dates are appended only when the event crosses a day boundary; same-day events show just
        // "start - end".
        if ((startTime.Date != new DateTime(0)) && (startTime.Date.CompareTo(endTime.Date)!=0))
        {
          // An empty DateTimeFormat means the culture's short date pattern is used instead of a
          // custom format.
          if (mode.DateTimeFormat == "")
            timeStr = timeStr + " " + startTime.ToShortDateString()
              + " - " + endStr + " " + endTime.ToShortDateString();
          else
            timeStr = timeStr + " " + startTime.ToString(mode.DateTimeFormat)
              + " - " + endStr + " " + endTime.ToString(mode.DateTimeFormat);
        }
        else 
          timeStr = timeStr + " - " + endStr;
      }
      else
      {
        beginTime = plannerEvent.StartTime;
        finishTime = plannerEvent.EndTime;
        // Both dates must be set (non-zero) before they are shown; otherwise only the two times
        // are printed.
        if (beginTime.Date.CompareTo(finishTime.Date) != 0 && beginTime.Date != new DateTime(0) && finishTime.Date != new DateTime(0))
        {
          if (mode.DateTimeFormat == "")
            timeStr = timeStr + " " + beginTime.ToShortDateString()
              + " - " + endStr + " " + finishTime.ToShortDateString();
          else
            timeStr = timeStr + " " + beginTime.ToString(mode.DateTimeFormat)
              + " - " + endStr + " " + finishTime.ToString(mode.DateTimeFormat);          
        }
        else 
          timeStr = timeStr + " - " + endStr;
      }

      return timeStr;
    }

    /// <summary>
    /// Maps a column index to its date in the controller's date list; returns DateTime.MinValue
    /// when there is no controller or the index is outside the list.
    /// </summary>
    private DateTime PosToDay(WebPlanner planner, int aPos)
    {
      DateTime result = DateTime.MinValue;
      if (planner.Controller != null)
      {
        DisjunctDayController controller = (DisjunctDayController)planner.Controller;
        if (aPos >= 0 && aPos < controller.Dates.Count)
          result = ((DateItem)controller.Dates[aPos]).Date;
      }
      return result;
    }

    /// <summary>
    /// Reverse of PosToDay, comparing only the date part. When a date appears more than once the
    /// last match wins; -1 means the day is not shown.
    /// </summary>
    private int DayToPos(WebPlanner planner, DateTime aDay)
    {
      int cnt = 0;
      int pos = -1;
      if (planner.Controller != null) 
      {
        DisjunctDayController controller = (DisjunctDayController)planner.Controller;
        foreach (DateItem d in controller.Dates)
        {
          DateTime dx = d.Date; dx = dx.Date;
          if (dx.Equals(aDay.Date))
          {
            pos = cnt;
          }
          cnt++;
        }
      }
      return pos;
    }

    /// <summary>
    /// Retrieve the time part of an event boundary (begin or end).
    /// </summary>
    /// <param name="planner">Planner</param>
    /// <param name="item">The event on which the calculations should be performed</param>
    /// <param name="boundaryToCalculate">The indicated time part of the event</param>
    /// <returns>Event boundary</returns>
    public override DateTime GetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToCalculate)
    {
      DateTime retVal = new DateTime(0);
      PlannerMode mode = planner.Mode;
      PlannerDisplay display = planner.Display;
      int days = 0;
      int hr, mnt;

      if (boundaryToCalculate.Equals(TimeBoundaries.End))
      {
        int prec = item.EndPrecision;
        // Precisions are minutes from the start of the day and may exceed one day; each full 1440
        // becomes a day added to the date, e.g. 1530 gives 1 day and 01:30.
        while (prec >= DateUtil.MinutesInaDay)
        {
          prec -= DateUtil.MinutesInaDay;
          days++;
        }
        hr = prec/60;
        mnt = prec % 60;
        hr = hr % 24;
        DateTime t = item.PlannerStartTime;
        // With no planner start date, the date comes from the column the event sits in.
        if(t.Date == new DateTime(0)){
          t = PosToDay(planner, item.Position);          
        }
        retVal = new DateTime(t.Year,t.Month,t.Day,hr,mnt,0,0);
        if (days>0)
          retVal = retVal.AddDays(days);
        return retVal;
      }
      else if (boundaryToCalculate.Equals(TimeBoundaries.Start))
      {
        // Precisions are refreshed from the event before they are read.
        item.SetPrecision();
        int prec = item.BeginPrecision;
        while (prec >= DateUtil.MinutesInaDay)
        {
          prec -= DateUtil.MinutesInaDay;
          days++;
        }
        hr = prec/60;
        mnt = prec % 60;
        hr = hr % 24;
        DateTime t = item.PlannerStartTime;
        if(t.Date == new DateTime(0)){
          t = PosToDay(planner, item.Position);          
        }
        retVal = new DateTime(t.Year,t.Month,t.Day,hr,mnt,0,0);
        if (days>0)
          retVal = retVal.AddDays(days);
        // A begin offset counts cells cut off before the first visible slot, so the real start is
        // moved back by offset*TimeUnit minutes, e.g. 2 cells of 30 gives 60 minutes earlier.
        if (item.BeginOffset>0)
        {
          prec = item.BeginOffset * display.TimeUnit;
          retVal = retVal.AddHours(-(prec/60));
          retVal = retVal.AddMinutes(-(prec%60));
        }
        return retVal;
      }
      else
        throw new NotSupportedException("Time boundary not supported: "+boundaryToCalculate.ToString());
    }

    /// <summary>
    /// Returns a string representation of the end time (day and time) of a given event, for use in the property editor
    /// </summary>
    /// <param name="item">Event to convert to a textual representation of its end time (day and time)</param>
    /// <param name="mode">Planner mode</param>
    /// <param name="display">Display characteristics</param>
    public override string GetItemEndTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
    {
      string timeStr = DateUtil.GetTimeString(item.EndPrecision,display.HourFormat);
      if (item.TimesAreSet(true))
        timeStr = timeStr + " " + item.EndTime.ToShortDateString();
      return timeStr;
    }

    /// <summary>
    ///  Returns a string representation of the start time (day and time) of a given event, to be displayed in the <see cref="WebPlannerEditor">WebPlannerEditor</see>
    /// </summary>
    /// <param name="item">Event to convert to a textual representation of its start time (day and time)</param>
    /// <param name="mode">Planner mode</param>
    /// <param name="display">Display characteristics</param>
    public override string GetItemStartTimeString(PlannerEvent item, PlannerMode mode, PlannerDisplay display)
    {
      string timeStr = DateUtil.GetTimeString(item.BeginPrecision,display.HourFormat);
      if (item.TimesAreSet(true))
        timeStr = timeStr + " " + item.StartTime.ToShortDateString();
      return timeStr;
    }

    /// <summary>
    /// Retrieves the string representation of a timeslot on the timebar (left side)
    /// </summary>
    public override TimeStrings GetTimeStrings (int index, int position,PlannerMode mode, PlannerDisplay display,PlannerSideBar sideBar)
    {
      // Slot minute = (row + first visible row) * TimeUnit + Offset, e.g. (3+16)*30+0 = 570, which
      // is 09:30.
      int precision = (index+display.StartPosition)*display.TimeUnit+display.Offset;
      return DateUtil.GetTimeStrings(precision,display.HourFormat);
    }

    /// <summary>
    /// Returns the first date for which events should be retrieved from the database
    /// </summary>
    /// <param name="planner">Planner control</param>
    /// <returns>First date to retrieve</returns>
    public override DateTime PlacementBeginPeriod(WebPlanner planner)
    {
      if (planner.Controller != null)
      {
        DisjunctDayController controller = (DisjunctDayController)planner.Controller;
        // One day of margin on each side of the shown dates, so events that cross midnight into a
        // shown day are also fetched.
        return controller.GetFirstDay().AddDays(-1);
      }
      else return planner.Mode.CurrentDate;
    }

    /// <summary>
    /// Returns the last date for which events should be retrieved from the database
    /// </summary>
    /// <param name="planner">Planner control</param>
    /// <returns>Last date to retrieve</returns>
    public override DateTime PlacementEndPeriod(WebPlanner planner)
    {
      if (planner.Controller != null)
      {
        DisjunctDayController controller = (DisjunctDayController)planner.Controller;
        return controller.GetLastDay().AddDays(1);
      }
      else return planner.Mode.CurrentDate.AddDays(planner.Positions.Count);
    }

    /// <summary>
    /// Retrieves the end date for which events should be retrieved from the database
    /// </summary>
    /// <param name="planner">Planner control</param>
    /// <returns>Last date to retrieve</returns>
    public override DateTime RetrievalEndDate(WebPlanner planner)
    {
      if (planner.Controller != null)
      {
        DisjunctDayController controller = (DisjunctDayController)planner.Controller;
        return controller.GetLastDay().AddDays(1);
      }
      else return planner.Mode.CurrentDate.AddDays(planner.Positions.Count);
    }

    /// <summary>
    /// Retrieves the start date for which events should be retrieved from the database
    /// </summary>
    /// <param name="planner">Planner control</param>
    /// <returns>First date to retrieve</returns>
    public override DateTime RetrievalStartDate(WebPlanner planner)
    {
      if (planner.Controller != null)
      {
        DisjunctDayController controller = (DisjunctDayController)planner.Controller;
        return controller.GetFirstDay().AddDays(-1);
      }
      return new DateTime(planner.Mode.CurrentDate.Year,planner.Mode.CurrentDate.Month,planner.Mode.CurrentDate.Day,0,0,0);
    }

    /// <summary>
    /// Sets captions in positions and resources
    /// </summary>
    /// <param name="planner">Planner control</param>
    public override void SetCaptions(WebPlanner planner)
    {
      DateTime d = planner.Mode.CurrentDate;

      // make caption column for headers
      if (planner.Resources.Count == 0)
      {
        Resource item1 = new Resource(0,"Default resource");
        planner.Resources.Add(item1);
      }
      
      // make caption row for headers
      if (planner.Positions.Count == 0)
        planner.Positions.SetCount(1);

      if (planner.Controller != null)
      {
        DisjunctDayController controller = (DisjunctDayController)planner.Controller;
        // Every position needs a matching entry in controller.Dates; there must be at least as
        // many dates as positions.
        for( int i=0;i<planner.Positions.Count;i++ )
        {
          ((Position)planner.Positions[i]).Caption = DateUtil.GetShortDateString(((DateItem)controller.Dates[i]).Date,planner.Mode.DateTimeFormat);
        }
      }
    }

    /// <summary>
    /// Set the time part of an event boundary (begindate/time or enddate/time)
    /// </summary>
    /// <remarks>
    /// First read the actual boundaries of the Planner. 
    /// Determine whether an attempt is made to set a time outside these time boundaries.
    /// </remarks>
    /// <param name="planner">Planner</param>
    /// <param name="item">The event on which the calculations should be performed</param>
    /// <param name="boundaryToSet">Time part boundary to set</param>
    /// <param name="timeValue">Event boundary</param>
    public override void SetEventTime(WebPlanner planner, PlannerEvent item, TimeBoundaries boundaryToSet, DateTime timeValue)
    {
      PlannerDisplay display = planner.Display;

      if (boundaryToSet.Equals(TimeBoundaries.End))
      {
        int t = 0;
        // t collects the whole-day part of the end in minutes relative to the start date; an end
        // on a later or earlier day puts the event in the header when auto-positioning is on.
        if (timeValue.Date > item.PlannerStartTime.Date)
        {
          TimeSpan ts = timeValue.Date.Subtract(item.PlannerStartTime.Date);
          if (ts.TotalDays > 1)
          {
            t = (int)ts.TotalDays*DateUtil.MinutesInaDay;
            if (item.AutoHeaderPositioning)
              item.InHeader = true;
          }
          else if ((ts.TotalDays == 1) 
            && ((timeValue.Date.Hour != 0) 
               || (timeValue.Date.Minute != 0)
               || (timeValue.Date.Second != 0)))
          {
            t = (int)ts.TotalDays*DateUtil.MinutesInaDay;
            if (item.AutoHeaderPositioning)
              item.InHeader = true;
          }
          else
            t = DateUtil.MinutesInaDay;
        }
        if (timeValue.Date < item.PlannerStartTime.Date)
        {
          TimeSpan ts = timeValue.Date.Subtract(item.PlannerStartTime.Date);
          // ts is negative here, so t becomes positive; the later EndPrecision < BeginPrecision
          // check may add another 1440.
          t = -((int)ts.TotalDays*DateUtil.MinutesInaDay);
          if (item.AutoHeaderPositioning)
            item.InHeader = true;
        }
        long prec = timeValue.Minute + timeValue.Hour*60;
        prec += t;

        item.EndPrecision = (int)prec;
        // An end earlier in the day than the begin is read as the next day, e.g. begin 1380
        // (23:00), end 60 gives 1500.
        if (item.EndPrecision < item.BeginPrecision)
        {
          item.EndPrecision += DateUtil.MinutesInaDay;
          prec += DateUtil.MinutesInaDay;
        }

        if (prec > display.EndPrecision)
        {
          // Overflow past the last visible slot is kept as EndOffset in whole cells, rounded to
          // the nearest cell, and the end cell is clamped to the last row.
          item.EndOffset = (int)((prec - (double)display.EndPrecision) / display.TimeUnit + 0.5);
          item.EndCell = display.EndPosition - display.StartPosition; 
          if ((item.BeginPrecision>display.EndPrecision)||(item.EndPrecision<display.StartPrecision)||(prec>DateUtil.MinutesInaDay))
            item.InHeader = true;
        }
        else 
        {
          if (item.BeginPrecision < display.StartPrecision)
          {
            if (prec < display.StartPrecision)
            {
              // spans the entire displayable interval
              item.InHeader = true;
              // The event ends before the first visible slot, so its end cell is negative.
              int dif = (display.StartPrecision - item.EndPrecision)/display.TimeUnit;
              item.EndCell = -dif;
            }
            else
            {
              item.BeginCell = 0;
              item.BeginOffset = (int)System.Math.Round((display.StartPrecision - (double)item.BeginPrecision) / display.TimeUnit);
              // Rounds up to the cell that holds the last minute, e.g. prec 600, unit 30,
              // StartPosition 16: (599/30)+1-16 = 4.
              item.EndCell = ((int)prec - 1) / display.TimeUnit + 1 - display.StartPosition;
            }
          }
          else
          {
            item.EndCell = ((int)prec - 1) / display.TimeUnit + 1 - display.StartPosition;
          }
        }
        item.EndPrecision = (int)prec;
        item.PlannerEndTime = timeValue;
      }
      else if (boundaryToSet.Equals(TimeBoundaries.Start))
      {
        PlannerMode mode = planner.Mode;
        DateTime d1 = mode.PeriodStartDate;
        DateTime d2 = mode.PeriodEndDate;

        item.BeginOffset = 0;

        long prec = timeValue.Minute + timeValue.Hour*60;
        // Begins before the first visible slot give a negative cell; the overshoot is moved into
        // BeginOffset and the cell is clamped to 0.
        item.BeginCell = (int)prec / display.TimeUnit - display.StartPosition;
        if (item.BeginCell < 0)
        {
          item.BeginOffset = -item.BeginCell;
          item.BeginCell = 0;
        }
        item.BeginPrecision = (int)prec;
        item.PlannerStartTime = timeValue;
      }
      else
        throw new NotSupportedException("Time boundary not supported: "+boundaryToSet.ToString());
    }

    /// <summary>
    /// Sets the position of an event depending on the Planners layout.
    /// </summary>
    /// <param name="planner">Planner</param>
    /// <param name="item">Event on which the calculations should be performed</param>
    public override void SetPosition(WebPlanner planner, PlannerEvent item)
    {
      item.Position = DayToPos(planner, item.StartTime);
    }

    /// <summary>
    /// Updates the display boundaries; nothing to do for this planner type.
    /// </summary>
    public override void UpdateDisplayBoundaries(WebPlanner planner)
    {
    }

    /// <summary>
    /// Calculate the end offset for placing an event.
    /// </summary>
    public override int UpdateItemEndOffset(WebPlanner planner, PlannerEvent item, int itemEnd, int itemPos)
    {
      PlannerDisplay display= planner.Display;
      PlannerMode mode = planner.Mode;

      // Ends past the last visible row are clamped, and the rest is kept in EndOffset; reaching
      // 1440 minutes means crossing midnight, so the event goes to the header.
      if (itemEnd > display.EndPosition - display.StartPosition)
      {
        if ((itemEnd + display.StartPosition) * display.TimeUnit >= DateUtil.MinutesInaDay)
          item.InHeader = true;

        item.EndOffset = itemEnd - (display.EndPosition - display.StartPosition);
        itemEnd = display.EndPosition - display.StartPosition;
      }
      else
        item.EndOffset = 0;
      DateTime t;
      DateTime start = item.StartTime;
      DateTime d = PosToDay(planner, itemPos);
      // Moves the event to the date of its column while keeping its time of day; seconds are
      // dropped.
      t = new DateTime(d.Year,d.Month,d.Day,start.Hour,start.Minute,0);
      item.StartTime = t;
      return itemEnd;
    }

    /// <summary>
    /// Updates time values for the planner event that have to be displayed
    /// </summary>
    public override void UpdateItemTimes(PlannerMode mode, PlannerDisplay display,PlannerEvent item)
    {
      item.SetPrecision();
      int prec = item.BeginPrecision;
      int days = 0;
      while (prec >= DateUtil.MinutesInaDay)
      {
        prec -= DateUtil.MinutesInaDay;
        days++;
      }
      int hr, mnt;
      hr = prec/60;
      mnt = prec % 60;
      hr = hr % 24;
      DateTime t = item.StartTime;
      // An event without a date is put on the current date.
      if(t.Date == new DateTime(0))
      {
        t = mode.CurrentDate;
        item.StartTime = t;
      }

      item.PlannerStartTime = new DateTime(t.Year,t.Month,t.Day,hr,mnt,0,0);
      if (days > 0)
        item.PlannerStartTime = item.PlannerStartTime.AddDays(days);
      if (item.BeginOffset>0)
      {
        prec = item.BeginOffset * display.TimeUnit;
        item.PlannerStartTime = item.PlannerStartTime.AddHours(-(prec/60));
        item.PlannerStartTime = item.PlannerStartTime.AddMinutes(-(prec%60));
      }

      // End minute rebuilt from the cell grid: (StartPosition + EndCell + EndOffset) * TimeUnit.
      prec = display.StartPosition*display.TimeUnit+(item.EndCell+item.EndOffset)*display.TimeUnit;
        
      days = 0;
      while (prec >= DateUtil.MinutesInaDay)
      {
        days++;
        prec -= DateUtil.MinutesInaDay;
      }
      hr = prec/60;
      mnt = prec % 60;
      hr = hr%24;
      // The end uses the start's date t, not the shifted PlannerStartTime, plus any whole days
      // carried over.
      item.PlannerEndTime = new DateTime(t.Year,t.Month,t.Day,hr,mnt,0,0);
      if (days>0) item.PlannerEndTime = item.PlannerEndTime.AddDays(days);
    }
  }
}
