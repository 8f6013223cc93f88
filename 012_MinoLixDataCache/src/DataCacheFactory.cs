/*
 * Returns a new ServerDataCache on every read of EMDataCache, overwriting whatever instance the
 * field held before.
 */
namespace MinoLix.DataCache
{
    /// <summary>
    /// DataCache工厂类
    /// </summary>
    public class DataCacheFactory
    {
        private IDataCache eMDataCache;
        public IDataCache EMDataCache
        {
            get
            {
                eMDataCache = new ServerDataCache();
                return eMDataCache;
            }
        }
    }
}
