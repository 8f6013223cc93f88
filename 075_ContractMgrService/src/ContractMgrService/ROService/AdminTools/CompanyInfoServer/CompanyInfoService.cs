/*
 * Exposes loading and saving company information, and saving the company icon, as a RemObjects
 * service. Each public method passes its arguments straight to a CompanyInfo object created in the
 * constructor and returns that object's Boolean status and errMsg unchanged. The Service attribute
 * ties the class to CompanyInfoService_Invoker and CompanyInfoService_Activator, which create and
 * call it.
 */
using System;
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories ;
using ContractMgrService.ROService.AdminTools.GlobalConfig; 

namespace ContractMgrService.ROService.AdminTools.CompanyInfoServer
{
	#region Service Class CompanyInfoService
	[Service(Name = "CompanyInfoService", InvokerClass = typeof(CompanyInfoService_Invoker), ActivatorClass = typeof(CompanyInfoService_Activator))]
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
	public class CompanyInfoService : Service, ICompanyInfoService, IROService
	{
		private System.ComponentModel.Container components = null;
	


    
    /// <summary>
    /// One CompanyInfo exists per service instance; the constructor creates it and every method
    /// uses it.
    /// </summary>
    CompanyInfo companyInfo;
		public CompanyInfoService()
		{
			InitializeComponent();

            //业务逻辑对象初始化
            companyInfo = new CompanyInfo();
		}
			
		#region Designer generated code

		private void InitializeComponent()
		{
		}

		/// <summary>
		/// The designer container is disposed only when disposing explicitly. components is never
		/// assigned anything but null here, so only the base Dispose does work.
		/// </summary>
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && (components != null))
				components.Dispose();

			base.Dispose(aDisposing);
		}
		#endregion

		#region Support Source Code


		public virtual Boolean Load(out String dataXml, out String errMsg)
		{
			return companyInfo.Load(out dataXml,out errMsg);
		}
		public virtual  Boolean Save(String dataXml, out String errMsg)
		{
			return companyInfo.Save(dataXml,out errMsg);
		}

    public virtual Boolean SaveIcon(RemObjects.SDK.Types.Binary companyIcon, out String errMsg)
    {
      return companyInfo.SaveIcon(companyIcon, out errMsg);
    }

		#endregion
	}
	#endregion
}
