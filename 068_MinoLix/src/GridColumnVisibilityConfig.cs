/*
 * Base for grid column-visibility settings. Setting FunCode or UserId stores the value and then
 * calls a hook that a subclass implements to fill the table name and the visible and invisible
 * field lists. Because the hooks run inside the setters, any cache a subclass reads must be
 * assigned first, and FunCode must be set before UserId when the user hook relies on the function
 * code. Create picks the detail or main variant.
 */
using System;
using System.Collections.Generic;
using Mirono.DEO.Typed;
using MinoLix.EMData;

/// <summary>
/// 表格列可见性配置的基类
/// </summary>
public abstract class GridColumnVisibilityConfig
{
    private int funCode;
    private string userId;
    protected string tableName;
    protected string gridKeyFieldName;
    protected List<string> visiblefields;
    protected List<string> invisiblefields;
    private EntitySet<EMSysModuleDetailConfig> _EMSysModuleDetailConfigSet;
    private EntitySet<SysBaseViewFindConfig> _SysBaseViewFindConfigSet;
    private EntitySet<SysModuleList> _SysModuleListItems;
    private RemGridColumnVisibilityConfigServiceOp _RGVCSO;

    /// <summary>
    /// Both lists start empty, so the VisibleFields and InvisibleFields getters return non-null
    /// lists until a hook replaces them.
    /// </summary>
    protected GridColumnVisibilityConfig()
    {
        visiblefields = new List<string>();
        invisiblefields = new List<string>();
    }

    /// <summary>
    /// 设置功能编号后执行
    /// </summary>
    public abstract void AfterSetFunCode();

    /// <summary>
    /// 设置用户编号后执行
    /// </summary>
    public abstract void AfterSetUserID();

    public int FunCode
    {
        get { return funCode; }
        // Every assignment, even of the same number, reruns AfterSetFunCode.
        set
        {
            funCode = value;
            AfterSetFunCode();
        }
    }

    public string UserId
    {
        get { return userId; }
        // Every assignment reruns AfterSetUserID, which in a subclass may recompute both field
        // lists.
        set
        {
            userId = value;
            AfterSetUserID();
        }
    }

    public string TableName
    {
        get { return tableName; }
        set { tableName = value; }
    }

    public string GridKeyFieldName
    {
        get { return gridKeyFieldName; }
        set { gridKeyFieldName = value; }
    }

    public List<string> VisibleFields
    {
        get { return visiblefields; }
    }

    public List<string> InvisibleFields
    {
        get { return invisiblefields; }
    }

    public EntitySet<EMSysModuleDetailConfig> EMSysModuleDetailConfigSet
    {
        get { return _EMSysModuleDetailConfigSet; }
        set { _EMSysModuleDetailConfigSet = value; }
    }

    /// <summary>
    /// 根据是否明细创建对应的配置对象
    /// </summary>
    /// <param name="isDetail">是否明细表格</param>
    /// <returns></returns>
    public static GridColumnVisibilityConfig Create(bool isDetail)
    {
        // Passing true yields DetailGridColumnVisibilityConfig, and false yields
        // MainGridColumnVisibilityConfig.
        if (isDetail)
        {
            return new DetailGridColumnVisibilityConfig();
        }
        return new MainGridColumnVisibilityConfig();
    }

    public EntitySet<SysBaseViewFindConfig> SysBaseViewFindConfigSet
    {
        get
        {
            // Reading this before it has been set throws an exception saying the cache has no
            // data, rather than returning null.
            if (_SysBaseViewFindConfigSet == null)
            {
                throw new Exception("SysBaseViewFindConfigSet缓存没有加载数据！");
            }
            return _SysBaseViewFindConfigSet;
        }
        set { _SysBaseViewFindConfigSet = value; }
    }

    public EntitySet<SysModuleList> SysModuleListItems
    {
        get
        {
            if (_SysModuleListItems == null)
            {
                throw new Exception("SysmoduleList缓存没有加载数据！");
            }
            return _SysModuleListItems;
        }
        set { _SysModuleListItems = value; }
    }

    public RemGridColumnVisibilityConfigServiceOp RGVCSO
    {
        get { return _RGVCSO; }
        set { _RGVCSO = value; }
    }
}
