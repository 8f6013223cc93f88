namespace MinoLix.DataCache
{
    /// <summary>
    /// The data cache service: the XML of a cached entity type, loaded or refreshed first.
    /// </summary>
    public interface IDataCacheService
    {
        bool Load(string type, out string dataXml);

        bool Refresh(string type, out string dataXml);
    }
}
