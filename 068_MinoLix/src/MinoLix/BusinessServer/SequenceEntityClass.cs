/*
 * Copies a DataRow into an object by matching column names to public property names through
 * reflection. For string, int, decimal, DateTime, double and bool properties, it converts the
 * value and turns blank cells into zero or DateTime.MinValue. Errors are logged, not thrown, so an
 * entity can be left partly filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime;
using NLog;

namespace MinoLix.SequenceEntityClass
{
    public class SequenceEntityClass
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void DataRowToEntity(DataRow dr, object Entity)
        {
            try
            {
                Type tType = Entity.GetType();
                PropertyInfo[] pi = tType.GetProperties();
                foreach (PropertyInfo i in pi)
                {
                    // DataColumnCollection.Contains ignores case, so a column "NAME" fills a
                    // property "Name".
                    if (dr.Table.Columns.Contains(i.Name))
                    {
                        object o = dr[i.Name];
                        if (i.PropertyType.Equals(typeof(string)))
                        {
                            o = dr[i.Name].ToString().Trim();
                        }
                        else if (i.PropertyType.Equals(typeof(int)))
                        {
                            // DBNull.ToString() is empty, so null cells become 0 instead of
                            // failing the conversion.
                            o = Convert.ToInt32(dr[i.Name].ToString().Trim() == "" ? 0 : dr[i.Name]);
                        }
                        else if (i.PropertyType.Equals(typeof(decimal)))
                        {
                            o = Convert.ToDecimal(dr[i.Name].ToString().Trim() == "" ? 0 : dr[i.Name]);
                        }
                        else if (i.PropertyType.Equals(typeof(DateTime)))
                        {
                            // Round-trips through a seconds-precision string, so 12:30:45.678
                            // becomes 12:30:45.
                            o = Convert.ToDateTime(Convert.ToDateTime(dr[i.Name].ToString().Trim() == "" ? DateTime.MinValue : dr[i.Name]).ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else if (i.PropertyType.Equals(typeof(double)))
                        {
                            o = Convert.ToDouble(dr[i.Name].ToString().Trim() == "" ? 0 : dr[i.Name]);
                        }
                        else if (i.PropertyType.Equals(typeof(bool)))
                        {
                            // Integer 1 gives true and blank gives false, but a string such as "1"
                            // throws FormatException, which is caught below.
                            o = Convert.ToBoolean(dr[i.Name].ToString().Trim() == "" ? 0 : dr[i.Name]);
                        }

                        // Other property types get the raw cell; if it does not match, SetValue
                        // throws and the remaining properties are skipped.
                        i.SetValue(Entity, o, null);
                    }
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static List<T> DataSetToEntityList<T>(DataSet ds)
        {
            List<T> EntityList = new List<T>();
            try
            {
                // Only the first table is read; a DataSet without tables throws, which is caught,
                // and an empty list is returned.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // T needs a public parameterless constructor.
                    T obj = Activator.CreateInstance<T>();
                    DataRowToEntity(dr, obj);
                    EntityList.Add(obj);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }
            return EntityList;
        }
    }
}
