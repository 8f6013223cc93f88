/*
 * Adds DataRow read and write helpers that don't throw for a null row, a row without a table, a
 * table without columns or an unknown column. Instead they log through ErrLogger and return null
 * or a default. Reads treat DBNull as missing. The generic reads convert with Convert.ChangeType
 * and fall back to the given default or the type's default on failure. The name-based and
 * index-based overloads make the same checks in the same order.
 */
using System.Data;

namespace System.Data
{
    /// <summary>
    ///DataRow扩展
    /// </summary>
    public static class DataRowExtension
    {

        /// <summary>
        /// 设置DataRow指定字段的值
        /// </summary>
        /// <param name="source">数据行</param>
        /// <param name="fieldname">字段名</param>
        /// <param name="fieldvalue">字段值</param>
        public static void EMSetField(this DataRow source, string fieldname, object fieldvalue)
        {
            // Invalid rows are logged as errors and ignored. Exceptions from SetField, such as an
            // unknown column or a type mismatch, are logged and swallowed.
            if (source == null || source.Table == null || source.Table.Columns.Count <= 0)
            {
                ErrLogger.Error("无效的DataRow.可能的错误：DataRow 为null/DataRow不属于Table/Table中不包含任何列");
                return;
            }
            try
            {
                source.SetField(fieldname, fieldvalue);
            }
            catch (Exception ex)
            {
                ErrLogger.Error(ex);
            }
        }

        /// <summary>
        /// 获取DataRow指定字段的值
        /// </summary>
        /// <param name="source">数据行</param>
        /// <param name="fieldname">字段名</param>
        /// <returns>指定字段的值</returns>
        public static object EMGet(this DataRow source, string fieldname)
        {
            if (source == null || source.Table == null || source.Table.Columns.Count <= 0)
            {
                return null;
            }
            // A missing column is logged at Info level, not as an error.
            if (!source.Table.Columns.Contains(fieldname))
            {
                ErrLogger.Info(fieldname + "字段不存在表中");
                return null;
            }
            // DBNull comes back as null, so callers can't tell a null value from a missing column.
            if (source[fieldname] != DBNull.Value)
            {
                return source[fieldname];
            }
            return null;
        }

        /// <summary>
        /// 获取DataRow指定字段的转换类型后的值.
        /// 注意：此方法不会抛出转换异常，异常将会返回默认值
        /// </summary>
        /// <typeparam name="T">转换类型</typeparam>
        /// <param name="source">数据行</param>
        /// <param name="fieldname">字段名</param>
        /// <returns>指定字段转换类型后的值,出现异常返回默认值</returns>
        public static T EMGet<T>(this DataRow source, string fieldname) where T : IConvertible
        {
            // default(T) is 0, false or null, depending on T.
            return source.EMGet<T>(fieldname, default(T));
        }


        /// <summary>
        /// 获取DataRow指定字段的转换类型后的值.
        /// 注意：此方法不会抛出转换异常，异常将会返回默认值
        /// </summary>
        /// <typeparam name="T">转换类型</typeparam>
        /// <param name="source">数据行</param>
        /// <param name="fieldname">字段名</param>
        /// <param name="defaultValue">异常返回默认值</param>
        /// <returns>指定字段转换类型后的值,出现异常返回默认值</returns>
        public static T EMGet<T>(this DataRow source, string fieldname, T defaultValue) where T : IConvertible
        {
            // Example: a column holding "12" read as int gives 12. A column holding "abc" logs the
            // FormatException and returns defaultValue.
            var tempdefault = defaultValue == null ? default(T) : defaultValue;
            if (source == null || source.Table == null || source.Table.Columns.Count <= 0)
            {
                return tempdefault;
            }
            if (!source.Table.Columns.Contains(fieldname))
            {
                ErrLogger.Info(fieldname + "字段不存在表中");
                return tempdefault;
            }
            if (source[fieldname] != DBNull.Value)
            {
                try
                {
                    return (T)Convert.ChangeType(source[fieldname], typeof(T));
                }
                catch (Exception ex)
                {
                    ErrLogger.Error(ex);
                    return tempdefault;
                }
            }
            else
            {
                return tempdefault;
            }
        }

        public static object EMGet(this DataRow source,int colIndex)
        {
            if (source == null || source.Table == null || source.Table.Columns.Count <= 0)
            {
                return null;
            }
            // Valid indexes run from 0 to Columns.Count - 1. Anything outside that range is logged
            // and gives null.
            if (colIndex>(source.Table.Columns.Count-1) || colIndex<0)
            {
                ErrLogger.Info("列索引超出界限");
                return null;
            }
            if (source[colIndex] != DBNull.Value)
            {
                return source[colIndex];
            }
            return null;
        }

        /// <summary>
        /// 获取DataRow指定字段的转换类型后的值.
        /// 注意：此方法不会抛出转换异常，异常将会返回默认值
        /// </summary>
        /// <typeparam name="T">转换类型</typeparam>
        /// <param name="source">数据行</param>
        /// <param name="colIndex">列索引</param>
        /// <returns>指定字段转换类型后的值,出现异常返回默认值</returns>
        public static T EMGet<T>(this DataRow source, int colIndex) where T : IConvertible
        {
            return source.EMGet<T>(colIndex, default(T));
        }


        /// <summary>
        /// 获取DataRow指定字段的转换类型后的值.
        /// 注意：此方法不会抛出转换异常，异常将会返回默认值
        /// </summary>
        /// <typeparam name="T">转换类型</typeparam>
        /// <param name="source">数据行</param>
        /// <param name="colIndex">列索引</param>
        /// <param name="defaultValue">异常返回默认值</param>
        /// <returns>指定字段转换类型后的值,出现异常返回默认值</returns>
        public static T EMGet<T>(this DataRow source, int colIndex, T defaultValue) where T : IConvertible
        {
            var tempdefault = defaultValue == null ? default(T) : defaultValue;
            if (source == null || source.Table == null || source.Table.Columns.Count <= 0)
            {
                return tempdefault;
            }
            if (colIndex > (source.Table.Columns.Count - 1) || colIndex < 0)
            {
                ErrLogger.Info("列索引超出界限");
                return tempdefault;
            }
            if (source[colIndex] != DBNull.Value)
            {
                try
                {
                    // Uses the same conversion and fallback as the name-based overload.
                    return (T)Convert.ChangeType(source[colIndex], typeof(T));
                }
                catch (Exception ex)
                {
                    ErrLogger.Error(ex);
                    return tempdefault;
                }
            }
            else{
                return tempdefault;
            }
        }
    }
}
