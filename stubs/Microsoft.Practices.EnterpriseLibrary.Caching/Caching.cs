// Stand-in for the Enterprise Library caching block: named in-memory caches whose items leave on their expirations.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    /// <summary>Priority an item keeps when the cache makes room.</summary>
    public enum CacheItemPriority
    {
        None,
        Low,
        Normal,
        High,
        NotRemovable
    }

    /// <summary>Action to run when an item is removed (callers pass none).</summary>
    public interface ICacheItemRefreshAction
    {
    }

    /// <summary>A rule that tells when a cached item has expired.</summary>
    public interface ICacheItemExpiration
    {
        /// <summary>True once the item must leave the cache.</summary>
        bool HasExpired();

        /// <summary>Told each time the item is read.</summary>
        void Notify();
    }

    /// <summary>A named cache.</summary>
    public interface ICacheManager
    {
        void Add(string key, object value);

        void Add(string key, object value, CacheItemPriority scavengingPriority, ICacheItemRefreshAction refreshAction, params ICacheItemExpiration[] expirations);

        bool Contains(string key);

        object this[string key] { get; }

        void Flush();

        void Remove(string key);
    }

    /// <summary>Hands out one cache per name for the life of the process.</summary>
    public static class CacheFactory
    {
        private static readonly Dictionary<string, ICacheManager> managers = new Dictionary<string, ICacheManager>();

        public static ICacheManager GetCacheManager(string cacheManagerName)
        {
            lock (managers)
            {
                ICacheManager manager;
                if (!managers.TryGetValue(cacheManagerName, out manager))
                {
                    manager = new CacheManager();
                    managers.Add(cacheManagerName, manager);
                }
                return manager;
            }
        }
    }

    /// <summary>In-memory cache; an item whose expirations say so is dropped when next looked at.</summary>
    public class CacheManager : ICacheManager
    {
        private class Entry
        {
            public object Value;
            public ICacheItemExpiration[] Expirations;
        }

        private readonly Dictionary<string, Entry> items = new Dictionary<string, Entry>();

        public void Add(string key, object value)
        {
            Add(key, value, CacheItemPriority.Normal, null);
        }

        public void Add(string key, object value, CacheItemPriority scavengingPriority, ICacheItemRefreshAction refreshAction, params ICacheItemExpiration[] expirations)
        {
            if (key == null) throw new ArgumentNullException("key");
            lock (items)
            {
                items[key] = new Entry { Value = value, Expirations = expirations ?? new ICacheItemExpiration[0] };
            }
        }

        public bool Contains(string key)
        {
            lock (items)
            {
                return Live(key) != null;
            }
        }

        public object this[string key]
        {
            get
            {
                lock (items)
                {
                    Entry entry = Live(key);
                    if (entry == null) return null;
                    foreach (ICacheItemExpiration expiration in entry.Expirations) expiration.Notify();
                    return entry.Value;
                }
            }
        }

        public void Flush()
        {
            lock (items)
            {
                items.Clear();
            }
        }

        public void Remove(string key)
        {
            lock (items)
            {
                items.Remove(key);
            }
        }

        /// <summary>The entry under key, after dropping it if it has expired.</summary>
        private Entry Live(string key)
        {
            Entry entry;
            if (!items.TryGetValue(key, out entry)) return null;
            foreach (ICacheItemExpiration expiration in entry.Expirations)
            {
                if (expiration.HasExpired())
                {
                    items.Remove(key);
                    return null;
                }
            }
            return entry;
        }
    }
}
