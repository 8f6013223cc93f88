/*
 * Names a BaseCacheManager cache "CircleRemindConfigCache", gives it an empty file path, and holds
 * a settable expiration span that starts at ten seconds for callers to read or change.
 */
using System;

using System.Xml.Serialization;


using MinoLix.Util.Cache;

namespace MinoLix.Remind.Cache
{
    /// <summary>
    /// 缓存循环消息提醒数据
    /// </summary>    
    class CircleRemindCache :BaseCacheManager
    {       
        /// <summary>
        /// 暂时测试用 方便将每一批取出的配置数据同其他内部数据一起缓存
        /// </summary>
        private TimeSpan m_ExpirationTimeSpan = new TimeSpan(0, 0, 10);
        public TimeSpan ExpirationTimeSpan
        {
            get { return m_ExpirationTimeSpan; }
            set { m_ExpirationTimeSpan = value; }
        }

        public override string CacheName
        {
            get { return "CircleRemindConfigCache"; }
        }

        protected override string FullFilePath
        {
            get { return ""; }
        }
    }
}
