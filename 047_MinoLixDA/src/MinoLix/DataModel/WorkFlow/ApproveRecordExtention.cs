/*
 * Tracks how much working time an approval record has used. UpdateElapsedWorkHours adds the
 * working time between the stored start mark and now to a running total, then moves the mark to
 * now and recomputes the overflow past the limit. ResetWorkHoursElapseBegin only moves the mark.
 */
using System;
using MinoLix.DA.AddIn;

namespace MinoLix.DataModel.WorkFlow
{
	public static class ApproveRecordExtention
	{
		public static void ResetWorkHoursElapseBegin( this ApproveRecord source )
		{
			source.WorkHoursElapseBegin = DateTime.Now;
		}

		public static void UpdateElapsedWorkHours( this ApproveRecord source )
		{
			// Records with a limit of 0 are not tracked at all.
			if( source == null || source.AppMootTimeLimit == 0 )
			{
				return;
			}

			DateTime dtNow = DateTime.Now;

			if( source.WorkHoursElapseBegin == default(DateTime) )
			{
				source.WorkHoursElapseBegin = dtNow;
			}

			EMWorkHoursCalculator workHoursCalculator = new EMWorkHoursCalculator();
			TimeSpan canCalculationTimeSpan = workHoursCalculator.GetWorkOnTime(source.WorkHoursElapseBegin, dtNow);
			source.ElapsedWorkHours += canCalculationTimeSpan.TotalHours;

			source.WorkHoursElapseBegin = dtNow;

			// Example: 10 elapsed hours against a limit of 8 gives an overflow of 2; a negative
			// value means hours remain.
			source.OverflowWorkHours = source.ElapsedWorkHours - source.AppMootTimeLimit;
		}
	}
}
