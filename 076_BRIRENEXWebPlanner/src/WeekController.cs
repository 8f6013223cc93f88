/*
 * Drives a planner in week mode from a year, a starting month, a week count, a first weekday and a
 * starting week. Each setter that changes a value calls UpdatePlanner, which copies the settings
 * into the planner's Mode and Display. When the control is sited, that copy is wrapped in designer
 * change notifications. Settings survive postbacks through session state keyed by ViewStateID plus
 * the property name. SaveViewState writes them, and LoadViewState and TrackViewState read them
 * back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.Util;
using System.Web.SessionState;

namespace BRIRENEX.WebPlanner
{
	[ToolboxData("<{0}:WeekController runat=server></{0}:WeekController>"),
	ToolboxBitmap(typeof(Controller), "Controller.bmp")]
	public class WeekController : Controller, IController, ISupportInitialize
	{
		/// <summary>
		/// Month and year start at the current date when the controller is created.
		/// </summary>
		private int _month = DateTime.Now.Month;
		private int _startAtWeek = 1;
		private int _weeks = 4;
		private DayOfWeek _weekStart = DayOfWeek.Sunday;
		private int _year = DateTime.Now.Year;

		public WeekController()
		{
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DateTime Date
		{
			get 
			{
				// Always day 1 of the stored month. The setter keeps only year and month, so any
				// day in a month maps to day 1.
				return new DateTime(_year, _month, 1);
			}
			set
			{
				_year	= value.Year;
				_month	= value.Month;
				UpdatePlanner(true);
			}
		}

		[DefaultValue(1),
		NotifyParentProperty(true),
		Description("The number of the starting month.")]
		public int Month
		{
			get
			{
				return _month;
			}
			set
			{
				if (_month != value)
				{
					_month = DateUtil.LimitMonth(value);
					UpdatePlanner(true);
				}
			}
		}

		public override string PlannerTypeName
		{
			get{return "Week";}
		}

		[DefaultValue(4),
		NotifyParentProperty(true),
		Description("The number of weeks to be displayed in the WebPlanner.")]
		public int Weeks
		{
			get
			{
				return _weeks;
			}
			set
			{
				if (_weeks != value)
				{
					// Zero or negative counts throw before anything changes.
					if (value <= 0)
						throw new ArgumentOutOfRangeException("Weeks", value, "Please specify a value larger than zero.");
					_weeks = value;
					UpdatePlanner(true);
				}
			}
		}

		[DefaultValue(DayOfWeek.Sunday),
		NotifyParentProperty(true),
		Description("The first day of the week.")]
		public DayOfWeek WeekStart
		{
			get
			{
				return _weekStart;
			}
			set
			{
				if (_weekStart != value)
				{
					_weekStart = value;
					UpdatePlanner(true);
				}
			}
		}

		[DefaultValue(1),
		NotifyParentProperty(true),
		Description("The startweeks to show in Week mode.")]
		public int StartAtWeek
		{
			get { return _startAtWeek; }
			set
			{
				// Accepts 1 through 5. With no equality check, assigning the current value still
				// refreshes the planner.
				if ((value <= 0) || (value > 5) )
					throw new ArgumentOutOfRangeException("StartAtWeek", value, "Please specify a value larger than zero and lower than 6.");
				_startAtWeek = value;
				UpdatePlanner(true);
			}
		}


		public int Year
		{
			get
			{
				return _year;
			}
			set
			{
				if (_year != value)
				{
					_year = DateUtil.LimitYear(value);
					UpdatePlanner(true);
				}
			}
		}

		public override void Next()
		{
			// Starting from day 1 keeps AddMonths from clamping the day, and December rolls over
			// to January of the next year.
			DateTime nextDate = new DateTime(_year, _month, 1).AddMonths(1);
			SetDate(nextDate);
		}

		public override void Prev()
		{
			DateTime prevDate = new DateTime(_year, _month, 1).AddMonths(- 1);
			SetDate(prevDate);
		}

		protected void SetDate(DateTime newDate)
		{
			_year	= newDate.Year;
			_month	= newDate.Month;
			UpdatePlanner(true);
		}

		protected override void UpdatePlanner(bool refreshPlanner)
		{
			// Nothing is pushed during a batch update, during initialization, or before a planner
			// is attached.
			if (IsUpdating||Initializing) return;
			if (Planner == null) return;

			IComponentChangeService changeService = null;
			// On a design surface, calling OnComponentChanging before the edits and
			// OnComponentChanged after them lets the designer record the planner's change.
			if (refreshPlanner && Site != null)
			{
				changeService = (IComponentChangeService)Site.GetService(typeof(IComponentChangeService));
				if (changeService != null)
					changeService.OnComponentChanging(Planner, null);
			}

			Planner.Mode.CurrentDate = new DateTime(_year, _month, 1);
			Planner.Mode.WeekStart = _weekStart;
			Planner.Display.StartPosition = 0;
			// The range is counted in days over whole weeks: 4 weeks gives positions 0 to 28.
			Planner.Display.EndPosition = _weeks * 7;
			Planner.Mode.NumberOfWeeksToShow = _weeks;
			Planner.Mode.StartAtWeek = _startAtWeek;

			if (changeService != null)
				changeService.OnComponentChanged(Planner, null, null, null);
		}

		protected void LoadFromViewState()
		{
			// Needs a current HTTP context with session enabled.
			HttpSessionState session = System.Web.HttpContext.Current.Session;

			// A missing key leaves the field at its current value.
			object month = session[ViewStateID + "Month"];
			if (month != null) _month = Convert.ToInt32(month);

			object weeks = session[ViewStateID + "Weeks"];
			if (weeks != null) _weeks = Convert.ToInt32(weeks);

			object weekStart = session[ViewStateID + "WeekStart"];
			// WeekStart is stored as the enum itself, so it is cast rather than converted.
			if (weekStart != null) _weekStart = (DayOfWeek)weekStart;

			object year = session[ViewStateID + "Year"];
			if (year != null) _year = Convert.ToInt32(year);

			object startAtWeek = session[ViewStateID + "StartAtWeek"];
			if (startAtWeek != null) _startAtWeek = Convert.ToInt32(startAtWeek);
		}

		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			LoadFromViewState();
		}

		protected override object SaveViewState()
		{
			// Skipped in design mode. The settings go to session state, and the base view state is
			// returned unchanged.
			if (!DesignMode)
			{
				HttpSessionState session = System.Web.HttpContext.Current.Session;
				session = System.Web.HttpContext.Current.Session;

				session[ViewStateID + "Month"] = _month;
				session[ViewStateID + "Weeks"] = _weeks;
				session[ViewStateID + "WeekStart"] = _weekStart;
				session[ViewStateID + "Year"] = _year;
				session[ViewStateID + "StartAtWeek"] = _startAtWeek;
			}

			return base.SaveViewState();
		}

		protected override void TrackViewState()
		{
			// In design mode, neither the session is read nor base tracking started.
			if (!this.DesignMode)
			{
				LoadFromViewState();
				base.TrackViewState();
			}
		}
	}
}
