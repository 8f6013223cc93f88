/*
 * Gives typed access to configuration entity sets stored as named data slots of the current
 * AppDomain. Each property getter reads the slot whose key is the entity type's name, casts it to
 * the matching EntitySet and stores it in a private field. The getters never call the loader, so
 * reading a slot that nothing has filled yet gives null. Load, Refresh and LoadAll only forward to
 * an AppDomainDataCacheLoader made in the constructor. The slots belong to the domain, not to this
 * object, so every ServerDataCache in the same AppDomain reads the same sets.
 */
using System.Data;
using Mirono.DEO.Typed;
using System;

namespace MinoLix.DataCache
{
   public class ServerDataCache:IDataCache
    {
       /// <summary>
       /// Created once per instance in the constructor; LoadAll, Load and Refresh reach the data
       /// only through it, and no property getter touches it.
       /// </summary>
       private AppDomainDataCacheLoader dataCacheLoader;

       /// <summary>
       /// Each field holds only the value its property last read or was given. Every getter first
       /// reassigns its field from the AppDomain, so the fields never carry a value over from one
       /// read to the next.
       /// </summary>
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysModuleList> sysModuleList;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysModuleDetailConfig> emSysModuleDetailConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormInputUIControl> formInputUIControl;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormDetailGridUIControl> formDetailGridUIControl;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormDispUIControl> formDispUIControl;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModuleCiteFieldMapConfig> emModuleCiteFieldMapConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMImportDataConfig> emImportDataConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.StockAndSellManageConfig> stockAndSellManageConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModulePopedomFieldConfig> emModulePopedomFieldConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> emUILanguage;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseDataDict> sysBaseDataDict;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMDesignControlPos> emDesignControlPos;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysEMGlobalConfig> sysEMGlobalConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUIOtherControl> emUIOtherControl;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysMasterFieldAccessLimitConfig> emSysMasterFieldAccessLimitConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysDetailFieldAccessLimitConfig> emSysDetailFieldAccessLimitConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig> sysBaseViewFindConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysModuleAssociateConfig> sysModuleAssociateConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormTabSheetUIControl> formTabSheetUIControl;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysSearchTreeConfig> sysSearchTreeConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCiteDataSearchConditionConfig> eMCiteDataSearchConditionConfig; 
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModuleDVConfigManageCenter> _EMModuleDVConfigManageCenter; //模块信息控制其中心
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleForGridCell> _EMCustomStyleForGridCell;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleForGridRow> _EMCustomStyleForGridRow;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMLoadSearchFieldConfig> _emLoadSearchFieldConfig;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleFields> _EMCustomStyleFields;
       private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysModuleExtendConfig> _EMSysModuleExtendConfig;

        public ServerDataCache()
        {
            dataCacheLoader = new AppDomainDataCacheLoader();
        }

        #region IDataCache 成员

        /// <summary>
        /// 加载所有ED实体
        /// </summary>
        public void LoadAll()
        {
            // The loader does all the work; which entity types it covers and whether it replaces
            // filled slots are decided by AppDomainDataCacheLoader, not here.
            dataCacheLoader.LoadAll();
        }

        /// <summary>
        /// 强制刷新指定ED实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void Refresh<T>() where T : Mirono.DEO.Typed.Entity<T>, new()
        {
            // Calls ReLoad where Load<T> calls Load, which is the only difference between the two.
            // T must derive from Entity<T> and have a parameterless constructor.
            dataCacheLoader.ReLoad<T>();
        }

        /// <summary>
        /// 刷新缓存内容
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void Load<T>() where T : Mirono.DEO.Typed.Entity<T>, new()
        {
            // A later property read sees the result only through the slot keyed by the type's
            // name, for example "SysModuleList" for SysModuleList.
            dataCacheLoader.Load<T>();
        }

