using System;
using System.Collections.Generic;

using System.Data;
using MinoLix.LoginLogic;
using MinoLix.Util.DS;
using MinoLix.GanttSilverlight;

public class ProjectNodePlanBL
{
    private ProjectNodePlanDAO dao;
    public ProjectNodePlanBL()
    {
        dao = new ProjectNodePlanDAO();
    }

    public DataSet GetProjectNodeData(DataRow configRow, string projectNodeID)
    {
        return dao.GetProjectNodeData(configRow, projectNodeID);
    }

    public DataSet GetGanttTurnOnConfig(int gnid)
    {
        return dao.GetGanttTurnOnConfig(gnid);
    }
    public bool IsConfiged(int gnid)
    {
        DataSet ds = GetGanttTurnOnConfig(gnid);
        // A configuration exists when the first table has at least one row.
        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            return true;
        return false;
    }

    public DataSet GetProjectNodePlan(DataRow configRow, string planNodeID)
    {
        return dao.GetProjectNodePlan(configRow, planNodeID);
    }
    //根据PlanGNID查找项目总计划
    public DataSet GetGeneralPlan(string generalPlanID)
    {
        return dao.GetGeneralPlan(generalPlanID);
    }
    //根据PlanGNID查找项目任务
    public DataSet GetGeneralTask(string generalPlanID)
    {
        return dao.GetGeneralTask(generalPlanID);
    }
    public DataSet GetPlanTaskTurnOnCfgByPlanGNID(int gnid)
    {
        return dao.GetPlanTaskTurnOnCfgByPlanGNID(gnid);
    }
    public DataSet GetPlanTaskTurnOnCfgByTaskGNID(int gnid)
    {
        return dao.GetPlanTaskTurnOnCfgByTaskGNID(gnid);
    }
    public DataSet GetPlanTaskTurnOnCfgByAlterGNID(int gnid)
    {
        return dao.GetPlanTaskTurnOnCfgByAlterGNID(gnid);
    }

    /// <summary>
    /// 获取用于自动完成的模块中的数据库行
    /// </summary>
    public DataSet GetModuleDataByPKey(string tableName, string pKey, string pValue)
    {
        return dao.GetModuleDataByPKey(tableName,pKey,pValue);
    }

    /// <summary>
    /// 获取用于自动完成的模块中的数据库行
    /// </summary>
    public DataSet GetModuleDataByPKey(string tableName, string pKey, string pValue, string orderField)
    {
        return dao.GetModuleDataByPKey(tableName, pKey, pValue, orderField);
    }

    /// <summary>
    /// 判断项目模板功能是否已经进行项目模块-计划配置
    /// </summary>
    public bool CheckPlanTaskConfig(int gnid)
    {
        return !(GetPlanTaskTurnOnCfgByPlanGNID(gnid).IsEmptyRows());
    }

    /// <summary>
    /// 判断项目模板功能是否已经进行项目模块-变更配置
    /// </summary>
    public bool CheckPlanTaskAlterConfig(int gnid,out string mapKey)
    {
        DataSet ds = dao.GetPlanTaskTurnOnCfgByAlterGNID(gnid);

        if (ds.IsEmptyRows())
        {
            mapKey = "";
            return false;
        }
        else
        {
            // Only the first configuration row's mapping field is returned.
            mapKey = ds.Tables[0].Rows[0].EMGet<string>("A_P_KeyMapField");
            return true;
        }

    }
    public string SaveDirtyTasks(IEnumerable<TaskInfo> tasks, int gnid, string currentUser)
    {
        return dao.SaveDirtyTasks(tasks,gnid,currentUser);

    }

    /// <summary>
    /// Assumes working hours of 8:30 to 17:30 with one hour off, on weekdays only. Each full
    /// weekday strictly between the two dates adds 8 hours, and the partial first and last days are
    /// each reduced by 1 hour; a span within one day counts as it is.
    /// </summary>
    public TimeSpan TimeToEffort(DateTime sTime, DateTime eTime)
    {
        TimeSpan timeSpan = new TimeSpan();

        double totalSECost = 0;
        DateTime tSatrt = new DateTime(sTime.Year, sTime.Month, sTime.Day);//去掉起始日期开始时间的小时分秒
        DateTime nextDay = tSatrt.AddDays(1);//起始日期加一天

        DateTime tEnd = new DateTime(eTime.Year, eTime.Month, eTime.Day);//去掉结束日期结束时间的小时分秒
        DateTime priorToEndday = tEnd.AddDays(-1);//结束日的前一天这里是工作日所以定为严格的24小时 时刻分秒都为0

        int workingdays = 0;//中间工作日天数

        // Counts the weekdays from the day after the start to the day before the end, inclusive.
        // For Monday 09:00 to Thursday 10:00, Tuesday and Wednesday give 16 hours; the first day
        // adds 7.5, the last day adds 0.5, giving 24 hours in total.
        for (int i = 0; i < (priorToEndday - nextDay).TotalDays + 1; i++)
        {
            //如果实施日期加一天>周六就行了 因为循环可能跨周
            if (nextDay.AddDays(i).DayOfWeek != DayOfWeek.Saturday && nextDay.AddDays(i).DayOfWeek != DayOfWeek.Sunday)
                workingdays++;
        }

        totalSECost = 8 * workingdays;

        // The start day's part is 17:30 minus the start time, less 1 hour, and never below zero.
        DateTime today17 = new DateTime(sTime.Year, sTime.Month, sTime.Day, 17, 30, 0);//去除今天17：30-24:00之间的时间
        DateTime today8 = new DateTime(eTime.Year, eTime.Month, eTime.Day, 8, 30, 0);//去除今天0:00-8:30之间的时间
        if (tSatrt == tEnd)
        {
            // When both times fall on the same weekday, the span between them is counted once.
            if (today17.DayOfWeek != DayOfWeek.Saturday && today17.DayOfWeek != DayOfWeek.Sunday)
                totalSECost += Math.Max(0, (eTime - sTime).TotalHours);
        }
        else
        {
            if (today17.DayOfWeek != DayOfWeek.Saturday && today17.DayOfWeek != DayOfWeek.Sunday)
                totalSECost += Math.Max(0, (today17 - sTime).TotalHours - 1);

            if (today8.DayOfWeek != DayOfWeek.Saturday && today8.DayOfWeek != DayOfWeek.Sunday)
                totalSECost += (eTime - today8).TotalHours-1;
        }

        timeSpan = TimeSpan.FromHours(totalSECost);
        return timeSpan;
    }
}
