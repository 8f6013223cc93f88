using System;
using System.ComponentModel; 

namespace BRIRENEX.WebPlanner
{

	/// <summary>
	/// This class provides the message displayed when a specific alert occurs.
	/// </summary>
	[Serializable()]
	[TypeConverter( typeof( Design.PlannerAlertsConverter ))]
	public class PlannerAlerts
	{

		// alert constants
		private const string DefaultConfirmDeleteMessage = "Are you sure you want delete this event?";
		/// <summary>
		/// Each default message constant is used both as a field initializer and in a DefaultValue
		/// attribute. Keep the two uses equal, or the designer will persist a value that looks
		/// changed even when it is not.
		/// </summary>
		private const string DefaultConfirmDeleteRecurrentMessage = "Delete this item only and not full recurrent series?";
		private const string DefaultConfirmNewMessage = "Add an event at this location?";
		private const string DefaultConfirmRecurrencyExceptionMessage = "Create event as an exception on recurrent series?";

		/// <summary>
		/// This message goes with ShowDroppedInvalidPeriod. It covers a drop whose whole timespan
		/// crosses read-only slots, not just the slot under the pointer.
		/// </summary>
		private const string DefaultDroppedInvalidPeriodMessage = "One or more readonly timeslots are in the range of the event timespan.";
		/// <summary>
		/// This message goes with ShowDroppedInvalidPosition. It covers the single slot where the
		/// event lands.
		/// </summary>
		private const string DefaultDroppedInvalidPositionMessage = "Events may not be dropped on a read only timeslot.";
		private const string DefaultDroppedOutsidePlannerMessage = "Events may not be dropped outside the planner.";
		private const string DefaultSizedOutsidePlannerMessage = "Events may not be sized outside the planner.";

		/// <summary>
		/// Deleting asks for confirmation by default. Adding an event and changing a recurrent
		/// event do not, unless their flags are turned on.
		/// </summary>
		private bool _confirmDelete = true;
		private string _confirmDeleteMessage = DefaultConfirmDeleteMessage;
		private string _confirmDeleteRecurrentMessage = DefaultConfirmDeleteRecurrentMessage;
		private bool _confirmNew = false;
		private string _confirmNewMessage = DefaultConfirmNewMessage;
		private bool _confirmRecurrencyException = false;
		private string _confirmRecurrencyExceptionMessage = DefaultConfirmRecurrencyExceptionMessage;

		/// <summary>
		/// Each Show flag gates the message stored just after it. A false flag suppresses the alert
		/// but keeps the text.
		/// </summary>
		private bool _showDroppedOutsidePlanner = true;
		private string _droppedOutsidePlanner = DefaultDroppedOutsidePlannerMessage;
		private bool _showSizedOutsidePlanner = true;
		private string _sizedOutsidePlanner = DefaultSizedOutsidePlannerMessage;
		private bool _showDroppedInvalidPeriod = true;
		private string _droppedInvalidPeriod = DefaultDroppedInvalidPeriodMessage;
		private bool _showDroppedInvalidPosition = true;
		private string _droppedInvalidPosition = DefaultDroppedInvalidPositionMessage;


		/// <summary>
		/// Provides the alert sent when an event is dropped on a readonly timeslot.
		/// </summary>
		/// <value>A string value representing the alert.</value>
		[
			DefaultValue( DefaultDroppedInvalidPeriodMessage ),
			NotifyParentProperty( true ),
			Description( "Alert message shown when an event is dropped on a read only timeslot." )
		]
		public string DroppedInvalidPeriod
		{
			// No check is made on the value, so null or empty text is stored as given.
			get { return _droppedInvalidPeriod; }
			set { _droppedInvalidPeriod = value; }
		}


		/// <summary>
		/// Provides the alert sent when an event is dropped on a readonly timeslot.
		/// </summary>
		/// <value>A string value representing the alert.</value>
		[
			DefaultValue( DefaultDroppedInvalidPositionMessage ),
			NotifyParentProperty( true ),
			Description( "Alert message shown when an event is dropped on a read only timeslot." )
		]
		public string DroppedInvalidPosition
		{
			get { return _droppedInvalidPosition; }
			set { _droppedInvalidPosition = value; }
		}


