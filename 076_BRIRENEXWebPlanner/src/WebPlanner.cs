using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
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

		/// <summary>
		/// Places the events and captions as the planner type of <see cref="Mode"/> lays them out:
		/// each event gets its cells (rows of the time unit) and its position (column).
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Layout();
		}

		internal void Layout()
		{
			PlannerType type = _mode.Type;
			type.UpdateDisplayBoundaries(this);
			type.SetCaptions(this);
			foreach (PlannerEvent item in _items)
			{
				type.SetEventTime(this, item, TimeBoundaries.Start, item.PlannerStartTime);
				type.SetEventTime(this, item, TimeBoundaries.End, item.PlannerEndTime);
				type.SetPosition(this, item);
			}
		}

		/// <summary>
		/// Writes the planner as a table: a header row with the position captions, then one row per
		/// time cell with the side bar's text and, per position, the event that covers the cell (its
		/// caption in a cell spanning its rows) or an empty cell coloured active or inactive.
		/// Events that do not fit the cells (InHeader) are listed under the captions.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			int rows = Math.Max(0, _display.EndPosition - _display.StartPosition);
			int columns = _positions.Count;
			StringBuilder html = new StringBuilder();

			html.Append("<table id=\"" + ClientID + "\" class=\"WebPlanner\" cellspacing=\"0\" border=\"1\" style=\"border-collapse:collapse\">\n<tr><th></th>");
			for (int c = 0; c < columns; c++)
				html.Append("<th>" + HttpUtilityEncode(((Position)_positions[c]).Caption) + "</th>");
			html.Append("</tr>\n");

			html.Append("<tr><td></td>");
			for (int c = 0; c < columns; c++)
			{
				html.Append("<td>");
				foreach (PlannerEvent item in _items)
					if (item.InHeader && item.Position == c)
						html.Append("<div class=\"WebPlannerEvent\">" + EventText(item) + "</div>");
				html.Append("</td>");
			}
			html.Append("</tr>\n");

			int[] coveredUntil = new int[columns];
			for (int r = 0; r < rows; r++)
			{
				html.Append("<tr><td class=\"WebPlannerSideBar\">" + HttpUtilityEncode(_sideBar.GetText(r, 0, _mode, _display)) + "</td>");
				for (int c = 0; c < columns; c++)
				{
					if (coveredUntil[c] > r) continue;
					PlannerEvent item = EventAt(c, r);
					if (item != null)
					{
						int end = Math.Min(Math.Max(item.EndCell, r + 1), rows);
						coveredUntil[c] = end;
						html.Append("<td rowspan=\"" + (end - r) + "\" class=\"WebPlannerEvent\" style=\"background-color:"
							+ HtmlUtil.RGBtoHex(item.BackColor.IsEmpty ? Color.LightSteelBlue : item.BackColor) + "\">" + EventText(item) + "</td>");
					}
					else
					{
						bool active = r + _display.StartPosition >= _display.ActiveStartPosition && r + _display.StartPosition < _display.ActiveEndPosition;
						html.Append("<td style=\"background-color:" + HtmlUtil.RGBtoHex(active ? _display.ColorActive : _display.ColorInactive) + "\">&nbsp;</td>");
					}
				}
				html.Append("</tr>\n");
			}
			html.Append("</table>\n");
			writer.Write(html.ToString());
		}

		// the event shown in the cell: the first one of the column starting there (or, in the first row, started before)
		private PlannerEvent EventAt(int column, int row)
		{
			foreach (PlannerEvent item in _items)
			{
				if (item.InHeader || item.Position != column) continue;
				if (item.BeginCell == row || (row == 0 && item.BeginCell < 0 && item.EndCell > 0))
					return item;
			}
			return null;
		}

		private string EventText(PlannerEvent item)
		{
			string text = HttpUtilityEncode(_mode.Type.GetCaptionTimeString(this, item));
			if (item.Caption.Text.Length > 0) text += " <b>" + HttpUtilityEncode(item.Caption.Text) + "</b>";
			if (!string.IsNullOrEmpty(item.Notes)) text += "<br/>" + HttpUtilityEncode(item.Notes);
			return text;
		}

		private static string HttpUtilityEncode(string s)
		{
			return System.Web.HttpUtility.HtmlEncode(s);
		}
	}
}
