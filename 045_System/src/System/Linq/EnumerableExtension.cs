using System.Collections.Generic;
using System.Text;

namespace System.Linq
{
    /// <summary>
    /// EnumerableExtension
    /// </summary>
    public static class EnumerableExtension
    {
        /// <summary>
        /// 使用指定的分隔符串联序列中的字符串表示形式
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="spliter"></param>
        /// <returns></returns>
        public static string EMJoin<TSource>(this IEnumerable<TSource> source, string spliter)
        {
            // This converter calls ToString directly, so a null element throws
            // NullReferenceException.
            return source.EMToString(spliter, str => str.ToString());
        }

        /// <summary>
        /// 对序列的每个元素调用指定的分隔符成员的Converter委托,使用指定的分隔符串联结果集中元素的字符串
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="spliter"></param>
        /// <param name="converter"></param>
        /// <returns></returns>
        public static string EMToString<TSource>(this IEnumerable<TSource> source, string spliter, Converter<TSource,string> converter)
        {
            StringBuilder sb = new StringBuilder();
            foreach (TSource t in source)
            {
                // Without a converter, null elements become empty text through EMToString.
                sb.AppendFormat("{0}{1}", converter != null ? converter(t) : t.EMToString(), spliter);
            }
            // Each element is written followed by the separator, and the last separator is cut
            // off. For example 1,2,3 with ", " gives "1, 2, 3". An empty sequence gives "".
            return sb.Length > 0 ? sb.ToString(0, sb.Length - spliter.Length) : string.Empty;
        }

        /// <summary>
        /// 对序列的每个元素调用指定的分隔符的ToString()方法,使用指定的分隔符串联结果集中元素的字符串
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="spliter"></param>
        /// <returns></returns>
        public static string EMToString<TSource>(this IEnumerable<TSource> source, string spliter)
        {
            return source.EMToString(spliter, null);
        }
    }
}
