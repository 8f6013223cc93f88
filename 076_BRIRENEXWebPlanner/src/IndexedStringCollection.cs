using System;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using System.Collections.Specialized;

namespace BRIRENEX.WebPlanner
{
	#region IndexedStringCollection
	/// <summary>
	///		Collection of strings.
	/// </summary>
	public class IndexedStringCollection : StringCollection
	{
		/// <summary>
		/// Set and read only by callers; the collection itself never reads or changes it.
		/// </summary>
		private int _index;

		//  -------------------------------------------------------------
		/// <summary>
		///		The index of this collection.
		/// </summary>
		public int Index
		{
			get { return _index; }
			set { _index = value; }
		}
	}
	#endregion
}