		/// <summary>
		/// Provides the alert sent when an event is dropped outside the planner.
		/// </summary>
		/// <value>A string value representing the alert.</value>
		[
			DefaultValue( DefaultDroppedOutsidePlannerMessage ),
			NotifyParentProperty( true ),
			Description( "Alert message shown when an event is dropped outside the planner." )
		]
		public string DroppedOutsidePlanner
		{
			get { return _droppedOutsidePlanner; }
			set { _droppedOutsidePlanner = value; }
		}

		/// <summary>
		/// Provides the alert sent when an event is sized outside the planner.
		/// </summary>
		/// <value>A string value representing the alert.</value>
		[
			DefaultValue( DefaultSizedOutsidePlannerMessage ),
			NotifyParentProperty( true ),
			Description( "Alert message shown when an event is sized outside the planner." )
		]
		public string SizedOutsidePlanner
		{
			get { return _sizedOutsidePlanner; }
			set { _sizedOutsidePlanner = value; }
		}


		/// <summary>
		/// Indicates whether a message is to be shown when an event is dropped on a readonly timeslot.
		/// </summary>
		/// <value>A boolean value indicating whether a message is to be displayed.  If this value is true, the alert is shown; false if not.</value>
		[
			DefaultValue( true ),
			NotifyParentProperty( true ),
			Description( "Indicates whether a message is to be displayed when an event is dropped on a read only timeslot." )
		]
		public bool ShowDroppedInvalidPeriod
		{
			// This flag only decides whether DroppedInvalidPeriod is shown. The drop itself is
			// handled elsewhere whether or not the message appears.
			get { return _showDroppedInvalidPeriod; }
			set { _showDroppedInvalidPeriod = value; }
		}

		/// <summary>
		/// Indicates whether a message is to be shown when an event is dropped on a readonly timeslot.
		/// </summary>
		/// <value>A boolean value indicating whether a message is to be displayed.  If this value is true, the alert is shown; false if not.</value>
		[
			DefaultValue( true ),
			NotifyParentProperty( true ),
			Description( "Indicates whether a message is to be displayed when an event is dropped on a read only timeslot." )
		]
		public bool ShowDroppedInvalidPosition
		{
			// This is the position counterpart of ShowDroppedInvalidPeriod. Both default to true,
			// so both alerts appear unless switched off.
			get { return _showDroppedInvalidPosition; }
			set { _showDroppedInvalidPosition = value; }
		}

		/// <summary>
		/// Indicates whether a message is to be shown when an event is dropped outside the planner.
		/// </summary>
		/// <value>A boolean value indicating whether a message is to be displayed.  If this value is true, the alert is shown; false if not.</value>
		[
			DefaultValue( true ),
			NotifyParentProperty( true ),
			Description( "Indicates whether a message is to be displayed when an event is dropped outside the planner." )
		]
		public bool ShowDroppedOutsidePlanner
		{
			get { return _showDroppedOutsidePlanner; }
			set { _showDroppedOutsidePlanner = value; }
		}

		/// <summary>
		/// Indicates whether a message is to be shown when an event is sized outside the planner.
		/// </summary>
		/// <value>A boolean value indicating whether a message is to be displayed.  If this value is true, the alert is shown; false if not.</value>
		[
			DefaultValue( true ),
			NotifyParentProperty( true ),
			Description( "Indicates whether a message is to be displayed when an event is sized outside the planner." )
		]
		public bool ShowSizedOutsidePlanner
		{
			get { return _showSizedOutsidePlanner; }
			set { _showSizedOutsidePlanner = value; }
		}


		/// <summary>
		/// Indicates whether a confirmation dialog is to be displayed before deleting an event.
		/// </summary>
		/// <value>A boolean value indicating whether a confirmation is request; true if it is; false if not.</value>
		[
		DefaultValue( true ),
		Category( "Behavior" ),
		Bindable( true ),
		Browsable( true ),
		NotifyParentProperty( true ),
		Description( "Indicates whether a confirmation dialog is to be displayed before deleting an event." )
		]
		public bool ConfirmDelete
		{
			// This flag is Bindable, so it can be set from data binding as well as from markup.
			get { return _confirmDelete; }
			set { _confirmDelete = value; }
		}

