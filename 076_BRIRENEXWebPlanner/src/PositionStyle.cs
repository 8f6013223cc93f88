using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Represents a time zone within the day or week.
	/// </summary>
	[
	PersistChildren(false),
	Serializable()
	]
	public class PositionStyle
	{
		/// <summary>
		/// Cell indexes of the active zone. The field starts at 4 and 28, and the attributes on
		/// ActiveStart and ActiveEnd declare the same 4 and 28; the attribute value is what the designer
		/// compares against to decide whether a property is persisted.
		/// </summary>
		private int _activeEnd = 28;
		private int _activeStart = 4;
		private Color _colorActive = Color.Empty;
		private Color _colorInactive = Color.Empty;
		private Color _colorNoSelect = Color.Empty;
		/// <summary>
		/// Zero for both selection bounds is the initial value. No setter range-checks these values
		/// or orders them against the active cells.
		/// </summary>
		private int _maxSelection = 0;
		private int _minSelection = 0;
		/// <summary>
		/// Name and OwnerID start as empty strings. Their setters store whatever is assigned,
		/// including null.
		/// </summary>
		private string _name = string.Empty;
		/// <summary>
		/// Enabled and ReadOnly are independent flags that only record a value. Whatever acts on
		/// them lives outside this class.
		/// </summary>
		private bool _enabled = true;
		private bool _readonly = false;
		private string _ownerID = string.Empty;

		/// <summary>
		/// Initializes a new instance of the PositionStyle class.
		/// </summary>
		public PositionStyle()
		{
		}

		/// <summary>
		/// Gets or sets the end cell of the active time zone.
		/// </summary>
		[
		DefaultValue(28),
		Description("The end cell of the active time zone."),
		NotifyParentProperty(true)
		]
		public int ActiveEnd
		{
			get
			{
				return _activeEnd;
			}
			set
			{
                    // Stored as given, with no check that it is at or after ActiveStart. Callers
                    // that need an ordered range must enforce it themselves.
                    _activeEnd = value;
			}
		}

		/// <summary>
		/// Gets or sets the starting cell of the active time zone.
		/// </summary>
		[
		DefaultValue(4),
		Description("The starting cell of the active time zone."),
		NotifyParentProperty(true)
		]
		public int ActiveStart
		{
			get
			{
				return _activeStart;
			}
			set
			{
                    // Stored as given, with no lower bound or comparison against ActiveEnd.
                    _activeStart = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of the active time zone. 
		/// </summary>
		[
		DefaultValue(typeof(Color), "Empty"),
		Description("The color of the active time zone."),
		NotifyParentProperty(true),
		TypeConverter(typeof(WebColorConverter))
		]
		public Color ColorActive
		{
			get
			{
				return _colorActive;
			}
			set
			{
				_colorActive = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of the inactive time zone. 
		/// </summary>
		[
		DefaultValue(typeof(Color), "Empty"),
		Description("The color of the inactive time zone."),
		NotifyParentProperty(true),
		TypeConverter(typeof(WebColorConverter))
		]
		public Color ColorInactive
		{
			get
			{
				return _colorInactive;
			}
			set
			{
				_colorInactive = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of the non-selectable cells. 
		/// </summary>
		[
		DefaultValue(typeof(Color), "Empty"),
		Description("The color of the non-selectable cells."),
		NotifyParentProperty(true),
		TypeConverter (typeof(WebColorConverter))
		]
		public Color ColorNoSelect
		{
			get
			{
				return _colorNoSelect;
			}
			set
			{
				_colorNoSelect = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the PositionStyle takes effect.
		/// </summary>
		[
		DefaultValue(true),
		Description("Whether the PositionStyle takes effect."),
		NotifyParentProperty(true)
		]
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
			}
		}

		/// <summary>
		/// Gets or sets the cell number of the last selectable cell within the position.
		/// </summary>
		[
		DefaultValue(0),
		Description("The cell number of the last selectable cell within the position."),
		NotifyParentProperty(true)
		]
		public int MaxSelection
		{
			get
			{
				return _maxSelection;
			}
			set
			{
                    // Not validated against MinSelection or the active range.
                    _maxSelection = value;
			}
		}

		/// <summary>
		/// Gets or sets the cell number of the first selectable cell within the position.
		/// </summary>
		[
		DefaultValue(0),
		Description("The cell number of the first selectable cell within the position."),
		NotifyParentProperty(true)
		]
		public int MinSelection
		{
			get
			{
				return _minSelection;
			}
			set
			{
                _minSelection = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the PositionStyle.
		/// </summary>
		[
		DefaultValue(""),
		Description("The name of the PositionStyle."),
		NotifyParentProperty(true)
		]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the positions associated with this style are read-only.
		/// </summary>
		[
		DefaultValue(false),
		Description("Whether the positions associated with this style are read-only."),
		NotifyParentProperty(true)
		]
		public bool ReadOnly
		{
			get
			{
				return _readonly;
			}
			set
			{
				_readonly = value;
			}
		}

        /// <summary>
        /// Gets or sets the owner ID of the PositionStyle.
        /// </summary>
        [
        DefaultValue(""),
        Description("The owner ID of the PositionStyle."),
        NotifyParentProperty(true)
        ]
        public string OwnerID
        {
            get
            {
                return _ownerID;
            }
            set
            {
                _ownerID = value;
            }
        }
	}
}
