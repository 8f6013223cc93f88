/*
 * An entity whose type is defined at run time by name. AddProperty registers properties per type
 * name in the shared DataEntity property table and gives each one its position as Index. Each
 * instance keeps its values in an object array addressed by those positions. The array is sized
 * from the property count at construction, so every property must be added before any instance of
 * that type is created.
 */
using System;
using System.Collections.Generic;

namespace Mirono.DEO.Untyped {
    public class DynamicEntity : DataEntity {
        public DynamicEntity(string type)
            : base() {
            this.SetType(new UntypedDataEntityType(type));
            this.propertyValues = new object[DataEntity.GetPropertyList(type).Length];
        }

        public object this[int propertyIndex] {
            get { return this.propertyValues[propertyIndex]; }
            set { this.propertyValues[propertyIndex] = value; }
        }

        public static void AddProperty(string type, DynamicEntityProperty property) {
            List<DataEntityProperty> processedPropertyList = null;
            try {
                // The first property added for a type name finds no entry, so the catch creates
                // and registers the type's list.
                processedPropertyList = DataEntity.entityFieldPropertyList[type];
            }
            catch (KeyNotFoundException) {
                processedPropertyList = new List<DataEntityProperty>();
                DataEntity.entityFieldPropertyList.Add(type, processedPropertyList);
            }
            processedPropertyList.Add(property);
            // The index is the property's position in the list, so the third property added gets 2
            // and is read through this[2].
            property.Index = processedPropertyList.Count - 1;
        }

        public override int CompareTo(object obj) {
            throw new Exception("The method or operation is not implemented.");
        }

        public override string GetXml() {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ReadXml(string xml) {
            throw new Exception("The method or operation is not implemented.");
        }

        private object[] propertyValues;
    }
}
