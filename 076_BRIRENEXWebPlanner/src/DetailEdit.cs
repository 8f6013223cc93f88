/*
 * Holds the settings of a detail form: four target page strings, extra request parameters, three
 * caption texts, the window's position and size, and the embedded form's drag flag and colours.
 * Every string setter turns null into an empty string, so readers never get null, and a cleared
 * value equals its DefaultValue(""). ExpandableObjectConverter lets a property grid show the
 * object as an expandable sub-object. NotifyParentProperty on every property makes a change to any
 * member count as a change to the property that holds it.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Settings of the detail form an event is edited, viewed or given a recurrence in: the target
	/// pages, the window's place and size, and the look of the form embedded in the planner.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class DetailEdit
	{
		/// <summary>
		/// The string fields start empty rather than null, which matches their DefaultValue(""), so
		/// the designer treats an untouched string as unchanged.
		/// </summary>
		private string _editTarget = string.Empty;
		private string _viewTarget = string.Empty;
		private string _recurrencyTarget = string.Empty;
		private string _customTarget = string.Empty;
		private string _requestParams = string.Empty;
		private string _embeddedCaptionText = string.Empty;
		private string _customCaptionText = string.Empty;
		private string _recurrencyCaptionText = string.Empty;

		[NotifyParentProperty(true), DefaultValue("")]
		public string EditTarget { get { return _editTarget; } set { _editTarget = value ?? string.Empty; } }
		[NotifyParentProperty(true), DefaultValue("")]
		public string ViewTarget { get { return _viewTarget; } set { _viewTarget = value ?? string.Empty; } }
		[NotifyParentProperty(true), DefaultValue("")]
		public string RecurrencyTarget { get { return _recurrencyTarget; } set { _recurrencyTarget = value ?? string.Empty; } }
		[NotifyParentProperty(true), DefaultValue("")]
		public string CustomTarget { get { return _customTarget; } set { _customTarget = value ?? string.Empty; } }
		/// <summary>Extra query string parameters handed to the target pages.</summary>
		[NotifyParentProperty(true), DefaultValue("")]
		public string RequestParams { get { return _requestParams; } set { _requestParams = value ?? string.Empty; } }
		[NotifyParentProperty(true), DefaultValue("")]
		public string EmbeddedCaptionText { get { return _embeddedCaptionText; } set { _embeddedCaptionText = value ?? string.Empty; } }
		[NotifyParentProperty(true), DefaultValue("")]
		public string CustomCaptionText { get { return _customCaptionText; } set { _customCaptionText = value ?? string.Empty; } }
		[NotifyParentProperty(true), DefaultValue("")]
		public string RecurrencyCaptionText { get { return _recurrencyCaptionText; } set { _recurrencyCaptionText = value ?? string.Empty; } }

		/// <summary>
		/// The position, size and embedded-look properties have no DefaultValue. They start at
		/// their type's default: 0, false, Color.Empty and the enum's zero value.
		/// </summary>
		[NotifyParentProperty(true)]
		public FormPosition Position { get; set; }
		[NotifyParentProperty(true)]
		public int Left { get; set; }
		[NotifyParentProperty(true)]
		public int Top { get; set; }
		[NotifyParentProperty(true)]
		public int Width { get; set; }
		[NotifyParentProperty(true)]
		public int Height { get; set; }

		[NotifyParentProperty(true)]
		public bool EmbeddedAllowDrag { get; set; }
		[NotifyParentProperty(true)]
		public Color EmbeddedBackColor { get; set; }
		[NotifyParentProperty(true)]
		public Color EmbeddedCaptionColor { get; set; }
		[NotifyParentProperty(true)]
		public Color EmbeddedCaptionForeColor { get; set; }
	}
}
