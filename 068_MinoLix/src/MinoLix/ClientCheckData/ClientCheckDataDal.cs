/*
 * Reads per-function configuration tables for data checks, calculated columns, and print and Word
 * templates. Each method clears the shared ParamList and binds the function number, plus a source
 * key where needed, as parameters. It then returns SELECT * from one table through DaoService as a
 * DataSet.
 */
using System.Data;
using System.Data.Common;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;

namespace MinoLix.ClientCheckData
{
    /// <summary>
    /// 数据检查
    /// </summary>
    public class ClientCheckDataDal : DAOBase
    {
        /// <summary>
        /// 获取检查数据配置
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <returns></returns>
        public DataSet getCheckDataFieldConfig(int funId)
        {
            // ParamList is reused by every query on this object, so without clearing, parameters
            // left from an earlier call would be sent as well.
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMCheckRelationFieldIsNullAndValConfig",
                "EMGNID=@funId"), ParamList);
        }

        /// <summary>
        /// 获取关联模块计算列配置
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <returns></returns>
        public DataSet GetRelationModuleCalculateFieldConfig(int funId)
        {
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            // Rows with TriggerType 0 are left out, and every other value is returned.
            return DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMRelationModuleCalculateFieldConfig",
                "EMGNID=@funId and TriggerType<>0"), ParamList);
        }

        /// <summary>
        /// 获取模版套打数据
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <returns>DataSet</returns>
        public DataSet GetHTMLTemplate(int funId,string sourceID)
        {
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            ParamList.Add("@SourceKeyVal", sourceID);
            // The function number is matched against SourceGNID here, while the Word template
            // query below matches it against GNID.
            return DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMFromatTemplateVariablePacket",
                "SourceGNID=@funId and SourceKeyVal=@SourceKeyVal"), ParamList);
        }

        /// <summary>
        /// 获取Word模版文档
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceID"></param>
        /// <returns></returns>
        public DataSet GetWordBookTemplate(int funId, string sourceID)
        {
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            ParamList.Add("@SourceID", sourceID);
            // The source key is bound as @SourceID and compared with the SourceID column.
            return DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMBMTemplateChosen",
                "GNID=@funId and SourceID=@SourceID"), ParamList);
        }
    }
}
