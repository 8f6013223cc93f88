/*
 * WCF contract for project node plans, mostly keyed by a GNID and a plan node or general plan ID.
 * Reads return lists of TaskSL or TaskInfo, and SaveDirtyTasks takes a batch of TaskInfo and
 * returns a string.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MinoLix.GanttSilverlight;

/// <summary>
/// 项目节点计划WCF服务接口
/// </summary>
[ServiceContract]
public interface IProjectNodePlanService
{
    [OperationContract]
    List<TaskSL> GetProjectNodeData(int gnid, string planNodeID);

    [OperationContract]
    List<TaskInfo> GetProjectNodePlan(int gnid, string planNodeID);

    [OperationContract]
    bool IsConfiged(int gnid);

    [OperationContract]
    List<TaskInfo> GetGeneralPlanTask(int gnid, string generalPlanID);

    [OperationContract]
    string SaveDirtyTasks(IEnumerable<TaskInfo> tasks, int gnid, string currentUser);

    [OperationContract]
    List<TaskInfo> GetSubjectsByContractID(string contractID);
}
