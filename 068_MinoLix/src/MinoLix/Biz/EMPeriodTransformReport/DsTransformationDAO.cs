/*
 * Reads module configuration and data for the period transform report. A module's SysModuleList
 * row supplies the view name, function name and key column. GetFunctionData and
 * GetModuleViewFields use that row to query the view, while other methods read association links,
 * master-detail mappings, schema settings and display-field configs. Every query clears and
 * refills the shared ParamList just before running, so overlapping calls would mix parameters.
 * Several results come back as delimited strings such as "id~field-field|..." and
 * "masterKey-detailKey", the latter split again by GetAssMaxCount. GetGridData first copies a
 * saved search session under a new GUID listing all view columns, then pages the grid through that
 * copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.frameworkCommon.DAL;
using MinoLix.GeneralService;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;
using MinoLix.EMPopedomQuery;
using System.IO;
using System.Reflection;
using MinoLix.WordCompare;

namespace MinoLix.Biz.EMPeriodTransformReport
{
    /// <summary>
    /// DS转换器数据访问类
    /// </summary>
    public class DSTransformationDAO : DAOBase
    {
        /// <summary>
        /// 根据功能编号获取关联设置数据
        /// </summary>
        public bool GetSysAssConfig(int funId, out string associations, out string errMsg)
        {
            bool result = false;
            associations = "";
            errMsg = "";
            try
            {
                // Only rows for funId whose 主页面模式 is 1 and 关联操作 is 0 count; those fixed values are
                // bound as @mode and @op below.
                string selSql = SqlUtil.GetSelSql("*", "SysModuleAssociateConfig", "主功能编号=@funId and 主页面模式=@mode and 关联操作=@op");
                ParamList.Clear();
                ParamList.Add("@funId", funId);
                ParamList.Add("@mode", 1);
                ParamList.Add("@op", 0);
                DataSet associationDS = DataAccess.GetDBDataSet(selSql, ParamList);
                StringBuilder sb = new StringBuilder();
                if (!DataSetUtil.IsEmptyRows(associationDS))
                {
                    foreach (DataRow associationRow in associationDS.Tables[0].Rows)
                    {
                        // Each row becomes "关联功能编号~主功能关联字段名称-关联字段名称|"; rows (12, A, B) and (15, C,
                        // D) give "12~A-B|15~C-D" once the trailing '|' is trimmed.
                        sb.Append(associationRow["关联功能编号"].ToString() + "~" + associationRow["主功能关联字段名称"].ToString() + "-" + associationRow["关联字段名称"].ToString() + "|");
                    }
                    associations = sb.ToString().TrimEnd('|');
                    // True only when rows exist; with none, associations stays "" and false is
                    // returned with errMsg also "", which is how callers tell "nothing configured"
                    // from an error.
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Errors go out through errMsg and the log instead of being rethrown.
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 加载数据表格数据
        /// </summary>
        public bool GetGridData(string CitedDataSearchGUID, int currentPage, out DataSet result, out int pageCount, out string sErr)
        {
            string totalRowCount = "";
            // ModGUID stores a copy of the search session under a fresh GUID; if the session can't
            // be read or has no SearchFieldItem, it returns "" and that is passed on.
            string newguid = ModGUID(CitedDataSearchGUID);
            bool iRet = true;
            result = new EMPopedomSearchDataByGUID()
                .RetrieveGridDataByGUID(newguid, currentPage, out pageCount, out totalRowCount, out sErr);
            // A null DataSet marks a failed lookup, and the failure surfaces as an exception
            // carrying sErr.
            if (result == null)
            {
                iRet = false;
                throw new Exception(sErr);
            }
            return iRet;
        }
        /// <summary>
        /// 获取功能数据
        /// </summary>
        public bool GetFunctionData(int GNID, string orderField, string whereStr, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // The first SysModuleList row for GNID supplies the view to read, the table name
                // and the key column.
                DataSet sysModData = GetSysModuleData(GNID);
                // When the module has no row, false is returned with errMsg "" and dataXml "".
                if (!DataSetUtil.IsEmptyRows(sysModData))
                {
                    string dataTableName = sysModData.Tables[0].Rows[0]["数据视图名称"].ToString();
                    string FunctionName = sysModData.Tables[0].Rows[0]["功能名称"].ToString();
                    string primaryKeyName = sysModData.Tables[0].Rows[0]["关键字段名称"].ToString();
                    // ParamList is cleared for this read, so whereStr must carry its values inline
                    // rather than as @-parameters.
                    DataSet tableData = GetDataByTable(dataTableName, whereStr, orderField);
                    // Named "GNID-功能名称"; GNID 101 with function name X becomes "101-X", the name
                    // that appears in the XML.
                    tableData.Tables[0].TableName = GNID.ToString() + "-" + FunctionName;
                    tableData.Tables[0].PrimaryKey = new DataColumn[] { tableData.Tables[0].Columns[primaryKeyName] };

                    dataXml = DSXmlConvertor.GetXmlFromDS(tableData);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 获取功能数据
        /// </summary>
        public DataSet GetFunctionData(int GNID, string orderField, string whereStr, ArrayList paramListName = null, ArrayList paramListValue = null)
        {
            DataSet sysModData = GetSysModuleData(GNID);
            // An empty DataSet, not null, is returned when the module isn't found, so callers see
            // zero tables.
            DataSet tableData = new DataSet();
            if (!DataSetUtil.IsEmptyRows(sysModData))
            {
                DataRow r = sysModData.Tables[0].Rows[0];
                string dataTableName = r["数据视图名称"].ToString();
                string FunctionName = r["功能名称"].ToString();
                string primaryKeyName = r["关键字段名称"].ToString();
                ParamList.Clear();
                // Names and values are paired by index, and only when both lists are given;
                // paramListValue needs at least as many items as paramListName.
                if (paramListName != null && paramListValue != null)
                {
                    for (int i = 0; i < paramListName.Count; i++)
                    {
                        ParamList.Add(paramListName[i].ToString(), paramListValue[i]);
                    }
                }
                // whereStr may refer to the parameter names bound above.
                string selSql = SqlUtil.GetSelSql("*", dataTableName, whereStr, orderField);
                tableData = DaoService.GetDBDataSet(selSql, ParamList);
                tableData.Tables[0].TableName = GNID.ToString() + "-" + FunctionName;
                tableData.Tables[0].PrimaryKey = new DataColumn[] { tableData.Tables[0].Columns[primaryKeyName] };
            }
            return tableData;
        }
        /// <summary>
        /// 根据数组模块编目获取相应字段
        /// </summary>
        public List<string> GetSysModFields(int funId, List<string> fields)
        {
            List<string> result = new List<string>();
            string selSql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            DataSet sysModData = DaoService.GetDBDataSet(selSql, ParamList);
            if (!DataSetUtil.IsEmptyRows(sysModData))
            {
                DataRow r = sysModData.Tables[0].Rows[0];
                // Values come back in the order of fields; a name that is not a SysModuleList
                // column makes the DataRow indexer throw. A missing module row yields an empty
                // list.
                foreach (string f in fields)
                {
                    result.Add(r[f].ToString());
                }
            }
            return result;
        }
        /// <summary>
        /// 获取关联功能主从关系数据
        /// </summary>
        /// <param name="gnid">关机关功能编码</param>
        public Dictionary<int, string> GetMasterDetailMap(int gnid)
        {
            Dictionary<int, string> masterDetailMap = new Dictionary<int, string>();
            try
            {
                // Each EMSysModuleDetailConfig row with this master GNID describes one detail
                // module.
                string selSql = SqlUtil.GetSelSql("*", "EMSysModuleDetailConfig", "MasterTableGNID=@funId");
                ParamList.Clear();
                ParamList.Add("@funId", gnid);
                DataSet masterDetailDS = DaoService.GetDBDataSet(selSql, ParamList);
                if (!DataSetUtil.IsEmptyRows(masterDetailDS))
                {
                    foreach (DataRow masterDetailRow in masterDetailDS.Tables[0].Rows)
                    {
                        // Stored as "MasterTableKeyFieldName-DetailTableKeyFieldName" under the
                        // detail GNID; master key A and detail key B for detail 205 give 205 →
                        // "A-B".
                        string mapping = masterDetailRow["MasterTableKeyFieldName"].ToString() + "-" +
                            masterDetailRow["DetailTableKeyFieldName"].ToString();
                        int assGNID = int.Parse(masterDetailRow["DetailTableGNID"].ToString());
                        // Dictionary.Add throws on a repeated DetailTableGNID, and any error
                        // reaches the catch, which returns null rather than a partial map.
                        masterDetailMap.Add(assGNID, mapping);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                masterDetailMap = null;
            }

            return masterDetailMap;
        }
        /// <summary>
        /// 获取数组模块数据
        /// </summary>
        public DataSet GetSysModuleData(int funId)
        {
            // Callers read only Rows[0] of the result.
            string selSql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(selSql, ParamList);
        }
        /// <summary>
        /// 根据数据表名获取数据
        /// </summary>
        private DataSet GetDataByTable(string tableName, string whereCondition, string orderField)
        {
            string selSql = SqlUtil.GetSelSql("*", tableName, whereCondition, orderField);
            // Clearing drops parameters left from an earlier query; this read binds none.
            ParamList.Clear();
            return DaoService.GetDBDataSet(selSql, ParamList);
        }
        /// <summary>
        /// 根据数据表名获取数据
        /// </summary>
        private DataSet GetDataByTable(string tableName, string orderField)
        {
            // An empty where condition reads the whole table.
            return GetDataByTable(tableName, "", orderField);
        }
        /// <summary>
        /// 根据数据表名获取数据
        /// </summary>
        private DataSet GetDataByTable(string tableName)
        {
            return GetDataByTable(tableName, "");
        }
        /// <summary>
        /// 获取Excel转换方案配置数据
        /// </summary>
        public DataSet GetSchemaConfig(int schemaID)
        {
            DataSet result = new DataSet();
            try
            {
                string selSql = SqlUtil.GetSelSql("*", "EMReportSchemaConfig", "SchemaID=@SchemaID");
                ParamList.Clear();
                ParamList.Add("@SchemaID", schemaID);
                result = DaoService.GetDBDataSet(selSql, ParamList);
            }
            catch (Exception ex)
            {
                // On error the failure is logged and the empty DataSet created above is returned.
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        /// <summary>
        /// 获取最大关联数
        /// </summary>
        public int GetAssMaxCount(int assGNID,string masterKeys, string mapping)
        {
            int count = 0;
            // mapping is the "masterKey-detailKey" form from GetMasterDetailMap, and index 1 is
            // the detail column. A mapping without '-' throws here, outside the try.
            string detailKey = mapping.Split('-')[1];
            try
            {
                DataSet assData = GetSysModuleData(assGNID);
                if (!DataSetUtil.IsEmptyRows(assData))
                {
                    // The count runs on 数据表名称, not on the view used elsewhere.
                    string dataTableName = assData.Tables[0].Rows[0]["数据表名称"].ToString();
                    // masterKeys is comma-separated; each entry is trimmed of spaces and single
                    // quotes and bound as @key0, @key1, …, so "'A', 'B'" binds A and B.
                    string[] keys = masterKeys.Split(',');
                    List<string> keyParams = new List<string>();
                    ParamList.Clear();
                    for (int i = 0; i < keys.Length; i++)
                    {
                        string paramName = "@key" + i;
                        keyParams.Add(paramName);
                        ParamList.Add(paramName, keys[i].Trim().Trim('\''));
                    }
                    // Groups detail rows by the detail key and keeps groups whose key is one of
                    // the master keys; if A has 3 detail rows and B has 5, the counts are 3 and 5.
                    string selSql = SqlUtil.GetSelSql("COUNT(*) AS rowmaxcount",dataTableName+ " GROUP BY " + detailKey + " HAVING (" + detailKey + " IN (" + string.Join(",", keyParams) + "))");
                    DataSet countData = DataAccess.GetDBDataSet(CommandType.Text,selSql, ParamList);
                    if (!DataSetUtil.IsEmptyRows(countData))
                    {
                        // The largest count, 5 in that case, is the most detail rows any one
                        // master has; with no matching group, count stays 0.
                        object maxCount = countData.Tables[0].Compute("Max(rowmaxcount)", "");
                        int.TryParse(maxCount.ToString(), out count);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                // Errors are logged and reported as 0, the same as no detail rows.
                return 0;
            }
            return count;
        }
        /// <summary>
        /// 获取模板名称
        /// </summary>
        public static string GetTemplateNames(int funCode)
        {
            // The directory of the CodeBase URI still begins with "file:\", which is stripped to
            // get a local path before adding the FlexCelTemplates folder.
            string templatePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace(@"file:\", ""), "FlexCelTemplates");
            string[] templatesxls = Directory.GetFiles(templatePath, funCode.ToString() + "_*.xls");
            string[] templatesxlsx = Directory.GetFiles(templatePath, funCode.ToString() + "_*.xlsx");
            // Union removes any path found by both patterns, so each template is listed once.
            var templates = templatesxls.Union(templatesxlsx.AsEnumerable());
            StringBuilder templateNames1 = new StringBuilder();
            // null rather than "" is returned when no template matches funCode.
            if (templates.Count() == 0)
            {
                return null;
            }
            else
            {
                foreach (var template in templates)
                {
                    // Only file names are kept, '|'-joined, such as "12_a.xls|12_b.xlsx".
                    templateNames1.Append(Path.GetFileName(template));
                    templateNames1.Append("|");
                }                
                return templateNames1.ToString().TrimEnd('|');
            }
        }
        /// <summary>
        /// 获取主表显示字段数据
        /// </summary>
        public string GetDisplayFields(int schemaID)
        {
            string displayFields = "";
            string selSql = SqlUtil.GetSelSql("*", "EMReportSchema", "SchemaID=@schemaID");
            ParamList.Clear();
            ParamList.Add("@schemaID", schemaID);
            DataSet DS = DaoService.GetDBDataSet(selSql, ParamList);
            // Returns "" both when the schema row is missing and when DisplayFieldsXml is DBNull.
            if (!DataSetUtil.IsEmptyRows(DS) && DS.Tables[0].Rows[0]["DisplayFieldsXml"] != DBNull.Value)
            {
                displayFields = DS.Tables[0].Rows[0]["DisplayFieldsXml"].ToString();
            }
            return displayFields;
        }
        /// <summary>
        /// 生成新的过滤条件GUID
        /// </summary>
        private string ModGUID(string oldguid)
        {
            string newguid = "";
            EMSessionManager em = new EMSessionManager();
            string errMsg = "", content = "";
            // Reads the saved search XML for the old GUID; a failed read returns "".
            if (em.ReadEMSessionXML(oldguid, out errMsg, out content))
            {
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(content);
                // FunCode must exist and parse as an int, or the exception propagates to the
                // caller.
                int funCode = int.Parse(xd.GetElementsByTagName("FunCode")[0].InnerText);
                XmlNodeList sfields = xd.GetElementsByTagName("SearchFieldItem");
                if (sfields.Count > 0)
                {
                    // Replaces the first SearchFieldItem with every column of the module's view,
                    // so the grid fetch covers all fields.
                    sfields[0].InnerText = GetModuleViewFields(funCode);
                    Guid guid = Guid.NewGuid();
                    string nGuid = guid.ToString();
                    // Saved as a new session entry under the new GUID; the old entry is not
                    // rewritten here.
                    if (em.WriteEMSessionXML(nGuid, xd.InnerXml, EMSessionManagerType.AddSessionXML, out errMsg))
                    {
                        newguid = nGuid;
                    }
                }
            }
            return newguid;
        }
        /// <summary>
        /// 获取模块对应数据表的全部字段
        /// </summary>
        public string GetModuleViewFields(int funID)
        {
            StringBuilder sb = new StringBuilder();
            int tempFunID;
            tempFunID = funID;
            List<string> fields1 = new List<string>();
            fields1.Add("数据视图名称");
            // First() throws when the module has no SysModuleList row, because the returned list
            // is then empty.
            string vieweName = GetSysModFields(tempFunID, fields1).First();
            // "1<>1" matches no rows, so the query returns only the view's column schema.
            string selSql1 = SqlUtil.GetSelSql("*", vieweName, "1<>1");
            ParamList.Clear();
            DataSet emptyData = DataAccess.GetDBDataSet(selSql1, ParamList);
            if (emptyData.Tables.Count > 0)
            {
                foreach (DataColumn dCol in emptyData.Tables[0].Columns)
                {
                    sb.Append(dCol.ColumnName + ",");
                }
            }
            // Columns ID and Name yield "ID,Name"; no table yields "".
            return sb.ToString().TrimEnd(',');
        }
        #region 转换方案管理相关方法
        /// <summary>
        /// 获取所有转换方案
        /// </summary>
        public DataSet GetSchemas(int funID,string usePurpose)
        {
            // UsePurpose is matched as a string together with the module number.
            string selSql = SqlUtil.GetSelSql("*","EMReportSchema","GNID=@funID and UsePurpose=@UsePurpose");
            ParamList.Clear();
            ParamList.Add("@funID",funID);
            ParamList.Add("@UsePurpose", usePurpose);
            DataSet schemasDS = DataAccess.GetDBDataSet(selSql,ParamList);
            return schemasDS;
        }
        /// <summary>
        /// 根据GNID获取从表显示字段配置
        /// </summary>
        public string GetDetailFieldsConfig(int schemaID, int detailGNID)
        {
            string result = "";
            string selSql = SqlUtil.GetSelSql("*", "EMReportDetailFieldsConfig", "SchemaID=@schemaID and DetailGNID=@detailGNID");
            ParamList.Clear();
            ParamList.Add("@schemaID", schemaID);
            ParamList.Add("@detailGNID", detailGNID);
            DataSet detailFieldConfigDS = DataAccess.GetDBDataSet(selSql, ParamList);
            if (!DataSetUtil.IsEmptyRows(detailFieldConfigDS))
            {
                // Only the first matching row's DisplayFields is used; "" when none match.
                result = detailFieldConfigDS.Tables[0].Rows[0]["DisplayFields"].ToString();
            }
            return result;
        }
        #endregion
    }
}
