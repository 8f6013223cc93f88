/*
 * Server-side RemObjects service that answers GetConfig and UpdateConfig by forwarding each call,
 * with its arguments unchanged, to a GlobalConfigServer created in the constructor. The Service
 * attribute links the name GlobalConfigService to its invoker and activator classes, and the
 * standard class factory makes the SDK build the service objects.
 */
namespace ContractMgrService.ROService.AdminTools.GlobalConfig
{
	using System.ComponentModel;
	using RemObjects.SDK;
	using RemObjects.SDK.Server;
	using RemObjects.SDK.Server.ClassFactories;
	using ContractMgrService.ROService.AdminTools.GlobalConfig;
	
	/// <summary>
	/// Summary description for GlobalConfigService.
	/// </summary>
	[Service("GlobalConfigService", InvokerClass=typeof(GlobalConfigService_Invoker), ActivatorClass=typeof(GlobalConfigService_Activator))]
	[StandardClassFactory]
	public class GlobalConfigService : Service, IGlobalConfigService
	{
		private System.ComponentModel.Container components = null;

		private GlobalConfigServer globalConfig;
		public GlobalConfigService()
			: base()
		{
			InitializeComponent();
			// Each service instance gets its own GlobalConfigServer, so no configuration state is
			// held across instances here.
			globalConfig=new GlobalConfigServer();
		}

		#region Component Designer generated code
		
		private void InitializeComponent()
		{
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool aDisposing )
		{
			// Designer components are released only on explicit disposal; the base class is
			// disposed in both cases.
			if( aDisposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			
			base.Dispose( aDisposing );
		}



		#endregion
		
		#region IGlobalConfigService Members
		public virtual bool GetConfig(out string dataXml, out string errMsg)
		{
			return globalConfig.GetConfig(out dataXml, out errMsg);
			
		}

		public virtual bool UpdateConfig(string autoEditDutyPerson, string PageAccLog, string forceEdition, int forceRemindPeriod, int decimalDigit, string printPost, out string errMsg)
		{
            // All six settings and errMsg pass straight through; the Boolean result is whatever
            // GlobalConfigServer returns.
            return globalConfig.UpdateConfig(autoEditDutyPerson, PageAccLog, forceEdition, forceRemindPeriod, decimalDigit,printPost, out errMsg);
		}
		#endregion
	}

}
