/*
 * Abstract accessor for one property of a data entity. It reads and writes that property's value
 * on a given entity, and reads or changes the attributes attached to the property.
 */
using System;

namespace Mirono.DEO {
    public abstract class DataEntityProperty {
        public abstract string Name { get; }
        public abstract Type Type { get; }

        public abstract void SetValue(DataEntity entity, object value);
        public abstract object GetValue(DataEntity entity);
        public abstract void SetAttributeValue(Type attributeType, string attributeField, object value);
        public abstract object GetAttributeValue(Type attributeType, string attributeField);
        public abstract object GetAttribute(Type attributeType);
    }
}
