/*
 * Turns a recurrence rule string into a list of SEDate start/end pairs, and writes the current
 * settings back into such a string. The rule is made of semicolon-separated KEY=VALUE parts (FREQ,
 * COUNT, UNTIL, INTERVAL, BYDAY, BYHOUR, BYMONTH) and may be followed by a '#EXDATES:' list.
 * Generate drives the work: it seeds Dates with StartTime/EndTime, calls Parse (which resets the
 * rule state and then calls ParseExDates), steps forward with repeated ApplyFreq calls, and
 * finally removes exception dates. ApplyFreq keeps state between calls in the Index cursors of the
 * hour and month lists, so its results depend on the order of calls within one Generate run.
 * Compose and UpdateExDates rebuild the rule text from the fields that Parse and Generate filled.
 */
namespace BRIRENEX.WebPlanner
{
	using System;
	using System.Windows.Forms;

    /// <summary>
    /// Holds one recurrence definition; each Generate call clears Dates and the exception list and
    /// rebuilds them from the rule string it is given.
    /// </summary>
    public class PlanRecurr
    {
        /// <summary>
        /// The first occurrence; EndTime minus StartTime is the duration copied onto every
        /// generated occurrence.
        /// </summary>
        DateTime _startTime = DateTime.Today;
        DateTime _endTime = DateTime.Today;
        /// <summary>
        /// Last calendar day an occurrence may start on; Parse leaves it at MinValue when the rule
        /// has no UNTIL, and Generate then substitutes a default end.
        /// </summary>
        DateTime _until;
        /// <summary>
        /// Despite the name this is a date: when the rule has neither COUNT nor UNTIL and this is
        /// not MinValue, Generate uses it as the end instead of the ten-year default.
        /// </summary>
        DateTime _timeSpan = DateTime.MinValue;
        RecurrencyFrequency _freq;
        /// <summary>
        /// Stays -1 until Parse sets it to 1 or to the INTERVAL value; Compose writes INTERVAL only
        /// when it is above 1.
        /// </summary>
        int _interval = -1;
        /// <summary>
        /// -1 means unset; Generate sets it to COUNT or back to -1, and Compose then falls back to
        /// _rCount.
        /// </summary>
        int _repeatCount = -1;
        /// <summary>
        /// MinValue means unset; Generate copies _until here when the rule has COUNT or UNTIL, and
        /// Compose falls back to _until.
        /// </summary>
        DateTime _repeatUntil = DateTime.MinValue;
        /// <summary>
        /// Bit mask of the BYDAY weekdays with the BinDay weights, Sunday 1 up to Saturday 64; for
        /// example MO,FR gives 2 + 32 = 34.
        /// </summary>
        int _dayset;
        /// <summary>
        /// Raw BYDAY text such as "2TU,FR"; ApplyFreq finds weekdays in it by their first two
        /// letters, and Compose rebuilds BYDAY from it.
        /// </summary>
        string _days;
        /// <summary>
        /// COUNT from the rule, 0 when the rule has none.
        /// </summary>
        int _rCount;
        /// <summary>
        /// Indexed by IntDay (Sunday 0 to Saturday 6); each slot holds the ordinal within the month
        /// that weekday must have, where 0 means every such weekday.
        /// </summary>
        int[] _dayNum = new int[7];
        EDArrayList _exDates = new EDArrayList();

        /// <summary>
        /// Generated occurrences in the order they were produced; entry 0 is StartTime/EndTime
        /// unless an exception date removed it.
        /// </summary>
        public EDArrayList Dates = new EDArrayList();
        /// <summary>
        /// One code per distinct BYDAY weekday, "1" for Sunday to "7" for Saturday, added in that
        /// fixed order; a non-empty list turns on the weekday searches in ApplyFreq.
        /// </summary>
        private IndexedStringCollection _dayList = new IndexedStringCollection();
        /// <summary>
        /// Month numbers from BYMONTH; its Index is a cursor that ApplyFreq advances and wraps
        /// across calls.
        /// </summary>
        private IndexedStringCollection _monthList = new IndexedStringCollection();
        /// <summary>
        /// Hour numbers from BYHOUR, walked with the same cursor scheme as the month list.
        /// </summary>
        private IndexedStringCollection _hourList = new IndexedStringCollection();

