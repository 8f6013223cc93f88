/*
 * Reads evaluation project, rule and paper data through parameterized selects, and saves one
 * evaluation result as a main-table row plus detail rows inside one database transaction. The
 * result tables are not fixed. They are looked up per function number (GNID) in 评测项目结果配置表.
 * GetEvalResultDetailDS stores both table names in instance fields that SaveEvalResult later
 * reads, so it must be called first on the same instance. Each query clears the shared ParamList
 * inherited from DAOBase and then refills it, so parameters never carry over between calls. After
 * the save commits, the project is flagged as complete.
 */
#region using

using System;
using System.Data;
using System.Data.Common;
using MinoLix.AutoCodeRule;
using MinoLix.Common.EmException;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Remind;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using RemObjects.SDK;

#endregion

namespace BraleTor.EvalPaperDisposer
{
    internal class EvalPaperDisposerDAO : DAOBase
    {
        #region 界面UI-专业方法
        /// <summary>
        /// Main and detail result table names, filled from the config row by GetEvalResultDetailDS.
        /// SaveEvalResult builds its insert and its adapter select from them, so they stay empty
        /// until that method has run on this instance.
        /// </summary>
        private string evalResultSaveMainTable = "";
        private string evalResultSaveDetailTable = "";

        /// <summary>
        /// 获取评测项目信息明细视图
        /// <para>评测项目信息明细视图 -- 采用视图（包括评测对象，评测卷编号）符合 评测项目编号=EvalProjId</para>
        /// </summary>
        /// <param name="evalProjId"></param>
        /// <returns></returns>
        public DataSet GetEvalProjInfoDS(string evalProjId)
        {
            #region 获取评测项目信息明细视图

            //1、获取评测项目信息明细视图
            string selSql = SqlUtil.GetSelSql("*", "评测项目明细视图", "评测项目编号=@EvalProjId");

            // ParamList is shared by every method of the class, so it is cleared before this
            // query's own parameters are bound.
            ParamList.Clear();
            ParamList.Add("@EvalProjId", evalProjId);

            //设置SELECT独立的命令参数
            DataSet isWhiteDs = new DataSet();
            isWhiteDs = DataAccess.GetDBDataSet(selSql, ParamList);

            // The result may have zero rows; this method does not check for that, so callers must.
            return isWhiteDs;
            #endregion
        }

        /// <summary>
        /// 获取评测项目信息明细视图
        /// <para>评测项目信息明细视图 -- 采用视图（包括评测对象，评测卷编号）符合 评测项目编号=EvalProjId and 评测卷编号=PaperId</para>
        /// </summary>
        /// <param name="evalProjId"></param>
        /// <param name="paperId"></param>
        /// <returns></returns>
        public DataSet GetEvalProjInfoDS(string evalProjId, string paperId)
        {
            #region 获取评测项目信息明细视图

            //1、获取评测项目信息明细视图
            string selSql = SqlUtil.GetSelSql("*", "评测项目明细视图", "评测项目编号=@EvalProjId and 评测卷编号=@PaperId");

            // Same view as the single-argument overload, narrowed by paper so that only the rows
            // of one paper within the project come back.
            ParamList.Clear();
            ParamList.Add("@EvalProjId", evalProjId);
            ParamList.Add("@PaperId", paperId);

            //设置SELECT独立的命令参数
            DataSet isWhiteDs = new DataSet();
            isWhiteDs = DataAccess.GetDBDataSet(selSql, ParamList);

            return isWhiteDs;
            #endregion
        }

        /// <summary>
        /// <para>检测评测对象-评测卷-评测结果中是否存在记录</para>
        /// </summary>
        /// <returns></returns>
        public bool CheckTheResultBeDisoposed(int GNID, string evalProjID, string paperId, string evalObjID)
        {
            // Reports whether the given object already has a result for this project and paper.
            // Only the main table name is read, and unlike GetEvalResultDetailDS it does not set
            // the instance fields.
            bool returnResult = false;

            //获取评测项目结果配置表
            DataSet evalResultConfigDs = GetEvalResultConfigDS(GNID);

            //若没有找到当前功能关联信息，则抛出异常;
            if (DataSetUtil.IsEmptyRows(evalResultConfigDs))
            {
                // A function number without a config row throws here, and nothing in this method
                // catches it, so the exception reaches the caller.
                throw new Exception("当前功能没有配置评测项目结果表！！" + GNID.ToString());
            }
            #region 获取评测项目结果配置的主表名
            //1.获取评测项目结果配置的主表名
            string saveEvalMainTableName = evalResultConfigDs.Tables[0].Rows[0]["SaveEvalMainTableName"].ToString();

            #endregion

            #region 根据配置，查询对应表
            //2、查询评测结果主表中的记录
            string selSql = SqlUtil.GetSelSql("*", saveEvalMainTableName, "评测项目编号=@evalProjID and 评测对象编号=@evalObjID and 评测卷编号=@paperId");
            ParamList.Clear();
            ParamList.Add("@evalProjID", evalProjID);
            ParamList.Add("@evalObjID", evalObjID);
            ParamList.Add("@paperId", paperId);

            //设置SELECT独立的命令参数
            DataSet ds = DataAccess.GetDBDataSet(CommandType.Text, selSql, ParamList);

            // Any matching row counts, so duplicates for the same project, object and paper still
            // give true; only zero rows gives false.
            if (DataSetUtil.IsEmptyRows(ds))
            {
                returnResult = false;
            }
            else
            {
                returnResult = true;
            }

            return returnResult;
            #endregion
        }

