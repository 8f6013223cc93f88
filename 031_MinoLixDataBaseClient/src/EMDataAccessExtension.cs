/*
 * Adds a shorter call for queries without parameters, forwarding to the two-argument GetDBDataSet.
 */
using System.Data;

namespace MinoLix.DataBaseClient
{
    /// <summary>
    /// IEMDataAccess 的简便调用形式
    /// </summary>
    public static class EMDataAccessExtension
    {
        /// <summary>
        /// 执行不带参数的查询
        /// </summary>
        public static DataSet GetDBDataSet(this IEMDataAccess dataAccess, string cmdtext)
        {
            // Passes null as the parameter list.
            return dataAccess.GetDBDataSet(cmdtext, null);
        }
    }
}
