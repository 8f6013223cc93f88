/*
 * Wraps the inherited dataAccessIntf with helpers that build SQL through SqlUtil.GetSelSql, bind a
 * key value as a named parameter and return either a DataSet or its XML text. The XML-returning
 * methods share one shape. They clear their outputs, build the SQL and run the query inside try.
 * On failure they log and return the message, and they report the outcome as a bool.
 * GetCreateSearchSql copies search criteria, user identity and the module's popedom field flags
 * from a request document into an EMPopedomQueryBuilder, runs the build and returns its SQL.
 * GetParaList reads the same builder's parameter names and values into a list.
 */
using System;
using MinoLix.Util.Str;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.DataBaseClient;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.Common.EmException;
using System.Xml;
using ContractMgrService.ROService.Common;
using MinoLix.DataCache;
using MinoLix.EMData;
using ContractMgrService.UI.Logic;
using PopedomQueryBuilderVer = ContractMgrService.UI.Logic.PopedomQueryBuilderVer;

namespace ContractMgrService.ROService
{
    /// <summary>
    /// 通用基础服务
    /// </summary>
    public class DataServer : DataAccessBase
    {
        /// <summary>
        /// Created once per instance; only GetCreateSearchSql reads it, to find the module's
        /// EMModulePopedomFieldConfig by GNID.
        /// </summary>
        private DataCacheFactory dataCache;
        public DataServer()
        {
            dataCache = new DataCacheFactory();
        }

