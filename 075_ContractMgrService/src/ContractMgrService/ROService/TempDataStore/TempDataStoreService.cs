/*
 * Hosts the TempDataStoreService remote service: each service object builds its own
 * TempDataStoreOper in the constructor. Both calls forward straight to it, returning its Boolean
 * and out strings unchanged.
 */
using System;
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

namespace ContractMgrService.ROService.TempDataStore
{
    /// <summary>
    /// The Service attribute ties this class to its invoker and activator types under the name
    /// TempDataStoreService, which must match the service name that the proxy sends in each
    /// request.
    /// </summary>
    [StandardClassFactory]
    [Service(Name = "TempDataStoreService", InvokerClass = typeof(TempDataStoreService_Invoker), ActivatorClass = typeof(TempDataStoreService_Activator))]
    public class TempDataStoreService : RemObjects.SDK.Server.Service, ITempDataStoreService, RemObjects.SDK.IROService
    {
        private System.ComponentModel.Container components = null;
        private TempDataStoreOper tempDataStoreOper;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TempDataStoreService()
        {
            InitializeComponent();
            // Created after InitializeComponent, so every service object has a TempDataStoreOper
            // before any call can reach it.
            tempDataStoreOper = new TempDataStoreOper();
        }

        private void InitializeComponent()
        {
        }

        protected override void Dispose(Boolean aDisposing)
        {
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(aDisposing);
        }
        /// <summary>
        /// 装载临时数据集
        /// </summary>
        public virtual bool LoadDataSet(string key, out string dataXml, out string errorMsg)
        {
            return tempDataStoreOper.Load(key,out dataXml,out errorMsg); 
        }
        /// <summary>
        /// 保存临时数据集
        /// </summary>
        public virtual bool SaveDataSet(string key, string dataXml, out string errorMsg)
        {
            return tempDataStoreOper.Save(key, dataXml, out errorMsg); 
        }
    }
}
