/*
 * Builds an EMSysModuleListEntity for one function ID from module data cached in ASP.NET
 * application state. EMClientDataCache is pointed at HttpContext.Current.Application, the first
 * SysModuleList row whose FunctionID equals funId is found, and each listed property is copied
 * onto a new entity. It needs a live web request, since HttpContext.Current supplies the cache
 * container.
 */
using System.Web;
using EMDataCache;
using MinoLix.EMData;

/// <summary>
/// 从缓存加载功能模块信息
/// </summary>
public class SysModuleListDataLoad
{
    /// <summary>
    /// 根据功能编号获取功能模块实体
    /// </summary>
    /// <param name="funId"></param>
    /// <returns></returns>
    public EMSysModuleListEntity GetSysModuleListData(int funId)
    {
        // A new cache wrapper is made on every call. Outside a request HttpContext.Current is
        // null, so the next line throws NullReferenceException.
        EMClientDataCache cache = new EMClientDataCache();
        cache.DataCacheContainer = HttpContext.Current.Application;
        // Only the first match is used. module is dereferenced below without any check, so a
        // lookup that yields null fails with NullReferenceException at the first copy.
        SysModuleList module = cache.SysModuleList.FindFirst("FunctionID", funId);
        EMSysModuleListEntity entity = new EMSysModuleListEntity();
        entity.AllowAcceleration = module.AllowAcceleration;
        entity.AllowAlterAutoID = module.AllowAlterAutoID;
        entity.AllowAppMainEditData = module.AllowAppMainEditData;
        entity.AllowAttachRelationRecords = module.AllowAttachRelationRecords;
        entity.AllowAutoCompleteComposer = module.AllowAutoCompleteComposer;
        entity.AllowCheck = module.AllowCheck;
        entity.AllowCheckedMainEditData = module.AllowCheckedMainEditData;
        entity.AllowDecisionUse = module.AllowDecisionUse;
        entity.AllowExecUse = module.AllowExecUse;
        entity.AllowFugleUse = module.AllowFugleUse;
        entity.AllowHelp = module.AllowHelp;
        entity.AllowImportExcel = module.AllowImportExcel;
        entity.AllowImportHistoryRecords = module.AllowImportHistoryRecords;
        entity.AllowRevert = module.AllowRevert;
        entity.AllowView = module.AllowView;
        entity.Chinese = module.Chinese;
        entity.CiteViewName = module.CiteViewName;
        entity.DataTableName = module.DataTableName;
        entity.DataViewName = module.DataViewName;
        entity.DocSaveMode = module.DocSaveMode;
        entity.Enabled = module.Enabled;
        entity.English = module.English;
        entity.ExecuteMode = module.ExecuteMode;
        entity.FanTi = module.FanTi;
        entity.FunctionClass = module.FunctionClass;
        entity.FunctionID = module.FunctionID;
        entity.FunctionName = module.FunctionName;
        entity.FunctionPinyinName = module.FunctionPinyinName;
        entity.IconID = module.IconID;
        entity.InputFunctionID = module.InputFunctionID;
        entity.InputMode = module.InputMode;
        entity.KeyFieldName = module.KeyFieldName;
        entity.MainFieldName = module.MainFieldName;
        entity.MenuItemPosition = module.MenuItemPosition;
        entity.MenuName = module.MenuName;
        entity.NoAttach = module.NoAttach;
        entity.NoCoordination = module.NoCoordination;
        entity.OrderByMode = module.OrderByMode;
        entity.RemindFieldName = module.RemindFieldName;
        entity.RevertControlField = module.RevertControlField;
        entity.ShowInNav = module.ShowInNav;
        entity.Signory = module.Signory;
        entity.SortFieldName = module.SortFieldName;
        entity.SuperiorCodeName = module.SuperiorCodeName;
        entity.WorkflowMode = module.WorkflowMode;
        // The returned entity is a separate object, so reassigning its properties does not change
        // the cached module.
        return entity;
    }
}
