/*
 * Converts between planner cell numbers and times or dates using the planner's Display values:
 * TimeUnit minutes per cell, Offset minutes, and StartPosition, which only the Active methods and
 * the Day and Timeline cases of CellToDateTime add. CellToDateTime chooses its arithmetic by
 * planner type name and, for day planners, by day mapping. It also maps columns to resource IDs
 * and reads per-user registry values.
 */
using System;
using Microsoft.Win32;
using System.Reflection;

namespace BRIRENEX.WebPlanner
{
	public class WebPlannerUtil
	{
		/// <summary>
		/// Prevents a default instance of the <see cref="WebPlannerUtil"/> class from being created.
		/// </summary>
		private WebPlannerUtil()
		{
		}

		/// <summary>
		/// Determines what date is contained within the provided cell in the
		/// day planner.
		/// </summary>
		/// <param name="planner"></param>
		/// <param name="cell"></param>
		/// <returns></returns>
		public static TimeSpan ActiveCellToTimeSpan(WebPlanner planner, int cell)
		{
			// Example: TimeUnit 30, StartPosition 16, Offset 0, cell 2 gives 30 * 18 = 540
			// minutes, 9:00.
			double minutes = planner.Display.TimeUnit * (cell +
										planner.Display.StartPosition) +
										planner.Display.Offset;
			return TimeSpan.FromMinutes(minutes);
		}
		/// <summary>
		/// Converts a timespan into an active cell number
		/// </summary>
		/// <param name="planner"></param>
		/// <param name="time"></param>
		/// <param name="EndPosition"></param>
		/// <returns></returns>
		public static int ActiveTimeSpanToCell(WebPlanner planner, TimeSpan time, bool EndPosition)
		{
			int minutes = 0;

			// Only Hours and Minutes are read. Midnight as an end position counts as 1440, so it
			// maps to the day's end rather than its start.
			if ((time.Hours == 0) && (time.Minutes == 0) && (EndPosition == true))
				minutes = DateUtil.MinutesInaDay;
			else
				minutes = time.Hours * 60 + time.Minutes;

			// Integer division keeps a mid-cell time in its cell: 9:15 with TimeUnit 30,
			// StartPosition 16 gives 555 / 30 - 16 = 2.
			return (minutes - planner.Display.Offset) /
				planner.Display.TimeUnit -
				planner.Display.StartPosition;
		}
		public static TimeSpan CellToTimeSpan(WebPlanner planner, int cell)
		{
			// Here StartPosition is not used: cell 2 with
			// TimeUnit 30 and Offset 0 gives 60 minutes.
			double minutes = planner.Display.TimeUnit * cell +
				planner.Display.Offset;
			return TimeSpan.FromMinutes(minutes);
		}

