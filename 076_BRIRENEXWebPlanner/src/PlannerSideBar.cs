using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// The WebPlanner PlannerSideBar.
	/// </summary>
	[
	Serializable(),
	TypeConverter ( typeof ( Design.PlannerSideBarConverter ) )
	]
	public class PlannerSideBar : ISerializable
	{
		/// <summary>
		/// The empty string is the default, and DateTimeFormat's DefaultValue points at this
		/// constant, so the two stay in step.
		/// </summary>
		private const string DefaultDateTimeFormat = "";
		private const int DefaultWidth = 60;
		private const int DefaultTextInterval = 0;

		private WebPlannerAlignment _alignment = WebPlannerAlignment.Center;
		/// <summary>
		/// The initial colours here are what a new instance shows. The DefaultValue attributes on
		/// BackColor and BackColorTo name different colours.
		/// </summary>
		private Color _backColor = ColorTranslator.FromHtml("#ECE9D8");
		private Color _backColorTo = Color.White;
		private string _dateTimeFormat = DefaultDateTimeFormat;
		private Color _foreColor = Color.Black;
        /// <summary>
        /// Cached HTML form of _foreColor. It must be refreshed wherever _foreColor changes, which
        /// means the constructor, the deserializing constructor and the ForeColor setter.
        /// </summary>
        private string _foreColorHex;
		private GradientDirection _gradientDirection = GradientDirection.Vertical;
		private Color _occupiedColor = Color.SandyBrown;
		private Color _occupiedColorTo = Color.AntiqueWhite;
		private Color _occupiedFontColor = Color.Black;
		/// <summary>
		/// Both Style objects exist only to hold fonts. The finalizer disposes them, so they are
		/// owned by this instance and must not be handed to other code.
		/// </summary>
		private Style _occupiedStyle = new Style();
		private SideBarPosition _position = SideBarPosition.Left;
		private bool _showDayName = false;
		private bool _showHint = true;
		private bool _showOccupied = true;
		private bool _showTimeSeparator = true;
		private bool _showYear = true;
		private Style _style = new Style();
		private int _textInterval = DefaultTextInterval;
		private bool _visible = true;
		private int _width = DefaultWidth;

		~PlannerSideBar()
		{
			_style.Dispose();
			_occupiedStyle.Dispose();
		}

		/// <summary>
		/// Initializes a PlannerSideBar instance.
		/// </summary>
		public PlannerSideBar()
		{
            // Computed here because the field initializer for _foreColorHex cannot read
            // _foreColor.
            _foreColorHex = HtmlUtil.RGBtoHex(_foreColor);
		}

		/// <summary>
		/// Each key read here must match a key written in GetObjectData. Renaming one side without
		/// the other makes GetInt32, GetString or GetBoolean throw when the entry is missing.
		/// </summary>
		protected PlannerSideBar(SerializationInfo info, StreamingContext context)
		{
			_alignment = (WebPlannerAlignment)info.GetInt32("Alignment");
			_backColor = ColorSerializer.Deserialize(info, "BackColor");
			_backColorTo = ColorSerializer.Deserialize(info, "BackColorTo");
			_dateTimeFormat = info.GetString("DateTimeFormat");
			_foreColor = ColorSerializer.Deserialize(info, "ForeColor");
            // Derived immediately after ForeColor is restored, because ForeColorHex is never
            // stored in the stream itself.
            _foreColorHex = HtmlUtil.RGBtoHex(_foreColor);
			_gradientDirection = (GradientDirection)info.GetInt32("GradientDirection");
			_occupiedColor = ColorSerializer.Deserialize(info, "OccupiedColor");
			_occupiedColorTo = ColorSerializer.Deserialize(info, "OccupiedColorTo");
			_occupiedFontColor = ColorSerializer.Deserialize(info, "OccupiedFontColor");
			// Fills the existing _occupiedStyle rather than replacing it. The field initializer
			// has already created that Style before this constructor body runs.
			FontSerializer.Deserialize(info, _occupiedStyle, "OccupiedFont");
			_position = (SideBarPosition)info.GetInt32("SideBarPosition");
			_showDayName = info.GetBoolean("ShowDayName");
			_showHint = info.GetBoolean("ShowHint");
			_showOccupied = info.GetBoolean("ShowOccupied");
			_showTimeSeparator = info.GetBoolean("ShowTimeSeparator");
			_showYear = info.GetBoolean("ShowYear");
			// Only the occupied font is restored; the main Font in _style keeps its initial state
			// after deserialization.
			_textInterval = info.GetInt32("TextInterval");
			_visible = info.GetBoolean("Visible");
			_width = info.GetInt32("Width");
		}

		/// <summary>
		/// Gets or sets the alignment of text within the sidebar.
		/// </summary>
		[
		DefaultValue(WebPlannerAlignment.Center),
		Description("The alignment of text within the sidebar."),
		NotifyParentProperty(true)
		]
		public WebPlannerAlignment Alignment
		{
			get
			{
				return _alignment;
			}
			set
			{
				_alignment = value;
			}
		}

		/// <summary>
		/// Gets or sets the background color of the sidebar.
		/// </summary>
		[
		DefaultValue(typeof(Color), "Control"),
		Description("The background color of the sidebar."),
		NotifyParentProperty(true),
		TypeConverter(typeof(WebColorConverter))
		]
		public Color BackColor
		{
			get
			{
				return _backColor;
			}
			set
			{
				_backColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the background color to which the sidebar is transitioned when using a gradient.
		/// </summary>
		[
		DefaultValue(typeof(Color), "Window"),
		Description("The background color to which the sidebar is transitioned when using a gradient."),
		NotifyParentProperty(true),
		TypeConverter(typeof(WebColorConverter))
		]
		public Color BackColorTo
		{
			get
			{
				return _backColorTo;
			}
			set
			{
				_backColorTo = value;
			}
		}

		/// <summary>
		/// Gets or sets the DateTime format used when displaying the date and time in the PlannerSideBar.
		/// </summary>
		[
		DefaultValue(DefaultDateTimeFormat),
		Description("The DateTime format used when displaying the date and time in the PlannerSideBar."),
		NotifyParentProperty(true)
		]
		public string DateTimeFormat
		{
			get
			{
				return _dateTimeFormat;
			}
			set
			{
				_dateTimeFormat = value;
			}
		}

		/// <summary>
		/// Gets the font used to display text in the PlannerSideBar.
		/// </summary>
		[
		DefaultValue(null),
		Description("The font used to display text in the PlannerSideBar."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true)
		]
		public FontInfo Font
		{
			get
			{
				// Read-only: callers change the returned FontInfo in place, which is why the
				// designer serializes its content.
				return _style.Font;
			}
		}

		/// <summary>
		/// Gets or sets the forecolor of text in the PlannerSideBar.
		/// </summary>
		[
		DefaultValue(typeof(Color), "Black"),
		Description("The forecolor of text in the PlannerSideBar."),
		NotifyParentProperty(true),
		TypeConverter(typeof(WebColorConverter))
		]
		public Color ForeColor
		{
			get
			{
				return _foreColor;
			}
			set
			{
				_foreColor = value;
                // Keeps the cached hex in step. Assigning _foreColor anywhere else without this
                // line leaves ForeColorHex stale.
                _foreColorHex = HtmlUtil.RGBtoHex(_foreColor);
			}
		}

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        internal string ForeColorHex
        {
            get
            {
                return _foreColorHex;
            }
        }

		/// <summary>
		/// Gets or sets the direction of the background gradient.
		/// </summary>
		[
		DefaultValue(GradientDirection.Vertical),
		Description("The direction of the background gradient."),
		NotifyParentProperty(true)
		]
		public GradientDirection GradientDirection
		{
			get
			{
				return _gradientDirection;
			}
			set
			{
				_gradientDirection = value;
			}
		}

		/// <summary>
		/// Gets or sets the background color of a time slot when a PlannerEvent occupies the time slot.
		/// </summary>
		[
		DefaultValue(typeof(Color), "SandyBrown"),
		Description("The background color of a time slot when a PlannerEvent occupies the time slot."),
		NotifyParentProperty(true),
		TypeConverter(typeof(WebColorConverter))
		]
		public Color OccupiedColor
		{
			get
			{
				return _occupiedColor;
			}
			set
			{
				_occupiedColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the background color of the time slot's gradient when a PlannerEvent occupies the time slot.
		/// </summary>
		[
		DefaultValue(typeof(Color), "AntiqueWhite"),
		Description("The background color of the time slot's gradient when a PlannerEvent occupies the time slot."),
		NotifyParentProperty(true),
		TypeConverter(typeof(WebColorConverter))
		]
		public Color OccupiedColorTo
		{
			get
			{
				return _occupiedColorTo;
			}
			set
			{
				_occupiedColorTo = value;
			}
		}

		/// <summary>
		/// Gets the font used for a time slot's text when a PlannerEvent occupies the time slot.
		/// </summary>
		[
		DefaultValue(null),
		Description("The font used for a time slot's text when a PlannerEvent occupies the time slot."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true)
		]
		public FontInfo OccupiedFont
		{
			get
			{
				return _occupiedStyle.Font;
			}
		}

		/// <summary>
		/// Gets or sets the font color of a time slot when a PlannerEvent occuies the time slot.
		/// </summary>
		[
		DefaultValue(typeof(Color), "Black"),
		Description("The font color of a time slot when a PlannerEvent occuies the time slot."),
		NotifyParentProperty(true),
		TypeConverter(typeof(WebColorConverter))
		]
		public Color OccupiedFontColor
		{
			get
			{
				return _occupiedFontColor;
			}
			set
			{
				_occupiedFontColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the position of the sidebar in relation to the WebPlanner.
		/// </summary>
		[
		DefaultValue(SideBarPosition.Left),
		Description("The position of the sidebar in relation to the WebPlanner."),
		NotifyParentProperty(true)
		]
		public SideBarPosition Position
		{
			get
			{
				return _position;
			}
			set
			{
				_position = value;
			}
		}

		/// <summary>
		/// Gets or sets whether day names (e.g., 'Mon', 'Tue') are displayed in a time slot.
		/// </summary>
		[
		DefaultValue(false),
		Description("Indicates whether day names (e.g., 'Mon', 'Tue') are displayed in a time slot."),
		NotifyParentProperty(true)
		]
		public bool ShowDayName
		{
			get
			{
				return _showDayName;
			}
			set
			{
				_showDayName = value;
			}
		}

		/// <summary>
		/// Gets or sets whether a hint is displayed when the mouse is over the PlannerSideBar.
		/// </summary>
		[
		DefaultValue(true),
		Description("Indicates whether a hint is displayed when the mouse is over the PlannerSideBar."),
		NotifyParentProperty(true)
		]
		public bool ShowHint
		{
			get
			{
				return _showHint;
			}
			set
			{
				_showHint = value;
			}
		}

		/// <summary>
		/// Gets or sets whether a sidebar cell should be colored differently 
		/// when there is a PlannerEvent scheduled for that location.
		/// </summary>
		[
		DefaultValue(true),
		Description("Indicates whether a sidebar cell should be colored differently when there is a PlannerEvent scheduled for that location."),
		NotifyParentProperty(true)
		]
		public bool ShowOccupied
		{
			get
			{
				return _showOccupied;
			}
			set
			{
				_showOccupied = value;
			}
		}

		/// <summary>
		/// Gets or sets whether a time separator should be displayed between the hour and minutes.
		/// </summary>
		[
		DefaultValue(true),
		Description("Indicates whether a time separator should be displayed between the hour and minutes."),
		NotifyParentProperty(true)
		]
		public bool ShowTimeSeparator
		{
			get
			{
				return _showTimeSeparator;
			}
			set
			{
				_showTimeSeparator = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the year is to be shown in a time slot.
		/// </summary>
		[
		DefaultValue(true),
		Description("Indicates whether the year is to be shown in a time slot."),
		NotifyParentProperty(true)
		]
		public bool ShowYear
		{
			get
			{
				return _showYear;
			}
			set
			{
				_showYear = value;
			}
		}

		/// <summary>
		/// Gets or sets the interval, in cells, in which the time is to be displayed.
		/// An interval of 2 displays the time every other cell.
		/// </summary>
		[
		DefaultValue(DefaultTextInterval),
		Description("The interval, in cells, in which the time is to be displayed. An interval of 2 displays the time every other cell."),
		NotifyParentProperty(true)
		]
		public int TextInterval
		{
			get
			{
				return _textInterval;
			}
			set
			{
				_textInterval = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the sidebar should be rendered.
		/// </summary>
		[
		DefaultValue(true),
		Description("Indicates whether the sidebar should be rendered."),
		NotifyParentProperty(true)
		]
		public bool Visible
		{
			get
			{
				return _visible;
			}
			set
			{
				_visible = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the sidebar in pixels.
		/// </summary>
		[
		DefaultValue(DefaultWidth),
		Description("The width of the sidebar in pixels."),
		NotifyParentProperty(true)
		]
		public int Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}

		/// <summary>
		/// Colours are written as their Color.Name strings, not as Color values, and are turned
		/// back into Color by ColorSerializer on load. Enums are written with their enum type and
		/// read back as Int32.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Alignment", _alignment, typeof(WebPlannerAlignment));
			info.AddValue("BackColor", _backColor.Name);
			info.AddValue("BackColorTo", _backColorTo.Name);
			info.AddValue("DateTimeFormat", _dateTimeFormat);
			info.AddValue("ForeColor", _foreColor.Name);
			info.AddValue("GradientDirection", _gradientDirection, typeof(GradientDirection));
			info.AddValue("OccupiedColor", _occupiedColor.Name);
			info.AddValue("OccupiedColorTo", _occupiedColorTo.Name);
			info.AddValue("OccupiedFontColor", _occupiedFontColor.Name);
			// Writes the occupied font under the "OccupiedFont" prefix, the same prefix the
			// deserializing constructor reads from. The main Font is not written.
			FontSerializer.Serialize(info, _occupiedStyle, "OccupiedFont");
			info.AddValue("SideBarPosition", _position, typeof(SideBarPosition));
			info.AddValue("ShowDayName", _showDayName);
			info.AddValue("ShowHint", _showHint);
			info.AddValue("ShowOccupied", _showOccupied);
			info.AddValue("ShowTimeSeparator", _showTimeSeparator);
			info.AddValue("ShowYear", _showYear);
			info.AddValue("TextInterval", _textInterval);
			info.AddValue("Visible", _visible);
			info.AddValue("Width", _width);
		}

		/// <summary>
		/// Builds one slot's sidebar text. The mode supplies up to three parts, and a
		/// TimeStringsRetrieved handler may replace them before they are joined.
		/// </summary>
		internal string GetText(int index, int position, PlannerMode mode, PlannerDisplay display)
		{
			string s = string.Empty;
				
			TimeStrings strings = mode.GetTimeStrings(index, position, display, this);

			if ( _timeStringsRetrieved != null )
			{
				TimeStringsRetrievedEventArgs ea = new TimeStringsRetrievedEventArgs(index, position, strings);
				// Handlers see the mode's strings through ea and can return different ones.
				// Whatever ea.Text holds after the call is used from here on.
				_timeStringsRetrieved.Invoke(this, ea);
				strings = ea.Text;
			}

			// With time of day shown, Line1 and Line2 are joined as hour and minute. Line3 is
			// appended after a space only when non-empty, e.g. "9" + ":" + "30" + " " + "AM" gives
			// "9:30 AM".
			if ( mode.TimeOfDayDisplayed )
			{
				// Uses the current culture's separator, so the same slot can read "9:30" or "9.30"
				// depending on the request culture.
				if ( _showTimeSeparator )
					s = strings.Line1 + CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator + strings.Line2;
				else
					s = strings.Line1 + strings.Line2;

				// Line3 must be non-null here. A handler that sets it to null makes .Length throw.
				if ( strings.Line3.Length > 0 )
					s += " " + strings.Line3;
			}
			else
				s = strings.Line1 + strings.Line2 + strings.Line3;

			return s;
		}

		/// <summary>
		/// Horizontal pixels the sidebar takes from the planner. A hidden sidebar and any unlisted
		/// position count as 0.
		/// </summary>
		internal int UsedWidth()
		{
			int width = 0;

			if ( Visible )
			{
				switch ( this.Position )
				{
					case SideBarPosition.Left:
						width = Width;
						break;
					case SideBarPosition.Right:
						width = Width;
						break;
					case SideBarPosition.LeftRight:
						// LeftRight draws a bar on both sides, so it takes two widths; with the
						// default 60 that is 120.
						width = (Width * 2);
						break;
					case SideBarPosition.Top:
						width = Width;
						break;
					default:
						width = 0;
						break;
				}
			}

			return width;
		}

		private TimeStringsRetrievedEventHandler _timeStringsRetrieved;
		/// <summary>
		/// Occurs when text is retrieved for the sidebar.
		/// </summary>
		[
		Browsable(false),
		Description("Occurs when text is retrieved for the sidebar.")
		]
		public event TimeStringsRetrievedEventHandler TimeStringsRetrieved
		{
			// Synchronized locks on the instance, so concurrent add and remove calls on one
			// sidebar do not lose handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_timeStringsRetrieved += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				_timeStringsRetrieved -= value;
			}
		}
	}
}
