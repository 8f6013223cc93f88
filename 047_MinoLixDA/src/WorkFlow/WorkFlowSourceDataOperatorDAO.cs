/*
 * Writes an approval-state value into a caller-named column of a caller-named table. The update
 * applies to the rows whose key column equals the given value. The number of rows changed is
 * returned.
 */
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util.DS;

namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 工作流数据操作DAO
    /// </summary>
    public class WorkFlowSourceDataOperatorDAO : DAOBase
    {
        /// <summary>
        /// 更新来源数据的审批状态
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="strApproveState">审批状态值</param>
        /// <param name="keyFieldName">关键字段名称</param>
        /// <param name="keyFieldNameValue">关键字段值</param>
        /// <param name="strApproveStateField">状态的字段名称</param>
        /// <returns>更新结果</returns>
        public int ModifySourceDataApproveState(string tableName, string strApproveState, string keyFieldName, object keyFieldNameValue,string strApproveStateField)
        {
            // With no state column named there is nothing to update, and -1 keeps that case apart
            // from 0, which means no row matched.
            if (!string.IsNullOrEmpty(strApproveStateField))
            {
                // Table and column names go into the SQL text, and only the state value and key
                // value are bound as parameters.
                string sql = SqlUtil.GetUpdatesql(tableName, strApproveStateField + "=@ShowAppStateFieldValue", keyFieldName + "=@keyFieldNameValue");
                ParamList.Clear();
                ParamList.Add("@ShowAppStateFieldValue", strApproveState);
                ParamList.Add("@keyFieldNameValue", keyFieldNameValue);
                return DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
            }
            else
            {
                return -1;
            }
        }
    }
}
