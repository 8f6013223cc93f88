/*
 * Publishes main page configuration as the RemObjects SDK service MainPageConfigService. GetSchema
 * and Update are forwarded to one MainPageConfig instance created in the constructor, which
 * returns the Boolean result, with XML and an error message coming back through out parameters.
 */
using System;

using RemObjects.SDK.Server;

#region hint

namespace ContractMgrService.ROService.Configuration.MainPageConfigServer
{
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
    [RemObjects.SDK.Server.Service(Name = "MainPageConfigService", InvokerClass = typeof(MainPageConfigService_Invoker), ActivatorClass = typeof(MainPageConfigService_Activator))]
    public class MainPageConfigService : RemObjects.SDK.Server.Service, IMainPageConfigService
	{
		private System.ComponentModel.Container components;
		private MainPageConfig mainPageConfig;
		public MainPageConfigService() : base()
		{
			InitializeComponent();
            mainPageConfig = new MainPageConfig();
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
		
		public virtual Boolean GetSchema(String tableName, out String dataXml, out String errMsg)
		{
			return mainPageConfig.GetSchema(tableName, out dataXml, out errMsg);
		}
		
		public virtual Boolean Update(Int32 funId, String language, String dataXml, out String errMsg)
		{
			// funId, language and dataXml are handed over unchanged; only errMsg comes back
			// besides the success flag.
			return mainPageConfig.Update(funId, language, dataXml, out errMsg);
		}
    }
}
#endregion
