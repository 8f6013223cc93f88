using System.ComponentModel;
using System.Collections;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Summary description for EDArrayList.
	/// </summary>
	public class EDArrayList: System.Collections.ArrayList
	{
		/// <summary>
		/// Load the array from a string
		/// </summary>
		public void LoadFromString(string value)
		{
			// An empty string leaves the list as it is; a null argument throws when Length is
			// read.
			if (value.Length!=0)
			{
				EDArrayList tmp = (EDArrayList)TypeDescriptor.GetConverter(typeof(EDArrayList)).ConvertFromInvariantString(null,value);
				this.Clear();
				this.AddRange(tmp);
			}
		}

		/// <summary>
		/// Add new date ...
		/// </summary>
		public override int Add(object value)
		{
			int Result = base.Add (value);
			EDArrayList x = this;
			SEDate D = (SEDate)value;
			return Result;
		}

		/// <summary>
		/// Save the array in a string.
		/// </summary>
		public string SaveToString()
		{
			// The format is set by the TypeConverter registered for EDArrayList and uses the
			// invariant culture, not the current locale.
			return TypeDescriptor.GetConverter(typeof(EDArrayList)).ConvertToInvariantString(this);
		}
	}
}