		/// <summary>
		/// Provides the confirmation question asked before deleting an event.
		/// </summary>
		/// <value>A string value representing the confirmation.</value>
		[
		DefaultValue( "Are you sure you want delete this event?" ),
		Category( "Behavior" ),
		Bindable( true ),
		Browsable( true ),
		NotifyParentProperty( true ),
		Description( "The message displayed when asking the user to confirm the deletion of an event." )
		]
		public string ConfirmDeleteMessage
		{
			// ConfirmDeleteMessage is the text used for a plain event. A recurrent event has its
			// own text in ConfirmDeleteRecurrentMessage.
			get { return _confirmDeleteMessage; }
			set { _confirmDeleteMessage = value; }
		}

		/// <summary>
		/// Provides the confirmation question asked before deleting an recurrent event.
		/// </summary>
		/// <value>A string value representing the confirmation.</value>
		[
		DefaultValue( "Are you sure you want delete this event?" ),
		Category( "Behavior" ),
		Bindable( true ),
		Browsable( true ),
		NotifyParentProperty( true ),
		Description( "The message displayed when asking the user to confirm the deletion of a recurrent event." )
		]
		public string ConfirmDeleteRecurrentMessage
		{
			// This text is the question offered when deleting one occurrence of a recurring
			// series.
			get { return _confirmDeleteRecurrentMessage; }
			set { _confirmDeleteRecurrentMessage = value; }
		}


		/// <summary>
		/// Indicates whether a confirmation dialog is to be displayed before creating a new event.
		/// </summary>
		/// <value>A boolean value indicating whether a confirmation is request; true if it is; false if not.</value>
		[
		DefaultValue( false ),
		Category( "Behavior" ),
		Browsable( true ),
		NotifyParentProperty( true ),
		Description( "Indicates whether the user is to be prompted to add a new event when clicking on an empty planner cell." )
		]
		public bool ConfirmNew
		{
			// When this is true, clicking an empty cell asks ConfirmNewMessage before an event is
			// added.
			get { return _confirmNew; }
			set { _confirmNew = value; }
		}

		/// <summary>
		/// Provides the confirmation question asked before creating a new event.
		/// </summary>
		/// <value>A string value representing the confirmation.</value>
		[
		DefaultValue( "Add an event at this location?" ),
		NotifyParentProperty( true ),
		Description( "The text displayed when asking the user to confirm the creation of a new event." )
		]
		public string ConfirmNewMessage
		{
			get { return _confirmNewMessage; }
			set { _confirmNewMessage = value; }
		}


		/// <summary>
		/// Indicates whether a confirmation dialog is to be displayed before performing an operation on a recurrent event.
		/// </summary>
		/// <value>A boolean value indicating whether a confirmation is request; true if it is; false if not.</value>
		[
		DefaultValue( false ),
		Category( "Behavior" ),
		Bindable( true ),
		Browsable( true ),
		NotifyParentProperty( true ),
		Description( "Indicates whether a confirmation dialog is to be displayed before sizing/moving/deleting a recurring event." )
		]
		public bool ConfirmRecurrencyException
		{
			// This flag covers sizing, moving and deleting a recurring event, which then becomes
			// an exception to its series.
			get { return _confirmRecurrencyException; }
			set { _confirmRecurrencyException = value; }
		}

		/// <summary>
		/// Provides the confirmation question asked before performing an operation on a recurrent event.
		/// </summary>
		/// <value>A string value representing the confirmation.</value>
		[
		DefaultValue( "Are you sure you want delete this event?" ),
		Category( "Behavior" ),
		Bindable( true ),
		Browsable( true ),
		NotifyParentProperty( true ),
		Description( "The message displayed when asking the user to confirm the deletion of a recurrent event." )
		]
		public string ConfirmRecurrencyExceptionMessage
		{
			// This is the question asked when ConfirmRecurrencyException is true.
			get { return _confirmRecurrencyExceptionMessage; }
			set { _confirmRecurrencyExceptionMessage = value; }
		}
	}
}
