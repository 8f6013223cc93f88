/*
 * Data access for the session copier: it reads a stored session XML by GUID, looks up a user's
 * permission rows and a module's view and key field by function code, and inserts a new session
 * row. Every method clears the inherited ParamList before adding its own parameters, so values
 * from an earlier call never go out with the next query.
 */
using MinoLix.DA;
using MinoLix.Util.Str;
using System;
using System.Data;

namespace ContractMgrService.BrasaVel
{
    public class CreateNewByOldGUIDDao:DAOBase
    {
        /// <summary>
        /// 在EMSession里获取XML
        /// </summary>
        /// <param name="formGuid">表单的GUID</param>
        /// <returns>XML数据</returns>
        public DataSet GetEMSession(string formGuid)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@strGUID", formGuid);
            // The GUID goes in as a parameter rather than into the SQL text, and the caller treats
            // an empty result as failure.
            DataSet ds = this.DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMSession", "GUID=@strGUID"), ParamList);
            return ds;
        }

        /// <summary>
        /// 获取权限设置信息
        /// </summary>
        /// <param name="userID">用户名</param>
        /// <param name="funCode">功能编号</param>
        /// <returns>用户权限</returns>
        public DataSet GetPopedom(string userID, int funCode)
        {
            string sql = SqlUtil.GetSelSql("*", "PopedomOperate", "UserID=@UserID and 功能编号=@FunCode");
            this.ParamList.Clear();
            this.ParamList.Add("@UserID", userID);
            this.ParamList.Add("@FunCode", funCode);
            return this.DaoService.GetDBDataSet(sql, ParamList);
        }
        /// <summary>
        /// 根据功能编号获取关键字段和查询视图
        /// </summary>
        /// <param name="funCode">功能编号</param>
        /// <param name="viewName">视图名称</param>
        /// <param name="keyField">关键字</param>
        public void GetModViewAndKeyField(int funCode, out string viewName, out string keyField)
        {
            // These defaults make sure both out values are set even when no module row is found.
            viewName = "";
            keyField = "";
            string sql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@FunCode");
            this.ParamList.Clear();
            this.ParamList.Add("@FunCode", funCode);
            DataSet ds = this.DaoService.GetDBDataSet(sql, ParamList);
            if (!ds.IsEmptyRows())
            {
                viewName = ds.Tables[0].Rows[0].EMGet<string>("数据视图名称");
                keyField = ds.Tables[0].Rows[0].EMGet<string>("关键字段名称");
            }
        }

        public int SaveToEMSession(string guid, string dataXml)
        {
            string sql = SqlUtil.GetInsertsql("EMSession", "GUID,EMSessionXML,CreateTime", "@GUID,@DataXML,@Time");
            this.ParamList.Clear();
            this.ParamList.Add("@GUID", guid);
            this.ParamList.Add("@DataXML", dataXml);
            // CreateTime takes the local clock of the machine running this code, not UTC.
            this.ParamList.Add("@Time", DateTime.Now);
            // Returns the affected-row count, and the caller counts only 1 as success.
            return this.DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
    }
}