        /// <summary>
        /// 获取评测项目信息明细视图
        /// <para>评测项目信息明细视图 -- 采用视图（包括评测对象，评测卷编号）符合 评测项目编号=EvalProjId and 评测卷编号=PaperId</para>
        /// </summary>
        /// <param name="evalProjId"></param>
        /// <param name="paperId"></param>
        /// <returns></returns>
        public DataSet GetEvalProjDetailInfoDS(string evalProjId, string paperId)
        {
            #region 获取评测项目信息明细视图

            //1、获取评测项目信息明细视图
            string selSql = SqlUtil.GetSelSql("*", "EvalProjInfoView", "评测项目编号=@EvalProjId and 评测卷编号=@PaperId");

            // Same filter as the two-argument GetEvalProjInfoDS, but run against EvalProjInfoView
            // instead of 评测项目明细视图, so the columns returned depend on that view.
            ParamList.Clear();
            ParamList.Add("@EvalProjId", evalProjId);
            ParamList.Add("@PaperId", paperId);

            //设置SELECT独立的命令参数
            DataSet isWhiteDs = new DataSet();
            isWhiteDs = DataAccess.GetDBDataSet(selSql, ParamList);

            return isWhiteDs;
            #endregion
        }

        /// <summary>
        /// 获取评测标准明细-评测标准对应的分数明细（采用视图控制评测标准编号等于EvalRuleId）
        /// </summary>
        /// <param name="ruleId"></param>
        public DataSet GetEvalRule(string ruleId)
        {
            #region 获取评测标准明细（采用视图）

            //1、获取评测标准明细（采用视图:[评测标准明细视图]）
            string selSql = SqlUtil.GetSelSql("*", "评测标准明细视图", "评测标准编号=@EvalRuleId");

            ParamList.Clear();
            ParamList.Add("@EvalRuleId", ruleId);

            //设置SELECT独立的命令参数
            DataSet isWhiteDs = new DataSet();
            isWhiteDs = DataAccess.GetDBDataSet(selSql, ParamList);

            return isWhiteDs;
            #endregion

        }

        /// <summary>
        /// <para>获取评测执行明细视图（采用视图:[评测执行明细视图]）-由于此时还没有添加评测项目结果，所以此时采用的是评测出卷表而没有联合评测项目结果表</para>
        /// </summary>
        /// <param name="evalProjId">评测项目编号EvalProjId</param>
        /// <param name="paperId">评测卷编号PaperId</param>
        public DataSet GetQuestionScore(string evalProjId, string paperId)
        {
            #region 获取评测执行明细视图（采用视图:[评测执行明细视图]）-由于此时还没有添加评测项目结果，所以此时采用的是评测出卷表而没有联合评测项目结果表

            //1、获取评测执行明细视图（采用视图:[评测执行明细视图]）
            string selSql = SqlUtil.GetSelSql("*", "评测执行明细视图", "评测项目编号=@EvalProjId and 评测卷编号=@PaperId");

            ParamList.Clear();
            ParamList.Add("@EvalProjId", evalProjId);
            ParamList.Add("@PaperId", paperId);

            //设置SELECT独立的命令参数
            DataSet isWhiteDs = new DataSet();
            isWhiteDs = DataAccess.GetDBDataSet(selSql, ParamList);

            return isWhiteDs;
            #endregion
        }


