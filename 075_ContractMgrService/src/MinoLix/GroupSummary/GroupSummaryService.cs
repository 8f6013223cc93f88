/*
 * Exposes group-summary operations as a RemObjects SDK service. Each interface method passes its
 * arguments straight to a GroupSummaryLgic object created in the constructor and returns that
 * object's bool result, with failure text in errMsg. GetCommonQueryByGUID instead creates a new
 * GroupSummaryResultOp on each call to build the query SQL and its parameters XML.
 */
using System;
using System.ComponentModel;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

namespace MinoLix.GroupSummary
{
	/// <summary>
	/// Name is the service name that clients call; InvokerClass and ActivatorClass name the classes
	/// that unpack requests and create service instances.
	/// </summary>
	[RemObjects.SDK.Server.Service(Name="GroupSummaryService", InvokerClass=typeof(GroupSummaryService_Invoker), ActivatorClass=typeof(GroupSummaryService_Activator))]
	[StandardClassFactory()]
	public class GroupSummaryService : global::RemObjects.SDK.Server.Service, IGroupSummaryService
	{
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// One logic object per service instance, shared by all its methods.
        /// </summary>
        private ContractMgrService.ROService.Logic.GroupSummaryServer.GroupSummaryLgic groupSummaryLgic;

		public GroupSummaryService()
		{
			// required for Visual Studio .NET Windows Forms designer support
			InitializeComponent();
            groupSummaryLgic = new ContractMgrService.ROService.Logic.GroupSummaryServer.GroupSummaryLgic();
		}

		private void InitializeComponent()
		{
			// 
			// GroupSummaryService
			// 
		}

		protected override void Dispose(bool aDisposing)
		{
			// components is disposed only on an explicit dispose and only when it has been set;
			// base.Dispose runs in every case.
			if (aDisposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}

		#region IGroupSummary Members

		/// <summary>
		/// The arguments pass through in the same order; Index is the string key that Delete,
		/// Update and the chart update also use.
		/// </summary>
		public virtual bool AddGroupSummaryMethod(string Index, string userId, string methodName, string description, string GroupXml, bool isOpen, String viewName, string iscommonUse, out string errMsg)
		{
			return groupSummaryLgic.Add(Index, userId, methodName, description, GroupXml, isOpen, viewName, iscommonUse, out errMsg);
		}

		public virtual bool DeleteGroupSummaryMethod(string index, out string errMsg)
		{
			return groupSummaryLgic.Delete(index, out errMsg);
		}

		public virtual bool GetGroupMethodForCode(string Code, out string dataXml, out string errMsg)
		{
			return groupSummaryLgic.GetGroupMethodForCode(Code, out dataXml, out errMsg);
		}

		public virtual bool GetGroupMethodForUserId(string userId, string viewName, out string dataXml, out string errMsg)
		{
			return groupSummaryLgic.GetGroupMethodForUserId(userId, viewName, out dataXml, out errMsg);
		}

		public virtual bool GetSummarySchema(string durrentUserId, string viewName, out string dataXml, out string errMsg)
		{
			return groupSummaryLgic.GetSummarySchema(durrentUserId, viewName,  out dataXml, out errMsg);
		}

		public virtual bool UpdateGroupSummaryMethod(string Index, string methodName, string description, bool isOpen, string iscommonUse, out string errMsg)
		{
            // This call resolves to the Update overload that takes a bool, while the chart method
            // below uses the overload with four strings, so the argument types decide which update
            // runs.
            return groupSummaryLgic.Update(Index, methodName, description, isOpen, iscommonUse, out errMsg);
		}
        public virtual bool UpdateGroupSummaryChart(string Index, string XAxis, string YAxis, string ChartType, out string errMsg)
        {
            return groupSummaryLgic.Update(Index, XAxis, YAxis, ChartType, out errMsg);
        }

		public virtual bool GetCommonQueryDataSetByGUID(string GUID, string groupTypeXml, out string commonQueryXml, out string errMsg)
		{
			errMsg = "";
			commonQueryXml = "";
			return false;
		}

        //获取匿名功能获取SQL
        //GUID:匿名功能方法编号，
        //groupTypeXml：操作树值结构XML字符串
        public virtual bool GetCommonQueryByGUID(string GUID, string groupTypeXml, out string commonQuerySql, out string parasXml, out string errMsg)
        {
            ContractMgrService.ROService.Logic.GroupSummaryServer.GroupSummaryResultOp groupOp = new ContractMgrService.ROService.Logic.GroupSummaryServer.GroupSummaryResultOp();
            // The SQL text, the parameters XML, errMsg and the result all come directly from
            // GroupSummaryResultOp.
            return groupOp.GetCommonQueryByGUID(GUID, groupTypeXml, out commonQuerySql, out parasXml, out errMsg);
        }
		#endregion
	}
}
