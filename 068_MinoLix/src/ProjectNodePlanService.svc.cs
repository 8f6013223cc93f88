/*
 * Exposes WCF operations that turn configured business data into Gantt-chart task lists,
 * delegating queries and effort calculation to ProjectNodePlanBL. Each read method first loads a
 * configuration row, whose values name the views, columns and key fields to read, then maps each
 * data row to a TaskSL or TaskInfo. Row order decides task IDs: a top-level task at indent 0 comes
 * first, followed by indent-1 children numbered upward. GetGeneralPlanTask links tasks through
 * PredecessorIndices strings, and GetSubjectsByContractID chains several of its results into one
 * list with continuous IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web;
using MinoLix.GanttSilverlight;
using System.Data;
using MinoLix.DynamicEntity;
/// <summary>
/// Allowed means the service runs whether or not ASP.NET compatibility mode is enabled in the host.
/// </summary>
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class ProjectNodePlanService : IProjectNodePlanService
{
    /// <summary>
    /// Shared by GetProjectNodeData and GetProjectNodePlan; it is only overwritten when a config
    /// row is found, so it keeps a row set by an earlier call on the same instance.
    /// </summary>
    DataRow configDr;
    ProjectNodePlanBL pnpBL;
    public List<TaskSL> GetProjectNodeData(int gnid, string planNodeID)
    {
        var taskList = new List<TaskSL>();
        var configDS = pnpBL.GetGanttTurnOnConfig(gnid);
        // The first row of the first table is the Gantt configuration; the null check below
        // returns null only if no call on this instance has ever found one.
        if (configDS.Tables.Count > 0 && configDS.Tables[0].Rows.Count > 0)
            configDr = configDS.Tables[0].Rows[0];
        if (configDr == null)
            return null;

        var ds = pnpBL.GetProjectNodeData(configDr, planNodeID);

        // Only a result with exactly two tables is mapped, and they are read by the names "Task"
        // and "Action"; any other shape yields an empty list.
        if (ds.Tables.Count == 2)
        {
            List<string> acceptanceActionCodes = new List<string>();
            foreach (DataRow item in ds.Tables["Task"].Rows)
            {
                #region UI创建

                var tsl = new TaskSL();
                // Column names come from the config row, so each EMGet reads the column whose name
                // is stored in the named config field.
                tsl.TaskID = item.EMGet<string>(configDr.EMGet<string>("TaskIDField"));
                tsl.TaskName = item.EMGet<string>(configDr.EMGet<string>("TaskNameField")); 
                tsl.Executor = item.EMGet<string>(configDr.EMGet<string>("TaskChargerField"));
                tsl.BaselineStart = item.EMGet<DateTime>(configDr.EMGet<string>("TaskSTimeField"));
                tsl.BaselineEnd = item.EMGet<DateTime>(configDr.EMGet<string>("TaskETimeField"));
                var actionMapCode = item.EMGet<string>(configDr.EMGet<string>("TaskActionMapField"));

               
                if (ds.Tables["Action"].Rows.Count > 0)
                {
                    // Builds a DataTable filter expression matching the action's task column to
                    // this TaskID; single quotes are doubled so an ID containing a quote stays one
                    // string literal, and a null ID matches the empty string.
                    var row= ds.Tables["Action"].Select(configDr.EMGet<string>("Action2TaskField") + "='" + (tsl.TaskID ?? "").Replace("'", "''") + "'");
                  
                    if (row.Count()> 0)
                    {
                        
                        // Actual start is the earliest action start and actual end the latest
                        // action end among the matched actions.
                        tsl.StartTime = row.Select(r => r.EMGet<DateTime>(configDr.EMGet<string>("ActionSTimeField"))).Min();
                        tsl.EndTime = row.Select(r => r.EMGet<DateTime>(configDr.EMGet<string>("ActionETimeField"))).Max();
                        row.Where(r => r.EMGet<DateTime>(configDr.EMGet<string>("ActionETimeField")) == tsl.EndTime);

                        // The key of the first matched action is collected for each task that has
                        // actions.
                        acceptanceActionCodes.Add(row.First().EMGet<string>(configDr.EMGet<string>("ActionKeyField")));
                    }
                    else
                    {
                        // Without matching actions the task gets a short default bar at its
                        // baseline start, e.g. baseline 09:00 gives 09:00 to 09:23, with zero
                        // completion.
                        tsl.StartTime = tsl.BaselineStart;
                        tsl.EndTime = tsl.BaselineStart.AddMinutes(23);
                        tsl.Complete = 0;
                    }
                }
                else
                {
                    tsl.StartTime = tsl.BaselineStart;
                    tsl.EndTime = tsl.BaselineStart.AddMinutes(23);
                    tsl.Complete = 0;
                   
                }
                
                taskList.Add(tsl);
               

                #endregion
            }
        }


        return taskList;
    }

    public bool IsConfiged(int gnid)
    {
        return pnpBL.IsConfiged(gnid);
    }

    public List<TaskInfo> GetProjectNodePlan(int gnid, string planNodeID)
    {
        var configDS = pnpBL.GetGanttTurnOnConfig(gnid);
        if (configDS.Tables.Count > 0 && configDS.Tables[0].Rows.Count > 0)
            configDr = configDS.Tables[0].Rows[0];
        if (configDr == null)
            return null;


        List<TaskInfo> list = new List<TaskInfo>();
        var resultDs = pnpBL.GetProjectNodePlan(configDr, planNodeID);
        if (!resultDs.IsEmptyRows())
        {
            int id = 1;
            //添加计划节点
            foreach (DataRow row in resultDs.Tables[0].Rows)
            {
                // The first row also produces the plan's top node (ID 1, indent 0) from the
                // overall start and end columns, so the first stage gets ID 2 and later rows
                // follow on.
                if (id == 1)
                {
                    list.Add(new TaskInfo
                    {
                        ID = id,
                        Name = row.EMGet<string>("节点计划名称"),
                        StartTime = row.EMGet<DateTime>("整体开始时间"),
                        Effort = pnpBL.TimeToEffort(row.EMGet<DateTime>("整体开始时间"), row.EMGet<DateTime>("整体结束时间")),
                        Description = "",
                        IndentLevel = 0,
                        ExtraInfo = new Dictionary<string, string>
                        {
                            {"OriginalID",row.EMGet<string>("节点计划编号")}
                        }
                    });
                    id++;
                }
                //添加节点计划里的任务

                list.Add(new TaskInfo
                {
                    ID = id,
                    IndentLevel = 1,
                    Name = row.EMGet<string>("阶段名称"),
                    ProgressPercent = row.EMGet<double>("计划完成百分比"),
                    SortOrder = row.EMGet<int>("细节编号"),
                    StartTime = row.EMGet<DateTime>("计划开始时间"),
                    Effort = pnpBL.TimeToEffort(row.EMGet<DateTime>("计划开始时间"), row.EMGet<DateTime>("计划完成时间")),
                    Description = row.EMGet<string>("计划工作内容")
                });
                id++;
            }
        }
        return list;
    }

    public List<TaskInfo> GetGeneralPlanTask(int gnid, string generalPlanID)
    {
        // Numbering starts at 1 when called standalone.
        return GetGeneralPlanTask(gnid, generalPlanID, 1);
    }

    public List<TaskInfo> GetGeneralPlanTask(int gnid, string generalPlanID, int startID)
    {
        List<TaskInfo> list = new List<TaskInfo>();
        DataSet configDS = new DataSet();
        // Looks up configuration by plan gnid first and falls back to the lookup by alter gnid;
        // null is returned only when both are empty.
        configDS = pnpBL.GetPlanTaskTurnOnCfgByPlanGNID(gnid);
        if (configDS.IsEmptyRows())
        {
            configDS = pnpBL.GetPlanTaskTurnOnCfgByAlterGNID(gnid);
            if (configDS.IsEmptyRows())
                return null;
        }
        var configRow = configDS.Tables[0].Rows[0];
        //查看计划数据
        var planDS = pnpBL.GetModuleDataByPKey(configRow.EMGet<string>("PlanViewName"), configRow.EMGet<string>("PlanKeyFieldName"), generalPlanID);
        //查看任务数据
        var taskDS = pnpBL.GetModuleDataByPKey(configRow.EMGet<string>("TaskViewName"), configRow.EMGet<string>("PlanKeyFieldName"), generalPlanID, configRow.EMGet<string>("T_OrderField"));
        // A missing plan row is an error, while a missing task set still returns the top task
        // alone.
        if (planDS.IsEmptyRows())
            throw new Exception("无法找到通用计划数据！");
        list.Add(GenerateTopTask(configRow, planDS, startID));
        if (!taskDS.IsEmptyRows())
        {
            // Children are numbered from startID + 1 so the top task keeps startID.
            int id = startID + 1;
            foreach (DataRow row in taskDS.Tables[0].Rows)
            {
                var newTask = new TaskInfo()
                {
                    ID = id,
                    IndentLevel = 1,
                    Name = row.EMGet<string>(configRow.EMGet<string>("T_NameField")),
                    ProgressPercent = row.EMGet<double>(configRow.EMGet<string>("T_ProgressField")),
                    SortOrder = row.EMGet<int>(configRow.EMGet<string>("T_OrderField")),
                    StartTime = NoTime2WorkStartTime(row.EMGet<DateTime>(configRow.EMGet<string>("T_StartTimeField"))),
                    Effort = GetEffortByStartAndEndTime("Task", row, configRow),
                    Description = row.EMGet<string>(configRow.EMGet<string>("T_DescriptionField")),
                    IsCritical = row.EMGet<bool>(configRow.EMGet<string>("T_TagField")),
                    ExtraInfo = new Dictionary<string, string>() { { "OriginalID", row.EMGet<string>(configRow.EMGet<string>("TaskKeyFieldName")) }, { "EndTime", row.EMGet<string>(configRow.EMGet<string>("T_EndTimeField")) },{"Superior",""} }
                };
                // Default chain: each task finishes-to-starts after the previous ID, e.g. ID 3
                // gets "2FS"; the first child points at the top task.
                newTask.PredecessorIndices = ((newTask.ID - 1).ToString() + "FS");
                list.Add(newTask);
                id++;

            }
            // Explicit predecessors from the data override the default chain only when the user
            // company code differs from this literal.
            if (EMCommonConst.UserCompanyCode != "RALNEMEX")
            {


                ProcessTskPredecessor(configRow, list, taskDS);


            }
        }
        return list;
    }

    /// <summary>
    /// Builds the indent-0 task from the first plan row; OriginalID holds the plan key so child
    /// predecessors can refer to it.
    /// </summary>
    private TaskInfo GenerateTopTask(DataRow configRow, DataSet planDS, int id)
    {
        var rw = planDS.Tables[0].Rows[0];
        var newTopTask = new TaskInfo()
        {
            ID = id,
            Name = rw.EMGet<string>(configRow.EMGet<string>("P_NameField")),
            StartTime = NoTime2WorkStartTime(rw.EMGet<DateTime>(configRow.EMGet<string>("P_StartTimeField"))),
            Effort = GetEffortByStartAndEndTime("Plan", rw, configRow),
            Description = rw.EMGet<string>(configRow.EMGet<string>("P_DescriptionField")),
            IsCritical = rw.EMGet<bool>(configRow.EMGet<string>("P_TagField")),
            IndentLevel = 0,
            ExtraInfo = new Dictionary<string, string>() { { "OriginalID", rw.EMGet<string>(configRow.EMGet<string>("PlanKeyFieldName")) }, { "EndTime", rw.EMGet<string>(configRow.EMGet<string>("P_EndTimeField")) } }
        };

        return newTopTask;
    }

    /// <summary>
    /// Rewrites PredecessorIndices using the predecessor field of each task row, matched to list
    /// entries through ExtraInfo["OriginalID"].
    /// </summary>
    private void ProcessTskPredecessor(DataRow configRow, List<TaskInfo> list, DataSet ds)
    {

        if (!ds.IsEmptyRows())
        {
            int i = 0;
            foreach (DataRow item in ds.Tables[0].Rows)
            {
                // The first task row is skipped and keeps its default link to the top task.
                if (i == 0)
                {
                    i++;
                    continue;
                }

                var curTaskID = item.EMGet<string>(configRow.EMGet<string>("TaskKeyFieldName"));
                var prdcsrTaskID = item.EMGet<string>(configRow.EMGet<string>("T_PredecessorField"));

                #region 设置前置任务
                if (!string.IsNullOrEmpty(prdcsrTaskID))
                {
                    // First() throws if no list entry has the referenced OriginalID; the top task
                    // also carries an OriginalID and can be matched.
                    var curTask = list.Where(t => t.ExtraInfo["OriginalID"] == curTaskID).First();
                    var prdcsrTask = list.Where(t => t.ExtraInfo["OriginalID"] == prdcsrTaskID).First();
                    var dependency = item.EMGet<string>(configRow.EMGet<string>("T_DependencyField"));

                    //新增配置的开工提前量写关联设置开始时间
                    string lagTime = (item.EMGet<double>(configRow.EMGet<string>("T_LagTimeField"))).ToString().Split('.')[0];

                    // Result looks like "3SS+2"; with an unmapped dependency the type part is
                    // empty, e.g. "3+0".
                    curTask.PredecessorIndices = prdcsrTask.ID.ToString() + GetDependency(dependency) + "+" + lagTime;
                    
                }

                #endregion
            }

        }

    }

    /// <summary>
    /// Maps the stored dependency label to a Gantt code: start-start to SS, finish-start to FS, and
    /// both the none label and anything else to an empty string.
    /// </summary>
    private string GetDependency(string rawstr)
    {
        //类型:开始开始，结束开始, 无关
        switch (rawstr)
        {
            case "开始开始":
                return "SS";
            case "结束开始":
                return "FS";
            case "无关":
                return "";

            default:
                return "";
        }
    }

    public string SaveDirtyTasks(IEnumerable<TaskInfo> tasks, int gnid, string currentUser)
    {
        return pnpBL.SaveDirtyTasks(tasks, gnid, currentUser);
    }

    /// <summary>
    /// Returns the effort column directly as hours when the config names one; otherwise derives
    /// effort from start and end times through TimeToEffort. The type test ignores case, and an
    /// unknown type gives a zero TimeSpan.
    /// </summary>
    public TimeSpan GetEffortByStartAndEndTime(string type, DataRow inputData, DataRow configRow)
    {
        DateTime startTime, endTime;
        //根据 type不同，决定不同的取值点
        if (type.ToLower() == "task")
        {
            if (!string.IsNullOrEmpty(configRow.EMGet<string>("T_EffortField")))
            {
                return TimeSpan.FromHours(inputData.EMGet<double>(configRow.EMGet<string>("T_EffortField")));
            }
            else
            {
                startTime = inputData.EMGet<DateTime>(configRow.EMGet<string>("T_StartTimeField"));
                endTime = inputData.EMGet<DateTime>(configRow.EMGet<string>("T_EndTimeField"));
                // Date-only values are widened to a working day, so a midnight start and a
                // midnight end on the same date become 08:30 to 17:30 before conversion.
                startTime = NoTime2WorkStartTime(startTime);
                endTime = NoTime2WorkEndTime(endTime);

                
            }
        }
        else if (type.ToLower() == "plan")
        {
            if (!string.IsNullOrEmpty(configRow.EMGet<string>("P_EffortField")))
            {
                return TimeSpan.FromHours(inputData.EMGet<double>(configRow.EMGet<string>("P_EffortField")));
            }
            else
            {
                startTime = inputData.EMGet<DateTime>(configRow.EMGet<string>("P_StartTimeField"));
                endTime = inputData.EMGet<DateTime>(configRow.EMGet<string>("P_EndTimeField"));
                startTime = NoTime2WorkStartTime(startTime);
                endTime = NoTime2WorkEndTime(endTime);
            }
        }
        else
            return new TimeSpan();
        return pnpBL.TimeToEffort(startTime, endTime);
    }

    /// <summary>
    /// Concatenates the Gantt lists of every subject under a contract, ordered by subject number.
    /// </summary>
    public List<TaskInfo> GetSubjectsByContractID(string contractID)
    {
        List<TaskInfo> list = new List<TaskInfo>();
        //获取课题清单
        DataSet subjectsDS = pnpBL.GetModuleDataByPKey("课题项目视图", "销售合同编号", contractID, "课题序号");
        if (!subjectsDS.IsEmptyRows())
        {
            int rollingID = 1;
            foreach (DataRow row in subjectsDS.Tables[0].Rows)
            {
                string subjectID = row.EMGet<string>("项目编号");
                //获取课题甘特图数据，并重新排序（根据课题总数）
                List<TaskInfo> subjectTasks = GetGeneralPlanTask(2911, subjectID, rollingID);
                rollingID += subjectTasks.Count;

                list.AddRange(subjectTasks);
            }
        }
        return list;
    }

    /// <summary>
    /// 把0时的时间变为工作开始时间
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    private DateTime NoTime2WorkStartTime(DateTime dt)
    {
        // Only an exact midnight in hours, minutes and seconds is shifted, so a time-of-day value
        // passes through unchanged.
        if (dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0)
            return dt.AddHours(8).AddMinutes(30);
        else
            return dt;
    }

    /// <summary>
    /// 把0时的时间变为工作结束时间
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    private DateTime NoTime2WorkEndTime(DateTime dt)
    {
        // Same midnight test as the start variant, but shifts to 17:30.
        if (dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0)
            return dt.AddHours(17).AddMinutes(30);
        else
            return dt;
    }
    public ProjectNodePlanService()
    {
        // Every operation depends on this business-logic instance, created once per service
        // instance.
        pnpBL = new ProjectNodePlanBL();
    }
}
