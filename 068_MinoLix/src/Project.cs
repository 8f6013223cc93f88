/*
 * Holds one project's name, start and end times, person in charge, progress value and its task and
 * action lists as plain get/set properties. No property validates or derives anything, so an end
 * before the start or any Progress value is stored as given.
 */
using System.Collections.Generic;

public class Project
{
    private string _ProjectName;
    private System.DateTime _StartTime;
    private System.DateTime _EndTime;
    private string _ChargePeople;
    private int _Progress;
    /// <summary>
    /// Left null until assigned, as is _ActionList; read TaskList and ActionList only after a
    /// caller has set them.
    /// </summary>
    private List<Task> _TaskList;
    private List<Action> _ActionList;
    public string ProjectName
    {
        get
        {
            return _ProjectName;
        }
        set
        {
            _ProjectName = value;
        }
    }
    public System.DateTime StartTime
    {
        get
        {
            return _StartTime;
        }
        set
        {
            _StartTime = value;
        }
    }
    public System.DateTime EndTime
    {
        get
        {
            return _EndTime;
        }
        set
        {
            _EndTime = value;
        }
    }
    public string ChargePeople
    {
        get
        {
            return _ChargePeople;
        }
        set
        {
            _ChargePeople = value;
        }
    }
    public int Progress
    {
        get
        {
            return _Progress;
        }
        set
        {
            _Progress = value;
        }
    }
    public List<Task> TaskList
    {
        get
        {
            return _TaskList;
        }
        set
        {
            _TaskList = value;
        }
    }
    public List<Action> ActionList
    {
        get
        {
            return _ActionList;
        }
        set
        {
            _ActionList = value;
        }
    }
}
