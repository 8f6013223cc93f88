using System;
using Mirono.DEO.Untyped;
using Mirono.DEO;

namespace Mirono.DEO.Untyped
{
    /// <summary>
    /// Entity type known only by name, whose instances and sets are dynamic rather than compiled
    /// classes.
    /// </summary>
    public class UntypedDataEntityType : DataEntityType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Yenisei.DEO.Untyped.UntypedDataEntityType"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public UntypedDataEntityType(string type)
            : base(type)
        {
        }

        /// <summary>
        /// Creates this instance.
        /// </summary>
        public override DataEntity Create()
        {
            // The created entity and set carry the type name given to the constructor.
            return new DynamicEntity(Name);
        }

        /// <summary>
        /// Creates the data entity set.
        /// </summary>
        public override DataEntitySet CreateDataEntitySet()
        {
            return new DynamicEntitySet(Name);
        }

        /// <summary>
        /// Gets the type attribute field value.
        /// </summary>
        /// <param name="attributeType">Type of the attribute.</param>
        /// <param name="fieldName">Name of the field.</param>
        public override object GetTypeAttributeFieldValue(Type attributeType, string fieldName)
        {
            // Type-level attribute lookup is not available for untyped entities and always throws.
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
