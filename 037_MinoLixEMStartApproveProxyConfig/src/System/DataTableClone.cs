/*
 * Extension methods on the C1 Silverlight DataTable that copy a table's columns into an empty
 * table, copy rows matching a Select expression, overwrite one column in every row in place, and
 * drop rows whose chosen fields repeat the row before them. Clone supplies the empty schema that
 * SelectToDataTable and DataTableFilter fill, and GetFieldValues builds the comparison key
 * DataTableFilter uses.
 */
namespace System
{
    public static class DataTableClone
    {
        public static C1.Silverlight.Data.DataTable Clone(this C1.Silverlight.Data.DataTable source)
        {
            // Only column names and data types are carried over; the result has no rows.
            C1.Silverlight.Data.DataTable dataTable = new C1.Silverlight.Data.DataTable();
            foreach (C1.Silverlight.Data.DataColumn c in source.Columns)
            {
                dataTable.Columns.Add(c.ColumnName, c.DataType);
            }

            return dataTable;
        }

        public static C1.Silverlight.Data.DataTable SelectToDataTable(this C1.Silverlight.Data.DataTable source, string stor)
        {
            C1.Silverlight.Data.DataTable dataTable = Clone(source);
            C1.Silverlight.Data.DataRow[] dr = source.Select(stor);
            foreach (C1.Silverlight.Data.DataRow d in dr)
            {
                // Each matching row's ItemArray becomes a new row of the clone, in the order
                // Select returned them.
                dataTable.Rows.Add(d.ItemArray);
            }
            return dataTable;

        }

        public static C1.Silverlight.Data.DataTable ChangeFieldValue(this C1.Silverlight.Data.DataTable source, string FieldName, string Value)
        {

            foreach (C1.Silverlight.Data.DataRow r in source.Rows)
            {
                foreach (C1.Silverlight.Data.DataColumn c in source.Columns)
                {
                    // Matching is a case-sensitive ordinal comparison; with no matching column the
                    // rows stay unchanged and the same instance is returned.
                    if (c.ColumnName.Equals(FieldName))
                    {
                        r[c.ColumnName] = Value;
                    }
                }
            }
            return source;


        }

        public static C1.Silverlight.Data.DataTable DataTableFilter(this C1.Silverlight.Data.DataTable source, string[] FieldName)
        {
            // A null or empty field list returns the source table itself, not a clone.
            if (FieldName == null || FieldName.Length < 1) return source;
            C1.Silverlight.Data.DataTable dataTable = Clone(source);
            C1.Silverlight.Data.DataTable resSource = source;
            if (resSource.Rows.Count == 0) return dataTable;
            string i_FieldValues = GetFieldValues(FieldName, resSource.Rows[0]);
            dataTable.Rows.Add(resSource.Rows[0].ItemArray);

            for (int i = 1; i < resSource.Rows.Count; i++)
            {
                string m_FieldValues = GetFieldValues(FieldName, resSource.Rows[i]);

                // Only adjacent repeats are dropped: keys A, A, B, A keep rows 0, 2 and 3.
                if (i_FieldValues != m_FieldValues)
                {
                    dataTable.Rows.Add(resSource.Rows[i].ItemArray);
                    i_FieldValues = m_FieldValues;
                }


            }

            return dataTable;
        }

        private static string GetFieldValues(string[] FieldName, C1.Silverlight.Data.DataRow dr)
        {
            string fieldValues = string.Empty;
            for (int i = 0; i < FieldName.Length; i++)
            {
                foreach (C1.Silverlight.Data.DataColumn col in dr.Table.Columns)
                {
                    if (FieldName[i] == col.ColumnName)
                    {
                        // A null value adds nothing, so values "x", null, "y" give "x,y,", trimmed
                        // to "x,y".
                        fieldValues = fieldValues + (dr[col.ColumnName] == null ? "" : dr[col.ColumnName].ToString() + ",");
                    }
                }


            }
            if (fieldValues.Length > 0)
            {
                fieldValues = fieldValues.Trim(',');
            }
            return fieldValues;
        }
    }
}
