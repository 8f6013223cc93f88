/*
 * Implements the property accessor over a reflected PropertyInfo. Values go through the property's
 * own getter and setter on the entity. Attribute reads and writes act on the first cached
 * attribute that is an instance of the requested type, subclasses included, and address one of its
 * public properties by name. With no matching attribute, reads return null and writes do nothing.
 * If the named field does not exist, GetProperty returns null and the following call throws
 * NullReferenceException.
 */
using System;
using System.Reflection;

namespace Mirono.DEO.Typed {
    class EntityProperty : DataEntityProperty {
        public EntityProperty(PropertyInfo propertyInfo) {
            this.propertyInfo = propertyInfo;
            // Read once, so that SetAttributeValue changes the instances that later reads see.
            this.attributes = propertyInfo.GetCustomAttributes(false);
        }

        public override string Name { get { return this.propertyInfo.Name; } }
        public override Type Type { get { return this.propertyInfo.PropertyType; } }

        public override void SetValue(DataEntity obj, object value) {
            this.propertyInfo.SetValue(obj, value, null);
        }

        public override object GetValue(DataEntity obj) {
            return this.propertyInfo.GetValue(obj, null);
        }

        public override void SetAttributeValue(Type attributeType, string attributeField, object value) {
            object attr = this.FindAttribute(attributeType);
            if (attr == null)
                return;
            attr.GetType().GetProperty(attributeField).SetValue(attr, value, null);
        }

        public override object GetAttributeValue(Type attributeType, string attributeField) {
            object attr = this.FindAttribute(attributeType);
            if (attr == null)
                return null;
            return attr.GetType().GetProperty(attributeField).GetValue(attr, null);
        }

        public override object GetAttribute(Type attributeType) {
            return this.FindAttribute(attributeType);
        }

        private object FindAttribute(Type attributeType) {
            return Array.Find(this.attributes, attributeType.IsInstanceOfType);
        }

        private PropertyInfo propertyInfo;
        private readonly object[] attributes;
    }
}
