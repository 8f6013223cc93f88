using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner
{
	/// <summary>Arguments of the events that hand over a whole collection of planner events.</summary>
	public class PlannerCollectionEventArgs : EventArgs
	{
		private PlannerEventCollection _events;

		public PlannerCollectionEventArgs(PlannerEventCollection events)
		{
			_events = events;
		}

		public PlannerEventCollection Events
		{
			get { return _events; }
		}
	}

	/// <summary>The planner's events.</summary>
	[Serializable]
	public class PlannerEventCollection : BaseCollection
	{
		public PlannerEventCollection() { }

		public PlannerEventCollection(object owner) : base(owner) { }

		protected PlannerEventCollection(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public new PlannerEvent this[int index]
		{
			get { return (PlannerEvent)base[index]; }
			set { base[index] = value; }
		}

		public int Add(PlannerEvent value)
		{
			return base.Add(value);
		}

		protected override string BaseName
		{
			get { return "PlannerEvent"; }
		}
	}

	/// <summary>A resource (person, room) the planner shows events for; ResourceID is what events name.</summary>
	[Serializable]
	public class Resource
	{
		private int _resourceID;
		private string _name = string.Empty;

		public Resource() { }

		public Resource(int resourceID, string name)
		{
			_resourceID = resourceID;
			_name = name;
		}

		public int ResourceID
		{
			get { return _resourceID; }
			set { _resourceID = value; }
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
	}

	/// <summary>One column (or row) of the planner, with its caption.</summary>
	[Serializable]
	public class Position : ICloneable
	{
		private string _name = string.Empty;
		private string _caption = string.Empty;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Caption
		{
			get { return _caption; }
			set { _caption = value; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}

	/// <summary>Style of a kind of day cell of the month planner.</summary>
	[Serializable]
	public class MonthPlannerStyle : Style
	{
	}

	/// <summary>The month names the month planner's title shows, indexed from 0 (January); those of the current culture.</summary>
	[Serializable]
	public class MonthNames
	{
		private string[] _names;

		public MonthNames()
		{
			_names = new string[12];
			Array.Copy(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthNames, _names, 12);
		}

		public string this[int index]
		{
			get { return _names[index]; }
			set { _names[index] = value; }
		}
	}

	/// <summary>The week days shown as inactive.</summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class InactiveDays
	{
		// indexed by DayOfWeek: Sunday is 0
		private bool[] _dayFlags = new bool[7];

		[Browsable(false)]
		public bool[] DayFlags
		{
			get { return _dayFlags; }
		}

		[NotifyParentProperty(true), DefaultValue(false)]
		public bool Sun { get { return _dayFlags[0]; } set { _dayFlags[0] = value; } }
		[NotifyParentProperty(true), DefaultValue(false)]
		public bool Mon { get { return _dayFlags[1]; } set { _dayFlags[1] = value; } }
		[NotifyParentProperty(true), DefaultValue(false)]
		public bool Tue { get { return _dayFlags[2]; } set { _dayFlags[2] = value; } }
		[NotifyParentProperty(true), DefaultValue(false)]
		public bool Wed { get { return _dayFlags[3]; } set { _dayFlags[3] = value; } }
		[NotifyParentProperty(true), DefaultValue(false)]
		public bool Thu { get { return _dayFlags[4]; } set { _dayFlags[4] = value; } }
		[NotifyParentProperty(true), DefaultValue(false)]
		public bool Fri { get { return _dayFlags[5]; } set { _dayFlags[5] = value; } }
		[NotifyParentProperty(true), DefaultValue(false)]
		public bool Sat { get { return _dayFlags[6]; } set { _dayFlags[6] = value; } }
	}

	/// <summary>A period of days drawn in its own colour, read-only when set so.</summary>
	[Serializable]
	public class PeriodStyle
	{
		private string _name = string.Empty;
		private DateTime _startDate = DateTime.Today;
		private DateTime _endDate = DateTime.Today;
		private bool _readOnly;
		private Color _backColor = Color.Empty;

		public string Name { get { return _name; } set { _name = value; } }
		public DateTime StartDate { get { return _startDate; } set { _startDate = value; } }
		public DateTime EndDate { get { return _endDate; } set { _endDate = value; } }
		public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; } }
		public Color BackColor { get { return _backColor; } set { _backColor = value; } }
	}

	/// <summary>The month planner's period styles.</summary>
	[Serializable]
	public class PeriodStyleCollection : BaseCollection
	{
		public PeriodStyleCollection() { }

		protected PeriodStyleCollection(SerializationInfo info, StreamingContext context) : base(info, context) { }

		protected override string BaseName
		{
			get { return "PeriodStyle"; }
		}
	}

	/// <summary>Header groups of a <see cref="PlannerHeader"/>.</summary>
	[Serializable]
	public class HeaderGroupCollection : BaseCollection
	{
		public HeaderGroupCollection() { }

		protected HeaderGroupCollection(SerializationInfo info, StreamingContext context) : base(info, context) { }

		protected override string BaseName
		{
			get { return "HeaderGroup"; }
		}
	}
}
