/*
 * Declares the abstract hooks a cache container loader must fill in: load everything, reload one
 * entry by key, and load or refresh one entity table chosen by type.
 */
using Mirono.DEO.Typed;

namespace MinoLix.DataCache
{
    /// <summary>
    /// Cache容器的加载器
    /// </summary>
    public abstract class ContainerDataCacheLoader
    {
        #region DataCache
        public abstract void Load();

        public abstract void ReLoad<T>(string key) where T : Mirono.DEO.Typed.Entity<T>, new();

        public abstract void LoadTable<T>() where T : Mirono.DEO.Typed.Entity<T>, new();

        public abstract void Refresh<T>() where T : Mirono.DEO.Typed.Entity<T>, new();
        #endregion

        #region Remoting技术的对象

        /// <summary>
        /// Returns null unless a subclass overrides it, so callers must handle a null result.
        /// </summary>
        public virtual object GetData(string key)
        {
            return null;
        }
        #endregion
    }

}
