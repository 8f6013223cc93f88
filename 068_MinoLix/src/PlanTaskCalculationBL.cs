using System.Data;
using MinoLix.Util.DS;

/// <summary>
/// Pass-through business layer. Each method forwards unchanged to the DAO created with the
/// instance, so behavior on missing rows or bad table or field names is whatever the DAO does.
/// </summary>
public class PlanTaskCalculationBL
{
    /// <summary>
    /// 定义dao对象
    /// </summary>
    private PlanTaskCalculationDAO dao;

    /// <summary>
    /// 构造dao对象
    /// </summary>
    public PlanTaskCalculationBL()
    {
        dao = new PlanTaskCalculationDAO();
    }
    /// <summary>
    /// 计算任务前置任务
    /// </summary>
    /// <param name="planField">计划字段名</param>
    /// <param name="planID">计划ID</param>
    /// <param name="superiorField">上级字段</param>
    /// <param name="taskTableName">任务表名</param>
    /// <param name="taskKeyField">任务表主键名</param>
    /// <param name="taskID">任务ID</param>
    /// <returns></returns>
    public string GetTaskSuperiorID(string planField, string planID, string superiorField, string taskTableName, string taskKeyField, string taskID)
    {
        return dao.GetTaskSuperiorID(planField, planID, superiorField, taskTableName, taskKeyField, taskID);
    }
    /// <summary>
    /// 根据ID获取任务数据
    /// </summary>
    /// <param name="tableName">任务表名</param>
    /// <param name="keyField">任务表主键</param>
    /// <param name="taskID">任务ID</param>
    /// <returns></returns>
    public DataSet GetTaskByID(string tableName, string keyField,string taskID)
    {
        // Task and plan lookups share one generic key lookup; only the table, key field and ID
        // passed in differ.
        return dao.GetDataByKeyValue(tableName, keyField, taskID);
    }
    /// <summary>
    /// 根据ID获取计划数据
    /// </summary>
    /// <param name="tableName">计划表名</param>
    /// <param name="keyField">计划表主键</param>
    /// <param name="planID">计划ID</param>
    /// <returns></returns>
    public DataSet GetPlanByID(string tableName, string keyField, string planID)
    {
        return dao.GetDataByKeyValue(tableName, keyField, planID);
    }
    /// <summary>
    /// 获取休息日列表
    /// </summary>
    /// <returns></returns>
    public DataSet GetNoWorkDays()
    {
        return dao.GetNoWorkDays();
    }
    /// <summary>
    /// 得到工作时间段
    /// </summary>
    /// <returns></returns>
    public DataSet GetWorkTimeSpanDS()
    {
        return dao.GetWorkTimeSpanDS();
    }
    /// <summary>
    /// 计算新任务排序号时，得到排序号
    /// </summary>
    /// <param name="configDR"></param>
    /// <param name="planID"></param>
    /// <param name="superiorID"></param>
    /// <returns></returns>
    public int GetMaxOrderBySuperior(DataRow configDR, string planID, string superiorID)
    {
        return dao.GetMaxOrderBySuperior(configDR, planID, superiorID);
    }
}
