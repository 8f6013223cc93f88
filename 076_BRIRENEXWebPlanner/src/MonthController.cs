/*
 * Shows one calendar month on the attached Planner, held as a year and a month number. Date,
 * Month, Year, Next and Prev change those two fields and call UpdatePlanner, which sets the period
 * to the first through last day of the month and sizes the display by the month's day count. Year
 * and month are stored in the HTTP session under ViewStateID-prefixed keys and read back when view
 * state loads or tracking begins.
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

    [ToolboxData("<{0}:MonthController runat=server></{0}:MonthController>")]
    [ToolboxBitmap(typeof(BRIRENEX.WebPlanner.Controller), "Controller.bmp")]
    public class MonthController : Controller, IController
    {
        #region Private members

        private int _month;
        private int _year;

        #endregion

        #region Constructors and destructors

        public MonthController()
        {
            // default constructor stuff
            _month = DateTime.Now.Month;
            _year = DateTime.Now.Year;
        }
        #endregion

        #region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]	// not serialized
        public override DateTime Date
        {
            // Always the first of the month, whatever day was set.
            get { return new DateTime(_year, _month, 1); }

            set
            {
                // Day and time of the value are dropped, and the planner is updated even when the
                // month is unchanged.
                _year = value.Year;
                _month = value.Month;
                UpdatePlanner(true);
            }
        }

        public int Month
        {
            get { return _month; }

            set
            {
                if (_month != value)
                {
                    // The change test uses the raw value, and the stored value is whatever
                    // DateUtil.LimitMonth returns for it.
                    _month = DateUtil.LimitMonth(value);
                    UpdatePlanner(true);
                }
            }
        }

        public override string PlannerTypeName
        {
            get { return "Month"; }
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
            // AddMonths carries over the year, so Next from December gives January of the
            // following year.
            SetDate(Date.AddMonths(1));
        }

        public override void Prev()
        {
            SetDate(Date.AddMonths(-1));
        }

        /// <summary>
        /// Sets both fields directly, without the LimitMonth and LimitYear calls used by the
        /// property setters.
        /// </summary>
        protected void SetDate(DateTime newDate)
        {
            _year = newDate.Year;
            _month = newDate.Month;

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

            Planner.Mode.PeriodStartDate = new DateTime(_year, _month, 1);
            // For a 30-day month, adding a month to the 1st and subtracting a day gives the 30th;
            // in a leap-year February it gives the 29th.
            Planner.Mode.PeriodEndDate = Planner.Mode.PeriodStartDate.AddMonths(1).AddDays(-1); // last day of month
            Planner.Mode.CurrentDate = new DateTime(_year, _month, 1);

            // configure display
            Planner.Display.StartPosition = 0;
            // Positions are zero-based here, so a 31-day month spans 0 to 30.
            Planner.Display.EndPosition = DateTime.DaysInMonth(_year, _month) - 1;

            if (componentChangeService != null)
                componentChangeService.OnComponentChanged(Planner, null, null, null);
        }

        // Load the viewstate from the session
        protected void LoadFromViewState()
        {
            // Missing keys leave the current month and year in place; stored values are converted
            // with Convert.ToInt32.
            HttpSessionState session = System.Web.HttpContext.Current.Session;

            object value = session[ViewStateID + "Month"];
            if (value != null) _month = Convert.ToInt32(value);

            value = session[ViewStateID + "Year"];
            if (value != null) _year = Convert.ToInt32(value);
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            LoadFromViewState();
        }

        protected override object SaveViewState()
        {
            // Add overwrites earlier values under the same keys, so each save replaces the
            // previous month and year.
            if (this.DesignMode == false)	// crashes in designer
            {
                // save view state to session
                HttpSessionState session = System.Web.HttpContext.Current.Session;
                session = System.Web.HttpContext.Current.Session;

                session.Add(ViewStateID + "Month", _month);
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
