using System;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	///		Internal utility class for obtaining methods for general string handling.
	/// </summary>
	public class StringUtil
	{
		/// <summary>
		/// Prevents a default instance of the <see cref="StringUtil"/> class from being created.
		/// </summary>
		private StringUtil()
		{
		}

		/// <summary>
		///		Returns a non-Empty String.
		/// </summary>
		/// <param name="backupString"></param>
		/// <param name="preferredString"></param>
		/// <returns></returns>
		public static string ChooseNonEmpty(string backupString, string preferredString)
		{
			// Returns preferredString when it is non-empty. Only then is backupString ignored;
			// otherwise an empty or null backup throws ArgumentException.
			return (preferredString == null) || (preferredString.Length == 0) ?
										((backupString == null) || (backupString.Length == 0) ? throw new ArgumentException("Argument 'backupString' must contain at least one character.") :
																															backupString) :
										preferredString;
		}

		/// <summary>
		/// Indicates whether the provided string contains a value or not.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool HasValue(string value)
		{
			return (value != null) && (value.Length > 0);
		}

		/// <summary>
		///		Returns a quoted value.
		/// </summary>
		/// <param name="stringToBeQuoted"></param>
		/// <returns></returns>
		public static string Quote(string stringToBeQuoted)
		{
			// Doubles embedded single quotes: it's becomes 'it''s'. A null argument throws
			// NullReferenceException.
			string retString = stringToBeQuoted.Replace("'", "''");

			return "'" + retString + "'";
		}

	}
}
