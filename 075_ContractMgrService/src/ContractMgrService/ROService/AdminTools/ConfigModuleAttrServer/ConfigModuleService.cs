/*
 * Publishes module configuration operations as the RemObjects SDK service ConfigModuleService.
 * Each public method passes its arguments unchanged to the ConfigModule held in a field and
 * returns that object's Boolean result. XML data and an error message come back through out
 * parameters. The Service attribute names the invoker type that unpacks requests and calls these
 * methods, and the activator type that creates instances.
 */
using System;
using RemObjects.SDK.Server;

#region hint

namespace ContractMgrService.ROService.AdminTools.ConfigModuleAttrServer
{
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
    [RemObjects.SDK.Server.Service(Name = "ConfigModuleService", InvokerClass = typeof(ConfigModuleService_Invoker), ActivatorClass = typeof(ConfigModuleService_Activator))]
    public class ConfigModuleService : RemObjects.SDK.Server.Service, IConfigModuleService
	{
		private System.ComponentModel.Container components;
		/// <summary>
		/// Every public method forwards to this object, so it has to be set before any call; the
		/// constructor assigns it.
		/// </summary>
		private ConfigModule configModule;
        public ConfigModuleService()
            : base()
		{
            configModule = new ConfigModule();
			InitializeComponent();
            configModule = new ConfigModule();
		}
		
		private void InitializeComponent()
		{
		}
		
		protected override void Dispose(Boolean aDisposing)
		{
			// components is disposed only on an explicit dispose and only if it was assigned; the
			// base disposal runs in every case.
			if(aDisposing && components != null)
				components.Dispose();
			
			base.Dispose(aDisposing);
		}
		
		public virtual Boolean GetPartModuleList(Int32 funId, out String dataXml, out String errMsg)
		{
            return configModule.GetPartModuleList(funId, out dataXml, out errMsg);
        }
		
		public virtual Boolean GetAllSysModuleList(out String dataXml, out String errMsg)
		{
            return configModule.GetAllSysModuleList(out dataXml, out errMsg);
        }
		
		/// <summary>
		/// operName and value are passed through without any checks here; only errMsg comes back
		/// besides the success flag.
		/// </summary>
		public virtual Boolean UpdateSysModuleList(String operName, String value, out String errMsg)
		{
            return configModule.UpdateSysModuleList(operName, value, out errMsg);
        }
		
		public virtual Boolean SaveDetailConfig(Int32 funId, String configXml, String operType, out String errMsg)
		{
            return configModule.SaveDetailConfig(funId, configXml, operType, out errMsg);
        }
		
		public virtual Boolean SelectSysModuleListByTableName(Int32 functionID, out String dataXml, out String errMsg)
		{
            return configModule.SelectSysModuleListByTableName(functionID, out dataXml, out errMsg);
        }
		
		public virtual Boolean SelectTableByTableName(String tableName, out String dataXml, out String errMsg)
		{
            return configModule.SelectTableByTableName(tableName, out dataXml, out errMsg);
        }
		
		public virtual Boolean UpdateModuleList(Int32 functionID, String configDataXml, out String errMsg)
		{
            return configModule.UpdateModuleList(functionID, configDataXml, out errMsg);
        }
		
		public virtual Boolean SelectSysModuleList(out String dataXml, out String errMsg)
		{
            return configModule.SelectSysModuleList(out dataXml, out errMsg);
        }
    }
}
#endregion
