/*
 * Works out, for a detail or module function code, which key field and table a grid uses and which
 * of its columns the current user sees or hides. AfterSetFunCode needs to fill gridKeyFieldName
 * and tableName first, because AfterSetUserID passes tableName into the hidden-column lookup.
 * Stored settings come through the RemGridColumnVisibilityConfigServiceOp held in RGVCSO. The page
 * number iPage keeps settings apart for different pages of one function.
 */
using System.Collections.Generic;
using MinoLix.EMData;
using System.Web;

/// <summary>
/// 显示列设置公共代码类
/// </summary>
public class DetailGridColumnVisibilityConfig : GridColumnVisibilityConfig
{
    #region 公共属性

    private int detailfuncode;
    /// <summary>
    /// 明细功能代码
    /// </summary>
    public int DetailFunCode
    {
        get { return detailfuncode; }
        set { detailfuncode = value; }
    }

    private int ipage;
    /// <summary>
    /// 页码
    /// </summary>
    public int iPage
    {
        get
        {
            return ipage;
        }
        set
        {
            ipage = value;
        }
    }
    private bool flag;
    public bool Flag
    {
        get { return flag; }
        set { flag = value; }
    }
    #endregion
    public DetailGridColumnVisibilityConfig()
    {
        // RGVCSO is the base-class field that every visibility lookup below goes through, so it
        // exists before any AfterSet method can run.
        RGVCSO = new RemGridColumnVisibilityConfigServiceOp();
    }

    /// <summary>
    /// 依赖于某一属性执行一些操作
    /// FunCode财务明细功能代码，KeyFieldName单据类型业务主表主键表名，TableName数据表名称
    /// </summary>
    public override void AfterSetFunCode()
    {
        // When Flag is true, the code is treated as a module FunctionID in SysModuleListItems.
        // When it is false, the code is treated as a detail table id in
        // EMSysModuleDetailConfigSet.
        if (flag == true)
        {
            SysModuleList list = GetSysModuleList(detailfuncode);
            // If no module matches, gridKeyFieldName and tableName keep their previous values
            // rather than being cleared.
            if (list != null)
            {
                gridKeyFieldName = list.KeyFieldName;
                tableName = list.DataTableName;
            }
        }
        else //明细
        {
            // If FindFirst yields null here, reading the property throws a NullReferenceException.
            // Each helper runs its own FindFirst on the same DetailTableGNID.
            gridKeyFieldName = GetDetailGridKeyFieldName(detailfuncode);
            tableName = GetDetailTableName(detailfuncode);
        }
    }

    /// <summary>
    /// VisibleFields,InvisibleFields
    /// </summary>
    public override void AfterSetUserID()
    {
        //获取当前用户和指定功能代码的明细表列表显示列设置
        visiblefields = GetDetailVisibleFields(detailfuncode, UserId, ipage);
        //获取当前用户和指定功能代码的明细表列表隐藏列设置
        invisiblefields = GetInvisibleFields(detailfuncode, UserId, tableName, true, ipage, visiblefields);
    }

    /// <summary>
    /// 获取明细数据表名称
    /// </summary>
    /// <param name="detailfuncode"></param>
    private string GetDetailTableName(int detailfuncode)
    {
        //明细数据通过EMSysModuleDetailConfig表查出
        return EMSysModuleDetailConfigSet.FindFirst("DetailTableGNID", detailfuncode).DetailTableName;
    }
    /// <summary>
    /// 获取明细绑定数据集的键值
    /// </summary>
    /// <param name="detailfuncode"></param>
    private string GetDetailGridKeyFieldName(int detailfuncode)
    {
        return EMSysModuleDetailConfigSet.FindFirst("DetailTableGNID", detailfuncode).DetailTableKeyFieldName;
    }
    /// <summary>
    /// 获取系统模块实体
    /// </summary>
    /// <param name="detailfuncode">明细功能代码</param>
    private SysModuleList GetSysModuleList(int detailfuncode)
    {
        return SysModuleListItems.FindFirst("FunctionID", detailfuncode);
    }
    /// <summary>
    /// 获取列表隐藏列
    /// </summary>
    /// <param name="detailfuncode">明细功能代码</param>
    /// <param name="UserId">用户编号</param>
    /// <param name="tableName">数据库表名称</param>
    /// <param name="isdetail">是否明细</param>
    /// <param name="ipage">明细功能的页码</param>
    /// <param name="visiblefields">可见列</param>
    /// <returns>列表中的隐藏列</returns>
    private List<string> GetInvisibleFields(int detailfuncode, string UserId, string tableName, bool isdetail, int ipage, List<string> visiblefields)
    {
        // The visible list is forwarded together with the table name and page, so it has to be
        // computed before this call, as AfterSetUserID does. isdetail is always true from that
        // caller.
        return RGVCSO.GetInvisibleFields(detailfuncode, UserId, tableName, isdetail, ipage, visiblefields);
    }
    /// <summary>
    /// 获取列表可见列
    /// </summary>
    /// <param name="detailfuncode">明细功能代码</param>
    /// <param name="UserId">用户编号</param>
    /// <param name="ipage">明细功能的页码</param>
    /// <returns>列表中当前用户可显示的列</returns>
    private List<string> GetDetailVisibleFields(int detailfuncode, string UserId, int ipage)
    {
        // Settings are keyed by function code, user and page, so one function can hold separate
        // column choices for each page.
        return RGVCSO.GetDetailVisibleFields(detailfuncode, UserId, ipage);
    }
}
