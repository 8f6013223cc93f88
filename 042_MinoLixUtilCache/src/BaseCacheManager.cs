/*
 * Wraps an Enterprise Library cache named by each subclass, and adds items with an expiration
 * chosen from application settings. AddData passes the key to GetCacheInfo, which looks up the
 * key's first space-separated word in appSettings and reads a value shaped like
 * "Sliding|00:20:00". The part before the bar picks an ExpirationTime and the rest is kept as
 * text. ExcuteAddData then adds the item plainly for Normal, or builds expiration objects through
 * GetCacheItemExpiration and adds the item with the subclass's priority. Reads, removal, existence
 * checks and flushing go straight to the same named cache manager.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;
using Microsoft.Practices.EnterpriseLibrary.Caching;
#endregion

namespace MinoLix.Util.Cache
{
    /// <summary>
    /// Subclasses supply CacheName, which selects the configured cache manager, and FullFilePath,
    /// which only FileDepend expirations use. They may override GetCachePriority, GetCacheInfo and
    /// GetCacheItemExpiration.
    /// </summary>
    [Serializable]
    public abstract class BaseCacheManager:IBaseCacheManager 
    {
        public enum ExpirationTime 
        {
            /// <summary>
            /// Enum.Parse accepts either these member names or their numeric values from the text
            /// before the bar, so "1|00:05:00" also means Sliding.
            /// </summary>
            Normal=0,
            Sliding,
            Absolute,
            ExtendedFormat,
            FileDepend
        }

        private string expirationKey;
        /// <summary>
        /// 设置不同的Key对应不同的生命周期
        /// </summary>
        public string ExpirationKey { get => expirationKey; set => expirationKey = value; }

        #region 配置入口属性

        /// <summary>
        /// 缓存中对应的项目名
        /// </summary>
        public abstract string CacheName { get; }

        /// <summary>
        /// 对当前对应的CacheName创建CacheManager
        /// </summary>
        public ICacheManager CacheManager 
        {
            get 
            {
                // Resolved by CacheName through Enterprise Library configuration on every access,
                // so each public method works against the cache the subclass names.
                return CacheFactory.GetCacheManager(CacheName);
            }
        }

        /// <summary>
        /// 当该属性被重写后，可定制缓存元素的清理优先级
        /// </summary>
        protected virtual CacheItemPriority GetCachePriority
        {
            get 
            {
                // Only applied to items added with a non-Normal expiration; Normal items go
                // through the two-argument Add.
                return CacheItemPriority.Normal;
            }
        }

        #endregion

        #region 缓存处理有关属性

        /// <summary>
        /// 添加缓存数据
        /// </summary>
        /// <param name="key">键值</param>
        /// <param name="value">对应的缓存值</param>
        public virtual void AddData(string key,object value)
        {
            GetConfigInfoAndExcAddData(key, value);
        }
        /// <summary>
        /// 根据不同的Key获取不同的配置利用实现不同的生命周期
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void GetConfigInfoAndExcAddData(string key,object value)
        {
            // Null means there is no appSettings entry, which leads to Normal. Otherwise the
            // dictionary holds exactly one pair, so First() returns that pair.
            IDictionary<ExpirationTime, string> configInfo = GetCacheInfo(key);
             ExpirationTime et = ExpirationTime.Normal;
            string expirationTime = string.Empty;

            if (configInfo != null)
            {
                et = configInfo.First().Key;
                expirationTime = configInfo[et];

                ExcuteAddData(key, value, expirationTime, et);
            }
            else 
            {
                // expirationTime stays empty here, and the Normal path never reads it.
                et = ExpirationTime.Normal;
                ExcuteAddData(key, value, expirationTime, et);
            }
        }
        /// <summary>
        /// 运用不同的方式处理缓存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="expirationTime"></param>
        /// <param name="et"></param>
        private void ExcuteAddData(string key, object value, string expirationTime,ExpirationTime et)
        {
            ICacheItemExpiration[] cis;
            switch (et)
            {
                case ExpirationTime.Normal:
                    // Any expiration text is ignored for Normal, so "Normal|5" adds the item with
                    // no expiration.
                    CacheManager.Add(key, value);
                    break;
                default:
                    cis = GetCacheItemExpiration(expirationTime, et);
                    // A null refresh action means nothing is called back when the item is removed.
                    CacheManager.Add(key, value, GetCachePriority, null, cis);
                    break;
            }
        }

        /// <summary>
        /// 获取缓存值
        /// </summary>
        /// <param name="key">特定key</param>
        /// <returns>缓存值</returns>
        public virtual object GetData(string key)
        {
            // Returns null both for a missing key and for a stored null value.
            return CacheManager.Contains(key) ? CacheManager[key] : null;
        }

        /// <summary>
        /// 刷新全部缓存数据
        /// </summary>
        public void Refrash()
        {
            // Flush empties the whole named cache, including items added through other keys or
            // instances.
            CacheManager.Flush();
        }

        /// <summary>
        /// 根据特定key移除指定缓存数据
        /// </summary>
        /// <param name="key">键值</param>
        public void Remove(string key) 
        {
            CacheManager.Remove(key);
        }

        /// <summary>
        /// 判断是否存在指定缓存
        /// </summary>
        /// <param name="key">所检查缓存对应的键值</param>
        /// <returns>是否存在</returns>
        public bool IsExist(string key)
        {
            return CacheManager.Contains(key);
        }
        #endregion

        #region Configuration XML Info Extraction

        /// <summary>
        /// 提取Key对应的生命周期配置信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual IDictionary<ExpirationTime, string> GetCacheInfo(string key)
        {
            IDictionary<ExpirationTime, string> dic = new Dictionary<ExpirationTime, string>();
            // Only the first space-separated word is used as the settings key, so "User 42" reads
            // appSettings["User"] and many keys can share one lifetime.
            var expirationKeyArray = key.Split(' ');
            if (expirationKeyArray != null && expirationKeyArray.Length > 0)
            {
                string configInfo = ConfigurationManager.AppSettings[expirationKeyArray[0]];
                if (!string.IsNullOrEmpty(configInfo))
                {
                    // Enum.Parse is case-sensitive here and throws on an unknown name. Only the
                    // text between the first and second bar is kept as the time.
                    ExpirationTime et = (ExpirationTime)Enum.Parse(typeof(ExpirationTime), configInfo.Split('|')[0]);
                    dic.Add(et, configInfo.Split('|')[1]);

                    return dic;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 拿到Cash生命周期类型
        /// </summary>
        /// <param name="time"></param>
        /// <param name="et"></param>
        /// <returns></returns>
        public virtual ICacheItemExpiration[] GetCacheItemExpiration(string time, ExpirationTime et)
        {
            List<ICacheItemExpiration> expirations = new List<ICacheItemExpiration>();

            try
            {
                switch (et)
                {
                    //滑动时间
                    case ExpirationTime.Sliding:
                        // TimeSpan.Parse expects text like "00:20:00", which makes the item expire
                        // 20 minutes after its last access.
                        TimeSpan ts = TimeSpan.Parse(time);
                        SlidingTime slidingTime = new SlidingTime(ts);
                        expirations.Add(slidingTime);
                        break;
                    //绝对时间
                    case ExpirationTime.Absolute:
                        TimeSpan ts1 = TimeSpan.Parse(time);
                        // This expiry counts from when the item is added, whether or not it is
                        // read.
                        AbsoluteTime absoluteTime = new AbsoluteTime(ts1);
                        expirations.Add(absoluteTime);
                        break;
                    //扩展格式时间
                    case ExpirationTime.ExtendedFormat:
                        ExtendedFormatTime extendTime = new ExtendedFormatTime(time);
                        expirations.Add(extendTime);
                        break;
                    //文件时间
                    case ExpirationTime.FileDepend:
                        // The time text is not used; the item expires when the file at
                        // FullFilePath changes.
                        FileDependency fileDepend = new FileDependency(this.FullFilePath);
                        expirations.Add(fileDepend);
                        break;
                    // Normal yields an empty array.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from TimeSpan.Parse or the expiration constructors reach the caller of
                // AddData.
                throw ex;
            }
            return expirations.ToArray<ICacheItemExpiration>();
        }
        #endregion

        /// <summary>
        /// 配置文件路径
        /// </summary>
        protected abstract string FullFilePath { get; }
    }

}
