/*
 * Publishes GroupBoxService for reading, adding, changing and deleting group-box records over
 * RemObjects SDK. Every operation is a one-line pass-through to a GroupBoxServer built in the
 * constructor. That server does the work and supplies the bool result, the XML data and the error
 * text.
 */
using System.Data.Common;
using System.Data;
using System.ComponentModel;

using RemObjects.SDK.Server;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System.Runtime.Remoting.Messaging;

namespace ContractMgrService.ROService.DataVindicateServer
{
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    [Service(Name = "GroupBoxService", InvokerClass = typeof(GroupBoxService_Invoker), ActivatorClass = typeof(GroupBoxService_Activator))]
    public class GroupBoxService : RemObjects.SDK.Server.Service, IGroupBoxService
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// One server object per service instance, shared by all five calls.
        /// </summary>
        private GroupBoxServer grpBoxServer;

        public GroupBoxService()
        {
            InitializeComponent();
            grpBoxServer = new GroupBoxServer();
        }

        private void InitializeComponent()
        {
        }


        protected override void Dispose(bool aDisposing)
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

        public virtual bool GetData(int funId, out string dataXml, out string errMsg)
        {
            return grpBoxServer.GetData(funId, out dataXml, out errMsg);
        }

        /// <summary>
        /// Passing a string picks the GroupBoxServer.GetData overload for a key value rather than
        /// the int overload used by GetData above.
        /// </summary>
        public virtual bool GetDataByKeyValue(string keyValue, out string dataXml, out string errMsg)
        {
            return grpBoxServer.GetData(keyValue, out dataXml, out errMsg);
        }

        public virtual bool Add(string dataXml, out string errMsg)
        {
            return grpBoxServer.Add(dataXml, out errMsg);
        }

        /// <summary>
        /// ID names the record to change and dataXml carries its new values; both go to the server
        /// unchecked.
        /// </summary>
        public virtual bool Modify(string ID, string dataXml, out string errMsg)
        {
            return grpBoxServer.Modify(ID, dataXml, out errMsg);
        }

        public virtual bool Delete(string ID, out string errMsg)
        {
            return grpBoxServer.Delete(ID, out errMsg);
        }
    }
}
