using System;
using System.Globalization;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Summary description for DateUtil.
	/// </summary>
	internal class DateUtil
	{
		/// <summary>
		/// Prevents a default instance of the <see cref="DateUtil"/> class from being created.
		/// </summary>
		private DateUtil()
		{
		}
		public const int DaysPerWeek = 7;
		public const int MinutesInaDay = 24 * 60; // 1440;


		/// <summary>
		/// Returns a "appropriate" text representation of "AM"
		/// </summary>
		/// <returns></returns>
		public static string AMDesignator()
		{
			// Uses the culture's designator, or "AM" when the culture defines an empty one.
			return StringUtil.ChooseNonEmpty("AM", System.Globalization.DateTimeFormatInfo.CurrentInfo.AMDesignator); 
		}

		/// <summary>
		///	Returns a "appropriate" text representation of "PM"
		/// </summary>
		/// <returns></returns>
		public static string PMDesignator()
		{
			return StringUtil.ChooseNonEmpty("PM", System.Globalization.DateTimeFormatInfo.CurrentInfo.PMDesignator);
		
		}


		/// <summary>
		/// Returns an "appropriate" textual representation of an abbreviated
		/// date out of the provided <c>DateTime</c> object using the provided
		/// format.  If the provided format is empty, or null, then the function
		/// will return <c>DateTime.toShorDateString</c>
		/// </summary>
		/// <param name="date"></param>
		/// <param name="dateFormat"></param>
		/// <returns></returns>
		public static string GetShortDateString(DateTime date, string dateFormat)
		{
			// A null or empty format falls back to the culture's short date pattern.
			if ((dateFormat == null) || (dateFormat.Length == 0))
				return date.ToShortDateString();
			else
				return date.ToString(dateFormat);
		}

		/// <summary>
		/// Returns an "appropriate" textual representation of the specified
		/// number of minutes and the hour format.
		/// </summary>
		/// <param name="minutes"></param>
		/// <param name="hourFormat"></param>
		/// <returns></returns>
		public static string GetTimeString(int minutes, HourFormatType hourFormat)
		{
			TimeStrings times = GetTimeStrings(minutes, hourFormat);

			// Example: 810 minutes with AMPMAppended in en-US gives "1" + ":" + "30" + " PM" =
			// "1:30 PM". The suffix and its space are added only when non-empty.
			string s = times.Line1 + 
				System.Globalization.DateTimeFormatInfo.CurrentInfo.TimeSeparator +
				times.Line2;

			if (times.Line3.Length > 0)
				s += " " + times.Line3;

			return s;
		}

		/// <summary>
		/// Returns an instance of the <c>TimeStrings</c> structure.
		/// </summary>
		/// <param name="minutes"></param>
		/// <param name="hourFormat"></param>
		/// <returns></returns>
		public static TimeStrings GetTimeStrings(int minutes, HourFormatType hourFormat)
		{
			// Minutes past one day wrap: 1500 gives hour 1, minute 0. Negative input gives
			// negative parts, because C# remainder keeps the sign.
			int h = ((minutes / 60) % 24);	// ensure the hour is within a day
			int m = (minutes % 60);						// ensure the minute is within a minute...

			string s = string.Empty;

			switch (hourFormat)
			{
				case HourFormatType.Hours24:
					break;
				// Only hours above 12 are reduced, so 0 stays 0, 12 stays 12 and 13 becomes 1.
				case HourFormatType.Hours12:
					if (h > 12)
						h = h - 12;
					break;
				// Unknown format values are treated as AMPM0. Hour 12 gets the PM
				// designator.
				case HourFormatType.AMPM0:
				default:
					if (h < 12)
						s = AMDesignator();
					else
						s = PMDesignator();

					if (h > 12)
						h = h - 12;
					break;
				// Tests h > 12 rather than h < 12, so hour 12 gets the AM designator here.
				case HourFormatType.AMPM1:
					if (h > 12)
						s = PMDesignator();
					else
						s = AMDesignator();

					if (h > 12)
						h = h - 12;
					break;
				// The designator is shown only on the full hour: 13:00 gives "1", "00", "PM",
				// while 13:30 gives "1", "30", "".
				case HourFormatType.AMPMOnce:
					if (m == 0)
					{
						if (h < 12)
							s = AMDesignator();
						else
							s = PMDesignator();
					}

					if (h > 12)
						h = h - 12;
					break;
			}

			// Minutes are zero-padded to two digits, hours are not: 9:05.
			return new TimeStrings(h.ToString(), string.Format("{0:00}", m), s); 
		}

		/// <summary>
		/// Provided that values that are not within the boundaries of the
		/// specified day, function will return the value supplied in <c>day</c>
		/// that has been made to be within it's boundary.
		/// </summary>
		/// <param name="year"></param>
		/// <param name="month"></param>
		/// <param name="day"></param>
		/// <returns></returns>
		public static int LimitDay(int year, int month, int day)
		{
			int[] days = {31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};
			int tempDays = day;

			// A month outside 1-12 throws IndexOutOfRangeException; LimitMonth yields a valid
			// month. Example: (2023, 2, 31) is capped to 29 here, then to 28 below.
			if (day > days[month - 1])
				tempDays = days[month - 1];

			// Applies only to February: 29 becomes 28 when the year is not divisible by 4, so
			// (2024, 2, 31) gives 29.
			if (month == 2)
				if ((tempDays == 29) && (year % 4 != 0))
					tempDays = 28;

			return tempDays;
		}
		/// <summary>
		/// Provided that value that are not within the boundaries of the specified
		/// month, function will return the value supplied in <c>month</c> that has been
		/// made to be within it's boundaries.
		/// </summary>
		/// <param name="month"></param>
		/// <returns></returns>
		public static int LimitMonth(int month)
		{
			int tempMonth = month;

			if (tempMonth > 12)
				tempMonth = 12;

			if (tempMonth < 1)
				tempMonth = 1;

			return tempMonth;
		}
		/// <summary>
		/// Provided that value that are not within the boundaries of the specified
		/// year, function will return the value supplied in <c>year</c> that has been
		/// made to be within it's boundaries.
		/// </summary>
		/// <param name="year"></param>
		/// <returns></returns>
		public static int LimitYear(int year)
		{
			// Limit the year to 0-9999
			int tempYear = year;

			// Clamps to 1-9999, the year range DateTime accepts.
			if (tempYear > 9999)
				tempYear = 9999;

			if (tempYear < 1)
				tempYear = 1;

			return tempYear;
		}
		/// <summary>
		///		Converts the ISO string to a DateTime object
		///		The ISO string must be in the format YYYYMMDD"T"HHmmss without "-" or ":" separators 
		///		e.g. 20040613T110753
		///		No sanity check is done - assumes "T" is at char index 8. If date/time are invalid then
		///		DateTime constructor will throw an exception.
		/// </summary>
		/// <param name="s">An ISO date time string</param>
		/// <returns>a DateTime one s represents valid date/time; otherwise unexpected results</returns>
		public static System.DateTime IsoToDateTime (string s)
		{
			int day, month;
			// Reads fixed offsets and skips index 8 without checking it. "20040613T110753" gives
			// 2004-06-13 11:07:53. Strings shorter than 15 characters throw
			// ArgumentOutOfRangeException, and non-digits throw FormatException.
			int year = Int32.Parse(s.Substring(0,4));
			month = Int32.Parse(s.Substring(4,2));
			day = Int32.Parse(s.Substring(6,2));
			int hour = Int32.Parse(s.Substring(9,2));
			int minute = Int32.Parse(s.Substring(11,2));
			int second = Int32.Parse(s.Substring(13,2));
			return new DateTime(year, month, day, hour, minute, second);
		}
		/// <summary>
		///		Converts the given Datetime to ISO
		/// The ISO string must be in the format YYYYMMDD"T"HHmmss without "-" or ":" separators 
		///		e.g. 20040613T110753
		/// </summary>
		/// <param name="dt">System.DateTime obj to convert</param>
		/// <returns>The ISO representation of the date</returns>
		public static string DateTimeToIso (System.DateTime dt)
		{
			string			dateTime;		// the ISO representation of the date

			// Month, day, hour, minute and second are zero-padded to two digits: 2004-06-13
			// 11:07:53 gives "20040613T110753".
			dateTime = "" + dt.Year + IntToZStr(dt.Month, 2) + IntToZStr(dt.Day, 2) +
				"T" + IntToZStr(dt.Hour, 2) + IntToZStr(dt.Minute, 2) + IntToZStr(dt.Second, 2);

			return dateTime;
		}

		/// <summary>
		///	Converts an int to a right-justified, zero padded string
		/// </summary>
		/// <param name="i">Integer to convert</param>
		/// <param name="l">total length of the string</param>
		/// <returns>Right-justified, zero padded string</returns>
		private static string IntToZStr(int i, int l)
		{
			string s = i.ToString();
			// Prepends zeros until the length reaches l. Longer strings are returned unchanged.
			for (;s.Length < l; s = "0" + s);
			return s;
		}
    }
}
