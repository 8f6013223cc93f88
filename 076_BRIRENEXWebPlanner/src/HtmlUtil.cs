using System;
using System.Drawing;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	///     Internal utility class for obtaining methods for HTML rendering.
	/// </summary>
	internal class HtmlUtil
	{
		/// <summary>
		/// Prevents a default instance of the <see cref="HtmlUtil"/> class from being created.
		/// </summary>
		private HtmlUtil()
		{
		}

		/// <summary>
		///		Returns the HTML style representation of the <c>gradient</c> color.
		/// </summary>
		/// <param name="color1"></param>
		/// <param name="color2"></param>
		/// <param name="direction"></param>
		/// <returns></returns>
		public static string ColorToStyle(Color color1, Color color2, GradientDirection direction, BrowserType browser)
		{
			string s = string.Empty;
			string gradientType = "1";

			// Either color empty, or any browser other than IE, gives a plain background.
			// Color.Empty renders as #000000.
			if ((color1 == Color.Empty) || (color2 == Color.Empty) || (browser != BrowserType.IE))
			{
				s = " background-color:" + RGBtoHex(color1) + "; ";
			}
			else
			{
				// Vertical maps to GradientType 0; every other direction uses 1.
				if (direction == GradientDirection.Vertical)
					gradientType = "0";

				s = " FILTER: progid:DXImageTransform.Microsoft.Gradient(" +
					 "GradientType=" + gradientType +
					 ", StartColorStr=" +
					 RGBtoHex(color1) + ",EndColorStr=" + RGBtoHex(color2) + ")";
			}

			return s;
		}

		/// <summary>
		///		Escapes the HTML special characters of the provided value.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string HtmlAdapt(string value)
		{
			// Replacing "&" first keeps the entities added below from being escaped twice. A null
			// value throws NullReferenceException.
			string returnString = value.Replace("&", "&amp;");
			returnString = returnString.Replace("<", "&lt;");
			returnString = returnString.Replace(">", "&gt;");

			return returnString;
		}

		/// <summary>
		///		Returns the HTML representation of a planner alignment constant.
		/// </summary>
		/// <param name="alignment"></param>
		/// <returns></returns>
		public static string HtmlAlign(WebPlannerAlignment alignment)
		{
			// Left and any other value return empty, leaving the default alignment.
			switch (alignment)
			{
				case WebPlannerAlignment.Right:
					return " text-align:right";
				case WebPlannerAlignment.Center:
					return " text-align:center";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Converts the .net color method to the hex RGB court.
		/// </summary>
		/// <param name="myColor"></param>
		/// <returns></returns>
		public static string RGBtoHex(Color myColor)
		{
			int col = myColor.ToArgb();

			// The mask drops alpha, and X6 pads to six hex digits: Color.Blue gives "#0000FF".
			string hexVal = string.Format("#{0:X6}", col & 0xffffff);
			return hexVal;
		}
	}
}
