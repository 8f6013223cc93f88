/*
 * Writes an entity as an XML element named after its entity type, with one child element per
 * registered property in list order, and reads that layout back into a new entity made by the
 * type. A list becomes a wrapper element holding one element per item; any other value is written
 * as its ToString text. Indentation and newlines are written as text nodes, and the reader skips
 * them. Deserialize reads elements by position, not by name, so it relies on the property list
 * having the same order it had when Serialize wrote the XML.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Xml;

namespace Mirono.DEO {
    internal class DataEntitySerializer {
        public DataEntitySerializer(DataEntityType type) {
            this.type = type;
        }

        /// <summary>
        /// With a null writer nothing is written. Each value is read through the property accessor,
        /// so obj must be of the type this serializer was built for.
        /// </summary>
        public void Serialize(XmlWriter xmlWriter, DataEntity obj) {
            if (xmlWriter == null)
                return;

            xmlWriter.WriteStartElement(this.type.Name);
            this.WriteNewLine(xmlWriter);
            DataEntityProperty[] propertyList = DataEntity.GetPropertyList(this.type.Name);
            for (int i = 0; i < propertyList.Length; ++i)
                this.WritePropertyElement(xmlWriter, propertyList[i].Name, propertyList[i].Type, propertyList[i].GetValue(obj));
            xmlWriter.WriteEndElement();
            this.WriteNewLine(xmlWriter);
        }

        private void WritePropertyElement(XmlWriter xmlWriter, string propertyName, Type propertyType, object value) {
            // The branch uses the declared property type, not the runtime value, so a list-typed
            // property that holds null still gets an empty wrapper element, because the loop guard
            // treats a null list as having no items.
            if (typeof(IList).IsAssignableFrom(propertyType))
                this.WriteListPropertyElement(xmlWriter, propertyName, value);
            else
                this.WriteScalarPropertyElement(xmlWriter, propertyName, value);
        }

        private void WriteListPropertyElement(XmlWriter xmlWriter, string propertyName, object value) {
            this.WriteTab(xmlWriter);
            xmlWriter.WriteStartElement(propertyName);
            this.WriteNewLine(xmlWriter);
            IList list = (IList)value;
            for (int i = 0; list != null && i < list.Count; ++i) {
                this.WriteTab(xmlWriter);
                // Each item element is named after the item's runtime type, so a List<int> holding
                // 3 is written as <Int32>3</Int32>. This tab and the one the scalar writer adds
                // indent items one level deeper than properties. An item that is itself a list
                // recurses into a nested wrapper.
                this.WritePropertyElement(xmlWriter, list[i].GetType().Name, list[i].GetType(), list[i]);
            }
            this.WriteTab(xmlWriter);
            xmlWriter.WriteEndElement();
            this.WriteNewLine(xmlWriter);
        }

        private void WriteScalarPropertyElement(XmlWriter xmlWriter, string propertyName, object value) {
            this.WriteTab(xmlWriter);
            xmlWriter.WriteStartElement(propertyName);
            if (value != null)
                xmlWriter.WriteString(value.ToString());
            // The full end tag keeps an explicit end element even for a null or empty value.
            // ReadPropertyElement calls ReadEndElement after the text, and that call would find no
            // end tag after a self-closing <Name/>.
            xmlWriter.WriteFullEndElement();
            this.WriteNewLine(xmlWriter);
        }

        private void WriteNewLine(XmlWriter xmlWriter) {
            xmlWriter.WriteString(newLine);
        }

        private void WriteTab(XmlWriter xmlWriter) {
            xmlWriter.WriteString("  ");
        }

        /// <summary>
        /// A null reader gives null. The reader must be at, or just before, the entity's start
        /// element, because ReadStartElement skips leading whitespace.
        /// </summary>
        public DataEntity Deserialize(XmlReader xmlReader) {
            if (xmlReader == null)
                return null;

            DataEntity obj = this.type.Create();
            xmlReader.ReadStartElement();
            DataEntityProperty[] propertyList = DataEntity.GetPropertyList(this.type.Name);
            for (int i = 0; i < propertyList.Length; ++i)
                propertyList[i].SetValue(obj, this.ReadPropertyElement(xmlReader, propertyList[i].Type));
            xmlReader.ReadEndElement();

            // This consumes the newline text Serialize wrote after the entity's end tag.
            xmlReader.ReadString();
            return obj;
        }

        private object ReadPropertyElement(XmlReader xmlReader, Type propertyType) {
            // Skips the indentation and newline text written between elements, stopping on the
            // element itself, which a list's loop below has already reached.
            xmlReader.MoveToContent();
            xmlReader.ReadStartElement();
            // A list element holds one child element per item, as WriteListPropertyElement wrote
            // it; items of a list that is not generic come back as their text.
            if (typeof(IList).IsAssignableFrom(propertyType)) {
                IList list = (IList)Activator.CreateInstance(propertyType);
                // IsStartElement skips the indentation between items, and the loop stops at the
                // list's end tag. The list type needs a public parameterless constructor for
                // CreateInstance above.
                while (xmlReader.IsStartElement())
                    list.Add(this.ReadPropertyElement(xmlReader, propertyType.IsGenericType ? propertyType.GetGenericArguments()[0] : typeof(string)));
                xmlReader.ReadEndElement();
                return list;
            }
            // An element written for a null value has no text, so this returns an empty string. A
            // null string property therefore comes back as "".
            string value = xmlReader.ReadString();
            xmlReader.ReadEndElement();
            if (propertyType == typeof(string))
                return value;

            // A type with a public static Parse(string) is rebuilt from the text: int gives
            // Int32.Parse("42"), which is 42. Parse errors, such as an empty string for an int,
            // come out of Invoke wrapped in a TargetInvocationException. A type without Parse gets
            // a default instance, and its text is dropped.
            MethodInfo info = propertyType.GetMethod("Parse", new Type[] { typeof(string) });
            if (info != null)
                return info.Invoke(null, new object[] { value });
            else
                return Activator.CreateInstance(propertyType);
        }

        private static string newLine = Environment.NewLine;
        private DataEntityType type;
    }
}
