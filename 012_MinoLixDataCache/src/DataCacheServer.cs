/*
 * Answers remote requests for cached configuration tables, returning each table as XML. Both Load
 * and Refresh parse the type name into a DataCacheEntityType and pick the matching entity set on
 * factory.EMDataCache. They convert that set to a DataSet and serialize it with DSXmlConvertor.
 * Refresh also calls the cache's Refresh<T> for the type before reading in most cases, so the XML
 * reflects the reloaded data. Each case maps one enum value to the cache property of the same
 * name.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.EMData;
using Mirono.DEO.Typed;
using MinoLix.Util.Xml;

namespace MinoLix.DataCache
{
    public class DataCacheServer
    {
        /// <summary>
        /// Created once per server object; every call of Load and Refresh reads from this factory's
        /// cache.
        /// </summary>
        private DataCacheFactory factory;

        public DataCacheServer()
        {
            factory = new DataCacheFactory();
        }

        public string Load(string type)
        {
            string dataXml = string.Empty;
            // Enum.Parse is case-sensitive. It throws ArgumentException for an empty or unknown
            // name and ArgumentNullException for null, and a numeric string such as "3" is
            // accepted as the value with that number.
            DataCacheEntityType entityType = (DataCacheEntityType)Enum.Parse(typeof(DataCacheEntityType), type);
            // The switch has no default, so ds stays null for a parsed value that has no case.
            System.Data.DataSet ds = null;

            switch (entityType)
            {
                case DataCacheEntityType.EMDesignControlPos:
                    // Each case reads the current set from the cache without reloading it, so
                    // repeated Load calls can return the same data.
                    ds = factory.EMDataCache.EMDesignControlPos.ToDataSet();
                    break;
                case DataCacheEntityType.EMImportDataConfig:
                    ds = factory.EMDataCache.EMImportDataConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMModuleCiteFieldMapConfig:
                    ds = factory.EMDataCache.EMModuleCiteFieldMapConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMModulePopedomFieldConfig:
                    // Returns the cached permission flags built by the two-table rebuild that runs
                    // during the initial load.
                    ds = factory.EMDataCache.EMModulePopedomFieldConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMSysDetailFieldAccessLimitConfig:
                    ds = factory.EMDataCache.EMSysDetailFieldAccessLimitConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMSysMasterFieldAccessLimitConfig:
                    ds = factory.EMDataCache.EMSysMasterFieldAccessLimitConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMSysModuleDetailConfig:
                    ds = factory.EMDataCache.EMSysModuleDetailConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMUILanguage:
                    ds = factory.EMDataCache.EMUILanguage.ToDataSet();
                    break;
                case DataCacheEntityType.EMUIOtherControl:
                    ds = factory.EMDataCache.EMUIOtherControl.ToDataSet();
                    break;
                case DataCacheEntityType.FormDetailGridUIControl:
                    ds = factory.EMDataCache.FormDetailGridUIControl.ToDataSet();
                    break;
                case DataCacheEntityType.FormDispUIControl:
                    ds = factory.EMDataCache.FormDispUIControl.ToDataSet();
                    break;
                case DataCacheEntityType.FormInputUIControl:
                    // Returns the set as the cache holds it, with no further processing in this
                    // method.
                    ds = factory.EMDataCache.FormInputUIControl.ToDataSet();
                    break;
                case DataCacheEntityType.StockAndSellManageConfig:
                    ds = factory.EMDataCache.StockAndSellManageConfig.ToDataSet();
                    break;
                case DataCacheEntityType.SysBaseDataDict:
                    ds = factory.EMDataCache.SysBaseDataDict.ToDataSet();
                    break;
                case DataCacheEntityType.SysBaseViewFindConfig:
                    ds = factory.EMDataCache.SysBaseViewFindConfig.ToDataSet();
                    break;
                case DataCacheEntityType.SysEMGlobalConfig:
                    ds = factory.EMDataCache.SysEMGlobalConfig.ToDataSet();
                    break;
                case DataCacheEntityType.SysModuleList:
                    // Returns the module list as the cache holds it, with no further processing in
                    // this method.
                    ds = factory.EMDataCache.SysModuleList.ToDataSet();
                    break;
                case DataCacheEntityType.SysModuleAssociateConfig:
                    ds = factory.EMDataCache.SysModuleAssociateConfig.ToDataSet();
                    break;
                case DataCacheEntityType.FormTabSheetUIControl:
                    ds = factory.EMDataCache.FormTabSheetUIControl.ToDataSet();
                    break;
                case DataCacheEntityType.SysSearchTreeConfig:
                    ds = factory.EMDataCache.SysSearchTreeConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMCiteDataSearchConditionConfig:
                    ds = factory.EMDataCache.EMCiteDataSearchConditionConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMModuleDVConfigManageCenter:
                    ds = factory.EMDataCache.EMModuleDVConfigManageCenter.ToDataSet();
                    break;
            }

            // The XML text is the whole result; the string.Empty initialization above is always
            // overwritten here.
            dataXml = DSXmlConvertor.GetXmlFromDS(ds);

            return dataXml;
        }

        public string Refresh(string type)
        {
            string dataXml = string.Empty;
            // Parsing rules match Load: the type must be an exact enum name or a number.
            DataCacheEntityType entityType = (DataCacheEntityType)Enum.Parse(typeof(DataCacheEntityType), type);
            System.Data.DataSet ds = null;

            switch (entityType)
            {
                case DataCacheEntityType.EMDesignControlPos:
                    // Refresh<T> runs before ToDataSet; in the other order the XML would hold the
                    // set from before the reload.
                    factory.EMDataCache.Refresh<EMDesignControlPos>();
                    ds = factory.EMDataCache.EMDesignControlPos.ToDataSet();
                    break;
                case DataCacheEntityType.EMImportDataConfig:
                    factory.EMDataCache.Refresh<EMImportDataConfig>();
                    ds = factory.EMDataCache.EMImportDataConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMModuleCiteFieldMapConfig:
                    factory.EMDataCache.Refresh<EMModuleCiteFieldMapConfig>();
                    ds = factory.EMDataCache.EMModuleCiteFieldMapConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMModulePopedomFieldConfig:
                    // The refreshed set for this table is read back from the same cache property
                    // that Load uses.
                    factory.EMDataCache.Refresh<EMModulePopedomFieldConfig>();
                    ds = factory.EMDataCache.EMModulePopedomFieldConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMSysDetailFieldAccessLimitConfig:
                    factory.EMDataCache.Refresh<EMSysDetailFieldAccessLimitConfig>();
                    ds = factory.EMDataCache.EMSysDetailFieldAccessLimitConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMSysMasterFieldAccessLimitConfig:
                    factory.EMDataCache.Refresh<EMSysMasterFieldAccessLimitConfig>();
                    ds = factory.EMDataCache.EMSysMasterFieldAccessLimitConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMSysModuleDetailConfig:
                    factory.EMDataCache.Refresh<EMSysModuleDetailConfig>();
                    ds = factory.EMDataCache.EMSysModuleDetailConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMUILanguage:
                    factory.EMDataCache.Refresh<EMUILanguage>();
                    ds = factory.EMDataCache.EMUILanguage.ToDataSet();
                    break;
                case DataCacheEntityType.EMUIOtherControl:
                    factory.EMDataCache.Refresh<EMUIOtherControl>();
                    ds = factory.EMDataCache.EMUIOtherControl.ToDataSet();
                    break;
                case DataCacheEntityType.FormDetailGridUIControl:
                    factory.EMDataCache.Refresh<FormDetailGridUIControl>();
                    ds = factory.EMDataCache.FormDetailGridUIControl.ToDataSet();
                    break;
                case DataCacheEntityType.FormDispUIControl:
                    factory.EMDataCache.Refresh<FormDispUIControl>();
                    ds = factory.EMDataCache.FormDispUIControl.ToDataSet();
                    break;
                case DataCacheEntityType.FormInputUIControl:
                    // The refreshed set for this table is read back from the same cache property
                    // that Load uses.
                    factory.EMDataCache.Refresh<FormInputUIControl>();
                    ds = factory.EMDataCache.FormInputUIControl.ToDataSet();
                    break;
                case DataCacheEntityType.StockAndSellManageConfig:
                    factory.EMDataCache.Refresh<StockAndSellManageConfig>();
                    ds = factory.EMDataCache.StockAndSellManageConfig.ToDataSet();
                    break;
                case DataCacheEntityType.SysBaseDataDict:
                    factory.EMDataCache.Refresh<SysBaseDataDict>();
                    ds = factory.EMDataCache.SysBaseDataDict.ToDataSet();
                    break;
                case DataCacheEntityType.SysBaseViewFindConfig:
                    factory.EMDataCache.Refresh<SysBaseViewFindConfig>();
                    ds = factory.EMDataCache.SysBaseViewFindConfig.ToDataSet();
                    break;
                case DataCacheEntityType.SysEMGlobalConfig:
                    factory.EMDataCache.Refresh<SysEMGlobalConfig>();
                    ds = factory.EMDataCache.SysEMGlobalConfig.ToDataSet();
                    break;
                case DataCacheEntityType.SysModuleList:
                    // The refreshed set for this table is read back from the same cache property
                    // that Load uses.
                    factory.EMDataCache.Refresh<SysModuleList>();
                    ds = factory.EMDataCache.SysModuleList.ToDataSet();
                    break;
                case DataCacheEntityType.SysModuleAssociateConfig:
                    factory.EMDataCache.Refresh<SysModuleAssociateConfig>();
                    ds = factory.EMDataCache.SysModuleAssociateConfig.ToDataSet();
                    break;
                case DataCacheEntityType.FormTabSheetUIControl:
                    factory.EMDataCache.Refresh<FormTabSheetUIControl>();
                    ds = factory.EMDataCache.FormTabSheetUIControl.ToDataSet();
                    break;
                case DataCacheEntityType.SysSearchTreeConfig:
                    factory.EMDataCache.Refresh<SysSearchTreeConfig>();
                    ds = factory.EMDataCache.SysSearchTreeConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMCiteDataSearchConditionConfig:
                    ds = factory.EMDataCache.EMCiteDataSearchConditionConfig.ToDataSet();
                    break;
                case DataCacheEntityType.EMModuleDVConfigManageCenter:
                    // This case follows the same refresh-then-read order as the others.
                    factory.EMDataCache.Refresh<EMModuleDVConfigManageCenter>();
                    ds = factory.EMDataCache.EMModuleDVConfigManageCenter.ToDataSet();
                    break;
            }

            // A null ds passes through to GetXmlFromDS unchanged when no case matched.
            dataXml = DSXmlConvertor.GetXmlFromDS(ds);

            return dataXml;
        }
    }
}
