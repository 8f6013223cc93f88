using System;

/// <summary>
/// 任务实体
/// </summary>
public class Action
{
    /// <summary>
    /// 任务事件编号
    /// </summary>
    private string id = null;

    /// <summary>
    /// 任务名称
    /// </summary>
    private string actionName = null;

    /// <summary>
    /// 开始时间
    /// </summary>
    private DateTime startTime;

    /// <summary>
    /// 结束时间
    /// </summary>
    private DateTime endTime;

    /// <summary>
    /// 完成进度
    /// </summary>
    private int progress = 0;

    /// <summary>
    /// 负责人
    /// </summary>
    private string chargePeople = null;

    /// <summary>
    /// 重要性
    /// </summary>
    private int level = 0;

    /// <summary>
    /// 任务事件编号
    /// </summary>
    public string ID
    {
        // Fields start as null strings, zero ints and default dates, so ID, ActionName and
        // ChargePeople read null until assigned.
        get { return id; }
        set { id = value; }
    }

    /// <summary>
    /// 任务名称
    /// </summary>
    public string ActionName
    {
        get { return actionName; }
        set { actionName = value; }
    }


    /// <summary>
    /// 开始时间
    /// </summary>
    public DateTime StartTime
    {
        // StartTime and EndTime are set independently; nothing here requires EndTime to fall after
        // StartTime.
        get { return startTime; }
        set { startTime = value; }
    }

    /// <summary>
    /// 结束时间
    /// </summary>
    public DateTime EndTime
    {
        get { return endTime; }
        set { endTime = value; }
    }

    /// <summary>
    /// 完成进度
    /// </summary>
    public int Progress
    {
        // Progress is stored as given, with no clamping or range check.
        get { return progress; }
        set { progress = value; }
    }

    /// <summary>
    /// 负责人
    /// </summary>
    public string ChargePeople
    {
        get { return chargePeople; }
        set { chargePeople = value; }
    }

    /// <summary>
    /// 重要性
    /// </summary>
    public int Level
    {
        get { return level; }
        set { level = value; }
    }
}
