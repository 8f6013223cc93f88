/*
 * Configures a web planner to show a run of consecutive days, with a visible time range and a
 * highlighted active time range inside it. Property setters store each value and push the whole
 * configuration to the attached planner through UpdatePlanner. UpdatePlanner does nothing while an
 * update or initialization is in progress, or while no planner is attached, so EndInit applies all
 * settings at once. Next and Prev move the date by the day increment. Settings persist between
 * requests in the ASP.NET session under keys prefixed with ViewStateID: SaveViewState writes them,
 * and TrackViewState and LoadViewState read them back.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;

namespace BRIRENEX.WebPlanner
{
    [ToolboxData("<{0}:ActiveDayController runat=server></{0}:ActiveDayController>")]
    [ToolboxBitmap(typeof(Controller), "Controller.bmp")]
    public class ActiveDayController : Controller, IController, ISupportInitialize
    {
        private TimeSpan _activeEndTime;
        private TimeSpan _activeStartTime;
        /// <summary>
        /// Holds only a calendar day: the constructor and the Date setter both strip the time of
        /// day.
        /// </summary>
        private DateTime _date;
        private int _dayIncrement;
        private TimeSpan _endTime;
        private int _numberOfDays;
        private TimeSpan _startTime;

        /// <summary>
        /// Defaults are a visible range of 06:00 to 19:00, an active range of 08:00 to 18:00, seven
        /// days shown, a one-day step and today as the start date.
        /// </summary>
        public ActiveDayController()
        {
            _activeStartTime = new TimeSpan(8, 0, 0);
            _activeEndTime = new TimeSpan(18, 0, 0);
            _startTime = new TimeSpan(6, 0, 0);
            _endTime = new TimeSpan(19, 0, 0);
            _numberOfDays = 7;
            _dayIncrement = 1;
            _date = DateTime.Now.Date;
        }

        [DefaultValue(null), Description(
             "The end time of the active time zone. Expressed in hours and minutes (24 hour clock)."),
         NotifyParentProperty(true), RefreshProperties(RefreshProperties.All),
         TypeConverter(typeof (Design.TimeSpanConverter))]
        public TimeSpan ActiveEndTime
        {
            get { return _activeEndTime; }
            set
            {
                _activeEndTime = value;
                UpdatePlanner(true);
            }
        }

        [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All), DefaultValue(null),
         Description("The start time of the active time zone. Expressed in hours and minutes (24 hour clock)."),
         TypeConverter(typeof (Design.TimeSpanConverter))]
        public TimeSpan ActiveStartTime
        {
            get { return _activeStartTime; }
            set
            {
                _activeStartTime = value;
                UpdatePlanner(true);
            }
        }

        [NotifyParentProperty(true), Description("The initial date to be displayed in the WebPlanner."),
         DefaultValue(null), RefreshProperties(RefreshProperties.All)]
        public override DateTime Date
        {
            get { return _date; }
            set
            {
                // The comparison uses value.Date, so setting the current day with a different time
                // of day returns early and does not refresh the planner.
                if (_date == value.Date) return;
                _date = value.Date;
                UpdatePlanner(true);
            }
        }

        [DefaultValue(1)]
        public int DayIncrement
        {
            get { return _dayIncrement; }
            set
            {
                // Zero and negative steps are rejected. The setter does not refresh the planner
                // because the step is read only by Next and Prev.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("DayIncrement", value, "Please specify a value larger than zero.");
                _dayIncrement = value;
            }
        }

        [Description("The end time of the displayed time zone. Expressed in hours and minutes (24 hour clock)."),
         NotifyParentProperty(true), DefaultValue(null), TypeConverter(typeof (Design.TimeSpanConverter)),
         RefreshProperties(RefreshProperties.All)]
        public TimeSpan EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                UpdatePlanner(true);
            }
        }

        [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All), DefaultValue(7),
         Description("The number of days to be displayed in the WebPlanner.")]
        public int NumberOfDays
        {
            get { return _numberOfDays; }
            set
            {
                // An unchanged value returns before the range check, so it causes no refresh.
                if (_numberOfDays == value)
                    return;
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("NumberOfDays", value, "Please specify a value larger than zero.");
                _numberOfDays = value;
                UpdatePlanner(true);
            }
        }

        public override string PlannerTypeName
        {
            get { return "Active Day"; }
        }

        [NotifyParentProperty(true), Description(
             "The start time of the displayed time zone. Expressed in hours and minutes (24 hour clock)."),
         DefaultValue(null), RefreshProperties(RefreshProperties.All),
         TypeConverter(typeof (Design.TimeSpanConverter))]
        public TimeSpan StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                UpdatePlanner(true);
            }
        }

        /// <summary>
        /// Clears the flag that made UpdatePlanner return early during initialization, then applies
        /// every property gathered in the meantime.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            Initializing = false;
            UpdatePlanner(true);
        }

        public override void Next()
        {
            // Writes the field directly, skipping the Date setter's equality check. With
            // DayIncrement 7, for example, the view moves one week ahead and the value stays at
            // midnight.
            _date = _date.AddDays(_dayIncrement);
            UpdatePlanner(true);
        }

        public override void Prev()
        {
            _date = _date.AddDays(-_dayIncrement);
            UpdatePlanner(true);
        }

        protected override void UpdatePlanner(bool refreshPlanner)
        {
            // This guard makes every setter safe to call before a planner is attached or during
            // batch initialization; the stored values are applied later.
            if (IsUpdating || Initializing || Planner == null)
                return;

            IComponentChangeService service = null;
            // The component change service is fetched only at design time, when the control has a
            // Site. OnComponentChanging runs before the planner is changed and OnComponentChanged
            // after it, so the designer records the change.
            if (refreshPlanner && Site != null)
            {
                service = (IComponentChangeService) Site.GetService(typeof (IComponentChangeService));
                if (service != null)
                    service.OnComponentChanging(Planner, null);
            }

            Planner.Mode.CurrentDate = _date;
            // Visible and active times are converted to cell positions; the end times pass true
            // and the start times pass false.
            Planner.Display.StartPosition = WebPlannerUtil.TimeSpanToCell(Planner, _startTime, false);
            Planner.Display.EndPosition = WebPlannerUtil.TimeSpanToCell(Planner, _endTime, true);
            Planner.Display.ActiveStartPosition = WebPlannerUtil.ActiveTimeSpanToCell(Planner, _activeStartTime, false);
            Planner.Display.ActiveEndPosition = WebPlannerUtil.ActiveTimeSpanToCell(Planner, _activeEndTime, true);
            // Multi-day mapping with PositionsPerGroup set to 0 and one position per day, so
            // NumberOfDays 7 gives seven positions.
            Planner.Mode.DayMapping = DayMapType.MultiDay;
            Planner.PositionsPerGroup = 0;
            Planner.Positions.SetCount(_numberOfDays);
            if (service != null)
                service.OnComponentChanged(Planner, null, null, null);
        }

        /// <summary>
        /// Reads from the session, not from page view state. A missing key leaves its field
        /// unchanged. Values are written straight to the fields, so they skip the setters' range
        /// checks and do not refresh the planner. The TimeSpan casts expect the types that
        /// SaveViewState stores.
        /// </summary>
        protected void LoadFromViewState()
        {
            var state = HttpContext.Current.Session;
            var obj2 = state[ViewStateID + "Date"];
            if (obj2 != null)
                _date = Convert.ToDateTime(obj2);
            obj2 = state[ViewStateID + "DayIncrement"];
            if (obj2 != null)
                _dayIncrement = Convert.ToInt32(obj2);
            obj2 = state[ViewStateID + "NumberOfDays"];
            if (obj2 != null)
                _numberOfDays = Convert.ToInt32(obj2);
            obj2 = state[ViewStateID + "NumberOfDays"];
            if (obj2 != null)
                _numberOfDays = Convert.ToInt32(obj2);
            obj2 = state[ViewStateID + "ActiveEndTime"];
            if (obj2 != null)
                _activeEndTime = (TimeSpan) obj2;
            obj2 = state[ViewStateID + "ActiveStartTime"];
            if (obj2 != null)
                _activeStartTime = (TimeSpan) obj2;
            obj2 = state[ViewStateID + "EndTime"];
            if (obj2 != null)
                _endTime = (TimeSpan) obj2;
            obj2 = state[ViewStateID + "StartTime"];
            if (obj2 != null)
                _startTime = (TimeSpan) obj2;
        }

        /// <summary>
        /// Base view state is restored first, and the session values are then applied on top of it.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            LoadFromViewState();
        }

        /// <summary>
        /// In design mode there is no HTTP session, so nothing is stored; only the base view state
        /// is returned.
        /// </summary>
        protected override object SaveViewState()
        {
            if (!DesignMode)
            {
                var state = HttpContext.Current.Session;
                state = HttpContext.Current.Session;
                state[ViewStateID + "Date"] = _date;
                state[ViewStateID + "DayIncrement"] = _dayIncrement;
                state[ViewStateID + "NumberOfDays"] = _numberOfDays;
                state[ViewStateID + "ActiveEndTime"] = _activeEndTime;
                state[ViewStateID + "ActiveStartTime"] = _activeStartTime;
                state[ViewStateID + "EndTime"] = _endTime;
                state[ViewStateID + "StartTime"] = _startTime;
            }
            return base.SaveViewState();
        }

        /// <summary>
        /// Session values are loaded before base tracking starts. In design mode neither the load
        /// nor base tracking happens.
        /// </summary>
        protected override void TrackViewState()
        {
            if (!DesignMode)
            {
                LoadFromViewState();
                base.TrackViewState();
            }
        }
    }
}
