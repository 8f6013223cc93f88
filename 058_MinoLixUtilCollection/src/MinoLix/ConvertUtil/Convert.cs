/*
 * Converts a value to T in three steps: null or DBNull gives the default, a value already of type
 * T is cast, and anything else goes through ChangeType, where any failure gives the default.
 */
using System;

namespace MinoLix.ConvertUtil
{
    /// <summary>
    /// 类型转换工具
    /// </summary>
    public static class Convert
    {
        /// <summary>
        /// 把值转换为类型T；值为空(null/DBNull)或不能转换时返回默认值
        /// </summary>
        public static T ConvertType<T>(object value, T defaultValue)
        {
            if (value == null || value == DBNull.Value)
            {
                return defaultValue;
            }
            if (value is T)
            {
                return (T)value;
            }
            try
            {
                // A nullable target converts to its underlying type, e.g. "5" becomes 5 for int?.
                Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)System.Convert.ChangeType(value, target);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