        public PlanRecurr()
        {
        }



        /// <summary>
        /// Returns which occurrence of its weekday aDate is within its month, by counting earlier
        /// days of the month that share the weekday and adding 1. Example: in a month whose day 1
        /// is a Tuesday, day 15 matches days 1 and 8, so the result is 3.
        /// </summary>
        private int WeekDayInMonth(DateTime aDate)
        {
            int w, m, y, iYear;
            int n = 1;

            iYear = aDate.Year;
            m = aDate.Month;
            y = aDate.Day;

            DateTime FirstDate = new DateTime(iYear, m, 1);

            w = IntDay(aDate);

            do
            {
                // The body always runs at least once, so when aDate is day 1 this date test keeps
                // it from counting itself and the result stays 1.
                if (w == IntDay(FirstDate) && aDate.Date != FirstDate.Date)
                    n++;
                FirstDate = FirstDate.AddDays(1);
            } while (FirstDate.Day < aDate.Day);

            return n;
        }   

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6; this is the index into _dayNum.
        /// </summary>
        private int IntDay(DateTime aDate)
        {
            return (int)aDate.DayOfWeek;
        }

        /// <summary>
        /// Gives one bit per weekday, Sunday 1 through Saturday 64, the same weights Parse adds
        /// into _dayset.
        /// </summary>
        private int BinDay(DateTime aDate)
        {
            int r = 0;
            switch (aDate.DayOfWeek)
            {
                case System.DayOfWeek.Sunday:
                    r = 1;
                    break;
                case System.DayOfWeek.Monday:
                    r = 2;
                    break;
                case System.DayOfWeek.Tuesday:
                    r = 4;
                    break;
                case System.DayOfWeek.Wednesday:
                    r = 8;
                    break;
                case System.DayOfWeek.Thursday:
                    r = 16;
                    break;
                case System.DayOfWeek.Friday:
                    r = 32;
                    break;
                case System.DayOfWeek.Saturday:
                    r = 64;
                    break;
            }
            return r;
        }

        /// <summary>
        /// Setting this changes which weekdays ApplyFreq matches and what Compose writes as BYDAY;
        /// the next Parse overwrites it.
        /// </summary>
        public string Days
        {
            get { return _days; }
            set { _days = value; }
        }
        /// <summary>
        /// Exposes the array itself; Parse clears its seven entries in place, so a caller holding
        /// it sees the new values.
        /// </summary>
        public int[] DayNum
        {
            get { return _dayNum; }
            set { _dayNum = value; }
        }
        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        public RecurrencyFrequency Frequency
        {
            get { return _freq; }
            set { _freq = value; }
        }
        public int Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }
        public int RepeatCount
        {
            get { return _repeatCount; }
            set { _repeatCount = value; }
        }
        public DateTime RepeatUntil
        {
            get { return _repeatUntil; }
            set { _repeatUntil = value; }
        }
        /// <summary>
        /// Start of the first entry in Dates, or StartTime when Dates is empty.
        /// </summary>
        public DateTime MinTime
        {
            get
            {
                if (Dates.Count > 0)
                {
                    return ((SEDate)Dates[0]).StartDate;
                }
                else
                    return _startTime;
            }
        }
        /// <summary>
        /// End of the last appended occurrence, or EndTime when Dates is empty.
        /// </summary>
        public DateTime MaxTime
        {
            get
            {
                if (Dates.Count > 0)
                {
                    return ((SEDate)Dates[Dates.Count - 1]).EndDate;
                }
                else
                    return _endTime;
            }
        }
        public DateTime TimeSpan
        {
            get { return _timeSpan; }
            set { _timeSpan = value; }
        }
        /// <summary>
        /// Generate clears this and refills it from the rule, so entries added by a caller only
        /// survive until then; Compose writes them out.
        /// </summary>
        public EDArrayList ExDates
        {
            get { return _exDates; }
        }
        public IndexedStringCollection MonthList
        {
            get { return _monthList; }
        }

