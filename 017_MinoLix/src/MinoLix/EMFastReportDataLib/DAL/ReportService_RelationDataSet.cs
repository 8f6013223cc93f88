/*
 * Reads three relation configurations of a function number, each from its own view: subordinate
 * modules, display modules and detail-linked content modules. The class has no access modifier, so
 * it is internal to its assembly.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DalraNix;
using MinoLix.Util.Str;
namespace MinoLix.EMFastReportDataLib.DAL
{
    class ReportService_RelationDataSet:FRDataAccessBase
    {
        /// <summary>
        /// 根据当前GNID去查询下级模块
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetSuzerainRelationConfig(int funId)
        {
            // Each query here clears ParamList first and binds funId as a parameter, so one
            // instance can run these methods in any order.
            string sql = SqlUtil.GetSelSql(null, "EMSuzerainRelationConfigView", "SuzerainGNID=@funId ");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return dataAccess.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 根据当前GNID去查询显示模块
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetDispRelationConfig(int funId)
        {
            // Same pattern as above, but matched on MainGNID in the display view.
            string sql = SqlUtil.GetSelSql(null, "EMDispRelationConfigView", "MainGNID=@funId ");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return dataAccess.GetDBDataSet(sql, ParamList);
        }
        /// <summary>
        /// 根据当前GNID去查询内容关联模块
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetContentRelationConfig(int funId)
        {
            // Besides the function number, only associations whose 关联模式 is the literal 明细关联 are
            // returned; other modes in SysModuleAssociateView are filtered out.
            string sql = SqlUtil.GetSelSql(null, "SysModuleAssociateView", "主功能编号=@funId and 关联模式=@sMode ");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            ParamList.Add("@sMode", "明细关联");
            return dataAccess.GetDBDataSet(sql, ParamList);
        }
    }
}
