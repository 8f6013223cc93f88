/*
 * Decides from appSettings where six kinds of working data are kept and records each choice in
 * DataStoreTypeManager: advanced search, group summary, permission operations, detail grid edits,
 * cited data and the business supply detail table. ValidStore is the only public entry. For each
 * kind it sets a DataStoreType and a matching container object, both read from the same key.
 * "Cache" selects CacheDataSetStore with the constructor's Cache; "Application" selects
 * ApplicationDataSetStore with the HttpApplicationState; "DataBase" selects DBDataSetStore with a
 * null container; any other or missing value falls back to Application. Slots already set are left
 * unchanged.
 */
using System.Web;
using System.Web.Caching;
using MinoLix.BeldeVex;
using System.Configuration;

public class ValidStoreOp
{
    /// <summary>
    /// Both objects are kept for ValidStore. The Cache becomes the container for "Cache" settings,
    /// and the application state becomes the container for "Application" and unrecognised settings.
    /// </summary>
    public ValidStoreOp(HttpApplicationState application,Cache chache)
    {
        _application = application;
        _catch = chache;
    }

    /// <summary>
    /// Backing field for Application; replacing it through the setter only affects container slots
    /// that are still null at the next ValidStore call.
    /// </summary>
    private HttpApplicationState _application;

    /// <summary>
    /// 全局应用池
    /// </summary>
    public HttpApplicationState Application
    {
        get
        {
            return _application ;
        }
        set
        {
            _application = value;
        }
    }

    /// <summary>
    /// Backing field for clientCache, handed out as the container wherever a key is set to "Cache".
    /// </summary>
    private Cache _catch;

    /// <summary>
    /// 客户端缓存
    /// </summary>
    public Cache clientCache
    {
        get
        {
            return _catch;
        }
        set
        {
            _catch = value;
        }
    }
  
    /// <summary>
    /// 数据存储有效验证。
    /// </summary>
    public void ValidStore()
    {
        //验证高级搜索数据存储  
        ValidAdsStore();
        //验证分组汇总数据存储 
        ValidGroupStore();
        //验证权限操作数据存储 
        ValidPopdomStore();
        //分化详细实体表操作数据存储。
        DetailVindicationStore();
        //文档备份数据存储
        ValidCitedDataStore();
        //业务供应详细表数据存储验证
        ValidBusinessSupplyDetailTableStote();       
    }

    /// <summary>
    /// 验证文档备份存储。
    /// </summary>
    private void ValidCitedDataStore()
    {
        // Type and container are set independently from the same CitedDataStoreType key, so
        // swapping these two calls would not change the result.
        ValidCitedDataStoreType();
        ValidCitedDataStoreContainer();
    }
    /// <summary>
    /// 获取WeiConfig配置。
    /// </summary>
    /// <param name="ConfigKey"></param>
    private string GetWebConfig(string ConfigKey)
    {
        var result = "";
         // A missing key is mapped to an empty string so the switch callers fall through to their
         // default branch instead of failing.
         result = ConfigurationManager.AppSettings[ConfigKey] ?? "";
         return result;
    }
    /// <summary>
    /// 验证文档备份数据容器。
    /// </summary>
    private void ValidCitedDataStoreContainer()
    {
        // A container left null by the "DataBase" case passes this check again. Each later
        // ValidStore call therefore re-reads the key and sets null again, while any other choice
        // is set only once.
        if (DataStoreTypeManager.CitedDataContainer == null)
        {
            string configStoreType = GetWebConfig("CitedDataStoreType");
            // Matching is exact and case-sensitive: "Cache" selects the Cache container, but
            // "cache" or "Cache " falls to default and gets Application.
            switch (configStoreType)
            {
                case "Cache" :
                    DataStoreTypeManager.CitedDataContainer = clientCache;
                    break;
                case "Application":
                    DataStoreTypeManager.CitedDataContainer = Application;
                    break;
                case "DataBase":
                    // No in-memory container is assigned when the data is kept in the database.
                    DataStoreTypeManager.CitedDataContainer = null;
                    break;
                default:
                    // Unrecognised values, including the empty string returned for a missing key,
                    // use application state, matching the ApplicationDataSetStore default chosen
                    // for the type slot.
                    DataStoreTypeManager.CitedDataContainer = Application;
                    break;
            }     
         
        } 
    }

