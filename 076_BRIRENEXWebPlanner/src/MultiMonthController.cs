/*
 * Shows a run of whole calendar months on the attached Planner, starting at a year and start month
 * and spanning NumberOfMonths months. The setters and Next and Prev change these fields and call
 * UpdatePlanner, which sets the period from the first day of the start month to the last day of
 * the final month and gives the Planner one position per month. Next and Prev move the start by
 * one month, not by the whole span. The three fields go to the HTTP session under
 * ViewStateID-prefixed keys and are read back when view state loads or tracking begins.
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

    [ToolboxData("<{0}:MultiMonthController runat=server></{0}:MultiMonthController>")]
    [ToolboxBitmap(typeof(BRIRENEX.WebPlanner.Controller), "Controller.bmp")]
    public class MultiMonthController : Controller,
                                        IController
    {
        #region Private members
        private int _numberOfMonths;
        private int _startMonth;
        private int _year;
        #endregion

        #region Constructors

        public MultiMonthController()
        {
            // default constructor stuff
            _year = DateTime.Now.Year;
            _startMonth = DateTime.Now.Month;
            _numberOfMonths = 3; // default value
        }

        #endregion

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]	// not serialized
        public override DateTime Date
        {
            // Always the first of the start month.
            get { return new DateTime(_year, _startMonth, 1); }

            set
            {
                // Day and time are ignored, and the planner is updated even when the month is
                // unchanged.
                _year = value.Year;
                _startMonth = value.Month;
                UpdatePlanner(true);
            }
        }


        [DefaultValue(3)]
        public int NumberOfMonths
        {
            get { return _numberOfMonths; }

            set
            {
                // Only a changed value is checked; zero or a negative value throws
                // ArgumentOutOfRangeException before anything is stored.
                if (_numberOfMonths != value)
                {
                    if (value <= 0)
                        throw new ArgumentOutOfRangeException("NumberOfMonths", value,
                                                              "Please specify a value larger than zero.");

                    _numberOfMonths = value;
                    UpdatePlanner(true);
                }
            }
        }

        public override string PlannerTypeName
        {
            get { return "Multi month"; }
        }

        public int StartMonth
        {
            get { return _startMonth; }

            set
            {
                if (_startMonth != value)
                {
                    // The change test uses the raw value; the stored value is what
                    // DateUtil.LimitMonth returns.
                    _startMonth = DateUtil.LimitMonth(value);
                    UpdatePlanner(true);
                }
            }
        }

        public int Year
        {
            get { return _year; }

            set
            {
                if (_year != value)
                {
                    _year = DateUtil.LimitYear(value);
                    UpdatePlanner(true);
                }
            }
        }

        #endregion

        #region Methods

        public override void Next()
        {
            // Moves by a single month, so with three months shown consecutive views share two
            // months; AddMonths rolls December over into January of the next year.
            SetDate(Date.AddMonths(1));
        }

        public override void Prev()
        {
            SetDate(Date.AddMonths(-1));
        }

        /// <summary>
        /// Writes the fields directly, skipping the LimitMonth and LimitYear calls of the property
        /// setters.
        /// </summary>
        protected void SetDate(DateTime newDate)
        {
            _year = newDate.Year;
            _startMonth = newDate.Month;

            UpdatePlanner(true);
        }

        protected override void UpdatePlanner(bool refreshPlanner)
        {
            // don't update when initializing
            if (IsUpdating || Initializing || (Planner == null))
                return;

            // set dirty
            IComponentChangeService componentChangeService = null;

            // when the designer is loaded, we're wasting our time
            // calling this method. Because setting ComponentChanged events
            // is useless because the site is null.
            if (refreshPlanner && this.Site != null)
            {
                componentChangeService =
                    (IComponentChangeService)Site.GetService(typeof(IComponentChangeService));
                if (componentChangeService != null)
                    componentChangeService.OnComponentChanging(Planner, null);
            }

            Planner.Mode.PeriodStartDate = new DateTime(_year, _startMonth, 1);
            // With start month 11 and three months, adding three months gives the 1st of February
            // of the next year, and one day back gives the last day of January, so the period
            // covers November to January.
            Planner.Mode.PeriodEndDate = Planner.Mode.PeriodStartDate.AddMonths(_numberOfMonths).AddDays(-1); // last day of month

            // configure display
            Planner.Display.StartPosition = 0;
            // The end position is fixed at 30 whatever the month lengths, while the position count
            // follows the number of months.
            Planner.Display.EndPosition = 30;
            Planner.Positions.SetCount(_numberOfMonths);

            Planner.Mode.CurrentDate = new DateTime(_year, _startMonth, 1);

            // raise events for changed properties.
            if (componentChangeService != null)
                componentChangeService.OnComponentChanged(Planner, null, null, null);
        }

        // Load the viewstate from the session
        protected void LoadFromViewState()
        {
            // Missing keys keep the current values; stored values are converted with
            // Convert.ToInt32, and NumberOfMonths is restored without the greater-than-zero check
            // of its setter.
            HttpSessionState session = System.Web.HttpContext.Current.Session;

            object value = session[ViewStateID + "NumberOfMonths"];
            if (value != null)
                _numberOfMonths = Convert.ToInt32(value);
            value = session[ViewStateID + "StartMonth"];
            if (value != null)
                _startMonth = Convert.ToInt32(value);
            value = session[ViewStateID + "Year"];
            if (value != null)
                _year = Convert.ToInt32(value);
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            LoadFromViewState();
        }

        protected override object SaveViewState()
        {
            // Add overwrites any earlier entries under these keys, so the session holds the latest
            // values for this ViewStateID.
            if (this.DesignMode == false)	// crashes in designer
            {
                // save view state to session
                HttpSessionState session = System.Web.HttpContext.Current.Session;
                session = System.Web.HttpContext.Current.Session;

                session.Add(ViewStateID + "NumberOfMonths", _numberOfMonths);
                session.Add(ViewStateID + "StartMonth", _startMonth);
                session.Add(ViewStateID + "Year", _year);
            }
            return base.SaveViewState();
        }

        protected override void TrackViewState()
        {
            // Session values are applied before base tracking starts; in design mode neither step
            // runs.
            if (this.DesignMode == false)
            {
                LoadFromViewState();
                base.TrackViewState();
            }
        }
        #endregion
    }
}
