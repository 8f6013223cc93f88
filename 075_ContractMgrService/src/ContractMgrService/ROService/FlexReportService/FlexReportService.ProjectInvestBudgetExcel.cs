using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Common;
using RemObjects.SDK.Types;
using ContractMgrService.FlexReport;
namespace ContractMgrService.ROService.FlexReportService
{
    /// <summary>
    /// Excel report contract. GetTemplateNames returns its data directly and signals failure with
    /// null, not with a bool.
    /// </summary>
    public interface IFlexReportService
    {
        #region 项目投资预算导出excel
        /// <summary>
        ///项目投资预算导出excel
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="templateFileName"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [RemObjects.SDK.Server.PublicationDescriptionAttribute(Name = "ProjectInvestBudgetReport", Description = "项目投资预算导出excel", PublicationTime = "2015-07-07 12:00:00")]
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool ProjectInvestBudgetReport(string projectId, string templateFileName, out Binary data, out string errMsg);
        #endregion

        #region 获得模块报表的模板名称串
        /// <summary>
        /// 
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [RemObjects.SDK.Server.PublicationDescriptionAttribute(Name = "GetTemplateNames", Description = "获得模块报表的模板名称串", PublicationTime = "2016-5-31 14:45:00")]
        [InterfaceMethod(MessageType = MethodType.Request)]
        string GetTemplateNames(int funCode, out String errMsg);
        
        #endregion

        #region 生成模块报表
        /// <summary>
        /// 
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="templateName"></param>
        /// <param name="keyValue"></param>
        /// <param name="xlsData"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [RemObjects.SDK.Server.PublicationDescriptionAttribute(Name = "GenerateModuleReport", Description = "生成模块报表", PublicationTime = "2016-5-31 14:45:00")]
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool GenerateModuleReport(int funCode, string templateName, string keyValue, out Binary xlsData, out string errMsg);
        #endregion

    }

    // remove the InvokerClass attribute if you don't want compiler optimizations to increase service performance
    [Service(Name = "FlexReportService", InvokerClass = typeof(FlexReportService_Invoker), ActivatorClass = typeof(FlexReportService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
    public class FlexReportService : Service, RemObjects.SDK.IROService, IFlexReportService
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FlexReportService()
        {
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(aDisposing);
        }

        #region 项目投资预算导出excel
        /// <summary>
        /// 项目投资预算导出excel
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="templateFileName"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool ProjectInvestBudgetReport(string projectId, string templateFileName, out Binary data, out string errMsg)
        {
            // The export file name is produced but not sent back to the client.
            string exportFileName;
            return new ProjectInvestBudgetExcel().CreateExcelReport(projectId, templateFileName, out exportFileName, out data, out errMsg);

        }
        #endregion
        #region 获得模块报表名称
        /// <summary>
        /// 
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual string GetTemplateNames(int funCode, out String errMsg)
        {
            // A new business object is made for each call, so nothing is kept between requests.
            return new ModuleReportBL().GetTemplateNames(funCode, out errMsg);
        }
        #endregion
        #region 生成模块报表
        /// <summary>
        /// 
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="templateName"></param>
        /// <param name="keyValue"></param>
        /// <param name="xlsData"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GenerateModuleReport(int funCode,string templateName, string keyValue, out Binary xlsData, out string errMsg)
        {
            return new ModuleReportBL().GenerateModuleReport(funCode,templateName, keyValue, out xlsData, out errMsg);
        }
        #endregion
    }
}
