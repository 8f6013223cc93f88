using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using BRIRENEX.WebPlanner.Design;

namespace BRIRENEX.WebPlanner{
	/// <summary>
	/// The Disjunct Day Controller handles the movement of the WebPlanner when the user clicks the Prev and Next buttons.
	/// </summary>
	[ToolboxData("<{0}:DisjunctDayController runat=server></{0}:DisjunctDayController>"),ToolboxBitmap(typeof(Controller), "Controller.bmp")]
	public class DisjunctDayController : BRIRENEX.WebPlanner.Controller, IController, System.ComponentModel.ISupportInitialize{
		#region Private vars
		DateTime		 _date;
		TimeSpan		 _startTime;
		TimeSpan		 _endTime;
		TimeSpan		 _activeStartTime;
		TimeSpan		 _activeEndTime;
		DayMapType	_dayMapping;
		int				_dayIncrement;
		int				_numberOfDays;
		/// <summary>
		/// Created once in the constructor and never replaced, so the change handlers stay
		/// attached.
		/// </summary>
		DateItemCollection _dateItems;
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the end time of the active time zone. Expressed in hours and minutes (24 hour clock).
		/// </summary>
		[Description("The end time of the active time zone. Expressed in hours and minutes (24 hour clock)."),
		NotifyParentProperty(true),RefreshProperties(RefreshProperties.All),
		DefaultValue(null),
		TypeConverter(typeof(BRIRENEX.WebPlanner.Design.TimeSpanConverter))]
		public TimeSpan ActiveEndTime{
			get{
				return _activeEndTime;
			}
			set{
				_activeEndTime = value;
				UpdatePlanner(true);
			}
		}

		/// <summary>
		/// Gets or sets the start time of the active time zone. Expressed in hours and minutes (24 hour clock).
		/// </summary>
		[Description("The start time of the active time zone. Expressed in hours and minutes (24 hour clock)."),
		NotifyParentProperty(true),RefreshProperties(RefreshProperties.All),
		DefaultValue(null),
		TypeConverter(typeof(BRIRENEX.WebPlanner.Design.TimeSpanConverter))]
		public TimeSpan ActiveStartTime{
			get{
				return _activeStartTime;
			}
			set{
				_activeStartTime = value;
				UpdatePlanner(true);
			}
		}
		
