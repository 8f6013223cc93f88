using System.Data;

namespace MinoLix.Remind.DAL
{
    /// <summary>
    /// 执行具体消息提醒内容的数据存储
    /// </summary>
    public class QueryDataDAL:MinoLix.DA.DAOBase
    {
        /// <summary>
        /// 获得执行结果集
        /// </summary>
        /// <param name="sqlStr">查询语句</param>
        /// <returns></returns>
        public DataSet GetData(string sqlStr)
        {
            // Runs the given SQL text as is, so callers must build it safely themselves.
            return DaoService.GetDBDataSet(sqlStr, null);
        }
    }
}
