/*
 * Stores and reads saved query schemes in the EMCommonQuery table. Each scheme is keyed by a code
 * and holds an owner ID, scheme name, XML query conditions, XML sort settings, a description, the
 * target table or view name and a public flag. Each method builds its SQL with SqlUtil, refills
 * the inherited parameter list, runs the statement through the inherited data access interface,
 * and turns any exception into a logged message in errMsg with a false result. Reads return XML
 * built from the DataSet. GetTableSchema instead hands its work to a DataServer.
 */
using System;
using MinoLix.Common.EmException;
using System.Data.OleDb;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System.Data;

namespace ContractMgrService.ROService.AdvanceQueryServer
{
    /// <summary>
    /// Derives from DataAccessBase for paraList and dataAccessIntf. Every method clears and refills
    /// that same paraList, so calls on one instance must not overlap.
    /// </summary>
    class AdvanceQuery:DataAccessBase
    {
        //新增

        public bool AddProject(string code,string userId,string methodName,string xmlConditionXML,string XMLConditionOrderValue,string description, string tableOrViewName,bool isOpen, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                // Columns and placeholders are matched by position, so the eighth column, the
                // public flag, takes @isOpen. Adding a column means changing both lists and
                // paraList.
                string sql = SqlUtil.GetInsertsql("EMCommonQuery", "编号,责任人编号,方案名称,xml查询条件,xml排序设置,说明,执行表或视图名称,公开标志", "@code,@userID,@methodName,@conditionXml,@conditionOrderValue,@desp,@tableName,@isOpen");
                // Cleared first because the list is shared with the other methods and would
                // otherwise still hold the previous call's parameters.
                paraList.Clear();
                paraList.Add("@code", code);
                paraList.Add("@userID", userId);
                paraList.Add("@methodName", methodName);
                paraList.Add("@conditionXml", xmlConditionXML);
                paraList.Add("@conditionOrderValue", XMLConditionOrderValue);
                paraList.Add("@desp", description);
                paraList.Add("@tableName",tableOrViewName);
                paraList.Add("@isOpen",isOpen);
                // The affected-row count is not checked, so a true result only means no exception
                // was thrown.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                result = true;
            }
            catch (Exception ex)
            {
                // The logged message text becomes errMsg, and result stays false.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        //删除
        public bool DeleteProject(string code, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                // A code with no matching row raises nothing, so this still returns true.
                string sql = SqlUtil.GetDelsql("EMCommonQuery", "编号=@code");
                paraList.Clear();
                paraList.Add("@code", code);
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);              
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        //根据方案代码
        public bool GetProject(string code, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                string sql = SqlUtil.GetSelSql("*", "EMCommonQuery", "编号=@code");
                paraList.Clear();
                paraList.Add("@code", code);
                DataSet ds = dataAccessIntf.GetDBDataSet(sql,paraList);
                // An unknown code yields an empty result set, which is still converted to XML and
                // reported as success.
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        //更新方案
        public bool ModifyProject(string code,string userId ,string methodName,string xmlConditionXML,string XMLConditionOrderValue,string description,
            string tableOrViewName,bool isOpen, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                // Every column except the code is overwritten, so callers must send the full set
                // of values, not only the changed ones.
                string sql = SqlUtil.GetUpdatesql("EMCommonQuery", "责任人编号=@userID,方案名称=@methodName,xml查询条件=@conditionXml,"+
                    "xml排序设置=@conditionOrderValue,说明=@desp,执行表或视图名称=@tableName,公开标志=@isOpen", "编号=@code");
                paraList.Clear();
                paraList.Add("@userID", userId);
                paraList.Add("@methodName", methodName);
                paraList.Add("@conditionXml", xmlConditionXML);
                paraList.Add("@conditionOrderValue", XMLConditionOrderValue);
                paraList.Add("@desp", description);
                paraList.Add("@tableName",tableOrViewName);
                paraList.Add("@isOpen",isOpen);
                // Added last to match the WHERE clause; the code itself is never changed by this
                // update.
                paraList.Add("@code", code);
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);    
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        //获取方案列表
        public bool GetProjectByUserID(string userId, string viewName, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                // Returns the user's own schemes plus every public one, limited to one table or
                // view. For example, user A asking for view V gets A's schemes on V and the public
                // schemes on V from anyone.
                string sql = SqlUtil.GetSelSql("*", "EMCommonQuery", "(责任人编号=@userId or 公开标志=@isOpen) and 执行表或视图名称=@viewName ");
                paraList.Clear();
                paraList.Add("@userId", userId);
                paraList.Add("@viewName",viewName);
                // Bound as true, so the second branch of the OR matches only public rows.
                paraList.Add("@isOpen",true);
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sql, paraList));
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        //获取表头结构
        public bool GetTableSchema(string tableName, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                DataServer ds = new DataServer();
                // The two string arguments are fixed literals. The result becomes true once this
                // returns without throwing, and any message the call wrote into errMsg is passed
                // back as it is.
                ds.GetTableDataXml(tableName,"1","2",out dataXml,out errMsg);                
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
    }
}
