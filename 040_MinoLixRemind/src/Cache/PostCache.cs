/*
 * Defines the shortest-lived of the cache classes here, with four minutes of absolute expiration
 * that GetCacheInfo reports for every key.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using MinoLix.Util.Cache;


namespace MinoLix.Remind.Cache
{
	/// <summary>
	/// 岗位缓存
	/// </summary>
	class PostCache : BaseCacheManager
	{
		/// <summary>
		/// The arguments are hours, minutes and seconds, so (0, 4, 0) is four minutes, formatted as
		/// "00:04:00" in GetCacheInfo.
		/// </summary>
		private TimeSpan m_ExpirationTimeSpan = new TimeSpan(0, 4, 0);

		/// <summary>
		/// 缓存名称
		/// </summary>
		public override string CacheName
		{
			get
			{
				return "PostCache";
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
