/*
 * Reads saved summary and pivot configurations for a user from two configuration tables, using
 * parameterized queries. Each query method clears the DAO's shared ParamList before adding its own
 * parameters. The methods can therefore be called one after another on the same instance, as
 * GetFastStatConfigAccordToUserId does.
 */
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

namespace MinoLix.frameworkCommon.DAL
{
    public class EMTongJiFangAnDAL:DA.DAOBase
    {
        public EMTongJiFangAnDAL() { }
        /// <summary>
        /// 根据角色Id得到该角色的所有交叉汇总表的配置信息
        /// </summary>
        /// <param name="funCode">功能编号</param>
        /// <param name="userID">责任人编号</param>
        /// <returns></returns>
        public System.Data.DataSet GetAcrossCollectConfigAccordToUserId(string funCode,string userID)
        {
            // Returns rows for the given function that the user owns or that are public. @funId
            // appears twice in the filter but is added to the list once.
            string strSql = SqlUtil.GetSelSql("编号,方案名称,公开标志,X轴数据字段,Y轴数据字段,计算字段,说明,责任人编号,常用标志",
                "EMCommonPivotConfig", 
                "(功能编号=@funId and 责任人编号=@userId) or (功能编号=@funId and 公开标志=@Sign)",
                "EMSort");
            this.ParamList.Clear();
            this.ParamList.Add("@funId", funCode);
            this.ParamList.Add("@userId", userID);
            // Passing true matches only rows whose public flag is set.
            this.ParamList.Add("@Sign", true);
            return base.DataAccess.GetDBDataSetWithSchema(strSql, ParamList, SchemaType.Mapped);
        }
        /// <summary>
        /// 根据用户Id得到该角色的所有汇总方案
        /// </summary>
        /// <param name="userId">角色Id</param>
        /// <param name="viewName">功能编号</param>
        /// <returns></returns>
        public DataSet GetGroupConfigAccordToUserId(string userId, string viewName)
        {
        // The parentheses make the view-name test apply to both owned and public rows.
        string strSql = SqlUtil.GetSelSql("编号,方案名称,公开标志,说明,责任人编号,常用标志",
                "EMCommonGroupConfig", 
                "(责任人编号=@userId  or 公开标志=@PubSign) and 执行表或视图名称=@viewName",
                "EMSort");
            this.ParamList.Clear();
            this.ParamList.Add("@userId", userId);
            this.ParamList.Add("@PubSign", true);
            this.ParamList.Add("@viewName", viewName);
            return base.DataAccess.GetDBDataSetWithSchema(strSql, ParamList, SchemaType.Mapped);
        }

        /// <summary>
        /// 根据用户Id和功能编码得到汇总方案和交叉汇总表的所有方案
        /// </summary>
        /// <param name="userId">角色Id</param>
        /// <param name="viewName">功能编码</param>
        /// <returns></returns>
        public void GetFastStatConfigAccordToUserId(string userID, string viewName, string funCode, out DataSet GroupDS, out DataSet PivotDS)
        {
            GroupDS = GetGroupConfigAccordToUserId(userID, viewName);
            // Runs two separate queries in sequence. The pivot method takes funCode first and the
            // user second, the reverse of the group method's argument order.
            PivotDS = GetAcrossCollectConfigAccordToUserId(funCode, userID);
        }
    }
}
