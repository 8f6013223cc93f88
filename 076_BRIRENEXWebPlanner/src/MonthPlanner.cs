/*
 * Holds the state, settings and postback parsing of an ASP.NET month planner control built on
 * DataBoundControl. Most settings live in ViewState and fall back to a default when unset, while
 * the collections, styles and editors are plain fields that the constructor creates. The
 * data-field setters ask the control to bind again once it is initialized. The DataStore property
 * connects the control to a store by attaching eight handlers to the store's events, and it
 * detaches them when the store is replaced or the control is disposed. On postback, LoadPostData
 * reads the hidden "HT" field, sets the selection, and turns grid week/day positions into begin
 * and end dates. It also keeps the posted notes, caption and counter values for later use.
 */
using System;
using System.Text;
using System.Data.SqlTypes;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRIRENEX.WebPlanner.Design;
using System.Web.UI.Design;


namespace BRIRENEX.WebPlanner 
{
	/// <summary>
	/// Represents an ASP.NET MonthPlanner control.
	/// </summary>
	[
	  Designer(typeof(MonthPlannerDesigner)),
	  ToolboxData("<{0}:MonthPlanner runat=server></{0}:MonthPlanner>"),
	  ToolboxBitmap(typeof(MonthPlanner))
	] 
	public partial class MonthPlanner : DataBoundControl, IPostBackEventHandler, IPostBackDataHandler, IPlanner	
	{

		#region Declarations
		private const string MSEQUENCE_NUMBER = "mSequenceNumber";
		private DataKeyCollection _dataKeys = null;
		
		//internal vars
		int Day = 1;
		/// <summary>
		/// Filled by LoadPostData from the posted field UniqueID + "HTS", and stays 0 when that
		/// field is missing or empty.
		/// </summary>
		int _internalHidden = 0;

		//vars for daynames and monthnames selection
		DayNames _dayNames;
		MonthNames _monthNames;

	    //default control state
		PlannerEvent _defaultEvent;
		Color _backColorTo = System.Drawing.Color.Empty;
		MonthPlannerGlyphs _glyphs;
	    
		//styles
		PlannerTitleStyle _plannerTitleStyle;
		/// <summary>
		/// The constructor creates each of these styles once with its default fonts and colours.
		/// DayStyle and DayHeaderStyle have only getters, so callers change those instances in
		/// place and do not replace them.
		/// </summary>
		MonthPlannerStyle _otherMonthDayStyle;
		MonthPlannerStyle _todayDayStyle;
		MonthPlannerStyle _dayStyle;
		MonthPlannerStyle _inactiveDayStyle;
		MonthPlannerStyle _dayHeaderStyle;

		//internal vars 

		DateTime _selectedEventBegin;
		/// <summary>
		/// LoadPostData sets this field together with _selectedEventBegin, ordering them so the
		/// begin is never later than the end, whichever order the two grid cells were posted in.
		/// </summary>
		DateTime _selectedEventEnd;
		/// <summary>
		/// Holds the trailing number of the "HT" value, and keeps its previous value when that
		/// number is absent.
		/// </summary>
		int _selectedEventPart;
		string _selectedEventCaption;
		/// <summary>
		/// Together with _dataStoreBound, this decides whether the DataStore setter ignores a new
		/// value. It returns early only while both flags are true.
		/// </summary>
		bool _dataBinding = false;
		IDataStore _dataStore = null;
		/// <summary>
		/// Set after the first lazy OnDataBinding in the DataStore getter, or after any assignment
		/// through the setter. It stops the getter from binding again, even when the store is still
		/// null.
		/// </summary>
		bool _dataStoreBound = false;

		string _elementID;
		PlannerEventCollection _events;
		PopupEdit _popupEdit;
		PlannerAlerts _alerts;
		CommonCaption _eventCaption;
		CommonHint _eventHints;
		PeriodStyleCollection _periodStyles;
		InactiveDays _inactiveDays;
		ClientEvents _clientEvents;
		DataSourceView _hookeddsv;
		EventTemplateItemCollection _items;
		Panel outerPanel;
		ITemplate _eventTemplate;
		ITemplate _editEventTemplate;
		/// <summary>
		/// Opacity percentage in the range 0 to 100; the DragDropOpacity setter rejects other
		/// values.
		/// </summary>
		int _dragDropOpacity = 80;
		bool _showEditingMode = false;
		bool _ads = false;