        /// <summary>
        /// Returns the occurrence after aDate, in this order: BYHOUR substitution, a BYDAY scan
        /// forward, BYMONTH substitution, the FREQ/INTERVAL step, and a BYDAY scan after the step.
        /// Each early return skips all later stages.
        /// </summary>
        private DateTime ApplyFreq(DateTime aDate, RecurrencyFrequency Freq, int Interval)
        {
            int d = 0;
            int m = 0;
            int y = 0;
            int h = 0;
            int fy = 0;
            int fm = 0;
            DateTime tmpDt = DateTime.Now;

            // hour format
            if (_hourList.Count > 0)
            {
                // While hour entries remain, the same day is returned with the next listed hour
                // and no frequency step. The <= test is always true after the increment. Example,
                // DAILY with BYHOUR=9,14 from an 8:00 start: 9:00 and 14:00 that day, then the
                // list wraps and the step gives 9:00 the next day.
                h = aDate.Hour;
                if (_hourList.Index < _hourList.Count)
                {
                    h = int.Parse(_hourList[_hourList.Index]);
                    tmpDt = new DateTime(aDate.Year, aDate.Month, aDate.Day, h, aDate.Minute, aDate.Second);
                    _hourList.Index++;
                    if (_hourList.Index <= _hourList.Count)
                        return tmpDt;
                }
                else
                {
                    // List exhausted: wrap to the first hour and fall through so the frequency
                    // step moves to the next period. int.Parse throws on non-numeric text and the
                    // DateTime constructor throws outside 0-23.
                    _hourList.Index = 0;
                    h = int.Parse(_hourList[_hourList.Index]);
                    aDate = new DateTime(aDate.Year, aDate.Month, aDate.Day, h, aDate.Minute, aDate.Second);
                    _hourList.Index++;
                }
            }

            // Scans forward one day at a time for the next BYDAY weekday. MONTHLY and YEARLY stay
            // inside aDate's month, while WEEKLY and DAILY may cross into the next month.
            if (_dayList.Count > 0)
            {
                y = aDate.Year;
                m = aDate.Month;
                d = aDate.Day;
                fm = m;
                do
                {
                    aDate = aDate.AddDays(1);
                    fy = aDate.Year;
                    fm = aDate.Month;
                    d = aDate.Day;

                    // Matches the lowercase two-letter prefix of the weekday name, so "Monday"
                    // gives "mo" and "2TU,FR" matches Tuesday and Friday. Ordinal digits are
                    // ignored here and checked through _dayNum below.
                    if (_days.ToLower().IndexOf(aDate.DayOfWeek.ToString().ToLower().Substring(0, 2)) >= 0 &&
                        (m == fm || Freq == RecurrencyFrequency.Weekly || Freq == RecurrencyFrequency.Daily))  //是否在Day設定中且該月,週,日
                    {
                        if (_dayNum[IntDay(aDate)] == 0)   //一般以每日做週期性
                        {
                            // With INTERVAL above 1, a Saturday match is pushed on by (Interval-1)
                            // weeks.
                            if (Freq == RecurrencyFrequency.Weekly && aDate.DayOfWeek == DayOfWeek.Saturday && Interval > 1)
                            {
                                aDate = aDate.AddDays((Interval - 1) * 7);
                            }
                            return aDate;
                        }
                        if (_dayNum[IntDay(aDate)] == WeekDayInMonth(aDate))  //計算本月第n天
                        {
                            // An ordinal match in WEEKLY mode with INTERVAL above 1 is pushed on
                            // by (Interval-1) weeks.
                            if (Freq == RecurrencyFrequency.Weekly && Interval > 1)
                            {
                                aDate = aDate.AddDays((Interval - 1) * 7);
                            }
                            return aDate;
                        }
                    }
                    else
                    {
                        // Passing Saturday (the end of a Sunday-based week) skips (Interval-1)
                        // weeks, so only every Interval-th week is used. Example,
                        // WEEKLY;INTERVAL=2;BYDAY=MO from a Monday: Saturday is reached at +5 days
                        // and jumps to +12, and the scan then stops on the Monday at +14.
                        if (Freq == RecurrencyFrequency.Weekly && aDate.DayOfWeek == DayOfWeek.Saturday && Interval > 1)
                        {
                            aDate = aDate.AddDays((Interval - 1) * 7);
                        }

                        // For MONTHLY or YEARLY with no match left in the month, the date is
                        // rewound to day 1 of the original month, keeping the time. The frequency
                        // step then moves from there and the post-step scan searches the new
                        // month.
                        if (m != fm &&
                        (Freq != RecurrencyFrequency.Weekly && Freq != RecurrencyFrequency.Daily))
                        {
                            aDate = new DateTime(y, m, 1, aDate.Hour, aDate.Minute, aDate.Second);
                            break;
                        }
                    }
                } while (m == fm || Freq == RecurrencyFrequency.Weekly);
            }

            //MonthList Format
            if (_monthList.Count > 0)
            {
                // Like BYHOUR: the month is replaced in place while list entries remain. The day
                // is kept, limited to the last day of the target month.
                y = aDate.Year;
                m = aDate.Month;
                d = aDate.Day;
                if (_monthList.Index < _monthList.Count)
                {
                    m = int.Parse(_monthList[_monthList.Index]);
                    tmpDt = new DateTime(y, m, Math.Min(d, DateTime.DaysInMonth(y, m)), aDate.Hour, aDate.Minute, aDate.Second);
                    _monthList.Index++;
                    if (_monthList.Index <= _monthList.Count)
                        return tmpDt;
                }
                else
                {
                    _monthList.Index = 0;
                    m = int.Parse(_monthList[_monthList.Index]);
                    aDate = new DateTime(y, m, Math.Min(d, DateTime.DaysInMonth(y, m)), aDate.Hour, aDate.Minute, aDate.Second);
                    _monthList.Index++;
                }
            }

            // Adds Interval units of the frequency. AddMonths and AddYears clamp the day, so day
            // 31 plus one month becomes the last day of a 30-day month.
            tmpDt = aDate;
            switch (Freq)
            {
                case RecurrencyFrequency.Hourly:
                    tmpDt = tmpDt.AddHours(Interval);
                    break;
                case RecurrencyFrequency.Daily:
                    tmpDt = tmpDt.AddDays(Interval);
                    break;
                case RecurrencyFrequency.Weekly:
                    tmpDt = tmpDt.AddDays(Interval * 7);
                    break;
                case RecurrencyFrequency.Monthly:
                    tmpDt = tmpDt.AddMonths(Interval);
                    break;
                case RecurrencyFrequency.Yearly:
                    tmpDt = tmpDt.AddYears(Interval);
                    break;
            }

            // After the step, the landed date is kept if its weekday and ordinal match. Otherwise
            // the scan runs forward inside the landed month. Example, MONTHLY;BYDAY=2TU: the
            // earlier rewind lands on day 1 of the next month, and the scan stops on its second
            // Tuesday.
            if (_dayList.Count > 0)
            {
                aDate = tmpDt;
                y = aDate.Year;
                m = aDate.Month;
                d = aDate.Day;
                if (_days.ToLower().IndexOf(aDate.DayOfWeek.ToString().ToLower().Substring(0, 2)) >= 0)
                {
                    if (_dayNum[IntDay(aDate)] == 0)
                    {
                        return aDate;
                    }
                    if (_dayNum[IntDay(aDate)] == WeekDayInMonth(aDate))
                    {
                        return aDate;
                    }
                }

                fm = m;
                do
                {
                    aDate = aDate.AddDays(1);
                    fy = aDate.Year;
                    fm = aDate.Month;
                    d = aDate.Day;
                    if (_days.ToLower().IndexOf(aDate.DayOfWeek.ToString().ToLower().Substring(0, 2)) >= 0)
                    {
                        if (m == fm)
                        {
                            //一般滾的方式都會進來此
                            if (_dayNum[IntDay(aDate)] == 0)
                            {
                                return aDate;
                            }
                            if (_dayNum[IntDay(aDate)] == WeekDayInMonth(aDate)) //計算本月第n天
                            {
                                return aDate;
                            }
                        }
                    }
                } while (m == fm);
            }
            // Reached when there is no BYDAY or no matching day remains in the landed month; the
            // stepped date is returned unchanged.
            aDate = tmpDt;
            return tmpDt;
        }

