using System;
using System.ComponentModel;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// The planner's mode: which planner type it emulates (by its name, see the constants of
	/// <see cref="PlannerType"/>), the current date and the period shown. The period dates are the stored
	/// values as the planner type maps them (a month type always shows the whole month of CurrentDate).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PlannerMode
	{
		private string _plannerTypeName = BRIRENEX.WebPlanner.PlannerType.Day;
		private PlannerType _plannerType = new PlannerTypeDay();
		private DateTime _currentDate = DateTime.Today;
		private DateTime _periodStartDate = DateTime.Today;
		private DateTime _periodEndDate = DateTime.Today;
		private string _dateTimeFormat = string.Empty;
		private DayMapType _dayMapping = DayMapType.MultiDay;
		private int _numberOfWeeksToShow = 1;
		private int _startAtWeek = 1;
		private DayOfWeek _weekStart = DayOfWeek.Sunday;

		/// <summary>Name of the planner type emulated ("Day", "Week", "Month", ...).</summary>
		public string PlannerType
		{
			get { return _plannerTypeName; }
			set
			{
				_plannerTypeName = value;
				_plannerType = CreatePlannerType(value);
			}
		}

		[Browsable(false)]
		public PlannerType Type
		{
			get { return _plannerType; }
		}

		public DateTime CurrentDate
		{
			get { return _currentDate; }
			set { _currentDate = value; }
		}

		public DateTime PeriodStartDate
		{
			get { return _plannerType.PeriodStartDate(this, _periodStartDate); }
			set { _periodStartDate = value; }
		}

		public DateTime PeriodEndDate
		{
			get { return _plannerType.PeriodEndDate(this, _periodEndDate); }
			set { _periodEndDate = value; }
		}

		/// <summary>Date format of the captions; empty for the culture's short date.</summary>
		public string DateTimeFormat
		{
			get { return _dateTimeFormat; }
			set { _dateTimeFormat = value == null ? string.Empty : value; }
		}

		public DayMapType DayMapping
		{
			get { return _dayMapping; }
			set { _dayMapping = value; }
		}

		public int NumberOfWeeksToShow
		{
			get { return _numberOfWeeksToShow; }
			set { _numberOfWeeksToShow = value; }
		}

		public int StartAtWeek
		{
			get { return _startAtWeek; }
			set { _startAtWeek = value; }
		}

		public DayOfWeek WeekStart
		{
			get { return _weekStart; }
			set { _weekStart = value; }
		}

		[Browsable(false)]
		public bool TimeOfDayDisplayed
		{
			get { return _plannerType.TimeOfDayDisplayed; }
		}

		public DateTime StartOfMonth()
		{
			return _plannerType.StartOfMonth(this);
		}

		public TimeStrings GetTimeStrings(int index, int position, PlannerDisplay display, PlannerSideBar sideBar)
		{
			return _plannerType.GetTimeStrings(index, position, this, display, sideBar);
		}

		private static PlannerType CreatePlannerType(string name)
		{
			switch (name)
			{
				case BRIRENEX.WebPlanner.PlannerType.Week: return new PlannerTypeWeek();
				case BRIRENEX.WebPlanner.PlannerType.Month: return new PlannerTypeMonth();
				case BRIRENEX.WebPlanner.PlannerType.MultiMonth: return new PlannerTypeMultiMonth();
				case BRIRENEX.WebPlanner.PlannerType.Timeline: return new PlannerTypeTimeline();
				case BRIRENEX.WebPlanner.PlannerType.DayPeriod: return new PlannerTypeDayPeriod();
				case BRIRENEX.WebPlanner.PlannerType.HalfDayPeriod: return new PlannerTypeHalfDayPeriod();
				case BRIRENEX.WebPlanner.PlannerType.ActiveDay: return new PlannerTypeActiveDay();
				case BRIRENEX.WebPlanner.PlannerType.DisjunctDay: return new PlannerTypeDisjunctDay();
				default: return new PlannerTypeDay();
			}
		}
	}
}