        /// <summary>
        /// 获得表数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="keyField">键域名</param>
        /// <param name="keyFieldVal">键域值</param>
        /// <param name="dataXml">XML数据</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>成功还是失败</returns>
        public bool GetTableDataXml(string tableName, string keyField, string keyFieldVal, out string dataXml, out string errMsg)
        {
            bool success = false;
            errMsg = "";
            dataXml = "";

            // Only the key value is bound as @KeyFieldVal; the table and column names are placed
            // into the SQL text as given.
            string sql = SqlUtil.GetSelSql("*", tableName, keyField + "=@KeyFieldVal");

            EMParameterList paraList = new EMParameterList();
            paraList.Add("@KeyFieldVal", keyFieldVal);

            try
            {

                // Zero matching rows is not an error here: success depends only on the query and
                // the XML conversion not throwing.
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sql, paraList));
                success = true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and its message returned in errMsg, and dataXml stays
                // empty because the assignment never completed.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Same query as GetTableDataXml, but the DataSet is filled through GetDBDataSetWithSchema
        /// with SchemaType.Mapped, so it carries the source schema before being converted.
        /// </summary>
        public bool GetTableDataSchemaXml(string tableName, string keyField, string keyFieldVal, out string dataXml, out string errMsg)
        {
            bool success = false;
            errMsg = "";
            dataXml = "";

            string sql = SqlUtil.GetSelSql("*", tableName, keyField + "=@KeyFieldVal");

            EMParameterList paraList = new EMParameterList();
            paraList.Add("@KeyFieldVal", keyFieldVal);

            try
            {

                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped));
                success = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// 获得表数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="keyField">键域名</param>
        /// <param name="keyFieldVal">键域值</param>
        /// <param name="orderField">排序字段</param>
        /// <param name="dataXml">XML数据</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>成功还是失败</returns>
        public bool GetTableDataOrderBy(string tableName, string keyField, string keyFieldVal,
                                        string orderField, out string dataXml, out string errMsg)
        {
            bool success = false;
            errMsg = "";
            dataXml = "";

            // The fourth argument adds orderField as the sort clause; the rest matches
            // GetTableDataXml.
            string sql = SqlUtil.GetSelSql("*", tableName, keyField + "=@KeyFieldVal", orderField);

            EMParameterList paraList = new EMParameterList();
            paraList.Add("@KeyFieldVal", keyFieldVal);

            try
            {

                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sql, paraList));
                success = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Selects only the named fields and serialises with DataSet.GetXml, which writes the data
        /// without a schema; on an exception success simply stays false.
        /// </summary>
        public bool GetKeyDataXml(string fieldName, string tableName, string keyField, string keyFieldValue, out string dataXml, out string errMsg)
        {
            dataXml = "";
            errMsg = "";
            bool success = false;
            string sql = SqlUtil.GetSelSql(fieldName, tableName, keyField + "=@KeyFieldVal");
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@KeyFieldVal", keyFieldValue);
            try
            {

                dataXml = this.dataAccessIntf.GetDBDataSet(sql, paraList).GetXml();
                success = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return success;
        }
        /// <summary>
        /// 获得表数据
        /// </summary>
        /// <param name="fieldList">域名列表，如 field1,field2</param>
        /// <param name="tableName">表名</param>
        /// <returns>根据SQL得到的表数据集</returns>
        public DataSet GetTableData(string fieldList, string tableName)
        {
            // Keeps rows whose 废弃标志 is 0 or NULL, sorted by EMSort ascending; there is no try
            // block, so database errors reach the caller.
            string sql = SqlUtil.GetSelSql(fieldList, tableName, "废弃标志=0 or 废弃标志 is null", "EMSort asc");

            DataSet ds = dataAccessIntf.GetDBDataSet(sql, null);
            // The DataSet is renamed after the table, and DataSet.GetXml uses that name as its
            // root element.
            ds.DataSetName = tableName;

            return ds;
        }

        public DataSet GetDataSet(string tableName, string fieldName, string fieldValue)
        {
            string sql = SqlUtil.GetSelSql("*", tableName, fieldName + "=@value");
            // paraList is the inherited list shared by this object's methods; clearing it first
            // keeps parameters left by an earlier call out of this query.
            paraList.Clear();
            paraList.Add("@value", fieldValue);

            return dataAccessIntf.GetDBDataSet(sql, paraList);
        }

        public DataSet GetDataSet(string tableName)
        {
            string sql = SqlUtil.GetSelSql("*", tableName, "");

            return dataAccessIntf.GetDBDataSet(sql, null);
        }
      
        /// <summary>
        /// 创建查询SQL
        /// </summary>
        /// <param name="oXml"></param>
        /// <param name="CreateQuerySql"></param>
        /// <returns></returns>
        public string GetCreateSearchSql(XmlDocument oXml, EMPopedomQueryBuilder CreateQuerySql)
        {
            //生成查询条件并存储
            string xmlCondition = XmlOperator.GetInnerXml(oXml, "XmlConditionGroup");
            // The condition fragment is stored as a text node under a new root, so its markup is
            // escaped when InnerXml serialises the document; StrOperator.ReplaceSpeStr is applied
            // before the builder receives it.
            XmlDocument xmlConditionDoc = new XmlDocument();

            XmlDeclaration xmlDecl;
            xmlDecl = xmlConditionDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

            xmlConditionDoc.PrependChild(xmlDecl);

            XmlElement rootCondition = xmlConditionDoc.CreateElement("root");

            XmlText textCondition = xmlConditionDoc.CreateTextNode(xmlCondition);

            xmlConditionDoc.AppendChild(rootCondition);
            // LastChild is the root element just appended, since the declaration was prepended
            // before it.
            xmlConditionDoc.LastChild.AppendChild(textCondition);

            //生成表达式查询条件
            CreateQuerySql.StrXMLQuery = StrOperator.ReplaceSpeStr(xmlConditionDoc.InnerXml);

            //生成排序条件并存储
            string xmlOrder = XmlOperator.GetInnerXml(oXml, "XMLOrderConditionGroup");
            // Order conditions from XMLOrderConditionGroup go through the same wrapping steps and
            // end up in StrXMLOrder.
            XmlDocument xmlOrderDoc = new XmlDocument();

            XmlDeclaration xmlOrderDecl;
            xmlOrderDecl = xmlOrderDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

            xmlOrderDoc.PrependChild(xmlOrderDecl);

            XmlElement rootOrder = xmlOrderDoc.CreateElement("root");

            XmlText textOrder = xmlOrderDoc.CreateTextNode(xmlOrder);

            xmlOrderDoc.AppendChild(rootOrder);
            xmlOrderDoc.LastChild.AppendChild(textOrder);

            //生成表达式排序条件
            CreateQuerySql.StrXMLOrder = StrOperator.ReplaceSpeStr(xmlOrderDoc.InnerXml);

            //生成输出字段并存储
            CreateQuerySql.StrOutFields = XmlOperator.GetInnerText(oXml, "SearchFieldItem");
            //生成表明并存储
            CreateQuerySql.StrViewName = XmlOperator.GetInnerText(oXml, "ViewName");

            //获取当前模块权限字段配置
            int funCode = int.Parse(XmlOperator.GetInnerText(oXml, "FunCode"));
            // FunCode must parse as an int or the exception leaves this method before anything is
            // built; a FunCode with no config row leaves config null, and every flag below then
            // falls back to false.
            EMModulePopedomFieldConfig config = dataCache.EMDataCache.EMModulePopedomFieldConfig.FindFirst("GNID", funCode);
            bool existDepart = (config != null) ? config.ExistDepart : false;
            bool existSuperDepart = (config != null) ? config.ExistSuperDepart : false;
            bool existPrincipal = (config != null) ? config.ExistPrincipal : false;
            bool existPublic = (config != null) ? config.ExistPublic : false;
            bool existShare = (config != null) ? config.ExistShare : false;
            bool existDirector = (config != null) ? config.ExistDirector : false;
            bool existTypist = (config != null) ? config.ExistTypist : false;

            //生成配置权限条件
            CreateQuerySql.ExistDepart = existDepart;
            CreateQuerySql.ExistSuperDepartList = existSuperDepart;
            CreateQuerySql.ExistPrincipal = existPrincipal;
            CreateQuerySql.ExistPublic = existPublic;
            CreateQuerySql.ExistShare = existShare;
            CreateQuerySql.ExistDirectorList = existDirector;
            CreateQuerySql.ExistTypist = existTypist;

            // The three newer-mode flags follow the same rule: no config means false.
            bool existmanagerialdepart = (config != null) ? config.Existmanagerialdepart : false;
            bool ExistSharedepart = (config != null) ? config.ExistSharedepart : false;
            bool Existsecretgrade = (config != null) ? config.Existsecretgrade : false;

            //生成新权限模式的条件
            CreateQuerySql.Existmanagerialdepart = existmanagerialdepart;
            CreateQuerySql.ExistSharedepart = ExistSharedepart;
            CreateQuerySql.Existsecretgrade = Existsecretgrade;

            //生成查询条件生成器的版本号
            CreateQuerySql.QueryBuilderVersion = PopedomQueryBuilderVer.PopedomQueryVer;

            //生成用户分管部门编
            CreateQuerySql.StrUserManagerialdepartID = XmlOperator.GetInnerText(oXml, "UserManagerialdepartID");
            // User context comes from the request document: PopedomLevel feeds strUserGrade,
            // DeptCode and UpDeptCode the department IDs, and CurrentUser the user ID.
            CreateQuerySql.strUserGrade = XmlOperator.GetInnerText(oXml, "PopedomLevel");
            CreateQuerySql.StrUserDepartmentID = XmlOperator.GetInnerText(oXml, "DeptCode");
            CreateQuerySql.StrUserSuperDepartmentID = XmlOperator.GetInnerText(oXml, "UpDeptCode");
            CreateQuerySql.StrUserID = XmlOperator.GetInnerText(oXml, "CurrentUser");

            string strFunCode = XmlOperator.GetInnerText(oXml, "FunCode");

            // FindMode is 0 when the module has no principal field or the FunCode text is exactly
            // 104, 105 or 127, and 1 otherwise; e.g. FunCode 200 with ExistPrincipal true gives 1,
            // while FunCode 104 gives 0 whatever the config says.
            if ((!existPrincipal) || strFunCode.Equals("104") || strFunCode.Equals("105") || strFunCode.Equals("127"))
            {
                CreateQuerySql.FindMode = 0;
            }
            else
            {
                CreateQuerySql.FindMode = 1;
            }

            try
            {
                // A build failure is only logged; execution continues and whatever StrOutSQL holds
                // at that point is returned.
                CreateQuerySql.ExecuteBuild();
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return CreateQuerySql.StrOutSQL;
        }
        /// <summary>
        /// 生成查询参数列表
        /// </summary>
        /// <param name="searchParaList">查询参数</param>
        /// <param name="createQuerySql">查询条件生成器</param>
        public void GetParaList(EMParameterList searchParaList, EMPopedomQueryBuilder createQuerySql)
        {
            // Names and values are paired by position, the i-th name taking ParamsValueList[i], so
            // the value list must be at least as long as the name list; entries are appended to
            // searchParaList without clearing it.
            int i = 0;
            foreach (string paraName in createQuerySql.StrParamsNameList)
            {

                searchParaList.Add(paraName, createQuerySql.ParamsValueList[i]);
                i++;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <param name="paralist">参数对</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>执行是否成功</returns>
        public bool ExcuteSQL(string sql, EMParameterList paralist, out string errMsg)
        {
            bool isSuccess = false;

            errMsg = "";
            try
            {

                // Success needs at least one affected row; a statement that touches no rows
                // returns false with an empty errMsg, while an exception returns false with the
                // logged message.
                if (dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paralist) > 0)
                {
                    isSuccess = true;
                }
                else
                {
                    isSuccess = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSuccess = false;
            }

            return isSuccess;
        }
        // 获取模块的数据
        public bool GetEMAdminModuleListData(out string dataXml, out string errMsg)
        {
            bool success = false;
            errMsg = "";
            dataXml = "";

            // Only modules whose 启用 flag is true, in 菜单项位置 order; the flag is bound as a bool
            // parameter.
            string sql = SqlUtil.GetSelSql("*", "EMAdminModuleList", "启用=@KeyFieldVal", "菜单项位置");

            EMParameterList paraList = new EMParameterList();
            paraList.Add("@KeyFieldVal", true);

            try
            {

                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sql, paraList));
                success = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                success = false;
            }

            return success;
        }
    }
}