        /// <summary>
        /// Rebuilds Dates from rrule; StartTime, EndTime and TimeSpan must be set before calling.
        /// </summary>
        public void Generate(string rrule)
        {
            Dates.Clear();
            _exDates.Clear();
            _until = DateTime.MinValue;
            int i;
            DateTime Until;
            TimeSpan Diff;
            SEDate st = new SEDate();

            // The first occurrence is added before any parsing, so an empty rule yields exactly
            // this one entry.
            st.StartDate = StartTime;
            st.EndDate = EndTime;
            Dates.Add(st);

            if (rrule == string.Empty)
                return;

            _dayset = 0;
            Diff = EndTime - StartTime;
            Parse(rrule);
            // With neither COUNT nor UNTIL, the end defaults to TimeSpan when it is set, otherwise
            // to ten years after StartTime.
            if (_rCount == 0 && _until == DateTime.MinValue)
            {
                if (_timeSpan == DateTime.MinValue)
                {
                    _until = StartTime;
                    _until = _until.AddYears(10);
                }
                else
                {
                    _until = _timeSpan;
                }
            }
            else
                _repeatUntil = _until;

            // COUNT includes the first entry, so only COUNT-1 steps are added; COUNT=3 gives
            // StartTime plus two occurrences.
            if (_rCount > 0)
            {
                _repeatCount = _rCount;
                Until = StartTime;
                for (i = 1; i < _rCount; i++)
                {
                    Until = ApplyFreq(Until, _freq, _interval);
                    st = new SEDate();
                    st.StartDate = Until;
                    st.EndDate = Until.Add(Diff);
                    Dates.Add(st);
                }
            }
            else
            {
                _repeatCount = -1;
                Until = StartTime;
            }

            // Steps on while the step's calendar date is not after the UNTIL day, so a later time
            // on that day is still included. The first step past the end stops the loop without
            // being added. With COUNT alone _until is MinValue, so this adds nothing.
            do
            {
                Until = ApplyFreq(Until, _freq, _interval);
                if (Until.Date <= _until.Date)
                {
                    st = new SEDate();
                    st.StartDate = Until;
                    st.EndDate = Until.Add(Diff);
                    Dates.Add(st);
                }
            } while (Until.Date <= _until.Date);

            // 定義例外中的日期
            for (i = 0; i < _exDates.Count; i++)
            {
                int j = 0;
                if (Dates.Count == 0)
                    break;
                do
                {
                    SEDate d1 = (SEDate)_exDates[i];
                    SEDate d2 = (SEDate)Dates[j];
                    if (_freq == RecurrencyFrequency.Hourly)
                    {
                        // HOURLY exceptions must match the start and end exactly.
                        if ((d2.StartDate == d1.StartDate) && (d2.EndDate == d1.EndDate))
                            Dates.RemoveAt(j);
                        else
                            j++;
                    }
                    else
                    {
                        // Other frequencies compare only the calendar-day text, ignoring time, so
                        // an exception removes every occurrence starting and ending on those days.
                        if ((d2.StartDate.ToShortDateString() == d1.StartDate.ToShortDateString()) && (d2.EndDate.ToShortDateString() == d1.EndDate.ToShortDateString()))
                            Dates.RemoveAt(j);
                        else
                            j++;
                    }
                } while (j < Dates.Count);
            }
        }

