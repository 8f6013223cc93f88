/*
 * Server-side ProjectTreeService for the RemObjects SDK. Each interface method forwards its
 * arguments and out parameters unchanged to a ProjectTreeBL created in the constructor. The
 * invoker and activator named in the Service attribute handle message decoding and instance
 * creation.
 */
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.ProjectTreeService
{
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
	[RemObjects.SDK.Server.Service(Name="ProjectTreeService", InvokerClass=typeof(ContractMgrService.ROService.ProjectTreeService.ProjectTreeService_Invoker), ActivatorClass=typeof(ContractMgrService.ROService.ProjectTreeService.ProjectTreeService_Activator))]
	public class ProjectTreeService : RemObjects.SDK.Server.Service, ContractMgrService.ROService.ProjectTreeService.IProjectTreeService, RemObjects.SDK.IROService
	{
		private System.ComponentModel.Container components;
		
		/// <summary>
		/// Business-logic object that every method delegates to; it is set in the constructor, so
		/// each service instance has its own.
		/// </summary>
		private ContractMgrService.ROService.Logic.ProjectTree.ProjectTreeBL PTB;

		
		public ProjectTreeService()
			: base()
		{
			InitializeComponent();
			
            this.PTB = new Logic.ProjectTree.ProjectTreeBL();
		}
		
		private void InitializeComponent()
		{
		
		}
		
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && (components!=null))
			{
				components.Dispose();
			}
			
			base.Dispose(aDisposing);
		}

		
		#region IProjectTreeService
		
		/// <summary>
		/// Both XML out values and errMsg come directly from ProjectTreeBL; this layer adds no
		/// handling, so its exceptions reach the invoker.
		/// </summary>
		public virtual bool GetTreeDSByTableAndGUID(string searchGUID, string SearchField, string SearchTableName, out string SearchDataXml, out string AllDataXml, out string errMsg) 
		{
			// PART OF IROService CONTRACT. PLEASE MAINTAIN
		    return PTB.GetTreeDSByTableAndGUID(searchGUID, SearchField, SearchTableName,out SearchDataXml,out AllDataXml,out errMsg);
		}

        public virtual bool GetAllTableData(string searchFields, string searchTableName, out string dataXml, out string errMsg)
        {
            //  PART OF IROService CONTRACT. PLEASE MAINTAIN
            return PTB.GetAllTableData(searchFields, searchTableName, out dataXml, out errMsg);
        }
		
		/// <summary>
        /// 判断附属合同中是否存在父合同ID列
		/// </summary>
		public virtual bool IsExistParentContractId() 
		{
			// PART OF IROService CONTRACT. PLEASE MAINTAIN
		    return PTB.IsExistParentContractId();
		}

        /// <summary>
        /// 判断附属合同中是否存在项目编号列
		/// </summary>
        public virtual bool IsExistParentProjId()
		{
			// PART OF IROService CONTRACT. PLEASE MAINTAIN
            return PTB.IsExistParentProjId();
		}
		#endregion
	}
}
