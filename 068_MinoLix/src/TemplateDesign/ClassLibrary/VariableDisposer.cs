/*
 * Converts between DataTable contents and the JSON or XML shapes the template designer uses.
 * DataTableToJson turns table rows into a JSON array with JavaScriptSerializer, and XmlToDataTable
 * reads free-variable and free-item nodes into an id/name table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Web.Script.Serialization;

namespace TemplateDesign.ClassLibrary
{
    /// <summary>
    /// 数据集帮助类(数据元素,数据集,数据字典)的执行动作
    /// </summary>
    public static class VariableDisposer
    {
        #region datatable转json
        /// <summary>
        /// Each row becomes an object that maps column names to the cell's string form. For
        /// example, columns id,name with the row 1,x give [{"id":"1","name":"x"}]; an empty table
        /// gives [] and null gives null.
        /// </summary>
        public static string DataTableToJson(DataTable dt)
        {
            //整一个list到model队列里
            IList<Object> list = new List<object>();
            //要返回到Html的tr队列
            Dictionary<string, string> row;
            if (dt == null) return null;
            //向行队里里面添加tr
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                row = new Dictionary<string, string>();
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // DBNull cells become empty strings; column names in a DataTable are unique,
                    // so Add cannot hit a duplicate key.
                    row.Add(dt.Columns[j].ColumnName, dt.Rows[i][j].ToString());
                }
                //把行队列添加到model队列
                list.Add(row);
            }
            //创建json序列化容器
            JavaScriptSerializer oJavaScriptSerializer = new JavaScriptSerializer();
            //序列化json
            String strJson = oJavaScriptSerializer.Serialize(list);

            return strJson;
        }

        /// <summary>
        /// Accepts a DataTable or a DataRow array and returns only the keyValueFiled column as a
        /// JSON array of strings, e.g. ["a","b"]. Any other object type fails at the cast.
        /// </summary>
        public static string DataTableToJson(object dt, string keyFiled, string keyValueFiled)
        {
            if (dt == null) return null;
            //整一个list到model队列里
            IList<Object> list = new List<object>();
            //要返回到Html的tr队列
            Dictionary<string, string> row ;

            if (dt is DataTable)
            {
                //向行队里里面添加tr
                DataTable dtFix = (DataTable)dt;
                row = new Dictionary<string, string>();
                for (int i = 0; i < dtFix.Rows.Count; i++)
                {
                    // A missing keyValueFiled column throws from the row indexer.
                    list.Add(dtFix.Rows[i][keyValueFiled].ToString());
                }
            }
            else
            {
                //向行队里里面添加tr
                DataRow[] drs = (DataRow[])dt;
                row = new Dictionary<string, string>();
                if (dt == null) return null;
                for (int i = 0; i < drs.Length; i++)
                {
                    list.Add(drs[i][keyValueFiled].ToString());
                }
            }

            //创建json序列化容器
            JavaScriptSerializer oJavaScriptSerializer = new JavaScriptSerializer();
            //序列化json
            String strJson = oJavaScriptSerializer.Serialize(list);

            return strJson;
        }
        #endregion

        #region Xml转datatable

        /// <summary>
        /// 将xml转为datatable
        /// </summary>
        /// <param name="xml">xml</param>
        /// <returns></returns>
        public static DataTable XmlToDataTable(string xml)
        {
            //实例化xmldocument
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, external DTDs or entities named in the text are not fetched while
            // loading.
            xDoc.XmlResolver = null;
            //载入文本
            xDoc.LoadXml(xml);
            //创建datatable
            DataTable dt = new DataTable();
            //添加列名
            dt.Columns.Add("id");
            // The table always has exactly these two columns. Rows appear in document order, with
            // all freevar nodes before all freeItem nodes.
            dt.Columns.Add("name");

            //遍历文本(自由文本)
            XmlNodeList nodeList = xDoc.SelectNodes("/es/freevar");
            //循环添加
            for (int i = 0; i < nodeList.Count; i++)
            {
                DataRow dr = dt.NewRow();
                // A node without an id attribute throws here.
                dr["id"] = nodeList[i].Attributes["id"].Value;
                // freevar rows keep plain text only, whereas freeItem rows below keep InnerXml, so
                // any markup inside an item survives.
                dr["name"] = nodeList[i].InnerText;
                dt.Rows.Add(dr);
            }

            //遍历文本(自由语句)
            XmlNodeList nodeList2 = xDoc.SelectNodes("/es/freeItem");
            //循环添加
            for (int i = 0; i < nodeList2.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr["id"] = nodeList2[i].Attributes["id"].Value;
                dr["name"] = nodeList2[i].InnerXml;
                dt.Rows.Add(dr);
            }

            return dt;
        } 
        #endregion
    }
}
