/*
 * A page base that, on every load, makes sure five pairs of DataStoreTypeManager settings are
 * filled in: a store type and a container. Each pair is read from its own appSettings key. Each
 * setting is assigned only while it is null, so values from the first load persist and later
 * configuration changes are not picked up. The values "Cache", "Application" and "DataBase" map to
 * the matching store type and container, and any other value, including a missing key, falls back
 * to the Application store. For "DataBase" the container is set to null, so that container check
 * runs again on every load.
 */
using System;
using System.Configuration;
using MinoLix.BeldeVex;

/// <summary>
/// Pages that need these data-set stores derive from this class, so the checks run before their own
/// logic.
/// </summary>
public class BizPageWithTempDataStore : EMSessionPage
{
    /// <summary>
    /// Base Page_Load runs first, and the store checks follow it on every request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The five checks touch separate settings, so their order is not significant.
        ValidStore();
    }

    /// <summary>
    /// 通过传入的Key，读Web.Config中赋予相应值
    /// </summary>
    private string GetWebConfig(string ConfigKey)
    {
        // Every Valid* method below routes its config read through here.
        string retvalue = "";
        // A missing key gives "", so the callers fall through to their default store.
        string strConfigValue = ConfigurationManager.AppSettings[ConfigKey] ?? "";
        retvalue = strConfigValue;
        return retvalue;
    }

    /// <summary>
    /// 验证各功能的数据集集合操作器是否已经赋值
    /// </summary>
    private void ValidStore()
    {
        //高级查询存储器集合
        ValidAdsStore();
        //统计查询存储器集合
        ValidGroupStore();
        //责任比例操作存储器集合
        ValidPopdomStore();
        //详细责任界定修改存储器集合
        DetailVindicationStore();
        //自动选择存储器集合 
        ValidCitedDataStore();
    }

    #region 引用数据集操作管理

    /// <summary>
    /// 验证自动选择存储器的相关信息
    /// </summary>
    private void ValidCitedDataStore()
    {
        // Type and container are checked separately, each behind its own null check, so one can be
        // filled while the other is still null. Both read the same CitedDataStoreType key, so they
        // normally agree.
        ValidCitedDataStoreType();
        ValidCitedDataStoreContainer();
    }

    /// <summary>
    /// 验证自动选择数据集存储容器
    /// </summary>
    private void ValidCitedDataStoreContainer()
    {
        // With "DataBase" this property stays null, so every page load reaches this branch and
        // reads the config again.
        if (DataStoreTypeManager.CitedDataContainer == null)
        {
            string DataSetSourceType = GetWebConfig("CitedDataStoreType");
            switch (DataSetSourceType)
            {
                case "Cache":
                    // Cache and Application are the page's own cache and application-state
                    // objects, stored as the container for cited data sets.
                    DataStoreTypeManager.CitedDataContainer = Cache;
                    break;
                case "Application":
                    DataStoreTypeManager.CitedDataContainer = Application;
                    break;
                case "DataBase":
                    // The database store keeps no in-memory container, so null is assigned on
                    // purpose.
                    DataStoreTypeManager.CitedDataContainer = null;
                    break;
                default:
                    // An unrecognised or missing value gives the Application container, matching
                    // the default in ValidCitedDataStoreType.
                    DataStoreTypeManager.CitedDataContainer = Application;
                    break;
            }

        }
    }

    /// <summary>
    /// 验证自动选择数据集类型
    /// </summary>
    private void ValidCitedDataStoreType()
    {
        // Once this property is set, later changes to CitedDataStoreType in the config have no
        // effect on it.
        if (DataStoreTypeManager.CitedDataStoreType == null)
        {
            string DataSetSourceType = GetWebConfig("CitedDataStoreType");
            switch (DataSetSourceType)
            {
                case "Cache":
                    // For example, "Cache" in the config gives CacheDataSetStore here, and the
                    // Cache object as the container.
                    DataStoreTypeManager.CitedDataStoreType = DataStoreType.CacheDataSetStore;
                    break;
                case "Application":
                    DataStoreTypeManager.CitedDataStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
                case "DataBase":
                    DataStoreTypeManager.CitedDataStoreType = DataStoreType.DBDataSetStore;
                    break;
                default:
                    DataStoreTypeManager.CitedDataStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
            }
        }
    }
    #endregion

    #region 责任比例操作集合管理

    /// <summary>
    /// 验证责任比例操作集合
    /// </summary>
    private void ValidPopdomStore()
    {
        // The type is resolved first and then the container, both from the PopdomOperatorStoreType
        // key.
        ValidPopdomStoreType();
        ValidPopdomStoreContainer();
    }

    /// <summary>
    /// 验证责任比例操作存储器中存储类型位置
    /// </summary>
    private void ValidPopdomStoreType()
    {
        // This is filled only when null, in the same way as the cited-data type.
        if (DataStoreTypeManager.PopdomOperatorStoreType == null)
        {
            string DataSetSourceType = GetWebConfig("PopdomOperatorStoreType");
            switch (DataSetSourceType)
            {
                case "Cache":
                    DataStoreTypeManager.PopdomOperatorStoreType = DataStoreType.CacheDataSetStore;
                    break;
                case "Application":
                    DataStoreTypeManager.PopdomOperatorStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
                case "DataBase":
                    DataStoreTypeManager.PopdomOperatorStoreType = DataStoreType.DBDataSetStore;
                    break;
                default:
                    // A missing or unknown value gives ApplicationDataSetStore.
                    DataStoreTypeManager.PopdomOperatorStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
            }
        }
    }

    /// <summary>
    /// 验证责任比例操作存储器
    /// </summary>
    private void ValidPopdomStoreContainer()
    {
        // For "DataBase" this stays null and is reassigned null on each load.
        if (DataStoreTypeManager.PopdomOperatorContainer == null)
        {
            string DataSetSourceType = GetWebConfig("PopdomOperatorStoreType");
            switch (DataSetSourceType)
            {
                case "Cache":
                    DataStoreTypeManager.PopdomOperatorContainer = Cache;
                    break;
                case "Application":
                    DataStoreTypeManager.PopdomOperatorContainer = Application;
                    break;
                case "DataBase":
                    // A null container goes with DBDataSetStore for this store.
                    DataStoreTypeManager.PopdomOperatorContainer = null;
                    break;
                default:
                    DataStoreTypeManager.PopdomOperatorContainer = Application;
                    break;
            }

        }
    }
    #endregion

    #region 统计查询数据集操作集合管理

    /// <summary>
    /// 统计查询数据集存储类型
    /// </summary>
    private void ValidGroupStoreType()
    {
        // The key string GroumpSummaryStoreType is read exactly as written, so the config entry
        // must use the same spelling.
        if (DataStoreTypeManager.GroumpSummaryStoreType == null)
        {
            string DataSetSourceType = GetWebConfig("GroumpSummaryStoreType");
            switch (DataSetSourceType)
            {
                case "Cache":
                    DataStoreTypeManager.GroumpSummaryStoreType = DataStoreType.CacheDataSetStore;
                    break;
                case "Application":
                    DataStoreTypeManager.GroumpSummaryStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
                case "DataBase":
                    DataStoreTypeManager.GroumpSummaryStoreType = DataStoreType.DBDataSetStore;
                    break;
                default:
                    // A missing or unknown value falls back to the application store type.
                    DataStoreTypeManager.GroumpSummaryStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
            }
        }
    }

    /// <summary>
    /// 统计查询数据集存储类型容器
    /// </summary>
    private void ValidGroupStoreContainer()
    {
        // The container uses the same key as the type, so a "Cache" entry yields both
        // CacheDataSetStore and the Cache object.
        if (DataStoreTypeManager.GroumpSummaryContainer == null)
        {
            string DataSetSourceType = GetWebConfig("GroumpSummaryStoreType");
            switch (DataSetSourceType)
            {
                case "Cache":
                    DataStoreTypeManager.GroumpSummaryContainer = Cache;
                    break;
                case "Application":
                    DataStoreTypeManager.GroumpSummaryContainer = Application;
                    break;
                case "DataBase":
                    DataStoreTypeManager.GroumpSummaryContainer = null;
                    break;
                default:
                    DataStoreTypeManager.GroumpSummaryContainer = Application;
                    break;
            }

        }
    }

    /// <summary>
    /// 验证统计查询数据集相关存储信息
    /// </summary>
    private void ValidGroupStore()
    {
        // The group-summary type and container are checked as a pair, type first.
        ValidGroupStoreType();
        ValidGroupStoreContainer();
    }
    #endregion

    #region 高级查询数据集操作管理

    /// <summary>
    /// 验证高级查询数据存储器存储类型
    /// </summary>
    private void ValidAdsStoreType()
    {
        // The property is named AdvancedSearch…, but the config key read below is
        // AdvanceSearchStoreType.
        if (DataStoreTypeManager.AdvancedSearchStoreType == null)
        {
            string DataSetSourceType = GetWebConfig("AdvanceSearchStoreType");
            switch (DataSetSourceType)
            {
                case "Cache":
                    DataStoreTypeManager.AdvancedSearchStoreType = DataStoreType.CacheDataSetStore;
                    break;
                case "Application":
                    DataStoreTypeManager.AdvancedSearchStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
                case "DataBase":
                    DataStoreTypeManager.AdvancedSearchStoreType = DataStoreType.DBDataSetStore;
                    break;
                default:
                    // A missing AdvanceSearchStoreType entry gives ApplicationDataSetStore.
                    DataStoreTypeManager.AdvancedSearchStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
            }
        }
    }

    /// <summary>
    /// 验证高级查询数据集存储位置
    /// </summary>
    private void ValidAdsStoreContainer()
    {
        // This is set only once unless the value is "DataBase", in which case it remains null and
        // is reassigned on each load.
        if (DataStoreTypeManager.AdvancedSearchContainer == null)
        {
            string DataSetSourceType = GetWebConfig("AdvanceSearchStoreType");
            switch (DataSetSourceType)
            {
                case "Cache":
                    DataStoreTypeManager.AdvancedSearchContainer = Cache;
                    break;
                case "Application":
                    DataStoreTypeManager.AdvancedSearchContainer = Application;
                    break;
                case "DataBase":
                    DataStoreTypeManager.AdvancedSearchContainer = null;
                    break;
                default:
                    DataStoreTypeManager.AdvancedSearchContainer = Application;
                    break;
            }
        }
    }

    /// <summary>
    /// 验证高级查询数据存储器
    /// </summary>
    private void ValidAdsStore()
    {
        // The advanced-search type and container are read from one key, so they stay consistent.
        ValidAdsStoreType();
        ValidAdsStoreContainer();
    }
    #endregion

    #region 详细责任界定修改数据集存取器

    /// <summary>
    /// 详细责任界定修改数据集存取器
    /// </summary>
    private void DetailVindicationStore()
    {
        // The DetailGridEdit settings are driven by the DetailVindicationOperatorStoreType key.
        DetailVindicationStoreType();
        DetailVindicationStoreContainer();
    }

    /// <summary>
    /// 详细责任界定修改存储类型
    /// </summary>
    private void DetailVindicationStoreType()
    {
        // This is filled on the first load; later loads skip it while it is non-null.
        if (DataStoreTypeManager.DetailGridEditStoreType == null)
        {
            // The key name differs from the property name, so renaming either side alone breaks
            // the mapping.
            string DataSetSourceType = GetWebConfig("DetailVindicationOperatorStoreType");
            switch (DataSetSourceType)
            {
                case "Cache":
                    DataStoreTypeManager.DetailGridEditStoreType = DataStoreType.CacheDataSetStore;
                    break;
                case "Application":
                    DataStoreTypeManager.DetailGridEditStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
                case "DataBase":
                    DataStoreTypeManager.DetailGridEditStoreType = DataStoreType.DBDataSetStore;
                    break;
                default:
                    DataStoreTypeManager.DetailGridEditStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
            }
        }
    }

    /// <summary>
    /// 详细责任界定修改存储器
    /// </summary>
    private void DetailVindicationStoreContainer()
    {
        // For "DataBase" the container stays null, as in the other store containers.
        if (DataStoreTypeManager.DetailGridEditContainer == null)
        {
            string DataSetSourceType = GetWebConfig("DetailVindicationOperatorStoreType");
            switch (DataSetSourceType)
            {
                case "Cache":
                    DataStoreTypeManager.DetailGridEditContainer = Cache;
                    break;
                case "Application":
                    DataStoreTypeManager.DetailGridEditContainer = Application;
                    break;
                case "DataBase":
                    DataStoreTypeManager.DetailGridEditContainer = null;
                    break;
                default:
                    // The default is the Application container, matching the default type set in
                    // DetailVindicationStoreType.
                    DataStoreTypeManager.DetailGridEditContainer = Application;
                    break;
            }

        }
    }
    #endregion

}
