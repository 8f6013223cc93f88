/*
 * Builds grouped-summary queries from a saved search session. The GUID selects an EMSession row
 * whose EMSessionXML holds the search conditions, and the search-field list is forced to "*".
 * DataServer turns those conditions into SQL plus parallel lists of parameter names and values.
 * GroupSqlCreator then builds the grouping SQL from that inner SQL, the view's
 * SysBaseViewFindConfig rows, the language, the key field and groupTypeXml.
 * GetCommonQueryDataSetByGUID runs the grouped SQL and returns its result as XML, with blank cells
 * replaced by placeholders. GetCommonQueryByGUID returns the grouped SQL and its parameters as
 * serialized XML without running anything.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MinoLix.Util;
using MinoLix.Common;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;
using System.Data;
using ContractMgrService.ROService.Common;
using MinoLix.Util.DS;
using ContractMgrService.ROService.Logic.GroupSummaryServer.CommanGroup;

namespace ContractMgrService.ROService.Logic.GroupSummaryServer
{
    /// <summary>
    /// 分组汇总逻辑
    /// </summary>
    public class GroupSummaryResultOp:DataAccessBase
    {
      
        #region 方法
             
        /// <summary>
        /// 生成参数集
        /// </summary>
        /// <param name="createQuerySql"></param>
        private void GetParaList(MinoLix.DataBaseClient.EMParameterList searchParaList, System.Xml.XmlDocument oXml, MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder createQuerySql)
        {
            // Names and values are paired by position: the i-th name in StrParamsNameList takes
            // the i-th entry of ParamsValueList, so both lists must be in the same order and the
            // value list at least as long. The oXml argument is never read.
            int paraIndex = 0;
            // Clearing first keeps parameters from an earlier query out of a reused list.
            searchParaList.Clear();

            foreach (string singlaParaName in createQuerySql.StrParamsNameList)
            {
                searchParaList.Add(singlaParaName, createQuerySql.ParamsValueList[paraIndex]);
                paraIndex++;
            }
        }
        
        /// <summary>
        /// 获得基本查询的数据集
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="commonQueryDataSetDataXml"></param>
        /// <param name="ErrorInfo"></param>
        /// <returns></returns>
        public bool GetCommonQueryDataSetByGUID(string GUID,string groupTypeXml, out string commonQueryDataSetDataXml, out string ErrorInfo)
        {
            // flag turns true only after every step through the XML conversion succeeds. The out
            // strings start as "" so a failed call returns empty strings rather than null.
            Boolean flag = false;
            commonQueryDataSetDataXml = "";
            ErrorInfo = "";
            try
            {
                DataSet ds = new DataSet();
                string conditionXml = GetConditionXml(GUID);
                XmlDocument conditionDom = new XmlDocument();
                conditionDom.LoadXml(conditionXml);

                MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder createQuerySql = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
                MinoLix.DataBaseClient.EMParameterList searchParaList = new MinoLix.DataBaseClient.EMParameterList();

                // Overwrites the session's selected fields with "*" before SQL generation. If the
                // document has no SearchFieldItem element, SelectSingleNode returns null, this
                // line throws, and the call ends in the catch with false.
                conditionDom.SelectSingleNode("//SearchFieldItem").InnerText = "*";

                // GetCreateSearchSql fills createQuerySql with both the SQL text and the parameter
                // lists, so it must run before GetParaList reads them.
                new DataServer().GetCreateSearchSql(conditionDom, createQuerySql);
                string sql = createQuerySql.StrOutSQLNoOrder;

                //生成参数集
                GetParaList(searchParaList, conditionDom, createQuerySql);
                
                //处理xml中的表名称
                string tableName = GetDomInnerXml(conditionDom, "ViewName");
                // GetDomInnerXml reads only the first element with each tag name anywhere in the
                // document. A missing element throws, and the catch turns that into a false
                // result.
                string keyField = GetDomInnerXml(conditionDom, "KeyField");
                string currentLanguage = GetDomInnerXml(conditionDom, "Language");
                // A failed configuration lookup does not throw here. GetSysBaseViewFindControl
                // logs the error and returns an empty DataSet, which CreateSQL still receives.
                ds = GetSysBaseViewFindControl(tableName);

                //处理分组信息
                GroupSqlCreator sql_creator = new GroupSqlCreator();//构造sql语句
                // The parameters collected above come from the inner SQL, and they are passed
                // unchanged when the grouped SQL runs.
                string groupSql = sql_creator.CreateSQL(ds, currentLanguage, tableName, keyField, sql, groupTypeXml);

                //获得结果集
                DataSet resultDS = dataAccessIntf.GetDBDataSetWithSchema(groupSql, searchParaList, SchemaType.Mapped);
                // Blank cells become placeholders. resultDS is disposed inside the call unless it
                // has no rows, in which case the same object comes back.
                DataSet rs_ds = ReplaceDS_NullOrEmpty(resultDS);
                commonQueryDataSetDataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(rs_ds);
                // Disposal comes only after the conversion, because the XML string already holds
                // all the data.
                rs_ds.Dispose();

                flag = true;
            }
            catch (Exception e)
            {
                // Every exception, including the empty-message one from GetConditionXml, is
                // logged, and its message is handed back in ErrorInfo.
                ErrorInfo = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return flag;
        }

        /// <summary>
        /// 转换成序列化参数串
        /// </summary>
        /// <param name="createQuerySql"></param>
        /// <returns></returns>
        private string GetParaList(MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder createQuerySql)
        {
            // Same positional name/value pairing as the other overload, but into EMSerialPara
            // objects. This lets the parameters travel as text instead of being bound to a query.
            int paraIndex = 0;
            List<MinoLix.GroupSummary.EMSerialPara> searchParaList = new List<MinoLix.GroupSummary.EMSerialPara>();

            foreach (string singlaParaName in createQuerySql.StrParamsNameList)
            {
                MinoLix.GroupSummary.EMSerialPara back_para = new MinoLix.GroupSummary.EMSerialPara();
                back_para.ParaName = singlaParaName;
                back_para.ParaValue = createQuerySql.ParamsValueList[paraIndex];
                searchParaList.Add(back_para);
                paraIndex++;
            }

            //序列化参数
            System.Xml.Serialization.XmlSerializer xs = 
            new System.Xml.Serialization.XmlSerializer(typeof(List<MinoLix.GroupSummary.EMSerialPara>));
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            xs.Serialize(ms, searchParaList);
            XmlDocument doc = new XmlDocument();
            // Serialize leaves the stream position at the end, so it must be rewound or Load would
            // find no content.
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            doc.Load(ms);

            // With no parameters, the result is the serialized empty list: a root element with no
            // child items.
            return doc.OuterXml;
        }

        /// <summary>
        /// 获得基本查询
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="groupTypeXml"></param>
        /// <param name="commonQuerySql"></param>
        /// <param name="parasXml"></param>
        /// <param name="ErrorInfo"></param>
        /// <returns></returns>
        public bool GetCommonQueryByGUID(string GUID, string groupTypeXml, out string commonQuerySql, out string parasXml, out string ErrorInfo)
        {
            // Follows the same steps as GetCommonQueryDataSetByGUID up to building the grouped
            // SQL, but never executes it. The caller receives the SQL and its parameters instead.
            Boolean flag = false;

            commonQuerySql = "";
            ErrorInfo = "";
            parasXml = "";
            try
            {
                DataSet ds = new DataSet();
                string conditionXml = GetConditionXml(GUID);
                XmlDocument conditionDom = new XmlDocument();
                conditionDom.LoadXml(conditionXml);

                MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder createQuerySql = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
                MinoLix.DataBaseClient.EMParameterList searchParaList = new MinoLix.DataBaseClient.EMParameterList();

                conditionDom.SelectSingleNode("//SearchFieldItem").InnerText = "*";
                new DataServer().GetCreateSearchSql(conditionDom, createQuerySql);
                
                string sql = createQuerySql.StrOutSQLNoOrder;

                //生成参数集
                parasXml=GetParaList(createQuerySql); 
               
                //处理xml中的表名称
                string tableName = GetDomInnerXml(conditionDom, "ViewName");
                string keyField = GetDomInnerXml(conditionDom, "KeyField");
                string currentLanguage = GetDomInnerXml(conditionDom, "Language");
                ds = GetSysBaseViewFindControl(tableName);

                //处理分组信息
                GroupSqlCreator sql_creator = new GroupSqlCreator();//构造sql语句
                // commonQuerySql still uses the parameter names from the inner SQL, and parasXml
                // carries the values for them.
                commonQuerySql = sql_creator.CreateSQL(ds, currentLanguage, tableName, keyField, sql, groupTypeXml);
                
                flag = true;
            }
            catch (Exception e)
            {
                ErrorInfo = ExceptionHandler.GetMessageAndLogByException(e);
            }
            // On any failure all three out strings stay "" and ErrorInfo carries the logged
            // message.
            return flag;
        }

        /// <summary>
        /// 获得查询条件
        /// </summary>
        /// <param name="GUID"></param>
        /// <returns></returns>
        private string GetConditionXml(string GUID)
        {
            // The GUID is bound as @strGUID rather than concatenated into the EMSession query.
            MinoLix.DataBaseClient.EMParameterList parameterList = new MinoLix.DataBaseClient.EMParameterList();
            parameterList.Add("@strGUID", GUID);
            DataSet resultDS = dataAccessIntf.GetDBDataSet(MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMSession", "GUID=@strGUID"), parameterList);
            // An unknown GUID throws an exception with an empty message, which each public caller
            // catches and reports as false. When several rows match, only the first is used.
            if (resultDS.Tables[0].Rows.Count == 0)
            {
                throw new Exception("");
            }
            // A DBNull EMSessionXML becomes "" through ToString, and LoadXml then throws on the
            // empty document.
            string conditionXml = resultDS.Tables[0].Rows[0]["EMSessionXML"].ToString();
            return conditionXml;
        }
        
        /// <summary>
        /// 获得Xml中的节点
        /// </summary>
        /// <param name="temdom"></param>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        private string GetDomInnerXml(XmlDocument temdom, string NodeName)
        {
            // XmlNodeList returns null for a missing index, so an absent tag throws
            // NullReferenceException on InnerXml. InnerXml keeps any child markup rather than only
            // text.
            string tableName = temdom.GetElementsByTagName(NodeName)[0].InnerXml;
            return tableName;
        }
        
        #region 将空的数据列统一token

        /// <summary>
        /// 将空的数据列统一token
        /// </summary>
        /// <param name="ds"></param>
        private DataSet ReplaceDS_NullOrEmpty(DataSet ds)
        {
            // When the utility reports no rows, the original DataSet is returned unchanged and is
            // not disposed.
            if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {
                return ds;
            }

            // Only the first table is copied; any further tables in ds are dropped.
            int cnt = ds.Tables[0].Columns.Count;
            DataSet rs_ds = new DataSet();

            DataTable table = new DataTable();
            // Only data type, name and caption are copied. Keys, constraints and defaults of the
            // source columns are not carried over.
            foreach (DataColumn dc in ds.Tables[0].Columns)
            {
                DataColumn newcol = new DataColumn();
                newcol.DataType = dc.DataType;
                newcol.ColumnName = dc.ColumnName;
                newcol.Caption = dc.Caption;
                table.Columns.Add(newcol);
            }

            //替换留空的项目的值
            for (int index = 0, len = ds.Tables[0].Rows.Count; index < len; index++)
            {
                DataRow dr = ds.Tables[0].Rows[index];
                

                DataRow newdr = table.NewRow();
                for (int count = 0; count < cnt; count++)
                {
                    DataColumn dc = table.Columns[count];
                    object tem = dr[count];
                    // A cell counts as blank if it is DBNull or its ToString is empty; for
                    // example, an empty string in a text column.
                    if (tem == DBNull.Value || tem.ToString() == "")
                    {
                        // Matching uses the lower-cased Type.Name. For example, System.Int32 gives
                        // "int32", so a null cell there becomes 0; System.DateTime gives
                        // "datetime", so it becomes 1900-1-1, converted by the row to the column's
                        // type.
                        switch (dc.DataType.Name.ToLower())
                        {
                            case "string":
                                newdr[count] = "未填充";
                                break;
                            case "datetime":
                                newdr[count] = "1900-1-1";
                                break;
                            case "int":
                            case "int32":
                            case "int64":
                            case "int16":
                            case "single":
                            case "double":
                            case "money":
                            case "decimal":
                                // The int 0 is converted by DataRow to the column's own type, such
                                // as Decimal or Double.
                                newdr[count] = 0;
                                break;
                            default:
                                // Columns of type object get the text placeholder. Other unlisted
                                // types, such as Boolean or Guid, stay DBNull.
                                newdr[count] = dc.DataType == typeof(object) ? (object)"未填充" : DBNull.Value;
                                break;
                        }
                    }
                    else
                    {
                        newdr[count] = dr[count];
                    }
                }

                table.Rows.Add(newdr);

            }
            rs_ds.Tables.Add(table);

            // The source is disposed here, so callers must not use the DataSet they passed in
            // after a non-empty call.
            ds.Dispose();
            return rs_ds;
        }
        #endregion End

        /// <summary>
        /// 获取系统表中的数据
        /// </summary>
        /// <param name="tableOrViewName"></param>
        /// <returns></returns>
        private DataSet GetSysBaseViewFindControl(string tableOrViewName)
        {
            DataSet ds = new DataSet();
            try
            {
                string cmdText = MinoLix.Util.Str.SqlUtil.GetSelSql(null, "SysBaseViewFindConfig", "视图名称=@viewName");
                MinoLix.DataBaseClient.EMParameterList searchPara = new MinoLix.DataBaseClient.EMParameterList();
                searchPara.Add("@viewName", tableOrViewName);
                DataSet temDs = new DataSet();
                // This query goes through a fresh object from DataAccessCreator, not the inherited
                // dataAccessIntf used elsewhere in the class.
                temDs = DataAccessCreator.Create().GetDBDataSet(cmdText, searchPara);

                ds = temDs;
            }
            catch (Exception e)
            {
                // The error is logged and swallowed; the caller receives the empty DataSet created
                // above.
                ExceptionHandler.GetMessageAndLogByException(e);
            }
            return ds;
        }
        #endregion

    }
}
