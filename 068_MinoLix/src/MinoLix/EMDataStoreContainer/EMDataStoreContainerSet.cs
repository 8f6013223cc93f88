/*
 * Decides, for three kinds of temporary data (popdom operator, group summary, advanced search),
 * which store type to use and which container object holds the data. It writes both choices into
 * static members of DataStoreTypeManager. The caller sets Application and PageCache, then calls
 * ValidStore, which runs a type step and then a container step for each kind. Each step reads its
 * own appSettings value and fills its DataStoreTypeManager member only while that member is still
 * null, so a non-null value set by an earlier instance stays in force. The recognised values are
 * Cache, Application and DataBase; any other value falls back to application state.
 */
using System.Configuration;
using System.Web;
using System.Web.Caching;
using MinoLix.BeldeVex;

namespace MinoLix.EMDataStoreContainer
{
    /// <summary>
    /// 用于保证网站各个临时数据容器都是存储在何地
    /// </summary>
    public class EMDataStoreContainerSet
    {
        /// <summary>
        /// Application state handed out as the container for kinds configured as Application or
        /// left unrecognised; it must be set before ValidStore, or those containers are assigned
        /// null.
        /// </summary>
        HttpApplicationState _Application;
        /// <summary>
        /// ASP.NET cache handed out as the container for kinds configured as Cache; like
        /// Application, it must be set before ValidStore runs.
        /// </summary>
        Cache _cache;

        public HttpApplicationState Application
        {
            get { return _Application; }
            set { _Application = value; }
        }

        public Cache PageCache
        {
            get { return _cache; }
            set { _cache = value; }
        }
        /// <summary>
        /// 确定数据的存储位置，与关闭时清理数据的能力
        /// </summary>
        public void ValidStore()
        {
            // The three kinds touch separate DataStoreTypeManager members and separate config
            // keys, so their order here does not change the result.
            ValidAdsStore();
            ValidGroupStore();
            ValidPopdomStore();
        }

        void ValidPopdomStore()
        {
            ValidPopdomStoreType();
            ValidPopdomStoreContainer();
        }

        void ValidPopdomStoreType()
        {

            // The type is resolved only once: when an earlier ValidStore call has already set it,
            // the config is not read again.
            if (DataStoreTypeManager.PopdomOperatorStoreType == null)
            {
                string iniStoreType = GetWebConfig("PopdomOperatorStoreType");
                // The string switch is case-sensitive, so a value such as "cache" falls into the
                // default branch and selects application state. A missing key, which GetWebConfig
                // turns into an empty string, does the same.
                switch (iniStoreType)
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
                        DataStoreTypeManager.PopdomOperatorStoreType = DataStoreType.ApplicationDataSetStore;
                        break;
                }
            }
        }

        void ValidPopdomStoreContainer()
        {
            if (DataStoreTypeManager.PopdomOperatorContainer == null)
            {
                // The key is read again here instead of being derived from the stored type, so
                // type and container agree only while the appSetting stays the same between the
                // two steps.
                string iniStoreType = GetWebConfig("PopdomOperatorStoreType");
                switch (iniStoreType)
                {
                    case "Cache":
                        DataStoreTypeManager.PopdomOperatorContainer = this.PageCache;
                        break;
                    case "Application":
                        DataStoreTypeManager.PopdomOperatorContainer = this.Application;
                        break;
                    case "DataBase":
                        // DataBase keeps no in-memory container, so this member stays null and the
                        // branch is taken again on every ValidStore call, assigning null each
                        // time.
                        DataStoreTypeManager.PopdomOperatorContainer = null;
                        break;
                    default:
                        DataStoreTypeManager.PopdomOperatorContainer = this.Application;
                        break;
                }
            }
        }

        void ValidGroupStoreType()
        {
            if (DataStoreTypeManager.GroumpSummaryStoreType == null)
            {
                // The key string GroumpSummaryStoreType, spelled as it stands, is what must appear
                // in appSettings.
                string iniStoreType = GetWebConfig("GroumpSummaryStoreType");
                switch (iniStoreType)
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
                        DataStoreTypeManager.GroumpSummaryStoreType = DataStoreType.ApplicationDataSetStore;
                        break;
                }
            }
        }

        void ValidGroupStoreContainer()
        {
            if (DataStoreTypeManager.GroumpSummaryContainer == null)
            {
                string iniStoreType = GetWebConfig("GroumpSummaryStoreType");
                switch (iniStoreType)
                {
                    case "Cache":
                        DataStoreTypeManager.GroumpSummaryContainer = this.PageCache;
                        break;
                    case "Application":
                        DataStoreTypeManager.GroumpSummaryContainer = this.Application;
                        break;
                    case "DataBase":
                        DataStoreTypeManager.GroumpSummaryContainer = null;
                        break;
                    default:
                        DataStoreTypeManager.GroumpSummaryContainer = this.Application;
                        break;
                }
            }
        }
        /// <summary>
        /// 从WEB.CONFIG文件中读取配置信息
        /// </summary>
        /// <param name="ConfigKey"></param>
        /// <returns></returns>
        string GetWebConfig(string ConfigKey)
        {
            string sConfigValue = "";

            // A missing key yields an empty string instead of null, which the callers treat as an
            // unrecognised value and map to application state.
            string sTemp = ConfigurationManager.AppSettings[ConfigKey] ?? "";
            sConfigValue = sTemp;
            return sConfigValue;
        }
        void ValidGroupStore()
        {
            ValidGroupStoreType();
            ValidGroupStoreContainer();
        }

        void ValidAdsStoreType()
        {
            if (DataStoreTypeManager.AdvancedSearchStoreType == null)
            {
                // The config key is AdvanceSearchStoreType, while the manager members are named
                // AdvancedSearch; the key string is what appSettings must contain.
                string iniStoreType = GetWebConfig("AdvanceSearchStoreType");
                switch (iniStoreType)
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
                        DataStoreTypeManager.AdvancedSearchStoreType = DataStoreType.ApplicationDataSetStore;
                        break;
                }
            }
        }

        void ValidAdsStoreContainer()
        {
            if (DataStoreTypeManager.AdvancedSearchContainer == null)
            {
                string iniStoreType = GetWebConfig("AdvanceSearchStoreType");
                switch (iniStoreType)
                {
                    case "Cache":
                        DataStoreTypeManager.AdvancedSearchContainer = this.PageCache;
                        break;
                    case "Application":
                        DataStoreTypeManager.AdvancedSearchContainer = this.Application;
                        break;
                    case "DataBase":
                        DataStoreTypeManager.AdvancedSearchContainer = null;
                        break;
                    default:
                        DataStoreTypeManager.AdvancedSearchContainer = this.Application;
                        break;
                }
            }
        }

        void ValidAdsStore()
        {
            ValidAdsStoreType();
            ValidAdsStoreContainer();
        }
    }
}