    /// <summary>
    /// 验证文档备份数据存储类型- 内存/缓存/数据库。
    /// </summary>
    private void ValidCitedDataStoreType()
    {
        // The type slot is filled only while null, and every branch gives it a non-null value, so
        // later ValidStore calls keep the first choice even if the configured value changes.
        if (DataStoreTypeManager.CitedDataStoreType == null)
        {
            string configStoreType = GetWebConfig("CitedDataStoreType");
            switch (configStoreType)
            {
                case "Cache" :
                    DataStoreTypeManager.CitedDataStoreType = DataStoreType.CacheDataSetStore;
                    break;
                case "Application":
                    DataStoreTypeManager.CitedDataStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
                case "DataBase":
                    DataStoreTypeManager.CitedDataStoreType = DataStoreType.DBDataSetStore;
                    break;
                default:
                    // For example, CitedDataStoreType=DataBase gives DBDataSetStore here and a
                    // null container, while an absent key gives ApplicationDataSetStore here and
                    // the application state as container.
                    DataStoreTypeManager.CitedDataStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
            }     
        }
    }

    /// <summary>
    /// 验证权限操作数据存储。
    /// </summary>
    private void ValidPopdomStore()
    {
        ValidPopdomStoreType();
        ValidPopdomStoreContainer();
    }

    /// <summary>
    /// 验证权限操作数据存储类型。
    /// </summary>
    private void ValidPopdomStoreType()
    {
        // Reads PopdomOperatorStoreType; the permission container method below reads the same key,
        // so type and container always come from one value.
        if (DataStoreTypeManager.PopdomOperatorStoreType == null)
        {
            string configStoreType = GetWebConfig("PopdomOperatorStoreType");
            switch (configStoreType)
            {
                case "Cache" :
                    DataStoreTypeManager.PopdomOperatorStoreType = DataStoreType.CacheDataSetStore;
                    break;
                case "Application":
                    DataStoreTypeManager.PopdomOperatorStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
                case "DataBase":
                    DataStoreTypeManager.PopdomOperatorStoreType = DataStoreType.DBDataSetStore;
                    break;
                default:
                    DataStoreTypeManager.PopdomOperatorStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
            }
        }
    }
    /// <summary>
    /// 验证权限操作数据容器。
    /// </summary>
    private void ValidPopdomStoreContainer() 
    {
        // For "DataBase" this slot stays null and is evaluated again on every ValidStore call;
        // every other value fills it permanently.
        if(DataStoreTypeManager.PopdomOperatorContainer == null)
        {
            string configStoreType = GetWebConfig("PopdomOperatorStoreType");
            switch (configStoreType)
            {
                case "Cache" :
                    DataStoreTypeManager.PopdomOperatorContainer = clientCache;
                    break;
                case "Application":
                    DataStoreTypeManager.PopdomOperatorContainer = Application;
                    break;
                case "DataBase":
                    DataStoreTypeManager.PopdomOperatorContainer = null;
                    break;
                default:
                    DataStoreTypeManager.PopdomOperatorContainer = Application;
                    break;
            }     
        }
    }

