using System;
using System.Collections.Generic;
using System.Reflection;

namespace Mirono.DEO.Typed {
    class EntityProperty : DataEntityProperty {
        public EntityProperty(PropertyInfo propertyInfo) {
            this.propertyInfo = propertyInfo;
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
            // Only the first matching attribute is used; inherited ones are ignored.
            object attr = this.FindAttribute(attributeType);
            if (attr == null)
                return;
            // Throws if the attribute has no property named attributeField.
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
            lock (this.attributes) {
                object attr;
                if (!this.attributes.TryGetValue(attributeType, out attr)) {
                    object[] attrs = this.propertyInfo.GetCustomAttributes(attributeType, false);
                    attr = (attrs != null && attrs.Length > 0) ? attrs[0] : null;
                    this.attributes[attributeType] = attr;
                }
                return attr;
            }
        }

        private PropertyInfo propertyInfo;
        private readonly Dictionary<Type, object> attributes = new Dictionary<Type, object>();
    }
}
