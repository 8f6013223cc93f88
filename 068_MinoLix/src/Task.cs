using System;

/// <summary>
/// 单条任务实体
/// </summary>
public class Task 
{



    /// <summary>
    /// 任务ID
    /// </summary>
    private string id;

    /// <summary>
    /// 任务ID
    /// </summary>
    public string ID
    {
        // The ID is a free string and nothing here checks it for uniqueness or emptiness.
        get { return this.id; }
        set { this.id = value; }
    }

    /// <summary>
    /// 任务名称
    /// </summary>
    private string taskName;

    /// <summary>
    /// 显示的内容
    /// </summary>
    public string TaskName
    {
        get { return this.taskName; }
        set { this.taskName = value; }
    }

    /// <summary>
    /// 开始时间
    /// </summary>
    private DateTime startTime;

    /// <summary>
    /// 开始时间
    /// </summary>
    public DateTime StartTime
    {
        // An unset DateTime is DateTime.MinValue, not null, so a task without a start or end time
        // cannot be told apart by a null test.
        get { return this.startTime; }
        set { this.startTime = value; }
    }



    /// <summary>
    /// 结束时间
    /// </summary>

    private DateTime endTime;

    public DateTime EndTime
    {
        get { return this.endTime; }
        set { this.endTime = value; }
    }

    /// <summary>
    /// 任务节点负责人
    /// </summary>
    private string chargePeople;

    public string ChargePeople
    {
        get { return this.chargePeople; }
        set { this.chargePeople = value; }
    }

    /// <summary>
    /// 树形结构所属的等级
    /// </summary>
    private int level;

    /// <summary>
    /// Level is the task's depth in the tree; nothing here limits its range, and it defaults to 0.
    /// </summary>
    public int Level
    {
        get { return this.level; }
        set { this.level = value; }
    }

}