        /// <summary>
        /// Resets all rule state, then reads each KEY=VALUE part into fields. Keys it does not know
        /// are ignored, and an unknown FREQ value keeps the previous frequency.
        /// </summary>
        private void Parse(string rrule)
        {
            string s, st, sd;
            int i;
            int h;
            string[] recurring = null;

            // ByDayNum clear
            for (i = 0; i < 7; i++)
            {
                _dayNum[i] = 0;
            }
            string[] recurring2 = null;
            string[] recurring3 = null;

            // Clear data
            _dayset = 0;
            _rCount = 0;
            _until = DateTime.Today;
            _interval = 1;
            _dayList.Clear();
            _monthList.Clear();
            _hourList.Clear();
            _days = string.Empty;
            _until = System.DateTime.MinValue;

            // Everything from the first '#' on is left out here; ParseExDates reads that tail from
            // the full string.
            if (rrule.IndexOf("#") >=0)
            {
                recurring = rrule.Split(Convert.ToChar("#"));
                recurring3 = recurring[0].Split(Convert.ToChar(";"));
            }
            else
                recurring3 = rrule.Split(Convert.ToChar(";"));
                
            for (int x = 0; x < recurring3.Length; x++)
            {
                recurring2 = recurring3[x].Split(Convert.ToChar("="));
                if (recurring2.Length >0)
                    st = recurring2[0];
                else
                    st ="";
                    
                // Drops the six-character "RRULE:" prefix, so "RRULE:FREQ" becomes "FREQ".
                if (st.IndexOf("RRULE") >=0)
                    st = st.Substring(6,st.Length-6);

                if (recurring2.Length>1)
                    sd = recurring2[1];
                else
                    sd = "";
                switch (st)
                {
                    case "FREQ":
                        switch (sd)
                        {
                            case "HOURLY":
                                _freq = RecurrencyFrequency.Hourly;
                                break;
                            case "DAILY":
                                _freq = RecurrencyFrequency.Daily;                                                
                                break;
                            case "WEEKLY":  
                                _freq = RecurrencyFrequency.Weekly;
                                break;
                            case "MONTHLY":
                                _freq = RecurrencyFrequency.Monthly;
                                break;
                            case "YEARLY":    
                                _freq = RecurrencyFrequency.Yearly;
                                break;
                        }
                        break;
                    case "COUNT":
                        // int.Parse throws on an empty or non-numeric COUNT.
                        _rCount = int.Parse(sd);
                        break;
                    case "UNTIL":
                        _until = DateUtil.IsoToDateTime(sd);
                        break;
                    case "INTERVAL":
                        if (sd.Length > 0)
                            _interval = int.Parse(sd);
                        else
                            _interval = 1;
                        break;
                    case "BYDAY":
                        // The weekday letters become digits, so each item becomes an ordinal
                        // followed by a weekday digit: "2TU,FR" becomes "23,6".
                        s = sd.Trim();
                        s = s.Replace("SU", "1");
                        s = s.Replace("MO", "2");
                        s = s.Replace("TU", "3");
                        s = s.Replace("WE", "4");
                        s = s.Replace("TH", "5");
                        s = s.Replace("FR", "6");
                        s = s.Replace("SA", "7");                                
                        
                        if (sd.IndexOf("SU") >=0)
                            _dayList.Add("1");
                        if (sd.IndexOf("MO") >=0)
                            _dayList.Add("2");
                        if (sd.IndexOf("TU") >=0)
                            _dayList.Add("3");
                        if (sd.IndexOf("WE") >=0)
                            _dayList.Add("4");
                        if (sd.IndexOf("TH") >=0)
                            _dayList.Add("5");
                        if (sd.IndexOf("FR") >=0)
                            _dayList.Add("6");
                        if (sd.IndexOf("SA") >=0)
                            _dayList.Add("7");
                        _dayList.Index = 0;
                        _days = sd;
                        recurring = s.Split(Convert.ToChar(","));
                        for (i = 0; i < _dayList.Count; i++)
                        {
                            switch (int.Parse(_dayList[i]))
                            {
                                case 1:
                                    _dayset += 1;
                                    break;
                                case 2:
                                    _dayset += 2;
                                    break;
                                case 3:
                                    _dayset += 4;
                                    break;
                                case 4:
                                    _dayset += 8;
                                    break;
                                case 5:
                                    _dayset += 16;
                                    break;
                                case 6:
                                    _dayset += 32;
                                    break;
                                case 7:
                                    _dayset += 64;
                                    break;
                            }

                            // The last digit of an item picks the _dayNum slot and the leading
                            // digits give the ordinal. "23" gives 22, so _dayNum[2] = 2 (second
                            // Tuesday). "6" gives 5, so _dayNum[5] = 0 (every Friday). "-16" gives
                            // -17, which fails the test and leaves the slot 0.
                            if (int.Parse((int.Parse(recurring[i]) - 1).ToString()) >= 0)
                                _dayNum[(int.Parse(recurring[i]) - 1) % 10] = (int.Parse(recurring[i]) - 1) / 10;
                        }
                        break;
                    case "BYHOUR":
                        recurring2 = sd.Split(Convert.ToChar(","));
                        for (i = 0; i < recurring2.Length; i++)
                            _hourList.Add(recurring2[i]);
                        _hourList.Index = 0;
                        break;
                    case "BYMONTH":
                        recurring2 = sd.Split(Convert.ToChar(","));
                        for (i = 0; i < recurring2.Length; i++)
                            _monthList.Add(recurring2[i]);
                        _monthList.Index = 0;
                        break;
                }
            }

            // When BYDAY and BYMONTH are both present, the month cursor starts at the second
            // entry.
            if ((_dayList.Count > 0) && _monthList.Count > 0)
                _monthList.Index = 1;

            ParseExDates(rrule);
        }

