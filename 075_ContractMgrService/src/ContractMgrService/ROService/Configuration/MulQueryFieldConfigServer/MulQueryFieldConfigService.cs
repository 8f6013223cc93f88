/*
 * Declares a MulQueryFieldConfigService under the same service name as a singleton-factory
 * service, so one instance answers every call. Update, GetSchema and GetConfig do no work: each
 * sets its out strings to empty and returns true.
 */
using System;

using RemObjects.SDK.Server;

#region hint

namespace ContractMgrService.ROService.Configuration.MulQueryFieldConfigServer
{
    [RemObjects.SDK.Server.ClassFactories.StandardSingletonClassFactory()]
	[RemObjects.SDK.Server.Service(Name="MulQueryFieldConfigService", InvokerClass=typeof(MulQueryFieldConfigService_Invoker), ActivatorClass=typeof(MulQueryFieldConfigService_Activator))]
    public class MulQueryFieldConfigService : RemObjects.SDK.Server.Service, IMulQueryFieldConfigService
	{
		private System.ComponentModel.Container components;

		public MulQueryFieldConfigService() : base()
		{
			InitializeComponent();
		}
		
		private void InitializeComponent()
		{
		}
		
		protected override void Dispose(Boolean aDisposing)
		{
			if(aDisposing && components != null)
				components.Dispose();
			
			base.Dispose(aDisposing);
		}
		
		/// <summary>
		/// valuesList, funId and userID are not read; the caller always gets true with an empty
		/// errMsg.
		/// </summary>
		public virtual Boolean Update(String valuesList, Int32 funId, String userID, out String errMsg)
		{
            errMsg = String.Empty;
            return true;
		}

		public virtual Boolean GetSchema(String tableName, out String dataXml, out String errMsg)
		{
            dataXml = String.Empty;
            errMsg = String.Empty;
            return true;
		}
		
		public virtual Boolean GetConfig(Int32 funId, String userID, out String dataXml, out String errMsg)
		{
            dataXml = String.Empty;
            errMsg = String.Empty;
            return true;
        }
    }
}
#endregion