		//data vars as arrays
		ArrayList partsOfEvent = new ArrayList();
		ArrayList Ids_Events = new ArrayList();
		ArrayList Length_Events = new ArrayList();
		ArrayList RecAr = new ArrayList();

		//JS vars
		string _postbackTempValue; 
		string _postbackTempValueCaption;
		BrowserType _browser = BrowserType.IE;
		/// <summary>
		/// The capacities are only starting sizes, and the builders grow as more text is appended.
		/// </summary>
		StringBuilder _hiddenEvents = new StringBuilder(2048);
		StringBuilder _hiddenHints = new StringBuilder(2048);
		StringBuilder _hiddenPopups = new StringBuilder(8192);
		bool _simulateDesigning = false;
		/// <summary>
		/// -1 means no event is being edited; EditedIndex exposes this value read-only.
		/// </summary>
		int _editedItemIndex = -1;
		public event LinkRefClickEventHandler LinkClick;
		public event EventHandler EventEditingModeFinished;
		public event MonthPlannerClickHandler PlannerClick;
		public event MonthPlannerClickHandler PlannerMouseOver;
		public event MonthPlannerClickHandler PlannerMouseOut;
		public event MonthPlannerClickHandler ResourceHeaderClick;
		public event PlannerEventClickHandler EventClick;
		public event PlannerEventEventHandler EventCreate;
		public event PlannerEventClickHandler EventMouseOver;
		public event PlannerEventClickHandler EventMouseOut;
		public event PlannerEventEventHandler EventMouseLeave;
		public event PlannerEventMoveDTHandler EventMove;
		public event PlannerEventResizeDTHandler EventResize;
		public event PlannerCollectionEventHandler CallbackOutput;
		public event PlannerEventClickHandler HintNeeded;
		public event PlannerEventHintHandler HintCreated;
		public event PlannerEventCreateDTHandler EventCreateDT;
		public event PlannerEventMoveDTHandler EventMoveDT;
		public event PlannerEventResizeDTHandler EventResizeDT;

		#endregion

		#region Propertis

