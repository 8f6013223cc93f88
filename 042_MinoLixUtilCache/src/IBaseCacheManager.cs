#region Using


#endregion

namespace MinoLix.Util.Cache
{
    /// <summary>
    /// A cache contract where each key's lifetime comes from configuration and is not passed in by
    /// the caller.
    /// </summary>
    public interface IBaseCacheManager
    {
        /// <summary>
        /// 设置不同的Key对应不同的生命周期
        /// </summary>
        string ExpirationKey { get; set; }

        /// <summary>
        /// 读取缓存
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        object GetData(string key);

        /// <summary>
        /// 加入缓存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        void AddData(string key, object value);

        /// <summary>
        /// 刷新缓存
        /// </summary>
        void Refrash();

        /// <summary>
        /// 按“Key”值移除
        /// </summary>
        /// <param name="key"></param>
        void Remove(string key);

        /// <summary>
        /// 帅选判断
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        bool IsExist(string key);
    }
}
