using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRIRENEX.WebPlanner.Design;
using System.Drawing;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// PlannerEvent Common Hint.
	/// </summary>
	[
	Serializable,
	TypeConverter(typeof(BRIRENEX.WebPlanner.Design.CommonHintConverter))
	]
    public class CommonHint
    {
        /// <summary>
        /// The finalizer disposes the Style that backs Font; Font returns that style's FontInfo, so
        /// it must not be used once this object is collected.
        /// </summary>
        ~CommonHint()
        {
            _style.Dispose();
        }

		#region Property vars

        /// <summary>
        /// Matches the DefaultValue string "#FFFFE1" on BackColor, which WebColorConverter parses
        /// for the designer.
        /// </summary>
        private Color _backColor = System.Drawing.ColorTranslator.FromHtml("#FFFFE1");
        private int _deltaX = 40;
        private int _deltaY = 40;
		private bool _fading = true;
        /// <summary>
        /// Both pauses are in milliseconds: 500 ms before the hint appears and 5000 ms before it
        /// disappears.
        /// </summary>
        private int _pause = 500;
        private int _hidePause = 5000;
        private bool _hideOnLeave = false;

        /// <summary>
        /// Only the Font of this Style is exposed; it exists to supply a FontInfo.
        /// </summary>
        private Style _style = new Style();
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="CommonHint">CommonHint</see> class.
		/// </summary>
        public CommonHint()
        {
        }

        /// <summary>
        ///   Indicates the background color of the hint.
        /// </summary>
        [
        DefaultValue("#FFFFE1"),
        NotifyParentProperty(true),
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)),
        Description("Indicates the background color of the hint.")
        ]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        /// <summary>
        ///   Indicates the X translation for the hint with reference to the caption.
        /// </summary>
        [
        DefaultValue("40"),
        NotifyParentProperty(true),
        Description("Indicates the X coordinate of the hint relative to the event's caption.")
        ]
        public int DeltaX
        {
            get { return _deltaX; }
            set { _deltaX = value; }
        }

        /// <summary>
        ///   Indicates the Y translation for the hint with reference to the caption.
        /// </summary>
        [
        DefaultValue("40"),
        NotifyParentProperty(true),
        Description("Indicates the Y coordinate of the hint relative to the event's caption.")
        ]
        public int DeltaY
        {
            get { return _deltaY; }
            set { _deltaY = value; }
        }

		/// <summary>
		///   Indicates whether the custom hint disappears with fading effect.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Indicates whether the custom hint disappears with fading effect.")
		]
		public bool Fading
		{
			get { return _fading; }
			set { _fading = value; }
		}

        /// <summary>
        ///   The Font used to render the hint of the event.
        /// </summary>
        [
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        NotifyParentProperty(true),
        Description("The font used to render the hint of the PlannerEvent.")
        ]
        public FontInfo Font
        {
            // There is no setter; font settings change through the returned FontInfo, which the
            // designer persists as content.
            get { return _style.Font; }
        }

        /// <summary>
        ///   Indicates the length of the pause in milliseconds before the hint appears.
        /// </summary>
        [
        DefaultValue("500"),
        NotifyParentProperty(true),
        Description("Indicates the length of the pause in milliseconds before the hint appears.")
        ]
        public int Pause
        {
            get { return _pause; }
            set { _pause = value; }
        }

        /// <summary>
        ///   Indicates the length of the pause in milliseconds before the hint disappears.
        /// </summary>
        [
        DefaultValue("5000"),
        NotifyParentProperty(true),
        Description("Indicates the length of the pause in milliseconds before the hint disappears.")
        ]
        public int HidePause
        {
            get { return _hidePause; }
            set { _hidePause = value; }
        }        

        /// <summary>
        ///  If true, the hint is hidden when the cursor leaves the event.
        /// </summary>
        [
        DefaultValue(false),
        NotifyParentProperty(true),
        Description("Immediately hide the hint if the cursors leaves the event.")
        ]
        public bool HideOnLeave
        {
            get { return _hideOnLeave; }
            set { _hideOnLeave = value; }
        }     
    }
}
