using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI;
using BRIRENEX.WebPlanner.Design;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	///    PlannerEvent Common Caption.
	/// </summary>
	[
	Serializable,
	TypeConverter(typeof(BRIRENEX.WebPlanner.Design.CommonCaptionConverter))
	]
	public class CommonCaption : ISerializable
	{ 
		#region consts
		/// <summary>
		/// These constants also serve as the DefaultValue of their properties, so changing one
		/// changes both the initial value and what the designer treats as unchanged.
		/// </summary>
		const string DefaultInputPrompt = "Please enter a caption for the event:";
		const string DefaultChangeConfirmText = "Change the event's caption?";
		#endregion 

		#region property vars
		private CaptionGlyphs _glyphs;
		private CaptionHints _hints;

		private bool _allowCaptionChange = true;
		private CaptionHintContent _captionHintStyle = CaptionHintContent.Caption;
		private string _changeConfirmText = DefaultChangeConfirmText;
		private bool _enterCaptionForNewEvent = true;
		private string _inputPrompt	= DefaultInputPrompt;
		/// <summary>
		/// Zero is the default maximum length.
		/// </summary>
		private int _maxLength = 0;
		private bool _showChangeConfirm = true;
		#endregion
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CommonCaption">CommonCaption</see> class.
		/// </summary>
		public CommonCaption()
		{
			// Only this constructor creates the glyphs and hints; the deserialization constructor
			// takes them from the stream instead.
			_glyphs = new CaptionGlyphs();
			_hints = new CaptionHints();
		}

		/// <summary>
		///    This constructor is required for deserialization.
		/// </summary>
		protected CommonCaption(SerializationInfo info, StreamingContext context)
		{
			_allowCaptionChange = info.GetBoolean("AllowCaptionChange");
			// The enum is read back as an Int32; AddValue stores it as the enum type, and GetInt32
			// converts it, so the numeric values of CaptionHintContent must stay stable.
			_captionHintStyle = (CaptionHintContent)info.GetInt32("CaptionHintStyle");
			_changeConfirmText = info.GetString("ChangeConfirmText");
			_enterCaptionForNewEvent = info.GetBoolean("EnterCaptionForNewEvent");
			// CaptionGlyphs and CaptionHints must themselves be serializable, because they are
			// stored as nested objects under these keys.
			_glyphs = (CaptionGlyphs)info.GetValue("CaptionGlyphs", typeof(CaptionGlyphs));
			_hints = (CaptionHints)info.GetValue("CaptionHints", typeof(CaptionHints));
			_inputPrompt = info.GetString("InputPrompt");
			// The key set must match GetObjectData exactly; every key is read with a throwing
			// getter, so a missing one fails the whole load.
			_maxLength = info.GetInt32("MaxLength");
			_showChangeConfirm = info.GetBoolean("ShowChangeConfirm");
		}


		/// <summary>
		///   Indicates whether the caption may be changed by right-clicking it when InPlace editing is active.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Indicates whether the caption may be changed by right-clicking it when InPlace editing is active.")
		]
		public bool AllowCaptionChange
		{
			get { return _allowCaptionChange; }
			set { _allowCaptionChange = value; }
		}

		/// <summary>
		///   Indicates what content, if any, is to be displayed in a PlannerEvent's hint.
		/// </summary>
		[
		Category("Behavior"),
		DefaultValue(CaptionHintContent.Caption),
		NotifyParentProperty(true),
		Description("Indicates what content, if any, is to be displayed in a PlannerEvent's hint.")
		]
		public CaptionHintContent CaptionHintStyle
		{
			get { return _captionHintStyle; }
			set { _captionHintStyle = value; }
		}

		/// <summary>
		///   The text displayed when asking the user to confirm the change of a caption.
		/// </summary>
		[
		DefaultValue(DefaultChangeConfirmText),
		NotifyParentProperty(true),
		Description("The text displayed when asking the user to confirm the change of a caption.")
		]
		public string ChangeConfirmText
		{
			get { return _changeConfirmText; }
			set { _changeConfirmText = value; }
		}
		
		/// <summary>
		///   Indicates whether a caption is to be entered for new events.
		/// </summary>
		[
		Category("Behavior"),
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Indicates whether a caption is to be entered for new events.")
		]
		public bool EnterCaptionForNewEvent
		{
			get { return _enterCaptionForNewEvent; }
			set { _enterCaptionForNewEvent = value; }
		}

		/// <summary>
		///   The custom glyphs displayed in PlannerEvent captions.
		/// </summary>
		[
		Category("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("The custom glyphs displayed in PlannerEvent captions.")
		]
		public CaptionGlyphs Glyphs
		{
			get { return _glyphs; }
			// The setter accepts null, which replaces the instance the constructor created.
			set { _glyphs = value; }
		}

		/// <summary>
		///   The hints displayed in PlannerEvent captions.
		/// </summary>
		[
		Category("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("The hints displayed in PlannerEvent captions.")
		]
		public CaptionHints Hints
		{
			get { return _hints; }
			set { _hints = value; }
		}

		/// <summary>
		///   The text displayed when asking the user to enter the caption for a new PlannerEvent.
		/// </summary>
		[
		DefaultValue(DefaultInputPrompt),
		NotifyParentProperty(true),
		Description("The text displayed when asking the user to enter the caption for a new PlannerEvent.")
		]
		public string InputPrompt
		{
			get { return _inputPrompt; }
			set { _inputPrompt = value; }
		}

		/// <summary>
		///    The maximum length of the caption text.
		/// </summary>
		[
		DefaultValue(0),
		NotifyParentProperty(true),
		Description("The maximum length of the caption text.")
		]
		public int MaxLength
		{
			get { return _maxLength; }
			set { _maxLength = value; }
		}

		/// <summary>
		///   Indicates whether the user is asked to confirm a caption change. Applies to InPlace editing only.
		/// </summary>
		[
		Category("Behavior"),
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Indicates whether the user is asked to confirm a caption change. Applies to InPlace editing only.")
		]
		public bool ShowChangeConfirm
		{
			get { return _showChangeConfirm; }
			set { _showChangeConfirm = value; }
		}

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("AllowCaptionChange", _allowCaptionChange);
			info.AddValue("CaptionHintStyle", _captionHintStyle);
			info.AddValue("ChangeConfirmText", _changeConfirmText);
			info.AddValue("EnterCaptionForNewEvent", _enterCaptionForNewEvent);
			info.AddValue("CaptionGlyphs", _glyphs);
			info.AddValue("CaptionHints", _hints);
			info.AddValue("InputPrompt", _inputPrompt);
			info.AddValue("MaxLength", _maxLength);
			info.AddValue("ShowChangeConfirm", _showChangeConfirm);
		}
		#endregion
	}
}
