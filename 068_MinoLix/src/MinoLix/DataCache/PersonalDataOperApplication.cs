/*
 * Keeps keyed values in the ASP.NET HttpApplicationState passed in, which every request of the
 * application shares, not just one session. Strings and EntitySet<T> collections are stored under
 * a key and read back with the same key; saves and removals wrap the change in Lock and UnLock,
 * while loads read without locking. Write failures are caught and come back as the exception
 * message in errorMsg, which is empty on success, instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Mirono.DEO.Typed;

namespace MinoLix.DataCache
{
    public class PersonalDataOperApplication
    {
        private HttpApplicationState application;

        public PersonalDataOperApplication(HttpApplicationState application)
        {
            this.application = application;
        }
        /// <summary>
        /// 初始化/重置application
        /// </summary>
        public System.Web.HttpApplicationState Application
        {
            // Replacing the store here makes every later load and save use the new object.
            set
            {
                application = value;
            }
            get
            {
                return application;
            }
        }
        /// <summary>
        /// 从Application指定位置加载字符串
        /// </summary>
        /// <param name="key">keys</param>
        /// <param name="data">字符串数据</param>
        public void LoadPersonalData(string key, out string data)
        {
            data = string.Empty;
            // A missing key yields "" rather than null, and any other stored object comes back
            // through its ToString, so the value need not be a string.
            data = (this.application.Get(key) == null) ? "" : this.application.Get(key).ToString();
        }
        public void SavePersonalData(string key, string data, out string errorMsg)
        {
            errorMsg =  Save(key, data);
        }
        /// <summary>
        /// 从Application指定位置加载到实体集对象
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="key">keys</param>
        /// <param name="data">实体集对象</param>
        public void LoadPersonalData<T>(string key, out EntitySet<T> data) where T : Entity<T>, new()
        {
            // The key must hold an EntitySet<T> of the same T or be absent: a missing key gives
            // null, while an object of another type makes the cast throw, and this method does not
            // catch that.
            data = (EntitySet<T>)this.application.Get(key);
        }
        /// <summary>
        /// 保存对象到Application
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="key">唯一标识</param>
        /// <param name="data">实体集对象</param>
        /// <param name="errorMsg">返回错误信息</param>
        public void SavePersonalData<T>(string key, EntitySet<T> data, out string errorMsg) where T : Entity<T>, new()
        {
            errorMsg = Save(key, data);
        }
        /// <summary>
        /// 移除 指定Application对象
        /// </summary>
        /// <param name="key">保存时的key</param>
        /// <param name="errorMsg">返回错误信息</param>
        public void RemovePersonalData(string key, out string errorMsg)
        {
            errorMsg = string.Empty;
            try
            {
                application.Lock();
                application.Remove(key);
                application.UnLock();
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        private string Save(string key, object data)
        {
            string errorMsg;
            try
            {
                errorMsg = string.Empty;
                application.Lock();
                application.Set(key, data);
                application.UnLock();
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
            }
            return errorMsg;
        }
    }
}
