/*
 * Server implementation of the WorkFlowApproveBtnConfigService remote service. Each public method
 * forwards its arguments unchanged to one WFAppBtnConfigBiz object and returns that object's
 * result. The Service attribute ties the class to its activator and invoker types, and the
 * business object is built in the constructor through InitializeComponent.
 */
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using MinoLix.BL.ROService.WFAppBtnConfigServer;

namespace WorkFlowApproveBtnConfig
{
    /// <summary>
    /// Name must match the service name clients use. ActivatorClass and InvokerClass name the types
    /// the framework uses to create this service and dispatch calls to it.
    /// </summary>
    [Service(Name="WorkFlowApproveBtnConfigService", ActivatorClass=typeof(WorkFlowApproveBtnConfigService_Activator), InvokerClass=typeof(WorkFlowApproveBtnConfigService_Invoker))]
	[StandardClassFactory]
	public class WorkFlowApproveBtnConfigService : RemObjects.SDK.Server.Service, IWorkFlowApproveBtnConfigService, IROService
	{
        public WorkFlowApproveBtnConfigService()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Created in InitializeComponent and shared by every method of this service instance.
        /// </summary>
        WFAppBtnConfigBiz WFConBtnBiz;
        private System.ComponentModel.Container components = null;
		private void InitializeComponent() {
            WFConBtnBiz = new WFAppBtnConfigBiz();
		}

		protected override void Dispose(bool aDisposing) {
			if (aDisposing && components != null) {
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}

		/// <summary>
		/// 获取按钮执行人信息
		/// </summary>
		public virtual  bool GetWFAppBtnInfo(int GNID, string userID, out  string dataXml, out  string errMsg) {
            return WFConBtnBiz.GetWFAppBtnInfo(GNID, userID, out dataXml, out errMsg);
		}
		/// <summary>
		/// 保存批复单和终结审批按钮信息
		/// </summary>
		/// <param name="dataXml">配置信息</param>
		/// <param name="errMsg">错误信息</param>
		/// <returns></returns>
		public virtual bool InsertWFAppBtnInfo(string dataXml, out string errMsg) 
		{
            return WFConBtnBiz.InsertWFAppBtnInfo(dataXml,out errMsg);			
		}
		/// <summary>
		/// 删除配置信息
		/// </summary>
        /// <param name="GNID">功能ID</param>
		/// <param name="userID">配置人</param>
		/// <returns></returns>
		public virtual bool DelWFAppBtnInfo(int GNID, string userID, string errMsg) 
		{
            return WFConBtnBiz.DelWFAppBtnInfo(GNID, userID, out errMsg);
		}
        /// <summary>
        /// 获取配置好的按钮功能
        /// </summary>
        /// <param name="GNType">功能类型：1在线申请，2批复单，3一般审批</param>
        /// <param name="userID">用户ID</param>
        /// <param name="dataXml">返回的的DS</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public virtual bool GeConfigWFBtnShow(string GNType, string userID, out string dataXml, out string errMsg)
        {
            // GNType arrives as a string and is passed on as is; the business layer decides how to
            // interpret it.
            return WFConBtnBiz.GeConfigWFBtnShow(GNType, userID, out dataXml, out errMsg);
        }
        /// <summary>
        /// 保存下一步按钮配置信息
        /// </summary>
        /// <param name="userID">配置人</param>
        /// <param name="dataXml">配置信息的数据集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public virtual bool SaveWFBtnConfigByFun(string userID, string dataXml, out string errMsg)
        {
            // dataXml is forwarded as given. The client proxy sends this field as UTF-8, whereas
            // it sends most other strings as ANSI.
            return WFConBtnBiz.SaveWFBtnConfigByFun(userID, dataXml, out errMsg);
        }
	}
}
