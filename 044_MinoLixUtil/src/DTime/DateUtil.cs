/*
 * Turns a DateTime into integer period keys: a quarter number, plus year-prefixed codes for week,
 * month and quarter, which are built by joining digit strings and parsing them back to int.
 * GetYearWeek relies on GetFirstDayWeek, which numbers weekdays Monday 1 through Sunday 7, and
 * GetYearSeason reuses GetSeason.
 */
using System;
using System.Runtime.CompilerServices;

namespace MinoLix.Util.DTime
{
    /// <summary>
    /// 日期函数工具类接口实现
    /// </summary>
    public static class DateUtil
    {
        #region 获得季度

        /// <summary>
        /// 获得季度
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetSeason(DateTime date)
        {
            int o = 0;
            int curMonth = date.Month;
            // Integer division groups months in threes: month 11 gives (10 / 3) + 1 = 4, and month
            // 3 gives 1.
            o = ((curMonth - 1) / 3) + 1;
            return o;
        }

        #endregion

        #region 获得年周

        /// <summary>
        /// 获得年周
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetYearWeek(DateTime date)
        {
            int o = 0;
            DateTime firstDayOfYear = new DateTime(date.Year, 1, 1);
            // The cast truncates, so time of day does not change the count; 1 January gives 0.
            int offDays = (int)(date - firstDayOfYear).TotalDays;
            // Weeks start on Monday. In 2023, 1 January is a Sunday (7), which gives (0 + 7 - 1) /
            // 7 + 1 = 1, and Monday 2 January gives (1 + 6) / 7 + 1 = 2.
            int week = (offDays + GetFirstDayWeek(firstDayOfYear) - 1) / 7 + 1;
            // Two-digit padding keeps the key six digits long: week 5 of 2023 becomes 202305, so
            // keys sort in date order.
            string tempStr = week.ToString("00");
            o = int.Parse(date.Year.ToString() + tempStr);
            return o;
        }

        /// <summary>
        /// 获得1月1日是周几
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetFirstDayWeek(DateTime date)
        {
            int o = 0;
            // DayOfWeek numbers Sunday 0, so the switch moves it to 7.
            DayOfWeek dateOfWeek = date.DayOfWeek;
            switch (dateOfWeek)
            {
                case DayOfWeek.Monday:
                    o = 1;
                    break;
                case DayOfWeek.Tuesday:
                    o = 2;
                    break;
                case DayOfWeek.Wednesday:
                    o = 3;
                    break;
                case DayOfWeek.Thursday:
                    o = 4;
                    break;
                case DayOfWeek.Friday:
                    o = 5;
                    break;
                case DayOfWeek.Saturday:
                    o = 6;
                    break;
                case DayOfWeek.Sunday:
                    o = 7;
                    break;
                default:
                    break;
            }
            return o;
        }

        #endregion

        #region 获得年月

        /// <summary>
        /// 获得年月
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetYearMonth(DateTime date)
        {
            int o = 0;
            // March 2024 formats as 202403 and parses to that int.
            o = int.Parse(date.ToString("yyyyMM"));
            return o;
        }

        #endregion

        #region 获得年度季度

        /// <summary>
        /// 获得年度季度
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetYearSeason(DateTime date)
        {
            int o = 0;
            string seasonStr;
            int season = GetSeason(date);
            seasonStr = season.ToString();
            // The quarter is one digit, so quarter 4 of 2024 becomes 20244.
            o = int.Parse(date.Year.ToString() + seasonStr);
            return o;
        }

        #endregion
    }
}
