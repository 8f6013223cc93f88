using System.Data;

namespace MinoLix.BeldeVex
{
    /// <summary>
    /// A store that keeps one DataSet under its key between requests (Application state, the
    /// ASP.NET cache or the database).
    /// </summary>
    public interface ITempDataSetStore
    {
        bool Save(DataSet SourceDS, out string ErrorMsg);
        DataSet Load(out string ErrorMsg);
        void Delete();
    }

    /// <summary>
    /// Where DataSetStoreFactory keeps a DataSet.
    /// </summary>
    public enum DataStoreType
    {
        ApplicationDataSetStore,
        CacheDataSetStore,
        DBDataSetStore
    }
}
