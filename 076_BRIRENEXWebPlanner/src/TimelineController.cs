namespace BRIRENEX.WebPlanner
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;

    /// <summary>
    /// (VERY IMPORTANT !!) Due to component incompatibilities (mainly .NET version) 
    /// the components displayed in the toolbox are added manually. To add a new component, right-click
    /// the toolbox and select 'Add/Remove Items...' Select the proper DLL into the 'Filename' textbox 
    /// after selecting '.Net Framework Components' tab. 
    /// </summary>
    [ToolboxData("<{0}:TimelineController runat=server></{0}:TimelineController>")]
    [ToolboxBitmap(typeof(BRIRENEX.WebPlanner.Controller), "Controller.bmp")]
    public class TimelineController : Controller, IController
    {
        #region Private members
        /// <summary>
        /// Start and end are kept as separate fields. NumberOfDays is derived from them by the
        /// EndDate setter and on loading from the session, and DayIncrement is the step for Next
        /// and Prev.
        /// </summary>
        private int _dayIncrement;
        private DateTime _endDate;
        private int _numberOfDays;
        private DateTime _startDate;
        #endregion
        #region Constructors
        public TimelineController()
        {
            // default constructor stuff	
            _dayIncrement = 1;
            _numberOfDays = 3; // the default value
            _startDate = DateTime.Now.Date;	// only date
            // This end is at midnight and lies NumberOfDays minus one days after the start, so the
            // range covers NumberOfDays days.
            _endDate = _startDate.AddDays(_numberOfDays - 1);	// it's just for initialization there will be a better EndDate in the collection
        }
        #endregion
        #region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]	// not serialized
        public override DateTime Date
        {
            get { return _startDate; }

            set
            {
                // Unlike StartDate, this setter refreshes the planner even when the date is
                // unchanged.
                _startDate = value.Date;
                _endDate = _startDate.AddDays(_numberOfDays - 1);
                UpdatePlanner(true);
            }
        }
        [DefaultValue(1)]
        public int DayIncrement
        {
            get { return _dayIncrement; }

            set
            {
                if (_dayIncrement != value)
                {
                    // Zero or negative is rejected, but only when it differs from the current
                    // value.
                    if (value <= 0)
                        throw new ArgumentOutOfRangeException("DayIncrement", value,
                                                              "Please specify a value larger than zero.");

                    // No planner refresh here; the new step takes effect from the next Next or
                    // Prev.
                    _dayIncrement = value;
                }
            }
        }
        [DefaultValue(null)]
        [Description("The last day to be displayed by the TimelineController.")]
        [NotifyParentProperty(true)]
        public DateTime EndDate
        {
            get { return _endDate; }

            set
            {
                // The end is stored with its time of day. A value before StartDate is ignored
                // without an error.
                if (_endDate != value && value >= _startDate)
                {
                    _endDate = value;

                    // calculate new NumberOfDays
                    TimeSpan timeSpan = _endDate - _startDate;
                    // Only whole days count: a start at 00:00 on the 1st and an end at 18:00 on
                    // the 3rd are 2 days 18 hours apart, so NumberOfDays becomes 3.
                    _numberOfDays = timeSpan.Days + 1;	// add one, we want EndDate to be included in range
                    UpdatePlanner(true);
                }
            }
        }
        [DefaultValue(3)]
        public int NumberOfDays
        {
            get { return _numberOfDays; }

            set
            {
                if (_numberOfDays != value)
                {
                    if (value <= 0)
                        throw new ArgumentOutOfRangeException("NumberOfDays", value,
                                                              "Please specify a value larger than zero.");

                    // The end is moved, but the planner is not refreshed; the change shows from
                    // the next UpdatePlanner call.
                    _numberOfDays = value;

                    // determine enddate
                    _endDate = _startDate.AddDays(_numberOfDays - 1);
                }
            }
        }
        public override string PlannerTypeName
        {
            get { return "Timeline"; }
        }
        public DateTime StartDate
        {
            get { return _startDate; }

            set
            {
                if (_startDate != value.Date)
                {
                    _startDate = value.Date;
                    _endDate = _startDate.AddDays(_numberOfDays - 1);
                    UpdatePlanner(true);
                }
            }
        }
        #endregion

        #region Methods
        public override void Next()
        {
            // Both ends shift together, so the length is kept. With the default increment of 1,
            // the window moves one day.
            _startDate = _startDate.AddDays(_dayIncrement);
            _endDate = _endDate.AddDays(_dayIncrement);
            UpdatePlanner(true);
        }
        public override void Prev()
        {
            _startDate = _startDate.AddDays(-_dayIncrement);
            _endDate = _endDate.AddDays(-_dayIncrement);
            UpdatePlanner(true);
        }
        /// <summary>
        /// Sets only the mode period; display positions are not touched here. Returns early while
        /// updating, initializing or without a planner. Notifications are raised only when sited
        /// and refreshPlanner is true: Changing first, Changed last.
        /// </summary>
        protected override void UpdatePlanner(bool refreshPlanner)
        {
            // don't update when initializing
            if (IsUpdating || Initializing || (Planner == null))
                return;

            // set dirty
            IComponentChangeService componentChangeService = null;

            if (refreshPlanner && this.Site != null)
            {
                componentChangeService =
                    (IComponentChangeService)Site.GetService(typeof(IComponentChangeService));
                if (componentChangeService != null)
                    componentChangeService.OnComponentChanging(Planner, null);
            }

            // correct our endDate variable that's it between startdate and enddate
            if (_endDate < _startDate)
                _endDate = _startDate.AddDays(_numberOfDays - 1);

            Planner.Mode.PeriodStartDate = _startDate;
            Planner.Mode.PeriodEndDate = _endDate;

            if (componentChangeService != null)
                componentChangeService.OnComponentChanged(Planner, null, null, null);
        }

        // Load the viewstate from the session
        protected void LoadFromViewState()
        {
            HttpSessionState session = System.Web.HttpContext.Current.Session;

            // A missing key keeps the current field. Start and end are restored as stored, without
            // checking their order, and UpdatePlanner repairs an end before the start.
            object value = session[ViewStateID + "DayIncrement"];
            if (value != null) _dayIncrement = Convert.ToInt32(value);

            value = session[ViewStateID + "EndDate"];
            if (value != null) _endDate = Convert.ToDateTime(value);

            value = session[ViewStateID + "StartDate"];
            if (value != null) _startDate = Convert.ToDateTime(value);

            if (_endDate >= _startDate)
                _numberOfDays = (_endDate - _startDate).Days + 1;
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            LoadFromViewState();
        }

        protected override object SaveViewState()
        {
            // Session.Add overwrites existing keys, so each save replaces the previous values. The
            // base view state is returned unchanged, so these fields travel only in the session.
            if (this.DesignMode == false)	// crashes in designer
            {
                // save view state to session
                HttpSessionState session = System.Web.HttpContext.Current.Session;
                session = System.Web.HttpContext.Current.Session;

                session.Add(ViewStateID + "DayIncrement", _dayIncrement);
                session.Add(ViewStateID + "EndDate", _endDate);
                session.Add(ViewStateID + "StartDate", _startDate);
            }
            return base.SaveViewState();
        }

        protected override void TrackViewState()
        {
            if (this.DesignMode == false)
            {
                // Session values are loaded before tracking starts; in design mode neither step
                // runs.
                LoadFromViewState();
                base.TrackViewState();
            }
        }
        #endregion
    }
}
