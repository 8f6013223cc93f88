/*
 * Stores, per function code, the fields offered by default in the advanced search, as
 * EMLoadMoreSearchConfig rows holding FunCode and SearchField. GetConfig returns those rows as
 * XML; UpdateConfig replaces them all, either deleting through DeleteConfig when the list is empty
 * or deleting and reinserting inside one transaction. Errors come back through return values and
 * errMsg rather than as exceptions.
 */
using System;
using System.Data;
using System.Data.Common;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.Logic.FunModuleMulSearchDefField
{
    internal class FunModuleMulSearchDefFieldDAO : MinoLix.DA.DAOBase
    { 
        /// <summary>
        /// 获取默认高级检索字段
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetConfig(int funId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = "";
            errMsg = "";

            string strsql = SqlUtil.GetSelSql("*", "EMLoadMoreSearchConfig", "FunCode=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            try
            {
                DataSet ds = new DataSet();
                ds = DataAccess.GetDBDataSet(strsql, ParamList);
                // Any exception, including one from the conversion, yields false with only the
                // exception message in errMsg; dataXml stays empty.
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 更新默认高级检索字段设置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="searchFields"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateConfig(int funId, string searchFields, out string errMsg)
        {
            // A null or empty list clears the setting instead of inserting anything.
            if (string.IsNullOrEmpty(searchFields))
            {
                if (DeleteConfig(funId))
                {
                    errMsg = "";
                    return true;
                }
                else
                {
                    errMsg = "删除失败！";
                    return false;
                }
            }
            else
            {
                // Each comma-separated piece becomes one row as written, untrimmed: "a,,a" inserts
                // three rows, the empty field and the duplicate included.
                string[] arrSearchFields = searchFields.Split(',');
                DbConnection conn = DaoService.GetTransDbConn();
                DbTransaction tran = null;
                try
                {
                    // Delete and reinsert share one transaction, so a failure rolls back to the
                    // previous field list.
                    conn.Open();
                    tran = conn.BeginTransaction();
                    string delSql = SqlUtil.GetDelsql("EMLoadMoreSearchConfig", "FunCode=@funId");
                    ParamList.Clear();
                    ParamList.Add("@funId", funId);
                    DbCommand delCmd = DaoService.GetDbCommand(conn, delSql, ParamList);
                    delCmd.Transaction = tran;
                    delCmd.ExecuteNonQuery();

                    DataSet dataSet = new DataSet();
                    DbDataAdapter dapter = DaoService.GetDBDataAdapter();
                    string strSql = SqlUtil.GetSelSql("*", "EMLoadMoreSearchConfig", "FunCode=@funId");
                    ParamList.Clear();
                    ParamList.Add("@funId", funId);
                    DbCommand cmd = DaoService.GetDbCommand(conn, strSql, ParamList);
                    cmd.Transaction = tran;
                    dapter.SelectCommand = cmd;
                    DbCommandBuilder cmdBuilder = DaoService.GetDBCommandBuilder(dapter);

                    // Runs inside the transaction after the delete, so the fill sees no rows and
                    // only supplies the table schema for the new rows.
                    dapter.Fill(dataSet);
                    for (int i = 0; i < arrSearchFields.Length; i++)
                    {

                        DataRow row = dataSet.Tables[0].NewRow();
                        row["FunCode"] = funId;
                        row["SearchField"] = arrSearchFields[i];
                        dataSet.Tables[0].Rows.Add(row);
                    }

                    DbCommand updatecmd = cmdBuilder.GetUpdateCommand();
                    updatecmd.Transaction = tran;
                    // The new rows are in the Added state, so Update sends one insert per row
                    // through the command-builder-generated commands before the commit.
                    dapter.Update(dataSet);
                    tran.Commit();
                    errMsg = "";
                    return true;
                }
                catch (Exception ex)
                {
                    if (tran != null)
                        tran.Rollback();
                    // Unlike GetConfig, this reports the full exception text, stack trace
                    // included.
                    errMsg = ex.ToString();
                    return false;
                }
                finally
                {
                    // The connection comes from DaoService for this call and is closed on every
                    // path, success or failure.
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 删除以往设置
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        private bool DeleteConfig(int funId)
        {
            // Deleting zero rows still counts as success; any exception is swallowed and reported
            // only as false.
            try
            {
                string strSql = SqlUtil.GetDelsql("EMLoadMoreSearchConfig", "FunCode=@funId");
                ParamList.Clear();
                
                ParamList.Add("@funId", funId);

                DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
