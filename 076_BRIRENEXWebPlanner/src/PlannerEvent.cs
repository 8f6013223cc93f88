using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// An event (appointment) of a planner. PlannerStartTime and PlannerEndTime hold the times as given;
	/// the cells, offsets and precisions (minutes from the start of the day) are where the owning planner's
	/// type places it, and StartTime/EndTime are read and set through the owner when it computes event times.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PlannerEvent : ICloneable
	{
		[NonSerialized]
		private IPlanner _owner;
		private DateTime _plannerStartTime;
		private DateTime _plannerEndTime;
		private DateTime _recurrencyStartTimeFirst;
		private DateTime _recurrencyEndTimeFirst;
		private string _recurrency = string.Empty;
		private string _key = string.Empty;
		private string _notes = string.Empty;
		private string _hint = string.Empty;
		private string _ownerID = string.Empty;
		private Hashtable _otherColumns = new Hashtable();
		private ListItemCollection _text = new ListItemCollection();
		private PlannerEventCaption _caption = new PlannerEventCaption();
		private Style _style = new Style();

		public PlannerEvent() { }

		public PlannerEvent(IPlanner owner)
		{
			_owner = owner;
		}

		// placement, set by the planner type
		public int BeginCell;
		public int EndCell;
		public int BeginOffset;
		public int EndOffset;
		public int BeginPrecision;
		public int EndPrecision;
		public int BeginExt = -1;
		public int EndExt = -1;
		public int Position;
		public int Conflicts;
		public int ConflictPos;

		[Browsable(false)]
		public IPlanner Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		// true when the owner's planner type computes the times (the month planner keeps them as given)
		private bool OwnerPlaces
		{
			get { return _owner != null && _owner.HasFeature(Features.CalculateEventTimes); }
		}

		/// <summary>The start as given.</summary>
		public DateTime PlannerStartTime
		{
			get { return _plannerStartTime; }
			set { _plannerStartTime = value; }
		}

		/// <summary>The end as given.</summary>
		public DateTime PlannerEndTime
		{
			get { return _plannerEndTime; }
			set { _plannerEndTime = value; }
		}

		/// <summary>The start as the owner's planner type places it; setting it places the event.</summary>
		public DateTime StartTime
		{
			get { return OwnerPlaces ? _owner.GetEventTime(this, TimeBoundaries.Start) : _plannerStartTime; }
			set
			{
				if (!OwnerPlaces) _plannerStartTime = value;
				else _owner.SetEventTime(this, TimeBoundaries.Start, value);
			}
		}

		/// <summary>The end as the owner's planner type places it; setting it places the event.</summary>
		public DateTime EndTime
		{
			get { return OwnerPlaces ? _owner.GetEventTime(this, TimeBoundaries.End) : _plannerEndTime; }
			set
			{
				if (!OwnerPlaces) _plannerEndTime = value;
				else _owner.SetEventTime(this, TimeBoundaries.End, value);
			}
		}

		public DateTime RecurrencyStartTimeFirst
		{
			get { return _recurrencyStartTimeFirst; }
			set { _recurrencyStartTimeFirst = value; }
		}

		public DateTime RecurrencyEndTimeFirst
		{
			get { return _recurrencyEndTimeFirst; }
			set { _recurrencyEndTimeFirst = value; }
		}

		/// <summary>The recurrence rule (see PlanRecurr); empty for a single event.</summary>
		public string Recurrency
		{
			get { return _recurrency; }
			set { _recurrency = value == null ? string.Empty : value; }
		}

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public string Notes
		{
			get { return _notes; }
			set { _notes = value; }
		}

		public string Hint
		{
			get { return _hint; }
			set { _hint = value; }
		}

		/// <summary>UserID of the planner user who owns the event.</summary>
		public string OwnerID
		{
			get { return _ownerID; }
			set { _ownerID = value; }
		}

		public int ResourceID { get; set; }

		public bool InHeader { get; set; }
		public bool AutoHeaderPositioning { get; set; }
		public bool Selected { get; set; }
		public bool Editing { get; set; }
		public bool Flagged { get; set; }
		public bool ShowvCalendarFile { get; set; }
		public bool ShowCustomGlyph { get; set; }
		public bool ShowSelection { get; set; }
		public bool FixedSize { get; set; }
		public bool FixedPosition { get; set; }
		public bool AllowDelete { get; set; }
		public bool ReadOnly { get; set; }
		public bool UseTemplate { get; set; }
		public ShowViewTargetOptions ShowViewTarget { get; set; }
		public EventOrigin Origin { get; set; }
		public WebPlannerAlignment Alignment { get; set; }

		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Color SelectionColor { get; set; }
		public Color SelectionFontColor { get; set; }
		public Color TrackBarColor { get; set; }
		public Color FlagColor { get; set; }

		public FontInfo Font
		{
			get { return _style.Font; }
		}

		/// <summary>The lines of the event's text.</summary>
		public ListItemCollection Text
		{
			get { return _text; }
		}

		public PlannerEventCaption Caption
		{
			get { return _caption; }
		}

		/// <summary>Data columns of the event's row beyond the mapped ones.</summary>
		[Browsable(false)]
		public Hashtable OtherColumns
		{
			get { return _otherColumns; }
		}

		public void AddOtherColumn(string name, object value)
		{
			_otherColumns[name] = value;
		}

		/// <summary>True when the given start (and, with <paramref name="both"/>, the end) carries a date.</summary>
		public bool TimesAreSet(bool both)
		{
			bool start = _plannerStartTime.Date != new DateTime(0);
			if (!both) return start;
			return start && _plannerEndTime.Date != new DateTime(0);
		}

		/// <summary>An event is shown when its times are set and it does not end before it starts.</summary>
		public bool CanBeDisplayed()
		{
			return TimesAreSet(true) && _plannerEndTime >= _plannerStartTime;
		}

		public DateTime GetItemStartTime()
		{
			return StartTime;
		}

		public DateTime GetItemEndTime()
		{
			return EndTime;
		}

		/// <summary>Has the owner compute the cells and precisions from the given times.</summary>
		public void SetPrecision()
		{
			if (_owner != null && _owner.HasFeature(Features.CalculateEventPrecision)) _owner.SetPrecision(this);
		}

		/// <summary>Places the event again from its given times.</summary>
		public void UpdateTimes()
		{
			if (!OwnerPlaces) return;
			_owner.SetEventTime(this, TimeBoundaries.Start, _plannerStartTime);
			_owner.SetEventTime(this, TimeBoundaries.End, _plannerEndTime);
		}

		/// <summary>Takes over the colours of another event (the default event).</summary>
		public void SetColors(PlannerEvent source)
		{
			BackColor = source.BackColor;
			ForeColor = source.ForeColor;
			SelectionColor = source.SelectionColor;
			SelectionFontColor = source.SelectionFontColor;
			TrackBarColor = source.TrackBarColor;
			FlagColor = source.FlagColor;
			_caption.BackColor = source.Caption.BackColor;
			_caption.BackColorTo = source.Caption.BackColorTo;
			_caption.ForeColor = source.Caption.ForeColor;
		}

		public object Clone()
		{
			PlannerEvent copy = (PlannerEvent)MemberwiseClone();
			copy._otherColumns = (Hashtable)_otherColumns.Clone();
			copy._text = new ListItemCollection();
			foreach (ListItem item in _text) copy._text.Add(item.Text);
			copy._caption = (PlannerEventCaption)_caption.Clone();
			copy._style = new Style();
			copy._style.CopyFrom(_style);
			return copy;
		}
	}

	/// <summary>The caption bar of an event.</summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PlannerEventCaption : ICloneable
	{
		private Style _style = new Style();
		private string _text = string.Empty;
		private string _hint = string.Empty;

		public string Text { get { return _text; } set { _text = value == null ? string.Empty : value; } }
		public string Hint { get { return _hint; } set { _hint = value == null ? string.Empty : value; } }
		private CaptionType _captionStyle = CaptionType.TimeText;

		/// <summary>What the caption bar shows: by default the times and the text.</summary>
		[DefaultValue(CaptionType.TimeText)]
		public CaptionType CaptionStyle { get { return _captionStyle; } set { _captionStyle = value; } }
		public WebPlannerAlignment Alignment { get; set; }
		public Color BackColor { get; set; }
		public Color BackColorTo { get; set; }
		public Color ForeColor { get; set; }
		public GradientDirection GradientDirection { get; set; }
		public bool FixedHeight { get; set; }
		public int Height { get; set; }

		public FontInfo Font
		{
			get { return _style.Font; }
		}

		public object Clone()
		{
			PlannerEventCaption copy = (PlannerEventCaption)MemberwiseClone();
			copy._style = new Style();
			copy._style.CopyFrom(_style);
			return copy;
		}
	}
}
