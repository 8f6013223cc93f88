using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.Logic.FlexReport;
using ContractMgrService.FlexReport;

namespace ContractMgrService.ROService.FlexReportService
{
    /// <summary>
    /// Summary description for FlexReportService.
    /// </summary>
    [StandardClassFactory]
    [Service(Name = "FlexReportService", InvokerClass = typeof(FlexReportService_Invoker), ActivatorClass = typeof(FlexReportService_Activator))]
    public class FlexReportService : Service, IFlexReportService
    {
        /// <summary>
        /// Never assigned in this class, so Dispose finds it null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The two report builders are created per service instance and are its only state; each
        /// member forwards to one of them.
        /// </summary>
        ProjectInvestBudgetReportBL PIBR;
        ModuleReportBL MR;
        public FlexReportService()
        {
            // This constructor is used when instances are automatically created by the server runtime.
            // The Container property will automatically be filled with a new container, to which 
            // non-visual components such as the Server and MessageFile (when/if used) are added.
            InitializeComponent();

            PIBR = new ProjectInvestBudgetReportBL();
            MR = new ModuleReportBL();
        }

        #region Component Designer generated code
        [System.Diagnostics.DebuggerStepThrough()]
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
        #region IFlexReportService 成员

        public virtual bool ProjectInvestBudgetReport(string projectId, string templateFileName, out Binary data, out string errMsg)
        {
            // The report leaves as a RemObjects Binary so it crosses the wire as raw bytes.
            return PIBR.GetReport(projectId, templateFileName, out data, out errMsg);
        }

        /// <summary>
        /// Unlike the other members the result is the names themselves, not a bool; errMsg carries
        /// any error text.
        /// </summary>
        public virtual string GetTemplateNames(int funCode, out string errMsg)
        {
            return MR.GetTemplateNames(funCode, out errMsg);
        }

        public virtual bool GenerateModuleReport(int funCode, string templateName, string keyValue, out Binary xlsData, out string errMsg)
        {
            // The spreadsheet bytes come back in xlsData; funCode and templateName are passed
            // through unchanged.
            return MR.GenerateModuleReport(funCode, templateName, keyValue, out xlsData, out errMsg);
        }

        #endregion
    }
}
