using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace EMOnWorkTime
{
    /// <summary>
    /// 根据公休日相息来计算以工作时为
    ///周期的时间。比如您订了一个3天的房间，刚好节日假日在第二天和
    ///第三天，那么计算结束的时间这是时间不会加上公休的。
    /// </summary>
    public class EMWorkDayBiz
    {
        #region ctor

        public EMWorkDayBiz(DataSet notWDDs, DataSet WSDs)
        {
            this.NotWorkDaysDS = notWDDs;
            this.WorkSpanDS = WSDs;
            SetWorkSpanDefault();
        }

        void SetWorkSpanDefault()
        { 
            DataTable dt=this.WorkSpanDS.Tables[0];

            DataRow drSpan = dt.NewRow();
            drSpan["StartDate"] = DateTime.Parse("1900-1-1");
            drSpan["OverDate"] = DateTime.Parse("1900-1-1");
            drSpan["StartHour"] = 9;
            drSpan["StartMinute"] = 0;
            drSpan["OverHour"] = 12;
            drSpan["OverMinute"] = 0;
            dt.Rows.Add(drSpan);

            DataRow drSpan2 = dt.NewRow();
            drSpan2["StartDate"] = DateTime.Parse("1900-1-1");
            drSpan2["OverDate"] = DateTime.Parse("1900-1-1");
            drSpan2["StartHour"] = 13;
            drSpan2["StartMinute"] = 0;
            drSpan2["OverHour"] = 18;
            drSpan2["OverMinute"] = 0;
            dt.Rows.Add(drSpan2);
            this.WorkSpanDS.AcceptChanges();
        }

        #endregion 

        #region 公休日与工作日集数据集

        /// <summary>
        /// 公休日数据集
        /// </summary>
        private DataSet _notWorkDaysDS;
        /// <summary>
        /// 工作日集数据集
        /// </summary>
        private DataSet _workSpanDS;
        /// <summary>
        /// 公休日数据集
        /// </summary>
        public DataSet NotWorkDaysDS
        {
            get { return _notWorkDaysDS; }
            set { _notWorkDaysDS = value; }
        }

        /// <summary>
        /// 为时间段数据集
        /// </summary>
        public DataSet WorkSpanDS
        {
            get { return _workSpanDS; }
            set { _workSpanDS = value; }
        }
        #endregion 


        #region 程序属性接口

        /// <summary>
        /// 取得期间的所有工作日
        /// </summary>
        /// <param name="BeginDt"></param>
        /// <param name="OverDt"></param>
        /// <returns></returns>
        public List<EMWorkDay> GetWorkDays(DateTime BeginDt, DateTime OverDt)
        {
            if (this.NotWorkDaysDS == null) throw new NoDataSetException("没有加载数据");

            List<EMWorkDay> WorkDayList = new List<EMWorkDay>();

            BeginDt = LatestedWorkDay(BeginDt);

            if (BeginDt >= OverDt) return WorkDayList;
                  
            WorkDayList.Add(new EMWorkDay(BeginDt));

              string bdate = BeginDt.ToShortDateString();
              DateTime bdt = Convert.ToDateTime(bdate);

            if (bdt + OverDt.TimeOfDay != OverDt)
            {              

                int i = 1;

                while (true)
                {
                    DateTime dt = bdt.AddDays(i);

                    bool IsWKDay = IsWorkDay(dt);

                    if (dt + OverDt.TimeOfDay == OverDt)
                    {
                        if (IsWKDay)
                        { WorkDayList.Add(new EMWorkDay(OverDt)); }
                        else
                        {
                            EMWorkDay wd = WorkDayList[WorkDayList.Count - 1];
                            WorkDayList[WorkDayList.Count - 1] = new EMWorkDay(wd._date.AddDays(1).AddMilliseconds(-1));
                        }

                        break;
                    }

                    if (IsWKDay) WorkDayList.Add(new EMWorkDay(dt));

                    i++;
                }
            }
            else
            {
                WorkDayList.Add(new EMWorkDay(OverDt));
            }


            return WorkDayList;
        }

        /// <summary>
        /// 取得工作日
        /// </summary>
        /// <param name="BeginDt"></param>
        /// <param name="DayCount"></param>
        /// <returns></returns>
        public List<EMWorkDay> GetWorkDays(DateTime BeginDt, int DayCount)
        {
            if (this.NotWorkDaysDS == null) throw new NoDataSetException("没有加载数据");

            List<EMWorkDay> WorkDayList = new List<EMWorkDay>();

            BeginDt = LatestedWorkDay(BeginDt);

            WorkDayList.Add(new EMWorkDay(BeginDt));

            if (DayCount == 0) return WorkDayList;

            int j = 1;

            while (WorkDayList.Count < DayCount)
            {
                string strDt = BeginDt.ToShortDateString();

                DateTime dt = DateTime.Parse(strDt).AddDays(j);

                if (IsWorkDay(dt))
                    WorkDayList.Add(new EMWorkDay(dt));

                j++;
            }

            WorkDayList.Add(new EMWorkDay(LatestedWorkDay(BeginDt.AddDays(j))));

            return WorkDayList;
        }

        /// <summary>
        /// 取得当天的最急工作日
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DateTime LatestedWorkDay(DateTime dt)
        {


            int j = 1;

            while (!IsWorkDay(dt))
            {
                dt = dt.AddDays(j);
            }

            return dt;
        }

        private List<EMWorkDay> GetWorkDayList(List<DateTime> workDayDtList)
        {
            List<EMWorkDay> emwkDayList = new List<EMWorkDay>();
            for (int i = 0; i < workDayDtList.Count; i++)
            {
                if (i == 0 || i == workDayDtList.Count - 1)
                {
                    emwkDayList.Add(new EMWorkDay(workDayDtList[i]));
                }
                else
                {
                    emwkDayList.Add(new EMWorkDay(Convert.ToDateTime  (workDayDtList[i].ToShortDateString())));

                }

            }

            return emwkDayList;
        }

        /// <summary>
        /// 根据时间段取得工时长
        /// </summary>
        /// <param name="BeginDt"></param>
        /// <returns></returns>
        public TimeSpan GetWorkOnTime(DateTime BeginDt, DateTime OverDt)
        {
            List<EMWorkDay> WorkDayList = GetWorkDays(BeginDt, OverDt);

            TimeSpan ts = GetWorkOnTime(WorkDayList);

            return ts;
        }

        /// <summary>
        /// 根据时间段取得工时长
        /// </summary>
        /// <param name="BeginDt"></param>
        /// <returns></returns>
        public TimeSpan GetWorkOnTime(DateTime BeginDt, int DayCount)
        {
            List<EMWorkDay> WorkDayList = GetWorkDays(BeginDt, DayCount);

            TimeSpan ts = GetWorkOnTime(WorkDayList);

            return ts;
        }

        /// <summary>
        /// 取得工作日时长
        /// </summary>
        /// <param name="WorkDayList"></param>
        /// <returns></returns>
        public TimeSpan GetWorkOnTime(List<EMWorkDay> WorkDayList)
        {
            TimeSpan ts=new TimeSpan();
            
            if (this.WorkSpanDS != null)
            {
                if (WorkDayList.Count == 2)
                {
                    if (WorkDayList[0].DateNow.ToShortDateString() == WorkDayList[1].DateNow.ToShortDateString())
                    { 
                        FillWorkTimeSpan(WorkDayList[0]);
                        FillWorkTimeSpan(WorkDayList[1]);
                        ts = WorkDayList[0].LeftWorkTime - WorkDayList[1].LeftWorkTime;
                        return ts;
                    }
                }

                int i = 0;

                foreach (EMWorkDay wd in WorkDayList)
                {
                    FillWorkTimeSpan(wd);

                    if (i == WorkDayList.Count - 1 && WorkDayList.Count != 1)
                    {
                        ts += (wd.WorkTime - wd.LeftWorkTime);
                    }
                    else
                        ts += wd.LeftWorkTime;


                    i++;
                }

            }
            return ts;
        }


        #endregion 




        /// <summary>
        /// 根据时间间隔取得将来时间点
        /// </summary>
        /// <param name="BeginDt">开始时间</param>
        /// <param name="timeSpan">时间间隔</param>
        /// <returns></returns>
        public DateTime GetWorkDate(DateTime BeginDt,double timeSpan)
        {
            return GetWorkDate(BeginDt, timeSpan, TimeSpanType.Hour);
        }

        /// <summary>
        /// 根据时间间隔日期的类型取得将来时间点
        /// </summary>
        /// <param name="BeginDt">开始时间</param>
        /// <param name="timeSpan">时间间隔</param>
        /// <param name="tsp">时间类型</param>
        /// <returns></returns>
        public DateTime GetWorkDate(DateTime BeginDt, double timeSpan, TimeSpanType tsp)
        {
            DateTime BeginDtT = BeginDt;

            DateTime rt=new DateTime(0);
            

            int i = 1;
            while (!IsWorkDay(BeginDtT))
            {
                BeginDtT = BeginDt.AddDays(i);
                i++;
            }

            EMWorkDay wkDay = new EMWorkDay(BeginDtT);
            FillWorkTimeSpan(wkDay);
            switch(tsp)
            {
                case TimeSpanType.Day:
                    rt=BeginDtT.AddDays(timeSpan);
                    break;
                case TimeSpanType.Hour:
                default:

                    TimeSpan hts = TimeSpan.FromHours(timeSpan);

                    if (wkDay.LeftWorkTime >= hts)
                    {
                        rt = wkDay.GetAddTime(hts);
                    }
                    else
                    {

                        TimeSpan offhts = hts - wkDay.LeftWorkTime;

                        int x = 1;
                        EMWorkDay xDay = null;
                        bool IsWork = false;
                        while (!IsWork)
                        {
                            
                            rt = Convert.ToDateTime(BeginDtT.AddDays(x).ToShortDateString());

                            if (IsWorkDay(rt))
                            {
                                xDay = new EMWorkDay(rt);
                                FillWorkTimeSpan(xDay);

                                if (offhts <= xDay.WorkTime)
                                {
                                    rt = xDay.GetAddTime(offhts);

                                    break;
                                }
                                else offhts = offhts - xDay.WorkTime;
                            }
                            x++;
                        }
                    }

                    break;
                case TimeSpanType.Minute:
                    rt = BeginDtT.AddMinutes(timeSpan);
                    break;
                case TimeSpanType.Month:
                    rt = BeginDtT.Add(TimeSpan.FromDays(timeSpan * 30));
                    break;
                case TimeSpanType.Year:
                    rt = BeginDtT.Add(TimeSpan.FromDays(timeSpan * 365));
                    break;

            }



            return rt;
        }


        #region 


        #region 自已的逻辑

        /// <summary>
        /// 给工作日加载时间段数据
        /// </summary>
        /// <param name="workDay"></param>
        private void FillWorkTimeSpan(EMWorkDay workDay)
        {
            if (this.WorkSpanDS == null)
            {
                throw new NoDataSetException("没有加载数据");
            }

            string strDt =workDay.DateNow.ToShortDateString();

             
            DataRow[] drWorkSpans =this.WorkSpanDS.Tables[0].Select("StartDate<='" + strDt + "' and OverDate>='" + strDt + "'");

            if (drWorkSpans.Length == 0)
            {
                drWorkSpans = this.WorkSpanDS.Tables[0].Select("StartDate='1900-1-1'");
            }

            workDay.FillWorkTimeSpan (drWorkSpans);
        }

        /// <summary>
        /// 判断是否工作日
        /// </summary>
        /// <param name="Date"></param>
        /// <returns></returns>
        bool IsWorkDay(DateTime Date)
        {
            if (this.NotWorkDaysDS == null)
            {
                throw new NoDataSetException("没有加载数据");
            }
            int Count = this.NotWorkDaysDS.Tables[0].Select("NoWorkDate='" + Date.ToShortDateString() + "'").Length;
            if (Count == 0)
                return true;
            else return false;
        }
        #endregion 


        #endregion 

    }




    #region 注异$常
    class NoDataSetException : System.InvalidOperationException
    {
        public NoDataSetException() { }
        public NoDataSetException(string message) : base(message) { }
    }
    #endregion 
}
