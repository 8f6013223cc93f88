/*
 * Argument classes for planner events, plus the CellProp holder and the CaptionGlyphs and
 * CaptionHints settings types. Each EventArgs class copies its constructor values into private
 * fields and exposes them through properties. Most properties are read-only, but a few have
 * setters so a handler can change a value on the instance it received: allow flags, statements,
 * hints, colors, cell properties and time strings. Deleting and Inserting arguments derive from
 * PlannerEventEventArgs, while the DT classes hold DateTime values instead of integer cells. The
 * three Set*CellProp classes share CellProp. CaptionGlyphs and CaptionHints hold plain strings
 * whose DefaultValue attributes match their field initializers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;

namespace BRIRENEX.WebPlanner
{
  /// <summary>
  /// Pairs a planner with a statement string. The planner is fixed at construction, but Statement
  /// has a setter, so a handler can replace the text on this same instance.
  /// </summary>
  public class ChangeQueryEventArgs : EventArgs {

    IPlanner _planner;
    string _statement;

    public ChangeQueryEventArgs(IPlanner planner, string statement) {
      _planner = planner;
      _statement = statement;
    }

    public IPlanner Planner {
      get {return _planner;}
     }

    public string Statement {
      get {return _statement;}
      set {
        _statement = value;
       }
     }
   }
  
  /// <summary>
  /// Carries a time window together with a statement, a where clause and the AutoChange flag. Every
  /// property is settable, so a handler may alter any of them, including the window itself.
  /// </summary>
  public class ChangeSelectQueryEventArgs : EventArgs {

    DateTime _startTime;
		DateTime _endTime;
    string _statement;
    string _whereClause;
    bool _autoChange;

    /// <summary>
    /// The SQL argument is what Statement returns. Nothing here checks that StartTime precedes
    /// EndTime or that either string is non-null.
    /// </summary>
    public ChangeSelectQueryEventArgs(DateTime StartTime, DateTime EndTime, string SQL, string WhereClause, bool AutoChange) {
			_startTime = StartTime;
			_endTime = EndTime;
      _statement = SQL;
      _whereClause = WhereClause;
      _autoChange = AutoChange;
     }//constructor

    public DateTime StartTime {
      get { return _startTime; }
      set { _startTime = value; }
		}

		public DateTime EndTime {
      get { return _endTime; }
      set { _endTime = value; }
		}

		public string Statement {
      get { return _statement; }
      set { _statement = value; }
     }//Statement

    public string WhereClause {
      get { return _whereClause; }
      set { _whereClause = value; }
    }

    public bool AutoChange {
      get { return _autoChange; }
      set { _autoChange = value; }
    }
  }


  /// <summary>
  /// Reports a selected range as integer cell indexes plus a position and a Resource value, all
  /// read-only after construction. No check ensures that cellBegin does not exceed cellEnd.
  /// </summary>
  public class PlannerCellsSelectedEventArgs: EventArgs {

    int _cellBegin;
    int _cellEnd;
    int _position;
    Resource _resource;

    public PlannerCellsSelectedEventArgs(int cellBegin, int cellEnd, int position, Resource resource) {
      _cellBegin = cellBegin;
      _cellEnd = cellEnd;
      _position = position;
      _resource = resource;
     }

    public int CellBegin {
      get {return _cellBegin;}
     }

    public int CellEnd {
      get {return _cellEnd;}
     }

    public int Position {
      get {return _position;}
     }

    public Resource SelectedResource {
      get {return _resource;}
     }
   }


  /// <summary>
  /// Holds a selection only as start and end DateTime values, both read-only. Unlike
  /// PlannerCellsSelectedEventArgs, it carries no position or resource.
  /// </summary>
  public class PlannerCellsSelectedDTEventArgs: EventArgs {

    DateTime _startTime;
    DateTime _endTime;

    public PlannerCellsSelectedDTEventArgs(DateTime startTime, DateTime endTime) {
      _startTime = startTime;
      _endTime = endTime;
     }//constructor

    public DateTime StartTime {
      get {return _startTime;}
     }

    public DateTime EndTime {
      get {return _endTime;}
     }
   }


  /// <summary>
  /// Identifies the clicked event both by index and by PlannerEvent reference. SelectEvent is the
  /// only writable value.
  /// </summary>
  public class PlannerEventClickEventArgs : EventArgs {

    int _eventIndex;
    PlannerEvent _event;
    /// <summary>
    /// The true initializer is always overwritten by the constructor's selectEvent argument, so the
    /// starting value of SelectEvent comes entirely from the caller.
    /// </summary>
    bool _selectEvent = true;

    public PlannerEventClickEventArgs(int eventIndex, PlannerEvent plannerEvent, bool selectEvent)
		{
      _eventIndex = eventIndex;
      _event = plannerEvent;
      _selectEvent = selectEvent;
     }

    public int EventIndex {
      get {return _eventIndex;}
     }

    public PlannerEvent Event {
      get {return _event;}
     }

    public bool SelectEvent {
      get {return _selectEvent;}
      set {_selectEvent = value;}
     }

   }//PlannerEventClickEventArgs


  /// <summary>
  /// Describes a create request in integer terms (begin, end and position), all read-only.
  /// </summary>
  public class PlannerEventCreateEventArgs: EventArgs {

    int _eventBegin;
    int _eventEnd;
    int _position;

    public PlannerEventCreateEventArgs(int eventBegin, int eventEnd, int position)
		{
      _eventBegin = eventBegin;
      _eventEnd = eventEnd;
      _position = position;
     }

    public int EventBegin {
      get {return _eventBegin;}
     }

    public int EventEnd{
      get {return _eventEnd;}
     }

    public int Position {
      get {return _position;}
     }
   }//PlannerEventCreateEventArgs



  /// <summary>
  /// Holds the begin and end of a create request as DateTime values, with no position.
  /// </summary>
  public class PlannerEventCreateDTEventArgs: EventArgs {

    DateTime _eventBegin;
    DateTime _eventEnd;

    public PlannerEventCreateDTEventArgs(DateTime eventBegin, DateTime eventEnd) {
      _eventBegin = eventBegin;
      _eventEnd = eventEnd;
     }

    public DateTime EventBegin {
      get {return _eventBegin;}
     }

    public DateTime EventEnd{
      get {return _eventEnd;}
     }
   }//PlannerEventCreateDTEventArgs


  /// <summary>
  /// Adds a veto flag to the base event arguments. AllowDelete is set true in the constructor, so
  /// it stays true unless a handler assigns false. With several handlers attached, the last
  /// assignment wins because it is a plain field.
  /// </summary>
  public class PlannerEventDeletingEventArgs : PlannerEventEventArgs {

    private bool _allowDelete;

    public PlannerEventDeletingEventArgs(PlannerEvent plannerEvent) :	base (plannerEvent) {
      _allowDelete = true;
     }//constructor

    public bool AllowDelete {
      get {return _allowDelete;}
      set {_allowDelete = value;}
     }//AllowDelete

   }//PlannerEventDeletingEventArgs

  /// <summary>
  /// Carries an index, the event and a settable Hint string. A handler can replace the hint that
  /// was passed in with any value, including null, since the setter does no checking.
  /// </summary>
  public class PlannerEventHintEventArgs: EventArgs {

    int _eventIndex;
    PlannerEvent _event;
    string _hint;

    public PlannerEventHintEventArgs(int eventIndex, PlannerEvent plannerEvent, string hint)
    {
      _eventIndex = eventIndex;
      _event = plannerEvent;
      _hint = hint;
    }

    public int EventIndex
    {
      get { return _eventIndex; }
    }

    public PlannerEvent Event
    {
      get { return _event; }
    }

    public string Hint
    {
      get { return _hint; }
      set { _hint = value; }
    }
  }//PlannerEventHintEventArgs

  /// <summary>
  /// Follows the same pattern as the deleting arguments: AllowInsert is set true in the
  /// constructor, and only a handler assigning false changes it.
  /// </summary>
  public class PlannerEventInsertingEventArgs : PlannerEventEventArgs {

    bool _allowInsert;

    public PlannerEventInsertingEventArgs(PlannerEvent plannerEvent) : base(plannerEvent) {
      _allowInsert = true;
     }//constructor

    public bool AllowInsert {
      get {return _allowInsert;}
      set { _allowInsert = value; }
     }// AllowInsert

   }//PlannerEventInsertingEventArgs

  /// <summary>
  /// Records a move as integer begin, end and position, both before (From) and after (To). All From
  /// and To values are read-only, while MoveAllowed starts true and may be cleared by a handler.
  /// </summary>
  public class PlannerEventMoveEventArgs: EventArgs {

    PlannerEvent _event;
    int _fromBegin;
    int _fromEnd;
    int _fromPos;
    int _toBegin;
    int _toEnd;
    int _toPos;
    bool _moveAllowed;

    /// <summary>
    /// Parameter order is the event, then the three From values, then the three To values. Because
    /// all six are int, swapping them at a call site still compiles.
    /// </summary>
    public PlannerEventMoveEventArgs(PlannerEvent plannerEvent, int fromBegin, int fromEnd, int fromPos, int toBegin, int toEnd, int toPos) {
      _event = plannerEvent;
      _fromBegin = fromBegin;
      _fromEnd = fromEnd;
      _fromPos = fromPos;
      _toBegin = toBegin;
      _toEnd = toEnd;
      _toPos = toPos;
      _moveAllowed = true;
     }

    public PlannerEvent Event { 
      get { return _event; }
     }

    public int FromBegin {
      get { return _fromBegin; }
     }

    public int FromEnd {
      get { return _fromEnd; }
     }

    public int FromPos {
      get { return _fromPos; }
     }

    public bool MoveAllowed {
      get { return _moveAllowed; }
      set { _moveAllowed=value;}
     }

    public int ToBegin {
      get { return _toBegin; }
     }

    public int ToEnd {
      get { return _toEnd; }
     }

    public int ToPos {
      get { return _toPos; }
     }

   }
  
  /// <summary>
  /// Records a move as DateTime begin and end only, with no position fields.
  /// </summary>
  public class PlannerEventMoveDTEventArgs: EventArgs {

    PlannerEvent _event;

    DateTime _fromBegin;
    DateTime _fromEnd;
    DateTime _toBegin;
    DateTime _toEnd;
    bool _moveAllowed;

    /// <summary>
    /// Chains to the six-argument constructor with moveAllowed true, so the two constructors differ
    /// only in the flag's starting value.
    /// </summary>
    public PlannerEventMoveDTEventArgs(PlannerEvent plannerEvent, DateTime fromBegin, DateTime fromEnd, DateTime toBegin, DateTime toEnd)
      : this(plannerEvent, fromBegin, fromEnd, toBegin, toEnd, true) {}

    /// <summary>
    /// Lets the caller choose the flag's starting value. For example, passing false means
    /// MoveAllowed reads false unless a handler sets it true.
    /// </summary>
    public PlannerEventMoveDTEventArgs(PlannerEvent plannerEvent, DateTime fromBegin, DateTime fromEnd, DateTime toBegin, DateTime toEnd, bool moveAllowed) {
      _event = plannerEvent;
      _fromBegin = fromBegin;
      _fromEnd = fromEnd;
      _toBegin = toBegin;
      _toEnd = toEnd;
      _moveAllowed = moveAllowed; 
    }

    public PlannerEvent Event { 
      get { return _event; }
     }

    public DateTime FromBegin {
      get { return _fromBegin; }
     }

    public DateTime FromEnd {
      get { return _fromEnd; }
     }

    public bool MoveAllowed {
      get { return _moveAllowed; }
      set { _moveAllowed=value;}
     }

    public DateTime ToBegin {
      get { return _toBegin; }
     }

    public DateTime ToEnd {
      get { return _toEnd; }
     }
   }//PlannerEventMoveDTEventArgs


  /// <summary>
  /// Holds a source event, a target event and the target's begin, end and position. Nothing is
  /// writable, so handlers can only read it.
  /// </summary>
  public class PlannerEventCopyEventArgs: EventArgs {

    PlannerEvent _event;

    PlannerEvent _toEvent;
    int _toBegin;
    int _toEnd;
    int _toPos;

    /// <summary>
    /// The fromEvent argument is stored in the field named _event and surfaces through FromEvent.
    /// </summary>
    public PlannerEventCopyEventArgs(PlannerEvent fromEvent, PlannerEvent toEvent, int toBegin, int toEnd, int toPos) {
      _event = fromEvent;

      _toEvent = toEvent;
			_toBegin = toBegin;
			_toEnd = toEnd;
			_toPos = toPos;

    }
		public PlannerEvent FromEvent {
      get {return _event;}
    }

    public PlannerEvent ToEvent {
      get {return _toEvent;}
    }

    public int ToBegin {
      get {return _toBegin;}
    }

    public int ToEnd {
      get {return _toEnd;}
    }

    public int ToPos {
      get { return _toPos;}
    }
  }

  /// <summary>
  /// Carries the source event and the target begin, end and position, but no target event.
  /// CopyAllowed is the only writable value.
  /// </summary>
  public class PlannerEventCopyingEventArgs : EventArgs
  {

    PlannerEvent _event;

    int _toBegin;
    int _toEnd;
    int _toPos;

    /// <summary>
    /// The constructor never touches this field, so CopyAllowed is always true when handlers first
    /// see it.
    /// </summary>
    bool _copyAllowed = true;

    public PlannerEventCopyingEventArgs(PlannerEvent fromEvent,int toBegin, int toEnd, int toPos)
    {
      _event = fromEvent;
      _toBegin = toBegin;
      _toEnd = toEnd;
      _toPos = toPos;
    }
    public PlannerEvent FromEvent
    {
      get { return _event; }
    }

    public bool CopyAllowed
    {
      get { return _copyAllowed; }
      set { _copyAllowed = value; }
    }

    public int ToBegin
    {
      get { return _toBegin; }
    }

    public int ToEnd
    {
      get { return _toEnd; }
    }

    public int ToPos
    {
      get { return _toPos; }
    }
  }


  /// <summary>
  /// Stores a single Position, with From and To pairs only for begin and end. ResizeAllowed starts
  /// true and is the only writable value.
  /// </summary>
  public class PlannerEventResizeEventArgs: EventArgs {

    PlannerEvent _event;

    int _position;
    int _fromBegin;
    int _fromEnd;
    int _toBegin;
    int _toEnd;

    bool _resizeAllowed;

    /// <summary>
    /// Parameter order here puts position before the From pair, unlike the move arguments, which
    /// put each position after its begin and end.
    /// </summary>
    public PlannerEventResizeEventArgs(PlannerEvent plannerEvent, int position, int fromBegin, int fromEnd, int toBegin, int toEnd) {
      _event = plannerEvent;
      _position = position;
      _fromBegin = fromBegin;
      _fromEnd = fromEnd;
      _toBegin = toBegin;
      _toEnd = toEnd;
      _resizeAllowed = true;
    }

    public PlannerEvent Event { 
      get { return _event; }
     }

    public int Position {
      get { return _position; }
     }

    public int FromBegin {
      get { return _fromBegin; }
     }

    public int FromEnd {
      get { return _fromEnd; }
     }

    public bool ResizeAllowed {
      get { return _resizeAllowed; }
      set { _resizeAllowed=value; }
     }

    public int ToBegin {
      get { return _toBegin; }
     }

    public int ToEnd {
      get { return _toEnd; }
     }

   }

  /// <summary>
  /// Index and position of a double-click, both read-only.
  /// </summary>
  public class PlannerDoubleClickEventArgs: EventArgs {

    int _index;
    int _position;

    public PlannerDoubleClickEventArgs(int index, int position) {
      _index = index;
      _position = position;
    }

    public int Index {
      get {return _index;}
    }

    public int Position {
      get {return _position;}
    }
  }

  /// <summary>
  /// Text returns the TimeStrings object passed in and is settable, so a handler may substitute a
  /// different instance. Index and Position stay fixed.
  /// </summary>
  public class TimeStringsRetrievedEventArgs: EventArgs {

    int _index;
    int _position;
    TimeStrings _timeStrings;

    public TimeStringsRetrievedEventArgs(int index, int position, TimeStrings timeStrings) {
      _index = index;
      _position = position;
      _timeStrings = timeStrings;
    }

    public int Index {
      get {return _index;}
    }

    public int Position {
      get {return _position;}
    }

    public TimeStrings Text {
      get {return _timeStrings;}
      set {_timeStrings = value;}
    }
  }

  /// <summary>
  /// Carries a cell color with its column, row and two flags. Only CellColor can be changed by a
  /// handler.
  /// </summary>
  public class SetCellColorEventArgs : EventArgs
  {
    /// <summary>
    /// These initializers are always replaced by the single constructor, so their values never
    /// reach a caller.
    /// </summary>
    private Color _CellColor = Color.White;
    private int _Column = 0;
    private int _Row = 0;
    private bool _AlternateRow = false;
    private bool _Active = true;

    public SetCellColorEventArgs(Color cellColor, int column, int row, bool alternaterow, bool active) 
    { 
      _CellColor = cellColor;
      _Column = column;
      _Row = row;
      _AlternateRow = alternaterow;
      _Active = active;
    }

    public bool Active {
      get { return _Active; }
    }

    public bool AlternateRow {
      get { return _AlternateRow; }
    }

    public Color CellColor   {
    get { return _CellColor; }
    set { _CellColor = value; }
    }

    public int Column  { 
      get { return _Column; }
    }

    public int Row {
      get { return _Row; }
    }
  }//class


  /// <summary>
  /// Text and colors for a cell, with font settings reached through a Style object that each
  /// instance creates for itself.
  /// </summary>
  public class CellProp {

    /// <summary>
    /// Both colors start as Color.Empty, which Color.IsEmpty tells apart from any explicitly chosen
    /// color, including White.
    /// </summary>
    private Color _backgroundcolor = Color.Empty;
    private string _text = string.Empty;
    private Color _forecolor = Color.Empty;
    /// <summary>
    /// Each CellProp owns a fresh Style, and only its Font is exposed.
    /// </summary>
    private System.Web.UI.WebControls.Style _style = new System.Web.UI.WebControls.Style();

    public CellProp() {}

    public CellProp(string text) {
      _text = text;
    }

    public Color BackgroundColor {
      get { return _backgroundcolor; }
      set { _backgroundcolor = value; }
    }

    public string Text {
      get { return _text; }
      set { _text = value; }
    }

    public Color ForeColor {
      get { return _forecolor; }
      set { _forecolor = value; }
    }

    /// <summary>
    /// The property is read-only, but the FontInfo it returns belongs to the Style. Setting, for
    /// example, Font.Bold on it changes this CellProp's font.
    /// </summary>
    public System.Web.UI.WebControls.FontInfo Font {
      get { return _style.Font; }
    }
  }

  /// <summary>
  /// Cell properties for one body cell, located by column and row, plus the two row flags. CellProp
  /// may be swapped for another instance.
  /// </summary>
  public class SetCellPropEventArgs : EventArgs {
    /// <summary>
    /// The new CellProp created here is discarded by the only constructor, so a null cellProp
    /// argument leaves CellProp null.
    /// </summary>
    private CellProp _CellProp = new CellProp();
    private int _Column = 0;
    private int _Row = 0;
    private bool _AlternateRow = false;
    private bool _Active = true;

    public SetCellPropEventArgs(CellProp cellProp, int column, int row, bool alternaterow, bool active) 
			{ 
      _CellProp = cellProp;
      _Column = column;
      _Row = row;
      _AlternateRow = alternaterow;
      _Active = active;
    }

    public bool Active {
      get { return _Active; }
    }

    public bool AlternateRow {
      get { return _AlternateRow; }
    }

    public CellProp CellProp {
      get { return _CellProp; }
      set { _CellProp = value; }
    }


    public int Column  {
      get { return _Column; }
    }

    public int Row {
      get { return _Row; }
    }
  }

  /// <summary>
  /// The same CellProp handoff for a header cell, located by column only.
  /// </summary>
  public class SetHeaderCellPropEventArgs : EventArgs {
    private CellProp _CellProp = new CellProp();
    private int _Column = 0;


    public SetHeaderCellPropEventArgs(CellProp cellProp, int column) { 
      _CellProp = cellProp;
      _Column = column;
    }

    public CellProp CellProp {
      get { return _CellProp; }
      set { _CellProp = value; }
    }

    public int Column  {
      get { return _Column; }
    }
  }

  /// <summary>
  /// The same CellProp handoff for a side-bar cell, located by row only.
  /// </summary>
  public class SetSideBarCellPropEventArgs : EventArgs {
    private CellProp _CellProp = new CellProp();
    private int _Row = 0;

		public SetSideBarCellPropEventArgs(CellProp cellProp, int row) { 
      _CellProp = cellProp;
      _Row = row;
    }

    public CellProp CellProp {
      get { return _CellProp; }
      set { _CellProp = value; }
    }

    public int Row {
      get { return _Row; }
    }
  }

  /// <summary>
  /// A drop target given as integer begin and position, together with the event index and a
  /// waitlist identifier string, all read-only.
  /// </summary>
  public class WaitlistEventDroppedEventArgs: EventArgs {

    int _eventIndex;
    int _toBegin;
    int _toPos;
    string _waitlistID;

    public WaitlistEventDroppedEventArgs(int EventIndex, int ToBegin, int ToPos, string WaitlistID) {
      _eventIndex = EventIndex;
      _toBegin = ToBegin;
      _toPos = ToPos;
      _waitlistID = WaitlistID;
    }

    public int EventIndex {
      get {return _eventIndex;}
    }

    public int ToBegin {
      get {return _toBegin;}
    }

    public int ToPos {
      get {return _toPos;}
    }

    public string WaitlistID {
      get {return _waitlistID;}
    }
  }

  /// <summary>
  /// A drop located by column, row and a DateTime day instead of begin and position, with the same
  /// index and identifier.
  /// </summary>
  public class WaitlistEventDroppedMonthEventArgs: EventArgs {

    int _eventIndex;
    int _col;
    int _row;
    DateTime _day;
    string _waitlistID;

    public WaitlistEventDroppedMonthEventArgs(int EventIndex, int Col, int Row, DateTime Day, string WaitlistID) {
      _eventIndex = EventIndex;
      _col = Col;
      _row = Row;
      _day = Day;
      _waitlistID = WaitlistID;
    }

    public int EventIndex {
      get {return _eventIndex;}
    }
    public int Col {
      get {return _col;}
    }
    public int Row {
      get {return _row;}
    }
    public DateTime Day {
      get {return _day;}
    }
    public string WaitlistID {
      get {return _waitlistID;}
    }
  }

  /// <summary>
  /// An event index paired with a planner identifier string.
  /// </summary>
  public class PlannerEventDroppedEventArgs: EventArgs {

    int _eventIndex;
    string _plannerID;

    public PlannerEventDroppedEventArgs(int EventIndex, string PlannerID) {
      _eventIndex = EventIndex;
      _plannerID = PlannerID;
    }

    public int EventIndex {
      get {return _eventIndex;}
    }

    public string PlannerID {
      get {return _plannerID;}
    }
  }

  /// <summary>
  /// Wraps a single read-only string value.
  /// </summary>
  public class CustomEventArgs: EventArgs {

    string _valStr;

    public CustomEventArgs(string valStr) {
      _valStr = valStr;
    }

    public string ValStr {
      get {return _valStr;}
    }
}

  /// <summary>
  /// Carries only an event index.
  /// </summary>
  public class CustomClickEventArgs: EventArgs {

    int _eventIndex;

    public CustomClickEventArgs(int eventIndex) {
      _eventIndex = eventIndex;
    }

    public int EventIndex {
      get {return _eventIndex;}
    }
}

 /// <summary>
 /// The constructor takes linkText before eventIndex, and both values are read-only afterwards.
 /// </summary>
 public class LinkRefClickEventArgs : EventArgs {

    string _linkText;
    int _eventIndex;

    public LinkRefClickEventArgs(string linkText, int eventIndex) {
      _eventIndex = eventIndex;
      _linkText = linkText;
    }

    public string LinkText {
      get {return _linkText;}
    }

    public int EventIndex {
      get {return _eventIndex;}
    }
 }

  //##################################################################
  // Web planner properties
  //##################################################################

  [Serializable, TypeConverterAttribute(typeof(global::BRIRENEX.WebPlanner.Design.CaptionGlyphsConverter))]
  public class CaptionGlyphs {
    #region declaration

    /// <summary>
    /// Each glyph field starts as an empty string, matching the DefaultValue("") on its property,
    /// so design tools treat an untouched glyph as the default and do not persist it.
    /// </summary>
    private string _cancelEdit = string.Empty;
    private string _customEvent = string.Empty;
    private string _deleteEvent = string.Empty;
    private string _editEvent = string.Empty;
    private string _recurrentEvent = string.Empty;
    private string _vCalendarEvent = string.Empty;
    private string _updateEvent = string.Empty;
    private string _crossingStart = string.Empty;
    private string _crossingEnd = string.Empty;
    private string _flaggedEvent = string.Empty;

    #endregion


    /// <summary>
    /// DefaultValue("") must stay equal to the field initializer, or design tools will persist or
    /// reset to the wrong value. The Editor attribute opens the image URL editor in the property
    /// grid, and NotifyParentProperty tells the owning property that this one changed.
    /// </summary>
    [DefaultValue("")]
    [Editor(typeof(global::BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(UITypeEditor))]
    [NotifyParentProperty(true), Description("Glyph for Cancel Edit button.")]
    public string CancelEdit {
        get { return _cancelEdit; }
        set { _cancelEdit = value; }
     }

    /// <summary>
    /// CrossingEnd and CrossingStart have no counterpart in CaptionHints.
    /// </summary>
    [Editor(typeof(global::BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(UITypeEditor))]
    [DefaultValue("")]
    [Description("Glyph for Crossing End button."), NotifyParentProperty(true)]
    public string CrossingEnd {
        get { return _crossingEnd; }
        set { _crossingEnd = value; }
     }

    [DefaultValue("")]
    [Editor(typeof(global::BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(UITypeEditor))]
    [Description("Glyph for Crossing Start button."), NotifyParentProperty(true)]
    public string CrossingStart {
        get { return _crossingStart; }
        set { _crossingStart = value; }
     }

    [DefaultValue("")]
    [NotifyParentProperty(true), Description("Glyph for Custom Event button.")]
    [Editor(typeof(global::BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(UITypeEditor))]
    public string CustomEvent {
        get { return _customEvent; }
        set { _customEvent = value; }
     }

    [DefaultValue("")]
    [NotifyParentProperty(true), Description("Glyph for Delete Event button.")]
    [Editor(typeof(global::BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(UITypeEditor))]
    public string DeleteEvent {
        get { return _deleteEvent; }
        set { _deleteEvent = value; }
     }

    [Editor(typeof(global::BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(UITypeEditor))]
    [DefaultValue("")]
    [NotifyParentProperty(true)]
    [Description("Glyph for Edit Event button if EditType is Popup or Custom.")]
    public string EditEvent {
        get { return _editEvent; }
        set { _editEvent = value; }
     }
    
    /// <summary>
    /// This property is named vCalendarEvent, but the matching one in CaptionHints is
    /// vCalendarFileEvent, so any code that pairs glyphs with hints by name must allow for the
    /// difference.
    /// </summary>
    [DefaultValue("")]
    [NotifyParentProperty(true)]
    [Description("Glyph for vCalendar File button if ShowvCalendarFile is true.")]
    [Editor(typeof(global::BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(UITypeEditor))]
    public string vCalendarEvent
    {
        get { return _vCalendarEvent; }
        set { _vCalendarEvent = value; }
     }

    [NotifyParentProperty(true), Description("Glyph for Recurrent Event button.")]
    [Editor(typeof(global::BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(UITypeEditor))]
    [DefaultValue("")]
    public string RecurrentEvent {
        get { return _recurrentEvent; }
        set { _recurrentEvent = value; }
     }

    [DefaultValue("")]
    [NotifyParentProperty(true)]
    [Editor(typeof(global::BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(UITypeEditor))]
    [Description("Glyph for Update Event button.")]
    public string UpdateEvent {
        get { return _updateEvent; }
        set { _updateEvent = value; }
     }

    /// <summary>
    /// Glyph for Flagged Event symbol
    /// </summary>
    [DefaultValue("")]
    [NotifyParentProperty(true)]
    [Editor(typeof(global::BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(UITypeEditor))]
    [Description("Glyph for Flagged Event symbol if the Event is flagged.")]
    public string FlaggedEvent
    {
        get { return _flaggedEvent; }
        set { _flaggedEvent = value;}
     }
  }

  /// <summary>
  /// Hint texts for the buttons, each field starting from a named constant.
  /// </summary>
  [Serializable, TypeConverterAttribute(typeof(global::BRIRENEX.WebPlanner.Design.CaptionHintsConverter))]
  public class CaptionHints {

    #region Declarations
    /// <summary>
    /// Each constant serves both as a field initializer and as a DefaultValue argument, since
    /// attribute arguments must be compile-time constants. Editing one constant therefore changes
    /// the initial value and the designer default together.
    /// </summary>
    private const string DefaultCancelHint = "Cancel changes";
    private const string DefaultCustomHint = "";
    private const string DefaultDeleteHint = "Delete event";
    private const string DefaultEditHint = "Click here to edit the event";
    private const string DefaultRecurrentHint = "Edit recurrency";
    private const string DefaultvCalendarFileHint = "Download the vCalendar File";
    private const string DefaultUpdateHint = "Save changes";
    
    private string _cancelEdit = DefaultCancelHint;
    private string _customEvent = DefaultCustomHint;
    private string _deleteEvent = DefaultDeleteHint;
    private string _editEvent = DefaultEditHint;
    private string _recurrentEvent = DefaultRecurrentHint;
    private string _vCalendarFileEvent = DefaultvCalendarFileHint;
    private string _updateEvent = DefaultUpdateHint;

    #endregion

    [DefaultValue(DefaultCancelHint)]
    [NotifyParentProperty(true), Description("The hint displayed for the Cancel Edit button.")]
    public string CancelEdit {
        get { return _cancelEdit; }
        set { _cancelEdit = value; }
     }

    [DefaultValue(DefaultCustomHint), NotifyParentProperty(true)]
    [Description("The hint displayed for the Custom Event button.")]
    public string CustomEvent {
        get { return _customEvent; }
        set { _customEvent = value; }
     }

    [DefaultValue(DefaultDeleteHint)]
    [NotifyParentProperty(true)]
    [Description("The hint displayed for the Delete Event button.")]
    public string DeleteEvent {
        get { return _deleteEvent; }
        set { _deleteEvent = value; }
     }

    /// <summary>
    /// EditEvent's hint default differs in form from the others, being a full instruction, but it
    /// follows the same constant-sharing rule.
    /// </summary>
    [DefaultValue(DefaultEditHint), NotifyParentProperty(true), Description("The hint displayed for the Edit Event button.")]
    public string EditEvent {
        get { return _editEvent; }
        set { _editEvent = value; }
     }

    /// <summary>
    /// Named vCalendarFileEvent here, unlike vCalendarEvent in CaptionGlyphs.
    /// </summary>
    [NotifyParentProperty(true)]
    [DefaultValue(DefaultvCalendarFileHint)]
    [Description("The hint displayed for the vCalendar File button.")]
    public string vCalendarFileEvent
    {
        get { return _vCalendarFileEvent; }
        set { _vCalendarFileEvent = value; }
     }

    [DefaultValue(DefaultRecurrentHint)]
    [NotifyParentProperty(true)]
    [Description("The hint displayed for the Recurrent Event button.")]
    public string RecurrentEvent {
        get { return _recurrentEvent; }
        set { _recurrentEvent = value; }
     }

    [NotifyParentProperty(true)]
    [DefaultValue(DefaultUpdateHint)]
    [Description("The hint displayed for the Update Event button.")]
    public string UpdateEvent {
        get { return _updateEvent; }
        set { _updateEvent = value; }
     }
  }
} // namespace
