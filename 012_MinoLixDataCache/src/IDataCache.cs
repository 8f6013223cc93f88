/*
 * Declares the metadata cache as load operations plus one read-only EntitySet property per cached
 * entity class of MinoLix.EMData. LoadAll works on the whole cache. Load<T> and Refresh<T> each
 * work on a single entity type, chosen only by their type argument. Callers then read the loaded
 * sets through the properties.
 */
namespace MinoLix.DataCache
{
    /// <summary>
    /// The system metadata cache: the entity sets of the EMData tables, loaded once and refreshed by type.
    /// </summary>
    public interface IDataCache
    {
        /// <summary>
        /// Takes no argument and returns nothing, so a failed load can reach the caller only as an
        /// exception.
        /// </summary>
        void LoadAll();

        /// <summary>
        /// T must derive from Entity&lt;T&gt; with itself as the type argument and have a public
        /// parameterless constructor, so only entity classes such as MinoLix.EMData.SysModuleList
        /// can be passed.
        /// </summary>
        void Refresh<T>() where T : Mirono.DEO.Typed.Entity<T>, new();

        /// <summary>
        /// Same constraint as Refresh&lt;T&gt;; no set is named, the type argument alone decides
        /// which entity set is meant.
        /// </summary>
        void Load<T>() where T : Mirono.DEO.Typed.Entity<T>, new();

        /// <summary>
        /// Each property is typed by the entity class of the same name, and the first 22, down to
        /// EMModuleDVConfigManageCenter, have the names and order of the members of
        /// DataCacheEntityType.
        /// </summary>
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysModuleList> SysModuleList { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysModuleDetailConfig> EMSysModuleDetailConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormInputUIControl> FormInputUIControl { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormDetailGridUIControl> FormDetailGridUIControl { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormDispUIControl> FormDispUIControl { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModuleCiteFieldMapConfig> EMModuleCiteFieldMapConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMImportDataConfig> EMImportDataConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.StockAndSellManageConfig> StockAndSellManageConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModulePopedomFieldConfig> EMModulePopedomFieldConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> EMUILanguage { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseDataDict> SysBaseDataDict { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMDesignControlPos> EMDesignControlPos { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysEMGlobalConfig> SysEMGlobalConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUIOtherControl> EMUIOtherControl { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysMasterFieldAccessLimitConfig> EMSysMasterFieldAccessLimitConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysDetailFieldAccessLimitConfig> EMSysDetailFieldAccessLimitConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig> SysBaseViewFindConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysModuleAssociateConfig> SysModuleAssociateConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormTabSheetUIControl> FormTabSheetUIControl { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysSearchTreeConfig> SysSearchTreeConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCiteDataSearchConditionConfig> EMCiteDataSearchConditionConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMModuleDVConfigManageCenter> EMModuleDVConfigManageCenter { get; }

        /// <summary>
        /// This property and the four after it have no member in DataCacheEntityType, so a type
        /// name parsed into that enum cannot name them.
        /// </summary>
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleForGridCell> EMCustomStyleForGridCell { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleForGridRow> EMCustomStyleForGridRow { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMLoadSearchFieldConfig> EMLoadSearchFieldConfig { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMCustomStyleFields> EMCustomStyleFields { get; }

        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMSysModuleExtendConfig> EMSysModuleExtendConfig { get; }
    }
}
