/*
 * Exposes the OtherService remote service and ties it to its invoker and activator types. Its
 * single operation creates a new OtherServer for each call and passes the contract ID through,
 * returning that object's result and out values unchanged. Dispose releases the component
 * container only when disposing and the container exists.
 */
using System;
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.OtherServer;

namespace ContractMgrService.ROService.OtherServer
{
	[Service(Name = "OtherService", InvokerClass = typeof(OtherService_Invoker), ActivatorClass = typeof(OtherService_Activator))]
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
	public class OtherService : Service, IOtherService
	{
		private System.ComponentModel.Container components;

		public OtherService()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}

		#region 自动生成方法

		public virtual bool SaveContractContent(System.String contractID, out System.String dataXml, out System.String fileName, out System.String errMsg)
		{
			OtherServer instance = new OtherServer();
			return instance.SaveContractContent(contractID, out  dataXml, out  fileName, out  errMsg);
		}



		#endregion
	}
}
