namespace MinoLix.DataCache
{
    /// <summary>
    /// The cached entity types the data cache server hands out by name (DataCacheServer parses the name).
    /// </summary>
    public enum DataCacheEntityType
    {
        SysModuleList,
        EMSysModuleDetailConfig,
        FormInputUIControl,
        FormDetailGridUIControl,
        FormDispUIControl,
        EMModuleCiteFieldMapConfig,
        EMImportDataConfig,
        StockAndSellManageConfig,
        EMModulePopedomFieldConfig,
        EMUILanguage,
        SysBaseDataDict,
        EMDesignControlPos,
        SysEMGlobalConfig,
        EMUIOtherControl,
        EMSysMasterFieldAccessLimitConfig,
        EMSysDetailFieldAccessLimitConfig,
        SysBaseViewFindConfig,
        SysModuleAssociateConfig,
        FormTabSheetUIControl,
        SysSearchTreeConfig,
        EMCiteDataSearchConditionConfig,
        EMModuleDVConfigManageCenter
    }
}
