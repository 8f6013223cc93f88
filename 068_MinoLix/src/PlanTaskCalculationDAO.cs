/*
 * Reads plan and task data for schedule calculation from tables and columns whose names are passed
 * in or taken from a configuration row. Table and column names are joined into the SQL text, while
 * plan, task and key values are bound as parameters. Each method that binds values clears the
 * inherited ParamList first.
 */
using System;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System.Data;
using MinoLix.Common.EmException;
using MinoLix.Util.DS;
using System.Data.Common;
using MinoLix.Util;



/// <summary>
///PlanTaskCalculationDAO 的摘要说明
/// </summary>
public class PlanTaskCalculationDAO : DAOBase
{
    public PlanTaskCalculationDAO()
    {
    }

    /// <summary>
    /// 获取计划中指定任务的上级任务ID
    /// </summary>
    /// <param name="planField"></param>
    /// <param name="planID"></param>
    /// <param name="superiorField"></param>
    /// <param name="taskTableName"></param>
    /// <param name="taskKeyField"></param>
    /// <param name="taskID"></param>
    /// <returns></returns>
    public string GetTaskSuperiorID(string planField, string planID, string superiorField,
                                     string taskTableName, string taskKeyField, string taskID)
    {
        string strSql = SqlUtil.GetSelSql(superiorField, taskTableName, planField + "=@PlanID and " + taskKeyField + "=@TaskID");
        ParamList.Clear();
        ParamList.Add(new EMParameter("@PlanID", planID));
        ParamList.Add(new EMParameter("@TaskID", taskID));
        // ExecuteScalar gives null when no task matches, which becomes an empty string; a NULL
        // superior also ends up as "" through DBNull.ToString.
        object result = DaoService.ExecuteScalar(CommandType.Text, strSql, ParamList);
        if (result == null)
        {
            return string.Empty;
        }
        return result.ToString();
    }
    public DataSet GetDataByKeyValue(string tableName, string keyField, string keyValue)
    {
        // The parameter is named after the key column; for example keyField "TaskID" gives the
        // condition TaskID=@TaskID.
        string strSql = SqlUtil.GetSelSql("*", tableName, keyField + "=@" + keyField);
        ParamList.Clear();
        ParamList.Add(new EMParameter("@"+keyField, keyValue));
        return DaoService.GetDBDataSet(strSql, ParamList);
    }

    /// <summary>
    /// 获取休息日数据
    /// </summary>
    /// <returns></returns>
    public DataSet GetNoWorkDays()
    {
        string strSql = SqlUtil.GetSelSql("NoWorkDate", "EMNoWorkDays");
        // No condition and no parameters are used, so every row of EMNoWorkDays is returned.
        return DaoService.GetDBDataSet(strSql, null);
    }

    /// <summary>
    /// 获取工作时间段数据
    /// </summary>
    /// <returns></returns>
    public DataSet GetWorkTimeSpanDS()
    {
        string strSql = SqlUtil.GetSelSql("StartHour,OverHour,StartMinute,OverMinute,StartDate,OverDate", "EMWorkTimespan");
        return DaoService.GetDBDataSet(strSql, null);
    }

    /// <summary>
    /// 获取同级任务存在的最大次序
    /// </summary>
    /// <param name="configDR"></param>
    /// <param name="planID"></param>
    /// <param name="superiorID"></param>
    /// <returns></returns>
    public int GetMaxOrderBySuperior(DataRow configDR, string planID, string superiorID)
    {
        string strWhere = "";
        ParamList.Clear();
        // An empty superiorID means a top-level task, matched by a superior column that is NULL or
        // empty.
        if (string.IsNullOrEmpty(superiorID))
        {
            strWhere = string.Format("{0}=@PlanID and ({1} is null or {1}='')",
                        configDR.EMGet<string>("PlanKeyFieldName"),
                        configDR.EMGet<string>("T_SuperiorField"));
            ParamList.Add(new EMParameter("@PlanID", planID));
        }
        else
        {
            strWhere = configDR.EMGet<string>("PlanKeyFieldName") + "=@PlanID and " + configDR.EMGet<string>("T_SuperiorField") + "=@SuperiorID";
            ParamList.Add(new EMParameter("@SuperiorID", superiorID));
            ParamList.Add(new EMParameter("@PlanID", planID));
        }
        // MAX of T_OrderField over the sibling tasks; with no matching rows SQL returns NULL.
        string strSql = SqlUtil.GetSelSql("MAX(" + configDR.EMGet<string>("T_OrderField") + ")",
            configDR.EMGet<string>("TaskViewName"), strWhere);
        object result = DaoService.ExecuteScalar(CommandType.Text, strSql, ParamList);
        // The value -1 is passed to EMTo for the case where the scalar does not give an order
        // number.
        return result.EMTo<int>(-1);
    }
}
