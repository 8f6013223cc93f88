/*
 * Builds a DataSet holding one unnamed DataTable from a collection of entities, with one column
 * per registered property and one row per entity. Column types come from the property types, and
 * column names come from each property's FieldAttribute Name. The DataEntitySet overload takes the
 * item type from the set, so an empty set still gets its columns. The List overload takes the type
 * from the first entity, so an empty list yields a table with no columns. In the List overload
 * every later entity is read through the first entity's property list.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Mirono.DEO {
    internal class DataEntitySetToDataSetConverter {
        /// <summary>
        /// All members are static, so there is nothing to instantiate.
        /// </summary>
        private DataEntitySetToDataSetConverter() {}

        /// <summary>
        /// Columns are matched by position: propertyList[i] fills column i, which was added
        /// for fieldNameList[i].
        /// </summary>
        private static void FillDataRowFromEntity(DataEntity obj, DataEntityProperty[] propertyList, string[] fieldNameList, DataRow dataRow) {
            for (int i = 0; i < propertyList.Length; ++i)
                dataRow[i] = propertyList[i].GetValue(obj);
        }

        public static DataSet ToDataSet(DataEntitySet es) {
            DataSet dataSet = new DataSet();
            DataTable dataTable = dataSet.Tables.Add();
            DataEntityProperty[] propertyList = DataEntity.GetPropertyList(es.ItemsType.Name);
            string[] fieldNameList = new string[propertyList.Length];
            for (int i = 0; i < propertyList.Length; ++i) {
                // The column name comes from the Field attribute's Name, not the property name; a
                // property without that attribute gets the table's automatic name (Column1, ...).
                fieldNameList[i] = (string)DataEntity.GetPropertyAttributeFieldValue(propertyList[i], typeof(FieldAttribute), "Name");
                // Two properties with the same Field Name make Columns.Add throw
                // DuplicateNameException. A Nullable<T> property type is rejected by DataColumn.
                dataTable.Columns.Add(fieldNameList[i], propertyList[i].Type);
            }

            for (int i = 0; i < es.Items.Count; ++i) {
                DataRow dataRow = dataTable.NewRow();
                // Rows are added in item order, so row i matches es.Items[i].
                FillDataRowFromEntity(es.Items[i], propertyList, fieldNameList, dataRow);
                dataTable.Rows.Add(dataRow);
            }
            return dataSet;
        }

        public static DataSet ToDataSet(List<DataEntity> de) {
            DataSet dataSet = new DataSet();
            DataTable dataTable = dataSet.Tables.Add();
            if (de.Count > 0) {
                DataEntityProperty[] propertyList = DataEntity.GetPropertyList(de[0].Type.Name);
                string[] fieldNameList = new string[propertyList.Length];
                for (int i = 0; i < propertyList.Length; ++i) {
                    fieldNameList[i] = (string)DataEntity.GetPropertyAttributeFieldValue(propertyList[i], typeof(FieldAttribute), "Name");
                    dataTable.Columns.Add(fieldNameList[i], propertyList[i].Type);
                }

                for (int i = 0; i < de.Count; ++i) {
                    DataRow dataRow = dataTable.NewRow();
                    FillDataRowFromEntity(de[i], propertyList, fieldNameList, dataRow);
                    dataTable.Rows.Add(dataRow);
                }
            }
            return dataSet;
        }
    }
}
