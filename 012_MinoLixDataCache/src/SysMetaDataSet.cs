/*
 * Holds one shared ServerDataCache, created by the static constructor before MetaData is first
 * read; MetaData has no setter, so the instance is never replaced.
 */
namespace MinoLix.DataCache
{
    /// <summary>
    /// 系统数据集（静态）
    /// </summary>
    public static class SysMetaDataSet
    {
        private static IDataCache metaData;
        public static IDataCache MetaData
        {
            get
            {
                return metaData;
            }
        }

        static SysMetaDataSet()
        {
            metaData = new ServerDataCache();
        }
    }
}