        /// <summary>
        /// 从当前域读取缓存实体
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private object LoadData(string key)
        {
            object result = null;

            // AppDomain.GetData returns null for a name that was never stored, so an unknown key
            // gives null here rather than an exception.
            result = System.AppDomain.CurrentDomain.GetData(key);

            return result;
        }
        #endregion
        #region 数据集——通过读取当前域的缓存数据返回
        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysModuleList> SysModuleList
        {
           get
           {
                // A null slot passes through the cast as null, but an object of any other type
                // stored under "SysModuleList" throws InvalidCastException here.
                sysModuleList = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysModuleList>)LoadData("SysModuleList");
                return sysModuleList;
           }
           set
           {
               // Only the private field changes and the AppDomain slot is left alone, so the next
               // get overwrites this value with whatever the slot holds.
               sysModuleList = value;
           }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysModuleDetailConfig> EMSysModuleDetailConfig
        {
           get
           {
               // The lookup runs on every access, so two reads can return different sets if the
               // "EMSysModuleDetailConfig" slot is replaced between them.
               emSysModuleDetailConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysModuleDetailConfig>)LoadData("EMSysModuleDetailConfig");
               return emSysModuleDetailConfig;
           }
           set
           {
               emSysModuleDetailConfig = value;
           }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormInputUIControl> FormInputUIControl
        {
            get
            {
                // A caller that keeps the returned set in a local variable keeps the object it
                // first saw, even if the slot is later given a new set.
                formInputUIControl = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormInputUIControl>)LoadData("FormInputUIControl");
                return formInputUIControl;
            }
            set
            {
                formInputUIControl = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormDetailGridUIControl> FormDetailGridUIControl
        {
            get
            {
                // The key is a string literal, not taken from typeof, so renaming
                // FormDetailGridUIControl leaves this getter reading the old key.
                formDetailGridUIControl = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormDetailGridUIControl>)LoadData("FormDetailGridUIControl");
                return formDetailGridUIControl;
            }
            set
            {
                formDetailGridUIControl = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormDispUIControl> FormDispUIControl
        {
            get
            {
                // Key "FormDispUIControl"; there is no null check, so a caller gets null until
                // something stores that slot.
                formDispUIControl = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormDispUIControl>)LoadData("FormDispUIControl");
                return formDispUIControl;
            }
            set
            {
                formDispUIControl = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModuleCiteFieldMapConfig> EMModuleCiteFieldMapConfig
        {
            get
            {
                // Reads "EMModuleCiteFieldMapConfig" from the domain; the value in the backing
                // field before this line is never consulted.
                emModuleCiteFieldMapConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModuleCiteFieldMapConfig>)LoadData("EMModuleCiteFieldMapConfig");
                return emModuleCiteFieldMapConfig;
            }
            set
            {
                emModuleCiteFieldMapConfig = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMImportDataConfig> EMImportDataConfig
        {
            get
            {
                // The cast checks the exact generic type, so an EntitySet of a different entity
                // stored under "EMImportDataConfig" throws InvalidCastException.
                emImportDataConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMImportDataConfig>)LoadData("EMImportDataConfig");
                return emImportDataConfig;
            }
            set
            {
                emImportDataConfig = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.StockAndSellManageConfig> StockAndSellManageConfig
        {
            get
            {
                // Key "StockAndSellManageConfig"; this getter is the only place in the class where
                // that key appears.
                stockAndSellManageConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.StockAndSellManageConfig>)LoadData("StockAndSellManageConfig");
                return stockAndSellManageConfig;
            }
            set
            {
                stockAndSellManageConfig = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModulePopedomFieldConfig> EMModulePopedomFieldConfig
        {
            get
            {
                // Every read does one AppDomain lookup and one cast; nothing is kept between
                // calls.
                emModulePopedomFieldConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModulePopedomFieldConfig>)LoadData("EMModulePopedomFieldConfig");
                return emModulePopedomFieldConfig;
            }
            set
            {
                // Like every setter here, this never writes to the AppDomain, so other
                // ServerDataCache instances never see the assigned set.
                emModulePopedomFieldConfig = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> EMUILanguage
        {
            get
            {
                // Key "EMUILanguage"; a null result means the slot was empty or held null, and the
                // two cases look the same here.
                emUILanguage = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage>)LoadData("EMUILanguage");
                return emUILanguage;
            }
            set
            {
                emUILanguage = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseDataDict> SysBaseDataDict
        {
            get
            {
                // Key "SysBaseDataDict"; the returned set is the object held in the domain slot,
                // so changes to it are visible through every instance.
                sysBaseDataDict = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseDataDict>)LoadData("SysBaseDataDict");
                return sysBaseDataDict;
            }
            set
            {
                sysBaseDataDict = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMDesignControlPos> EMDesignControlPos
        {
            get
            {
                // Key "EMDesignControlPos", read afresh each time, so a Load or Refresh that fills
                // the slot shows up on the next get.
                emDesignControlPos = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMDesignControlPos>)LoadData("EMDesignControlPos");
                return emDesignControlPos;
            }
            set
            {
                emDesignControlPos = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysEMGlobalConfig> SysEMGlobalConfig
        {
            get
            {
                // Key "SysEMGlobalConfig"; the field is overwritten before it is returned, so a
                // value set earlier never survives a read.
                sysEMGlobalConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysEMGlobalConfig>)LoadData("SysEMGlobalConfig");
                return sysEMGlobalConfig;
            }
            set
            {
                sysEMGlobalConfig = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUIOtherControl> EMUIOtherControl
        {
            get
            {
                // Key "EMUIOtherControl"; if the slot holds some other type, the exception
                // surfaces here in the getter rather than in the loader.
                emUIOtherControl = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUIOtherControl>)LoadData("EMUIOtherControl");
                return emUIOtherControl;
            }
            set
            {
                emUIOtherControl = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysMasterFieldAccessLimitConfig> EMSysMasterFieldAccessLimitConfig
        {
            get
            {
                // Key "EMSysMasterFieldAccessLimitConfig"; an empty slot gives null, so callers
                // must be able to handle it.
                emSysMasterFieldAccessLimitConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysMasterFieldAccessLimitConfig>)LoadData("EMSysMasterFieldAccessLimitConfig");
                return emSysMasterFieldAccessLimitConfig;
            }
            set
            {
                emSysMasterFieldAccessLimitConfig = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysDetailFieldAccessLimitConfig> EMSysDetailFieldAccessLimitConfig
        {
            get
            {
                // Key "EMSysDetailFieldAccessLimitConfig", the detail counterpart of the master
                // key read by the property above.
                emSysDetailFieldAccessLimitConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysDetailFieldAccessLimitConfig>)LoadData("EMSysDetailFieldAccessLimitConfig");
                return emSysDetailFieldAccessLimitConfig;
            }
            set
            {
                emSysDetailFieldAccessLimitConfig = value;
            }
        }
        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig> SysBaseViewFindConfig
        {
            get
            {
                // Key "SysBaseViewFindConfig"; the lookup ignores this instance's state and
                // depends only on the current AppDomain.
                sysBaseViewFindConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig>)LoadData("SysBaseViewFindConfig");
                return sysBaseViewFindConfig;
            }
            set
            {
                sysBaseViewFindConfig = value;
            }
        }
        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysModuleAssociateConfig> SysModuleAssociateConfig
        {
            get
            {
                // Key "SysModuleAssociateConfig"; two reads with nothing stored in between return
                // the same object.
                sysModuleAssociateConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysModuleAssociateConfig>)LoadData("SysModuleAssociateConfig");
                return sysModuleAssociateConfig;
            }
            set
            {
                sysModuleAssociateConfig = value;
            }
        }
        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormTabSheetUIControl> FormTabSheetUIControl
        {
            get
            {
                // Key "FormTabSheetUIControl"; after the cast the field and the return value are
                // the same object.
                formTabSheetUIControl = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormTabSheetUIControl>)LoadData("FormTabSheetUIControl");
                return formTabSheetUIControl;
            }
            set
            {
                formTabSheetUIControl = value;
            }
        }
        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysSearchTreeConfig> SysSearchTreeConfig
        {
            get
            {
                // Key "SysSearchTreeConfig"; before the slot is stored, this read gives null.
                sysSearchTreeConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysSearchTreeConfig>)LoadData("SysSearchTreeConfig");
                return sysSearchTreeConfig;
            }
            set
            {
                sysSearchTreeConfig = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCiteDataSearchConditionConfig> EMCiteDataSearchConditionConfig
        {
            get 
            {
                // Key "EMCiteDataSearchConditionConfig"; the backing field starts with a lowercase
                // e followed by M, unlike the other fields, but the key matches the type name.
                eMCiteDataSearchConditionConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCiteDataSearchConditionConfig>)LoadData("EMCiteDataSearchConditionConfig");
                return eMCiteDataSearchConditionConfig;
            }
            set 
            {
                eMCiteDataSearchConditionConfig = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModuleDVConfigManageCenter> EMModuleDVConfigManageCenter
        {
            get 
            {
                // Key "EMModuleDVConfigManageCenter"; the underscore-prefixed fields from here
                // down behave the same as the camelCase ones above.
                _EMModuleDVConfigManageCenter = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModuleDVConfigManageCenter>)LoadData("EMModuleDVConfigManageCenter");
                return _EMModuleDVConfigManageCenter;
            }
            set 
            {
                _EMModuleDVConfigManageCenter = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleForGridCell> EMCustomStyleForGridCell
        {
            get 
            {
                // Key "EMCustomStyleForGridCell"; it is looked up separately from the grid-row key
                // below.
                _EMCustomStyleForGridCell = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleForGridCell>)LoadData("EMCustomStyleForGridCell");
                return _EMCustomStyleForGridCell;
            }
            set 
            {
                _EMCustomStyleForGridCell = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleForGridRow> EMCustomStyleForGridRow
        {
            get 
            {
                // Key "EMCustomStyleForGridRow"; a wrong type under this name throws
                // InvalidCastException on every read until the slot is replaced.
                _EMCustomStyleForGridRow = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleForGridRow>)LoadData("EMCustomStyleForGridRow");
                return _EMCustomStyleForGridRow;
            }
            set
            {
                _EMCustomStyleForGridRow = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMLoadSearchFieldConfig> EMLoadSearchFieldConfig
        {
            get
            {
                // Key "EMLoadSearchFieldConfig"; the field name starts with a lowercase e, but the
                // key keeps the type's capitalisation.
                _emLoadSearchFieldConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMLoadSearchFieldConfig>)LoadData("EMLoadSearchFieldConfig");
                return _emLoadSearchFieldConfig;
            }
            set
            {
                _emLoadSearchFieldConfig = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleFields> EMCustomStyleFields
        {
            get
            {
                // Key "EMCustomStyleFields"; as with every getter here, the setter's value is
                // replaced the next time this runs.
                _EMCustomStyleFields = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleFields>)LoadData("EMCustomStyleFields");
                return _EMCustomStyleFields;
            }
            set
            {
                _EMCustomStyleFields = value;
            }
        }

        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysModuleExtendConfig> EMSysModuleExtendConfig
        {
            get
            {
                // Key "EMSysModuleExtendConfig", the last slot this class reads; adding an entity
                // set means repeating this getter with its own key.
                _EMSysModuleExtendConfig = (Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysModuleExtendConfig>)LoadData("EMSysModuleExtendConfig");
                return _EMSysModuleExtendConfig;
            }
            set
            {
                _EMSysModuleExtendConfig = value;
            }
        }
        #endregion
    }
}
