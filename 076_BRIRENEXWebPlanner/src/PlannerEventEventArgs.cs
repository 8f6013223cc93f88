using System;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Summary description for PlannerEventEventArgs.
	/// </summary>
	public class PlannerEventEventArgs : EventArgs
	{
		/// <summary>
		/// The appointment is stored as passed, with no null check.
		/// </summary>
		private PlannerEvent _event;

		/// <summary>
		/// constructor
		/// </summary>
		public PlannerEventEventArgs(PlannerEvent plannerEvent)
		{
			_event = plannerEvent;
		}
		/// <summary>
		/// PlannerEvent
		/// </summary>
		public PlannerEvent Event {get {return _event;}}
	}

	/// <summary>
	/// PlannerEventResizeDTEventArgs
	/// </summary>
	public class PlannerEventResizeDTEventArgs : EventArgs
	{
		private PlannerEvent _event;
		/// <summary>
		/// The old and new values are stored as given; nothing here checks that a begin precedes
		/// its end or that anything changed.
		/// </summary>
		private DateTime _fromBegin;
		private DateTime _fromEnd;
		private DateTime _toBegin;
		private DateTime _toEnd;
		/// <summary>
		/// The only writable member; every handler shares this one instance, so a later handler can
		/// set it back to true after an earlier one vetoed.
		/// </summary>
		private bool _resizeAllowed;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="plannerEvent">Changed PlannerEvent</param>
		/// <param name="fromBegin">Old Begin</param>
		/// <param name="fromEnd">Old End</param>
		/// <param name="toBegin">New Begin</param>
		/// <param name="toEnd">New End</param>
		public PlannerEventResizeDTEventArgs(PlannerEvent plannerEvent, 
			DateTime fromBegin, DateTime fromEnd,
			DateTime toBegin, DateTime toEnd)
		{
			_event = plannerEvent;
			_fromBegin = fromBegin;
			_fromEnd = fromEnd;
			_toBegin = toBegin;
			_toEnd = toEnd;
			// Starts as true, so the resize stands unless a handler sets ResizeAllowed to false;
			// handlers that do nothing permit it.
			_resizeAllowed = true;
		}

		/// <summary>
		/// PlannerEvent
		/// </summary>
		public PlannerEvent Event {get {return _event;}}
		/// <summary>
		/// The old Begin datetime
		/// </summary>
		public DateTime FromBegin {get {return _fromBegin;}}
		/// <summary>
		/// The old End datetime
		/// </summary>
		public DateTime FromEnd {get {return _fromEnd;}}
		/// <summary>
		/// Indicates whether the resizing is allowed or not
		/// </summary>
		public bool ResizeAllowed {get {return _resizeAllowed;} set {_resizeAllowed = value;}}
		/// <summary>
		/// The new Begin datetime
		/// </summary>
		public DateTime ToBegin {get {return _toBegin;}}
		/// <summary>
		/// The new End 
		/// </summary>
		public DateTime ToEnd {get {return _toEnd;}}
	}

	/// <summary>
	/// PlannerDoubleClickDTEventArgs
	/// </summary>
	public class PlannerDoubleClickDTEventArgs : System.EventArgs
	{
		private DateTime _date;

		/// <summary>
		/// constructor
		/// </summary>
		public PlannerDoubleClickDTEventArgs(DateTime date)
		{
			_date = date;
		}
		/// <summary>
		/// The double clicked date
		/// </summary>
		public DateTime date {get {return _date;}}
	}

	/// <summary>
	/// PlannerHeaderClickEventArgs
	/// </summary>
	public class PlannerHeaderClickEventArgs : System.EventArgs
	{
		/// <summary>
		/// Position and resource are stored as passed, with no range or null check.
		/// </summary>
		private int _position;
		private Resource _resource;

		/// <summary>
		/// constructor
		/// </summary>
		public PlannerHeaderClickEventArgs(int position, Resource resource)
		{
			_position = position;
            _resource = resource;
		}
		/// <summary>
		/// Position
		/// </summary>
		public int Position {get {return _position;}}
        /// <summary>
        /// Resource
        /// </summary>
        public Resource SelectedResource { get { return _resource; } }
	}

	/// <summary>
	/// PlannerSideBarClickEventArgs
	/// </summary>
	public class PlannerSideBarClickEventArgs : System.EventArgs
	{
		/// <summary>
		/// The row is stored as passed, with no range check.
		/// </summary>
		private int _row;

		/// <summary>
		/// constructor
		/// </summary>
		public PlannerSideBarClickEventArgs(int row)
		{
			_row = row;
		}
		/// <summary>
		/// Row
		/// </summary>
		public int Row {get {return _row;}}
	}
}
