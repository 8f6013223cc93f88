using System;
using System.Runtime.Serialization;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	///		Collection of resources.
	/// </summary>
	[Serializable()]
	public class ResourceCollection : BaseCollection
	{
		/// <summary>
		///		Constructor
		///		Initializes a new instance of <see cref="ResourceCollection"/>.
		/// </summary>
		public ResourceCollection()
		{
		}

		/// <summary>
		///		Constructor
		///		Initializes a new instance of <see cref="ResourceCollection"/>.
		/// </summary>
		/// <param name="owner">
		///		The calendar object.
		/// </param>
		public ResourceCollection(object owner) : base(owner)
		{
		}

		/// <summary>
		///	Constructor for the serializable object.
		/// </summary>
		protected ResourceCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		///		Specifies the base resource name used to generate default resource name.
		/// </summary>
		protected override string BaseName
		{
			get
			{
				// Prefix for generated default resource names; changing it changes the names
				// produced for new resources.
				return "Resource";
			}
		}

			/// <summary>
			///		Adds the specified Resource object to the collection.
			/// </summary>
			/// <param name="value">
			///		The Resource object being added to the collection.
			///	</param>
			/// <returns>
			///		The index of the newly added item in the collection.
			/// </returns>
			public int Add(Resource value)
			{
				return base.Add(value);
			}

		/// <summary>
		///		Adds the objects contained by the specified array of objects to the end of the collection.
		/// </summary>
		/// <param name="values">
		///		Object array containing the objects to be added to the collection.
		/// </param>
		public void AddRange( Resource[] values )
		{
			// BatchUpdate is reset in finally, so a failing Add cannot leave the collection in
			// batch mode; resources added before the failure remain.
			BatchUpdate = true;
			try 
			{
				foreach ( Resource resource in values )
					this.Add(resource); 
			}
			finally
			{
				BatchUpdate = false;
			}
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
		public bool Contains(Resource value)	
		{
			return base.Contains(value);
		}

		/// <summary>
		///		Gets the resource ID used in the next Resource object 
		///		which is to by added to the ResourceCollection.
		///		The next ID is the lowest number not used by the existing ones.
		/// </summary>

		public int GetUniqueResourceID()
		{
			// Tests 0, 1, 2 and so on, rescanning every resource for each candidate, so cost grows
			// with Count squared. Example: IDs 0, 1, 3 give 2; IDs 1, 2 give 0. The search ends by
			// Count at the latest.
			bool found = false;
			int id = -1;

			if (this.Count > 0)
			{
				while(!found)
				{
					// id starts at -1, so the first candidate checked is 0.
					id++;
					found = true;
					foreach(Resource resource in this)
					{
						// A single match rejects the candidate and stops the scan; reaching the
						// end with no match accepts it.
						found = (resource.ResourceID != id);

						if (!found)
						{
							break;
						}
					}
				}
			}
			else
				id = 0;
			return id;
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
		public int IndexOf(Resource value)	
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
		public void Insert(int index, Resource value)
		{
			base.Insert(index, value);
		}		

		/// <summary>
		///		Removes the specified object from the collection.
		/// </summary>
		/// <param name="value">
		///		Object to be removed from the collection.
		///	</param>
		public void Remove(Resource value)
		{
			base.Remove(value);
		}
	}
}