		public static DateTime CellToDateTime(WebPlanner planner, int cell, int column, bool starttime)
		{
			DateTime dt = new DateTime(0);
			double minutes = 0;
			int i = cell;
			// This needs a cell number advance for the endtime!
			if (!starttime)
				i += 1;


			switch (planner.Mode.PlannerType)
			{
				case "Day":
					dt = planner.Mode.CurrentDate;
					dt = dt.Date;
					switch (planner.Mode.DayMapping)
					{
						case DayMapType.MultiDay:
							dt = dt.AddDays(column);
							minutes = planner.Display.TimeUnit *
								(i +
								planner.Display.StartPosition) +
								planner.Display.Offset;
							dt = dt.AddMinutes(minutes);
							break;
						case DayMapType.MultiDayResource:
							// Here columns are grouped PositionsPerGroup per day: with 3 per
							// group, column 7 falls on day 2.
							dt = dt.AddDays(column / planner.PositionsPerGroup);
							minutes = planner.Display.TimeUnit *
								(i +
								planner.Display.StartPosition) +
								planner.Display.Offset;
							dt = dt.AddMinutes(minutes);
							break;
						case DayMapType.MultiResource:
							minutes = planner.Display.TimeUnit *
								(i +
								planner.Display.StartPosition) +
								planner.Display.Offset;
							dt = dt.AddMinutes(minutes);
							break;
						case DayMapType.MultiResourceDay:
							// Here the day is the column's place inside its group: with 3 per
							// group, column 7 gives day 1.
							dt = dt.AddDays(column % planner.PositionsPerGroup);
							minutes = planner.Display.TimeUnit *
								(i +
								planner.Display.StartPosition) +
								planner.Display.Offset;
							dt = dt.AddMinutes(minutes);
							break;
					}
					break;
				case "Day period":
					// Each cell is a whole day; the end time backs off the advance, so a cell's
					// start and end give the same date.
					if (starttime)
						dt = planner.Mode.PeriodStartDate.AddDays(i);
					else
						dt = planner.Mode.PeriodStartDate.AddDays(i - 1);
					return dt;
				case "Half day period":
					// Two cells per day: cell 3 as a start gives day 1 at 12:00; as an end, i is
					// 4, giving day 2 at 00:00.
					if (starttime)
					{
						dt = planner.Mode.PeriodStartDate.AddDays(i / 2);
						if ((i % 2) == 1)
							dt = dt.AddHours(12);
					}
					else
					{
						if ((i % 2) == 0)
							dt = planner.Mode.PeriodStartDate.AddDays(i / 2);
						else
						{
							dt = planner.Mode.PeriodStartDate.AddDays((i - 1) / 2);
							dt = dt.AddHours(12);
						}

					}
					break;
				case "Week":
					if (starttime)
						dt = planner.Mode.PeriodStartDate.AddDays(i);
					else
						dt = planner.Mode.PeriodStartDate.AddDays(i - 1);
					break;
				case "Month":
					if (starttime)
						dt = planner.Mode.CurrentDate.AddDays(i);
					else
						dt = planner.Mode.CurrentDate.AddDays(i - 1);
					break;
				case "Multi month":
					// Each column is one month counted from the first of the current month; the
					// cell gives the day within it.
					dt = new DateTime(planner.Mode.CurrentDate.Year,
						planner.Mode.CurrentDate.Month, 1);
					dt = dt.AddMonths(column);
					if (starttime)
						dt = dt.AddDays(i);
					else
						dt = dt.AddDays(i - 1);
					break;
				case "Timeline":
					dt = new DateTime(planner.Mode.PeriodStartDate.Year,
						planner.Mode.CurrentDate.Month,
						planner.Mode.CurrentDate.Day);
					minutes = planner.Display.TimeUnit *
						(i +
						planner.Display.StartPosition) +
						planner.Display.Offset;
					dt = dt.AddMinutes(minutes);
					break;
				default:
					break;
			}

			return dt;
		}
		public static int ColumnToResource(IPlanner planner, int column)
		{
			int tempRes = -1;
			WebPlanner p = planner as WebPlanner;

			// A planner that is not a WebPlanner gives -1.
			if (p != null)
				tempRes = p.PositionToResource(column).ResourceID;

			return tempRes;
		}
		/// <summary>
		/// returns the registry path for the web planner 
		/// </summary>
		/// <returns></returns>
		private static string GetRegistryPath()
		{
			Version v = typeof(WebPlannerUtil).Assembly.GetName().Version;
			string version = v.Major + ".0";
			// Version 3.2 gives Software\BRIRENEX\WebPlanner\3.0; the minor parts are dropped.
			return string.Format(@"Software\BRIRENEX\{0}\{1}", "WebPlanner", version);
		}

		public static string GetRegistryValue(string valueName)
		{
			string result = null;
			object value = null;

			// Returns null when the key or value is missing, otherwise the value's string form,
			// trimmed; the key is opened read-only.
			RegistryKey reqKey = Registry.CurrentUser.OpenSubKey(GetRegistryPath(), false);		

			if (reqKey != null)
			{
				try
				{
					value = reqKey.GetValue(valueName);
				}
				finally
				{
					reqKey.Close();
				}

				if (value != null)
				{
					result = value.ToString().Trim();

				}
			}

			return result;
		}
		public static int TimeSpanToCell(WebPlanner planner, TimeSpan time, bool EndPosition)
		{
			int minutes = 0;

			if ((time.Hours == 0) && (time.Minutes == 0) && (EndPosition == true))
				minutes = DateUtil.MinutesInaDay;
			else
				minutes = time.Hours * 60 + time.Minutes;

			// Unlike ActiveTimeSpanToCell, StartPosition is not subtracted: 9:00 with TimeUnit 30
			// and Offset 0 gives cell 18.
			return (minutes - planner.Display.Offset) /
				planner.Display.TimeUnit;
		}
	}
}