		/// <summary>
		/// Gets or sets the initial date to be displayed in the WebPlanner.
		/// </summary>
		[Description("The initial date to be displayed in the WebPlanner."),
		NotifyParentProperty(true),RefreshProperties(RefreshProperties.All),
		Browsable(false),
		DefaultValue(null)]
		public override DateTime Date{
			get{
				return _date;
			}
			set{
				// The value is cut to midnight before comparing. The number of positions follows
				// Dates, not this date.
				if(_date != value.Date){
					_date = value.Date;
					UpdatePlanner(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of days to move when the user clicks the next and previous buttons.
		/// </summary>
		[DefaultValue(1),Browsable(false)]
		public int DayIncrement{
			get{
				return _dayIncrement;
			}
			set{
				if(value <= 0)
					throw new ArgumentOutOfRangeException("DayIncrement",value,"Please specify a value larger than zero.");

				_dayIncrement = value;
			}
		}

		/// <summary>
		/// Gets or sets the end time of the displayed time zone. Expressed in hours and minutes (24 hour clock).
		/// </summary>
		[Description("The end time of the displayed time zone. Expressed in hours and minutes (24 hour clock)."),
		NotifyParentProperty(true),RefreshProperties(RefreshProperties.All),
		DefaultValue(null),
		TypeConverter(typeof(BRIRENEX.WebPlanner.Design.TimeSpanConverter))]
		public TimeSpan EndTime{
			get{
				return _endTime;
			}
			set{
				_endTime = value;
				UpdatePlanner(true);
			}
		}

		/// <summary>
		/// Gets the name of the active planner type.
		/// </summary>
		public override string PlannerTypeName{
			get{
				return "Disjunct Day";
			}
		}

		/// <summary>
		/// Gets or sets the start time of the displayed time zone. Expressed in hours and minutes (24 hour clock).
		/// </summary>
		[Description("The start time of the displayed time zone. Expressed in hours and minutes (24 hour clock)."),
		NotifyParentProperty(true),RefreshProperties(RefreshProperties.All),
		DefaultValue(null),
		TypeConverter(typeof(BRIRENEX.WebPlanner.Design.TimeSpanConverter))]
		public TimeSpan StartTime{
			get{
				return _startTime;
			}
			set{
				_startTime = value;
				UpdatePlanner(true);
			}
		}

		/// <summary>
		/// Gets the collection of dates displayed in the WebPlanner.
		/// </summary>
		[Description("Collection holding the dates to be viewed in the WebPlanner."),
		NotifyParentProperty(true),RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor(typeof(BRIRENEX.WebPlanner.Design.DateItemCollectionEditor), typeof(UITypeEditor)),
		DefaultValue(null),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public DateItemCollection Dates{
			// Read-only: entries are added and removed through this instance, so each change
			// reaches the planner through the collection events.
			get{
				return _dateItems;
			}
		}
		#endregion
		#region Constructors and destructors
		/// <summary>
		/// Constructor
		/// </summary>
		public DisjunctDayController():base(){
			this._activeStartTime = new TimeSpan(8, 0, 0);
			this._activeEndTime		= new TimeSpan(18, 0, 0);
			this._startTime				= new TimeSpan(6, 0, 0);
			this._endTime					= new TimeSpan(19, 0, 0);
			this._numberOfDays		= 7;
			this._dayIncrement		= 1;
			this._dayMapping			= DayMapType.MultiDay;
			this._date						= DateTime.Now.Date;
			this._dateItems				= new DateItemCollection();
			// Only insertions and removals are subscribed. Each one refreshes the planner, so the
			// position count follows Dates.Count.
			this._dateItems.OnInserted += new CollectionChangeEventHandler(this.CollectionChanghed);
			this._dateItems.OnRemoved	+= new CollectionChangeEventHandler(this.CollectionChanghed);
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Indicates that the designer is done using a component.
		/// </summary>
		void System.ComponentModel.ISupportInitialize.EndInit(){
			Initializing = false;
			this.UpdatePlanner(true);
		}
		/// <summary>
		/// Moves the WebPlanner's visible days forwards.
		/// </summary>
		public override void Next(){
			this._date = this._date.AddDays(this._dayIncrement);
			this.UpdatePlanner(true);
		}
		/// <summary>
		/// Moves the WebPlanner's visible days backwards.
		/// </summary>
		public override void Prev(){
			this._date = this._date.AddDays(-this._dayIncrement);
			this.UpdatePlanner(true);
		}

		/// <summary>
		/// Gets the date of the first cell in the first visible day.
		/// </summary>
		/// <returns>The date of the first cell in the first visible day.</returns>
		public DateTime GetFirstDay(){
			// Returns the first entry in collection order, which is not necessarily the earliest
			// date. An empty collection gives DateTime.MinValue.
			if(_dateItems.Count > 0)
				return ((DateItem)_dateItems[0]).Date;
			else
				return DateTime.MinValue;
		}

		/// <summary>
		/// Gets the date of the last cell in the last visible day.
		/// </summary>
		/// <returns>The date of the last cell in the last visible day.</returns>
		public DateTime GetLastDay(){
			// An empty collection gives DateTime.MaxValue. Together with MinValue from
			// GetFirstDay, a range test over an empty list accepts every date.
			if(_dateItems.Count > 0)
				return ((DateItem)_dateItems[_dateItems.Count - 1]).Date;
			else
				return DateTime.MaxValue;
		}
		#endregion
		#region Protected Methods
		/// <summary>
		/// Refreshes and updates the WebPlanner, from all the property values.
		/// </summary>
		protected override void UpdatePlanner(bool refreshPlanner){
			// Do not update if updates have been disabled,
			// or if we are initializing or the planner has not yet being initalized.
			if(this.IsUpdating || this.Initializing || this.Planner == null)
				return;

			IComponentChangeService cs = null;
			if(refreshPlanner)
				if(this.Site != null){
					cs = (IComponentChangeService)this.Site.GetService(typeof(IComponentChangeService));
					if(cs != null)
						cs.OnComponentChanging(this.Planner, null);
				}

			this.Planner.Mode.CurrentDate	 = this._date;
			this.Planner.Display.StartPosition		 = WebPlannerUtil.TimeSpanToCell(this.Planner, this._startTime, false);
			this.Planner.Display.EndPosition			 = WebPlannerUtil.TimeSpanToCell(this.Planner, this._endTime, true);
			this.Planner.Display.ActiveStartPosition = WebPlannerUtil.ActiveTimeSpanToCell(this.Planner, this._activeStartTime, false);
			this.Planner.Display.ActiveEndPosition	 = WebPlannerUtil.ActiveTimeSpanToCell(this.Planner, this._activeEndTime, true);
			// Always single-day mapping with no grouping: one position per entry in Dates.
			this.Planner.Mode.DayMapping						 = DayMapType.MultiDay;
			this.Planner.PositionsPerGroup					 = 0;

			// For example, 3 dates give 3 positions and an empty collection gives none.
			this.Planner.Positions.SetCount(this.Dates.Count);

			if(cs != null)
				cs.OnComponentChanged(this.Planner, null, null, null);
		}
		#endregion
		#region View State support
		/// <summary>
		/// Loads the public properties of this Controller from Session State.
		/// </summary>
		protected void LoadFromViewState(){
			// Try to load the current state from the Session State Bag
			HttpSessionState session = HttpContext.Current.Session;
			// Same key scheme as the day controller: prefixed with ViewStateID, and a missing key
			// keeps the current field value. Dates is not among the keys. Fields are written
			// directly, so no refresh is triggered.
			object o;

			o = session[this.ViewStateID + "Date"];
			if(o != null)
				this._date = Convert.ToDateTime(o);

			o = session[this.ViewStateID + "DayIncrement"];
			if(o != null)
				this._dayIncrement = Convert.ToInt32(o);

			o = session[this.ViewStateID + "DayMapping"];
			if(o != null)
				this._dayMapping = (DayMapType)o;

			o = session[this.ViewStateID + "NumberOfDays"];
			if(o != null)
				this._numberOfDays = Convert.ToInt32(o);

			o = session[this.ViewStateID + "ActiveEndTime"];
			// A direct cast: it throws if anything other than a TimeSpan is stored under this key.
			if(o != null)
				this._activeEndTime = (TimeSpan)o;

			o = session[this.ViewStateID + "ActiveStartTime"];
			if(o != null)
				this._activeStartTime = (TimeSpan)o;

			o = session[this.ViewStateID + "EndTime"];
			if(o != null)
				this._endTime = (TimeSpan)o;

			o = session[this.ViewStateID + "StartTime"];
			if(o != null)
				this._startTime = (TimeSpan)o;
		}

		/// <summary>
		/// Restores view-state information from a previous page request that was saved by the SaveViewState method
		/// </summary>
		/// <param name="savedState">An Object that represents the control state to be restored.</param>
		protected override void LoadViewState(object savedState){
			// Base state first, then session values over it.
			base.LoadViewState (savedState);
			this.LoadFromViewState();
		}

		/// <summary>
		/// Saves changes to the view state
		/// </summary>
		/// <returns>An Object that represents the control state to be saved.</returns>
		protected override object SaveViewState(){
			// Try to save the current state in the Session State Bag
			HttpSessionState session = HttpContext.Current.Session;

			session = HttpContext.Current.Session;
			// These key names must match the ones read in LoadFromViewState.
			session[this.ViewStateID + "Date"]							 = this._date;
			session[this.ViewStateID + "DayIncrement"]			 = this._dayIncrement;
			session[this.ViewStateID + "DayMapping"]				 = this._dayMapping;
			session[this.ViewStateID + "NumberOfDays"]			 = this._numberOfDays;
			session[this.ViewStateID + "ActiveEndTime"]			 = this._activeEndTime;
			session[this.ViewStateID + "ActiveStartTime"]		 = this._activeStartTime;
			session[this.ViewStateID + "EndTime"]						 = this._endTime;
			session[this.ViewStateID + "StartTime"]					 = this._startTime;
			
			return base.SaveViewState();
		}
		
		/// <summary>
		/// Loads the saved state and starts tracking view state changes.
		/// </summary>
		protected override void TrackViewState(){
			// Load data from the Session State Bag if not running under Design Mode
			if(!this.DesignMode){
				// Runs on every request, including the first, where LoadViewState is not called,
				// so the session values still apply.
				this.LoadFromViewState();

				base.TrackViewState();
			}
		}
		#endregion
		#region Event handlers
		private void CollectionChanghed(object sender, CollectionChangeEventArgs e){
			// The collection event arguments are not used. Any insert or remove triggers a full
			// refresh.
			this.UpdatePlanner(true);
		}
		#endregion
	}
}
