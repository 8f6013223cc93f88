/*
 * Holds five image URL strings for the month planner's navigation and insert glyphs. In the
 * designer, each one is edited with an image URL editor and converted through a dedicated type
 * converter. Instances are serialized through ISerializable: GetObjectData writes each field under
 * a fixed key, and the protected constructor reads the same keys back. The two key lists must
 * therefore stay identical. Every field starts as an empty string, which matches each property's
 * DefaultValue.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.ComponentModel.Design;
using System.Runtime.Serialization;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	///		Represents the glyphs used by the <see cref="MonthPlanner"/>.
	/// </summary>
	[TypeConverter(typeof(BRIRENEX.WebPlanner.Design.MonthPlannerGlyphsConverter))]
	[Serializable()]
	public class MonthPlannerGlyphs : ISerializable
	{
		/// <summary>
		///		Constructor.
		///		Initializes a new instance of <see cref="MonthPlannerGlyphs"/> using default values.
		/// </summary>
		public MonthPlannerGlyphs()
		{
		}

		/// <summary>
		///		Constructor.
		///		Used to deserializae the state of the objects.
		/// </summary>
		protected MonthPlannerGlyphs(SerializationInfo info, StreamingContext context)
		{
			// Field initializers run before this body, so each empty default is then replaced by
			// the stored value. If a key is absent from the stream, GetString throws a
			// SerializationException, so any field read here needs a matching AddValue in
			// GetObjectData.
			_nextMonth = info.GetString("NextMonth");
			_nextYear = info.GetString("NextYear");
			_previousMonth = info.GetString("PreviousMonth");
			_previousYear = info.GetString("PreviousYear");
			_insert = info.GetString("Insert");
		}

		/// <summary>
		///		Next month image.
		/// </summary>
		[DefaultValue(""),
		Editor(typeof(BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true),
		Description("Glyph for browse to next month.")]
		public string NextMonth
		{
			// NotifyParentProperty lets the designer report a change made here as a change to the
			// property that holds this glyph object.
			get
			{
				return _nextMonth;
			}
			set
			{
				_nextMonth = value;
			}
		}

		/// <summary>
		///		Next year image.
		/// </summary>
		[DefaultValue(""),
		Editor(typeof(BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true),
		Description("Glyph for browse to next year.")]
		public string NextYear
		{
			get
			{
				return _nextYear;
			}
			set
			{
				_nextYear = value;
			}
		}

		/// <summary>
		///		Previous month image.
		/// </summary>
		[DefaultValue(""),
		Editor(typeof(BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true),
		Description("Glyph for browser to previous month.")]
		public string PreviousMonth
		{
			get
			{
				return _previousMonth;
			}
			set
			{
				_previousMonth = value;
			}
		}

		/// <summary>
		///		Previous year image.
		/// </summary>
		[DefaultValue(""),
		Editor(typeof(BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true),
		Description("Glyph for Crossing End button.")]
		public string PreviousYear
		{
			get
			{
				return _previousYear;
			}
			set
			{
				_previousYear = value;
			}
		}

		/// <summary>
		///		Insert image.
		/// </summary>
		[DefaultValue(""),
		Editor(typeof(BRIRENEX.WebPlanner.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		NotifyParentProperty(true),
		Description("Glyph for Inserting an event.")]
		public string Insert
		{
			get
			{
				return _insert;
			}
			set
			{
				_insert = value;
			}
		}

		#region ISerializable

		//-------------------------------------------------------------
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// This method is implemented explicitly, so it can be reached only through an
			// ISerializable reference, which is how formatters call it.
			info.AddValue("NextMonth", _nextMonth);
			info.AddValue("NextYear", _nextYear);
			info.AddValue("PreviousMonth", _previousMonth);
			info.AddValue("PreviousYear", _previousYear);
			info.AddValue("Insert", _insert);
		}
		#endregion


		/// <summary>
		/// These start as empty rather than null, so an unset glyph equals the empty-string
		/// DefaultValue declared on its property.
		/// </summary>
		private string _nextMonth = String.Empty;
		private string _nextYear = String.Empty;
		private string _previousMonth = String.Empty;
		private string _previousYear = String.Empty;
		private string _insert = String.Empty;
	}
}
