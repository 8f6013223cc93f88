using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace Mirono.DEO
{
    /// <summary>
    /// Base list of data entities of one entity type.
    /// </summary>
    public abstract class DataEntitySet
    {
        private DataEntityType itemsType;
        private List<DataEntity> items = new List<DataEntity>();

        protected DataEntitySet(DataEntityType itemsType)
        {
            this.itemsType = itemsType;
        }

        /// <summary>
        /// Entity type of the items
        /// </summary>
        public DataEntityType ItemsType { get { return itemsType; } }

        /// <summary>
        /// Items of the set
        /// </summary>
        public List<DataEntity> Items { get { return items; } }

        /// <summary>
        /// Gets or sets the item at an index
        /// </summary>
        public DataEntity this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        /// <summary>
        /// Fills the set from the first table of a data set
        /// </summary>
        protected void Fill(DataSet ds)
        {
            DataSetToDataEntitySetConverter.FillEntitySet(itemsType, ds, this);
        }

        /// <summary>
        /// Returns the first item whose property equals the value, or null
        /// </summary>
        public DataEntity FindFirst(string propertyName, object value)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].IsConditionTrue(propertyName, value))
                    return items[i];
            }
            return null;
        }

        /// <summary>
        /// Returns the first item whose properties all equal the values, or null
        /// </summary>
        public DataEntity FindFirst(string[] propertyNameList, object[] valueList)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].IsConditionTrue(propertyNameList, valueList))
                    return items[i];
            }
            return null;
        }

        /// <summary>
        /// Returns the items whose property equals the value
        /// </summary>
        public List<DataEntity> SelectEntityList(string propertyName, object value)
        {
            List<DataEntity> l = new List<DataEntity>();
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].IsConditionTrue(propertyName, value))
                    l.Add(items[i]);
            }
            return l;
        }

        /// <summary>
        /// Returns the items whose properties all equal the values
        /// </summary>
        public List<DataEntity> SelectEntityList(string[] propertyNameList, object[] valueList)
        {
            List<DataEntity> l = new List<DataEntity>();
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].IsConditionTrue(propertyNameList, valueList))
                    l.Add(items[i]);
            }
            return l;
        }

        /// <summary>
        /// Returns the values of one property of the items whose property equals the value;
        /// with distinct each value stands once
        /// </summary>
        public object[] SelectPropertyArray(string propertyName, object value, string selectPropertyName, bool distinct)
        {
            List<object> l = new List<object>();
            foreach (DataEntity de in SelectEntityList(propertyName, value))
            {
                object v = de.GetValue(selectPropertyName);
                if (!distinct || !l.Contains(v))
                    l.Add(v);
            }
            return l.ToArray();
        }

        /// <summary>
        /// Returns a new set of the same type holding the items whose property equals the value
        /// </summary>
        public DataEntitySet SelectEntitySet(string propertyName, object value)
        {
            DataEntitySet es = itemsType.CreateDataEntitySet();
            es.Items.AddRange(SelectEntityList(propertyName, value));
            return es;
        }

        /// <summary>
        /// Returns a new set of the same type holding the items whose properties all equal the values
        /// </summary>
        public DataEntitySet SelectEntitySet(string[] propertyNameList, object[] valueList)
        {
            DataEntitySet es = itemsType.CreateDataEntitySet();
            es.Items.AddRange(SelectEntityList(propertyNameList, valueList));
            return es;
        }

        /// <summary>
        /// Appends the items of another set
        /// </summary>
        public void MergeWith(DataEntitySet es)
        {
            items.AddRange(es.Items);
        }

        /// <summary>
        /// Returns the items as a data set, one column per Field attribute
        /// </summary>
        public DataSet ToDataSet()
        {
            return DataEntitySetToDataSetConverter.ToDataSet(this);
        }

        /// <summary>
        /// Returns the items whose property equals the value as a data set; it keeps the columns
        /// when nothing matches
        /// </summary>
        public DataSet FindAllToDataSet(string propertyName, object value)
        {
            return DataEntitySetToDataSetConverter.ToDataSet(SelectEntitySet(propertyName, value));
        }

        /// <summary>
        /// Reads a set from a file of entity elements written by DataEntitySerializer; a missing
        /// file gives an empty set
        /// </summary>
        public static DataEntitySet Load(DataEntityType type, string fileName)
        {
            DataEntitySet es = type.CreateDataEntitySet();

            if (!File.Exists(fileName))
                return es;

            DataEntitySerializer serializer = new DataEntitySerializer(type);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;

            // The log writer may still hold today's file open for appending.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                while (reader.MoveToContent() == XmlNodeType.Element)
                    es.Items.Add(serializer.Deserialize(reader));
            }

            return es;
        }
    }
}
