/*
 * Reads the business engine tables and returns each result as a DataSet: the whole master table,
 * or the detail rows filtered either by function number or by node number.
 */
using System.Data;

namespace MinoLix.Remind.DAL
{
    /// <summary>
    /// 数据操作
    /// </summary>
    public class BusinessEngineConfigDAL:MinoLix.DA.DAOBase
    {
        #region Public Method

        /// <summary>
        /// 获取流程引擎配置表
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllRemindConfigData()
        {
            // This query reads the master table; the other two read the detail table.
            string sql = "select * from 业务引擎配置表";

            return DataAccess.GetDBDataSet(sql, null);
        }

        /// <summary>
        /// 流程引擎配置表
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public DataSet GetBusinessEngineConfig(int funcId)
        {
            string sql = "select * from 业务引擎配置明细表 where 功能编号=@功能编号";
            // ParamList is inherited and kept on the instance. Clearing it first keeps parameters
            // from an earlier call on the same object out of this query.
            ParamList.Clear();
            ParamList.Add("@功能编号", funcId);

            return DataAccess.GetDBDataSet(sql,ParamList);
        }

        /// <summary>
        /// 流程引擎配置表
        /// </summary>
        /// <param name="configId"></param>
        /// <returns></returns>
        public DataSet GetBusinessEngineConfig(string configId)
        {
            string sql = "select * from 业务引擎配置明细表 where 节点编号=@节点编号";
            ParamList.Clear();
            ParamList.Add("@节点编号", configId);

            return DataAccess.GetDBDataSet(sql, ParamList);
        }
        #endregion
    }
}
