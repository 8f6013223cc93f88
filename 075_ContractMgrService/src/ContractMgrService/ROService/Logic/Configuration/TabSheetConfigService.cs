/*
 * Exposes tab-sheet configuration operations as a RemObjects SDK service. The Service attribute
 * registers it under the name TabSheetConfigService and links it to its invoker and activator
 * classes. Every interface method passes its arguments unchanged to one TabSheetConfig helper
 * created in the constructor and returns that helper's success flag. Results and error text come
 * back through out parameters.
 */
using System.ComponentModel;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.Logic.Configuration;

namespace ContractMgrService.ROService.Logic.Configuration
{
	[Service(Name = "TabSheetConfigService", InvokerClass = typeof(TabSheetConfigService_Invoker), ActivatorClass = typeof(TabSheetConfigService_Activator)), StandardClassFactory]
	public class TabSheetConfigService : Service, ITabSheetConfigService
	{
		private System.ComponentModel.Container components = null;


        /// <summary>
        /// Helper that does the actual work. Each service instance creates its own, so nothing in
        /// it is shared between instances.
        /// </summary>
        TabSheetConfig tabSheetConfig;
		public TabSheetConfigService() : base()
		{
			// The designer method is empty, so components stays null and only the helper below is
			// set up.
			InitializeComponent();

            tabSheetConfig = new TabSheetConfig();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool aDisposing)
		{
			// components is never assigned in this class, so in practice only base.Dispose does
			// any cleanup.
			if (aDisposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}
		#endregion

        #region ITabSheetConfigService 成员

        public virtual bool GetTabCaption(int funId, string language, out string dataXml, out string errMsg)
        {
            return tabSheetConfig.GetTabCaption(funId, language, out dataXml, out errMsg);
        }

        /// <summary>
        /// The helper receives tabSheetID and returns its result through ID.
        /// </summary>
        public virtual bool GetTabSheetID(int funId, string tabSheetType, string tabSheetID, out string ID, out string errMsg)
        {
            return tabSheetConfig.GetTabSheetId(funId, tabSheetType, tabSheetID, out ID, out errMsg);
        }

        /// <summary>
        /// The names on this side are not always the helper's names: InsertTablSheet calls
        /// InsertTabSheet, and GetInputUIID calls GetIputUIId. The names here are the ones the
        /// service interface uses.
        /// </summary>
        public virtual bool InsertTablSheet(string dataXml, out string errMsg)
        {
            return tabSheetConfig.InsertTabSheet(dataXml, out errMsg);
        }

        public virtual bool UpdateTabSheet(string ID, string dataXml, out string errMsg)
        {
            return tabSheetConfig.UpdateTabSheet(ID, dataXml, out errMsg);
        }

        public virtual bool GetTabSheetIDAndGNID(string ID, out string dataXml, out string errMsg)
        {
            return tabSheetConfig.GetTabSheetIdAndGnid(ID, out dataXml, out errMsg);
        }

        public virtual bool GetInputUIID(int funId, string tabSheetID, out string dataXml, out string errMsg)
        {
            return tabSheetConfig.GetIputUIId(funId, tabSheetID, out dataXml, out errMsg);
        }

        public virtual bool DeleteTabSheet(string ID, out string errMsg)
        {
            return tabSheetConfig.DeleteTabSheet(ID, out errMsg);
        }
        /// <summary>
        /// 获取选项卡对应表名和主键名称
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="outXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetSpecialInfoByID(string ID, out string outXml, out string errMsg)
        {
            return tabSheetConfig.GetSpecialInfoById(ID, out outXml, out errMsg);
        }
        #endregion
    }
}
