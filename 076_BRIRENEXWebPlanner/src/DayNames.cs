using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using BRIRENEX.WebPlanner.Design;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Container Class for the DayNames of Planner View Modes.
	/// </summary>
	[
	Serializable,
	TypeConverter(typeof(BRIRENEX.WebPlanner.Design.DayNamesConverter))
	]
	public class DayNames
	{
		#region variables
		private string[] _days;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="DayNames">DayNames</see> class with days of current culture.
		/// </summary>
		public DayNames()
		{
			// Index 0 is Sunday, matching both DayOfWeek and AbbreviatedDayNames, so the indexer
			// and the named properties share the same slots.
			DateTimeFormatInfo format = DateTimeFormatInfo.CurrentInfo;
			_days = new string[DateUtil.DaysPerWeek];
			_days[0] = format.AbbreviatedDayNames[0];
			_days[1] = format.AbbreviatedDayNames[1];
			_days[2] = format.AbbreviatedDayNames[2];
			_days[3] = format.AbbreviatedDayNames[3];
			_days[4] = format.AbbreviatedDayNames[4];
			_days[5] = format.AbbreviatedDayNames[5];
			_days[6] = format.AbbreviatedDayNames[6];
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="DayNames">DayNames</see> class with days of a given array.
		/// </summary>
        /// <param name="dayNames">A string[] array of the strings corresponds to the Day Names.</param>
		public DayNames(String[] dayNames) : this()
		{
			// Chaining to this() fills every slot from the current culture first, so a shorter
			// array replaces only the leading days; for example, two names set Sunday and Monday
			// only. Extra entries are ignored, and a null array throws.
			for (int i=0; i<DateUtil.DaysPerWeek; i++)
			{
				if (i < dayNames.Length)
					_days[i] = dayNames[i];
			}
		}

        /// <summary>
		///   Displays the dayName corresponding to the desired DayOfWeek.
		/// </summary>
		[
		NotifyParentProperty(true),
		]
		public string this[DayOfWeek index]
		{
			get
			{
				// DayOfWeek values run from 0 to 6; a cast value outside that range throws
				// IndexOutOfRangeException.
				return (_days[(int)index]);
			}
			set
			{
				_days[(int)index] = value;
			}
		}

		/// <summary>
		/// Returns a string array with each string corresponding to Day Name.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public string[] Names
		{
			get
			{
				// Returns the internal array itself, not a copy, so changes made by callers change
				// these names.
				return _days;
			}
		}

		/// <summary>
		///   Displays 'Sun' by default.
		/// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.Repaint),
		DefaultValue("Sun"),
		Description("The string to display for Sunday.")		
		]
		public string Sun
		{
			// The DefaultValue "Sun" applies only in the designer; the actual initial text comes
			// from the current culture.
			get
			{
				return (_days[0]);
			}
			set
			{
				_days[0] = value;
			} 
		}

		
		/// <summary>
		///   Displays 'Mon' by default.
		/// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.Repaint),
		DefaultValue("Mon"),
		Description("The string to display for Monday.")		
		]
		public string Mon
		{
			get
			{
				return (_days[1]);
			}
			set
			{
				_days[1] = value;
			}
		}

		/// <summary>
		///   Displays 'Tue' by default.
		/// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.Repaint),
		DefaultValue("Tue"),
		Description("The string to display for Tuesday.")		
		]
		public string Tue
		{
			get
			{
				return (_days[2]);
			}
			set
			{
				_days[2] = value;
			}
		}

		/// <summary>
		///   Displays 'Wed' by default.
		/// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.Repaint),
		DefaultValue("Wed"),
		Description("The string to display for Wednesday.")		
		]
		public string Wed
		{
			get
			{
				return (_days[3]);
			}
			set
			{
				_days[3] = value;
			}
		}

		/// <summary>
		///   Displays 'Thu' by default.
		/// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.Repaint),
		DefaultValue("Thu"),
		Description("The string to display for Thursday.")		
		]
		public string Thu
		{
			get
			{
				return (_days[4]);
			}
			set
			{
				_days[4] = value;
			}
		}

		/// <summary>
		///   Displays 'Fri' by default.
		/// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.Repaint),
		DefaultValue("Fri"),
		Description("The string to display for Friday.")		
		]
		public string Fri
		{
			get
			{
				return (_days[5]);
			}
			set
			{
				_days[5] = value;
			}
		}

		/// <summary>
		///   Displays 'Sat' by default.
		/// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.Repaint),
		DefaultValue("Sat"),
		Description("The string to display for Saturday.")		
		]
		public string Sat
		{
			get
			{
				return (_days[6]);
			}
			set
			{
				_days[6] = value;
			} 
		}
	}
}
