/*
 * Main-grid variant of the column-visibility settings. Setting FunCode looks up the module's data
 * table name in SysModuleListItems. Setting UserId asks the RGVCSO service for the visible fields
 * and then for the invisible ones, given that visible list.
 */
using System.Collections.Generic;

/// <summary>
/// 主表格列可见性配置
/// </summary>
public class MainGridColumnVisibilityConfig : GridColumnVisibilityConfig
{
    public MainGridColumnVisibilityConfig()
    {
        RGVCSO = new RemGridColumnVisibilityConfigServiceOp();
    }

    public override void AfterSetFunCode()
    {
        tableName = GetTableName(FunCode);
    }

    public override void AfterSetUserID()
    {
        visiblefields = GetMainVisibleFields(FunCode, UserId);
        // The invisible lookup runs second because it takes the visible list just fetched; false
        // and 1 are passed as IsDetail and iPage.
        invisiblefields = GetInvisibleFields(FunCode, UserId, tableName, false, 1, visiblefields);
    }

    private string GetTableName(int FunCode)
    {
        return SysModuleListItems.FindFirst("FunctionID", FunCode).DataTableName;
    }

    private List<string> GetMainVisibleFields(int FunCode, string UserId)
    {
        return RGVCSO.GetMainVisibleFields(FunCode, UserId);
    }

    private List<string> GetInvisibleFields(int FunCode, string UserId, string tableName, bool IsDetail, int iPage, List<string> visiblefields)
    {
        return RGVCSO.GetInvisibleFields(FunCode, UserId, tableName, IsDetail, iPage, visiblefields);
    }
}
