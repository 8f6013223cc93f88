namespace Mirono.DEO.Untyped
{
    /// <summary>
    /// Untyped entity set: its constructor (the rest of the class is in DynamicEntitySet.cs).
    /// </summary>
    public partial class DynamicEntitySet
    {
        /// <summary>
        /// Creates an empty set of the named type.
        /// </summary>
        public DynamicEntitySet(string type)
            : base(new UntypedDataEntityType(type))
        {
        }
    }
}
