using System;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Writes the font of a style into serialization info under a name prefix, and reads it back
	/// (name, size, bold, italic, underline, strikeout, overline), as ColorSerializer does for colours.
	/// </summary>
	internal class FontSerializer
	{
		private FontSerializer() {}

		public static void Deserialize(SerializationInfo info, Style style, string name)
		{
			FontInfo font = style.Font;
			font.Name = info.GetString(name + "Name");
			font.Size = FontUnit.Parse(info.GetString(name + "Size"), System.Globalization.CultureInfo.InvariantCulture);
			font.Bold = info.GetBoolean(name + "Bold");
			font.Italic = info.GetBoolean(name + "Italic");
			font.Underline = info.GetBoolean(name + "Underline");
			font.Strikeout = info.GetBoolean(name + "Strikeout");
			font.Overline = info.GetBoolean(name + "Overline");
		}

		public static void Serialize(SerializationInfo info, Style style, string name)
		{
			FontInfo font = style.Font;
			info.AddValue(name + "Name", font.Name);
			info.AddValue(name + "Size", font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
			info.AddValue(name + "Bold", font.Bold);
			info.AddValue(name + "Italic", font.Italic);
			info.AddValue(name + "Underline", font.Underline);
			info.AddValue(name + "Strikeout", font.Strikeout);
			info.AddValue(name + "Overline", font.Overline);
		}
	}
}