        /// <summary>
        /// Adds exception dates from the text after "#EXDATES:" without clearing existing ones;
        /// Generate clears the list before Parse calls this.
        /// </summary>
        public void ParseExDates(string rrule)
        {
            string[] recurring = null;
            string[] dated = null;
            int i = 0;
            string s;

            if (rrule.IndexOf("#EXDATES:") >= 0)
            {
                // Nine is the length of the "#EXDATES:" marker.
                s = rrule.Substring(rrule.IndexOf("#EXDATES:") + 9, rrule.Length - (rrule.IndexOf("#EXDATES:") + 9));
                // Appending a comma makes a single entry split like a list; the empty item this
                // leaves is skipped below.
                if (s.IndexOf(",") < 0)
                    s = s + ",";
                recurring = s.Split(Convert.ToChar(","));
                for (i = 0; i < recurring.Length; i++)
                {
                    // A "start/end" item gives both bounds; a plain date is used as both start and
                    // end.
                    if (recurring[i].IndexOf("/") > 0)
                    {
                        dated = recurring[i].Split(Convert.ToChar("/"));
                        SEDate exd = new SEDate();
                        exd.StartDate = DateUtil.IsoToDateTime(dated[0]);
                        exd.EndDate = DateUtil.IsoToDateTime(dated[1]);
                        _exDates.Add(exd);
                    }
                    else
                    {
                        if (recurring[i].Length > 0)
                        {
                            SEDate exd = new SEDate();
                            exd.StartDate = DateUtil.IsoToDateTime(recurring[i]);
                            exd.EndDate = DateUtil.IsoToDateTime(recurring[i]);
                            _exDates.Add(exd);
                        }
                    }
                }
            }
            else
                _exDates.Clear();
        }

