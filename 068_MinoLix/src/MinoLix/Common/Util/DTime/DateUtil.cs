/*
 * Static helpers that turn a DateTime into integer period codes: quarter, week of year, year-month
 * and year-quarter, plus a weekday number. The composite codes join the year's digits and the
 * period as text and parse the result with int.Parse, so the year always takes the leading digits.
 * Weekdays are numbered from Monday as 1 to Sunday as 7, unlike DayOfWeek, where Sunday is 0.
 */
using System;

namespace MinoLix.Common.Util.DTime
{
    /// <summary>
    /// 时间类公共类
    /// </summary>
    public static class DateUtil
    {
        /// <summary>
        /// 获取季度
        /// </summary>
        /// <param name="date">日期</param>
        /// <returns>季度（int型）</returns>
        public static int GetSeason(DateTime date)
        {
            int season = 0;
            int Month = date.Month;
            // Integer division groups the months in threes: month 8 gives (8-1)/3+1 = 3, month 12
            // gives 4 and month 1 gives 1.
            season = (Month - 1) / 3 + 1;
            return season;
        }
        /// <summary>
        /// 计算该日期为本年的第几周
        /// </summary>
        /// <param name="date">日期</param>
        /// <returns>年周（int型，如201105）</returns>
        public static int GetYearWeek(DateTime date)
        {
            int YearWeek = 0;
            DateTime Yeardate = new DateTime(date.Year, 1, 1);
            TimeSpan timespn = date - Yeardate;
            // Yeardate is midnight on 1 January, so the cast drops only the time of day, and 1
            // January itself is day 0.
            int DayNumber = (int)timespn.TotalDays;
            // Week 1 is the partial week that holds 1 January, and each later week starts on a
            // Monday. If 1 January is a Saturday (6), day 1, a Sunday, gives (1+6-1)/7+1 = 1, and
            // day 2, a Monday, gives (2+6-1)/7+1 = 2.
            int ThisWeek = (DayNumber + GetFirstDayWeek(Yeardate) - 1) / 7 + 1;
            // Padding to two digits keeps the code at six digits, so week 5 becomes "05" after the
            // year.
            string WeekNum = ThisWeek.ToString("00");
            YearWeek = int.Parse(date.Year.ToString() + WeekNum);
            return YearWeek;
        }
        /// <summary>
        /// 获取一年1月1日为周几
        /// </summary>
        /// <param name="date">日期</param>
        /// <returns>现实周几</returns>
        private static int GetFirstDayWeek(DateTime date)
        {
            int FirstDayWeek = 0;
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday: FirstDayWeek = 1; break;
                case DayOfWeek.Tuesday: FirstDayWeek = 2; break;
                case DayOfWeek.Wednesday: FirstDayWeek = 3; break;
                case DayOfWeek.Thursday: FirstDayWeek = 4; break;
                case DayOfWeek.Friday: FirstDayWeek = 5; break;
                case DayOfWeek.Saturday: FirstDayWeek = 6; break;
                case DayOfWeek.Sunday: FirstDayWeek = 7; break;
            }
            return FirstDayWeek;
        }
        /// <summary>
        /// 获取年月 （201109）
        /// </summary>
        /// <param name="date">日期</param>
        /// <returns>年月（int 型）</returns>
        public static int GetYearMonth(DateTime date)
        {
            int YearMonth = 0;
            // yyyyMM gives four year digits and a two-digit month, so the parsed value always has
            // six digits.
            YearMonth = int.Parse(date.ToString("yyyyMM"));
            return YearMonth;
        }

        /// <summary>
        /// 获取年季度(20111)
        /// </summary>
        /// <param name="date">参数</param>
        /// <returns>返回整形的季度</returns>
        public static int GetYearSeason(DateTime date)
        {
            int YearSeason = 0;
            int Season = GetSeason(date);
            string SeasonStr = Season.ToString();
            // Season is a single digit, so the result has five digits: the year followed by 1 to
            // 4.
            YearSeason = int.Parse(date.Year.ToString() + SeasonStr);
            return YearSeason;
        }
        /// <summary>
        /// 获取年季度(20111)
        /// </summary>
        /// <param name="date">参数</param>
        /// <param name="IsZero">是否在年份与季度中间添加0（false则是20111，true是201101）</param>
        /// <returns>返回整形的季度</returns>
        public static int GetYearSeason(DateTime date, bool IsZero)
        {
            int YearSeason = 0;
            int Season = GetSeason(date);
            string SeasonStr = Season.ToString();
            if (IsZero)
            {
                // The inserted "0" makes six digits, the same width as GetYearMonth.
                YearSeason = int.Parse(date.Year + "0" + SeasonStr);
            }
            else
            {
                YearSeason = int.Parse(date.Year.ToString() + SeasonStr);
            }
            return YearSeason;
        }
        /// <summary>
        /// 获取 周几 数字
        /// </summary>
        /// <param name="nowDataTime">当前时间</param>
        /// <returns>几</returns>
        public static int GetDayOfWeek(DateTime nowDataTime)
        {
            // Result stays 0 only if DayOfWeek holds a value outside the seven named days.
            int Result = 0;
            switch (nowDataTime.DayOfWeek)
            {
                case DayOfWeek.Friday: Result = 5; break;
                case DayOfWeek.Monday: Result = 1; break;
                case DayOfWeek.Saturday: Result = 6; break;
                case DayOfWeek.Sunday: Result = 7; break;
                case DayOfWeek.Thursday: Result = 4; break;
                case DayOfWeek.Tuesday: Result = 2; break;
                case DayOfWeek.Wednesday: Result = 3; break;
            }
            return Result;
        }
    }
}