		/// <summary>
		/// The hidden serialization and DesignOnly attributes keep this computed, read-only text
		/// out of the page markup.
		/// </summary>
		[Editor(typeof(VersionEditor), typeof(UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Description("The version of the WebPlanner assembly."), Category("About"), DesignOnly(true)]
			public string About
			{
				// The version text comes from the planner's assembly, the one that holds WebPlanner.
				get { return string.Format("{0} {1}", "WebPlanner", typeof(WebPlanner).Assembly.GetName().Version); }
			}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			[Category("Behavior"), Description("Options and messages for confirming or notifying the user of certain conditions.")]
			[TypeConverter(typeof(BRIRENEX.WebPlanner.Design.PlannerAlertsConverter))]
			public PlannerAlerts Alerts
		{
			get { return _alerts; }
			set { _alerts = value; }
		}

		/// <summary>
		/// Stored in ViewState, so a value set during one request is still there on the next
		/// postback unless it is cleared. Reads give an empty string when nothing was set.
		/// </summary>
		[System.ComponentModel.Description("A message to display once to the user when the page is next displayed in the browser."), Browsable(false)]
			public string AlertOnce
		{
			get 
			{
				object o = ViewState["AlertOnce"];				
				if (o == null) return String.Empty;
				return (string)o;
			}
			set { ViewState["AlertOnce"] = value;}
		}

		[Category("Behavior"),Bindable(true), DefaultValue(true), 
		Description("Indicates whether the MonthPlanner is to update the thread's current culture based upon the client browser's preferred language.")]
			public bool AutoDetectCulture
		{
			get 
			{
				object o = ViewState["AutoDetectCulture"];
				// Parsing "True" yields true, which matches the DefaultValue(true) attribute when
				// ViewState has no entry.
				if (o == null) return bool.Parse("True");
				return Convert.ToBoolean(o);
				
			}
			set { ViewState["AutoDetectCulture"] = value; }
		}

		[Category("Behavior"), DefaultValue(typeof(bool), "False"), Description("Indicates if newly-created events are automatically placed in edit mode.")]
			public bool AutoEditOnCreate 
		{
			get 
			{
				// Starts as false, so an unset ViewState entry reads as false, like the
				// DefaultValue attribute.
				bool autoEdit = false;
				object o = ViewState["AutoEditOnCreate"];
				if (o != null) autoEdit = Convert.ToBoolean(o);
				
				return autoEdit;
			}
			set { this.ViewState["AutoEditOnCreate"] = value; }
		}

		[Description("The background color to which the MonthPlanner is transitioned when using a gradient."), TypeConverter(typeof(WebColorConverter)), 
		Category("Appearance"), DefaultValue(typeof(Color),"Empty")]
			public Color BackColorTo
		{
			get 
			{
				// A stored entry is unboxed straight to Color. Only a missing entry gives
				// Color.Empty, which means no gradient target.
				object o =
					ViewState["BackColorTo"];
				if (o == null) {
					return Color.Empty;
				}
				return (Color) o;
			}
			set { ViewState["BackColorTo"] = value; }
		}

		[Description("The background image to display in the MonthPlanner."), Category("Appearance"), 
		Bindable(true), DefaultValue(""), Editor(typeof(BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(UITypeEditor))]
			public string BackgroundImage
		{
			get 
			{
				object o = ViewState["BackgroundImage"];
				if (o == null) {
					return "";
				}
				return (String) o;
			}
			set { ViewState["BackgroundImage"] = value; }
		}

		[Description("Whether the client-side JavaScript is cached on the client."), Category("Behavior"), DefaultValue(false)]
			public bool CachedScript
		{
			get 
			{
				object o = ViewState["CachedScript"];
				if (o == null) {
					return false;
				}
				return (bool) o;
			}
			set { ViewState["CachedScript"] = value; }
		}

		[Description("Specifies the path of the client-side JavaScript on the server."), DefaultValue(""), Category("Behavior")]
			public string CachedScriptPath
		{
			get 
			{
				object o = ViewState["CachedScriptPath"];
				if (o == null) return String.Empty;
				return (string) o;

			}
			set { ViewState["CachedScriptPath"] = value; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty), Category("Behavior"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public ClientEvents ClientEvents
		{
			get { return _clientEvents; }
			set { _clientEvents = value; }
		}

		[Description("When true, the database key field is an auto-increment field"), Category("Data")]
			public bool AutoIncrementKey
		{
			get 
			{
				object o = ViewState["AutoIncKey"];
				if (o == null) return false;
				return (bool) o;

			}
			set { ViewState["AutoIncKey"] = value; }
		}

		[Description("Sets the database field to bind the PlannerEvent unique key to."), Category("Data"), TypeConverter(typeof(DataFieldConverter))]
			public string KeyField
		{
			get 
			{
				object o = ViewState["KeyField"];
				if (o == null) return String.Empty;
				// The other data-field properties below follow the same pattern: an empty string
				// when unset, and a ViewState write followed by a rebind request.
				return (string) o;

			}
			set 
			{
				// The value is stored even before initialization, so field names set in markup are
				// kept.
				ViewState["KeyField"] = value;

				// Before the control is initialized, no rebind is requested. After that,
				// OnDataPropertyChanged marks the control to bind again so the new field mapping
				// takes effect.
				if (Initialized) 
				{
					OnDataPropertyChanged();
				}
			}
		}

		[Description("Sets the database field to bind the PlannerEvent start time to."), Category("Data"), TypeConverter(typeof(DataFieldConverter))]
			public string StartTimeField
		{
			get 
			{
				object o = ViewState["StartTimeField"];
				if (o == null) return String.Empty;
				return (string) o;

			}
			set 
			{
				ViewState["StartTimeField"] = value;

				if (Initialized) 
				{
					OnDataPropertyChanged();
				}
			}
		}

		[Description("Sets the database field to bind the PlannerEvent end time to."), Category("Data"), TypeConverter(typeof(DataFieldConverter))]
			public string EndTimeField
		{
			get 
			{
				object o = ViewState["EndTimeField"];
				if (o == null) return String.Empty;
				return (string) o;

			}
			set 
			{
				ViewState["EndTimeField"] = value;

				if (Initialized) 
				{
					OnDataPropertyChanged();
				}
			}
		}

		[Description("Sets the database field to bind the PlannerEvent subject to."), 
		Category("Data"), TypeConverter(typeof(DataFieldConverter))]
			public string SubjectField
		{
			get 
			{
				object o = ViewState["SubjectField"];
				if (o == null) return String.Empty;
				return (string) o;
			}
			set 
			{
				ViewState["SubjectField"] = value;

				if (Initialized) 
				{
					OnDataPropertyChanged();
				}
			}
		}

		[ Description("Sets the database field to bind the PlannerEvent resource identifier to."), 
		Category("Data"), TypeConverter(typeof(DataFieldConverter))]
			public string ResourceField
		{
			get 
			{
				object o = ViewState["ResourceField"];
				if (o == null) return String.Empty;
				return (string) o;
			}
			set 
			{
				ViewState["ResourceField"] = value;

				if (Initialized) 
				{
					OnDataPropertyChanged();
				}
			}
		}

		[Description("Sets the database field to bind the PlannerEvent notes to."), Category("Data"), 
		TypeConverter(typeof(DataFieldConverter))]
			public string NotesField
		{
			get 
			{
				object o = ViewState["NotesField"];
				if (o == null) return String.Empty;
				return (string) o;
			}
			set 
			{
				ViewState["NotesField"] = value;

				if (Initialized) 
				{
					OnDataPropertyChanged();
				}
			}
		}

		[Description("Sets the database field to bind the PlannerEvent first start time in recurrent series to."), Category("Data"), 
		TypeConverter(typeof(DataFieldConverter))]
			public string FirstStartTimeField
		{
			get 
			{
				object o = ViewState["FirstStartTimeField"];
				if (o == null) return String.Empty;
				return (string) o;
			}
			set 
			{
				ViewState["FirstStartTimeField"] = value;

				if (Initialized) 
				{
					OnDataPropertyChanged();
				}
			}
		}

		[Description("Sets the database field to bind the PlannerEvent first end time in recurrent series to."), Category("Data"), 
		TypeConverter(typeof(DataFieldConverter))]
			public string FirstEndTimeField
		{
			get 
			{
				object o = ViewState["FirstEndTimeField"];
				if (o == null) return String.Empty;
				return (string) o;
			}
			set 
			{
				ViewState["FirstEndTimeField"] = value;

				if (Initialized) 
				{
					OnDataPropertyChanged();
				}
			}
		}

		[Description("Sets the database field to bind the PlannerEvent recurrency descriptor to."), Category("Data"), 
		TypeConverter(typeof(DataFieldConverter))]
			public string RecurrencyField
		{
			get 
			{
				object o = ViewState["RecurrencyField"];
				if (o == null) return String.Empty;
				return (string) o;
			}
			set 
			{
				ViewState["RecurrencyField"] = value;

				if (Initialized) 
				{
					OnDataPropertyChanged();
				}
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), 
		 DefaultValue(null), Category("Data"), Description("The DataStore providing data to the MonthPlanner."), Bindable(true)]
			public IDataStore DataStore
		{
			get
			{
				// The first read with no store runs OnDataBinding, so a store given by a
				// data-binding expression can be assigned then. Setting the flag afterwards limits
				// this to one attempt, even if no store results.
				if ((_dataStore == null) && !_dataStoreBound) 
				{
					OnDataBinding(EventArgs.Empty);
					_dataStoreBound = true;
				}
				return _dataStore;
			}
			set
			{
				// During data binding, an assignment made after the store is already bound is
				// ignored. This keeps the store in place when binding assigns it again.
				if (_dataBinding && _dataStoreBound ) return;
				// Detaching from the old store first means it no longer calls into this control.
				// Without this, each handler would stay attached to the old store.
				if (_dataStore != null) 
				{
					_dataStore.EventsRetrieved -= new PlannerCollectionEventHandler(this.EventsRetrievedEventHandler);
					_dataStore.EventDeleted -= new PlannerEventEventHandler(this.EventDeletedEventHandler);
					_dataStore.EventDeleting -= new PlannerEventDeletingEventHandler(this.EventDeletingEventHandler);
					_dataStore.EventInserted -= new PlannerEventEventHandler(this.EventInsertedEventHandler);
					_dataStore.EventInserting -= new PlannerEventInsertingEventHandler(this.EventInsertingEventHandler);
					_dataStore.EventRetrieved -= new PlannerEventEventHandler(this.EventRetrievedEventHandler);
					_dataStore.EventUpdated -= new PlannerEventEventHandler(this.EventUpdatedEventHandler);
					_dataStore.EventUpdating -= new PlannerEventEventHandler(this.EventUpdatingEventHandler);
				}
				_dataStore = value;

				// Assigning null leaves the control with no store and no subscriptions, but it
				// still counts as bound.
				if (_dataStore != null)
				{
					_dataStore.EventsRetrieved += new PlannerCollectionEventHandler(this.EventsRetrievedEventHandler);
					_dataStore.EventDeleted += new PlannerEventEventHandler(this.EventDeletedEventHandler);
					_dataStore.EventDeleting += new PlannerEventDeletingEventHandler(this.EventDeletingEventHandler);
					_dataStore.EventInserted += new PlannerEventEventHandler(this.EventInsertedEventHandler);
					_dataStore.EventInserting += new PlannerEventInsertingEventHandler(this.EventInsertingEventHandler);
					_dataStore.EventRetrieved += new PlannerEventEventHandler(this.EventRetrievedEventHandler);
					_dataStore.EventUpdated += new PlannerEventEventHandler(this.EventUpdatedEventHandler);
					_dataStore.EventUpdating += new PlannerEventEventHandler(this.EventUpdatingEventHandler);
				}

				_dataStoreBound = true;
			}

		}

		[Description("The format for dates and times displayed in the MonthPlanner."), Category("Appearance"), 
		DefaultValue(""), NotifyParentProperty(true)]
			public string DateTimeFormat
		{
			// Kept in a plain field and not in ViewState, so the value comes from markup or code
			// on each request.
			get { return _dateTimeFormat; }
			set { _dateTimeFormat = value; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty), Category("Data"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 Editor(typeof(PlannerEventCollectionEditor), typeof(UITypeEditor))]
			public PlannerEventCollection Items
		{
			get{ return _events; }
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), Category("Style"), DefaultValue(null), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Description("The style applied to days.")
		]
			public MonthPlannerStyle DayStyle 
		{
			get{ return _dayStyle; }
		}

		[Description("The font used to render the name of the days."), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), 
		NotifyParentProperty(true), Category("Style"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public MonthPlannerStyle DayHeaderStyle
		{
			get{ return _dayHeaderStyle; }
		}

		[Description("Set alignment for the day number."), Bindable(true), Category("Appearance"), DefaultValue(WebPlannerAlignment.Left)]
			public WebPlannerAlignment DayNumberAlignment 
		{
			get 
			{
				object dayTimeAlignment = this.ViewState["DayNumberAlignment"];
				if (dayTimeAlignment == null)
				{
					return WebPlannerAlignment.Left;
				}
				return (WebPlannerAlignment) dayTimeAlignment;
			}

			set { this.ViewState["DayNumberAlignment"] = value; }
		}

		[TypeConverter(typeof(DefaultEventConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null), Category("Appearance")]
			public PlannerEvent DefaultEvent
		{
			get {return _defaultEvent;}
			set 
			{
				_defaultEvent = value;
				// An event that already has an owner keeps it; only an ownerless event is tied to
				// this planner.
				if (_defaultEvent.Owner == null) _defaultEvent.Owner = this;
			}
		}

		[Category("Appearance"), 
		PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Bindable(true)]
			public DetailEdit DetailEdit 
		{
			get{return _detailEdit;}
			set{_detailEdit =  value;}
		}

		[Browsable(true), Category("Appearance"), NotifyParentProperty(true), 
		Description("The opacity of dragged events."), DefaultValue(80)]
			public int DragDropOpacity 
		{
			get 
			{
				object opacity = this._dragDropOpacity;
				if (opacity == null)
				{
					return 80;
				}
				return (int) opacity;
			}
			set 
			{
				// Values outside 0 to 100 are ignored silently; for example, setting 120 keeps the
				// previous opacity.
				if (value >= 0 && value <= 100)
					this._dragDropOpacity = value;
			}
		}

		[Browsable(false)]
			public int EditedIndex 
		{
			get
			{
				// Reads the private index directly; -1 means no event is in edit mode.
				return _editedItemIndex;
			}
		}

		[Description("The manner in which a PlannerEvent is edited."), DefaultValue(typeof(EditType), "Popup"), Category("Behavior")]
			public EditType EditType
		{
			get
			{
				object edit = this.ViewState["EditType"];
				if (edit == null)
				{
					// With no stored value, events are edited in a popup, which matches the
					// DefaultValue attribute.
					return EditType.Popup;
				}
				return (EditType) edit;
			}
			set 
			{
				this.ViewState["EditType"] = value;
			}
		}

		[Category("Appearance"), PersistenceMode(PersistenceMode.InnerProperty), 
		Description("Options and text related to the PlannerEvent captions."), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
			public CommonCaption EventCaption																																			 
		{
			get{return _eventCaption;}
			set{_eventCaption = value;}
		}

		[Description("Options and text related to PlannerEvent custom hints."), PersistenceMode(PersistenceMode.InnerProperty), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Appearance")]
			public CommonHint EventHints
		{
			get{return _eventHints;}
			set{_eventHints = value;}
		}

		/// <summary>
		/// -1 means no event is selected; LoadPostData calls Deselect in that case.
		/// </summary>
		private int _selectedIndex = -1;

		private PlannerEvent _selected;

		private bool _popupVisible = false;

		private DetailEdit _detailEdit;

		private string _dateTimeFormat;
		private PlannerUser _user = new PlannerUser();

		#endregion

		#region Constructor & Methods
		/// <summary>
		/// Initializes a new instance of the WebPlanner.MonthPlanner class.
		/// </summary>
		public MonthPlanner()
		{
			// Unit built from an int is in pixels, so the default size is 673 by 488 pixels.
			this.Width = new Unit(673);
			this.Height = new Unit(488);
			_defaultEvent = new PlannerEvent(this);
			_dayNames = new DayNames();
			_monthNames = new MonthNames();

			//initialize styles
			_otherMonthDayStyle = new MonthPlannerStyle();
			_otherMonthDayStyle.BackColor = Color.DarkGray;
			_otherMonthDayStyle.Font.Name = "Arial";
			_otherMonthDayStyle.Font.Size = FontUnit.Point(8);
			_otherMonthDayStyle.Font.Italic = true;
			_otherMonthDayStyle.ForeColor = Color.DarkGray;

			_plannerTitleStyle = new PlannerTitleStyle();
			_plannerTitleStyle.Font.Name = "Verdana";
			_plannerTitleStyle.Font.Size = FontUnit.Point(8);
			_plannerTitleStyle.ForeColor = Color.Black;
			_plannerTitleStyle.BackColor = ColorTranslator.FromHtml("#ECE9D8");
			_plannerTitleStyle.BackColorTo = Color.White;

			_dayHeaderStyle = new MonthPlannerStyle();
			_dayHeaderStyle.BackColor = Color.LightSteelBlue;
			_dayHeaderStyle.Font.Name = "Verdana";
			_dayHeaderStyle.Font.Size = FontUnit.Point(8);
			_dayHeaderStyle.ForeColor = Color.Black;

			_dayStyle = new MonthPlannerStyle();
			_dayStyle.Font.Bold = true;
			_dayStyle.Font.Name = "Verdana";
			_dayStyle.Font.Size = FontUnit.Point(8);
			_dayStyle.ForeColor = Color.Black;

			_todayDayStyle = new MonthPlannerStyle();
			_todayDayStyle.Font.Name = "Verdana";
			_todayDayStyle.Font.Size = FontUnit.Point(8);
			_todayDayStyle.ForeColor = Color.Black;
			_todayDayStyle.BackColor = Color.BlanchedAlmond; 
			_todayDayStyle.Font.Bold = true;

			_inactiveDayStyle = new MonthPlannerStyle();
			_inactiveDayStyle.Font.Bold = true;
			_inactiveDayStyle.Font.Name = "Verdana";
			_inactiveDayStyle.Font.Size = FontUnit.Point(8);
			_inactiveDayStyle.ForeColor = Color.DimGray;
			_inactiveDayStyle.BackColor = Color.LightGray;

      // Popup Event Editing
      _popupEdit = new PopupEdit();
			_detailEdit = new DetailEdit();
			// The Ivory background is set on the base control's own BackColor, apart from the
			// style objects above.
			this.BackColor = Color.Ivory;
			// The event collection starts empty. Items only exposes it, so events are added to
			// this one instance.
			_events = new PlannerEventCollection();

			_alerts = new PlannerAlerts();
			_eventCaption = new CommonCaption();
			_eventHints = new CommonHint();
			_periodStyles = new PeriodStyleCollection();
			_inactiveDays = new InactiveDays();
			_clientEvents = new ClientEvents();
			_glyphs = new MonthPlannerGlyphs();
		}
    
		// Force the data binding process to clean-up when a control
		// is destroyed
		public override void Dispose() 
		{
			// Reading DataStore here can itself run OnDataBinding when no store was set and
			// binding never ran. Only when a store exists are the eight handlers removed.
			if (this.DataStore != null) 
			{
				_dataStore.EventsRetrieved -= new PlannerCollectionEventHandler(this.EventsRetrievedEventHandler);
				_dataStore.EventDeleted -= new PlannerEventEventHandler(this.EventDeletedEventHandler);
				_dataStore.EventDeleting -= new PlannerEventDeletingEventHandler(this.EventDeletingEventHandler);
				_dataStore.EventInserted -= new PlannerEventEventHandler(this.EventInsertedEventHandler);
				_dataStore.EventInserting -= new PlannerEventInsertingEventHandler(this.EventInsertingEventHandler);
				_dataStore.EventRetrieved -= new PlannerEventEventHandler(this.EventRetrievedEventHandler);
				_dataStore.EventUpdated -= new PlannerEventEventHandler(this.EventUpdatedEventHandler);
				_dataStore.EventUpdating -= new PlannerEventEventHandler(this.EventUpdatingEventHandler);
			}
		}


		/// <summary>
		/// Nothing happens here, so LoadPostData returning true has no further effect.
		/// </summary>
		void IPostBackDataHandler.RaisePostDataChangedEvent() 
		{
		}
		bool IPostBackDataHandler.LoadPostData(string posDataKey, NameValueCollection values) 
		{
			string val;
			int iWeek = 0;
			int iDayOfWeek = 0;
			int iDayOfWeek2 = 0;
			int iWeek2 = 0;
			
			// The value is a list of pipe-separated tokens in this order: event index, week 1, day
			// of week 1, week 2, day of week 2, and a final part number. Parsing stops at the
			// first token that has no following pipe.
			val = values[ this.ElementID + "HT" ];
			if (val != null && val.Length != 0 && val.IndexOf("|") >= 0) 
			{
				string tmp = val;
				string idx = tmp.Substring(0, tmp.IndexOf('|'));
				int idxval = -1;
				if (idx != "" && idx != " ")
				{
					// A token that is not numeric makes int.Parse throw FormatException.
					idxval = int.Parse(idx);


					// A parsed index replaces the selection only when it is not negative and
					// differs from the current one. A blank index token leaves the current
					// selection unchanged.
					if (this.SelectedIndex != idxval && idxval > -1 && idxval <= this._events.Count)
						this.SelectedIndex = idxval;
				}
				// The selection is applied again on every post that carries an "HT" value, even
				// when the index did not change.
				if (SelectedIndex == -1)
					Deselect();
				else
				{
					PlannerEvent _evt = this._events[SelectedIndex];
					Select(_evt);
				}
				// Each step cuts the consumed token and its pipe from the front, so the next
				// IndexOf finds the following token.
				tmp = tmp.Remove(0, tmp.IndexOf('|')+1);

				//WEEK 1
				if (tmp.IndexOf('|') >= 0) 
				{				  
					string iWeek1Str = tmp.Substring(0, tmp.IndexOf('|'));
					iWeek = 0;
					if (iWeek1Str != "" && iWeek1Str != " ")
					{
						// The token's first character is skipped before parsing. A blank token
						// gives 0, and a missing token leaves the value at 0.
						iWeek = int.Parse(tmp.Substring(1, tmp.IndexOf('|') - 1));
					}
					tmp = tmp.Remove(0, tmp.IndexOf('|')+1);
				}

				//DAY OF WEEK 1
				if (tmp.IndexOf('|') >= 0) 
				{				  
					string iDayOfWeek1Str = tmp.Substring(0, tmp.IndexOf('|'));
					iDayOfWeek = 0;
					if (iDayOfWeek1Str != "" && iDayOfWeek1Str != " ")
					{
						iDayOfWeek = int.Parse(tmp.Substring(1, tmp.IndexOf('|') - 1));
					}
					tmp = tmp.Remove(0, tmp.IndexOf('|')+1);
				}
				
				//WEEK 2
				if (tmp.IndexOf('|') >= 0) 
				{				  
					string iWeek2Str = tmp.Substring(0, tmp.IndexOf('|'));
					iWeek2 = 0;
					if (iWeek2Str != "" && iWeek2Str != " ")
					{
						iWeek2 = int.Parse(tmp.Substring(1, tmp.IndexOf('|') - 1));
					}
					tmp = tmp.Remove(0, tmp.IndexOf('|')+1);
				}

				//DAY OF WEEK 2
				//may end with an "NS" signal
				if (tmp.IndexOf('|') >= 0) 
				{				  
					string iDayOfWeek2Str = tmp.Substring(0, tmp.IndexOf('|'));
					iDayOfWeek2 = 0;
					// A token containing "NS" is parsed without its first character and without
					// its last two characters.
					if (iDayOfWeek2Str != "" && iDayOfWeek2Str != " " && iDayOfWeek2Str.IndexOf("NS") < 0)
					{
						iDayOfWeek2 = int.Parse(tmp.Substring(1, tmp.IndexOf('|') - 1));
					}
					else if (iDayOfWeek2Str.IndexOf("NS") >= 0)
					{
						iDayOfWeek2 = int.Parse(tmp.Substring(1, tmp.IndexOf('|') - 3));
					}
					
					tmp = tmp.Remove(0, tmp.IndexOf('|')+1);
				}


				//partOfEvent - must be fetched apart so its sure no '|' is present at this moment
				if (tmp != "" && tmp != " ")
					_selectedEventPart = int.Parse(tmp);
			  
				int offset = iWeek * 7 + iDayOfWeek; // offset between event and monthplanner's grid
				DateTime firstCalendarDate = new DateTime(this.Year, this.Month, 1);
				// With a as StartDay's number and b as the first of the month's number, the next
				// three lines step back (b - a) mod 7 days. For example, a=1 and b=3 gives -2,
				// then 9, then 2, so the date moves back two days. Equal numbers give 7, which
				// reduces to 0.
				int startDayWeek = MonthPlannerUtil.DayOfWeekInt(StartDay) - MonthPlannerUtil.DayOfWeekInt(firstCalendarDate.DayOfWeek);
				startDayWeek = 7 - startDayWeek;
				// This reduction maps 7, which happens when the month already begins on StartDay,
				// to 0, so the grid then starts on the 1st itself.
				if (startDayWeek > 6) startDayWeek -= 7;
				firstCalendarDate = firstCalendarDate.AddDays((-1) * startDayWeek);

				// Each week is a row of 7 cells. For example, week 1 and day 2 give offset 9, so
				// begin falls nine days after the grid's first date.
				DateTime begin = firstCalendarDate.AddDays(offset);
				DateTime end = firstCalendarDate.AddDays(iWeek2 * 7 + iDayOfWeek2); //event's data

				//ensure the lower/highern DateTime is in the begin/end
				if (DateTime.Compare(begin, end) > 0)
				{
					_selectedEventBegin = end;
					_selectedEventEnd = begin;
				}
				else
				{
					_selectedEventBegin = begin;
					_selectedEventEnd = end;
				}
			}

			val = values[this.ElementID + "HTNotes"];
			// Substring over the full length gives the whole posted text. A missing or empty field
			// resets the notes to an empty string.
			if (val != null && val.Length != 0)
				_postbackTempValue = val.Substring(0, val.Length);
			else
				_postbackTempValue = "";


			val = values[this.ElementID + "HTCaption"];

			// Unlike the notes, the caption is only overwritten when a non-empty value is posted,
			// so it otherwise keeps its earlier value.
			if (val != null && val.Length != 0)
				_postbackTempValueCaption = val.Substring(0, val.Length);

			// This key uses UniqueID as its prefix, while the other fields use ElementID.
			val = values[this.UniqueID + "HTS"];
			
			if (val != null && val.Length != 0)
			{
				_internalHidden = int.Parse(val);
			}
			// Returning true makes ASP.NET call RaisePostDataChangedEvent, which is empty here.
			return true;

		}

		#endregion
	}

}
