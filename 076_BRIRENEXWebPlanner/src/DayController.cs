using System;
using System.Web;
using System.Web.SessionState;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web.UI;
using System.Drawing.Design;
using System.Drawing.Imaging;
using BRIRENEX.WebPlanner.Design;

namespace BRIRENEX.WebPlanner{
	/// <summary>
	/// The Day Controller handles the movement of the WebPlanner when the user clicks the Prev and Next buttons.
	/// </summary>
	[ToolboxData("<{0}:DayController runat=server></{0}:DayController>"),ToolboxBitmap(typeof(Controller), "Controller.bmp")]
	public class DayController : BRIRENEX.WebPlanner.Controller, IController, System.ComponentModel.ISupportInitialize{
		#region Private vars
		DateTime		 _date;
		TimeSpan		 _startTime;
		TimeSpan		 _endTime;
		TimeSpan		 _activeStartTime;
		TimeSpan		 _activeEndTime;
		DayMapType	_dayMapping;
		int				_dayIncrement;
		int				_numberOfDays;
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
		DefaultValue(null)]
		public override DateTime Date{
			get{
				return _date;
			}
			set{
				// The value is cut to midnight before comparing, so setting a different time on
				// the day already shown changes nothing and triggers no refresh.
				if(_date != value.Date){
					_date = value.Date;
					UpdatePlanner(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of days to move when the user clicks the next and previous buttons.
		/// </summary>
		[DefaultValue(1)]
		public int DayIncrement{
			get{
				return _dayIncrement;
			}
			set{
				// Zero or negative steps are rejected. No refresh happens here because the step
				// only takes effect on the next Next or Prev call.
				if(value <= 0)
					throw new ArgumentOutOfRangeException("DayIncrement",value,"Please specify a value larger than zero.");

				_dayIncrement = value;
			}
		}

		/// <summary>
		/// Gets or sets the day mapping mode.
		/// </summary>
		[DefaultValue(DayMapType.MultiDay)]
		public DayMapType DayMapping{
			get{
				return _dayMapping;
			}
			set{
				if(_dayMapping != value){
					_dayMapping = value;
					UpdatePlanner(true);
				}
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
		/// Gets or sets the number of days to be displayed in the WebPlanner.
		/// </summary>
		[Description("The number of days to be displayed in the WebPlanner."),
		NotifyParentProperty(true),RefreshProperties(RefreshProperties.All),
		DefaultValue(7)]
		public int NumberOfDays{
			get{
				return _numberOfDays;
			}
			set{
				// An unchanged value returns before the range check and the refresh. A new value
				// must be at least 1.
				if(_numberOfDays != value){
					if(value <= 0)
						throw new ArgumentOutOfRangeException("NumberOfDays",value,"Please specify a value larger than zero.");

					_numberOfDays = value;
					UpdatePlanner(true);
				}
			}
		}

		/// <summary>
		/// Gets the name of the active planner type.
		/// </summary>
		public override string PlannerTypeName{
			get{
				return "Day";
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
		#endregion
		
		#region Constructors and destructors
		/// <summary>
		/// Constructor
		/// </summary>
		public DayController():base(){
			// Default layout: cells shown from 6:00 to 19:00, with 8:00 to 18:00 marked active,
			// across 7 days, moving one day per click.
			this._activeStartTime = new TimeSpan(8, 0, 0);
			this._activeEndTime		= new TimeSpan(18, 0, 0);
			this._startTime				= new TimeSpan(6, 0, 0);
			this._endTime					= new TimeSpan(19, 0, 0);
			this._numberOfDays		= 7;
			this._dayIncrement		= 1;
			this._dayMapping			= DayMapType.MultiDay;
			this._date						= DateTime.Now.Date;
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Indicates that the designer is done using a component.
		/// </summary>
		void System.ComponentModel.ISupportInitialize.EndInit(){
			// Initializing must be cleared first, or UpdatePlanner would return at once and the
			// values set by the designer would never reach the planner.
			Initializing = false;
			this.UpdatePlanner(true);
		}
		/// <summary>
		/// Moves the WebPlanner's visible days forwards.
		/// </summary>
		public override void Next(){
			// The step is DayIncrement, not NumberOfDays. With 7 days shown and a step of 1, one
			// click drops the first day and adds one at the end. The field is written directly, so
			// the planner is always refreshed.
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

			// The change service is only found when a refresh is asked for and the control is
			// sited on a design surface. Changing must be raised before the planner is touched and
			// Changed after it, so the designer records the new values.
			IComponentChangeService cs = null;
			if(refreshPlanner)
				if(this.Site != null){
					cs = (IComponentChangeService)this.Site.GetService(typeof(IComponentChangeService));
					if(cs != null)
						cs.OnComponentChanging(this.Planner, null);
				}

			this.Planner.Mode.CurrentDate	 = this._date;
			// Start and end bounds pass different flags to the conversion. Keep each flag with its
			// own bound.
			this.Planner.Display.StartPosition		 = WebPlannerUtil.TimeSpanToCell(this.Planner, this._startTime, false);
			this.Planner.Display.EndPosition			 = WebPlannerUtil.TimeSpanToCell(this.Planner, this._endTime, true);
			this.Planner.Display.ActiveStartPosition = WebPlannerUtil.ActiveTimeSpanToCell(this.Planner, this._activeStartTime, false);
			this.Planner.Display.ActiveEndPosition	 = WebPlannerUtil.ActiveTimeSpanToCell(this.Planner, this._activeEndTime, true);
			// This must come before the switch, which reads the mapping back from the planner.
			this.Planner.Mode.DayMapping						 = this._dayMapping;

			// Position count by mapping, for 3 resources and 7 days: MultiDay gives 7 ungrouped
			// positions. MultiDayResource gives 21 in groups of 3. MultiResourceDay gives 21 in
			// groups of 7. MultiResource gives 3 and ignores the day count. With no resources, the
			// resource modes give zero positions.
			switch(this.Planner.Mode.DayMapping){
				case DayMapType.MultiDay:
					this.Planner.PositionsPerGroup = 0;
					this.Planner.Positions.SetCount(_numberOfDays);
					break;
				case DayMapType.MultiDayResource:
					this.Planner.PositionsPerGroup = this.Planner.Resources.Count;
					this.Planner.Positions.SetCount(this.Planner.Resources.Count * _numberOfDays);
					break;
				case DayMapType.MultiResourceDay:
					this.Planner.PositionsPerGroup = _numberOfDays;
					this.Planner.Positions.SetCount(this.Planner.Resources.Count * _numberOfDays);
					break;
				case DayMapType.MultiResource:
					this.Planner.PositionsPerGroup = 0;
					this.Planner.Positions.SetCount(this.Planner.Resources.Count);
					break;
			}

			// Changed is only raised when Changing was raised above, so the two always come in
			// pairs.
			if(cs != null)
				cs.OnComponentChanged(this.Planner, null, null, null);
		}
		#endregion
		#region View State support
		/// <summary>
		/// Loads the public properties of this Controller from Session State.
		/// </summary>
		protected void LoadFromViewState(){
			// Load data from the Session State Bag if not running under Design Mode
			if(!this.DesignMode){
				// Try to load the current state from the Session State Bag
				HttpSessionState session = HttpContext.Current.Session;
				// Keys are prefixed with ViewStateID so that several controllers in one session
				// keep separate values. A missing key leaves the field at its constructor or
				// markup value. Fields are written directly, so loading never triggers a refresh.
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
				// A direct cast: it throws if anything other than a TimeSpan is stored under this
				// key.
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
		}

		/// <summary>
		/// Restores view-state information from a previous page request that was saved by the SaveViewState method
		/// </summary>
		/// <param name="savedState">An Object that represents the control state to be restored.</param>
		protected override void LoadViewState(object savedState){
			// Base state is restored first, then the session values are applied over it.
			base.LoadViewState (savedState);
			this.LoadFromViewState();
		}

		/// <summary>
		/// Saves changes to the view state
		/// </summary>
		/// <returns>An Object that represents the control state to be saved.</returns>
		protected override object SaveViewState(){
			// In design mode nothing is written to the session, but the base state is still
			// returned.
			if(!this.DesignMode){
				HttpSessionState session = HttpContext.Current.Session;
				// Try to save the current state in the Session State Bag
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
			}
			return base.SaveViewState();
		}
		
		/// <summary>
		/// Loads the saved state and starts tracking view state changes.
		/// </summary>
		protected override void TrackViewState(){
			// Load data from the Session State Bag if not running under Design Mode
			if(!this.DesignMode){
				// This runs on every request, including the first, when LoadViewState is not
				// called. The session values are therefore applied even without posted view state.
				this.LoadFromViewState();

				base.TrackViewState();
			}
		}
		#endregion
	}
}
