/*
 * Decides whether a periodic reminder is due now. The current hour must be in the config's hour
 * list; then the cycle type picks a daily, weekly or monthly rule, and any other type is always
 * due.
 */
using System;
using MinoLix.DA;
using MinoLix.Util.DS;
using System.Linq;
using MinoLix.Util.Collection;


namespace MinoLix.Remind
{
	/// <summary>
	/// 任务类,保存工作任务所有信息
	/// </summary>
	public class Task
	{
		/// <summary>
		/// 判断是否已经发送
		/// </summary>
		/// <param name="funcId">功能ID</param>
		/// <param name="sourceId">来源ID</param>
		/// <param name="config">任务所对应的配置</param>
		/// <returns></returns>
		public  bool CheckIsSend(int funcId, string sourceId, CircleRemindConfig config)
		{
			bool isSend = false;

			// Split never returns null and always yields at least one entry, so this check always
			// runs. Hours are compared as two-digit text, so 9 o'clock matches "09" but not "9".
			string[] executeTimeHourArr = config.ExecTimeHour.Split(',');
			if (executeTimeHourArr!=null && executeTimeHourArr.Length>0)
			{
				// Outside the configured hours nothing is sent; the cycle rules are not looked at.
				if(!executeTimeHourArr.Contains(System.DateTime.Now.Hour.ToString("00")))
				{
					return false;
				}
			}

			isSend = false;
			switch (config.RemindCycleType)
			{
				case "每天":
					TimeSpan day = System.DateTime.Now.Subtract(config.EndTime);
					// Days since EndTime modulo the interval: 6 days with interval 3 gives 0, so
					// the reminder is due. An interval of 0 throws DivideByZeroException.
					if (day.Days % config.IntervalDayPerDayExec == 0)
					{
						isSend = true;
					}
					break;
				case "每周":
					int week = DateTimeUtil.Week(System.DateTime.Now);

					DateTime now = System.DateTime.Now;
					// AddDays(1 - week) steps back week-1 days, and n rounds the elapsed weeks up:
					// 10 days gives n = 1, remainder 3, so n = 2.
					TimeSpan ts = now.AddDays(1 - week).Subtract(config.StartTime);
					int n = ts.Days / 7;
					if ((ts.Days - (n * 7)) > 0)
					{
						n++;
					}
					if (n % config.IntervalWeekPerWeekExec == 0)
					{
						string[] executeWeek = config.ExecWeekList.Split(',');
						// Needs at least 7 flags, and week is used as a 1-based index into them.
						if (!(executeWeek.Length < 7 || executeWeek[week-1] != "1"))
						{
							isSend = true;
						}
					}
					break;
				case "每月":
					string[] executeMonth = config.ExecMonthList.Split(',');
					// Needs 12 month flags with the current month's set to "1". Then the week
					// value or the day of the month must match the config.
					if (!(executeMonth.Length < 12 || executeMonth[System.DateTime.Now.Month - 1] != "1"))
					{
						if (config.PerMonthPlanType == "具体星期")
						{
							isSend = (DateTimeUtil.Week(System.DateTime.Now) == config.PerMonthExecWeek);
						}
						else
						{
							isSend = (System.DateTime.Now.Day == config.PerMonthExecDay);
						}
					}
					break;
				default:
					isSend = true;
					break;
			}

			return isSend;
		}
	}
}
