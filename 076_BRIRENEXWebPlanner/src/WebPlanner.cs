using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// The day/week/timeline planner: its mode (planner type, dates), display (time cells), positions
	/// (columns), resources and events, as its controllers, planner types and designer use them.
	/// </summary>
	[ToolboxData("<{0}:WebPlanner runat=server></{0}:WebPlanner>")]
	public class WebPlanner : DataBoundControl
	{
		private PlannerMode _mode = new PlannerMode();
		private PlannerDisplay _display = new PlannerDisplay();
		private PositionCollection _positions;
		private ResourceCollection _resources;
		private int _positionsPerGroup;
		private IController _controller;
		private PlannerSideBar _sideBar = new PlannerSideBar();
		private ListItemCollection _groupCaptions = new ListItemCollection();
		private InactiveDays _inactiveDays = new InactiveDays();
		private PlannerEventCollection _items;
		private PlannerEvent _defaultEvent = new PlannerEvent();
		private string _keyField = string.Empty;
		private bool _designing;

		public WebPlanner()
		{
			_positions = new PositionCollection(this);
			_resources = new ResourceCollection(this);
			_items = new PlannerEventCollection(this);
		}

		[Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		public PlannerMode Mode
		{
			get { return _mode; }
		}

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		public PlannerDisplay Display
		{
			get { return _display; }
		}

		[Category("Appearance"), PersistenceMode(PersistenceMode.InnerProperty)]
		public PositionCollection Positions
		{
			get { return _positions; }
		}

		[Category("Data"), PersistenceMode(PersistenceMode.InnerProperty)]
		public ResourceCollection Resources
		{
			get { return _resources; }
		}

		/// <summary>Positions per day group (resources per day, or days per resource); 0 when ungrouped.</summary>
		[Browsable(false)]
		public int PositionsPerGroup
		{
			get { return _positionsPerGroup; }
			set { _positionsPerGroup = value; }
		}

		/// <summary>The controller driving the planner; it sets the planner type of <see cref="Mode"/>.</summary>
		[Browsable(false)]
		public IController Controller
		{
			get { return _controller; }
			set
			{
				if (_controller == value) return;
				_controller = value;
				if (value == null) return;
				_mode.PlannerType = value.PlannerTypeName;
				if (value.Planner != this) value.Planner = this;
			}
		}

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty)]
		public PlannerSideBar SideBar
		{
			get { return _sideBar; }
			set { _sideBar = value; }
		}

		/// <summary>Captions of the day groups.</summary>
		[Browsable(false)]
		public ListItemCollection GroupCaptions
		{
			get { return _groupCaptions; }
		}

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty)]
		public InactiveDays InactiveDays
		{
			get { return _inactiveDays; }
		}

		[Category("Data"), PersistenceMode(PersistenceMode.InnerProperty)]
		public PlannerEventCollection Items
		{
			get { return _items; }
		}

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 PersistenceMode(PersistenceMode.InnerProperty)]
		public PlannerEvent DefaultEvent
		{
			get { return _defaultEvent; }
			set { _defaultEvent = value; }
		}

		[Category("Data"), DefaultValue("")]
		public string KeyField
		{
			get { return _keyField; }
			set { _keyField = value; }
		}

		/// <summary>True while rendered for the designer.</summary>
		internal bool Designing
		{
			get { return _designing || DesignMode; }
			set { _designing = value; }
		}

		/// <summary>The controller of the given ID in the planner's naming container, or null.</summary>
		public IController GetController(string name)
		{
			Control container = NamingContainer != null ? NamingContainer : Page;
			if (container == null || string.IsNullOrEmpty(name)) return null;
			return container.FindControl(name) as IController;
		}

		/// <summary>The resource shown in the given column, as the day mapping lays the columns out.</summary>
		public Resource PositionToResource(int column)
		{
			if (_resources.Count == 0) return null;
			int index;
			switch (_mode.DayMapping)
			{
				case DayMapType.MultiResource:
					index = column;
					break;
				case DayMapType.MultiDayResource:
					index = _positionsPerGroup > 0 ? column % _positionsPerGroup : column;
					break;
				case DayMapType.MultiResourceDay:
					index = _positionsPerGroup > 0 ? column / _positionsPerGroup : column;
					break;
				default:
					index = 0;
					break;
			}
			if (index < 0 || index >= _resources.Count) return null;
			return (Resource)_resources[index];
		}
	}
}
