/*
 * Serves the history-data import screens: it lists the import sources a user may use for a
 * function, builds the XML that fills a target bill from a source record, and returns cite-bill
 * configuration rows. Queries run through the inherited data access object and shared parameter
 * list, which each query clears and refills before executing. The import path sets up an
 * ImportData object, loads it, then appends a separately built XML fragment carrying references to
 * binary field values copied into a temporary image table. Failures come back as false with a
 * message instead of being thrown.
 */
using System;
using ContractMgrService.ROService.Common;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;
using System.Xml;

namespace ContractMgrService.ROService.ImportDataServer
{
    internal class ImportHistoryDataServer : DataAccessBase
    {
        /// <summary>
        /// 导入历史数据页面，读取导入数据库配置信息
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="language"></param>
        /// <param name="userId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public  bool GetDataItem(int funId, string language, string userId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            // The language value is concatenated into the selected column list, so it is rejected
            // unless it is a plain identifier; "English" passes while "Name,x" fails on the comma.
            if (!IsColumnName(language))
            {
                errMsg = "无效的语言字段名!";
                return false;
            }

            //自动过滤
            string sql = SqlUtil.GetSelSql(language + ",引用单据功能编号,AllowCreateImportBtn,buttonCation", 
                "SysCiteBillConfig,SysModuleList,PopedomOperate", 
                "SysCiteBillConfig.引用单据功能编号=SysModuleList.功能编号 " +
                "and SysCiteBillConfig.引用单据功能编号=PopedomOperate.功能编号 " +
                "and 主功能编号=@funId and UserID=@UserCode " +
                "and (增加=1 or 修改=1 or 补充=1 or 删除=1 or 浏览=1)", "序号");

            // Binding the function ID and user ID limits the rows to citing functions on which
            // that user holds at least one of the add, modify, supplement, delete or browse
            // rights.
            paraList.Clear();
            paraList.Add("@funId", funId);
            paraList.Add("@UserCode", userId);
            try
            {

                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sql, paraList));

