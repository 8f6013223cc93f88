/*
 * Gives a client access to cached tables and per-key personal data by forwarding every call to two
 * objects built from factories: a ContainerDataCacheLoader for shared data and a
 * PersonalDataOperApplication for personal data. Neither object exists until DataCacheContainer is
 * assigned; that setter builds both for the Application container type and hands the current
 * IsRefDataCache flag to the loader factory. Callers must therefore set IsRefDataCache first, then
 * the container, and only then load, refresh, read or save. Each typed property reads the loader
 * under a key spelled like the property name and casts the result to the matching EntitySet.
 */
using System;
using MinoLix.EMData;
using Mirono.DEO.Typed;
using MinoLix.DataCache;

namespace EMDataCache
{
    public class EMClientDataCache:MinoLix.EMWebDataCache.IDataCache
    {
        /// <summary>
        /// Loader for shared cached tables. It is null until the DataCacheContainer setter runs, so
        /// LoadAll, Refresh, RefreshCache, Load and every typed property throw a
        /// NullReferenceException if used before then.
        /// </summary>
        MinoLix.DataCache.ContainerDataCacheLoader initDataCache;
        /// <summary>
        /// Handler for per-key personal data. It is also null until the container is assigned, so
        /// each personal-data method depends on that setter having run.
        /// </summary>
        MinoLix.DataCache.PersonalDataOperApplication personalDataCache;

        /// <summary>
        /// Both factories live as long as this object, so each new container assignment builds a
        /// fresh loader and handler from the same factory instances.
        /// </summary>
        MinoLix.DataCache.DataCacheLoaderFactory dataCacheLoaderFactory;
        MinoLix.DataCache.PersonalDataCacheFactory personalOperFactory;
    
  
        private object dataCacheContainer;
        /// <summary>
        /// Only the factories are created here; no container, loader or personal handler exists
        /// yet.
        /// </summary>
        public EMClientDataCache()
        {
            dataCacheLoaderFactory = new MinoLix.DataCache.DataCacheLoaderFactory();
            personalOperFactory = new MinoLix.DataCache.PersonalDataCacheFactory();


      }
        public Object DataCacheContainer
        {
            get { 
            return  dataCacheContainer; 
            }

        // Assigning the container wires the cache up. Every assignment replaces both initDataCache
        // and personalDataCache with new objects built for the new value, so data held by the
        // previous loader is no longer reached through this class.
        set
        {
            dataCacheContainer = value;
            // The flag is copied into the factory only here. Changing IsRefDataCache after the
            // container is set does not affect the current loader until the container is assigned
            // again.
            dataCacheLoaderFactory.IsRefDataCache = _IsRefDataCache;
            // Both objects receive the same container and are built with the Application container
            // type, whatever object is passed in.
            initDataCache = dataCacheLoaderFactory.Create(dataCacheContainer, MinoLix.DataCache.DataCacheContainerType.Application);
            personalDataCache = personalOperFactory.Create(dataCacheContainer, MinoLix.DataCache.DataCacheContainerType.Application);
        }
        }

        /// <summary>
        /// Defaults to false, so a container assigned without setting the flag first gets a loader
        /// built with the flag off.
        /// </summary>
        private bool _IsRefDataCache = false;
        public bool IsRefDataCache
        {
            get { return _IsRefDataCache; }
            set { _IsRefDataCache = value; }
        }

        /// <summary>
        /// Full load is handed entirely to the loader; this class adds no checks or state of its
        /// own.
        /// </summary>
        public void LoadAll()
        {
          initDataCache.Load();
        }

        /// <summary>
        /// Mind the name mapping: Refresh forwards to the loader's ReLoad with the given key, while
        /// RefreshCache below forwards to the loader's Refresh. T must be an Entity&lt;T&gt; of
        /// itself with a parameterless constructor.
        /// </summary>
        public void Refresh<T>(String Key) where T : Entity<T>, new()
        {
            initDataCache.ReLoad<T>(Key);  
        }

