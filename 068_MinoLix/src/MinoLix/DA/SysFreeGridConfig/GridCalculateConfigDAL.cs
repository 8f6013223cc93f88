/*
 * Stores and reads per-user column settings for a function's free grid in SysFreeGridConfig, where
 * GNID and 责任人 select one user's rows for one function. Every method catches exceptions, logs them
 * and returns false instead of throwing. Only DeleteSysFreeGridConfig hands the error message back
 * to the caller. GetSysFreeGridConfig and GetTableSchema fill DataSets with schema, and Update
 * writes a changed DataTable back through a data adapter.
 */
using System;
using System.Data;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.DA.SysFreeGridConfig
{
    public class GridCalculateConfigDAL : DAOBase
    {
        /// <summary>
        /// 删除自由表格配置数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="errMsg">out</param>
        /// <returns></returns>
        public bool DeleteSysFreeGridConfig(int funId, string userID, out string errMsg)
        {
            // The result stays false when no row matched, so deleting settings that were never
            // saved returns false with an empty errMsg.
            bool EnableDelete = false;
            errMsg = "";
           
            try
            {
                String sql = SqlUtil.GetDelsql("SysFreeGridConfig", "GNID=@GNID AND 责任人=@责任人");
                ParamList.Clear();
                ParamList.Add("@GNID", funId);
                ParamList.Add("@责任人", userID);
                if (DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0)
                {

                    EnableDelete = true;
                }
            }
            catch (Exception ex) { errMsg = ExceptionHandler.GetMessageAndLogByException(ex); EnableDelete = false; }
            return EnableDelete;
        }

        /// <summary>
        /// 保存计算列配置
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="isUse"></param>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool SaveSysFreeGridConfig(string columnName, string isUse, int funId, string userId)
        {
            bool IsSave = false;

            try
            {
                // The six columns and six parameters are listed in the same order, so the two
                // lists must be changed together.
                string sql = SqlUtil.GetInsertsql("SysFreeGridConfig", "字段名称,运算类型,GNID,责任人,视图名称,页面名称", "@FieldName,@countType,@GNID,@principalID,@viewName,@PageName");
                ParamList.Clear();
                ParamList.Add("@FieldName", columnName);
                // isUse is stored in 运算类型 exactly as given.
                ParamList.Add("@countType", isUse);
                ParamList.Add("@GNID", funId);
                ParamList.Add("@principalID", userId);
                // Both names are derived from funId. For funId 12, they become
                // "DataControllerForm12" and "Dataset12".
                ParamList.Add("@viewName", "DataControllerForm" + funId);
                ParamList.Add("@PageName", "Dataset" + funId);
                if (DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0)
                {
                    IsSave = true;
                }
            }
            catch (Exception ex)
            {
                // The logged message is discarded, so callers see only false.
                ExceptionHandler.GetMessageAndLogByException(ex);
                IsSave = false;
            }
          
            return IsSave;
        }

        public bool GetTableSchema(string tableOrViewName, out DataSet pods) 
        {
            bool EnableGetConfigData = false;
            pods = null;
            string sql;

            try
            {
                // Because 1<>1 is never true, the query returns no rows but still gives the column
                // schema of the table or view.
                sql = SqlUtil.GetSelSql("*", tableOrViewName, "1<>1");

                DataSet ods = DataAccess.GetDBDataSetWithSchema(sql, null, SchemaType.Mapped);
                pods = ods;
                EnableGetConfigData = true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                // On failure pods stays null, so callers must check the return value before using
                // it.
                EnableGetConfigData = false;
            }
            return EnableGetConfigData;
        }
        
        /// <summary>
        /// 获取已经保存的配置信息
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="pods">out</param>
        /// <returns>成功标识</returns>
        public bool GetSysFreeGridConfig(int funId, string userId, out DataSet pods)
        {
            bool IsGet = false;
            pods = null;
            try
            {
                // Rows come back ordered by 编号.
                string sql = SqlUtil.GetSelSql("*", "SysFreeGridConfig", "GNID=@GNID and 责任人=@userId", "编号");
                ParamList.Clear();
                ParamList.Add("@GNID", funId);
                ParamList.Add("@userId", userId);
                DataSet ods = this.DataAccess.GetDBDataSetWithSchema(sql, ParamList, SchemaType.Mapped);
                pods = ods;
                IsGet = true;
             }
            catch (Exception ex) { ExceptionHandler.GetMessageAndLogByException(ex); IsGet = false; }
            return IsGet;
        }

        /// <summary>
        /// 根据数据进行更新
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public bool Update(DataTable dataTable)
        {
            try
            {
                // Uses the same no-row query. The adapter's SELECT defines the table's columns,
                // from which the command builder derives its insert, update and delete statements.
                string sql = SqlUtil.GetSelSql("*", "SysFreeGridConfig", "1<>1");

                System.Data.Common.DbDataAdapter dbDataAdap = this.DaoService.GetDBDataAdapter();
                DaoService.GetDBCommandBuilder(dbDataAdap);

                dbDataAdap.SelectCommand = this.DaoService.GetDbCommand();
                dbDataAdap.SelectCommand.CommandText = sql;

                // Each row's RowState decides the statement: Added rows are inserted, Modified
                // rows are updated and Deleted rows are deleted. Unchanged rows are skipped.
                dbDataAdap.Update(dataTable);

                return true;
            }
            catch (Exception exp)
            {
                // Logged through ErrLogger rather than ExceptionHandler, and no message reaches
                // the caller.
                ErrLogger.Error(exp);
                return false;
            }
        }

    }
}
