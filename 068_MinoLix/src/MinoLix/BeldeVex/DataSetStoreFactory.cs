/*
 * Picks an ITempDataSetStore implementation from a DataStoreType value and hands it the key. For
 * the application and cache stores it casts the container object to the type that store needs.
 */
using System.Web;
using System.Web.Caching;

namespace MinoLix.BeldeVex
{
    public class DataSetStoreFactory
    {
        public ITempDataSetStore Instance(DataStoreType? InstanceName, string Key, object StoreContainer)
        {
            ITempDataSetStore iNew = null;

            // A null or unmatched type returns null. A container of the wrong type throws
            // InvalidCastException. The DB store does not take the container at all.
            switch (InstanceName)
            {
                case DataStoreType.ApplicationDataSetStore:
                    iNew = new ApplicationDataSetStore(Key, (HttpApplicationState)StoreContainer);
                    break;
                case DataStoreType.CacheDataSetStore:
                    iNew = new CacheDataSetStore(Key, (Cache)StoreContainer);
                    break;
                case DataStoreType.DBDataSetStore:
                    iNew = new DBDataSetStore(Key);
                    break;
            }

            return iNew;
        }
    }
}
