using System;
using System.Data;

namespace Mirono.DEO
{
    /// <summary>
    /// Fills an entity set from the first table of a data set, one entity per row. A property is
    /// read from the column named by its Field attribute; columns without a property are skipped.
    /// </summary>
    internal class DataSetToDataEntitySetConverter
    {
        private DataSetToDataEntitySetConverter() { }

        public static void FillEntitySet(DataEntityType type, DataSet ds, DataEntitySet es)
        {
            DataTable table = ds.Tables[0];
            DataEntityProperty[] properties = DataEntity.GetPropertyList(type.Name);
            int[] columnIndexes = new int[properties.Length];

            for (int i = 0; i < properties.Length; i++)
            {
                string fieldName = (string)DataEntity.GetPropertyAttributeFieldValue(properties[i], typeof(FieldAttribute), "Name");
                columnIndexes[i] = table.Columns.IndexOf(fieldName);
            }

            foreach (DataRow row in table.Rows)
            {
                DataEntity entity = type.Create();

                for (int i = 0; i < properties.Length; i++)
                {
                    // A missing column or a NULL keeps the property's own default.
                    if (columnIndexes[i] < 0 || row.IsNull(columnIndexes[i]))
                        continue;

                    properties[i].SetValue(entity, ToPropertyType(row[columnIndexes[i]], properties[i].Type));
                }

                es.Items.Add(entity);
            }
        }

        internal static object ToPropertyType(object value, Type propertyType)
        {
            if (propertyType.IsInstanceOfType(value))
                return value;

            Type target = Nullable.GetUnderlyingType(propertyType) ?? propertyType;

            if (target == typeof(Guid))
                return value is Guid ? value : new Guid(value.ToString());

            return Convert.ChangeType(value, target);
        }
    }
}