                result = true;
            }
            catch (Exception er)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(er);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Accepts only non-empty names made of letters, digits and underscores;
        /// char.IsLetterOrDigit covers Unicode letters, so Chinese column names also pass.
        /// </summary>
        private static bool IsColumnName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 获取历史数据的针对目标表的主子表结构的类XML数据
        /// </summary>
        /// <param name="sourseMasterTableGNID">来源主表功能号</param>
        /// <param name="sourseTableKeyFieldValue">来源主表记录主键值</param>
        /// <param name="destTableGNID">目标表功能号</param>
        /// <param name="getDataType">资料的导入方式,GetDataType.NewBill,新建单据来导入</param>
        /// <param name="isValidateData">是否对资料进行有效性验证</param>
        /// <param name="XMLMasterTableMapFieldData">目标表的主表的结构类XML字符串数据</param>
        /// <param name="XMLDetailTableMapFieldData">目标表的明细表的结构类XML字符串数据</param>
        public  bool GetImportData(int sourseMasterTableGNID, object sourseTableKeyFieldValue, int destTableGNID, GetDataType getDataType, bool isValidateData, out string XMLMasterTableMapFieldData, out string XMLDetailTableMapFieldData, out string errMsg)
        {
            XMLMasterTableMapFieldData = string.Empty;
            XMLDetailTableMapFieldData = string.Empty;
            errMsg = string.Empty;

            try
            {
                // Every property is assigned before LoadImportData, which uses them to pull the
                // source record and map it onto the target function.
                ImportData importData = new ImportData();
                importData.DataBaseClient = dataAccessIntf;
                importData.DestMainTableGNID = destTableGNID;
                importData.GetDataType = getDataType;
                importData.SourseMainTableGNID = sourseMasterTableGNID;
                importData.SourseMainTableKeyFieldValue = sourseTableKeyFieldValue;
                importData.IsValidateData = isValidateData;
                //导入历史数据
                importData.LoadImportData();

                // The master XML is the target main dataset followed by the NewDataSet1 binary
                // fragment, both wrapped in one root element so they parse as a single document.
                XMLMasterTableMapFieldData = "<root>" + importData.TargetModuleDataSet.GetMainDataSetXml() + MainTableMapFieldDataBinay(sourseMasterTableGNID, destTableGNID,sourseTableKeyFieldValue) + "</root>";
                // Only the first detail dataset is returned; when there is none, the detail output
                // is an empty string.
                XMLDetailTableMapFieldData = importData.TargetModuleDataSet.DetailDataSets.Count == 0 ? "" : importData.TargetModuleDataSet.DetailDataSets[0].GetXml();

                errMsg = string.Empty;
                return true;
            }
            catch (EMBusinessRuleException er)
            {
                // Business-rule exceptions carry a message meant for the user and are returned
                // without logging.
                errMsg = er.Message;
                return false;
            }
            catch (Exception er)
            {
                // Other exceptions are logged, but the text returned is the raw exception message
                // rather than the value this helper returns.
                ExceptionHandler.GetMessageAndLogByException(er);
                errMsg = er.Message;
                return false;
            }
        }

        /// <summary>
        /// Builds an XML fragment mapping target field names to GUIDs of rows inserted into
        /// EMTempImage, one row per non-null source binary field. With a map pairing
        /// SourceFieldName Photo to DestFieldName Pic and a non-null Photo, the result is
        /// &lt;NewDataSet1&gt;&lt;BinaryTable&gt;&lt;Pic&gt;new
        /// GUID&lt;/Pic&gt;&lt;/BinaryTable&gt;&lt;/NewDataSet1&gt;; with no config row, an empty
        /// map or a failed record lookup it is just the empty NewDataSet1 element.
        /// </summary>
        private string MainTableMapFieldDataBinay(int SourceGNID, int DestGNID, object KeyValue)
        {
            System.Text.StringBuilder BinaryText = new System.Text.StringBuilder();
            BinaryText.Append("<NewDataSet1>");
            string sql = SqlUtil.GetSelSql("*", "EMImportDataConfig", "SourceGNID=@SourceGNID and DestGNID=@DestGNID");
            paraList.Clear();
            paraList.Add("@SourceGNID", SourceGNID);
            paraList.Add("@DestGNID", DestGNID);
            DataSet ds = dataAccessIntf.GetDBDataSet(sql, paraList);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                // Only the first configuration row for the source and target pair is used.
                string BinayFieldDataMapXML = ds.Tables[0].Rows[0]["BinayFieldDataMapXML"].ToString();
                if (!string.IsNullOrEmpty(BinayFieldDataMapXML))
                {
                    string strMasterTableData, errMsg;
                    //获取实际主表记录数据
                    DataSet dataSetBinary;
                    // KeyValue must not be null, because its string form is the key used to fetch
                    // the source master record.
                    if (new FunIDQuery().GetTableDataXml(SourceGNID, KeyValue.ToString(), out strMasterTableData, out errMsg))
                    {
                        dataSetBinary = DSXmlConvertor.GetDSFromXml(strMasterTableData);
                        XmlDocument xmlDoc = XmlOperator.Load(BinayFieldDataMapXML);
                        XmlNodeList SourceFieldNames = XmlOperator.GetNodeList(xmlDoc, "SourceFieldName");
                        XmlNodeList DestFieldNames = XmlOperator.GetNodeList(xmlDoc, "DestFieldName");
                        string SourceFieldName, DestFieldName;
                        BinaryText.Append("<BinaryTable>");
                        // Names are paired by index, so the map needs at least as many
                        // DestFieldName nodes as SourceFieldName nodes.
                        for (int i = 0; i < SourceFieldNames.Count; i++)
                        {
                            SourceFieldName = SourceFieldNames[i].InnerText;
                            DestFieldName = DestFieldNames[i].InnerText;
                            BinaryText.Append("<" + DestFieldName + ">");
                            // Only the first row of the fetched record is read; a null field
                            // leaves an empty element for that target field.
                            if (dataSetBinary.Tables[0].Rows[0][SourceFieldName] != DBNull.Value)
                            {
                                string ObjBytes = Guid.NewGuid().ToString();
                                //处理二进制数据
                                string sql1 = SqlUtil.GetInsertsql("EMTempImage", "GUID,ImageField,CreateTime", "@GUID,@ImageFieldValue,@CreateTime");
                                // Clearing here is safe because the configuration query has
                                // already run; each insert gets its own GUID and the current
                                // timestamp.
                                paraList.Clear();
                                paraList.Add("@GUID", ObjBytes);
                                paraList.Add("@ImageFieldValue", dataSetBinary.Tables[0].Rows[0][SourceFieldName]);
                                paraList.Add("@CreateTime", DateTime.Now);
                                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql1, paraList);
                                BinaryText.Append(ObjBytes);
                            }
                            BinaryText.Append("</" + DestFieldName + ">");
                        }
                        BinaryText.Append("</BinaryTable>");
                    }
                }
            }
            BinaryText.Append("</NewDataSet1>");
            return BinaryText.ToString();

        }

        /// <summary>
        /// 获取单据引用配置信息
        /// </summary>
        /// <param name="mainFunId">主单据功能编号</param>
        /// <param name="citeFunId">引用单据功能编号</param>
        /// <param name="dataXml">单据引用配置信息的XML字符串</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns></returns>
        public bool GetCiteBillInfo(int mainFunId, int citeFunId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                // The public overload wraps the private query and converts its DataSet to XML,
                // turning exceptions into a false result.
                dataXml = DSXmlConvertor.GetXmlFromDS(GetCiteBillInfo(mainFunId, citeFunId));
                result = true;
            }
            catch (Exception er)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(er);
            }
            return result;
        }

        /// <summary>
        /// 获取指定主单据的指定引用单据配置信息
        /// </summary>
        /// <param name="mainFunId">主单据功能编号</param>
        /// <param name="citeFunId">引用单据功能编号</param>
        /// <returns>指定主单据的指定引用单据配置信息的DataSet</returns>
        private DataSet GetCiteBillInfo(int mainFunId, int citeFunId)
        {
            // Selects every configuration column for the one main and cite function pair.
            string sql = SqlUtil.GetSelSql("*", "SysCiteBillConfig", "主功能编号=@mainFunId and 引用单据功能编号=@citeFunId");

            paraList.Clear();
            paraList.Add("@mainFunId", mainFunId);
            paraList.Add("@citeFunId", citeFunId);

            return dataAccessIntf.GetDBDataSet(sql, paraList);
        }
    }
}
