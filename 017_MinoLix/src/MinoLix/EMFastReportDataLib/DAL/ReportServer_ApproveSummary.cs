/*
 * Reads the 审批会签结果摘要表 rows for one function and one source record.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DalraNix;
using MinoLix.Util.Str;
namespace MinoLix.EMFastReportDataLib.DAL
{
    public class ReportServer_ApproveSummary:FRDataAccessBase
    {

        /// <summary>
        /// 根据功能编号和来源编号查询审批会签的结果摘要表
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="sourceId">来源编号</param>
        /// <returns></returns>
        public DataSet GetApproveSummaryData(int funId,string sourceId)
        {
            // Both filters are joined with and, so only rows matching the function number and the
            // source number together are returned; both values travel as parameters rather than in
            // the SQL text.
            string sql = SqlUtil.GetSelSql("*","审批会签结果摘要表","功能编号=@funId and 来源编号=@sourceId");
            ParamList.Clear();
            ParamList.Add("@funId",funId);
            ParamList.Add("@sourceId", sourceId);
            return dataAccess.GetDBDataSet(sql,ParamList);
        }
    }
}
