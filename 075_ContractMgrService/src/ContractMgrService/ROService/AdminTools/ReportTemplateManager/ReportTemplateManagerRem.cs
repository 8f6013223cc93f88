/*
 * Server-side remoting service for report templates: each client call goes straight to one
 * ReportTemplateManager created with the service. That manager's boolean result and out strings go
 * back unchanged.
 */
namespace ContractMgrService.ROService.AdminTools.ReportTemplateManager
{
    using System;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using ContractMgrService.ROService.AdminTools.ReportTemplateManager;

    /// <summary>
    /// 报表模版管理服务
    /// </summary>
    [ClassFactories.StandardClassFactory()]
    [Service(Name = "ReportTemplateManagerRem", InvokerClass = typeof(ReportTemplateManagerRem_Invoker), ActivatorClass = typeof(ReportTemplateManagerRem_Activator))]
    public class ReportTemplateManagerRem : Service, IReportTemplateManagerRem, IROService
    {

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created once per service instance in InitializeComponent; both service methods delegate
        /// to it.
        /// </summary>
        private ReportTemplateManager ReportTempManager;

        /// <summary>
        /// 报表模版管理服务服务
        /// </summary>
        public ReportTemplateManagerRem()
            : base()
        {
            InitializeComponent();     
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            //
            // Remoting Object : ReportTemplateManagerRem
            //
            this.ReportTempManager = new ReportTemplateManager();

        }

        protected override void Dispose(bool aDisposing)
        {
            // Nothing in this class assigns components, so the null check keeps Dispose from
            // touching it; the base service is disposed in every case afterwards.
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }    
       #region 获取报表模版信息
        public virtual bool GetReportTemplateInfo(out string outXml, out string errMsg)
        {
            // The manager fills both out strings; this layer adds no checks or translation of its
            // own.
            return ReportTempManager.GetReportTemplateInfo(out outXml,out errMsg);
        }

        #endregion
        #region 删除报表申请信息
        /// <summary>
        /// 删除报表模版信息
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool DelReportTempInfoByID(string ID, out string errMsg)
        {
            // ID is forwarded without validation, so an empty or unknown ID is left to the manager
            // to handle.
            return ReportTempManager.DelReportTempInfoByID(ID, out errMsg);
        }
        #endregion 

    }
}
