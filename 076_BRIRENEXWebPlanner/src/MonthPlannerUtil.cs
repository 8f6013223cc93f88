using System;

namespace BRIRENEX.WebPlanner
{
	public class MonthPlannerUtil
	{
		/// <summary>
		/// Prevents a default instance of the <see cref="MonthPlannerUtil"/> class from being created.
		/// </summary>
		private MonthPlannerUtil()
		{
		}

		/// <summary>
		/// Determines what date is contained within the provided cell in the
		/// month planner.
		/// </summary>
		/// <param name="planner"></param>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <returns></returns>
		public static DateTime CellToDate(MonthPlanner planner, int row, int col)
		{
			// holds the base day of the month
			DateTime d = new DateTime(planner.Year, planner.Month, 1);

			// get the delta between days of the week
			int i = DayOfWeekInt(planner.StartDay) - DayOfWeekInt(d.DayOfWeek);

			// i is the number of days the grid starts before the 1st, from 0 to 6. StartDay Monday
			// (1) with the 1st on a Wednesday (3): 1-3 = -2, 7+2 = 9, and 9-7 = 2 days back.
			i = 7 - i;
			if (i > 6)
				i -= 7;

			// subtract the delta from the base day
			// you get the start day of the calendar
			d = d.AddDays(-i);

			//  cellcounter is the location
			int j = row * 7 + col;

			// add days from the start day of the calendar
			// you get the date of the specified cell
			d = d.AddDays(j);

			// row and col are zero-based: (0,0) is the grid's first day and (1,3) is 10 days after
			// it.
			return d;
		}

		public DateTime CellToDate(MonthPlanner planner, int cellNumber)
		{
			// if the cell number is 6 weeks away from the start date, frigg it and subtract 7
			if (cellNumber > 42)
				cellNumber -= 7;

			// holds the base day of the month
			DateTime d = new DateTime(planner.Year, planner.Month, 1);

			// get the delta between days of the week
			int i = DayOfWeekInt(planner.StartDay) - DayOfWeekInt(d.DayOfWeek);

			i = 7 - i;
			if (i > 6)
				i -= 7;

			// subtract the delta from the base day
			// you get the start day of the calendar
			d = d.AddDays(-i);
			// cellNumber is one-based here: cell 1 is the grid's first day.
			DateTime t = d.AddDays(cellNumber - 1);

			return t;
		}

		/// <summary>
		/// DayOfWeek numbers Sunday as 0 through Saturday as 6.
		/// </summary>
		public static int DayOfWeekInt(DayOfWeek aDay)
		{
			return Convert.ToInt32(aDay);
		}

	}
}
