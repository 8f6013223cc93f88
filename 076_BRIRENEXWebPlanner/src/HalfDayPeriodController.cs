/*
 * Reuses the day window of DayPeriodController but gives the Planner two display positions per day
 * and reports its own type name.
 */
namespace BRIRENEX.WebPlanner
{
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Web.UI;

    [ToolboxData("<{0}:HalfDayPeriodController runat=server></{0}:HalfDayPeriodController>")]
    [ToolboxBitmap(typeof(BRIRENEX.WebPlanner.Controller), "Controller.bmp")]
    public class HalfDayPeriodController : DayPeriodController
    {
        #region Constructors, destructors

        public HalfDayPeriodController() : base()
        {}

        #endregion

        #region Properties

        public override string PlannerTypeName
        {
            get { return "Half day period"; }
        }

        #endregion

        #region Methods

        protected override void UpdatePlanner(bool refreshPlanner)
        {
            // Same guard and designer notification pattern as the base class, but the base fields
            // are private, so every read here goes through the public properties.
            if ((IsUpdating == true) || (Initializing == true) || (Planner == null))
                // don't update when initializing
                return;

            // set dirty
            IComponentChangeService componentChangeService = null;

            // when the designer is loaded, we're wasting our time
            // calling this method. Because setting ComponentChanged events
            // is useless because the site is null.
            if ((refreshPlanner == true) && (this.Site != null))
            {
                componentChangeService =
                    (IComponentChangeService)Site.GetService(typeof(IComponentChangeService));
                if (componentChangeService != null)
                    componentChangeService.OnComponentChanging(Planner, null);
            }


            // Assigning through the EndDate setter also recomputes NumberOfDays and calls
            // UpdatePlanner again from inside this call.
            if (EndDate < StartDate)
                EndDate = StartDate.AddDays(NumberOfDays - 1);

            Planner.Display.StartPosition = 0;
            // Twice the day count, so the default 14 days give an end position of 28.
            Planner.Display.EndPosition = 2 * NumberOfDays;

            Planner.Mode.PeriodStartDate = StartDate;
            Planner.Mode.PeriodEndDate = EndDate;

            if (componentChangeService != null)
                componentChangeService.OnComponentChanged(Planner, null, null, null);
        }

        #endregion
    }
}
