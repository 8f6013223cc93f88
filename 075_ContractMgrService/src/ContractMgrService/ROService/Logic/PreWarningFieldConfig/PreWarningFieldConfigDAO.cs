/*
 * Reads and writes per-user display field lists for a function in the PreWarningFieldConfig table,
 * keyed by GNID and UserID. It also reads SysModuleList to return a function's data view columns
 * or key field name. Every method clears and refills the ParamList it inherits from DAOBase, so
 * calls on one instance must not overlap. InsertConfig does not look for an existing row, so
 * callers choose between it and UpdateConfig, for example after GetConfig.
 */
namespace ContractMgrService.ROService.Logic.PreWarningFieldConfig
{
    using System;
    using System.Data;

    using MinoLix.DataBaseClient;
    using MinoLix.Util.Str;
    using MinoLix.Util.Xml;
    using MinoLix.Common.EmException;
    using MinoLix.DA;

    /// <summary>
    /// 预警字段配置数据访问器
    /// </summary>
    class PreWarningFieldConfigDAO : DAOBase
    {
        /// <summary>
        /// 插入预警字段配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="displayFieldList"></param>
        /// <returns></returns>
        public int InsertConfig(int funId,string userID,string displayFieldList)
        {
            // The column order GNID, UserID, DisplayFieldList must line up with the three
            // placeholders. The returned count is the number of rows inserted.
            string sql = SqlUtil.GetInsertsql("PreWarningFieldConfig", "GNID,UserID,DisplayFieldList", "@funId,@userID,@displayFieldList");
            // Clearing stops parameters from an earlier call on this object from being sent along
            // with this statement.
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            ParamList.Add("@userID", userID);
            ParamList.Add("@displayFieldList", displayFieldList);
            return DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
        /// <summary>
        /// 修改预警字段配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="displayFieldList"></param>
        /// <returns></returns>
        public int UpdateConfig(int funId,string userID,string displayFieldList)
        {
            // Returns 0 when no row matches both funId and userID. Callers can use that to fall
            // back to InsertConfig.
            string sql = SqlUtil.GetUpdatesql("PreWarningFieldConfig","DisplayFieldList=@displayFieldList","GNID=@funId and UserID=@userID");
            ParamList.Clear();
            ParamList.Add("@displayFieldList", displayFieldList);
            ParamList.Add("@funId", funId);
            ParamList.Add("@userID", userID);
            return DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
        /// <summary>
        /// 获取预警字段配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public DataSet GetConfig(int funId,string userID)
        {
            // Returns every configuration row for the pair. An empty table means the user has no
            // saved configuration.
            string sql = SqlUtil.GetSelSql("*", "PreWarningFieldConfig","GNID=@funId and UserID=@userID");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            ParamList.Add("@userID", userID);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 获取数据视图的所有字段
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetViewFieldsByFunID(int funId, out string dataXml, out string errMsg)
        {
            // Works in two steps: it looks up the view name for funId, then selects from that view
            // with an always-false condition. The result carries the view's columns but no rows.
            bool flag = false;
            dataXml = ""; errMsg = "";
            //获取数据视图名称
            string viewName = SqlUtil.GetSelSql("数据视图名称", "SysModuleList", "功能编号=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            System.Data.DataSet resultDataSet = new System.Data.DataSet();
            System.Data.DataSet resultDataSetField = new System.Data.DataSet();
            string strDataViewName = "";
            try
            {
                resultDataSet = DataAccess.GetDBDataSet(viewName, ParamList);
                // If no module row exists, Rows[0] throws. The catch below turns that into errMsg
                // and a false result.
                strDataViewName = resultDataSet.Tables[0].Rows[0]["数据视图名称"].ToString();
                //获取数据视图的所有字段名称
                string sql = SqlUtil.GetSelSql("*", strDataViewName, "1<>1");
                // Fetched with schema so that the XML produced next describes the columns even
                // though there are no rows.
                resultDataSetField = DataAccess.GetDBDataSetWithSchema(sql, null, System.Data.SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(resultDataSetField);
                flag = true;
            }
            catch(Exception ex)
            {
                // The exception text goes back to the caller and is also logged. dataXml stays
                // empty.
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 获取功能编号对应的关键字
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyField"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetKeyFieldByFunId(int funId, out string keyField, out string errMsg)
        {
            bool flag = false;
            keyField = ""; errMsg = "";
            //获取关键字段名称
            string strSql = SqlUtil.GetSelSql("关键字段名称", "SysModuleList", "功能编号=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            DataSet resultDataSet = new DataSet();
            try
            {
                resultDataSet = DataAccess.GetDBDataSet(strSql, ParamList);
                // Unlike GetViewFieldsByFunID, a missing module row is reported with an explicit
                // message rather than through an exception.
                if (resultDataSet.Tables[0].Rows.Count > 0)
                {
                    // Ordinal 0 is the only selected column, 关键字段名称.
                    keyField = resultDataSet.Tables[0].Rows[0][0].ToString();
                    flag = true;
                }
                else
                    errMsg = "未找到该功能编号的关键字段！";
                
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
                flag = false;
            }
            return flag;
        }
    }
}