        public void RefreshCache<T>() where T : Entity<T>, new()
        {
            initDataCache.Refresh<T>(); ;
        }

        /// <summary>
        /// Per-type counterpart of LoadAll, forwarding to the loader's LoadTable&lt;T&gt;.
        /// </summary>
        public void Load<T>() where T : Entity<T>, new()
        {
            initDataCache.LoadTable<T>();
        }

        /// <summary>
        /// Single lookup point for every typed property below. It returns whatever the loader holds
        /// for the key as an untyped object, and each caller casts it to its own set type.
        /// </summary>
        private Object LoadData(string key)
        {
            Object data = null;
            data = initDataCache.GetData(key); 
            return data;
        }

        /// <summary>
        /// String overload of personal loading. The preset empty value is replaced by the callee's
        /// out assignment, so on a normal return the caller sees exactly what LoadPersonalData
        /// produced.
        /// </summary>
        public void LoadPeronalData(string key, out string data)
        {
            data = string.Empty;
            personalDataCache.LoadPersonalData(key, out data);
        }

        /// <summary>
        /// Same shape for saving: errorMsg ends up holding whatever SavePersonalData writes, not
        /// the empty preset.
        /// </summary>
        public void SavePeronalData(string key, string data, out string errorMsg)
        {
            errorMsg = string.Empty;
            personalDataCache.SavePersonalData(key, data, out errorMsg);
        }

        /// <summary>
        /// The typed overloads pass the out parameter straight through without presetting it,
        /// because the callee is required to assign it anyway.
        /// </summary>
        public void LoadPersonalData<T>(String key, out Mirono.DEO.Typed.EntitySet<T> data) where T : Entity<T>, new()
        {
            personalDataCache.LoadPersonalData<T>(key, out data);
        }

        public void SavePersonalData<T>(String key, Mirono.DEO.Typed.EntitySet<T> data, out string errorMsg) where T : Entity<T>, new()
        {
            personalDataCache.SavePersonalData<T>(key, data, out errorMsg);
        }

