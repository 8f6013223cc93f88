/*
 * Data access for the GUID-based search rebuild. It reads and inserts EMSession rows, fetches a
 * user's PopedomOperate row for a function, and reads a module's view and key field from
 * SysModuleList. Each method empties the ParamList from DAOBase before adding its own values, so
 * parameters from an earlier call on the same instance are not sent along. All queries run through
 * DaoService with named parameters.
 */
using System;
using System.Data;
using MinoLix.DA;
using MinoLix.Util.Str;

namespace MinoLix.frameworkCommon.DAL
{
    /// <summary>
    /// 根据旧的GUID生成新的搜索XML返回新的GUID用的Dao
    /// </summary>
    public class CreateNewByOldGUIDDao : DAOBase
    {
        /// <summary>
        /// 取到旧查询条件数据集
        /// </summary>
        /// <param name="formGuid">GUID</param>
        public DataSet GetEMSession(string formGuid)
        {
            //清除
            ParamList.Clear();
            ParamList.Add("@strGUID", formGuid);

            // Selects every column of the rows whose GUID matches; the caller reads only the first
            // row.
            string sql = SqlUtil.GetSelSql("*", "EMSession", "GUID=@strGUID");

            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 获取当前权限登录用户
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="funCode">功能编码</param>
        /// <returns>返回当前用户ID和功能编号所对应的记录</returns>
        public DataSet GetPopedom(string userID, int funCode)
        {
            string sql = SqlUtil.GetSelSql("*", "PopedomOperate", "UserID=@UserID and 功能编号=@FunCode");

            ParamList.Clear();
            // Filters on both user and function number; ResetPopedomLevel uses only the first
            // returned row.
            ParamList.Add("@UserID", userID);
            ParamList.Add("@FunCode", funCode);

            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 获取模块视图和关键字段,无结果返回空字符串
        /// </summary>
        /// <param name="funCode">功能编号</param>
        /// <param name="viewName">视图名称</param>
        /// <param name="keyField">关键字段</param>
        public void GetModViewAndKeyField(int funCode, out string viewName, out string keyField)
        {
            // Defaults are set first, so both out values are empty strings when no module row
            // exists.
            viewName = "";
            keyField = "";
            string sql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@FunCode");
            ParamList.Clear();
            ParamList.Add("@FunCode", funCode);
            DataSet ds = DaoService.GetDBDataSet(sql, ParamList);
            if (!ds.IsEmptyRows())
            {
                viewName = ds.Tables[0].Rows[0].EMGet<string>("数据视图名称");

                keyField = ds.Tables[0].Rows[0].EMGet<string>("关键字段名称");
            }
        }

        /// <summary>
        /// 将生成的Xml保存到EMSesion表
        /// </summary>
        /// <param name="guid">保存到EMSession表中的GUID</param>
        /// <param name="dataXml">要保存的Xml内容</param>
        /// <returns>返回0失败,1成功</returns>
        public int SaveToEMSession(string guid, string dataXml)
        {
            string sql = SqlUtil.GetInsertsql("EMSession", "GUID,EMSessionXML,CreateTime", "@GUID,@DataXML,@Time");
            ParamList.Clear();
            ParamList.Add("@GUID", guid);
            ParamList.Add("@DataXML", dataXml);
            // CreateTime is the local time of the machine running this code.
            ParamList.Add("@Time", DateTime.Now);
            // Returns the affected-row count from ExecuteNonQuery; CreateNewByOldGUID treats only
            // 1 as success.
            return DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
    }
}
