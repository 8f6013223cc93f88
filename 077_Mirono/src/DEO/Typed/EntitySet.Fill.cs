using System.Data;

namespace Mirono.DEO.Typed
{
    /// <summary>
    /// Typed entity set: its constructors (the rest of the class is in EntitySet.cs).
    /// </summary>
    public partial class EntitySet<T>
    {
        /// <summary>
        /// Creates an empty set.
        /// </summary>
        public EntitySet()
            : base(new TypedDataEntityType<T>())
        {
        }

        /// <summary>
        /// Creates a set with one entity per row of the first table.
        /// </summary>
        public EntitySet(DataSet ds)
            : this()
        {
            Fill(ds);
        }
    }
}
