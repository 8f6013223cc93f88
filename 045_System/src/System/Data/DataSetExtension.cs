/*
 * Adds DataSet extensions for XML export, emptiness checks and conversion to entity lists. These
 * forward to DSXmlConvertor, DataSetUtil and SequenceEntityClass, while XML loading is done here
 * directly.
 */
using System.Data;
using System.IO;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;

namespace System.Data
{
    /// <summary>
    /// DataSetExtension
    /// </summary>
    public static class DataSetExtension
    {
        /// <summary>
        /// 将指定的DataSet中的数据转换为xml字符串
        /// </summary>
        /// <param name="source">待转换的DataSet</param>
        /// <returns>分隔符使用Xml标签的字符串</returns>
        public static string ToXmlString(this DataSet source)
        {
            return DSXmlConvertor.GetXmlFromDS(source);
        }

        /// <summary>
        /// 读取指定的xml内容填充DataSet
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dataXml"></param>
        public static void LoadFromXML(this DataSet source,string dataXml)
        {
            // ReadXml adds the data, and any inline schema, to the existing set. AcceptChanges
            // then marks the loaded rows Unchanged so they aren't seen as pending inserts.
            using (StringReader stringReader = new StringReader(dataXml))
            {
                source.ReadXml(stringReader);
                source.AcceptChanges();
            }
        }
        /// <summary>
        /// 判断是否空结果集(没有任何数据行或DataSet非空但第一个DataTable没有任何数据行)
        /// </summary>
        /// <param name="source">待判断的DataSet</param>
        /// <returns>判断结果</returns>
        public static bool IsEmptyRows(this DataSet source)
        {
            return DataSetUtil.IsEmptyRows(source);
        }
        /// <summary>
        /// 判断DataSet是否为空(null或没有DataTable)
        /// </summary>
        public static bool IsNullOrEmpty(this DataSet source)
        {
            return DataSetUtil.IsNullOrEmpty(source);
        }

        /// <summary>
        /// 将DataSet第一个表的数据行转换为实体列表
        /// </summary>
        public static System.Collections.Generic.List<T> DataSetToEntityList<T>(this DataSet source)
        {
            return MinoLix.SequenceEntityClass.SequenceEntityClass.DataSetToEntityList<T>(source);
        }
    }
}
