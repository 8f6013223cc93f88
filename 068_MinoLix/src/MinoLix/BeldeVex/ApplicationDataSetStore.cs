/*
 * Keeps a DataSet in HttpApplicationState under a configured key, so the stored value is shared by
 * every request to the application. Save overwrites any existing entry for the key, and Load
 * returns whatever is stored there. Both report failures through ErrorMsg instead of throwing. A
 * missing key makes them throw before their try blocks. Delete removes the entry, silently
 * skipping an empty key and ignoring any exception.
 */
using MinoLix.DataBaseClient;
using MinoLix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace MinoLix.BeldeVex
{
    public class ApplicationDataSetStore : ITempDataSetStore
    {
        private string _key;                   //用来存储DataSet的会话对象的键

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// The application state object that holds the DataSet. It must be set before Save, Load or
        /// Delete is called.
        /// </summary>
        private HttpApplicationState _OpApplication;

        public HttpApplicationState OpApplication
        {
            get { return _OpApplication; }
            set { _OpApplication = value; }
        }

        //参数application-HttpApplication的Application对象，当前用户打开的app对象
        //参数key-DataSet所放在的应用程序缓存对象的键
        public ApplicationDataSetStore(string key, HttpApplicationState application)
        {
            this.Key = key;
            this.OpApplication = application;
        }

        //用来保存DataSet对象,成功则返回真值
        public bool Save(DataSet SourceDS, out string ErrorMsg)
        {
            bool bResult = false;
            ErrorMsg = "";
            // Runs outside the try, so an empty key raises an exception instead of coming back as
            // ErrorMsg.
            this.CheckKey();
            try
            {
                this.OpApplication[Key] = SourceDS;
                bResult = true;
            }
            catch (Exception ex)
            {
                bResult = false;
                ErrorMsg = ex.Message;
            }
            return bResult;
        }


        //用来从Application对象中读取DataSet
        public DataSet Load(out string ErrorMsg)
        {
            DataSet resultDS = null;
            this.CheckKey();
            ErrorMsg = "";
            try
            {
                // An absent entry yields null with an empty ErrorMsg. A stored value that is not a
                // DataSet makes the cast throw, which lands in ErrorMsg.
                resultDS = (DataSet)this.OpApplication[Key];
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
            }

            return resultDS;
        }


        //检查是否已经进行过键的配置
        private void CheckKey()
        {
            if (String.IsNullOrEmpty(Key)) throw new Exception("没有将Application赋予可用的键！");
        }

        //销毁使用过的对象
        public void Delete()
        {
            // Unlike Save and Load, an empty key here is a silent no-op.
            if (!String.IsNullOrEmpty(Key))
            {
                try
                {
                    this.OpApplication.Remove(this.Key);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
