/*
 * Holds the client-side script text that a planner control attaches to nineteen browser
 * interactions on cells, events, the wait list, the header and the side bar. Each script is a
 * plain string field behind a property, and the property's attributes drive design-time editing
 * with an empty-string default. The type is binary-serializable through ISerializable.
 * GetObjectData writes every field under a fixed key, and the protected constructor reads each one
 * back by that same key, so renaming a key on only one side breaks the round trip. No member
 * checks, trims or transforms the script text; it is stored and returned exactly as given.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Text;
using System.Drawing.Design;
using BRIRENEX.WebPlanner.Design;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// The Client Events the Planner server control exposes.
	/// </summary>
	[
	Serializable,
	TypeConverter(typeof(BRIRENEX.WebPlanner.Design.ClientEventsConverter)),
	]
	public class ClientEvents : ISerializable
	{		
		#region member variables
		/// <summary>
		/// Every script starts as the empty string, matching the DefaultValue("") on each property,
		/// so a fresh instance has nothing for the designer to persist. These initializers also run
		/// before the deserialization constructor body, which is what leaves EventMouseOut empty
		/// when its key is absent from the stream.
		/// </summary>
		private string _cellsSelected = string.Empty;
		private string _cellDoubleClick = string.Empty;
		private string _cellRightClick = string.Empty;
		private string _eventCustomClick = string.Empty;
		private string _editDone = string.Empty;
		private string _eventDoubleClick = string.Empty;
		private string _eventDrag = string.Empty;
		private string _eventDrop = string.Empty;
		private string _eventResized = string.Empty;
		private string _eventDroppedInPlanner = string.Empty;
		private string _eventMouseDown = string.Empty;
		private string _eventMouseOver = string.Empty;
		private string _eventMouseOut = string.Empty;
		private string _eventRightClick = string.Empty;
		private string _waitListEventDropped = string.Empty;
		private string _headerClick = string.Empty;
		private string _headerRightClick = string.Empty;
		private string _sideBarClick = string.Empty;
		private string _sideBarRightClick = string.Empty;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BRIRENEX.WebPlanner.ClientEvents">BRIRENEX.WebPlanner.ClientEvents</see></summary>
		public ClientEvents()
		{
		}

		/// <summary>This constructor is required for deserialization.</summary>
		protected ClientEvents(SerializationInfo info, StreamingContext context)
		{
			// Keys are looked up by name, so the order of reads here need not match the order of
			// writes in GetObjectData. Each GetString call throws if its key is missing. Several
			// keys differ from their property names; for example, CellsSelected is stored as
			// EventCellsSelected.
			_cellsSelected = info.GetString("EventCellsSelected");
			_cellDoubleClick = info.GetString("EventCellDoubleClick");
			_cellRightClick = info.GetString("EventCellRightClick");
			_eventCustomClick = info.GetString("EventCustomClick");
			_editDone = info.GetString("EditDone");
			_eventDoubleClick = info.GetString("EventDoubleClick");
            // EventDrag and EventDrop are read by their own names, which are also the property
            // names.
            _eventDrag = info.GetString("EventDrag");
            _eventDrop = info.GetString("EventDrop");
			_eventResized = info.GetString("EventResized");
			_eventDroppedInPlanner = info.GetString("EventDroppedInPlanner");
            _eventMouseDown = info.GetString("EventMouseDown");
            _eventMouseOver = info.GetString("EventMouseOver");
			// EventMouseOut alone is found by walking every entry instead of calling GetString. A
			// stream without that key therefore still deserializes, and the field keeps its
			// empty-string initializer. If the key is present, its value is cast straight to
			// string.
			foreach (SerializationEntry entry in info)
				if (entry.Name == "EventMouseOut") _eventMouseOut = (string)entry.Value;
			// From here the keys are required again, so a stream lacking, say, SideBarClick throws
			// rather than falling back to a default.
			_eventRightClick = info.GetString("EventRightClick");
			_waitListEventDropped = info.GetString("WaitListEventDropped");
			_headerClick = info.GetString("HeaderClick");
			_headerRightClick = info.GetString("HeaderRightClick");
			_sideBarClick = info.GetString("SideBarClick");
			_sideBarRightClick = info.GetString("SideBarRightClick");
		}


		/// <summary>
		///   Script executed when the user selects one or more cells on the planner.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when the user selects one or more cells on the planner."),
		DefaultValue(""),
		ScriptEventParam("CellsSelected(SelectStart, SelectEnd, SelectPosition)")
		]
		public string CellsSelected
		{
			// Pass-through accessor: the setter stores whatever it is given, including null, and
			// GetObjectData later writes that value unchanged under the key EventCellsSelected.
			get { return _cellsSelected; }
			set { _cellsSelected = value; }
		}

		/// <summary>
		///   Script executed when a doubleclick occurs on a cell.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when a doubleclick occurs on a cell."),
		DefaultValue(""),
		ScriptEventParam("CellDoubleClick(Row, Col)")
		]
		public string CellDoubleClick
		{
			// Persisted under EventCellDoubleClick. The parameter list in ScriptEventParam is
			// metadata only as far as this class goes; nothing here reads or checks it.
			get { return _cellDoubleClick; }
			set { _cellDoubleClick = value; }
		}

		/// <summary>
		///   Script executed when a rightclick occurs on a cell.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when a rightclick occurs on a cell."),
		DefaultValue(""),
		ScriptEventParam("CellRightClick(Row, Col)")
		]
		public string CellRightClick
		{
			// Persisted under EventCellRightClick, so it is renamed on the way out the same way
			// CellDoubleClick is.
			get { return _cellRightClick; }
			set { _cellRightClick = value; }
		}

		/// <summary>
		///   Script executed when the user clicks the Custom Event icon on the Event's Caption
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when the user clicks the Custom Event icon on the Event's Caption."),
		DefaultValue(""),
		ScriptEventParam("EventCustomClick(EventID, EventKey, EventStartTime, EventEndTime, EventPosition, EventCaptionText, EventNotesText, EventRecurrency, EventHTMLID)")
		]
		public string EventCustomClick
		{
			// Persisted under EventCustomClick, the same as the property name.
			get { return _eventCustomClick; }
			set { _eventCustomClick = value; }
		}

		/// <summary>
		///   Script executed when user has finished editing a PlannerEvent.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when user has finished editing a PlannerEvent."),
		DefaultValue(""),
		ScriptEventParam("ExecuteEditDone()")
		]
		public string EditDone
		{
			// Persisted under the key EditDone; a null set here comes back as null after a round
			// trip.
			get { return _editDone; }
			set { _editDone = value; }
		}

		/// <summary>
		///   Script executed when a mousedown occurs on an event.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when a mousedown occurs on an event."),
		DefaultValue(""),
		ScriptEventParam("EventMouseDown(EventID, EventKey, EventStartTime, EventEndTime, EventPosition, EventCaptionText, EventNotesText, EventRecurrency, EventHTMLID)")
		]
		public string EventMouseDown
		{
			// Persisted under EventMouseDown, a key that the constructor requires.
			get { return _eventMouseDown; }
			set { _eventMouseDown = value; }
		}

		/// <summary>
		///   Script executed when the user moves the mouse over a PlannerEvent.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when the user moves the mouse over a PlannerEvent."),
		DefaultValue(""),
		ScriptEventParam("EventMouseOver(EventID,EventKey, EventStartTime, EventEndTime, EventPosition, EventCaptionText, EventNotesText, EventRecurrency, EventHTMLID)")
		]
		public string EventMouseOver
		{
			// Persisted under EventMouseOver, also required on read, unlike the mouse-out script
			// below it.
			get { return _eventMouseOver; }
			set { _eventMouseOver = value; }
		}

		/// <summary>
		///   Script executed when the user moves the mouse out of a PlannerEvent.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when the user moves the mouse out of a PlannerEvent."),
		DefaultValue(""),
		ScriptEventParam("EventMouseOut(EventID, EventKey, EventStartTime, EventEndTime, EventPosition, EventCaptionText, EventNotesText, EventRecurrency, EventHTMLID)")
		]
		public string EventMouseOut
		{
			// Unlike its neighbours, a missing EventMouseOut key on read leaves this property as
			// an empty string instead of making deserialization throw.
			get { return _eventMouseOut; }
			set { _eventMouseOut = value; }
		}

		/// <summary>
		///   Script executed when a doubleclick occurs on an event.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when a doubleclick occurs on an event."),
		DefaultValue(""),
		ScriptEventParam("EventDoubleClick(EventID, EventKey, EventStartTime, EventEndTime, EventPosition, EventCaptionText, EventNotesText, EventRecurrency, EventHTMLID)")
		]
		public string EventDoubleClick
		{
			// Persisted under EventDoubleClick; the cell-level double click is a separate property
			// with its own key.
			get { return _eventDoubleClick; }
			set { _eventDoubleClick = value; }
		}

		/// <summary>
		///   Script executed when an event is being dragged.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when an event is being dragged."),
		DefaultValue(""),
		ScriptEventParam("EventDrag(EventID, EventKey, , EventStartTime, EventEndTime, EventPosition, EventCaptionText, EventNotesText, EventRecurrency, EventHTMLID, X, Y)")
		]
		public string EventDrag
		{
			// Persisted under EventDrag, which is read back with GetString and so must be present
			// in the stream.
			get { return _eventDrag;}
			set { _eventDrag = value; }
		}

		/// <summary>
		///   Script executed when an event is dropped.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when an event is dropped."),
		DefaultValue(""),
		ScriptEventParam("EventDrop(EventID, EventKey, EventStartTime, EventEndTime, EventPosition, EventCaptionText, EventNotesText, EventRecurrency, EventHTMLID, X, Y)")
		]
		public string EventDrop
		{
			// Persisted under EventDrop, distinct from EventDroppedInPlanner, which has its own
			// key and field.
			get { return _eventDrop; }
			set { _eventDrop = value; }
		}

		/// <summary>
		///   Script executed when an event is resized.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when an event is resized."),
		DefaultValue(""),
		ScriptEventParam("EventResized(EventID, EventKey, EventStartTime, EventEndTime, EventPosition, EventCaptionText, EventNotesText, EventRecurrency, EventHTMLID, resizeTo)")
		]
		public string EventResized
		{
			// Persisted under EventResized, read back as a required key.
			get { return _eventResized;}
			set { _eventResized = value; }
		}

		/// <summary>
		///   Script executed when an event is dropped.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when an event is dropped."),
		DefaultValue(""),
		ScriptEventParam("EventDroppedInPlanner(EventID, EventKey, X, Y)")
		]
		public string EventDroppedInPlanner
		{
			// Shares its summary text with EventDrop, but it is a separate field stored under the
			// key EventDroppedInPlanner.
			get { return _eventDroppedInPlanner;}
			set { _eventDroppedInPlanner = value; }
		}

		/// <summary>
		///   Script executed when a rightclick occurs on an event.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when a rightclick occurs on an event."),
		DefaultValue(""),
		ScriptEventParam("EventRightClick(EventID, EventKey, EventStartTime, EventEndTime, EventPosition, EventCaptionText, EventNotesText, EventRecurrency, EventHTMLID)")
		]
		public string EventRightClick
		{
			// Persisted under EventRightClick, separate from the cell-level CellRightClick key.
			get { return _eventRightClick;}
			set { _eventRightClick = value; }
		}

		/// <summary>
		///   Script executed when a WaitList event is dropped on the Planner.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when a WaitList event is dropped on the Planner."),
		DefaultValue(""),
		ScriptEventParam("WaitListEventDropped(EventID, X, Y)")
		]
		public string WaitListEventDropped
		{
			// Persisted under WaitListEventDropped, the same as the property name.
			get { return _waitListEventDropped; }
			set { _waitListEventDropped = value; }
		}

		/// <summary>
		///   Script executed when a click occurs on the Planner's Header.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when a click occurs on the Planner's Header."),
		DefaultValue(""),
		ScriptEventParam("HeaderClick(Position)")
		]
		public string HeaderClick
		{
			// Persisted under HeaderClick, the same as the property name.
			get { return _headerClick;}
			set { _headerClick = value; }
		}

		/// <summary>
		///   Script executed when a rightclick occurs on the Planner's Header.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when a rightclick occurs on the Planner's Header."),
		DefaultValue(""),
		ScriptEventParam("HeaderRightClick(Position)")
		]
		public string HeaderRightClick
		{
			// Persisted under HeaderRightClick, read back as a required key.
			get { return _headerRightClick; }
			set { _headerRightClick = value; }
		}

		/// <summary>
		///   Script executed when a click occurs on the Planner's SideBar.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when a click occurs on the Planner's SideBar."),
		DefaultValue(""),
		ScriptEventParam("SideBarClick(Row)")
		]
		public string SideBarClick
		{
			// Persisted under SideBarClick, read back as a required key.
			get { return _sideBarClick; }
			set { _sideBarClick = value; }
		}

		/// <summary>
		///   Script executed when a rightclick occurs on the Planner's SideBar.
		/// </summary>
		[
		Editor(typeof(BRIRENEX.WebPlanner.Design.StringEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true),
		Description("Script executed when a rightclick occurs on the Planner's SideBar."),
		DefaultValue(""),
		ScriptEventParam("SideBarRightClick(Row)")
		]
		public string SideBarRightClick
		{
			// Persisted under SideBarRightClick, the last key both written and read.
			get { return _sideBarRightClick; }
			set { _sideBarRightClick = value; }
		}

		#region ISerializable Members

		/// <summary>
		/// This is an explicit interface implementation, so only a serializer, or code that casts
		/// to ISerializable, can call it. It writes all nineteen fields. A field added to the class
		/// needs a matching AddValue here and a read in the protected constructor, or its value is
		/// lost on the round trip.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("EventCellsSelected", _cellsSelected);
			info.AddValue("EventCellDoubleClick", _cellDoubleClick);
			info.AddValue("EventCellRightClick", _cellRightClick);
			info.AddValue("EventCustomClick", _eventCustomClick);
			info.AddValue("EditDone", _editDone);
			info.AddValue("EventDoubleClick", _eventDoubleClick);
            info.AddValue("EventDrag", _eventDrag);
            info.AddValue("EventDrop", _eventDrop);
			info.AddValue("EventResized", _eventResized); 
			info.AddValue("EventDroppedInPlanner", _eventDroppedInPlanner);
            info.AddValue("EventMouseDown", _eventMouseDown);
            info.AddValue("EventMouseOver", _eventMouseOver);
			// Written like every other key, even though the constructor reads it tolerantly.
			info.AddValue("EventMouseOut", _eventMouseOut);
			info.AddValue("EventRightClick", _eventRightClick); 
			info.AddValue("WaitListEventDropped", _waitListEventDropped);
			info.AddValue("HeaderClick", _headerClick);
			info.AddValue("HeaderRightClick", _headerRightClick);
			info.AddValue("SideBarClick", _sideBarClick);
			info.AddValue("SideBarRightClick", _sideBarRightClick);
		}

		#endregion
	}
}
