/*
 * When a record of one module is saved, copies aggregated values from that module's data view into
 * a single matching record of another module. The public ExecCalculateField keeps the saved page's
 * DataSet in a field and processes each configuration row in turn. For each row it finds the
 * destination record through the field map and builds an aggregate query over the source view with
 * GetSourceDataSet and GetSourceTabOutFieldList. It then overwrites the destination columns,
 * optionally appends a change log, and saves the record with its detail tables through
 * DataVindicateSaver. EMGnid must be set first, because the source view and key field come from
 * the module it identifies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MinoLix.DataBaseClient;
using ContractMgrService.Logic;
using MinoLix.EMData;
using System.Xml;
using MinoLix.DataCache;
using MinoLix.BL.AppendController;
using MinoLix.Util.Str;
using ContractMgrService.ROService.DataVindicateServer;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;
using MinoLix.Util.DS;

namespace ContractMgrService.ROService.Logic.Data
{
    /// <summary>
    /// 与模块关联的字段统计
    /// </summary>
    public class RelationModuleCalculateField
    {
        int gnid;
        /// <summary>
        /// 
        /// </summary>
        public int EMGnid
        {
            get { return gnid; }
            set { gnid = value; }
        }
        DataCacheFactory dataCache;
        SysModuleList mainTableSysModuleList = null;
        /// <summary>
        /// 主模块为空不返回
        /// </summary>
        public SysModuleList MainTableSysModuleList
        {
            get
            {
                // The first successful lookup is cached, so changing EMGnid afterwards does not
                // change the module used. A null result is looked up again on the next access.
                if (mainTableSysModuleList == null)
                {
                    mainTableSysModuleList = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", gnid);
                }
                return mainTableSysModuleList;
            }
        }
        /// <summary>
        /// Page data passed to the public ExecCalculateField. The first row of its first table
        /// supplies the relation field values and the key for every configuration row.
        /// </summary>
        DataSet CalculateFieldDataSet;
        /// <summary>
        /// 
        /// </summary>
        public string outErrMsg = "";
        /// <summary>
        /// This field and ParaList are reset at the start of each GetSourceDataSet call, so they
        /// only carry state within one configuration row.
        /// </summary>
        string strAppendSearchCondition = "";
        EMParameterList ParaList = new EMParameterList();

        /// <summary>
        /// 
        /// </summary>
        public RelationModuleCalculateField()
        {
            dataCache = new DataCacheFactory();
        }


        /// <summary>
        /// 从界面子表点击保存后，到服务后台执行具体操作，添加数据成功即返回
        /// 执行流程：加载配置的工作表及功能编号和数据源语句，根据数据源语句加载数据源表的数据——对源数据的处理（比如加总）——更新目标表的数据
        /// 把数据回写到数据库
        /// </summary>
        /// <param name="ConfigDS">关联字段统计的配置数据</param>
        /// <param name="CalculateDs">保存当前页时的数据</param>
        /// <param name="userID">登录的用户</param>
        public void ExecCalculateField(DataSet ConfigDS, DataSet CalculateDs,string userID)
        {
            CalculateFieldDataSet = CalculateDs;
            try
            {
                if (!DataSetUtil.IsEmptyRows(ConfigDS))
                {
                    // Configuration rows run in order, and the first exception stops the loop, so
                    // later rows are not processed. The message lands in outErrMsg, which a
                    // successful run leaves unchanged.
                    foreach (DataRow execconfigDR in ConfigDS.Tables[0].Rows)
                    {
                        ExecCalculateField(execconfigDR, userID);
                    }
                }
            }
            catch (Exception ex)
            {
                this.outErrMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
        }

        private void ExecCalculateField(DataRow dr, string userID)
        {
            // RelationFieldMap pairs SourceFieldName and DestFieldName nodes by position. The loop
            // counts source nodes, so the destination list needs at least as many entries.
            XmlDocument configXmlDoc = XmlOperator.Load(dr["RelationFieldMap"].ToString());
            XmlNodeList sourceFieldNameNodeList = XmlOperator.GetNodeList(configXmlDoc, "SourceFieldName");
            XmlNodeList destFieldNameNodeList = XmlOperator.GetNodeList(configXmlDoc, "DestFieldName");
            EMParameterList EMParaList = new EMParameterList();
            // Builds an equality filter on the destination fields using the saved row's source
            // values. For example, the map A→X, B→Y gives " (X=@X  and Y=@Y )" with @X=row[A] and
            // @Y=row[B].
            string strSearchFilter = " (";
            for (int i = 0; i < sourceFieldNameNodeList.Count; i++)
            {
                string destFieldName = destFieldNameNodeList[i].InnerText;
                strSearchFilter += destFieldName + "=@" + destFieldName + " ";
                if (i < sourceFieldNameNodeList.Count - 1)
                {
                    strSearchFilter += " and ";
                }
                //无论保存或删除，都能用当前页面的值，通过删除与重复保存保持数据一致性
                EMParaList.Add("@" + destFieldName, CalculateFieldDataSet.Tables[0].Rows[0][sourceFieldNameNodeList[i].InnerText].ToString());
            }
            strSearchFilter += ")";

            int destGNID = int.Parse(dr["DestGNID"].ToString());//要修改的GNID
            SysModuleList SysModuleListDR = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", destGNID);
            // SourceTabName here holds the destination module's DataTableName, which is the table
            // whose record is updated.
            string SourceTabName = SysModuleListDR.DataTableName;
            string destAppendSearchCondition = "";
            // The optional destination condition is translated into SQL text plus parameters, and
            // both are merged into this query.
            if (!string.IsNullOrEmpty(dr["DestAppendSearchCondition"].ToString()))
            {
                GetAppendConditionToSqlWhere searchUtil = new GetAppendConditionToSqlWhere();
                destAppendSearchCondition = searchUtil.GetCondition(dr["DestAppendSearchCondition"].ToString());
                EMParaList.AddRange(searchUtil.EMParaList);
            }
            if (!string.IsNullOrEmpty(destAppendSearchCondition))//结合所写的过滤条件
            {
                strSearchFilter += " and " + destAppendSearchCondition;
            }
            string selectDestUniqueSql = SqlUtil.GetSelSql("*", SourceTabName, strSearchFilter);
            DataSet destDs = DataSetPrimitives.SelectDataSet(selectDestUniqueSql, EMParaList);
            // When no destination record matches, the configuration row is skipped without error.
            // More than one match throws, because only one record can receive the values.
            if (!DataSetUtil.IsEmptyRows(destDs))
            {
                if (destDs.Tables[0].Rows.Count > 1)
                {
                    throw new Exception("配置出错，配置的关联字段查询的数据有两条或以上！");
                }
                #region 执行数据copy
                // The source query aggregates over the saved module's view. Its column names are
                // the destination aliases from CalculateFieldXml.
                DataSet SourceDataSet = GetSourceDataSet(dr);//根据数据条件去求数据
                EMParameterList updateParaList = new EMParameterList();
                string strNewestModifyAllContent = "";
                if (DataSetUtil.IsEmptyRows(SourceDataSet))
                {
                    throw new Exception("没有查出要修改的数据！");
                }
                else
                {
                    // Built before the copy, so it records the destination's previous values. It
                    // covers each source column whose new value is non-empty, as name:value pairs
                    // joined without a separator, for example "Total:100Count:3". Every source
                    // column name must also exist in destDs.
                    foreach (DataColumn sourceColumnDR in SourceDataSet.Tables[0].Columns)
                    {
                        if (SourceDataSet.Tables[0].Rows[0][sourceColumnDR.ColumnName] != DBNull.Value && !string.IsNullOrEmpty(SourceDataSet.Tables[0].Rows[0][sourceColumnDR.ColumnName].ToString()))
                        {
                            strNewestModifyAllContent = strNewestModifyAllContent + sourceColumnDR.ColumnName + ":" + destDs.Tables[0].Rows[0][sourceColumnDR.ColumnName].ToString();
                        }
                    }
                }
                try
                {
                    foreach (DataColumn sourceColumnDR in SourceDataSet.Tables[0].Columns)
                    {
                        // Values come from the last source row. Destination columns are addressed
                        // by the source alias names, so the aliases in CalculateFieldXml must
                        // match destination column names.
                        destDs.Tables[0].Rows[0][sourceColumnDR.ColumnName] = SourceDataSet.Tables[0].Rows[SourceDataSet.Tables[0].Rows.Count - 1][sourceColumnDR.ColumnName];
                    }
                    if (!string.IsNullOrEmpty(dr["LogFieldName"].ToString()))//修改日志
                    {
                        string LogFieldName = dr["LogFieldName"].ToString();
                        // The entry is appended to whatever the log field already holds, stamped
                        // with the current server time.
                        destDs.Tables[0].Rows[0][LogFieldName] = destDs.Tables[0].Rows[0][LogFieldName].ToString() + "修改时间：" + DateTime.Now + "," + "修改内容：" + strNewestModifyAllContent;
                    }
                    DataSet newDs;
                    // newDs and destDs are the same object, so removing binary columns below also
                    // removes them from destDs.
                    newDs = destDs;
                    //去掉图片类型
                    List<DataColumn> exceptList = new List<DataColumn>();
                    // byte[] columns are collected first and removed afterwards, because a column
                    // collection cannot change while it is being enumerated. Removing them keeps
                    // them out of the XML sent to the save routine.
                    foreach (DataColumn dc in destDs.Tables[0].Columns)
                    {
                        if (dc.DataType == typeof(Byte[]))
                        {
                            exceptList.Add(dc);
                        }
                    }
                    if (exceptList.Count > 0)
                    {
                        foreach (DataColumn dc in exceptList)
                        {
                            newDs.Tables[0].Columns.Remove(dc);
                            newDs.Tables[0].AcceptChanges();
                        }
                    }
                    string mainXmlData = newDs.GetXml();
                    // The key is read after the binary columns are removed, so the module's key
                    // field must not be byte[]. Detail rows are loaded from the configured detail
                    // tables, not views, and saved together with the modified master.
                    string detailXmlData = GetDetailDataSet(destGNID, destDs.Tables[0].Rows[0][SysModuleListDR.KeyFieldName].ToString(), false);
                    new DataVindicateSaver().BusinessDataOperator(destGNID, mainXmlData, detailXmlData, EMDependDataBaseOperType.otModify, userID, destDs.Tables[0].Rows[0][SysModuleListDR.KeyFieldName].ToString(), "Chinese", false,"CalSave");
                }
                catch (Exception ex)
                {
                    // Any failure while copying, logging or saving is logged and then replaced by
                    // a generic message. The caller's outErrMsg therefore does not carry the
                    // original error.
                    ExceptionHandler.GetMessageAndLogByException(ex);
                    throw new Exception("没有找到要修改的数据，修改失败！");
                }
                #endregion
            }
        }

        private string GetDetailDataSet(int destGNID, object keyFieldValue, bool isLoadFromView)
        {
            // Concatenates the XML of every non-empty detail DataSet inside one root element. With
            // no configured details, or no detail rows, the result is "<root></root>".
            string sourceXmlStr = "<root>";
            EMSysModuleDetailConfig[] detailTableDRs = dataCache.EMDataCache.EMSysModuleDetailConfig.FindAll("MasterTableGNID", destGNID);
            for (int i = 0; i <= detailTableDRs.Length - 1; i++)
            {
                // With isLoadFromView, the detail module's DataViewName is used instead of the
                // configured detail table. In either case, rows are selected where the detail key
                // field equals keyFieldValue.
                string newDetailTableName = isLoadFromView ? dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", detailTableDRs[i].DetailTableGNID).DataViewName : detailTableDRs[i].DetailTableName;
                string detailTableKeyFieldName = 
                    detailTableDRs[i].DetailTableKeyFieldName;
                DataSet detailDs = DataSetPrimitives.SelectDataSet(newDetailTableName,
                    detailTableKeyFieldName, keyFieldValue);
                if (!DataSetUtil.IsEmptyRows(detailDs))
                {
                    sourceXmlStr = sourceXmlStr + detailDs.GetXml();
                }
            }
            sourceXmlStr = sourceXmlStr + "</root>";
            return sourceXmlStr;
        }

        private DataSet GetSourceDataSet(DataRow dr)
        {
            ParaList.Clear();
            strAppendSearchCondition = "";
            // The append condition is handled before the relation parameters are added, because it
            // replaces ParaList with the parser's own list. If it ran later, it would discard
            // those parameters.
            if (!string.IsNullOrEmpty(dr["AppendSearchCondition"].ToString()))
            {
                GetAppendConditionToSqlWhere searchUtil = new GetAppendConditionToSqlWhere();
                strAppendSearchCondition = searchUtil.GetCondition(dr["AppendSearchCondition"].ToString());
                ParaList = searchUtil.EMParaList;
            }
            XmlDocument configXmlDoc = XmlOperator.Load(dr["RelationFieldMap"].ToString());
            XmlNodeList sourceFieldNameNodeList = XmlOperator.GetNodeList(configXmlDoc, "SourceFieldName");
            XmlNodeList destFieldNameNodeList = XmlOperator.GetNodeList(configXmlDoc, "DestFieldName");
            string strSearchFilter = " (";

            // Same shape as the destination filter, but on source field names, matched against the
            // same saved values, for example " (A=@A  and B=@B )".
            for (int i = 0; i < sourceFieldNameNodeList.Count; i++)
            {
                string sourceFieldName = sourceFieldNameNodeList[i].InnerText;
                strSearchFilter += sourceFieldName + "=@" + sourceFieldName + " ";
                if (i < sourceFieldNameNodeList.Count - 1)
                {
                    strSearchFilter += " and ";
                }
                ParaList.Add("@" + sourceFieldName, CalculateFieldDataSet.Tables[0].Rows[0][sourceFieldNameNodeList[i].InnerText].ToString());
            }
            strSearchFilter += ")";

            string sourceTabOutFieldList = GetSourceTabOutFieldList(dr);
    
            string SourceTabName = MainTableSysModuleList.DataViewName;
            // The configuration row's TriggerType decides whether only approved source rows are
            // counted. Any parameters the condition needs are added to ParaList.
            string strControlSearchSql = GetControlSearchConditionSql(int.Parse(dr["TriggerType"].ToString()), gnid, CalculateFieldDataSet.Tables[0].Rows[0][MainTableSysModuleList.KeyFieldName].ToString(), 
                ParaList);
            if (!string.IsNullOrEmpty(strControlSearchSql))
            {
                // Wrapping the condition in parentheses keeps an OR inside it from widening the
                // relation filter.
                strSearchFilter = strSearchFilter + " and (" + strControlSearchSql + ")";
            }
            if (!string.IsNullOrEmpty(strAppendSearchCondition))//结合所写的过滤条件
            {
                strSearchFilter = strSearchFilter + " and " + strAppendSearchCondition;
            }
            string selectUniqueSql = SqlUtil.GetSelSql(sourceTabOutFieldList, SourceTabName, strSearchFilter);//获取配置的数据源的所有sql语句。
            DataSet SourceDataSet = DataSetPrimitives.SelectDataSet(selectUniqueSql, ParaList);
            return SourceDataSet;
        }

        string GetControlSearchConditionSql(int iType, int gnid, string sourceID,EMParameterList EMParaList)
        {
           
            string strSearchFilter = "";

            // Types other than the three below add no condition, so every row matching the
            // relation filter is aggregated.
            switch (iType)
            {
                #region 并列执行方式的配置参数
                case (int)OperTimeType.ottWhenCheckPass:
                    strSearchFilter = "审核标志=1";
                    break;
                case (int)OperTimeType.ottWhenfinalCheckPass:
                    {
                        // Compares 1 with 终审标志 from a matching approval record. When no such
                        // record exists, the subquery yields NULL and the comparison is not true,
                        // so the row is excluded.
                        string strSqlWhere = SqlUtil.GetSelSql("top 1 终审标志", "审批记录表", "来源编号=@sourceID and 功能编号=@funId and 终审标志=1");
                        EMParaList.Add("@sourceID", sourceID);
                        EMParaList.Add("@funId", gnid);//取得当前窗体的GNID
                        strSearchFilter = "1=(" + strSqlWhere + ")";//判断此条数据是否终审
                    }
                    break;
                case (int)OperTimeType.ottWhenAuditing:
                    {
                        string strSqlWhere = SqlUtil.GetSelSql("top 1 终审标志", "审批记录表", "来源编号=@sourceID and 功能编号=@funId and 终审标志=1");
                        EMParaList.Add("@sourceID", sourceID);
                        EMParaList.Add("@funId", gnid);//取得当前窗体的GNID
                        // Accepts a row that is either finally approved or has 审核标志=1. The caller
                        // adds the enclosing parentheses.
                        strSearchFilter = "1=(" + strSqlWhere + ") or 审核标志=1";
                    }
                    break;
                #endregion
            }
            if (strSearchFilter == null)
                strSearchFilter = "";
            return strSearchFilter;
        }

        /// <summary>
        /// 获取源表（子表）的输出字段列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        string GetSourceTabOutFieldList(DataRow dr)
        {
            // The three node lists are paired by index. Each CalculateFieldMap node needs a
            // CalculateType attribute, or reading Value throws.
            XmlDocument CalculateFieldXmlDoc = XmlOperator.Load(dr["CalculateFieldXml"].ToString());
            XmlNodeList sourceCalculateFieldNameNodeList = XmlOperator.GetNodeList(CalculateFieldXmlDoc, "SourceCalculateFieldName");
            XmlNodeList destCalculateFieldNameNodeList = XmlOperator.GetNodeList(CalculateFieldXmlDoc, "DestCalculateFieldName");
            XmlNodeList calculateFieldMapNodeList = XmlOperator.GetNodeList(CalculateFieldXmlDoc, "CalculateFieldMap");
            string str = "";//要计算的字段选出来的时候有别名
            for (int i = 0; i < calculateFieldMapNodeList.Count; i++)
            {
                // sum, avg, max and min wrap the source column in that aggregate, and any other
                // type selects the column as is. For example, sum on Amount→Total plus a plain
                // Code→Code gives "sum(Amount) as Total,Code as Code".
                switch (calculateFieldMapNodeList[i].Attributes["CalculateType"].Value)
                {
                    case "sum"://累加
                        str = str + "sum(" + sourceCalculateFieldNameNodeList[i].InnerText + ") as " + destCalculateFieldNameNodeList[i].InnerText;
                        break;
                    case "avg"://平均值
                        str = str + "avg(" + sourceCalculateFieldNameNodeList[i].InnerText + ") as " + destCalculateFieldNameNodeList[i].InnerText;
                        break;
                    case "max"://最大值
                        str = str + "max(" + sourceCalculateFieldNameNodeList[i].InnerText + ") as " + destCalculateFieldNameNodeList[i].InnerText;
                        break;
                    case "min"://最小值
                        str = str + "min(" + sourceCalculateFieldNameNodeList[i].InnerText + ") as " + destCalculateFieldNameNodeList[i].InnerText;
                        break;
                    default:
                        str = str + sourceCalculateFieldNameNodeList[i].InnerText + " as " + destCalculateFieldNameNodeList[i].InnerText;
                        break;
                }
                if (i < calculateFieldMapNodeList.Count - 1)
                {
                    str = str + ",";
                }
            }
            return str;
        }
    }

}
