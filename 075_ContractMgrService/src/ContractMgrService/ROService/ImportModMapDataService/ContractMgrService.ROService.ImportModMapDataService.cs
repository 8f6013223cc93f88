/*
 * Exposes a remote RemObjects SDK service named ImportModMapDataService. Each of its methods hands
 * its arguments straight to one ImportModMapDataBL instance and returns that object's result and
 * out values unchanged. The instance is created in the constructor and lives as long as the
 * service object, so every mapping-configuration, cite-source and pay-plan call on one service
 * instance goes through it.
 */
using System.ComponentModel;
using System.Windows.Forms;

using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Common;
using ContractMgrService.ROService.Logic.ImportModMapData;

namespace ContractMgrService.ROService.ImportModMapDataService 
{
	[Service(Name="ImportModMapDataService", InvokerClass=typeof(ImportModMapDataService_Invoker), ActivatorClass=typeof(ImportModMapDataService_Activator))]
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
	public class ImportModMapDataService : Service,IImportModMapDataService
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// This business object does all the work; the methods here add no checks or conversion of
		/// their own.
		/// </summary>
		private ImportModMapDataBL bl;

		public ImportModMapDataService() : base()
		{
			InitializeComponent();
			bl=new ImportModMapDataBL();
		}

		private void InitializeComponent()
		{
		}

		/// <summary>
		/// components is disposed only when it has been set; disposal otherwise goes straight to
		/// the base Service.
		/// </summary>
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && components != null)
				components.Dispose();

			base.Dispose(aDisposing);
		}
        public virtual bool GetConfig(int sourceGNID, int sponsorGNID, out string dataXml, out string errMsg)
        {
            return bl.GetMappingConfig(sourceGNID, sponsorGNID, out dataXml, out errMsg);
        }

        public virtual bool GetCiteSourceData(int sourceGNID, string keyValueList, out string dataXml, out string errMsg)
        {
            return bl.GetCiteSourceData(sourceGNID, keyValueList, out dataXml, out errMsg);
        }

		/// <summary>
		/// Unlike the other methods, this one returns its data directly as a string, with no
		/// success flag or error message.
		/// </summary>
		public virtual string GetConfigedModules(int sponsorGNID)
		{
			return bl.GetConfigedModules(sponsorGNID);
		}

        /// <summary>
        /// year, month and planStartDate are forwarded as strings exactly as received.
        /// </summary>
        public virtual bool GetPMonthPayPlanData(int sponsorGNID, string year, string month, string userID, string planStartDate, out string dataXml, out string errMsg)
        {
            return bl.GetPMonthPayPlanData(sponsorGNID, year,month, userID,planStartDate, out dataXml, out errMsg);           
        }

        public virtual bool GetMonthPayPlanData(int sponsorGNID, string year, string month, out string dataXml, out string errMsg)
        {
            return bl.GetMonthPayPlanData(sponsorGNID, year, month, out dataXml, out errMsg);
        }

        public virtual bool GetJingYingInfoDetailData(int sponsorGNID, out string dataXml, out string errMsg)
        {
            return bl.GetJingYingInfoDetailData(sponsorGNID, out dataXml, out errMsg);
        }
    }
}
