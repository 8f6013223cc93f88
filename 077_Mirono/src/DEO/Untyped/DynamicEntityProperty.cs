using System;
using System.Collections.Generic;
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace Mirono.DEO.Untyped
{
    /// <summary>
    /// A property of a DynamicEntity whose value lives in a slot of the entity chosen by Index
    /// rather than in a field.
    /// </summary>
    public class DynamicEntityProperty : DataEntityProperty
    {
        string name;
        Type type;
        int index;
        List<Attribute> attributes;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Yenisei.DEO.Untyped.DynamicEntityProperty"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        public DynamicEntityProperty(string name, Type type)
        {
            attributes = new List<Attribute>();
            this.name = name;
            this.type = type;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Yenisei.DEO.Untyped.DynamicEntityProperty"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="attributes">The attributes.</param>
        public DynamicEntityProperty(string name, Type type, Attribute[] attributes)
            : this(name, type)
        {
            // Attributes are copied into this property's own list, so later changes to the array
            // passed in are not seen.
            this.attributes.AddRange(attributes);
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public override Type Type
        {
            get { return type; }
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        internal int Index
        {
            // Index must be set to the slot in the owning entity before GetValue or SetValue is
            // used; it defaults to 0.
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// Gets the attributes.
        /// </summary>
        /// <value>The attributes.</value>
        public List<Attribute> Attributes
        {
            get { return attributes; }
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="value">The value.</param>
        public override void SetValue(DataEntity obj, object value)
        {
             ((DynamicEntity)obj)[index] = value;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public override object GetValue(DataEntity obj)
        {
            return ((DynamicEntity)obj)[index];
        }

        /// <summary>
        /// Sets the attribute value.
        /// </summary>
        /// <param name="attributeType">Type of the attribute.</param>
        /// <param name="attributeField">The attribute field.</param>
        /// <param name="value">The value.</param>
        public override void SetAttributeValue(Type attributeType, string attributeField, object value)
        {
            // Every attribute whose exact type matches is updated, not just the first; a missing
            // attributeField makes GetProperty return null and the call throws.
            for (int i = 0; i <= attributes.Count - 1; i++)
            {
                if (attributeType.Equals(attributes[i].GetType()))
                {
                    attributes[i].GetType().GetProperty(attributeField).SetValue(attributes[i], value, null);
                }
            }
        }

        /// <summary>
        /// Gets the attribute value.
        /// </summary>
        /// <param name="attributeType">Type of the attribute.</param>
        /// <param name="attributeField">The attribute field.</param>
        public override object GetAttributeValue(Type attributeType, string attributeField)
        {
            for (int i = 0; i <= attributes.Count - 1; i++)
            {
                // Matching is on exact type, so a subclass of attributeType is not found; only the
                // first match is read.
                if (attributeType.Equals(attributes[i].GetType()))
                {
                    return attributes[i].GetType().GetProperty(attributeField).GetValue(attributes[i], null);
                }
            }
            // Null here means no attribute of that type; it cannot be told apart from a property
            // whose value is null.
            return null;
        }

        /// <summary>
        /// Gets the attribute.
        /// </summary>
        /// <param name="attributeType">Type of the attribute.</param>
        public override object GetAttribute(Type attributeType)
        {
            for (int i = 0; i <= attributes.Count - 1; i++)
            {
                if (attributes[i].GetType().Equals(attributeType))
                {
                    return attributes[i];
                }
            }
            return null;
        }
    }
}
