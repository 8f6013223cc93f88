/*
 * Converts a System.Drawing.Color to and from one string entry in a SerializationInfo. It writes
 * Color.Name and parses that name back as the empty color, an HTML hex value or a named color.
 */
using System;
using System.Text;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace BRIRENEX.WebPlanner
{
	internal class ColorSerializer
	{
		private ColorSerializer() {}

		public static System.Drawing.Color Deserialize(SerializationInfo info, string name)
		{
            string colorName = info.GetString(name);

			if (colorName.Equals("0"))
				return System.Drawing.Color.Empty;
			
			// An ARGB name such as ff1a2b3c drops its two alpha digits and becomes #1a2b3c.
			if (colorName.IndexOf("ff") == 0)
			{
				return System.Drawing.ColorTranslator.FromHtml( "#" + colorName.Substring(2,6));
			}
			else
				return System.Drawing.Color.FromName(colorName);
		}

		public static void Serialize(SerializationInfo info, System.Drawing.Color color, string name)
		{
			info.AddValue(name,color.Name);
		}
	}
}
