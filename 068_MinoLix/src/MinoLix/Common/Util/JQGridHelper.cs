/*
 * Produces the two array literals a jqGrid setup takes, column names and column models, from the
 * columns of a DataTable. The static BuildJQGridHelper overloads load a table or view schema
 * through EMModuleBasicDAL. Some of them first replace captions with language-specific ones from
 * EMAssistanceServer, and all of them wrap the first table in a helper. Build walks the columns
 * once, appending each column's text to two StringBuilders. The Get methods run Build on first
 * use, and optional generator delegates replace the default text for each column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using MinoLix.frameworkCommon.DAL;

namespace MinoLix.Common.Util
{
    public class JQGridHelper
    {
        /// <summary>
        /// Filled only by Build; they hold the finished bracketed arrays once Build has run.
        /// </summary>
        private StringBuilder sbColumnNames;
        private StringBuilder sbColumnModels;

        /// <summary>
        /// 表格显示列名称生成器
        /// </summary>
        public Func<DataColumn, string> ColumnNameGenarator;

        /// <summary>
        /// jGridColumnModel生成器
        /// </summary>
        public Func<DataColumn, string> ColumnModelGenarator;

        /// <summary>
        /// 用于生成表格的数据表
        /// </summary>
        public DataTable Source;

        /// <summary>
        /// 是否已经进行过Grid配置的生成
        /// </summary>
        private bool isBuilded;

        /// <summary>
        /// 构造JQGridHelper
        /// </summary>
        /// <param name="dt">用于生成JQGridHelper的数据表（没有数据也可，有列即可）</param>
        /// <param name="columnNameGenarator">表格显示列名称生成器</param>
        /// <param name="columnModelGenarator">表格显示Model生成器</param>
        public JQGridHelper(DataTable dt, Func<DataColumn, string> columnNameGenarator, Func<DataColumn, string> columnModelGenarator)
        {
            sbColumnNames = new StringBuilder();
            sbColumnModels = new StringBuilder();
            // Rows are not needed, but a null table or one with no columns throws
            // ArgumentException.
            if (dt == null || dt.Columns.Count == 0)
            {
                throw new ArgumentException("必须传入有数据列的DataTable");
            }
            Source = dt;
            ColumnNameGenarator = columnNameGenarator;
            ColumnModelGenarator = columnModelGenarator;
        }
        /// <summary>
        /// 执行生成操作
        /// </summary>
        public void Build()
        {
            sbColumnNames.Append("[");
            sbColumnModels.Append("[");
            foreach (DataColumn col in Source.Columns)
            {
                // The default name entry is the caption in single quotes plus a comma, e.g.
                // caption Qty gives 'Qty',.
                sbColumnNames.Append(ColumnNameGenarator == null ? "'" + col.Caption + "'," : ColumnNameGenarator(col));
                // Doubled braces survive string.Format as literal braces, e.g. Int32 column Qty
                // becomes { name: 'Qty',label:'Qty', index: 'Qty',sorttype:'int'},.
                string s = string.Format("{{ name: '{0}',label:'{1}', index: '{2}',sorttype:'{3}'}},", col.ColumnName, col.Caption, col.ColumnName, GetColumnSortType(col));
                sbColumnModels.Append(ColumnModelGenarator == null ? s : ColumnModelGenarator(col));

            }

            // Strips the last character, assumed to be a trailing comma: 'A','B', becomes
            // ['A','B']. A generator must end each entry with a comma, or the final entry loses
            // its last character.
            sbColumnNames.Remove(sbColumnNames.Length - 1, 1);
            sbColumnNames.Append("]");

            sbColumnModels.Remove(sbColumnModels.Length - 1, 1);
            sbColumnModels.Append("]");

            isBuilded = true;
        }
        /// <summary>
        /// 初始化一个带有数据源的jqGridHelper
        /// </summary>
        /// <param name="dt">数据表</param>
        public JQGridHelper(DataTable dt)
            : this(dt, null, null)
        {

        }

        /// <summary>
        /// 获取JQ表格的列排序类型：int、number、date、text
        /// </summary>
        /// <param name="col">列</param>
        /// <returns>JQGrid表格的列排存类型值</returns>
        public static string GetColumnSortType(DataColumn col)
        {
            // Int32 and Int64 give int; float, double and decimal give number; DateTime gives
            // date. Every other type, such as Int16, string or bool, falls through to text.
            if (col.DataType == typeof(Int32) || col.DataType == typeof(long))
                return "int";
            if (col.DataType == typeof(float) || col.DataType == typeof(double) || col.DataType == typeof(decimal))
                return "number";
            if (col.DataType == typeof(DateTime))
                return "date";
            
            return "text";
        }
        #region 参数输出
        public string GetJQGridColumnNames()
        {
            if (!isBuilded)
                Build();
            return sbColumnNames.ToString();
        }
        public string GetJQGridColumnModels()
        {
            if (!isBuilded)
                Build();
            return sbColumnModels.ToString();
        }
        #endregion

        public static JQGridHelper BuildJQGridHelper(string tableName, IList<string> hiddenFields, string lang)
        {
            // Column names keep the default format. A model entry gains hidden:true when its
            // ColumnName is listed in hiddenFields, and a null list hides nothing.
            var jq = JQGridHelper.BuildJQGridHelper(tableName, lang, null, dc => {
                string s = "{{ name: '{0}',label:'{1}', index: '{2}',sorttype:'{3}'}},";
                if (hiddenFields != null && hiddenFields.Contains(dc.ColumnName))
                    s = "{{ name: '{0}',label:'{1}', index: '{2}',sorttype:'{3}',hidden:true}},";
                return string.Format(s, dc.ColumnName, dc.Caption, dc.ColumnName, GetColumnSortType(dc));
            });
            return jq;
        }
        /// <summary>
        /// 根据表名生成JQGrid配置信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="lang">多语言编号</param>
        /// <param name="columnNameGenarator"></param>
        /// <param name="columnModelGenarator"></param>
        /// <returns>JQGridHelper</returns>
        public static JQGridHelper BuildJQGridHelper(string tableName, string lang, Func<DataColumn, string> columnNameGenarator, Func<DataColumn, string> columnModelGenarator)
        {
            DataSet tmpds = new DataSet();
            DataSet xmlmlFld;
            // The schema lands in tmpds; its captions are what the grid shows unless the caption
            // lookup below succeeds.
            new EMModuleBasicDAL().RetrieveViewOrTableSchema(tableName, out tmpds);
            EMAssistanceServer ws = new EMAssistanceServer();
            string xmlmlFldStr;
            string XMLTableFald;
            // Captions are translated only when the lookup returns true; otherwise the schema
            // captions stand.
            if (ws.GetGridFieldCaption(tableName, lang, out XMLTableFald, out xmlmlFldStr))
            {
                xmlmlFld = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(XMLTableFald);
                global::TranslateDataSet.ModifyDataSetCaption_Language(tmpds, xmlmlFld);
            }
            
            // Only the first table is used, and the constructor throws if that table has no
            // columns.
            return new JQGridHelper(tmpds.Tables[0], columnNameGenarator, columnModelGenarator);
        }

        /// <summary>
        /// 根据表名生成JQGrid配置信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="lang">多语言编号</param>
        /// <returns>JQGridHelper</returns>
        public static JQGridHelper BuildJQGridHelper(string tableName, string lang)
        {
            
            JQGridHelper jq = BuildJQGridHelper(tableName, lang, null, null);

            return jq;
        }

        /// <summary>
        /// 根据表名生成JQGrid配置信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>JQGridHelper</returns>
        public static JQGridHelper BuildJQGridHelper(string tableName)
        {
            DataSet tmpds = new DataSet();

            // Unlike the lang overloads, captions are left as the schema gives them.
            new EMModuleBasicDAL().RetrieveViewOrTableSchema(tableName, out tmpds);   
            return new JQGridHelper(tmpds.Tables[0], null, null);
        }
    }
}
