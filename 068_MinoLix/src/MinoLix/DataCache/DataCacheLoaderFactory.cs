/*
 * Creates cache loaders for a container type and gives each new loader the factory's current
 * IsRefDataCache value.
 */
using Mirono.DEO;

namespace MinoLix.DataCache
{
    /// <summary>
    /// 数据缓存载入器工厂类
    /// </summary>
    public class DataCacheLoaderFactory
    {
        private bool _IsRefDataCache;

        public DataCacheLoaderFactory()
        {

        }

        public bool IsRefDataCache
        {
            get
            {
                return _IsRefDataCache;
            }
            set
            {
                _IsRefDataCache = value;
            }
        }

        /// <summary>
        /// Only Application is handled, and obj must then be an HttpApplicationState or the cast
        /// throws; other types return null.
        /// </summary>
        public ContainerDataCacheLoader Create(object obj, DataCacheContainerType type)
        {
            switch (type)
            {
                case DataCacheContainerType.Application:
                    return new ApplicationDataCacheLoader((System.Web.HttpApplicationState)obj, _IsRefDataCache);
            }

            return null;
        }
    }
}
