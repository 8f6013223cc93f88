/*
 * Abstract, named description of an entity type. It creates entities and entity sets of that type
 * and reads fields of attributes placed on the type itself.
 */
using System;

namespace Mirono.DEO {
    public abstract class DataEntityType {
        public DataEntityType(string name) {
            this.name = name;
        }
        public string Name { get { return this.name; } }
        public abstract DataEntity Create();
        public abstract DataEntitySet CreateDataEntitySet();
        public abstract object GetTypeAttributeFieldValue(Type attributeType, string fieldName);

        private string name;
    }
}
