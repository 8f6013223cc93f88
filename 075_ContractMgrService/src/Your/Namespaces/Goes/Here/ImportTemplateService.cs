/*
 * Publishes import template lookups as the RemObjects SDK service ImportTemplateService. Each
 * instance creates one ImportTemplateBL after InitializeComponent. All three methods forward their
 * arguments and out parameters to it unchanged and return its success flag. The class factory
 * attribute has instances created through the standard RemObjects factory.
 */
using System.ComponentModel;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Logic.ImportTemplate;

namespace Your.Namespaces.Goes.Here
{
    /// <summary>
    /// 导入模版服务，用于各个模块自动生成自动导入
    /// </summary>
    [RemObjects.SDK.Server.Service(Name = "ImportTemplateService", InvokerClass = typeof(ImportTemplateService_Invoker), ActivatorClass = typeof(ImportTemplateService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    public class ImportTemplateService : RemObjects.SDK.Server.Service, IImportTemplateService
    {
        ImportTemplateBL ITB = null;
        private System.ComponentModel.Container components = null;

        public ImportTemplateService()
            : base()
        {
            InitializeComponent();
            ITB = new ImportTemplateBL();
        }

        private void InitializeComponent()
        {
        }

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

        /// <summary>
        /// Looks up the import configuration for a destination function and field that is fed from
        /// a source function.
        /// </summary>
        public virtual bool GetImportConfig(int DestFunID, string DestFieldName, int SourceFunID, out string dataXml, out string ErrMsg)
        {
            return ITB.GetImportConfig(DestFunID,DestFieldName,SourceFunID,out dataXml,out ErrMsg);
        }

        /// <summary>
        /// Fills dataXml from ImportTemplateBL for the given source function, field and extra
        /// field.
        /// </summary>
        public virtual bool GetTemplateDS(int sourceFunID, string sourceFieldName, string sourceExtraField, out string dataXml, out string ErrMsg)
        {
            return ITB.GetTemplateDS(sourceFunID, sourceFieldName, sourceExtraField, out dataXml, out ErrMsg);
        }

        /// <summary>
        /// Returns every import configuration for the destination function in dataXml.
        /// </summary>
        public virtual bool GetImportConfigByFunID(int DestFunID, out string dataXml, out string ErrMsg)
        {
            return ITB.GetImportConfigByFunID(DestFunID, out dataXml, out ErrMsg);
        }
    }
}
