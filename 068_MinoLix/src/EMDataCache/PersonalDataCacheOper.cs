/*
 * Abstract contract for a per-key personal data cache: it loads and saves either a raw string or a
 * typed EntitySet, removes data by key, and reports save and remove failures through errorMsg.
 */
using Mirono.DEO.Typed;

namespace EMDataCache
{
    /// <summary>
    /// PersonalData
    /// </summary>
    public abstract class PersonalDataCacheOper
    {
        public abstract void LoadPersonalData(string key, out string data);

        public abstract void SavePersonalData(string key, string data, out string errorMsg);

        public abstract void LoadPersonalData<T>(string key, out EntitySet<T> data) where T : Entity<T>, new();

        public abstract void SavePersonalData<T>(string key, EntitySet<T> data, out string errorMsg) where T : Entity<T>, new();

        public abstract void RemovePersonalData(string key, out string errorMsg);
    }
}
