/*
 * Exposes Load and Refresh as a RemObjects SDK service. Each call passes the type string to a
 * DataCacheServer owned by this service instance and hands back its text through dataXml.
 * DataCacheService_Invoker unpacks the request and calls these methods, and
 * DataCacheService_Activator creates the instances. Neither method catches anything, so they
 * return true whenever the server call returns, and an exception from DataCacheServer propagates
 * instead of producing false.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

using System.Web;
using MinoLix.EMData;
using Mirono.DEO.Typed;


namespace MinoLix.DataCache
{
    /// <summary>
    /// 数据缓存服务
    /// </summary>
    [StandardClassFactory, Service(Name = "DataCacheService", 
        InvokerClass=typeof(DataCacheService_Invoker), 
        ActivatorClass=typeof(DataCacheService_Activator))]
    public class DataCacheService : RemObjects.SDK.Server.Service, IDataCacheService
    {
        private System.ComponentModel.Container components = null;

        private DataCacheServer dataCacheServer;

        public DataCacheService()
        {
            // This step is required to run all RemObjects SDK methods
            InitializeComponent();

            // Built once per service instance, after InitializeComponent; Load and Refresh both go
            // through this same object.
            dataCacheServer = new DataCacheServer();
        }


        /// <summary>
        /// 程序集初始化
        /// </summary>
        private void InitializeComponent()
        {
        }




        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && components != null) components.Dispose();
            base.Dispose(aDisposing);
        }
        #endregion

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="type"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public virtual bool Load(String type, out String dataXml)
        {
            bool result = false;

            // This empty default is overwritten on the next line, so the caller gets exactly what
            // DataCacheServer.Load returns, including null.
            dataXml = String.Empty;

            dataXml = dataCacheServer.Load(type);
            result = true;

            return result;
        }

        /// <summary>
        /// Refresh
        /// </summary>
        /// <param name="type"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public virtual bool Refresh(String type, out String dataXml)
        {
            bool result = false;

            dataXml = String.Empty;

            // Same shape as Load, but it goes through DataCacheServer.Refresh, so only the server
            // decides how a refresh differs from a load.
            dataXml = dataCacheServer.Refresh(type);
            result = true;

            return result;
        }
    }
}
