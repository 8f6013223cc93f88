/*
 * Reads and writes database rows for detail-alteration configuration and for arbitrary tables,
 * using the DaoService and ParamList inherited from DAOBase. The read methods build a SELECT with
 * SqlUtil, bind named parameters into ParamList and return the DataSet from
 * DaoService.GetDBDataSet. The write methods and ExecProcedure instead run a DbCommand on a
 * connection and transaction that the caller supplies, so the caller opens the connection and
 * decides whether to commit or roll back. All methods of an instance share one ParamList, which is
 * why each method that uses it clears it first.
 */
using System;
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using System.Data.Common;
using MinoLix.Util.Str;


namespace ContractMgrService
{
    public class DetailAlterationDAO : DAOBase
    {

        /// <summary>
        ///   获取档案变更配置信息
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <returns>档案变更配置信息</returns>
        public DataSet GetDetailAlterationConfigDataByFunId(int funId)
        {
            // Selects every column of the configuration view for rows whose SourceGNID equals the
            // function ID. An unmatched ID yields a DataSet with no rows.
            string strsql = SqlUtil.GetSelSql("*", "EMDetailAlterationConfigView",
                                              "SourceGNID=@funID");
            // Clearing drops parameters left over from an earlier call on this instance, which
            // would otherwise be sent along with @funID.
            ParamList.Clear();
            ParamList.Add("@funID", funId);
            return DaoService.GetDBDataSet(strsql, ParamList);
        }

        /// <summary>
        ///   获取主数据表配置的功能相关模块添加数据按钮配置信息
        /// </summary>
        /// <param name="funId">数据功能ID</param>
        /// <returns>按钮配置信息</returns>
        public DataSet GetEMModuleRelationAddDataBtnConfigByFunId(int funId)
        {
            // Uses the same query shape as the method above, but reads the copy-data configuration
            // filtered on MainFunID.
            string strsql = SqlUtil.GetSelSql("*", "EMModuleRelationCopyDataConfig",
                                               "MainFunID=@funID");
            ParamList.Clear();
            ParamList.Add("@funID", funId);
            return DaoService.GetDBDataSet(strsql, ParamList);
        }

        /// <summary>
        /// 获取档案变更配置
        /// </summary>
        /// <param name="schemaID"></param>
        /// <returns></returns>
        public DataSet GetConfig(int schemaID)
        {
            // Filters the same view as GetDetailAlterationConfigDataByFunId, but by SchemaID
            // instead of SourceGNID.
            string strsql = SqlUtil.GetSelSql("*", "EMDetailAlterationConfigView",
                                              "SchemaID=@SchemaID");
            ParamList.Clear();
            ParamList.Add("@SchemaID", schemaID);
            return DaoService.GetDBDataSet(strsql, ParamList);
        }

        /// <summary>
        ///  获取明细表主键字段名
        /// </summary>
        /// <param name="masterGNID">主数据表GNID</param>
        /// <param name="detailGNID">明细表GNID</param>
        /// <returns>主键字段名</returns>
        public string GetDetailKeyFieldName(Int32 masterGNID, Int32  detailGNID)
        {
            // Both GNIDs must match, so one master table can map to several detail tables, each
            // with its own key field.
            string strsql = SqlUtil.GetSelSql("DetailTableKeyFieldName", "EMSysModuleDetailConfig",
                                              "MasterTableGNID=@MasterTableGNID and DetailTableGNID=@DetailTableGNID");
            ParamList.Clear();
            ParamList.Add("@MasterTableGNID", masterGNID);
            ParamList.Add("@DetailTableGNID", detailGNID);
            DataSet dsInfo = DaoService.GetDBDataSet(strsql, ParamList);
            // Only the first matching row is read. With no rows the caller gets string.Empty
            // rather than null, so an unconfigured pair such as (5, 9) returns "".
            if (!dsInfo.IsEmptyRows())
            {
                return dsInfo.Tables[0].Rows[0].EMGet<string>("DetailTableKeyFieldName");
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取数据库表的相应字段
        /// </summary>
        /// <param name="outFields"></param>
        /// <param name="tableName"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public DataSet GetTableData(string outFields, string tableName, string whereStr)
        {
            // The output fields, table name and where clause are used as given, and no parameters
            // are bound, so any values must already be written into whereStr.
            string strsql = SqlUtil.GetSelSql(outFields,tableName,whereStr );
            ParamList.Clear();
            return DaoService.GetDBDataSet(strsql,ParamList);
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="con"></param>
        /// <param name="trans"></param>
        /// <param name="tableName"></param>
        /// <param name="fieldList"></param>
        /// <param name="valueList"></param>
        public void Add(DbConnection con, DbTransaction trans, string tableName, string fieldList, string valueList)
        {
            // fieldList and valueList go into the statement as given, with an empty ParamList, so
            // the values must already be in SQL form.
            string strsql = SqlUtil.GetInsertsql(tableName, fieldList, valueList);
            ParamList.Clear();
            DbCommand insertDBCommand = DaoService.GetDbCommand(con, strsql, ParamList);
            // Attaching the caller's transaction makes this insert commit or roll back together
            // with the other writes in that transaction.
            insertDBCommand.Transaction = trans;
            insertDBCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// 修改数据库
        /// </summary>
        /// <param name="con"></param>
        /// <param name="trans"></param>
        /// <param name="tableName"></param>
        /// <param name="fieldValues"></param>
        /// <param name="whereStr"></param>
        public void Update(DbConnection con, DbTransaction trans, string tableName, string fieldValues, string whereStr)
        {
            // fieldValues holds the assignment text and whereStr the condition, and both are used
            // as given with no bound parameters.
            string strsql = SqlUtil.GetUpdatesql(tableName, fieldValues, whereStr);
            ParamList.Clear();
            DbCommand insertDBCommand = DaoService.GetDbCommand(con, strsql, ParamList);
            insertDBCommand.Transaction = trans;
            insertDBCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// 删除数据库数据
        /// </summary>
        /// <param name="con"></param>
        /// <param name="trans"></param>
        /// <param name="tableName"></param>
        /// <param name="whereStr"></param>
        public void Delete(DbConnection con, DbTransaction trans, string tableName, string whereStr)
        {
            // Rows matching whereStr are deleted inside the caller's transaction, and nothing is
            // committed here.
            string strsql = SqlUtil.GetDelsql(tableName, whereStr);
            ParamList.Clear();
            DbCommand insertDBCommand = DaoService.GetDbCommand(con, strsql, ParamList);
            insertDBCommand.Transaction = trans;
            insertDBCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="ProcedureName">存储过程名称</param>
        public void ExecProcedure(string ProcedureName,EMParameterList ParameterList,DbConnection con,DbTransaction trans)
        {
            // The caller's parameter list is used instead of ParamList, so ParamList is left
            // untouched. Setting CommandType to StoredProcedure makes ProcedureName be read as a
            // procedure name rather than as SQL text.
            DbCommand curDBCommand = DaoService.GetDbCommand(con,ProcedureName,ParameterList);
            curDBCommand.CommandType = CommandType.StoredProcedure;
            curDBCommand.Transaction = trans;
            curDBCommand.ExecuteNonQuery();
     
        }

    }
}
