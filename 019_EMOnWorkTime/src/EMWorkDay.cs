/*
 * Works out, for one calendar day split into working periods, how much working time is left after
 * a given moment and what clock time is reached after adding some working time. The constructor
 * fixes the moment and the midnight of its day. FillWorkTimeSpan must run next, with period rows
 * in ascending time order; it builds EMWorkTimeSpan objects and sets WorkTime, LeftWorkTime and
 * WorkSpanIndex. GetAddTime then reads that shared state to skip the gaps between periods.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace EMOnWorkTime
{
    /// <summary>
    /// 工作日
    /// </summary>
    public class EMWorkDay
    {
        /// <summary>
        /// 工作日时间
        /// </summary>
        public DateTime _date;
        /// <summary>
        /// 所取时间
        /// </summary>
        DateTime _datenow;
        /// <summary>
        /// 工作日时间段集
        /// </summary>
        List<EMWorkTimeSpan> _timeSpans;
        /// <summary>
        /// 当天剩余工作时间
        /// </summary>
        TimeSpan _leftWorkTime;
        /// <summary>
        /// 工作时
        /// </summary>
        TimeSpan _workTime;



        /// <summary>
        /// 所取时间
        /// </summary>
        public DateTime DateNow
        {
            get { return _datenow; }
            set { _datenow = value; }
        }

        /// <summary>
        /// 工作日时间段集
        /// </summary>
        public List<EMWorkTimeSpan> TimeSpans
        {
            get { return _timeSpans; }
            set { _timeSpans = value; }
        }

        /// <summary>
        /// 当天剩余工作时间
        /// </summary>
        public TimeSpan LeftWorkTime
        {
            get { return _leftWorkTime; }
            set { _leftWorkTime = value; }
        }

        /// <summary>
        /// 工作时
        /// </summary>
        public TimeSpan WorkTime
        {
            get { return _workTime; }
            set { _workTime = value; }
        }

        /// <summary>
        /// Marks where DateNow falls: a whole number k means inside period k, k+0.5 means after
        /// period k and before period k+1, and the starting -0.5 means before the first period.
        /// </summary>
        public double WorkSpanIndex = -0.5;

        

        #region ctor
        public EMWorkDay(DateTime dt)
        {
            this.DateNow = dt;
            // Drops the time of day by formatting and parsing the short date in the current
            // culture, so each period is built as an offset from midnight.
            _date = Convert.ToDateTime(dt.ToShortDateString());
            this.TimeSpans = new List<EMWorkTimeSpan>();
        }
        #endregion 


        #region 

        
        private void FillWorkTimeSpan()
        {

        }
        /// <summary>
        /// 填充工作时间段
        /// </summary>
        public  void FillWorkTimeSpan(DataRow[] spanRows)
        {

            bool IsInSpan=false;

            int sindex = 0;

            // Each row's Start and Over hour and minute values are added to midnight. The totals
            // use +=, so a second call on the same instance adds on top of the first.
            foreach (DataRow dr in spanRows)
            {
                EMWorkTimeSpan wsp = new EMWorkTimeSpan();
                wsp.BeginTime = _date.AddHours(Convert.ToDouble(dr["StartHour"])).AddMinutes(Convert.ToDouble(dr["StartMinute"]));
                wsp.OverTime  = _date.AddHours(Convert.ToDouble(dr["OverHour"])).AddMinutes(Convert.ToDouble(dr["OverMinute"]));

                if (this.DateNow >= wsp.BeginTime && this.DateNow <= wsp.OverTime)
                {
                    WorkSpanIndex=sindex ;
                    IsInSpan=true;
                    LeftWorkTime += (wsp.OverTime - this.DateNow);
                    
                }
                else
                {
                    if (this.DateNow > wsp.OverTime)
                        WorkSpanIndex = sindex + 0.5;

                    if (IsInSpan)
                        LeftWorkTime += (wsp.OverTime - wsp.BeginTime);
                }
                WorkTime += (wsp.OverTime - wsp.BeginTime);
                TimeSpans.Add(wsp);
                sindex++;
            }

            
            
            // When DateNow is in a gap, the sum starts at the next period: at 12:30 the index is
            // 0.5, which rounds up to 1, giving 4h. After the last period the start index equals
            // Count, so nothing is added. Before the first period the index is -0.5, so the whole
            // WorkTime remains.
            if (!IsInSpan)
            {
                if (WorkSpanIndex > 0)
                {
                    int index=Convert.ToInt32(Math.Ceiling(WorkSpanIndex));
                    for (int i = index; i < this.TimeSpans.Count; i++)
                    {
                        LeftWorkTime += TimeSpans[i].GetSpan();
                    }
                }
                else
                { LeftWorkTime = WorkTime; }

            }
        }


        /// <summary>
        /// 取得添加时间之后的时间点
        /// </summary>
        /// <param name="Ts"></param>
        /// <returns></returns>
        public DateTime GetAddTime(TimeSpan Ts)
        {
            // Because Ts cannot exceed LeftWorkTime, the later walks over TimeSpans stay inside
            // the list.
            if (Ts > LeftWorkTime)
                throw new Exception("添加后工作时不能大于当天剩余工作时");

            DateTime rt=new DateTime(0);

            //当前时间在某个时间段中 
            if (WorkSpanIndex % 1 == 0)
            {
                // This branch is taken only inside a period. spantotal is the time left before
                // that period ends.
                int index = int.Parse(WorkSpanIndex.ToString());
                TimeSpan spantotal = TimeSpans[index].OverTime - this.DateNow;
                if (spantotal > Ts)
                {
                    return rt = DateNow.Add(Ts);
                }
                else
                {
                    TimeSpan OffTs = Ts - spantotal;

                    if(OffTs.TotalSeconds==0)
                        return TimeSpans[index].OverTime;
                    
                    // Spends the overflow on the following periods. At 10:00 with 3h, 2h fills
                    // period 0 and 1h goes into period 1, which returns 14:00. An overflow equal
                    // to a period's length stops on that period and returns its end.
                    while (OffTs > TimeSpans[++index].GetSpan())
                    {
                        OffTs -= TimeSpans[index].GetSpan();
                    }

                    return TimeSpans[index].BeginTime.Add(OffTs);

                }
            }
            else //当前时间不在任意一个时间段当中
            {
                // Math.Ceiling turns -0.5 into 0 and 0.5 into 1, so si is the first period that
                // starts after DateNow. At 12:30 with 2h, this returns 15:00.
                int si = Convert.ToInt32(Math.Ceiling(WorkSpanIndex));

                TimeSpan OffTs = Ts;
                while (OffTs > TimeSpans[si].GetSpan())
                {
                    OffTs -=TimeSpans[si].GetSpan();
                    si++;
                }

                return TimeSpans[si].BeginTime.Add(OffTs);
            }




        }

        /// <summary>
        /// 取得增加小时后的时间点
        /// </summary>
        /// <param name="hour"></param>
        /// <returns></returns>
        public DateTime GetAddTime(int hour)
        {
            // Only whole hours can be passed here. The value is turned into a TimeSpan and handled
            // by the overload above.
            TimeSpan TsHour = new TimeSpan(hour, 0,0);
            return GetAddTime(TsHour);
        }
        #endregion 
        
    }

    /// <summary>
    /// 工作日时间段
    /// </summary>
    public class EMWorkTimeSpan
    {

        #region 工作时间段

        /// <summary>
        /// 起始时间
        /// </summary>
        private DateTime _beginTime;
        /// <summary>
        /// 终结时间
        /// </summary>
        private DateTime _overTime;


        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }

        /// <summary>
        /// 终结时间
        /// </summary>
        public DateTime OverTime
        {
            get { return _overTime; }
            set { _overTime = value; }
        }

        #endregion 


        public EMWorkTimeSpan()
        { }

        /// <summary>
        /// 返回时间段
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetSpan()
        {
            // Is negative when OverTime comes before BeginTime.
            TimeSpan ts = this.OverTime - this.BeginTime;

            return ts;
        }
    }
}