        /// <summary>
        /// 获取当前界面空的评测结果明细（评测项目结果明细）
        /// </summary>
        /// <param name="GNID">当前功能的功能编号</param>
        public DataSet GetEvalResultDetailDS(int GNID)
        {
            //获取评测项目结果配置表
            DataSet evalResultConfigDs = GetEvalResultConfigDS(GNID);

            //若没有找到当前功能关联信息，则抛出异常;
            if (DataSetUtil.IsEmptyRows(evalResultConfigDs))
            {
                throw new Exception("当前功能没有配置评测项目结果表！！" + GNID.ToString());
            }
            #region 获取评测项目结果配置的主表及明细表名
            //1.获取评测项目结果配置的主表及明细表名
            evalResultSaveMainTable = evalResultConfigDs.Tables[0].Rows[0]["SaveEvalMainTableName"].ToString();
            evalResultSaveDetailTable = evalResultConfigDs.Tables[0].Rows[0]["SaveEvalDetailTableName"].ToString();

            #endregion

            #region 根据配置，获取明细表的空结构
            //2、构造只取表结构的查询语句（明细表）
            string selSql = SqlUtil.GetSelSql("*", evalResultSaveDetailTable, "1<>1");

            ParamList.Clear();
            //设置SELECT独立的命令参数
            DataSet ds = new DataSet();
            ds = DataAccess.GetDBDataSet(selSql, ParamList);

            return ds;
            #endregion
        }

        /// <summary>
        /// <para>检查功能编号GNID对应的评测项目结果配置是否存在</para>
        /// </summary>
        /// <returns></returns>
        private DataSet GetEvalResultConfigDS(int GNID)
        {
            //1.检查功能编号GNID对应的评测项目结果配置是否存在
            string selSql = SqlUtil.GetSelSql("*", "评测项目结果配置表", "GNID=@GNID");

            // Returns all config rows for the GNID. Both callers in this class treat zero rows as
            // a configuration error and read only row 0.
            ParamList.Clear();
            ParamList.Add("@GNID", GNID);

            //设置SELECT独立的命令参数
            DataSet ds = new DataSet();
            ds = DataAccess.GetDBDataSet(selSql, ParamList);

            return ds;
        }

