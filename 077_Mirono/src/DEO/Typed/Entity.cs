using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using Mirono.DEO.Serialization;

namespace Mirono.DEO.Typed
{
    /// <summary>
    /// Typed Data Entity
    /// </summary>
    /// <typeparam name="T">Data entity type</typeparam>
    public abstract class Entity<T> : DataEntity where T : Entity<T>, new()
    {
        /// <summary>
        /// Creates a new typed data entity
        /// </summary>
        public Entity()
        {
            // Each instance carries a type descriptor whose Name must match the key RegisterType
            // used (typeof(T).FullName).
            SetType(new TypedDataEntityType<T>());
        }

        /// <summary>
        /// You need to call this method in a class' static constructor in order to register the needed data entity type
        /// </summary>
        public static void RegisterType()
        {
            // Only public properties declared on T itself and tagged with FieldAttribute are
            // mapped; inherited properties are skipped.
            List<DataEntityProperty> properties = new List<DataEntityProperty>();
            PropertyInfo[] allProperties = typeof(T).GetProperties();

            for (int i = 0; i < allProperties.Length; i++)
            {
                if (allProperties[i].DeclaringType == typeof(T))
                {
                    object[] attributes = allProperties[i].GetCustomAttributes(typeof(FieldAttribute), false);

                    if (attributes != null && attributes.Length > 0)
                        properties.Add(new EntityProperty(allProperties[i]));
                }
            }

            // Dictionary.Add throws if the type is registered twice, which is why this belongs in
            // the static constructor.
            entityFieldPropertyList.Add(typeof(T).FullName, properties);
        }

        /// <summary>
        /// Returns a clone of the entity
        /// </summary>
        /// <returns>Entity clone</returns>
        public new T Clone()
        {
            return (T)base.Clone();
        }

        /// <summary>
        /// Compares the entity to an object
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns>1 when biggen than obj; -1 when smaller; 0 when equal</returns>
        public override int CompareTo(object obj)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Serializes entity
        /// </summary>
        /// <returns>Entity xml</returns>
        public override string GetXml()
        {
            XmlSerializer ser = new XmlSerializer(typeof(SerializedDataEntity<T>));
            StringWriter sw = new StringWriter();

            // The backed-up key values travel with the entity, so an update after a round trip can
            // still find the original row.
            ser.Serialize(sw, new SerializedDataEntity<T>(OldPrimaryKeyValues, (T)this));

            string xml = sw.ToString();
            sw.Close();

            return xml;
        }

        /// <summary>
        /// Reads entity from xml
        /// </summary>
        /// <param name="xml">Entity xml</param>
        public override void ReadXml(string xml)
        {
            XmlSerializer ser = new XmlSerializer(typeof(SerializedDataEntity<T>));
            StringReader sr = new StringReader(xml);

            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are rejected and no external resources are resolved while reading the input.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            XmlReader reader = XmlReader.Create(sr, settings);

            SerializedDataEntity<T> o = (SerializedDataEntity<T>)ser.Deserialize(reader);
            reader.Close();
            sr.Close();

            // Restores the backed-up keys first, then copies only the registered properties onto
            // this instance.
            OldPrimaryKeyValues = o.OldPrimaryKeyValues;

            DataEntityProperty[] properties = GetPropertyList(Type.Name);

            for (int i = 0; i < properties.Length; i++)
                SetValue(properties[i].Name, o.DataEntity.GetValue(properties[i].Name));
        }
    }
}
