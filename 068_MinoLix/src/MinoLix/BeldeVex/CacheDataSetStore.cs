/*
 * Keeps one DataSet in the ASP.NET cache under a fixed key, giving a temporary store whose entry
 * expires at most 24 hours after it is saved. Save replaces any earlier entry, Load returns what
 * is there, and Delete removes it. Errors are returned as message text or ignored, never thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Caching;

namespace MinoLix.BeldeVex
{
    public class CacheDataSetStore : ITempDataSetStore
    {
        /// <summary>
        /// The cache key under which this instance keeps its DataSet.
        /// </summary>
        string _key;
        /// <summary>
        /// 存壳名
        /// </summary>
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        Cache _CacheStore;
        public Cache CacheStore
        {
            get { return _CacheStore; }
            set { _CacheStore = value; }
        }

        public CacheDataSetStore(string key, Cache cache)
        {
            Key = key;
            CacheStore = cache;
        }

        #region ITempDataSetStore 成员

        public bool Save(DataSet SourceDS, out string ErrorMsg)
        {
            bool result = false;
            ErrorMsg = "";
            try
            {
                //先删除
                CacheStore.Remove(Key);
                // The expiry is absolute, 24 hours from now, and is not extended by reads
                // (TimeSpan.Zero).
                CacheStore.Add(Key, SourceDS, null, DateTime.Now.AddHours(24), TimeSpan.Zero, CacheItemPriority.High, null);
                result = true;

            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
            }
            return result;
        }

        public DataSet Load(out string ErrorMsg)
        {
            DataSet _result = null;
            ErrorMsg = "";
            try 
            {
                // Gives null when the entry is missing or has expired; a value of another type
                // fails the cast and is reported through ErrorMsg.
                _result = (DataSet)CacheStore.Get(Key);
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
            }
            return _result;
        }

        public void Delete()
        {
            // An empty or null key is skipped, and a removal error is ignored.
            if (!string.IsNullOrEmpty(Key))
            {
                try
                {
                    CacheStore.Remove(Key);
                }
                catch (Exception)
                { }
            }

        }

        #endregion
    }
}
