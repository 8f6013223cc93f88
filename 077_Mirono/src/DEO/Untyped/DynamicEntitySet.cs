using System.Collections.Generic;
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace Mirono.DEO.Untyped
{
    public partial class DynamicEntitySet : DataEntitySet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Yenisei.DEO.Untyped.DynamicEntitySet"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="items">The items.</param>
        public DynamicEntitySet(string type, IEnumerable<DynamicEntity> items)
            : this(type)
        {
            // Items are added as given, in order; a null items sequence throws.
            foreach (DynamicEntity item in items)
            {
                Items.Add(item);
            }
        }

        /// <summary>
        /// 获取指定索引位置的<see cref="T:Yenisei.DEO.Untyped.DynamicEntity"/>。
        /// </summary>
        public new DynamicEntity this[int index]
        {
            // The cast throws if a non-dynamic entity has been placed in the set.
            get { return (DynamicEntity)base[index]; }
            set { base[index] = value; }
        }

        /// <summary>
        /// Finds the first.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        public new DynamicEntity FindFirst(string propertyName, object value)
        {
            // The base result is cast, so a miss returns null and a non-dynamic match throws.
            return (DynamicEntity)base.FindFirst(propertyName, value);
        }

        /// <summary>
        /// Finds the first.
        /// </summary>
        /// <param name="propertyNameList">The property name list.</param>
        /// <param name="valueList">The value list.</param>
        public new DynamicEntity FindFirst(string[] propertyNameList, object[] valueList)
        {
            return (DynamicEntity)base.FindFirst(propertyNameList, valueList);
        }

        /// <summary>
        /// Selects the entity set.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        public new DynamicEntitySet SelectEntitySet(string propertyName, object value)
        {
            // The cast assumes the base builds the result through this type's CreateDataEntitySet.
            return (DynamicEntitySet)base.SelectEntitySet(propertyName, value);
        }

        /// <summary>
        /// Selects the entity set.
        /// </summary>
        /// <param name="propertyNameList">The property name list.</param>
        /// <param name="valueList">The value list.</param>
        public new DynamicEntitySet SelectEntitySet(string[] propertyNameList, object[] valueList)
        {
            return (DynamicEntitySet)base.SelectEntitySet(propertyNameList, valueList);
        }

        /// <summary>
        /// Merges the with.
        /// </summary>
        /// <param name="es">The es.</param>
        public new void MergeWith(DynamicEntitySet es)
        {
            // Accepts only DynamicEntitySet so an untyped set cannot be merged with a set of
            // another kind through this overload.
            base.MergeWith(es);
        }
    }
}
