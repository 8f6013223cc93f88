/*
 * Converts DataSets to and from XML strings. The main-table methods hand their work to
 * DataSetCollectionDeserializer and MainTableDataSetSerializer. Detail collections and paged row
 * subsets are built here by splicing schema text and row XML. SerializeValue and DeserializeValue
 * define the text form of single values: &, < and > are escaped, and null, DBNull and binary
 * become empty text, which reads back as DBNull. Binary values are read back by loading the
 * EMTempImage row whose GUID is the text.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System.Reflection;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService
{
    /// <summary>
    /// 数据集序列化/反序列化类
    /// 该类用于实现异构系统之间数据集的传递
    /// </summary>
    public class DataSetCollectionSerializer
    {
        /// <summary>
        /// 从XML创建主数据集(列带名称信息)
        /// </summary>
        /// <param name="xml">包含主数据集的XML文件</param>
        /// <param name="tableName">主数据集名称</param>
        /// <param name="dataAccess">数据库存取实例</param>
        public static DataSet FromMainTableXml(string xml, string tableName, IEMDataAccess dataAccess)
        {
            return new DataSetCollectionDeserializer().DeserializeFromMainTableXml(xml, tableName, dataAccess);
        }

        /// <summary>
        /// 从XML创建明细数据集(用于在主明细结构中,在主表中提取所有的子表数据)
        /// </summary>
        /// <param name="xml">包含主数据集的XML文件</param>
        /// <param name="dataAccess">数据库存取实例</param>
        public static DataSetCollection FromDetailTableXml(string xml, IEMDataAccess dataAccess)
        {
            return new DataSetCollectionDeserializer().DeserializeFromDetailTableXml(xml, dataAccess);
        }

        /// <summary>
        /// 将数据集转换为主数据集XML(列带名称信息)
        /// </summary>
        /// <param name="ds">主数据集</param>
        public static string ToMainTableXml(DataSet ds)
        {
            return new MainTableDataSetSerializer().Serialize(ds);
        }

        /// <summary>
        /// 将数据集转换为主数据集XML(列带名称信息)
        /// </summary>
        /// <param name="ds">主数据集</param>
        public static string ToMainTableSchemaXml(DataSet ds)
        {
            return DSXmlConvertor.GetXmlFromDS(ds);
        }

        /// <summary>
        /// 将明细数据集转换为XML
        /// </summary>
        /// <param name="c">明细数据集</param>
        public static string ToDetailTableXml(DataSetCollection c)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version='1.0' encoding='utf-8'?>\r\n");
            sb.Append("<root>\r\n");
            int schemaLength = 0;
            for (int i = 0; i <= c.Count - 1; i++)
            {
                // Each DataSet becomes one element named after its DataSetName, holding its schema
                // text minus the first 41 characters followed by its GetXml data; an empty
                // collection yields only the declaration and an empty root.
                string xmlSchema = c[i].GetXmlSchema();
                schemaLength = 41;
                sb.Append("<" + c[i].DataSetName + ">" + xmlSchema.Substring(schemaLength, xmlSchema.Length - schemaLength) + c[i].GetXml() + "</" + c[i].DataSetName + ">");
            }
            sb.Append("</root>\r\n");
            return sb.ToString();
        }
        /// <summary>
        /// 从XML和Schema中加载数据集的部分行
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="startRowIndex">起始行</param>
        /// <param name="rowCount">行数</param>
        /// <returns>数据集部分行XML</returns>
        public string ToXmlWithSchema(DataSet ds, int startRowIndex, int rowCount)
        {
            string xsd = ds.GetXmlSchema();
            StringBuilder sb = new StringBuilder();
            // The schema text is split at character 41 so that a NewDataSet opening tag sits
            // between the two parts; the matching closing tag is appended last.
            sb.Append(xsd.Substring(0, 41));
            sb.Append("<NewDataSet>");
            sb.Append(xsd.Substring(41, xsd.Length - 41));
            // Clone copies tables and columns but no rows, so only the selected rows are added
            // back.
            DataSet xds = ds.Clone();
            int fromRowIndex = startRowIndex;
            // Example: start 10 and count 20 on a 25-row table gives min(29, 24) = 24, so rows 10
            // to 24 (15 rows) are written; a start past the last row or a count of 0 runs the loop
            // zero times. Only Tables[0] is paged.
            int toRowIndex = Math.Min(startRowIndex + rowCount - 1, ds.Tables[0].Rows.Count - 1);

            for (int i = fromRowIndex; i <= toRowIndex; i++)
            {
                DataRow dr = xds.Tables[0].NewRow();
                for (int j = 0; j <= ds.Tables[0].Columns.Count - 1; j++)
                {
                    // Values are copied one column at a time, each matched to the clone's column
                    // by name.
                    dr[ds.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][j];
                }
                xds.Tables[0].Rows.Add(dr);
            }

            sb.Append(xds.GetXml());
            sb.Append("</NewDataSet>");
            return sb.ToString();
        }
        /// <summary>
        /// 从数据表TempImage中装载二进制数据
        /// </summary>
        /// <param name="s">数据在TempImage中存储的GUID值</param>
        /// <param name="dataAccess">数据库存取实例</param>
        private byte[] LoadBinaryDataFromDB(string s, IEMDataAccess dataAccess)
        {
            string sql = SqlUtil.GetSelSql("ImageField", "EMTempImage", "GUID=@GUID");
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@GUID", s);
            object v = dataAccess.ExecuteScalar(CommandType.Text, sql, paraList);
            // Anything that is not a byte array, including no row (null) or a NULL field, comes
            // back as null.
            if (!(v is byte[])) return null;
            return (byte[])v;
        }

        #region 数据类型序列化/反序列化通用函数
        /// <summary>
        /// 将一个值序列化为字符串
        /// </summary>
        /// <param name="obj">待序列化的对象</param>
        public static string SerializeValue(object obj)
        {
            // null, DBNull and byte arrays all serialise to empty text, which DeserializeValue
            // turns back into DBNull, or for byte[] into a TempImage lookup.
            if (obj == null | obj is DBNull | obj is byte[])
            {
                //二进制信息无法直接序列化
                return string.Empty;
            }
            else if (obj is DateTime)
            {
                //日期需要转换为yyyy-MM-dd HH:mm:ss格式
                return Util.ToDateString((DateTime)obj);
            }
            else
            {
                // Other values go through ToString, so numeric formatting follows the current
                // culture, as does the Parse used when reading back.
                return EscapeSpecialCharacters(obj.ToString());
            }
        }
        /// <summary>
        /// 数据反序列化
        /// </summary>
        /// <param name="s">对象字符串</param>
        /// <param name="t">对象类型</param>
        /// <param name="dataAccess">数据库访问实例,当对象t是二进制大对象时用于访问数据库(Text字段除外),其他场合传入null</param>
        /// <returns>返回反序列化结果(一个对象)</returns>
        public object DeserializeValue(string s, Type t, IEMDataAccess dataAccess)
        {
            // null, and text that is empty after trimming and unescaping, both map to
            // DBNull.Value, so an empty string value does not round-trip as an empty string.
            if (s == null) return DBNull.Value;
            //去除前后空格
            s = DeescapeSpecialCharacters(s.Trim());
            //为null值时返回数据库的NULL值
            if (string.IsNullOrEmpty(s)) return DBNull.Value;
            // For byte[] the text is the GUID key of an EMTempImage row; without dataAccess the
            // result is plain null, not DBNull.
            if (t == typeof(byte[]))
            {
                //二进制大对象从TempImage表中加载
                if (dataAccess != null)
                {
                    return LoadBinaryDataFromDB(s, dataAccess);
                }
                else
                {
                    //当不传入dataAccess时,返回Null值,应用程序必须根据类型自行处理Null值
                    return null;
                }
            }
            if (t == typeof(string))
            {
                //字符串类型直接返回
                return s;
            }

            //通过反射动态确定支持parse方法加载
            MethodInfo m = t.GetMethod("Parse", new Type[] { typeof(string) });
            // Any type with a public Parse(string) is handled: for int, "42" gives 42, while "4x"
            // makes Parse throw, and the exception from Invoke is caught and turned into DBNull;
            // types without such a method also give DBNull.
            if (m != null)
            {
                try
                {
                    return m.Invoke(null, new object[] { s });
                }
                catch
                {
                    //反序列化出现数据类型不匹配或者越界时
                    return DBNull.Value;
                }
            }
            else
            {
                //无此类别处理函数时返回NULL值
                return DBNull.Value;
            }
        }
        /// <summary>
        /// 将字符串中的特殊字符转换为Xml中支持的字符集
        /// </summary>
        /// <param name="s">字符串</param>
        private static string EscapeSpecialCharacters(string s)
        {
            // & is replaced first so that the & in the &lt; and &gt; added next is not escaped
            // again: "a<b&c" becomes "a&lt;b&amp;c".
            string r = s.Replace("&", "&amp;");
            r = r.Replace("<", "&lt;");
            r = r.Replace(">", "&gt;");
            return r;
        }
        /// <summary>
        /// EscapeSpecialCharacters的反函数
        /// </summary>
        /// <param name="s">字符串</param>
        private static string DeescapeSpecialCharacters(string s)
        {
            string r = s.Replace("&amp;", "&");
            r = r.Replace("&lt;", "<");
            r = r.Replace("&gt;", ">");
            return r;
        }
        #endregion

    }
}
