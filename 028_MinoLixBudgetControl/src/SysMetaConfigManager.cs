using System;
using MinoLix.EMData;

namespace MinoLix.BudgetControl
{
    /// <summary>
    /// The module meta a budget check reads about detail modules.
    /// </summary>
    public interface ISysModuleDetailMeta
    {
        EMSysModuleDetailConfig GetSysModuleDetailConfig(int detailGNID);
    }

    /// <summary>
    /// Module meta from the server's data cache.
    /// </summary>
    public class SysMetaConfigManager : ISysModuleDetailMeta
    {
        /// <summary>
        /// The master-detail config of a detail module (null when it is no detail module).
        /// </summary>
        public EMSysModuleDetailConfig GetSysModuleDetailConfig(int detailGNID)
        {
            return new MinoLix.DataCache.DataCacheFactory().EMDataCache.EMSysModuleDetailConfig.FindFirst("DetailTableGNID", detailGNID);
        }
    }
}
