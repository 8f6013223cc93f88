using System;
using System.Web.UI;
using System.Runtime.Serialization;
using System.Drawing.Design;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	///		Collection of positions.
	/// </summary>
	[Serializable()]

	public class PositionCollection : BaseCollection, ICloneable
	{
		/// <summary>
		///		Constructor
		///		Initializes a new instance of <see cref="PositionCollection"/>.
		/// </summary>
		public PositionCollection()
		{
		}

		/// <summary>
		///		Constructor
		///		Initializes a new instance of <see cref="PositionCollection"/>.
		/// </summary>
		/// <param name="owner">
		///		The <see cref="MonthPlanner"/> object.
		/// </param>
		public PositionCollection(object owner) : base(owner)
		{
		}

		/// <summary>
		///		Constructor for the serializable object.
		/// </summary>
		protected PositionCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		///		Specifies the base position name used to generate default position name.
		/// </summary>
		protected override string BaseName
		{
			get
			{
				// Prefix for the generated default names of new positions; changing it changes the
				// names SetCount gives to added items.
				return "Position";
			}
		}

		/// <summary>
		///		Adds the specified Position object to the collection.
		/// </summary>
		/// <param name="value">
		///		The Position object being added to the collection.
		///	</param>
		/// <returns>
		///		The index of the newly added item in the collection.
		/// </returns>
		public int Add(Position value)
		{
			return base.Add(value);
		}

		/// <summary>
		///		Adds the objects contained by the specified array of objects to the end of the collection.
		/// </summary>
		/// <param name="values">
		///		Object array containing the objects to be added to the collection.
		/// </param>
		public void AddRange( Position[] values )
		{
			// BatchUpdate is reset in finally, so a failing Add cannot leave the collection in
			// batch mode; items added before the failure remain.
			BatchUpdate = true;
			try 
			{
				foreach ( Position point in values )
					this.Add(point); 
			}
			finally
			{
				BatchUpdate = false;
			}
		}

		/// <summary>
		///		Clones the current control.
		/// </summary>
		/// <returns>
		///		The Position object being cloned.
		/// </returns>
		public object Clone()
		{
			// The clone has no owner and holds the result of Clone() for each Position, not the
			// same instances as this collection.
			PositionCollection newCollection = new PositionCollection();
			foreach(Position point in this)
				newCollection.Add(point.Clone());
			return newCollection;
		}

		/// <summary>
		///		Determines whether the specified object exists in the collection.
		/// </summary>
		/// <param name="value">
		///		Object to search for.
		///	</param>
		/// <returns>
		///		True if the object is found in the collection, otherwise false.
		/// </returns>
		public bool Contains(Position value)	
		{
			return base.Contains(value);
		}

		/// <summary>
		///	Returns the index of the specified object in the collection.
		/// </summary>
		/// <param name="value">
		///		Object to search for.
		///	</param>
		/// <returns>
		///	Index into the collection, or -1 if the object is not found.
		/// </returns>
		public int IndexOf(Position value)	
		{
			return base.IndexOf(value);
		}

		/// <summary>
		///		Inserts the object into the specified location of the collection.
		/// </summary>
		/// <param name="index">
		///		Index into the collection of where to insert the object.
		///	</param>
		/// <param name="value">
		///		Object to be inserted into the collection.
		///	</param>
		public void Insert(int index, Position value)
		{
			base.Insert(index, value);
		}		

		/// <summary>
		///		Removes the specified object from the collection.
		/// </summary>
		/// <param name="value">
		///		Object to be removed from the collection.
		///	</param>
		public void Remove(Position value)
		{
			base.Remove(value);
		}

		/// <summary>
		///	Sets the number of items of the collection.
		/// </summary>
		/// <param name="value">
		///	Number of items.
		/// </param>
		public void SetCount(int value)
		{
			// Grows by appending and shrinks by removing from the end, so surviving positions keep
			// their indexes. Example: Count 5, value 3 removes index 4, then index 3. Value should
			// not be negative.
			if (Count != value)
			{
				int current = Count;
				if (current < value)
				{
					for (int i = 1; i <= value - current; i++)
					{
						Position pos = new Position();
						// The name is taken before each Add, so every new position gets a name
						// distinct from those added earlier in the loop.
						pos.Name = GetUniqueName();
						this.Add(pos);
					}
				}
				else
					if (current > value)
				{
					for (int i = 1; i <= current - value; i++)
						RemoveAt(Count - 1);
				}
			}
		}
	}
}
