using System.Collections.Generic;
using System.Xml.Serialization;

namespace Mirono.DEO.Typed
{
    public partial class EntitySet<T> : DataEntitySet where T : Entity<T>, new()
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Yenisei.DEO.Typed.EntitySet`1"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        public EntitySet(IEnumerable<T> items)
            : this()
        {
            // Items are added without null checks, unlike MergeWith(IList<T>).
            foreach (T item in items)
            {
                Items.Add(item);
            }
        }

        /// <summary>
        /// 获取指定索引位置的<see cref="T:Yenisei.DEO.Typed.Entity`1"/>。
        /// </summary>
        public new T this[int index]
        {
            get { return (T)base[index]; }
            set { base[index] = value; }
        }

        /// <summary>
        /// Finds the first.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        public  new T FindFirst(string propertyName, object value)
        {
            return (T)base.FindFirst(propertyName, value);
        }

        /// <summary>
        /// Finds the first.
        /// </summary>
        /// <param name="propertyNameList">The property name list.</param>
        /// <param name="valueList">The value list.</param>
        public new T FindFirst(string[] propertyNameList, object[] valueList)
        {
            return (T)base.FindFirst(propertyNameList, valueList);
        }

        /// <summary>
        /// Finds all.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        public T[] FindAll(string propertyName, object value)
        {
            // Returns a new array; an empty match gives a zero-length array, not null.
            return ConvertToGenericTypeArray(SelectEntityList(propertyName, value));
        }

        /// <summary>
        /// Finds all.
        /// </summary>
        /// <param name="propertyNameList">The property name list.</param>
        /// <param name="valueList">The value list.</param>
        public T[] FindAll(string[] propertyNameList, object[] valueList)
        {
            return ConvertToGenericTypeArray(SelectEntityList(propertyNameList, valueList));
        }

        /// <summary>
        /// Converts the type of to generic.
        /// </summary>
        /// <param name="dataEntityList">The data entity list.</param>
        T[] ConvertToGenericTypeArray(List<DataEntity> dataEntityList)
        {
            T[] tList = new T[dataEntityList.Count];
            for (int i = 0; i <= dataEntityList.Count - 1; i++)
            {
                // The cast throws if the set holds an entity that is not T.
                tList[i] = (T)dataEntityList[i];
            }
            return tList;
        }

        /// <summary>
        /// Selects the entity set.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        public new EntitySet<T> SelectEntitySet(string propertyName, object value)
        {
            return (EntitySet<T>)base.SelectEntitySet(propertyName, value);
        }

        /// <summary>
        /// Selects the entity set.
        /// </summary>
        /// <param name="propertyNameList">The property name list.</param>
        /// <param name="valueList">The value list.</param>
        public new EntitySet<T> SelectEntitySet(string[] propertyNameList, object[] valueList)
        {
            // The cast assumes the base creates its result set for T's entity type.
            return (EntitySet<T>)base.SelectEntitySet(propertyNameList, valueList);
        }

        /// <summary>
        /// Merges the with.
        /// </summary>
        /// <param name="es">The es.</param>
        public new void MergeWith(EntitySet<T> es)
        {
            base.MergeWith(es);
        }

        /// <summary>
        /// Merges the with.
        /// </summary>
        /// <param name="entityList">The entity list.</param>
        public void MergeWith(IList<T> entityList)
        {
            for (int i = 0; i <= entityList.Count - 1; i++)
            {
                // Null entries are skipped; duplicates are kept.
                if (entityList[i] != null)
                {
                    Items.Add(entityList[i]);
                }
            }
        }

        /// <summary>
        /// Gets the XML.
        /// </summary>
        public string GetXml()
        {
            XmlSerializer s = new XmlSerializer(typeof(List<SerializedDataEntity<T>>));
            List<SerializedDataEntity<T>> l = new List<SerializedDataEntity<T>>();
            for (int i = 0; i <= Items.Count - 1; i++)
            {
                // Old primary key values are stored next to each entity so a round trip through
                // ReadXml can still find the original row after keys change.
                l.Add(new SerializedDataEntity<T>(Items[i].OldPrimaryKeyValues, (T)Items[i]));
            }
            System.IO.StringWriter writer = new System.IO.StringWriter();
            s.Serialize(writer, l);
            string ret = writer.ToString();
            writer.Close();
            return ret;
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public void ReadXml(string xml)
        {
            XmlSerializer s = new XmlSerializer(typeof(List<SerializedDataEntity<T>>));
            System.IO.StringReader reader = new System.IO.StringReader(xml);
            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
            // Prohibiting DTDs and clearing the resolver stops the input from pulling in external
            // entities or files.
            settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(reader, settings);
            List<SerializedDataEntity<T>> l = (List<SerializedDataEntity<T>>)s.Deserialize(xmlReader);
            xmlReader.Close();
            reader.Close();
            for (int i = 0; i <= l.Count - 1; i = i + 1)
            {
                T t = l[i].DataEntity;
                // XmlSerializer does not restore OldPrimaryKeyValues on the entity itself, so it
                // is copied back from the wrapper before adding.
                t.OldPrimaryKeyValues = l[i].OldPrimaryKeyValues;
                // Read items are appended to the existing contents rather than replacing them.
                Items.Add(l[i].DataEntity);
            }

        }
    }
}
