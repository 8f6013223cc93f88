using System;
using System.Web;
using System.Xml.Serialization;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Summary description for SEDate.
	/// </summary>
public class SEDate
	{
		/// <summary>
		/// Both dates start at midnight of the day the instance is created; nothing here keeps
		/// EndDate at or after StartDate.
		/// </summary>
		private DateTime _startDate	= DateTime.Today;
		private DateTime _endDate	= DateTime.Today;
		//------------------------------

		/// <summary>
		/// Constructor 
		/// </summary>
		public SEDate()
		{
		}

		/// <summary>
		/// Gets or sets the start date of the SEDate.
		/// </summary>
		public DateTime StartDate
		{
			get { return _startDate; }
			set { _startDate = value; }
		}

		/// <summary>
		/// Gets or sets the end date of the SEDate.
		/// </summary>
		public DateTime EndDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}

		/// <summary>
		/// Maintain a SEDate collection.  
		/// </summary>
		public class SEDateCollection : System.Collections.CollectionBase
		{
			/// <summary>
			/// Adds the SEDate at the end of the collection.
			/// </summary>
			public void Add(SEDate anSEDate)
			{
				List.Add(anSEDate);
			}
			
			/// <summary>
			/// Removes the SEDate at the specified index.
			/// </summary>
			/// <remarks>
			/// If the index does not exist the list is not modified.
			/// </remarks>
			public void Remove(int index)
			{
				// Check to see if there is a SEDate at the supplied index.
				if (index < Count && index >= 0)
				{
					List.RemoveAt(index);
				}
			}

			//Returns the SEDate at the specified index.
			public SEDate Item(int Index)
			{
				// Unlike Remove, an index outside the list throws ArgumentOutOfRangeException
				// instead of being ignored.
				return (SEDate)List[Index] ;
			}
		
		}
	}
}