        /// <summary>
        /// 保存评测结果
        /// </summary>
        /// <returns></returns>
        public bool SaveEvalResult(int GNID, string evalProjId, string evalObjectId, string paperId, float paperScore, DataSet detailDS, out string errMsg)
        {
            // Returns true only after the main row and all detail rows have committed. On any
            // failure the error is logged, its full text (e.ToString) goes to errMsg and false is
            // returned, so no exception leaves this method.
            string newId = "";
            errMsg = "";

            try
            {
                //1.生成评测项目结果编号
                AutoCodeBuilder acb = new AutoCodeBuilder();
                acb.DataBaseInf = this.DataAccess;
                bool getCodeResult = acb.CreateNewCode(evalResultSaveMainTable, "评测项目结果编号", out newId);
                if (!getCodeResult)    //如果生成编号失败
                {
                    newId = Guid.NewGuid().ToString();
                }

                //2.获取评测项目的责任人
                DataSet evalProjectDs = GetEvalProjectByEvalProjID(evalProjId);
                string zrrCode = "";
                if (DataSetUtil.IsEmptyRows(evalProjectDs))
                {
                    throw new Exception("没有找到评测项目!");
                }
                else
                {
                    zrrCode = evalProjectDs.Tables[0].Rows[0]["责任人"].ToString();
                }

                DbTransaction transaction;
                // A separate connection from GetTransDbConn carries the transaction. Each command
                // below is attached to it so that the main row and the detail rows commit or roll
                // back together.
                DbConnection transConn = this.DaoService.GetTransDbConn();
                transConn.Open();
                transaction = transConn.BeginTransaction();//开始事物

                try
                {
                    DbCommand cmd = null;

                    //3.存储评测项目结果主表语句
                    string recordInsertSql = SqlUtil.GetInsertsql(evalResultSaveMainTable, "评测项目结果编号,评测项目编号,评测对象编号,评测卷编号,评测结果,责任人,录入人编号,登记日期,修改日期",
                                                                  "@Id,@EvalProjId,@EvalObjectId,@PaperId,@PaperScore,@ZrrCode,@InputManCode,@Dengjirq,@LastEditDate");

                    ParamList.Clear();
                    ParamList.Add("@Id", newId);
                    ParamList.Add("@EvalProjId", evalProjId);
                    ParamList.Add("@EvalObjectId", evalObjectId);
                    ParamList.Add("@PaperId", paperId);
                    ParamList.Add("@PaperScore", paperScore);
                    ParamList.Add("@ZrrCode", zrrCode);
                    // The project's owner is written both as 责任人 and as 录入人编号.
                    ParamList.Add("@InputManCode", zrrCode);
                    // 登记日期 keeps only today's date (time 00:00), while 修改日期 keeps the full current
                    // time.
                    ParamList.Add("@Dengjirq", DateTime.Now.Date);
                    ParamList.Add("@LastEditDate", DateTime.Now);

                    cmd = this.DaoService.GetDbCommand(transConn, recordInsertSql, ParamList);
                    cmd.Transaction = transaction;
                    cmd.ExecuteNonQuery();

                    //4.评测结果表-明细表：更新
                    string sql_UpdateEvalResultDetail = SqlUtil.GetSelSql("*", evalResultSaveDetailTable, "评测项目结果编号=@Id");                       //适配器查询语句

                    ParamList.Clear();
                    ParamList.Add("@Id", newId);
                    cmd = this.DaoService.GetDbCommand(transConn, sql_UpdateEvalResultDetail, ParamList);

                    DbDataAdapter da = this.DaoService.GetDBDataAdapter();
                    da.SelectCommand = cmd;
                    da.SelectCommand.Transaction = transaction; //给适配器的查询命令加上事务信息

                    DbCommandBuilder commandBuilder = this.DaoService.GetDBCommandBuilder(da);
                    DataSet ds = new DataSet();
                    da.Fill(ds);                                //在Fill方法的执行路上添加事务，不然数据库会锁死
                    // Each incoming row is copied by position into a new row of the filled table,
                    // and its 评测项目结果编号 is then overwritten with newId to link it to the main row.
                    // detailDS must therefore have the detail table's columns in the same order;
                    // any old id in a copied row is replaced. An empty detailDS adds no rows, and
                    // only the main row is saved.
                    foreach (DataRow oldDr in detailDS.Tables[0].Rows)
                    {
                        DataRow newDr = ds.Tables[0].NewRow();
                        newDr.ItemArray = oldDr.ItemArray;
                        newDr["评测项目结果编号"] = newId;
                        ds.Tables[0].Rows.Add(newDr);
                    }

                    // Rows added through NewRow and Rows.Add are in the Added state, so Update
                    // sends them as inserts generated by the command builder created for this
                    // adapter.
                    da.UpdateCommand = commandBuilder.GetUpdateCommand();
                    da.UpdateCommand.Transaction = transaction;//给适配器的更新命令加上事务信息

                    da.Update(ds);

                    // Commit comes before MarkEvalProjectComplete, which runs through DataAccess
                    // rather than transConn, so the completion flag is not part of this
                    // transaction.
                    transaction.Commit();
                    //5.修改评测项目为‘已完成’
                    this.MarkEvalProjectComplete(evalProjId);

                    return true;
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    errMsg = e.ToString();
                    ExceptionHandler.GetMessageAndLogByException(e);
                    return false;
                }
                finally
                {
                    // The connection is closed on both the success path and the failure path.
                    transConn.Close();
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.GetMessageAndLogByException(e);
                errMsg = e.ToString();
                return false;
            }
        }

        /// <summary>
        /// 将评测项目-完成状态改为完成
        /// </summary>
        /// <param name="evalProjId"></param>
        private void MarkEvalProjectComplete(string evalProjId)
        {
            // Sets 完成标志 to 1 on every project row with this id; repeating the call leaves the same
            // value.
            string updateSql = SqlUtil.GetUpdatesql("评测项目表", "完成标志=1", "评测项目编号=@EvalProjID");
            ParamList.Clear();
            ParamList.Add("@EvalProjID", evalProjId);
            DataAccess.ExecuteNonQuery(CommandType.Text, updateSql, ParamList);
        }

        /// <summary>
        /// 通过评测项目编号获取评测项目信息
        /// </summary>
        /// <param name="evalProjId"></param>
        /// <returns></returns>
        private DataSet GetEvalProjectByEvalProjID(string evalProjId)
        {
            string selSql = SqlUtil.GetSelSql("*", "评测项目表", "评测项目编号=@EvalProjID");

            ParamList.Clear();
            ParamList.Add("@EvalProjID", evalProjId);

            //设置SELECT独立的命令参数
            DataSet ds = new DataSet();
            ds = DataAccess.GetDBDataSet(selSql, ParamList);

            return ds;
        }
        
        /// <summary>
        /// 通过评测项目编号找到评测对象
        /// </summary>
        /// <param name="evalProjId"></param>
        /// <returns></returns>
        public DataSet GetEvalObjByEvalProjID(string evalProjId)
        {
            // Returns every evaluation object tied to the project, possibly none.
            string selSql = SqlUtil.GetSelSql("*", "评测对象表", "评测项目编号=@EvalProjID");

            ParamList.Clear();
            ParamList.Add("@EvalProjID", evalProjId);

            //设置SELECT独立的命令参数
            DataSet ds = new DataSet();
            ds = DataAccess.GetDBDataSet(selSql, ParamList);

            return ds;
        }

        #endregion
    }
}
