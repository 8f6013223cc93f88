/*
 * Maps a date's day of the week to a number from 1 to 7, with Monday as 1 and Sunday as 7.
 */
using System;

namespace MinoLix.Remind
{
    public static class DateTimeUtil
    {
        /// <summary>
        /// 根据长日期 得到 ?周
        /// </summary>
        /// <param name="datetime">日期</param>
        /// <returns></returns>
        public static int Week(DateTime datetime)
        {
            //星期①、②、③、④、⑤、⑥、⑦或者Ⅰ、Ⅱ、Ⅲ、Ⅳ、Ⅴ、Ⅵ、Ⅶ或者()、()、()、()、()、()、()或者A、B、C、D、E、F、G
            string iWeejDay = datetime.DayOfWeek.ToString();
            int week = 0;
            // The switch matches the enum name from ToString, which does not depend on culture.
            // DayOfWeek.Sunday is 0 in .NET but gives 7 here. The seven cases cover every
            // DayOfWeek value.
            switch (iWeejDay)
            {
                case "Monday":
                    week = 1;
                    break;
                case "Tuesday":
                    week = 2;
                    break;
                case "Wednesday":
                    week = 3;
                    break;
                case "Thursday":
                    week = 4;
                    break;
                case "Friday":
                    week = 5;
                    break;
                case "Saturday":
                    week = 6;
                    break;
                case "Sunday":
                    week = 7;
                    break;
            }
            return week;
        }
    }
}
