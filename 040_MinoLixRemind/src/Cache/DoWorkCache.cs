/*
 * Defines a cache with a 24-hour absolute expiration, reported by GetCacheInfo for any key. Like
 * the other cache classes, it returns an empty file path.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using MinoLix.Util.Cache;


namespace MinoLix.Remind.Cache
{
	/// <summary>
	/// 功能缓存
	/// </summary>
	class DoWorkCache : BaseCacheManager
	{
		/// <summary>
		/// 24 hours is written as "1.00:00:00" when GetCacheInfo formats it, because
		/// TimeSpan.ToString puts whole days before the time part.
		/// </summary>
		private TimeSpan m_ExpirationTimeSpan = new TimeSpan(24, 0, 0);

		/// <summary>
		/// 缓存名称
		/// </summary>
		public override string CacheName
		{
			get
			{
				return "DoWorkCache";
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
            dic.Add(ExpirationTime.Absolute, ExpirationTimeSpan.ToString());

            return dic;
        }

        protected override string FullFilePath
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
