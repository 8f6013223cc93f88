/*
 * Same absolute-expiration cache as the other cache classes here, under its own cache name with a
 * one-hour default. GetCacheInfo builds a fresh one-entry dictionary on each call and never looks
 * at the key.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using MinoLix.Util.Cache;


namespace MinoLix.Remind.Cache
{
    /// <summary>
    /// 业务引擎提醒列表缓存
    /// </summary>
    class BusinessEngineRemindListCache : BaseCacheManager
    {
        private TimeSpan m_ExpirationTimeSpan = new TimeSpan(1, 0, 0);

        /// <summary>
        /// 缓存名称
        /// </summary>
        public override string CacheName
        {
            get
            {
                return "BusinessEngineRemindListCache";
            }
        }

        /// <summary>
        /// 过期时间
        /// </summary>
        public TimeSpan ExpirationTimeSpan
        {
            get
            {
                return m_ExpirationTimeSpan;
            }
            set
            {
                m_ExpirationTimeSpan = value;
            }
        }
    

        public override IDictionary<ExpirationTime, string> GetCacheInfo(string key)
        {
            IDictionary<ExpirationTime, string> dic = new Dictionary<ExpirationTime, string>();
            // Only the Absolute entry is set, as text such as "01:00:00" for the default; no
            // sliding setting is ever added here.
            dic.Add(ExpirationTime.Absolute, ExpirationTimeSpan.ToString());

            return dic;
        }

        protected override string FullFilePath
        {
            get
            {
                // An empty path: this cache names no backing file.
                return string.Empty;
            }
        }
    }
}
