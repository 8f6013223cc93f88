using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner
{
	// The IPlanner members the month planner's files call and declare nowhere else.
	public partial class MonthPlanner
	{
		private long _layer;
		private bool _preserveApplicationEvents;
		private PlannerSideBar _sideBar = new PlannerSideBar();

		[Category("Behavior"), Description("The layer of the events shown."), DefaultValue(0L)]
		public long Layer
		{
			get { return _layer; }
			set { _layer = value; }
		}

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		public PopupEdit PopupEdit
		{
			get { return _popupEdit; }
			set { _popupEdit = value; }
		}

		[Category("Behavior"), Description("Keeps the events the application added when the data store is read again."), DefaultValue(false)]
		public bool PreserveApplicationEvents
		{
			get { return _preserveApplicationEvents; }
			set { _preserveApplicationEvents = value; }
		}

		/// <summary>First day of the six weeks the month grid shows.</summary>
		[Browsable(false)]
		public DateTime RetrievalStartDate
		{
			get { return MonthPlannerUtil.CellToDate(this, 0, 0); }
		}

		/// <summary>The day after the last day of the six weeks the month grid shows.</summary>
		[Browsable(false)]
		public DateTime RetrievalEndDate
		{
			get { return MonthPlannerUtil.CellToDate(this, 5, 6).AddDays(1); }
		}

		[Browsable(false)]
		public PlannerSideBar SideBar
		{
			get { return _sideBar; }
			set { _sideBar = value; }
		}
	}
}
