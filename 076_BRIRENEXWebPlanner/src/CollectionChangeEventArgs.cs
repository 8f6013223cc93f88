using System;
using System.ComponentModel;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// contains the event data for the position collection changed event.
	/// </summary>
	public class CollectionChangeEventArgs : EventArgs
	{
		/// <summary>
		/// contains the index of the changed item in the collection.
		/// </summary>
		private int _index;

		/// <summary>
		/// contains the object that has been inserted or removed.
		/// </summary>
		private object _value;

		/// <summary>
		///		Constructor.
		/// </summary>
		/// <param name="index">
		///		The index of the inserted or removed object in the collection.
		/// </param>
		/// <param name="value">
		///		The object that has been inserted or removed.
		/// </param>
		public CollectionChangeEventArgs(int index, object value)
		{
			// Index and value are fixed here and the args expose no setters, so every handler sees
			// what the collection reported.
			_index = index;
			_value = value;
		}

		/// <summary>
		///		Returns the index of the inserted or removed object on the collection.
		/// </summary>
		public int Index
		{
			get
			{
				return _index;
			}
		}

		/// <summary>
		///		Returns the object that has been inserted or removed. 
		/// </summary>
		public object Value	
		{
			// Typed as object, so handlers cast it to the item type of the collection that raised
			// the event.
			get
			{
				return _value;
			}
		}
	}
}
