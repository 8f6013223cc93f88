/*
 * Publishes history-version loading as a RemObjects SDK service; all three methods forward to one
 * HistoryVerLoader created in the constructor, choosing among its Load overloads by argument count
 * and out parameters.
 */
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
namespace ContractMgrService.ROService.Logic.Data.HistroyVerManger
{
    [Service(Name = "HistroyVerMangerService", InvokerClass = typeof(HistroyVerMangerService_Invoker), ActivatorClass = typeof(HistroyVerMangerService_Activator))]
    [ClassFactories.StandardClassFactory]
    public class HistroyVerMangerService : Service, IHistroyVerMangerService
    {
        private Container components;
        private HistoryVerLoader loader;

        public HistroyVerMangerService()
        {
            InitializeComponent();
            loader = new HistoryVerLoader();
        }

        private void InitializeComponent()
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            // components is disposed only when it has been set; nothing here assigns it.
            if (aDisposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(aDisposing);
        }

        public virtual bool Load(int funId,string keyValue,string partType, out string dataXml, out string errMsg)
        {
            return loader.Load(funId, keyValue, partType, out dataXml, out errMsg);
        }
        /// <summary>
        /// LoadModifyData and LoadAllData take id before funId, but the loader's Load overloads
        /// take funId first, so the order is swapped when forwarding.
        /// </summary>
        public virtual bool LoadModifyData(string id,int funId, out string modifyDataXml, out string errMsg)
        {
            return loader.Load(funId, id, out modifyDataXml, out errMsg);
        }
        /// <summary>
        /// Main and detail data come back as two separate XML strings.
        /// </summary>
        public virtual bool LoadAllData(string id,int funId, out string mainDataXml, out string detailDataXml, out string errMsg)
        {
            return loader.Load(funId, id,  out mainDataXml, out detailDataXml, out errMsg);
        }
    }
}
