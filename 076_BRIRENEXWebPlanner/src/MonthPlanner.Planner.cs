/*
 * Declares the month planner's settings and state, and the private helpers that create, delete and
 * store events. Plain appearance and behaviour settings live in ViewState through GetViewState,
 * which returns a fixed default until a value is set. SequenceNumber lives in the session under
 * UniqueID, and the style objects live in fields. Event changes go through InsertPlannerEvent and
 * DeletePlannerEvent: each raises its -ing event, stops when a handler refuses, updates _events,
 * and, when DataSourceID is set, sends the values built by EventValues to the data source view.
 * New keys come from NextKey when AutoIncrementKey is set.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner
{
	// The members the month planner's files call and declare nowhere else (its properties F to Z among them).
	public partial class MonthPlanner
	{
		/// <summary>
		/// These are kept in fields, unlike the ViewState-backed settings further down.
		/// </summary>
		private long _layer;
		private bool _preserveApplicationEvents;
		/// <summary>
		/// The sidebar is created up front, so SideBar is not null unless someone sets it to null.
		/// </summary>
		private PlannerSideBar _sideBar = new PlannerSideBar();

		[Category("Behavior"), Description("The layer of the events shown."), DefaultValue(0L)]
		public long Layer
		{
			get { return _layer; }
			set { _layer = value; }
		}

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		public PopupEdit PopupEdit
		{
			get { return _popupEdit; }
			set { _popupEdit = value; }
		}

		[Category("Behavior"), Description("Keeps the events the application added when the data store is read again."), DefaultValue(false)]
		public bool PreserveApplicationEvents
		{
			get { return _preserveApplicationEvents; }
			set { _preserveApplicationEvents = value; }
		}

		/// <summary>First day of the six weeks the month grid shows.</summary>
		[Browsable(false)]
		public DateTime RetrievalStartDate
		{
			// Row 0, column 0 is the top-left cell of the 6×7 grid.
			get { return MonthPlannerUtil.CellToDate(this, 0, 0); }
		}

		/// <summary>The day after the last day of the six weeks the month grid shows.</summary>
		[Browsable(false)]
		public DateTime RetrievalEndDate
		{
			// Row 5, column 6 is the bottom-right cell. AddDays(1) makes the end exclusive: if
			// that cell is 10 Feb, the end is 11 Feb, so a test of start <= d < end still takes in
			// the whole last day.
			get { return MonthPlannerUtil.CellToDate(this, 5, 6).AddDays(1); }
		}

		[Browsable(false)]
		public PlannerSideBar SideBar
		{
			get { return _sideBar; }
			set { _sideBar = value; }
		}

		// ---- appearance and behaviour set from the page, kept in the view state ----

		private T GetViewState<T>(string key, T defaultValue)
		{
			// A missing key yields the default instead of a stored value. The default is evaluated
			// on every read, so Month and Year follow today's date until they are set.
			object o = ViewState[key];
			// The stored object must be a T, because this unboxing cast throws otherwise.
			return o == null ? defaultValue : (T)o;
		}

		/// <summary>Prefix of the element ids, CSS classes and script names the planner renders.</summary>
		[Browsable(false)]
		public string ElementID
		{
			// Falls back to ClientID while no id has been set or the id set is empty.
			get { return string.IsNullOrEmpty(_elementID) ? ClientID : _elementID; }
			set { _elementID = value; }
		}

		/// <summary>Prefix of the session keys the planner keeps its state under.</summary>
		[Browsable(false)]
		public string ViewStateID
		{
			// Using UniqueID keeps the session keys of two planners on one page apart.
			get { return UniqueID; }
		}

		/// <summary>True while rendered for the designer (or as if it were).</summary>
		internal bool Designing
		{
			// The setter changes only the simulated flag, so setting false cannot turn off a real
			// DesignMode.
			get { return _simulateDesigning || DesignMode; }
			set { _simulateDesigning = value; }
		}

		[Category("Behavior"), Description("The user the events are shown for; owners and admin rights decide what may be changed.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public PlannerUser User
		{
			get { return _user; }
			set { _user = value; }
		}

		[Category("Appearance"), Description("The month shown (1 to 12).")]
		public int Month
		{
			get { return GetViewState("Month", DateTime.Today.Month); }
			// The setter stores what DateUtil.LimitMonth returns, so reading the property back
			// gives that value, which need not be the value given.
			set { ViewState["Month"] = DateUtil.LimitMonth(value); }
		}

		[Category("Appearance"), Description("The year shown.")]
		public int Year
		{
			get { return GetViewState("Year", DateTime.Today.Year); }
			// The same applies here, with DateUtil.LimitYear.
			set { ViewState["Year"] = DateUtil.LimitYear(value); }
		}

		[Category("Appearance"), Description("The first day of the week."), DefaultValue(DayOfWeek.Sunday)]
		public DayOfWeek StartDay
		{
			get { return GetViewState("StartDay", DayOfWeek.Sunday); }
			set { ViewState["StartDay"] = value; }
		}

		[Category("Behavior"), Description("Events cannot be changed."), DefaultValue(false)]
		public bool ReadOnly
		{
			get { return GetViewState("ReadOnly", false); }
			set { ViewState["ReadOnly"] = value; }
		}

		[Category("Appearance"), Description("Shows the day numbers of the previous and next month."), DefaultValue(true)]
		public bool ShowDaysInOtherMonth
		{
			get { return GetViewState("ShowDaysInOtherMonth", true); }
			set { ViewState["ShowDaysInOtherMonth"] = value; }
		}

		[Category("Behavior"), Description("Events may overlap."), DefaultValue(true)]
		public bool OverlapAllowed
		{
			get { return GetViewState("OverlapAllowed", true); }
			set { ViewState["OverlapAllowed"] = value; }
		}

		[Category("Behavior"), Description("How cells are selected."), DefaultValue(SelectMode.SingleSelect)]
		public SelectMode SelectionMode
		{
			get { return GetViewState("SelectionMode", SelectMode.SingleSelect); }
			set { ViewState["SelectionMode"] = value; }
		}

		[Category("Behavior"), Description("Cells can be selected with the keyboard."), DefaultValue(false)]
		public bool KeyboardEnabled
		{
			get { return GetViewState("KeyboardEnabled", false); }
			set { ViewState["KeyboardEnabled"] = value; }
		}

		[Category("Appearance"), Description("Width in pixels of the bars an event is resized with."), DefaultValue(4)]
		public int TrackBarWidth
		{
			get { return GetViewState("TrackBarWidth", 4); }
			set { ViewState["TrackBarWidth"] = value; }
		}

		[Category("Appearance"), Description("Direction of the gradient from BackColor to BackColorTo."), DefaultValue(GradientDirection.Vertical)]
		public GradientDirection GradientDirection
		{
			get { return GetViewState("GradientDirection", GradientDirection.Vertical); }
			set { ViewState["GradientDirection"] = value; }
		}

		[Category("Appearance"), Description("Colour of the selected cells.")]
		public Color SelectionColor
		{
			get { return GetViewState("SelectionColor", Color.LightSteelBlue); }
			set { ViewState["SelectionColor"] = value; }
		}

		[Category("Appearance"), Description("Text colour of the selected cells.")]
		public Color SelectionForeColor
		{
			get { return GetViewState("SelectionForeColor", Color.Black); }
			set { ViewState["SelectionForeColor"] = value; }
		}

		[Category("Appearance"), DefaultValue(true)]
		public bool ShowTitle
		{
			get { return GetViewState("ShowTitle", true); }
			set { ViewState["ShowTitle"] = value; }
		}

		[Category("Appearance"), DefaultValue(true)]
		public bool ShowYearInTitle
		{
			get { return GetViewState("ShowYearInTitle", true); }
			set { ViewState["ShowYearInTitle"] = value; }
		}

		[Category("Appearance"), DefaultValue(true)]
		public bool ShowPreviousYear
		{
			get { return GetViewState("ShowPreviousYear", true); }
			set { ViewState["ShowPreviousYear"] = value; }
		}

		[Category("Appearance"), DefaultValue(true)]
		public bool ShowPreviousMonth
		{
			get { return GetViewState("ShowPreviousMonth", true); }
			set { ViewState["ShowPreviousMonth"] = value; }
		}

		[Category("Appearance"), DefaultValue(true)]
		public bool ShowNextYear
		{
			get { return GetViewState("ShowNextYear", true); }
			set { ViewState["ShowNextYear"] = value; }
		}

		[Category("Appearance"), DefaultValue(true)]
		public bool ShowNextMonth
		{
			get { return GetViewState("ShowNextMonth", true); }
			set { ViewState["ShowNextMonth"] = value; }
		}

		[Browsable(false)]
		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set { _selectedIndex = value; }
		}

		/// <summary>Number of the render a posted-back page comes from; kept in the session.</summary>
		[Browsable(false)]
		public int SequenceNumber
		{
			get
			{
				// With no Context, as in the designer, or with no session, the getter returns 0.
				// Each planner uses its own key, UniqueID plus MSEQUENCE_NUMBER.
				object o = Context == null || Context.Session == null ? null : Context.Session[UniqueID + MSEQUENCE_NUMBER];
				return o == null ? 0 : (int)o;
			}
			set
			{
				// Without a session the value is dropped, and the getter keeps returning 0.
				if (Context != null && Context.Session != null) Context.Session[UniqueID + MSEQUENCE_NUMBER] = value;
			}
		}

		// ---- the setting objects behind the fields of MonthPlanner.cs ----

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public PlannerTitleStyle TitleStyle { get { return _plannerTitleStyle; } }

		/// <summary>
		/// These objects are get-only, so the designer persists their contents (Content visibility)
		/// as inner elements instead of replacing the objects.
		/// </summary>
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public MonthPlannerStyle TodayStyle { get { return _todayDayStyle; } }

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public MonthPlannerStyle OtherMonthDayStyle { get { return _otherMonthDayStyle; } }

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public MonthPlannerStyle InactiveDayStyle { get { return _inactiveDayStyle; } }

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public InactiveDays InactiveDays { get { return _inactiveDays; } }

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public DayNames DayNames { get { return _dayNames; } set { _dayNames = value; } }

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public MonthNames MonthNames { get { return _monthNames; } set { _monthNames = value; } }

		[Category("Appearance"), PersistenceMode(PersistenceMode.InnerProperty)]
		public PeriodStyleCollection PeriodStyles { get { return _periodStyles; } }

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public MonthPlannerGlyphs Glyphs { get { return _glyphs; } }

		// ---- helpers the month planner's files call ----

		/// <summary>The data columns of a row, by name.</summary>
		private HybridDictionary GetColumnPropertyDescriptors(object row)
		{
			// Uses the indexer rather than Add, so a duplicate name replaces the earlier
			// descriptor instead of throwing.
			HybridDictionary result = new HybridDictionary();
			foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(row))
				result[descriptor.Name] = descriptor;
			return result;
		}

		/// <summary>The first cell of the grid (row by row) that can be selected: a day of the month shown
		/// (or of the neighbouring months when they are shown), not an inactive week day, not in a read-only period.
		/// Column -1 when there is none.</summary>
		private MonthPlannerCell FirstSelectableCell()
		{
			// Scans row by row, left to right; the first cell that qualifies wins.
			for (int row = 0; row < 6; row++)
			{
				for (int col = 0; col < 7; col++)
				{
					DateTime date = MonthPlannerUtil.CellToDate(this, row, col);
					// Compares only the month number, and skips other months' days only when
					// ShowDaysInOtherMonth is false.
					if (date.Month != Month && !ShowDaysInOtherMonth) continue;
					// DayFlags is indexed by the DayOfWeek value (Sunday 0 to Saturday 6), not by
					// the column, so StartDay does not shift it.
					if (_inactiveDays.DayFlags[(int)date.DayOfWeek]) continue;
					bool readOnlyPeriod = false;
					// Only dates are compared, with both ends inclusive. A read-only period from 3
					// to 5 March therefore covers 5 March even when EndDate is 5 March at 00:00.
					// Any single covering period is enough.
					foreach (PeriodStyle period in _periodStyles)
						if (period.ReadOnly && date.Date >= period.StartDate.Date && date.Date <= period.EndDate.Date)
							readOnlyPeriod = true;
					if (!readOnlyPeriod) return new MonthPlannerCell(col, row);
				}
			}
			// Both coordinates are -1 when no cell qualifies, for example when every week day is
			// inactive.
			return new MonthPlannerCell(-1, -1);
		}

		/// <summary>Creates an event from the default event over the selected cells, with the caption typed.</summary>
		private void CreatePlannerEvent()
		{
			// Clone gives the copy its own OtherColumns, Text, Caption and style, so editing the
			// new event leaves _defaultEvent untouched. Owner is reset because MemberwiseClone
			// copies the default event's owner.
			PlannerEvent plannerEvent = (PlannerEvent)_defaultEvent.Clone();
			plannerEvent.Owner = this;
			plannerEvent.Origin = EventOrigin.Application;
			plannerEvent.PlannerStartTime = _selectedEventBegin;
			plannerEvent.PlannerEndTime = _selectedEventEnd;
			// A null caption keeps the caption text copied from the default event.
			if (_selectedEventCaption != null) plannerEvent.Caption.Text = _selectedEventCaption;
			// Without AutoIncrementKey, the key stays whatever the default event carries.
			if (AutoIncrementKey) plannerEvent.Key = NextKey();
			InsertPlannerEvent(plannerEvent);
		}

		/// <summary>A moved occurrence of a recurring event becomes an event of its own.</summary>
		private void CreateExceptionEvent(PlannerEvent series, DateTime startTime, DateTime endTime)
		{
			PlannerEvent plannerEvent = (PlannerEvent)series.Clone();
			plannerEvent.Owner = this;
			// Emptying Recurrency turns the copy into a single event, and clearing Selected stops
			// it from showing as selected along with the series.
			plannerEvent.Recurrency = string.Empty;
			plannerEvent.Selected = false;
			plannerEvent.PlannerStartTime = startTime;
			plannerEvent.PlannerEndTime = endTime;
			// Without AutoIncrementKey the key is emptied, so the exception does not reuse the
			// series' key.
			plannerEvent.Key = AutoIncrementKey ? NextKey() : string.Empty;
			InsertPlannerEvent(plannerEvent);
		}

		private void InsertPlannerEvent(PlannerEvent plannerEvent)
		{
			PlannerEventInsertingEventArgs inserting = new PlannerEventInsertingEventArgs(plannerEvent);
			OnEventInserting(inserting);
			// A handler that sets AllowInsert to false drops the event: nothing is added, nothing
			// is stored, and EventInserted is not raised.
			if (!inserting.AllowInsert) return;

			// The event joins _events before the data source is called.
			_events.Add(plannerEvent);
			if (DataSourceID != string.Empty)
				GetData().Insert(EventValues(plannerEvent), new DataSourceViewOperationCallback(OnDataSourceViewOperationCallback));
			OnEventInserted(new PlannerEventEventArgs(plannerEvent));
		}

		/// <summary>Deletes an event when the EventDeleting handlers allow it.</summary>
		private void DeletePlannerEvent(PlannerEvent plannerEvent)
		{
			PlannerEventDeletingEventArgs deleting = new PlannerEventDeletingEventArgs(plannerEvent);
			OnEventDeleting(deleting);
			if (!deleting.AllowDelete) return;

			// The event is removed before EventDeleted is raised, so handlers already see the
			// planner without it.
			RemoveFromDataSource(plannerEvent);
			OnEventDeleted(new PlannerEventEventArgs(plannerEvent));
		}

		/// <summary>Removes an event from the planner and, with a data source, its row.</summary>
		private void RemoveFromDataSource(PlannerEvent plannerEvent)
		{
			// The event leaves _events even without a data source. For a data source, the row is
			// identified by KeyField mapped to the event's Key.
			_events.Remove(plannerEvent);
			if (DataSourceID == string.Empty) return;
			HybridDictionary keys = new HybridDictionary();
			keys.Add(KeyField, plannerEvent.Key);
			GetData().Delete(keys, EventValues(plannerEvent), new DataSourceViewOperationCallback(OnDataSourceViewOperationCallback));
		}

		// the values of an event's row, under the field names set (as UpdateDataSource writes them)
		private HybridDictionary EventValues(PlannerEvent plannerEvent)
		{
			HybridDictionary values = new HybridDictionary();
			// A field is written only when its name is set. With AutoIncrementKey the key is left
			// out of the values, though RemoveFromDataSource still passes it in the keys.
			if (KeyField != string.Empty && !AutoIncrementKey) values.Add(KeyField, plannerEvent.Key);
			if (SubjectField != string.Empty) values.Add(SubjectField, plannerEvent.Caption.Text);
			if (StartTimeField != string.Empty) values.Add(StartTimeField, plannerEvent.PlannerStartTime);
			if (EndTimeField != string.Empty) values.Add(EndTimeField, plannerEvent.PlannerEndTime);
			if (NotesField != string.Empty) values.Add(NotesField, plannerEvent.Notes);
			// The first-occurrence fields receive the same PlannerStartTime and PlannerEndTime as
			// the start and end fields.
			if (FirstStartTimeField != string.Empty) values.Add(FirstStartTimeField, plannerEvent.PlannerStartTime);
			if (FirstEndTimeField != string.Empty) values.Add(FirstEndTimeField, plannerEvent.PlannerEndTime);
			if (ResourceField != string.Empty) values.Add(ResourceField, plannerEvent.ResourceID);
			if (RecurrencyField != string.Empty) values.Add(RecurrencyField, plannerEvent.Recurrency);
			// Other columns are written last through the indexer, so a column with a mapped
			// field's name wins. With SubjectField "Subject", OtherColumns["Subject"] replaces the
			// caption text.
			foreach (DictionaryEntry entry in plannerEvent.OtherColumns)
				values[entry.Key] = entry.Value;
			return values;
		}

		// one above the largest numeric key of the events
		private string NextKey()
		{
			// Keys that do not parse are skipped, and the count starts at 0. Keys "7", "abc" and
			// "12" give "13", and with no numeric keys the result is "1".
			long max = 0;
			foreach (PlannerEvent plannerEvent in _events)
			{
				long key;
				if (long.TryParse(plannerEvent.Key, out key) && key > max) max = key;
			}
			return (max + 1).ToString();
		}
	}
}
