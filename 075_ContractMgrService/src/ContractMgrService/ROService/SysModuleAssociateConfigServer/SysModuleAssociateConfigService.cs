/*
 * Serves the SysModuleAssociateConfigService operations by forwarding each call to one
 * SysModuleAssociateConfigServer held by the service object. The Service attribute binds the
 * public name SysModuleAssociateConfigService to its invoker and activator classes, and
 * StandardClassFactory governs how instances are created. Every method passes its arguments
 * straight through and returns the helper's bool and out values unchanged. Error handling and data
 * access therefore live in the helper, not here.
 */
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.SysModuleAssociateConfigServer;

namespace ContractMgrService.ROService.SysModuleAssociateConfigServer
{
	[StandardClassFactory/* Remove the following attribute to force a new instance per call */, Service(Name="SysModuleAssociateConfigService", InvokerClass=typeof(SysModuleAssociateConfigService_Invoker), ActivatorClass=typeof(SysModuleAssociateConfigService_Activator))]
	public class SysModuleAssociateConfigService : RemObjects.SDK.Server.Service, ISysModuleAssociateConfigService
    {
		private System.ComponentModel.Container components = null;

		#region Designer
          /// <summary>
          /// Created once in the constructor and shared by every forwarding method of this service
          /// instance.
          /// </summary>
          SysModuleAssociateConfigServer sMACS;
		public SysModuleAssociateConfigService() : base()
		{
			// InitializeComponent is empty, so creating sMACS is the only setup the constructor
			// does.
			InitializeComponent();
			sMACS = new SysModuleAssociateConfigServer();
		}

		private void InitializeComponent()
		{
		}

		protected override void Dispose( bool aDisposing )
		{
			if (aDisposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( aDisposing );
		}

		#endregion
        public virtual bool UpdateRelationSort(string dataXml, out string errMsg)
        {
            // dataXml is an input here, unlike the methods where it comes back as an out value.
            return sMACS.UpdateRelationSort(dataXml, out errMsg);
        }

		/// <summary>根据关联关系id删除关联关系</summary>
        public virtual bool DeleteRelation(string relationshipId, out string errMsg)
        {
            return sMACS.DeleteRelation(relationshipId, out errMsg);
        }

		/// <summary>
		/// 增加关联关系
		/// </summary>
        public virtual bool AddRelationship(string mainFunCode, string relationFunCode, string relationMode, string mainFieldName, string relationFieldName, string mainPageMode, string relationOperator, out string errMsg)
        {
            // Seven string arguments are forwarded by position, so their order must match the
            // helper's signature exactly.
            return sMACS.AddRelationship(mainFunCode, relationFunCode, relationMode, mainFieldName, relationFieldName, mainPageMode, relationOperator, out errMsg);
        }
		/// <summary>
		/// 根据操作方式获取所对应的功能showname
		/// </summary>
        public virtual bool GetRealtionshipFunName(string operatorMode, out string dataXml, out string errMsg)
        {
            return sMACS.GetRealtionshipFunName(operatorMode, out dataXml, out errMsg);
        }

		/// <summary>
		/// 获取侧边栏配置 宽 高 背景色
		/// </summary>
        public virtual bool GetEMSysModuleDetailConfig(int mainFuncCode, out string dataXml, out string errMsg)
        {
            // mainFuncCode is an int here but a string in GetRelationshipContent.
            return sMACS.GetEMSysModuleDetailConfig(mainFuncCode, out dataXml, out errMsg);
        }

		
		/// <summary>获取数据视图表结构</summary>
        public virtual bool GetTableSchema(string dataViewName, out string dataXml, out string errMsg)
        {
            return sMACS.GetTableSchema(dataViewName, out dataXml, out errMsg);
        }

		
		/// <summary>
		/// 获取已添加的关联关系列表
		/// </summary>
        public virtual bool GetRelationshipContent(string mainFuncCode, out string dataXml, out string errMsg)
        {
            return sMACS.GetRelationshipContent(mainFuncCode, out dataXml, out errMsg);
        }
		
		/// <summary>
		/// 构建应用程序菜单
		/// </summary>
        public virtual bool GetMenu(out string errMsg, out string dataXml)
        {
            // errMsg comes before dataXml in this signature, the reverse of every other method
            // that returns both, so callers must pass the out arguments in this order.
            return sMACS.GetMenu(out errMsg, out dataXml);
        }
		
		/// <summary>
		/// 根据主模块和主模块打开模式和关联操作  得到被关联的模块名称
		/// </summary>
        public virtual bool GetRelationByMode(int funId,int mainPageMode,string relateMode, out string dataXml, out string errMsg)
        {
            return sMACS.GetRelationByMode(funId, mainPageMode, relateMode, out dataXml, out errMsg);
        }
		/// <summary>
		/// 根据主模块和主模块打开模式和关联操作  得到被关联的模块名称
		/// </summary>
        public virtual bool GetRelationByOperator(int mainFunId,int mainPageMode,int relateOperator, out string dataXml, out string errMsg)
        {
            // Unlike GetRelationByMode, this method takes the relation operator as an int rather
            // than a string mode.
            return sMACS.GetRelationByOperator(mainFunId,mainPageMode,relateOperator, out dataXml, out errMsg);
        }
		/// <summary>
		/// 获取当前新增操作存在关联关系的表
		/// </summary>
        public virtual bool GetRelationAddFunName(out string dataXml, out string errMsg)
        {
            return sMACS.GetRelationAddFunName(out dataXml, out errMsg);
        }
		
		/// <summary>
		/// 得到多明细模块相关配置
		/// </summary>
        public virtual bool GetMultiRefConfig(int masterTableGNID, int detailTableGNID,  out string dataXml, out string errMsg)
        {
            // Both module identifiers are ints, passed in master-then-detail order.
            return sMACS.GetMultiRefConfig(masterTableGNID,detailTableGNID, out dataXml, out errMsg);
        }
		/// <summary>
		/// 根据ID查询
		/// </summary>
        public virtual bool GetRelationByID(string ID, out string dataXml, out string errMsg)
        {
            return sMACS.GetRelationByID(ID, out dataXml, out errMsg);
        }
	}
}
