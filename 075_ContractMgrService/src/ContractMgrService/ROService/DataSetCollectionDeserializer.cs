/*
 * Turns XML documents into DataSets whose columns come from the live database schema instead of
 * from the XML. Each entry point loads the XML with no resolver, checks the table name, and runs a
 * "WHERE 1<>1" query to get column names and types but no rows. CreateDataSet then builds a
 * DataSet with one table in that layout. FillDataRow fills each row by matching child elements to
 * column names and converting their text through DataSetCollectionSerializer.DeserializeValue.
 */
namespace ContractMgrService.ROService
{
    using System;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Xml;
    using MinoLix.DataBaseClient;

    /// <summary>
    /// 数据集合反序列化
    /// </summary>
    public class DataSetCollectionDeserializer
    {
        /// <summary>
        /// 明细表Xml转明细表DataSet
        /// </summary>
        /// <param name="xml">Xml</param>
        /// <param name="dataAccess">DataAccess</param>
        /// <returns>DataSet</returns>
        public DataSetCollection DeserializeFromDetailTableXml(string xml, IEMDataAccess dataAccess)
        {
            XmlDocument d = new XmlDocument();
            // With no resolver set, the loader fetches no external DTDs or entities that the
            // incoming XML refers to.
            d.XmlResolver = null;
            d.LoadXml(xml);
            DataSetCollection result = new DataSetCollection();
            // The root element of the document is taken as the container, and each of its children
            // names one detail table.
            XmlNode dataNode = d.DocumentElement;
            if (dataNode != null)
            {
                for (int i = 0; i <= dataNode.ChildNodes.Count - 1; i++)
                {
                    // The 1<>1 condition is never true, so Tables[0] has the table's columns and
                    // zero rows. The detail path passes null as dataAccess to CreateDataSet, so
                    // value conversion here gets no data access.
                    result.Add(this.CreateDataSet(dataAccess.GetDBDataSet("SELECT * FROM " + CheckTableName(dataNode.ChildNodes[i].Name) + " WHERE 1<>1", null).Tables[0].Columns, dataNode.ChildNodes.Item(i), null));
                }
            }

            return result;
        }

        /// <summary>
        /// 主表Xml转主表DataSet
        /// </summary>
        /// <param name="xml">Xml</param>
        /// <param name="tableName">表名</param>
        /// <param name="dataAccess">数据访问对象</param>
        /// <returns>表Dataset</returns>
        public DataSet DeserializeFromMainTableXml(string xml, string tableName, IEMDataAccess dataAccess)
        {
            XmlDocument d = new XmlDocument();
            d.XmlResolver = null;
            d.LoadXml(xml);
            // Expects the rows under a root element named NewDataSet. Unlike the detail path, this
            // path hands dataAccess down to value conversion.
            return this.CreateDataSet(dataAccess.GetDBDataSet("SELECT * FROM " + CheckTableName(tableName) + " WHERE 1<>1", null).Tables[0].Columns, d.SelectSingleNode("NewDataSet"), dataAccess);
        }

        /// <summary>
        /// 校验表名只包含合法字符
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>表名</returns>
        private static string CheckTableName(string tableName)
        {
            // Accepts only one or more word characters, dots and square brackets. For example,
            // "dbo.[Contract]" passes but "Contract Main" fails on the space. Null is treated as
            // empty and rejected with ArgumentException.
            if (!Regex.IsMatch(tableName ?? string.Empty, @"^[\w\.\[\]]+$"))
            {
                throw new ArgumentException("Invalid table name.", "tableName");
            }

            return tableName;
        }

        /// <summary>
        /// 创建一张表的数据集合
        /// </summary>
        /// <param name="c">DataTable</param>
        /// <param name="dataSetNode">表Xml节点</param>
        /// <param name="dataAccess">DataAccess</param>
        /// <returns>表Dataset</returns>
        private DataSet CreateDataSet(DataColumnCollection c, XmlNode dataSetNode, IEMDataAccess dataAccess)
        {
            // The DataSet takes the XML node's element name. A node without children returns an
            // empty DataSet with no table.
            DataSet dataSet = new DataSet(dataSetNode.Name);
            if (dataSetNode.ChildNodes.Count == 0)
            {
                return dataSet;
            }

            // The single table is named after the first child element, and each child element
            // becomes one row.
            DataTable t = dataSet.Tables.Add();
            t.TableName = dataSetNode.ChildNodes.Count > 0 ? dataSetNode.ChildNodes[0].Name : "Table";
            for (int i = 0; i <= c.Count - 1; i++)
            {
                // Columns are named by the schema column's Caption and keep its data type.
                t.Columns.Add(c[i].Caption, c[i].DataType);
            }

            for (int i = 0; i <= dataSetNode.ChildNodes.Count - 1; i++)
            {
                XmlNode listNode = dataSetNode.ChildNodes[i];
                DataRow r = t.NewRow();
                this.FillDataRow(listNode, r, c, dataAccess);
                t.Rows.Add(r);
            }

            return dataSet;
        }

        /// <summary>
        /// 为数据行赋值
        /// </summary>
        /// <param name="dataRowNode">行Xml节点</param>
        /// <param name="dataRow">数据行</param>
        /// <param name="c">目标表字段集合</param>
        /// <param name="dataAccess">数据访问接口</param>
        private void FillDataRow(XmlNode dataRowNode, DataRow dataRow, DataColumnCollection c, IEMDataAccess dataAccess)
        {
            foreach (DataColumn col in c)
            {
                // Columns with no matching child element are left at the new row's default value.
                if (dataRowNode.SelectSingleNode(col.ColumnName) != null)
                {
                    dataRow[col.ColumnName] = new DataSetCollectionSerializer().DeserializeValue(dataRowNode.SelectSingleNode(col.ColumnName).InnerText, col.DataType, dataAccess);
                }
            }
        }
    }
}
