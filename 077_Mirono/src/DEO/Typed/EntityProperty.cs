using System;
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
            object[] attrs = this.propertyInfo.GetCustomAttributes(attributeType, false);
            if (attrs == null || attrs.Length == 0)
                return;
            object attr = attrs[0];
            // Throws if the attribute has no property named attributeField.
            attr.GetType().GetProperty(attributeField).SetValue(attr, value, null);
        }

        public override object GetAttributeValue(Type attributeType, string attributeField) {
            object[] attrs = this.propertyInfo.GetCustomAttributes(attributeType, false);
            if (attrs == null || attrs.Length == 0)
                return null;
            object attr = attrs[0];
            return attr.GetType().GetProperty(attributeField).GetValue(attr, null);
        }

        public override object GetAttribute(Type attributeType) {
            object[] attrs = this.propertyInfo.GetCustomAttributes(attributeType, false);
            if (attrs != null && attrs.Length > 0)
                return attrs[0];
            return null;
        }

        private PropertyInfo propertyInfo;
    }
}