        /// <summary>
        /// Builds the rule text from the current fields, adding BYMONTH, BYHOUR and BYDAY only when
        /// they have data, and then the exception tail.
        /// </summary>
        public string Compose()
        {
            string rt = "RRULE:FREQ=";
            string byday;
            string by="";

            switch (_freq)
            {
                case RecurrencyFrequency.Hourly:
                    rt += "HOURLY";
                    break;
                case RecurrencyFrequency.Daily:
                    rt += "DAILY";
                    break;
                case RecurrencyFrequency.Weekly:
                    rt += "WEEKLY";
                    break;
                case RecurrencyFrequency.Monthly:
                    rt += "MONTHLY";
                    break;
                case RecurrencyFrequency.Yearly:
                    rt += "YEARLY";
                    break;
            }

            // These fallbacks write into the fields, so after a Generate with neither COUNT nor
            // UNTIL, UNTIL comes out as the computed default end when RepeatUntil is unset.
            if (_repeatCount == -1)
                _repeatCount = _rCount;
            if (_repeatCount > 0)
                rt += ";COUNT=" + _repeatCount;
            if (_repeatUntil == DateTime.MinValue)
                _repeatUntil = _until;
            if (_repeatUntil != DateTime.MinValue) rt = rt + ";UNTIL=" + DateUtil.DateTimeToIso(_repeatUntil);
            // An INTERVAL of 1 is left implied.
            if (_interval > 1)
                rt = rt + ";INTERVAL=" + _interval;

            string s,sty;
            int i;

            //Month part list
            if (_monthList.Count > 0)
            {
                rt += ";BYMONTH=";
                for (i = 0; i < _monthList.Count; i++)
                {
                    if (by == "")
                        by = _monthList[i];
                    else
                        by += "," + _monthList[i];
                }
                rt += by;
            }

            //Hour part list
            if (_hourList.Count > 0)
            {
                rt += ";BYHOUR=";
                by = "";
                for (i = 0; i < _hourList.Count; i++)
                {
                    if (by == "")
                        by = _hourList[i];
                    else
                        by += "," + _hourList[i];
                }
                rt += by;
            }

            //List part
            if ((_days != string.Empty) && (_days != null))
            {
                rt += ";BYDAY=";
                byday = string.Empty;
                if (_days.IndexOf("SU") >= 0)
                {
                    if (_dayNum[0] > 0)
                        s = _dayNum[0].ToString();
                    else
                        s = "";
                    if (byday == "")
                        byday = byday + s + "SU";
                    else
                        byday = byday + "," + s + "SU";
                }
                if (_days.IndexOf("MO") >= 0)
                {
                    if (_dayNum[1] > 0)
                        s = _dayNum[1].ToString();
                    else
                        s = "";
                    if (byday == "")
                        byday = byday + s + "MO";
                    else
                        byday = byday + "," + s + "MO";
                }
                if (_days.IndexOf("TU") >= 0)
                {
                    if (_dayNum[2] > 0)
                        s = _dayNum[2].ToString();
                    else
                        s = "";
                    if (byday == "")
                        byday = byday + s + "TU";
                    else
                        byday = byday + "," + s + "TU";
                }
                if (_days.IndexOf("WE") >= 0)
                {
                    if (_dayNum[3] > 0)
                        s = _dayNum[3].ToString();
                    else
                        s = "";
                    if (byday == "")
                        byday = byday + s + "WE";
                    else
                        byday = byday + "," + s + "WE";
                }
                if (_days.IndexOf("TH") >= 0)
                {
                    if (_dayNum[4] > 0)
                        s = _dayNum[4].ToString();
                    else
                        s = "";
                    if (byday == "")
                        byday = byday + s + "TH";
                    else
                        byday = byday + "," + s + "TH";
                }
                if (_days.IndexOf("FR") >= 0)
                {
                    if (_dayNum[5] > 0)
                        s = _dayNum[5].ToString();
                    else
                        s = "";
                    if (byday == "")
                        byday = byday + s + "FR";
                    else
                        byday = byday + "," + s + "FR";
                }
                if (_days.IndexOf("SA") >= 0)
                {
                    if (_dayNum[6] > 0)
                        s = _dayNum[6].ToString();
                    else
                        s = "";
                    if (byday == "")
                        byday = byday + s + "SA";
                    else
                        byday = byday + "," + s + "SA";
                }
                rt += byday;
            }

            rt = UpdateExDates(rt);
            sty = rt;
            return sty;
        }

        /// <summary>
        /// Removes any existing "#EXDATES" tail, then appends every exception as an ISO "start/end"
        /// pair separated by commas; with no exceptions the tail is simply dropped.
        /// </summary>
        public string UpdateExDates(string rrule)
        {
            if (rrule.IndexOf("#EXDATES") >= 0)
                rrule = rrule.Substring(0, rrule.IndexOf("#EXDATES"));
            if (_exDates.Count > 0)
            {
                rrule += "#EXDATES:";
                for (int i = 0; i < _exDates.Count; i++)
                {
                    SEDate ed = (SEDate)_exDates[i];

                    if (i == 0)
                        rrule = rrule + DateUtil.DateTimeToIso(ed.StartDate) + '/' + DateUtil.DateTimeToIso(ed.EndDate);
                    else
                        rrule = rrule + ',' + DateUtil.DateTimeToIso(ed.StartDate) + '/' + DateUtil.DateTimeToIso(ed.EndDate);
                }
            }
            return rrule;
        }

    }

}