        /// <summary>
        /// Removal reports only through errorMsg; there is no return value to check.
        /// </summary>
        public void RemovePersonalData(string key, out string errorMsg)
        {
            errorMsg = string.Empty;
            personalDataCache.RemovePersonalData(key, out  errorMsg);
        }
        /// <summary>
        /// Every typed property below follows one shape. The getter fetches by a key spelled like
        /// the property name, stores the cast result in the backing field (through the setter or
        /// directly), and returns it. So each read queries the loader again, and a value assigned
        /// through the setter is overwritten on the next read.
        /// </summary>
        private EntitySet<SysModuleList> sysModuleList;
        public EntitySet<SysModuleList> SysModuleList
        {
            get
            {
                // The cast is explicit, so an InvalidCastException is thrown if the stored object
                // is not an EntitySet<SysModuleList>. A null entry passes the cast and is returned
                // as null, not as an empty set.
                SysModuleList = (EntitySet<SysModuleList>)LoadData("SysModuleList");
                return sysModuleList;
            }
            set { sysModuleList = value; }
        }
        private EntitySet<EMSysModuleDetailConfig> emSysModuleDetailConfig;
        public EntitySet<EMSysModuleDetailConfig> EMSysModuleDetailConfig
        {
            get
            {
                EMSysModuleDetailConfig = (EntitySet<EMSysModuleDetailConfig>)LoadData("EMSysModuleDetailConfig");
                return emSysModuleDetailConfig;
            }
            set { emSysModuleDetailConfig = value; }
        }
        private EntitySet<FormInputUIControl> formInputUIControl;
        public EntitySet<FormInputUIControl> FormInputUIControl
        {
            get
            {
                FormInputUIControl = (EntitySet<FormInputUIControl>)LoadData("FormInputUIControl");
                return formInputUIControl;
            }
            set { formInputUIControl = value; }
        }
        private EntitySet<FormDetailGridUIControl> formDetailGridUIControl;
        public EntitySet<FormDetailGridUIControl> FormDetailGridUIControl
        {
            get
            {
                FormDetailGridUIControl = (EntitySet<FormDetailGridUIControl>)LoadData("FormDetailGridUIControl");
                return formDetailGridUIControl;
            }
            set { formDetailGridUIControl = value; }
        }
        private EntitySet<FormDispUIControl> formDispUIControl;
        public EntitySet<FormDispUIControl> FormDispUIControl
        {
            get
            {
                FormDispUIControl = (EntitySet<FormDispUIControl>)LoadData("FormDispUIControl");
                return formDispUIControl;
            }
            set { formDispUIControl = value; }
        }
        private EntitySet<EMModuleCiteFieldMapConfig> emModuleCiteFieldMapConfig;
        public EntitySet<EMModuleCiteFieldMapConfig> EMModuleCiteFieldMapConfig
        {
            get
            {
                EMModuleCiteFieldMapConfig = (EntitySet<EMModuleCiteFieldMapConfig>)LoadData("EMModuleCiteFieldMapConfig");
                return emModuleCiteFieldMapConfig;
            }
            set { emModuleCiteFieldMapConfig = value; }
        }
        private EntitySet<EMImportDataConfig> emImportDataConfig;
        public EntitySet<EMImportDataConfig> EMImportDataConfig
        {
            get
            {
                EMImportDataConfig = (EntitySet<EMImportDataConfig>)LoadData("EMImportDataConfig");
                return emImportDataConfig;
            }
            set { emImportDataConfig = value; }
        }
        private EntitySet<StockAndSellManageConfig> stockAndSellManageConfig;
        public EntitySet<StockAndSellManageConfig> StockAndSellManageConfig
        {
            get
            {
                StockAndSellManageConfig = (EntitySet<StockAndSellManageConfig>)LoadData("StockAndSellManageConfig");
                return stockAndSellManageConfig;
            }
            set { stockAndSellManageConfig = value; }
        }
        private EntitySet<EMModulePopedomFieldConfig> emModulePopedomFieldConfig;
        public EntitySet<EMModulePopedomFieldConfig> EMModulePopedomFieldConfig
        {
            get
            {
                EMModulePopedomFieldConfig = (EntitySet<EMModulePopedomFieldConfig>)LoadData("EMModulePopedomFieldConfig");
                return emModulePopedomFieldConfig;
            }
            set { emModulePopedomFieldConfig = value; }
        }
        private EntitySet<EMUILanguage> emUILanguage;
        public EntitySet<EMUILanguage> EMUILanguage
        {
            get
            {
                EMUILanguage = (EntitySet<EMUILanguage>)LoadData("EMUILanguage");
                return emUILanguage;
            }
            set { emUILanguage = value; }
        }
        private EntitySet<SysBaseDataDict> sysBaseDataDict;
        public EntitySet<SysBaseDataDict> SysBaseDataDict
        {
            get
            {
                SysBaseDataDict = (EntitySet<SysBaseDataDict>)LoadData("SysBaseDataDict");
                return sysBaseDataDict;
            }
            set { sysBaseDataDict = value; }
        }
        private EntitySet<EMDesignControlPos> emDesignControlPos;
        public EntitySet<EMDesignControlPos> EMDesignControlPos
        {
            get
            {
                EMDesignControlPos = (EntitySet<EMDesignControlPos>)LoadData("EMDesignControlPos");
                return emDesignControlPos;
            }
            set { emDesignControlPos = value; }
        }
        private EntitySet<SysEMGlobalConfig> sysEMGlobalConfig;
        public EntitySet<SysEMGlobalConfig> SysEMGlobalConfig
        {
            get
            {
                SysEMGlobalConfig = (EntitySet<SysEMGlobalConfig>)LoadData("SysEMGlobalConfig");
                return sysEMGlobalConfig;
            }
            set { sysEMGlobalConfig = value; }
        }
        private EntitySet<EMUIOtherControl> emUIOtherControl;
        public EntitySet<EMUIOtherControl> EMUIOtherControl
        {
            get
            {
                EMUIOtherControl = (EntitySet<EMUIOtherControl>)LoadData("EMUIOtherControl");
                return emUIOtherControl;
            }
            set { emUIOtherControl = value; }
        }
        private EntitySet<EMSysMasterFieldAccessLimitConfig> emSysMasterFieldAccessLimitConfig;
        public EntitySet<EMSysMasterFieldAccessLimitConfig> EMSysMasterFieldAccessLimitConfig
        {
            get
            {
                EMSysMasterFieldAccessLimitConfig = (EntitySet<EMSysMasterFieldAccessLimitConfig>)LoadData("EMSysMasterFieldAccessLimitConfig");
                return emSysMasterFieldAccessLimitConfig;
            }
            set { emSysMasterFieldAccessLimitConfig = value; }
        }
        private EntitySet<EMSysDetailFieldAccessLimitConfig> emSysDetailFieldAccessLimitConfig;
        public EntitySet<EMSysDetailFieldAccessLimitConfig> EMSysDetailFieldAccessLimitConfig
        {
            get
            {
                EMSysDetailFieldAccessLimitConfig = (EntitySet<EMSysDetailFieldAccessLimitConfig>)LoadData("EMSysDetailFieldAccessLimitConfig");
                return emSysDetailFieldAccessLimitConfig;
            }
            set { emSysDetailFieldAccessLimitConfig = value; }
        }
        private EntitySet<SysBaseViewFindConfig> sysBaseViewFindConfig;
        public EntitySet<SysBaseViewFindConfig> SysBaseViewFindConfig
        {
            get
            {
                SysBaseViewFindConfig = (EntitySet<SysBaseViewFindConfig>)LoadData("SysBaseViewFindConfig");
                return sysBaseViewFindConfig;
            }
            set { sysBaseViewFindConfig = value; }
        }
        private EntitySet<EMModuleDVConfigManageCenter> _EMModuleDVConfigManageCenter;
        public EntitySet<EMModuleDVConfigManageCenter> EMModuleDVConfigManageCenter
        {
            get
            {
                // Writes the backing field directly rather than through the setter. The result is
                // the same, because the setter only assigns the field.
                _EMModuleDVConfigManageCenter = (EntitySet<EMModuleDVConfigManageCenter>)LoadData("EMModuleDVConfigManageCenter");
                return _EMModuleDVConfigManageCenter;
            }
            set { _EMModuleDVConfigManageCenter = value; }
        }
        private EntitySet<SysModuleAssociateConfig> sysModuleAssociateConfig;
        public EntitySet<SysModuleAssociateConfig> SysModuleAssociateConfig
        {
            get
            {
                SysModuleAssociateConfig = (EntitySet<SysModuleAssociateConfig>)LoadData("SysModuleAssociateConfig");
                return sysModuleAssociateConfig;
            }
            set { sysModuleAssociateConfig = value; }
        }
        private EntitySet<SysSearchTreeConfig> sysSearchTreeConfig;
        public EntitySet<SysSearchTreeConfig> SysSearchTreeConfig
        {
            get
            {
                sysSearchTreeConfig = (EntitySet<SysSearchTreeConfig>)LoadData("SysSearchTreeConfig");
                return sysSearchTreeConfig;
            }
            set { sysSearchTreeConfig = value; }
        }
        private EntitySet<FormTabSheetUIControl> formTabSheetUIControl;
        public EntitySet<FormTabSheetUIControl> FormTabSheetUIControl
        {
            get
            {
                FormTabSheetUIControl = (EntitySet<FormTabSheetUIControl>)LoadData("FormTabSheetUIControl");
                return formTabSheetUIControl;
            }
            set { formTabSheetUIControl = value; }
        }
        private EntitySet<EMCiteDataSearchConditionConfig> eMCiteDataSearchConditionConfig;
        public EntitySet<EMCiteDataSearchConditionConfig> EMCiteDataSearchConditionConfig
        {
            get
            {
                EMCiteDataSearchConditionConfig = (EntitySet<EMCiteDataSearchConditionConfig>)LoadData("EMCiteDataSearchConditionConfig");
                return eMCiteDataSearchConditionConfig;
            }
            set { eMCiteDataSearchConditionConfig = value; }
        }

           
        private EntitySet<EMSysModuleRelationBizDetailConfig> _EMSysModuleRelationBizDetailConfig;
        public EntitySet<EMSysModuleRelationBizDetailConfig> EMSysModuleRelationBizDetailConfig
        {
            get
            {
                // Same direct-field shape as above. The key string must match, character for
                // character, the key the loader stores this set under, or GetData finds a
                // different entry or none.
                _EMSysModuleRelationBizDetailConfig = (EntitySet<EMSysModuleRelationBizDetailConfig>)LoadData("EMSysModuleRelationBizDetailConfig");
                return _EMSysModuleRelationBizDetailConfig;
            }
            set { _EMSysModuleRelationBizDetailConfig = value; }
        }
        private EntitySet<EMCustomStyleForGridCell> _EMCustomStyleForGridCell;
        public EntitySet<EMCustomStyleForGridCell> EMCustomStyleForGridCell
        {
            get
            {
                _EMCustomStyleForGridCell = (EntitySet<EMCustomStyleForGridCell>)LoadData("EMCustomStyleForGridCell");
                return _EMCustomStyleForGridCell;
            }
            set { _EMCustomStyleForGridCell = value; }
        }
        private EntitySet<EMCustomStyleForGridRow> _EMCustomStyleForGridRow;
        public EntitySet<EMCustomStyleForGridRow> EMCustomStyleForGridRow
        {
            get
            {
                _EMCustomStyleForGridRow = (EntitySet<EMCustomStyleForGridRow>)LoadData("EMCustomStyleForGridRow");
                return _EMCustomStyleForGridRow;
            }
            set { _EMCustomStyleForGridRow = value; }
        }
        private EntitySet<EMLoadSearchFieldConfig> _EMLoadSearchFieldConfig;
        public EntitySet<EMLoadSearchFieldConfig> EMLoadSearchFieldConfig
        {
            get
            {
                _EMLoadSearchFieldConfig = (EntitySet<EMLoadSearchFieldConfig>)LoadData("EMLoadSearchFieldConfig");
                return _EMLoadSearchFieldConfig;
            }
            set { _EMLoadSearchFieldConfig = value; }
        }
        private EntitySet<EMCustomStyleFields> _EMCustomStyleFields;
        public EntitySet<EMCustomStyleFields> EMCustomStyleFields
        {
            get
            {
                _EMCustomStyleFields = (EntitySet<EMCustomStyleFields>)LoadData("EMCustomStyleFields");
                return _EMCustomStyleFields;
            }
            set { _EMCustomStyleFields = value; }
        }
        private EntitySet<EMModuleAssistantFieldManageCenter> _EMModuleAssistantFieldManageCenter;
        public EntitySet<EMModuleAssistantFieldManageCenter> EMModuleAssistantFieldManageCenter
        {
            get
            {
                _EMModuleAssistantFieldManageCenter = (EntitySet<EMModuleAssistantFieldManageCenter>)LoadData("EMModuleAssistantFieldManageCenter");
                return _EMModuleAssistantFieldManageCenter;
            }
            set { _EMModuleAssistantFieldManageCenter = value; }
        }

        private EntitySet<EMSysModuleExtendConfig> _EMSysModuleExtendConfig;
        public EntitySet<EMSysModuleExtendConfig> EMSysModuleExtendConfig
        {
            get
            {
                // Last typed lookup. Adding a new table means adding another property of this
                // shape with its own key string and set type.
                _EMSysModuleExtendConfig = (EntitySet<EMSysModuleExtendConfig>)LoadData("EMSysModuleExtendConfig");
                return _EMSysModuleExtendConfig;
            }
            set { _EMSysModuleExtendConfig = value; }
        }
    }
}
