/*
 * Keeps a window of whole days, given by a start date, an end date and a day count, and applies it
 * to the attached Planner as its period and display range. The StartDate, EndDate and NumberOfDays
 * setters derive the other values so the end stays NumberOfDays minus one days after the start,
 * then call UpdatePlanner, while Next and Prev slide the window by DayIncrement. The four fields
 * are stored in the HTTP session under ViewStateID-prefixed keys on save and read back when view
 * state loads or tracking starts.
 */
namespace BRIRENEX.WebPlanner
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;

    [ToolboxData("<{0}:DayPeriodController runat=server></{0}:DayPeriodController>")]
    [ToolboxBitmap(typeof(BRIRENEX.WebPlanner.Controller), "Controller.bmp")]
    public class DayPeriodController : Controller, IController
    {
        #region Private members

        /// <summary>
        /// Any int is accepted; zero leaves the window in place on Next and Prev but still
        /// refreshes the planner.
        /// </summary>
        private int _dayIncrement;
        private DateTime _endDate;
        private int _numberOfDays;
        private DateTime _startDate;

        #endregion

        #region Constructors and destructors
        public DayPeriodController()
        {
            // default constructor stuff	
            _dayIncrement = 7;
            _numberOfDays = 14; // the default value
            _startDate = DateTime.Now.Date;
            // With the default 14 the end is 13 days after today, covering days 0 through 13.
            _endDate = _startDate.AddDays(_numberOfDays - 1);	// substract one to make sure that the EndDate has the correct value
        }
        #endregion

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]	// not serialized
        public override DateTime Date
        {
            get { return _startDate; }

            // Routed through StartDate, so the time is dropped, the day count is kept and setting
            // the same day causes no update.
            set { StartDate = value.Date; }
        }

        [DefaultValue(7)]
        public int DayIncrement
        {
            get { return _dayIncrement; }

            set { _dayIncrement = value; }
        }

        [DefaultValue(null)]
        public DateTime EndDate
        {
            get { return _endDate; }

            set
            {
                // Values before the start or on the current end day are ignored. Example: an end 9
                // days after the start gives 9 days of span and NumberOfDays 10.
                if (_endDate != value.Date && value >= _startDate)
                {
                    _endDate = value.Date;

                    // determine NumberOfDays
                    TimeSpan timeSpan = _endDate - _startDate;
                    _numberOfDays = timeSpan.Days + 1;	// add one, we want EndDate to be included in range
                    UpdatePlanner(true);
                }
            }
        }

        [DefaultValue(14)]
        public int NumberOfDays
        {
            get { return _numberOfDays; }

            set
            {
                // Unchanged values return before the range check; a value of 1 makes the end equal
                // the start.
                if (_numberOfDays != value)
                {
                    if (value <= 0)
                        throw new ArgumentOutOfRangeException("NumberOfDays", value,
                                                              "Please specify a value larger than zero.");

                    _numberOfDays = value;

                    // determine enddate
                    _endDate = _startDate.AddDays(_numberOfDays - 1);

                    UpdatePlanner(true);
                }
            }
        }

        public override string PlannerTypeName
        {
            get { return "Day period"; }
        }

        #region StartDate

        [DefaultValue(null)]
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

        #endregion

        #region Methods

        public override void Next()
        {
            // Both ends move together, so NumberOfDays is unchanged; with the defaults of 7 and
            // 14, consecutive windows share seven days.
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
        /// Returns early while the base reports updating or initializing or no Planner is attached,
        /// so setters used then only change the fields and the Planner keeps its old period.
        /// </summary>
        protected override void UpdatePlanner(bool refreshPlanner)
        {
            // don't update when initializing
            if (IsUpdating || (Initializing == true) || (Planner == null))
                return;

            // set dirty
            IComponentChangeService componentChangeService = null;

            // when the designer is loaded, we're wasting our time
            // calling this method. Because setting ComponentChanged events
            // is useless because the site is null.
            if (refreshPlanner == true && this.Site != null)
            {
                componentChangeService =
                    (IComponentChangeService)Site.GetService(typeof(IComponentChangeService));
                // The changing and changed notifications bracket the Planner edits below so a
                // design host records the Planner as modified.
                if (componentChangeService != null)
                    componentChangeService.OnComponentChanging(Planner, null);
            }

            // recalculate EndDate to be consistent 
            if (_endDate < _startDate)
                _endDate = _startDate.AddDays(_numberOfDays - 1);

            // Configure mode
            Planner.Mode.PeriodStartDate = _startDate;
            // If the end preceded the start, as can happen after fields are loaded directly from
            // the session, it was rebuilt from NumberOfDays before being written here.
            Planner.Mode.PeriodEndDate = _endDate;

            // configure display
            Planner.Display.StartPosition = 0;
            // Positions run from 0 to the day count, 14 for the default window.
            Planner.Display.EndPosition = _numberOfDays;

            if (componentChangeService != null)
                componentChangeService.OnComponentChanged(Planner, null, null, null);
        }

        // Load the viewstate from the session
        protected void LoadFromViewState()
        {
            // Needs a current request with session state. A missing key leaves that field
            // unchanged, and NumberOfDays is restored as stored rather than recomputed from the
            // dates.
            HttpSessionState session = System.Web.HttpContext.Current.Session;

            object value = session[ViewStateID + "DayIncrement"];
            if (value != null) _dayIncrement = Convert.ToInt32(value);

            value = session[ViewStateID + "EndDate"];
            if (value != null) _endDate = Convert.ToDateTime(value);

            value = session[ViewStateID + "NumberOfDays"];
            if (value != null) _numberOfDays = Convert.ToInt32(value);

            value = session[ViewStateID + "StartDate"];
            if (value != null) _startDate = Convert.ToDateTime(value);
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            LoadFromViewState();
        }

        protected override object SaveViewState()
        {
            // Add replaces any earlier value under the same key; the returned base state carries
            // none of these fields.
            if (this.DesignMode == false)	// crashes in designer
            {
                // save view state to session
                HttpSessionState session = System.Web.HttpContext.Current.Session;
                session = System.Web.HttpContext.Current.Session;

                session.Add(ViewStateID + "DayIncrement", _dayIncrement);
                session.Add(ViewStateID + "EndDate", _endDate);
                session.Add(ViewStateID + "NumberOfDays", _numberOfDays);
                session.Add(ViewStateID + "StartDate", _startDate);
            }
            return base.SaveViewState();
        }

        protected override void TrackViewState()
        {
            // The session is read before base tracking starts; in design mode neither step runs.
            if (this.DesignMode == false)
            {
                LoadFromViewState();
                base.TrackViewState();
            }
        }

        #endregion
    }
}
