/*
 * Provides data access for project node plans, general plans and Gantt task changes, using
 * DAOBase's DaoService and the shared ParamList. Each read method builds a single-table SELECT
 * with SqlUtil, clears ParamList, adds its parameters and returns the DataSet. The task and action
 * reads depend on ConfigDr, a configuration row that GetProjectNodeData or SaveDirtyTasks must
 * assign first. SaveDirtyTasks writes one change header row and one detail row per changed task
 * inside a single transaction. It uses workDayBiz, loaded at construction with non-working days
 * and work time spans, to turn a start time plus effort hours into an end time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoLix.DA;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.GanttSilverlight;
using System.Data.Common;
using MinoLix.Common.EmException;
using System.Text.RegularExpressions;

using MinoLix.AutoCodeRule;
using EMOnWorkTime;

public class ProjectNodePlanDAO : DAOBase
{
    /// <summary>
    /// Working calendar that turns a start time plus effort hours into an end time, and two moments
    /// into worked time; it is built once per instance from two database reads.
    /// </summary>
    EMWorkDayBiz workDayBiz;
    /// <summary>
    /// Configuration row whose fields name the views, tables and columns used by the task queries
    /// and change inserts; it is null until GetProjectNodeData or SaveDirtyTasks sets it.
    /// </summary>
    private DataRow ConfigDr;
	public ProjectNodePlanDAO()
	{
        // Every new instance reads the non-working-day and work-timespan tables here, before any
        // other method can run.
        workDayBiz = new EMWorkDayBiz(GetNoWorkDays(), GetWorkTimeSpanDS());
	}

    public DataSet GetTaskExec(string projectNodeID)
    {
        // Both the view name and the key column come from ConfigDr, so ConfigDr must be set first;
        // only the node ID is passed as a parameter.
        string sql = SqlUtil.GetSelSql("*", ConfigDr.EMGet<string>("ActionViewName"), ConfigDr.EMGet<string>("TaskActionMapField") + "=@NodeID");
        // ParamList is shared by every method on this instance, and clearing it keeps the previous
        // query's parameters out of this one.
        this.ParamList.Clear();
        this.ParamList.Add("@NodeID", projectNodeID);

        DataSet actionDS = DaoService.GetDBDataSet(sql, this.ParamList);
        return actionDS;
    }

    public DataSet GetTasks(string projectNodeID)
    {
        string sql = SqlUtil.GetSelSql("*", ConfigDr.EMGet<string>("TskDetailViewName"), ConfigDr.EMGet<string>("TaskActionMapField") + "=@NodeID");
        this.ParamList.Clear();
        this.ParamList.Add("@NodeID", projectNodeID);
        DataSet taskDS = DaoService.GetDBDataSet(sql, this.ParamList);
        return taskDS;
    }

    public DataSet GetProjectNodeData(DataRow configRow, string projectNodeID)
    {
        // ConfigDr must be assigned before the two queries below, because they read their view and
        // column names from it.
        ConfigDr = configRow;
        DataSet taskDS = GetTasks(projectNodeID);
        DataSet actionDS = GetTaskExec(projectNodeID);

        // The tables are merged only when the task query returned at least one row and the action
        // query returned a table; otherwise the task DataSet comes back with its original table
        // names. The action table is copied because a DataTable that already belongs to one
        // DataSet cannot be added to another.
        if (taskDS.Tables.Count > 0 && taskDS.Tables[0].Rows.Count > 0 && actionDS.Tables.Count > 0)
        {
            taskDS.Tables[0].TableName = "Task";
            actionDS.Tables[0].TableName = "Action";
            taskDS.Tables.Add(actionDS.Tables[0].Copy());
        }
        return taskDS;
    }
    /// <summary>
    /// 计划任务设置增加，性能设置
    /// </summary>
    /// <param name="gnid"></param>
    /// <returns></returns>
    public DataSet GetGanttTurnOnConfig(int gnid)
    {
        string sql = SqlUtil.GetSelSql("*", "EMGanttTurnOnConfigView", "TaskGNID=@TaskGNID");
        this.ParamList.Clear();
        this.ParamList.Add("@TaskGNID", gnid);
        DataSet ganttTurnOnConfigDS = DaoService.GetDBDataSet(sql, this.ParamList);
        return ganttTurnOnConfigDS;
    }
    /// <summary>
    /// 计划任务设置变更延伸功能配置
    /// </summary>
    /// <param name="gnid"></param>
    /// <returns></returns>
    public DataSet GetPlanTaskTurnOnCfgByPlanGNID(int gnid)
    {
        string sql = SqlUtil.GetSelSql("*", "EMPlanTaskTurnOnConfigView", "PlanGNID=@PlanGNID");
        this.ParamList.Clear();
        this.ParamList.Add("@PlanGNID", gnid);
        DataSet planTaskTurnOnCfgByPlanGNID = DaoService.GetDBDataSet(sql, this.ParamList);
        return planTaskTurnOnCfgByPlanGNID;
    }

    public DataSet GetPlanTaskTurnOnCfgByTaskGNID(int gnid)
    {
        string sql = SqlUtil.GetSelSql("*", "EMPlanTaskTurnOnConfigView", "TaskGNID=@TaskGNID");
        this.ParamList.Clear();
        this.ParamList.Add("@TaskGNID", gnid);
        DataSet planTaskTurnOnCfgByPlanGNID = DaoService.GetDBDataSet(sql, this.ParamList);
        return planTaskTurnOnCfgByPlanGNID;
    }

    public DataSet GetPlanTaskTurnOnCfgByAlterGNID(int gnid)
    {
        string sql = SqlUtil.GetSelSql("*", "EMPlanTaskTurnOnConfigView", "AlterGNID=@AlterGNID");
        this.ParamList.Clear();
        this.ParamList.Add("@AlterGNID", gnid);
        DataSet planTaskTurnOnCfgByPlanGNID = DaoService.GetDBDataSet(sql, this.ParamList);
        return planTaskTurnOnCfgByPlanGNID;
    }

    public DataSet GetModuleDataByPKey(string tableName, string pKey, string pValue, string orderField)
    {
        // The parameter name is built from the key column: for example, pKey "ID" gives the filter
        // ID=@ID and the parameter @ID. tableName and pKey go into the SQL text as given, and only
        // pValue is passed as a parameter.
        string sql = SqlUtil.GetSelSql("*", tableName, pKey + "=@" + pKey, orderField);
        this.ParamList.Clear();
        this.ParamList.Add("@" + pKey, pValue);
        DataSet ganttTurnOnConfigDS = DaoService.GetDBDataSet(sql, this.ParamList);
        return ganttTurnOnConfigDS;
    }

    public DataSet GetModuleDataByPKey(string tableName, string pKey, string pValue)
    {
        string sql = SqlUtil.GetSelSql("*", tableName, pKey + "=@" + pKey);
        this.ParamList.Clear();
        this.ParamList.Add("@" + pKey, pValue);
        DataSet ganttTurnOnConfigDS = DaoService.GetDBDataSet(sql, this.ParamList);
        return ganttTurnOnConfigDS;
    }
    /// <summary>
    /// 计划任务设置->更改任务->时间->拖动计划任务移动
    /// </summary>
    /// <param name="configRow"></param>
    /// <param name="planNodeID"></param>
    /// <returns></returns>
    public DataSet GetProjectNodePlan(DataRow configRow, string planNodeID)
    {
        string sql = SqlUtil.GetSelSql("*", "项目节点计划细节视图", "节点计划编号=@NodeID");
        this.ParamList.Clear();
        this.ParamList.Add("@NodeID", planNodeID);

        DataSet planNodeDS = DaoService.GetDBDataSet(sql, this.ParamList);
        return planNodeDS;
    }
    /// <summary>
    /// 取通用计划数据
    /// </summary>
    /// <param name="generalPlanID"></param>
    /// <returns></returns>
    public DataSet GetGeneralPlan(string generalPlanID)
    {
        string sql = SqlUtil.GetSelSql("*", "通用计划视图", "通用计划编号=@GeneralPlanID");
        this.ParamList.Clear();
        this.ParamList.Add("@GeneralPlanID", generalPlanID);

        DataSet generalPlanDS = DaoService.GetDBDataSet(sql, this.ParamList);
        return generalPlanDS;
    }
    /// <summary>
    /// 取通用计划所有数据任务数据
    /// </summary>
    /// <param name="generalPlanID"></param>
    /// <returns></returns>
    public DataSet GetGeneralTask(string generalPlanID)
    {
        // Only rows whose 作废标志 is 0 or null are returned, ordered by 任务序号.
        string sql = SqlUtil.GetSelSql("*", "通用任务视图", "通用计划编号=@GeneralPlanID and (作废标志=0 or 作废标志 is null)", "任务序号");
        this.ParamList.Clear();
        this.ParamList.Add("@GeneralPlanID", generalPlanID);

        DataSet generalTaskDS = DaoService.GetDBDataSet(sql, this.ParamList);
        return generalTaskDS;
    }
    /// <summary>
    /// 保存计划任务的变更，更新后的Gantt任务
    /// </summary>
    /// <param name="tasks">可枚举的Gantt任务</param>
    /// <returns>变更编号</returns>
    public string SaveDirtyTasks(IEnumerable<TaskInfo> tasks, int altergnid , string currentUser)
    {
        string autoCode = string.Empty;

        // The change configuration is looked up by altergnid; when it has no rows, the error is
        // logged and null is returned before any code is generated or anything is written.
        DataSet ganttTurnOnConfigDS = GetPlanTaskTurnOnCfgByAlterGNID(altergnid);
        if (ganttTurnOnConfigDS.IsEmptyRows())
        {
            ExceptionHandler.GetMessageAndLogByException(new Exception("没有根据变更功能编号找到配置数据！"));
            return null;
        }
        // From here on, ConfigDr names the header table, the detail table and their columns, both
        // for this call and for later calls on this instance.
        ConfigDr = ganttTurnOnConfigDS.Tables[0].Rows[0];


        // The task with ID 1 is the plan's parent node, and its values fill the header row, so
        // tasks must contain it.
        TaskInfo firstTask = tasks.Where(t => t.ID == 1).FirstOrDefault();

        string _newAutoCode = "";
        AutoCodeBuilder autocodeOp = new AutoCodeBuilder();
        autocodeOp.DataBaseInf = this.DaoService;
        // The new change code is generated before the transaction opens; it becomes the header key
        // and the prefix of every detail GUID.
        autocodeOp.CreateNewCode(ConfigDr.EMGet<string>("AlterTableName"), ConfigDr.EMGet<string>("AlterKeyFieldName"), out _newAutoCode);

        string generalPlanID = firstTask.ExtraInfo["OriginalID"];
        DateTime planStartTime = firstTask.StartTime;
        // The end time is computed by workDayBiz from the start and the effort in hours, not by
        // adding the hours directly to the start.
        DateTime planEndTime = workDayBiz.GetWorkDate(firstTask.StartTime, firstTask.Effort.TotalHours, TimeSpanType.Min);
        // The original start and effort fall back to the current values when the parent carries no
        // oStartTime or oEffort, so an unmoved parent gets original times equal to its new ones.
        DateTime oPlanStartTime = firstTask.ExtraInfo.Keys.Contains("oStartTime") ? DateTime.Parse(firstTask.ExtraInfo["oStartTime"]) : firstTask.StartTime;
        double oEffortValue = firstTask.ExtraInfo.Keys.Contains("oEffort") ? double.Parse(firstTask.ExtraInfo["oEffort"]) : firstTask.Effort.TotalHours;
        DateTime oPlanEndTime = workDayBiz.GetWorkDate(oPlanStartTime, oEffortValue, TimeSpanType.Min);

        DbConnection conn = this.DaoService.GetDbConn();
        conn.Open();

        using (conn)
        using (DbTransaction trans = conn.BeginTransaction())
        {
            // These four configured column names must stay in this order to line up with
            // @AutoCode, @GeneralPlanID, @StartTime and @EndTime in the value list.
            List<string> mastList = new List<string>();
            mastList.Add(ConfigDr.EMGet<string>("AlterKeyFieldName"));
            mastList.Add(ConfigDr.EMGet<string>("PlanKeyFieldName"));
            mastList.Add(ConfigDr.EMGet<string>("A_P_StartTimeField"));
            mastList.Add(ConfigDr.EMGet<string>("A_P_EndTimeField"));

            string sql = SqlUtil.GetInsertsql(ConfigDr.EMGet<string>("AlterTableName"), mastList.EMJoin(",") + ",责任人,登记日期,修改日期,共享人编号,录入人编号,原计划开始时间,原计划结束时间,变更类别", "@AutoCode,@GeneralPlanID,@StartTime,@EndTime,@UserID,@Now,@Now,@UserID,@UserID,@OStartTime,@OEndTime,@AlterationType");

            this.ParamList.Clear();
            this.ParamList.Add("@AutoCode", _newAutoCode);
            this.ParamList.Add("@GeneralPlanID", generalPlanID);
            this.ParamList.Add("@StartTime", planStartTime);
            this.ParamList.Add("@EndTime", planEndTime);
            this.ParamList.Add("@UserID", currentUser);
            this.ParamList.Add("@Now", DateTime.Now);
            this.ParamList.Add("@OStartTime", oPlanStartTime);
            this.ParamList.Add("@OEndTime", oPlanEndTime);
            // Every header row written by this method carries the change type 时间.
            this.ParamList.Add("@AlterationType", "时间");
            DbCommand cmd = DaoService.GetDbCommand(conn, sql, this.ParamList);
            cmd.Transaction = trans;
            cmd.ExecuteNonQuery();
            // Only failures while inserting detail rows are caught here: they roll back the header
            // as well, and the method then returns an empty string. On success it returns the new
            // change code.
            try
            {
                int detailID = 0;
                foreach (TaskInfo task in tasks)
                {
                    // The parent node is already recorded in the header, so only the other tasks
                    // become detail rows; detailID counts only those rows, starting at 0.
                    if (task.ID != 1)//去掉对父节点的修改
                    {
                        InsertPlanTaskAlterationDetail(task, _newAutoCode, detailID, conn, trans);
                        detailID++;
                    }
                }
                trans.Commit();
                autoCode = _newAutoCode;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return autoCode;
        }
    }

    public int InsertPlanTaskAlterationDetail(TaskInfo task, string autoCode, int detailID,
        DbConnection conn, DbTransaction trans)
    {
        string generalTaskID = task.ExtraInfo["OriginalID"];
        string taskName = task.Name == null ? "" : task.Name;
        DateTime taskStartTime = task.StartTime;
        // oStartTime and oEffort are parsed without any fallback, so every non-parent task must
        // carry both in ExtraInfo.
        DateTime oTaskStartTime = DateTime.Parse(task.ExtraInfo["oStartTime"]);
        TimeSpan timeSpan = task.Effort;
        double effortValue = timeSpan.TotalHours;
        double undEffortValue = double.Parse(task.ExtraInfo["oEffort"]);
        DateTime taskEndTime = workDayBiz.GetWorkDate(taskStartTime, effortValue, TimeSpanType.Min);
        DateTime oTaskEndTime = workDayBiz.GetWorkDate(oTaskStartTime, undEffortValue, TimeSpanType.Min);

        string predecessor = task.PredecessorIndices == null ? "" : task.PredecessorIndices;//当前强制前置描述如：1-1
        string _predecessor = task.ExtraInfo["oIndices"] == null ? "" : task.ExtraInfo["oIndices"];//初始强制前置描述


        // Picks the first signed number from a predecessor description: for example, "1-1" yields
        // -1 and "3+2.5" yields 2.5. When nothing matches, the value stays 0.
        string format = @"[\+-]-?\d+(\.\d+)?";
        Match match_Predecessor = Regex.Match(predecessor, format);
        double dynamicParet = 0d;//强制前置对应

        if (match_Predecessor.Success)
        {
            dynamicParet = double.Parse(match_Predecessor.Value);
        }

        Match match__Predecessor = Regex.Match(_predecessor, format);
        double predecessorParet = 0d;//强制前置对应

        if (match__Predecessor.Success)
        {
            predecessorParet = double.Parse(match__Predecessor.Value);
        }

        // For example, detailID 3 gives "3".PadLeft(4, '0'), so the GUID is the change code
        // followed by -0003.
        string DetailGUID = autoCode + "-" + detailID.ToString().PadLeft(5 - detailID.ToString().Length, '0');

        List<string> mastList = new List<string>();
        // This column order must match @AutoCode, @GeneralTaskID, @GeneralTaskName, @StartTime and
        // @EndTime in the value list.
        mastList.Add(ConfigDr.EMGet<string>("AlterKeyFieldName"));
        mastList.Add(ConfigDr.EMGet<string>("TaskKeyFieldName"));
        mastList.Add(ConfigDr.EMGet<string>("A_T_NameField"));
        mastList.Add(ConfigDr.EMGet<string>("A_T_StartTimeField"));
        mastList.Add(ConfigDr.EMGet<string>("A_T_EndTimeField"));

        string sql = SqlUtil.GetInsertsql(ConfigDr.EMGet<string>("AlterDetTableName"), "DetailGUID,细节编号," + mastList.EMJoin(",") + ",原任务开始时间,原任务结束时间",
            "@DetailGUID,@DetailID,@AutoCode,@GeneralTaskID,@GeneralTaskName,@StartTime,@EndTime,@OStartTime,@OEndTime");

        this.ParamList.Clear();
        this.ParamList.Add("@DetailGUID", DetailGUID);
        this.ParamList.Add("@DetailID", detailID);
        this.ParamList.Add("@AutoCode", autoCode);
        this.ParamList.Add("@GeneralTaskID", generalTaskID);
        this.ParamList.Add("@StartTime", taskStartTime);
        this.ParamList.Add("@EndTime", taskEndTime);
        this.ParamList.Add("@GeneralTaskName", taskName);
        this.ParamList.Add("@OStartTime", oTaskStartTime);
        this.ParamList.Add("@OEndTime", oTaskEndTime);

        // The command runs on the caller's connection and transaction, so this row commits or
        // rolls back together with the header in SaveDirtyTasks; the affected row count is
        // returned.
        DbCommand cmd = DaoService.GetDbCommand(conn, sql, this.ParamList);
        cmd.Transaction = trans;

        return cmd.ExecuteNonQuery();
    }

    #region 引用时间换算计算相关方法
    /// <summary>
    /// 取无效时间设置数据
    /// </summary>
    public DataSet GetNoWorkDays()
    {
        string sql = SqlUtil.GetSelSql("NoWorkDate", "EMNoWorkDays");
        DataSet noWorkDayDS = DaoService.GetDBDataSet(sql, null);
        return noWorkDayDS;
    }

    public DataSet GetWorkTimeSpanDS()
    {
        // Only these six columns are read, and the constructor passes this DataSet together with
        // the non-working days to EMWorkDayBiz.
        string sql = SqlUtil.GetSelSql("StartHour,OverHour,StartMinute,OverMinute,StartDate,OverDate", "EMWorkTimespan");
        DataSet workTimeSpanDS = DaoService.GetDBDataSet(sql, null);
        return workTimeSpanDS;
    }

    public TimeSpan TimeToEffort(DateTime sTime, DateTime eTime)
    {
        // Uses the calendar that the constructor built from the non-working days and the work time
        // spans.
        return workDayBiz.GetWorkOnTime(sTime, eTime);
    }
    #endregion
}