    /// <summary>
    /// 验证分组统计数据存储类型。
    /// </summary>
    private void ValidGroupStoreType()
    {
        // The appSettings key read here is GroumpSummaryStoreType, the same key the group summary
        // container method reads.
        if (DataStoreTypeManager.GroumpSummaryStoreType == null)
        {
            string configStoreType = GetWebConfig("GroumpSummaryStoreType");
            switch (configStoreType)
            {
                case "Cache" :
                    DataStoreTypeManager.GroumpSummaryStoreType = DataStoreType.CacheDataSetStore;
                    break;
                case "Application":
                    DataStoreTypeManager.GroumpSummaryStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
                case "DataBase":
                    DataStoreTypeManager.GroumpSummaryStoreType = DataStoreType.DBDataSetStore;
                    break;
                default:
                    DataStoreTypeManager.GroumpSummaryStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
            }     
        }       
    }
    /// <summary>
    /// 验证分组统计数据容器
    /// </summary>
    private void ValidGroupStoreContainer()
    {
        // Group summary container, chosen by the same rules and key as the type above; "Cache"
        // hands out the Cache given to the constructor.
        if(DataStoreTypeManager.GroumpSummaryContainer == null)
        {
            string configStoreType = GetWebConfig("GroumpSummaryStoreType");
            switch (configStoreType)
            {
                case "Cache" :
                    DataStoreTypeManager.GroumpSummaryContainer = clientCache;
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
    /// 验证分组汇总统计数据存储。
    /// </summary>
    private void ValidGroupStore()
    {
        // Type first, then container, as in most pairs; neither method reads the other's result.
        ValidGroupStoreType();
        ValidGroupStoreContainer();
    }

    /// <summary>
    /// 验证高级搜索数据存储类型
    /// </summary>
    private void ValidAdsStoreType()
    {
        if (DataStoreTypeManager.AdvancedSearchStoreType == null)
        {
            // The setting comes from the AdvanceSearchStoreType key, which both advanced search
            // slots share even though the property is named AdvancedSearchStoreType.
            string configStoreType = GetWebConfig("AdvanceSearchStoreType");
            switch (configStoreType)
            {
                case "Cache" :
                    DataStoreTypeManager.AdvancedSearchStoreType = DataStoreType.CacheDataSetStore;
                    break;
                case "Application":
                    DataStoreTypeManager.AdvancedSearchStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
                case "DataBase":
                    DataStoreTypeManager.AdvancedSearchStoreType = DataStoreType.DBDataSetStore;
                    break;
                default:
                    DataStoreTypeManager.AdvancedSearchStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
            }     
        }
    }
    /// <summary>
    /// 验证高级搜索数据容器。
    /// </summary>
    private void ValidAdsStoreContainer()
    {
        if (DataStoreTypeManager.AdvancedSearchContainer == null)
        {
            // Same key and rules as the advanced search type; a "DataBase" value leaves this slot
            // null and open to re-evaluation.
            string configStoreType = GetWebConfig("AdvanceSearchStoreType") ;
            switch (configStoreType)
            {
                case "Cache" :
                    DataStoreTypeManager.AdvancedSearchContainer = clientCache;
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
    /// 验证高级搜索数据存储。
    /// </summary>
    private void ValidAdsStore()
    {
        // Advanced search slots are filled first in ValidStore, but no kind depends on another, so
        // the order across kinds does not affect the results.
        ValidAdsStoreType();
        ValidAdsStoreContainer();
    }

    /// <summary>
    /// 分化详细实体表GridView编辑操作数据存储验证。
    /// </summary>
    private void DetailVindicationStore()
    {
        //系统默认为Application
        DetailVindicationStoreType();
        // Both detail grid slots follow the DetailVindicationOperatorStoreType key; this call
        // fills the container once the type method has filled the type.
        DetailVindicationStoreContainer();
    }

    /// <summary>
    /// 分化详细实体表编辑GridView类型验证。
    /// </summary>
    private void DetailVindicationStoreType()
    {
        if (DataStoreTypeManager.DetailGridEditStoreType == null)
        {
            string configStoreType = GetWebConfig("DetailVindicationOperatorStoreType");
            // The choice goes into a local first and is written to DataStoreTypeManager once,
            // after the switch; the outcome is the same as assigning in each branch.
            DataStoreType storeType;
            switch (configStoreType)
            {
                case "Cache" :
                    storeType = DataStoreType.CacheDataSetStore;
                    break;
                case "Application":
                    storeType = DataStoreType.ApplicationDataSetStore;
                    break;
                case "DataBase":
                    storeType = DataStoreType.DBDataSetStore;
                    break;
                default:
                    storeType = DataStoreType.ApplicationDataSetStore;
                    break;
            }
            DataStoreTypeManager.DetailGridEditStoreType = storeType;
        }
    }
    /// <summary>
    /// 分化详细实体表编辑GridView数据容器验证。
    /// </summary>
    private void DetailVindicationStoreContainer()
    {
        if (DataStoreTypeManager.DetailGridEditContainer == null)
        {
            // Same key as the detail grid type above, so a "Cache" value pairs CacheDataSetStore
            // with the constructor's Cache object.
            string configStoreType = GetWebConfig("DetailVindicationOperatorStoreType");
            switch (configStoreType)
            {
                case "Cache" :
                    DataStoreTypeManager.DetailGridEditContainer = clientCache;
                    break;
                case "Application":
                    DataStoreTypeManager.DetailGridEditContainer = Application;
                    break;
                case "DataBase":
                    DataStoreTypeManager.DetailGridEditContainer = null;
                    break;
                default:
                    DataStoreTypeManager.DetailGridEditContainer = Application;
                    break;
            }     
        }         
    }
    /// <summary>
    /// 验证业务供应详细表数据存储。
    /// </summary>
    private void ValidBusinessSupplyDetailTableStote()
    {
        // Here the container is set before the type. The two are independent and read the same
        // BusinessSupplyDetailTable key, so the order does not matter.
        ValidBusinessSupplyDetailTableStoreTypeContainer();
        BusinessSupplyDetailTableStoreType();
    }

    /// <summary>
    /// 验证业务供应详细表数据存储类型。
    /// </summary>
    private void BusinessSupplyDetailTableStoreType()
    {
        if (DataStoreTypeManager.BusinessSupplyDetailTableStoreType == null)
        {
            // The key is BusinessSupplyDetailTable, with no StoreType suffix unlike the other
            // keys.
            string configStoreType = GetWebConfig("BusinessSupplyDetailTable");
            switch (configStoreType)
            {
                case "Cache" :
                    DataStoreTypeManager.BusinessSupplyDetailTableStoreType = DataStoreType.CacheDataSetStore;
                    break;
                case "Application":
                    DataStoreTypeManager.BusinessSupplyDetailTableStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
                case "DataBase":
                    DataStoreTypeManager.BusinessSupplyDetailTableStoreType = DataStoreType.DBDataSetStore;
                    break;
                default:
                    DataStoreTypeManager.BusinessSupplyDetailTableStoreType = DataStoreType.ApplicationDataSetStore;
                    break;
            }     
        }         
    }

    /// <summary>
    /// 验证业务供应详细表存储容器
    /// </summary>
    private void ValidBusinessSupplyDetailTableStoreTypeContainer()
    {
        if (DataStoreTypeManager.BusinessSupplyDetailTableStoreTypeContainer == null)
        {
            // For example, BusinessSupplyDetailTable=Application stores the HttpApplicationState
            // here and ApplicationDataSetStore in the type slot; "DataBase" stores null here and
            // DBDataSetStore there.
            string configStoreType = GetWebConfig("BusinessSupplyDetailTable");
            switch (configStoreType)
            {
                case "Cache" :
                    DataStoreTypeManager.BusinessSupplyDetailTableStoreTypeContainer = clientCache;
                    break;
                case "Application":
                    DataStoreTypeManager.BusinessSupplyDetailTableStoreTypeContainer =Application;
                    break;
                case "DataBase":
                    DataStoreTypeManager.BusinessSupplyDetailTableStoreTypeContainer = null;
                    break;
                default:
                    DataStoreTypeManager.BusinessSupplyDetailTableStoreTypeContainer =Application;
                    break;
            }     
        }                
    } 
}
