/*
 * Adds object helpers that treat null and DBNull alike. The string conversion returns null for
 * them, and the typed conversion returns a fallback for them and for failed conversions.
 */
namespace System
{
    /// <summary>
    /// ObjectExtension
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// 将指定的Object对象中的ToString()转换为string,对象为DBNull.Value 或null时返回null
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string EMToString(this object source)
        {
            if (source == DBNull.Value || source == null)
            {
                return null;
            }
            return source.ToString();
        }

        /// <summary>
        /// 将指定的Object对象转换类型,转换失败返回给定的默认值.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="defaultValue">异常返回的默认值</param>
        /// <returns>转换异常则返回指定的默认值</returns>
        public static T EMTo<T>(this object source, T defaultValue)
        {
            // A null fallback becomes default(T).
            var tempdefault = defaultValue == null ? default(T) : defaultValue;
            if (source == DBNull.Value || source == null)
            {
                return tempdefault;
            }
            try
            {
                // Nullable targets convert to their underlying type, so "12".EMTo<int?>(null)
                // gives 12. "abc".EMTo(5) logs the FormatException and returns 5.
                return (T)Convert.ChangeType(source, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
            }
            catch (Exception ex)
            {
                ErrLogger.Error(ex);
                return tempdefault;
            }
        }

        /// <summary>
        /// 将指定的Object对象转换类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>        
        /// <returns>转换异常则返回<typeparamref name="T"/>类型的默认值</returns>
        public static T EMTo<T>(this object source)
        {
            // Falls back to default(T), for example 0 for int or null for string.
            return source.EMTo(default (T));
        }
    }
}
