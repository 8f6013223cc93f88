/*
 * Reads rows of a business table or view by key column or by a free where condition, and updates
 * one column of one row by key. The function-id overloads first load the module row through
 * FuncModuleDAO to get its data view name and key column, then delegate to the name-based
 * overloads. Reads run through the inherited DataAccess helper. The update runs on the connection
 * and transaction given to the two-argument constructor, so it joins the caller's transaction.
 * ParamList is inherited instance state and is cleared before each parameterised query.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Transactions;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

using DA = MinoLix.DA;
namespace MinoLix.BaseBusiness
{
    /// <summary>业务表数据的处理
    ///
    /// </summary>
    public class BusinessDataDAL : DA.DAOBase
    {
        /// <summary>
        /// Used only by UpdateBusinessData; both stay null after the parameterless constructor.
        /// </summary>
        private DbConnection m_dbConn;
        private DbTransaction m_trans;
        public BusinessDataDAL()
        {
        }
        public BusinessDataDAL(DbConnection dbConn, DbTransaction trans)
        {
            m_dbConn = dbConn;
            this.m_trans = trans;
        }
        /// <summary>获取原始数据
        ///
        /// </summary>
        public DataSet GetBusinessData(String tableName, String primaryKeyName, String sourceId)
        {
            // The table and key column names are pasted into the SQL text; only the key value is
            // bound, as @id.
            string strSql = "select * from " + tableName + " where "
                + primaryKeyName + " =@id";
            ParamList.Clear();
            ParamList.Add("@id", sourceId);
            return DataAccess.GetDBDataSet(strSql, ParamList);

        }
        private DataSet GetBusinessDataByCondition(String sql)
        {
            return DataAccess.GetDBDataSet(sql, null);

        }
        /// <summary>
        /// The condition goes in verbatim with no parameters, e.g. ("员工视图", "在职标志=1") gives select
        /// * from 员工视图 where 在职标志=1.
        /// </summary>
        public DataSet GetBusinessDataByCondition(String tableName, String condition)
        {
            string strSql = "select * from " + tableName + " where " + condition;
            return DataAccess.GetDBDataSet(strSql, null);

        }
        /// <summary>通过源编号获得表数据
        ///
        /// </summary>
        public DataSet GetBusinessData(Int32 functionId, String sourceId)
        {
            DataSet ds = new DataSet();
            FuncModuleDAO fdao = new FuncModuleDAO();
            DataSet sysModuleDs = fdao.GetFuncModuleById(functionId);
            // An unknown function id returns the empty DataSet made above, not null.
            if (!DataSetUtil.IsEmptyRows(sysModuleDs))
            {
                string viewName = sysModuleDs.Tables[0].Rows[0]["数据视图名称"].ToString();
                string primaryKeyFieldName = sysModuleDs.Tables[0].Rows[0]["关键字段名称"].ToString();
                ds = GetBusinessData(viewName, primaryKeyFieldName, sourceId);

            }
            return ds;
        }
        public DataSet GetBusinessData(string sql)
        {
            string strSql = string.Empty;
            return GetBusinessDataByCondition(sql);
        }
        /// <summary>通过数据表和条件获取满足条件的数据表
        ///
        /// </summary>
        public DataSet GetBusinessDataByCondition(Int32 funcId, String condition)
        {
            string primaryKeyFieldName = string.Empty;
            FuncModuleDAO fdao = new FuncModuleDAO();
            string viewName = fdao.GetFuncModuleViewName(funcId, out primaryKeyFieldName);
            return GetBusinessDataByCondition(viewName, condition);
        }

        #region 修改表相应字段值

        /// <summary>修改表相应字段值
        ///
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="primaryKeyField"></param>
        /// <param name="primaryKeyFieldValue"></param>
        /// <param name="updateKeyField"></param>
        /// <param name="updateKeyFieldValue"></param>
        /// <returns></returns>
        public int UpdateBusinessData(string tablename, string primaryKeyField, string primaryKeyFieldValue, string updateKeyField, Object updateKeyFieldValue)
        {
            string sql = string.Empty;
            // For ("T", "Id", "5", "Status", 1) this builds update T set Status= @updateKeyField
            // where Id = @primaryKeyField, with 1 and "5" bound.
            sql = "update " + tablename + "  set " + updateKeyField + "= @updateKeyField where  "
                + primaryKeyField + " = @primaryKeyField";
            ParamList.Clear();
            ParamList.Add("@updateKeyField", updateKeyFieldValue);
            ParamList.Add("@primaryKeyField", primaryKeyFieldValue);
            DbCommand comm = DaoService.GetDbCommand(m_dbConn, sql.ToString(), ParamList);
            // Binding the transaction makes the update commit or roll back with the caller's other
            // work; the call returns the affected row count.
            comm.Transaction = m_trans;
            return comm.ExecuteNonQuery();
        }
        #endregion
    }
}
