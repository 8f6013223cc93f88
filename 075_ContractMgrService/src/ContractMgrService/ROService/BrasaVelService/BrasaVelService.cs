/*
 * Exposes data transformation, template report and schema lookup operations as a RemObjects SDK
 * service, whose attributes link it to its invoker and activator classes. Each instance creates
 * one BrasaVelBL in its constructor. Every interface method passes its arguments unchanged to that
 * object and returns its result and out values. Each ByAuthority method calls the same business
 * method as its plain counterpart, through an overload that takes an extra true argument.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using System.ComponentModel;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.BrasaVelService
{
    /// <summary>
    /// Name is the service name clients call. InvokerClass names the class that handles incoming
    /// messages, and ActivatorClass names the class that creates service instances.
    /// </summary>
    [RemObjects.SDK.Server.Service(Name = "BrasaVelService", InvokerClass = typeof(BrasaVelService_Invoker), ActivatorClass = typeof(BrasaVelService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
    public class BrasaVelService : RemObjects.SDK.Server.Service, IBrasaVelService
    {
        /// <summary>
        /// Stays null because InitializeComponent adds nothing, so Dispose in practice only reaches
        /// the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        BrasaVel.BrasaVelBL bl;

        public BrasaVelService()
        {
            InitializeComponent();
            // The business object lives as long as this service instance and serves all of its
            // calls.
            bl = new BrasaVel.BrasaVelBL();
        }

        private void InitializeComponent()
        {
        }
        /// <summary>
        /// 客户端可以在此添加自己需要的代码。服务端类重建时，只会保留 InitializeComponent 中的代码。
        /// </summary>
        /// <param name="aDisposing"></param>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        #region public IBrasaVelService Members
        /// <summary>
        /// 转换数据源
        /// <para>使用工号、功能编号、方案ID、查询GUID、当前页获取转换数据</para>
        /// </summary>
        /// <returns></returns>
        public virtual bool DSTransformByAuthority(int funId, int schemaId, string searchGUID, int currentPage, out string dataXml, out string detailXml, out int pageCount, out string errMsg)
        {
            // Passing true selects the BrasaVelBL overload with the extra flag; that flag is the
            // only difference from DSTransform below.
            return bl.DSTransform(funId, schemaId, searchGUID, currentPage, true, out dataXml, out detailXml, out pageCount, out errMsg);
        }
        /// <summary>
        /// 转换数据源
        /// <para>使用功能编号、方案ID、查询GUID、当前页获取转换数据</para>
        /// </summary>
        /// <returns></returns>
        public virtual bool DSTransform(int funId, int schemaId, string searchGUID, int currentPage, out string dataXml, out string detailXml, out int pageCount, out string errMsg)
        {
            return bl.DSTransform(funId, schemaId, searchGUID, currentPage, out dataXml, out detailXml, out pageCount, out errMsg);
        }

        /// <summary>
        /// 转换报表xlsData (附复杂明细)
        /// <para>使用功能编号、方案ID、查询GUID、模板名称转换成xlsData</para>
        /// </summary>
        /// <returns></returns>
        public virtual bool GetTransformReport(int funId, int schemaId, string searchGUID, string templateName, out Binary xlsData, out string errMsg)
        {
            return bl.GetTransformReport(funId, schemaId, searchGUID, templateName, out xlsData, out errMsg);
        }
        /// <summary>
        /// 转换报表xlsData (附复杂明细)
        /// <para>使用工号、功能编号、方案ID、查询GUID、模板名称转换报表数据</para>
        /// </summary>
        /// <returns></returns>
        public virtual bool GetTransformReportByAuthority(int funId, int schemaId, string searchGUID, string templateName, out Binary xlsData, out string errMsg)
        {
            // As in DSTransformByAuthority, the extra true argument is the only difference from
            // GetTransformReport.
            return bl.GetTransformReport(funId, schemaId, searchGUID, templateName, true, out xlsData, out errMsg);
        }
        /// <summary>
        /// 获取该function所有的模板文件名
        /// </summary>
        /// <returns></returns>
        public virtual string GetTemplateNames(int funId, out string errMsg)
        {
            // errMsg is filled entirely by the business layer; this method adds no handling of its
            // own.
            return bl.GetTemplateNames(funId, out errMsg);
        }
        /// <summary>
        /// 获取报表方案
        /// </summary>
        /// <param name="funID"></param>
        /// <param name="usePurpose"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public virtual bool GetSchemas(int funID, string usePurpose, out string dataXml, out string errMsg)
        {
            return bl.GetSchemas(funID, usePurpose, out dataXml, out errMsg);
        }
        #endregion
    }
}
