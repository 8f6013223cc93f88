/*
 * Holds the display settings of a planner grid: the shown and active ranges as counts of time
 * units, the length of one cell, a shift, the row height, colors, the hour format and day names.
 * Start and end positions are turned into precision values by multiplying by the time unit and
 * adding the offset. Every setter that changes a position, the time unit or the offset recomputes
 * the affected precision at once, so readers never see stale values. Custom serialization writes
 * each setting under a named key, and the protected constructor reads the same keys back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BRIRENEX.WebPlanner.Design;

namespace	BRIRENEX.WebPlanner
{
	#region	Public class PlannerDisplay

	/// <summary>
	/// Serializable alone is not enough here: because the class also implements ISerializable, the
	/// formatter calls GetObjectData to write and the protected constructor to read, so the key
	/// names in both places must stay identical.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(PlannerDisplayConverter))]
	public class PlannerDisplay : ISerializable
	{
        #region Constants.
        /// <summary>
        /// Positions are counts of time units, so with the default unit of 30 the shown range runs
        /// from position 14 (420) to position 46 (1380), giving 32 rows.
        /// </summary>
        private const Int32 DefaultActiveEndPosition	= 28;
        private const Int32 DefaultActiveStartPosition	= 4;
        private const Int32 DefaultEndPosition		= 46;
        private const Int32 DefaultOffset			= 0;
        private const Int32 DefaultRowHeight	    = 24;
        private const Int32 DefaultStartPosition	= 14;		// 7 a.m.
        private const Int32 DefaultTimeUnit		    = 30;
        #endregion Constants.
        #region Fields.
        private DayNames    _dayNames;
        private Int32       _activeEndPosition	    = DefaultActiveEndPosition;
        private Int32       _activeStartPosition	= DefaultActiveStartPosition;
        private Int32       _endPosition	        = DefaultEndPosition;
        private Int32       _offset		            = DefaultOffset;
        private Int32       _startPosition	        = DefaultStartPosition;
        private Int32       _rowHeight	            = DefaultRowHeight;
        private Int32       _timeUnit		        = DefaultTimeUnit;
        /// <summary>
        /// The precision fields have no initializer; they are filled by CalcStartPrecision and
        /// CalcEndPrecision, or read back from stored data during deserialization.
        /// </summary>
        private Int32       _endPrecision;
        private Int32       _startPrecision;
        private Color       _colorActive		    = Color.White;
        private Color       _colorInactive	        = Color.Silver;
        private HourFormatType        _hourFormat	            = HourFormatType.AMPM0;
        #endregion Fields.
        #region Constructors.

        /// <summary>
        /// Constructor. 
        /// </summary>
        public PlannerDisplay()
        {
            // Field initializers have already run, so both calculations use the defaults: start
            // precision 14 * 30 + 0 = 420 and end precision 46 * 30 + 0 = 1380.
            _dayNames = new DayNames();
            CalcStartPrecision();
            CalcEndPrecision();
        }
        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="info">The info</param>
        /// <param name="context">The context</param>
        protected PlannerDisplay(SerializationInfo info, StreamingContext context)
        {
            // The precisions are read as stored rather than recomputed, so they match whatever was
            // saved. GetInt32 and GetValue throw SerializationException if a key is absent, and
            // the "ColorInActive" spelling must match the writer exactly.
            _activeEndPosition	= info.GetInt32("ActiveEndPosition");
            _activeStartPosition= info.GetInt32("ActiveStartPosition");
            _colorActive		= ColorSerializer.Deserialize(info, "ColorActive");
            _colorInactive	    = ColorSerializer.Deserialize(info, "ColorInActive");
            _dayNames			= (DayNames)info.GetValue("DayNames", typeof(DayNames));
            _endPosition		= info.GetInt32("EndPosition");
            _endPrecision		= info.GetInt32("EndPrecision");
            _hourFormat			= (HourFormatType)info.GetValue("HourFormat", typeof(HourFormatType));
            _offset			    = info.GetInt32("Offset");
            _startPosition		= info.GetInt32("StartPosition");
            _startPrecision	    = info.GetInt32("StartPrecision");
            _rowHeight		    = info.GetInt32("RowHeight");
            _timeUnit			= info.GetInt32("TimeUnit");
        }
        #endregion Constructors.
        #region Public properties.
        /// <summary>
        /// End position of the active time zone.
        /// </summary>
        [Description("The end position of the active time zone.")]
        [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
        [DefaultValue(DefaultActiveEndPosition)]
        public Int32 ActiveEndPosition
        {
            // Changing an active bound triggers no recalculation and is not checked against the
            // other active bound or the shown range.
            get { return _activeEndPosition; }
            set { _activeEndPosition = value; }
        }
        /// <summary>
        /// Start position of the active time zone.
        /// </summary>
        [Description("The start position of the active time zone.")]
        [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
        [DefaultValue(DefaultActiveStartPosition)]
        public Int32 ActiveStartPosition
        {
            get { return _activeStartPosition; }
            set { _activeStartPosition = value; }
        }
        /// <summary>
        /// The color used for cells in the active zone.
        /// </summary>
        [Description("The color used for cells in the active zone.")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Color), "White")]
        [TypeConverter(typeof(WebColorConverter))]
        public Color ColorActive
        {
            get { return _colorActive; }
            set { _colorActive = value; }
        }
        /// <summary>
        /// The color used for cells in the inactive zone.
        /// </summary>
        [Description("The color used for cells in the inactive zone.")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Color), "Silver")]
        [TypeConverter(typeof(WebColorConverter))]
        public Color ColorInactive
        {
            get { return _colorInactive; }
            set { _colorInactive = value; }
        }
        /// <summary>
        /// The names of the days of the week.
        /// </summary>
        [Category("Appearance"), Description("The names of the days of the week.")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Bindable(true), NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DayNames DayNames 
        {
            get
            {
                // The property is read-only: the instance created in the constructor is edited in
                // place, and Content visibility makes the designer persist its members rather than
                // replace the object.
                return _dayNames;
            }
        }
        /// <summary>
        /// End of the displayed time zone. This is expressed in time units.
        /// </summary>
        [Description("The end of the displayed time zone. This is expressed in time units.")]
        [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
        [DefaultValue(DefaultEndPosition)]
        public Int32 EndPosition
        {
            get { return _endPosition; }
            set 
            { 
                // Only the end precision depends on this value, so only it is recomputed; nothing
                // checks that the end stays after the start.
                _endPosition = value;
                CalcEndPrecision();
            }
        }
        /// <summary>
        /// Internal and hidden from designer serialization, because it is always derived from
        /// EndPosition, TimeUnit and Offset.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Int32 EndPrecision
        {
            get { return _endPrecision; }
        }
        /// <summary>
        /// Indicates how hours are to be formatted in the sidebar.
        /// </summary>
        [NotifyParentProperty(true)]
        [Category("Appearance"), Description("Indicates how hours are to be formatted in the sidebar.")]
        [DefaultValue(HourFormatType.AMPM0)]
        public HourFormatType HourFormat
        {
            get { return _hourFormat; }
            set { _hourFormat = value; }
        }
        /// <summary>
        /// The number of minutes by which each cell is to be offset.
        /// </summary>
        [Description("The number of minutes by which each cell is to be offset.")]
        [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
        [DefaultValue(0)]
        public Int32 Offset
        {
            get { return _offset; }
            set 
            { 
                // Offset feeds both precisions, so both are recomputed; with defaults, an offset
                // of 15 gives start 435 and end 1395.
                _offset = value;
                CalcEndPrecision();
                CalcStartPrecision();
            }
        }
        /// <summary>
        /// For vertical timescales, the height of the row in pixels. For horizontal timescales, the column width.
        /// </summary>
        [Description("For vertical timescales, the height of the row in pixels. For horizontal timescales, the column width.")]
        [NotifyParentProperty(true)]
        [DefaultValue(DefaultRowHeight)]
        public Int32 RowHeight
        {
            get { return _rowHeight; }
            set { _rowHeight = value; }
        }
        /// <summary>
        /// Start of the displayed time zone. This is expressed in time units.
        /// </summary>
        [Description("The start of the displayed time zone. This is expressed in time units.")]
        [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
        [DefaultValue(DefaultStartPosition)]
        public Int32 StartPosition
        {
            get { return _startPosition; }
            set 
            { 
                _startPosition = value;
                CalcStartPrecision();
            }
        }
        /// <summary>
        /// Derived from StartPosition, TimeUnit and Offset, so it is neither public nor persisted
        /// by the designer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Int32 StartPrecision
        {
            get { return _startPrecision; }
        }
        /// <summary>
        /// For Day mode, the time in minutes represented by one cell. For other modes, this may be expressed in days.
        /// </summary>
        [Description("For Day mode, the time in minutes represented by one cell. For other modes, this may be expressed in days.")]
        [NotifyParentProperty(true), RefreshProperties(RefreshProperties.All)]
        [DefaultValue(DefaultTimeUnit)]
        public Int32 TimeUnit
        {
            get { return _timeUnit; }
            set
            {
                // The new value is accepted only if it is zero, divides a day evenly, or is larger
                // than a day and a whole multiple of it; any other value is silently ignored and
                // the previous unit stays. With a 1440-minute day, 30 passes (1440 % 30 = 0), 50
                // is dropped (1440 % 50 = 40), and 2880 passes (2880 % 1440 = 0).
                Int32       n = value;
                if (n != 0)
                {
                    if (n > DateUtil.MinutesInaDay)
                        n %= DateUtil.MinutesInaDay;
                    else 
                        n = DateUtil.MinutesInaDay % n;
                }
                // The original value, not the remainder, is stored, and both precisions are
                // recomputed because each one multiplies by the unit.
                if(n == 0)
                {
                    _timeUnit = value;
                    CalcEndPrecision();
                    CalcStartPrecision();
                }
            }
        }

        #endregion Public properties.

        #region ISerializable implementation.
        /// <summary>
        /// Explicit implementation, so this is reachable only through the ISerializable interface,
        /// as the formatter calls it.
        /// </summary>
        void ISerializable.GetObjectData(
                    SerializationInfo info,
                    StreamingContext context)
        {
            info.AddValue("ActiveEndPosition",	    _activeEndPosition);
            info.AddValue("ActiveStartPosition",    _activeStartPosition);
            // Colors are written as Color.Name strings, which are a known color's name or a
            // hexadecimal ARGB string, and are turned back into Color by ColorSerializer in the
            // constructor.
            info.AddValue("ColorActive",		    _colorActive.Name);
            info.AddValue("ColorInActive",		    _colorInactive.Name);
            info.AddValue("DayNames",               _dayNames);
            info.AddValue("EndPosition",		    _endPosition);
            // Precisions are stored alongside their inputs, so a reader restores them without
            // recalculating.
            info.AddValue("EndPrecision",		    _endPrecision);
            info.AddValue("HourFormat",             _hourFormat);
            info.AddValue("Offset",                 _offset);
            info.AddValue("StartPosition",		    _startPosition);
            info.AddValue("StartPrecision",		    _startPrecision);
            info.AddValue("RowHeight",              _rowHeight);
            info.AddValue("TimeUnit",               _timeUnit);
        }

        #endregion ISerializable implementation.
        #region Public methods.

        /// <summary>
        /// Returns the number of rows displayed in the grid.
        /// </summary>
        /// <param name="planner">Planner instance.</param>
        /// <returns>The number of rows displayed in the grid.</returns>
        public Int32 RowCount(WebPlanner planner)
        {
            // The count is the width of the shown range in time units, independent of TimeUnit and
            // Offset; defaults give 46 - 14 = 32, and an end at or before the start yields zero or
            // a negative count.
            return _endPosition - _startPosition;
        }
        #endregion Public methods.
        #region Private methods.

        private void CalcEndPrecision()
        {
            // With defaults, 46 * 30 + 0 = 1380; a unit of 60 with the same position would give
            // 2760.
            _endPrecision =  (_endPosition * _timeUnit) + _offset;
        }
        private void CalcStartPrecision()
        {
            // With defaults, 14 * 30 + 0 = 420, matching the 7 a.m. noted on DefaultStartPosition.
            _startPrecision = (_startPosition * _timeUnit) + _offset;
        }

        #endregion Private methods.
    }

	#endregion
}
