using System;

namespace Mirono.DEO.Typed {
    class TypedDataEntityType<T> : DataEntityType
        where T : Entity<T>, new() {

        public TypedDataEntityType() : base(typeof(T).FullName) {
            // T registers its properties in its static constructor; run it before the first
            // property lookup, which may come before any T is created (filling a new set).
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
        }

        public override DataEntity Create() {
            // The new() constraint ensures a public parameterless constructor for this call.
            return (DataEntity)Activator.CreateInstance(typeof(T));
        }

        public override DataEntitySet CreateDataEntitySet() {
            return new EntitySet<T>();
        }

        /// <summary>
        /// Returns null when T lacks the attribute; throws if the attribute has no such property.
        /// </summary>
        public override object GetTypeAttributeFieldValue(Type attributeType, string fieldName) {
            object[] attrs = typeof(T).GetCustomAttributes(attributeType, false);
            if (attrs != null && attrs.Length > 0)
                return attrs[0].GetType().GetProperty(fieldName).GetValue(attrs[0], null);
            return null;
        }
    }
}
